/*
 * Resolves status code rows from the database and decides which codes play which role in the app.
 * Each static dictionary getter does the same steps: it takes the database lock, loads rows of one
 * status type for the active GUI language, and falls back to English when that language has none.
 * It then keeps the first row per code and returns a new copy built in pi4Orderseq order. The role
 * finders built on these getters pick codes by an exact token in the semicolon-separated
 * psSpecialMeaning. Every getter rebuilds its result on each call, except the five package unit
 * status strings, which are kept once found.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace DatabaseLib
{
	/// <summary>
	/// One status code row as read through CSQL.pDBLocked.Table&lt;CStatusCode&gt;(). The same
	/// ps4StatusCode can appear once per language and type, and the getters tell those rows apart
	/// by psLanguage and peStatusType.
	/// </summary>
	[Serializable]
	public class CStatusCode
	{
		/// <summary>
		/// Chooses the getter a row appears in. OrderStatus feeds the shipment dictionaries,
		/// PositionStatus feeds the position dictionary and the package unit status strings,
		/// CustomerStatus feeds the customer dictionary, and Reason feeds pdicPackageStatusCodes.
		/// </summary>
		public enum EStatusType : int
		{
			OrderStatus = 1,
			PositionStatus = 2,
			CustomerStatus = 3,
			Reason = 4
		}

		public enum ECommentField : int
		{
			Visible = 0,
			Invisible = 1,
			Mandatory = 2
		}

		public enum EAction : int
		{
			None = 0,
			Signature = 1,
			Photo = 2,
			CustomSetting = 3
		}

		/// <summary>
		/// Used as the dictionary key in every getter and matched exactly by the lookups. It is a
		/// string, so the cached codes compare against DEFAULTCODE as text.
		/// </summary>
		public string ps4StatusCode {get;set;}
		public string psDescription {get;set;}
		public ECommentField peCommentField {get;set;}
		public EAction peAction {get;set;}
		public string psAbbreviation {get;set;}
		public EStatusType peStatusType {get;set;}
		public bool pbExtaMessageValue {get;set;}
		/// <summary>
		/// Sort key for every getter's result. The row with 0 is the one DefaultShipmentStatusCode
		/// returns.
		/// </summary>
		public int pi4Orderseq {get;set;}
		/// <summary>
		/// Raw semicolon-separated token list. Code reads it through pxlSpecialMeaning, not
		/// directly.
		/// </summary>
		public string psSpecialMeaning {get;set;}
		/// <summary>
		/// Compared with the active GUI language string, and with "en" when the active language has
		/// no rows of a type.
		/// </summary>
		public string psLanguage {get;set;}
		public string psDepStatusCode {get; set; }
		public bool pbIsTree { get; set; }

		/// <summary>
		/// Reassigned on every get, so it only ever holds the most recent split.
		/// </summary>
		private List<string> m_xlSpecialMeaning = null;
		/// <summary>
		/// Splits on ";" and drops empty entries, so "Dmg;;Sp4;" gives ["Dmg","Sp4"], and a null or
		/// empty value gives an empty list, never null. Callers test it with List.Contains, which
		/// is an exact, case-sensitive token match.
		/// </summary>
		public List<string> pxlSpecialMeaning 
		{
			get 
			{
				m_xlSpecialMeaning = new List<string>();
				if (!string.IsNullOrEmpty(psSpecialMeaning))
				{
					m_xlSpecialMeaning = psSpecialMeaning.Split(new string[]{";"},StringSplitOptions.RemoveEmptyEntries).ToList();
				}
				return m_xlSpecialMeaning;
			}
		}

		/// <summary>
		/// These static fields are replaced with a new dictionary at the start of their getter, so
		/// they act as scratch buffers, not caches. The three shipment getters at the bottom all
		/// write m_dicShipmentStatusCodes.
		/// </summary>
		private static Dictionary<string, CStatusCode> m_dicShipmentDmgStatusCodes = null;

		private static Dictionary<string, CStatusCode> m_dicShipmentSp4StatusCodes = null;

		private static Dictionary<string, CStatusCode> m_dicShipmentStatusCodes = null;

		private static Dictionary<string, CStatusCode> m_dicPositionStatusCodes = null;

		private static Dictionary<string, CStatusCode> m_dicCustomerStatusCodes = null;
		private static Dictionary<string, CStatusCode> m_dicPackageStatusCodes = null;

		/// <summary>
		/// The five package unit codes start at DEFAULTCODE, which marks them as not yet resolved.
		/// Their getters keep querying until they find a match.
		/// </summary>
		private static string m_psStatusNotScannedPackage = DEFAULTCODE;
		private static string m_psStatusOtherOrderPackage = DEFAULTCODE;
		private static string m_psStatusOkPackage = DEFAULTCODE;
		private static string m_psStatusOvercountPackage = DEFAULTCODE;
		private static string m_psStatusMissingPackage = DEFAULTCODE;

		public const string DEFAULTCODE = "-1";

		/// <summary>
		/// When no row matches, FirstOrDefault yields a default KeyValuePair whose Value is null.
		/// This finder and the others like it therefore return null instead of throwing.
		/// </summary>
		public static CStatusCode DeliveredStatus()
		{
			return pdicShipmentStatusCodes.Where(c=>c.Value.pxlSpecialMeaning.Contains("Special1")).FirstOrDefault().Value;
		}
		public static CStatusCode PutInPlaceStatus()
		{
			return pdicShipmentStatusCodes.Where(c=>c.Value.pxlSpecialMeaning.Contains("Special2")).FirstOrDefault().Value;
		}

		/// <summary>
		/// Collects every shipment code tagged "Special3". The result is empty, not null, when none
		/// is tagged.
		/// </summary>
		public static Dictionary<string,CStatusCode> NotDeliveredStatus()
		{
			return pdicShipmentStatusCodes.Where(c=>c.Value.pxlSpecialMeaning.Contains("Special3")).ToDictionary(t=>t.Key,t=>t.Value);
		}

		/// <summary>
		/// Searches customer status codes, not shipment codes.
		/// </summary>
		public static CStatusCode LoadingEndStatus()
		{
			return pDicCustomerStatusCodes.Where(c=>c.Value.pxlSpecialMeaning.Contains("MobileTrackLoadingScanClose")).FirstOrDefault().Value;
		}

		public static CStatusCode UnloadingEndStatusPickup()
		{
			return pdicShipmentStatusCodes.Where(c=>c.Value.pxlSpecialMeaning.Contains("UnloadingScanPickup")).FirstOrDefault().Value;
		}

		public static CStatusCode UnloadingEndStatusDelivery()
		{
			return pdicShipmentStatusCodes.Where(c=>c.Value.pxlSpecialMeaning.Contains("UnloadingScanDelivery")).FirstOrDefault().Value;
		}

		public static CStatusCode AlriraStoppStatus()
		{
			return pDicCustomerStatusCodes.Where(c=>c.Value.pxlSpecialMeaning.Contains("Stop")).FirstOrDefault().Value;
		}

		public static CStatusCode AlriraStartStatus()
		{
			return pDicCustomerStatusCodes.Where(c=>c.Value.pxlSpecialMeaning.Contains("Start")).FirstOrDefault().Value;
		}

		/// <summary>
		/// Because tokens match exactly, a code tagged "NotAcceptPickup" is not found here, and
		/// this token is not found by NotAcceptPickupStatus.
		/// </summary>
		public static CStatusCode AcceptPickupStatus()
		{
			return pDicCustomerStatusCodes.Where(c=>c.Value.pxlSpecialMeaning.Contains("AcceptPickup")).FirstOrDefault().Value;
		}

		/// <summary>
		/// Reads pdicShipmentAllStatusCodes, so unlike the other shipment finders it also sees
		/// codes tagged "DontShowInApp".
		/// </summary>
		public static CStatusCode AcceptPickupShipmentStatus()
		{
			return pdicShipmentAllStatusCodes.Where(c=>c.Value.pxlSpecialMeaning.Contains("AcceptPickup")).FirstOrDefault().Value;
		}

		public static CStatusCode NotAcceptPickupStatus()
		{
			return pDicCustomerStatusCodes.Where(c=>c.Value.pxlSpecialMeaning.Contains("NotAcceptPickup")).FirstOrDefault().Value;
		}

		/// <summary>
		/// Looks in pdicShipmentStatusCodes, so a code tagged both "NoFinish" and "DontShowInApp"
		/// is not found.
		/// </summary>
		public static CStatusCode NoFinish()
		{
			return pdicShipmentStatusCodes.Where(c=>c.Value.pxlSpecialMeaning.Contains("NoFinish")).FirstOrDefault().Value;
		}

		/// <summary>
		/// Returns the shipment code whose pi4Orderseq is 0. It returns null both when no row has 0
		/// and when the lookup throws, because the exception is caught and dropped.
		/// </summary>
		public static CStatusCode DefaultShipmentStatusCode()
		{
			CStatusCode resStatusCode = null;
			using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
			{
				try
				{
					resStatusCode = pdicShipmentStatusCodes.Where(s=>s.Value.pi4Orderseq == 0).FirstOrDefault().Value;
				}
				catch (Exception)
				{
				}
			}
			return resStatusCode;
		}

		/// <summary>
		/// Queries the table directly for an exact code, active language and type. There is no
		/// English fallback here, so a code missing in the active language gives null.
		/// </summary>
		public static CStatusCode GetStatusForCode(string code, CStatusCode.EStatusType type)
		{
			string activeLanguage = GUILayer.PIResourceStrings.GetActiveLanguage();

			CStatusCode statusCode = null;
			using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
			{
				statusCode = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
						.Where(s=>s.ps4StatusCode ==code && s.psLanguage == activeLanguage && s.peStatusType ==type).FirstOrDefault();
			}

			return statusCode;
		}

		/// <summary>
		/// Same lookup as GetStatusForCode, but the language comes from a numeric id resolved
		/// through CDefLanguage rows.
		/// </summary>
		public static CStatusCode GetStatusForCodeWithLanguage(string code, CStatusCode.EStatusType type, int activeLanguage)
		{
			CStatusCode statusCode = null;
			using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
			{
				string sLang = "";
				// Loads every language row into memory and then filters by id. An unknown id falls
				// back to "en", so id 99 with no row searches English codes.
				CDefLanguage language = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CDefLanguage>().ToList().Where(l => l.piLanguageId == activeLanguage).FirstOrDefault();
				if (language != null)
					sLang = language.psLanguage;
				else
					sLang = "en";
				statusCode = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
					.Where(s => s.ps4StatusCode == code && s.psLanguage == sLang && s.peStatusType == type).FirstOrDefault();
			}
			return statusCode;
		}

		/// <summary>
		/// Loads order status codes in the resolved language, then keeps only rows whose tokens
		/// include "Dmg".
		/// </summary>
		public static Dictionary<string, CStatusCode> pdicShipmentStatusCodesDmg
		{
			get
			{
				string activeLanguage = GUILayer.PIResourceStrings.GetActiveLanguage();

				m_dicShipmentDmgStatusCodes = new Dictionary<string, CStatusCode>();
				List<CStatusCode> resShipmentStatusCodes = null;
				using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
				{
					resShipmentStatusCodes = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
						.Where(status => status.peStatusType == CStatusCode.EStatusType.OrderStatus && status.psLanguage == activeLanguage).ToList();
					// The English fallback applies only when the whole language result is empty.
					// If the active language has even one order code, codes missing in that
					// language are not filled in from English.
					if (resShipmentStatusCodes.Count == 0)
					{
						resShipmentStatusCodes = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
							.Where(status => status.peStatusType == CStatusCode.EStatusType.OrderStatus && status.psLanguage == "en").ToList();
					}
				}
				if (resShipmentStatusCodes != null)
				{
					foreach (CStatusCode status in resShipmentStatusCodes)
					{
						if (status.pxlSpecialMeaning.Contains("Dmg"))
						{
							// When a code appears twice in the query result, the first row is kept
							// and later rows are skipped, so Add never throws on a duplicate key.
							if (!m_dicShipmentDmgStatusCodes.ContainsKey(status.ps4StatusCode))
							{
								m_dicShipmentDmgStatusCodes.Add(status.ps4StatusCode, status);
							}
						}
					}
				}
				// Returns a new dictionary, so callers can change it without touching the static
				// field, which the next get replaces anyway.
				Dictionary<string, CStatusCode> retVal = m_dicShipmentDmgStatusCodes.OrderBy(x => x.Value.pi4Orderseq).ToDictionary(x => x.Key, x => x.Value);
				return retVal;
			}
		}

		/// <summary>
		/// Keeps only order codes whose tokens include "Sp4", filtering after the rows are loaded.
		/// </summary>
		public static Dictionary<string, CStatusCode> pdicShipmentStatusCodesWithNotSP4
		{
			get
			{
				string activeLanguage = GUILayer.PIResourceStrings.GetActiveLanguage();

				m_dicShipmentSp4StatusCodes = new Dictionary<string, CStatusCode>();
				List<CStatusCode> resShipmentStatusCodes = null;
				using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
				{
					resShipmentStatusCodes = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
						.Where(status => status.peStatusType == CStatusCode.EStatusType.OrderStatus && status.psLanguage == activeLanguage).ToList();
					if (resShipmentStatusCodes.Count == 0)
					{
						resShipmentStatusCodes = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
							.Where(status => status.peStatusType == CStatusCode.EStatusType.OrderStatus && status.psLanguage == "en").ToList();
					}
				}
				if (resShipmentStatusCodes != null)
				{
					foreach (CStatusCode status in resShipmentStatusCodes)
					{
						if (status.pxlSpecialMeaning.Contains("Sp4"))
						{
							if (!m_dicShipmentSp4StatusCodes.ContainsKey(status.ps4StatusCode))
							{
								m_dicShipmentSp4StatusCodes.Add(status.ps4StatusCode, status);
							}
						}
					}
				}
				Dictionary<string, CStatusCode> retVal = m_dicShipmentSp4StatusCodes.OrderBy(x => x.Value.pi4Orderseq).ToDictionary(x => x.Key, x => x.Value);
				return retVal;
			}
		}

		/// <summary>
		/// Leaves out "DontShowInApp" codes inside the query predicate itself, in both the
		/// active-language query and the English query.
		/// </summary>
		public static Dictionary<string, CStatusCode> pdicShipmentStatusCodesWithNotPickupSendStatus
		{
			get
			{
				string activeLanguage = GUILayer.PIResourceStrings.GetActiveLanguage();

				m_dicShipmentStatusCodes = new Dictionary<string, CStatusCode>();
				List<CStatusCode> resShipmentStatusCodes = null;
				using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
				{
					resShipmentStatusCodes = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
						.Where(status => status.peStatusType == CStatusCode.EStatusType.OrderStatus && status.psLanguage == activeLanguage
						&& !status.pxlSpecialMeaning.Contains("DontShowInApp")).ToList();
					if (resShipmentStatusCodes.Count == 0)
					{
						resShipmentStatusCodes = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
							.Where(status => status.peStatusType == CStatusCode.EStatusType.OrderStatus && status.psLanguage == "en"
							&& !status.pxlSpecialMeaning.Contains("DontShowInApp")).ToList();
					}
				}
				if (resShipmentStatusCodes != null)
				{
					foreach (CStatusCode status in resShipmentStatusCodes)
					{
						if (!m_dicShipmentStatusCodes.ContainsKey(status.ps4StatusCode))
						{
							m_dicShipmentStatusCodes.Add(status.ps4StatusCode, status);
						}
					}
				}
				Dictionary<string, CStatusCode> retVal = m_dicShipmentStatusCodes.OrderBy(x => x.Value.pi4Orderseq).ToDictionary(x => x.Key, x => x.Value);
				return retVal;
			}
		}

		/// <summary>
		/// Returns every order status code in the resolved language, with no token filtering.
		/// </summary>
		public static Dictionary<string, CStatusCode> pdicShipmentAllStatusCodes
		{
			get
			{
				string activeLanguage = GUILayer.PIResourceStrings.GetActiveLanguage();

				m_dicShipmentStatusCodes = new Dictionary<string, CStatusCode>();
				List<CStatusCode> resShipmentStatusCodes = null;
				using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
				{
					resShipmentStatusCodes = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
						.Where(status => status.peStatusType == CStatusCode.EStatusType.OrderStatus && status.psLanguage == activeLanguage).ToList();
					if (resShipmentStatusCodes.Count == 0)
					{
						resShipmentStatusCodes = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
							.Where(status => status.peStatusType == CStatusCode.EStatusType.OrderStatus && status.psLanguage == "en").ToList();
					}
				}
				if (resShipmentStatusCodes != null)
				{
					foreach (CStatusCode status in resShipmentStatusCodes)
					{
						if (!m_dicShipmentStatusCodes.ContainsKey(status.ps4StatusCode))
						{
							m_dicShipmentStatusCodes.Add(status.ps4StatusCode, status);
						}
					}
				}
				Dictionary<string, CStatusCode> retVal = m_dicShipmentStatusCodes.OrderBy(x => x.Value.pi4Orderseq).ToDictionary(x => x.Key, x => x.Value);
				return retVal;
			}
		}

		/// <summary>
		/// The main shipment list, used by most of the finders above. It drops "DontShowInApp"
		/// codes after loading, so the fallback decision counts them as present: a language whose
		/// only order codes are hidden yields an empty result, not English.
		/// </summary>
		public static Dictionary<string, CStatusCode> pdicShipmentStatusCodes
		{
			get
			{
				string activeLanguage = GUILayer.PIResourceStrings.GetActiveLanguage();

				m_dicShipmentStatusCodes = new Dictionary<string, CStatusCode>();
				List<CStatusCode> resShipmentStatusCodes = null;
				using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
				{
					resShipmentStatusCodes = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
						.Where(status => status.peStatusType == CStatusCode.EStatusType.OrderStatus && status.psLanguage == activeLanguage).ToList();
					if (resShipmentStatusCodes.Count == 0)
					{
						resShipmentStatusCodes = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
							.Where(status => status.peStatusType == CStatusCode.EStatusType.OrderStatus && status.psLanguage == "en").ToList();
					}
				}
				if (resShipmentStatusCodes != null)
				{
					foreach (CStatusCode status in resShipmentStatusCodes)
					{
						if (status.pxlSpecialMeaning == null || !status.pxlSpecialMeaning.Contains("DontShowInApp"))
						{
							if (!m_dicShipmentStatusCodes.ContainsKey(status.ps4StatusCode))
							{
								m_dicShipmentStatusCodes.Add(status.ps4StatusCode, status);
							}
						}
					}
				}
				Dictionary<string, CStatusCode> retVal = m_dicShipmentStatusCodes.OrderBy(x => x.Value.pi4Orderseq).ToDictionary(x => x.Key, x => x.Value);
				return retVal;
			}
		}

		/// <summary>
		/// Builds the package dictionary from Reason rows, not from PositionStatus rows.
		/// </summary>
		public static Dictionary<string, CStatusCode> pdicPackageStatusCodes
		{
			get
			{
				string activeLanguage = GUILayer.PIResourceStrings.GetActiveLanguage();

				m_dicPackageStatusCodes = new Dictionary<string, CStatusCode>();
				List<CStatusCode> resPackageStatusCodes = null;
				using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
				{
					resPackageStatusCodes = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
						.Where(status => status.peStatusType == CStatusCode.EStatusType.Reason && status.psLanguage == activeLanguage).ToList();
					if (resPackageStatusCodes.Count == 0)
					{
						resPackageStatusCodes = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
							.Where(status => status.peStatusType == CStatusCode.EStatusType.Reason && status.psLanguage == "en").ToList();
					}
				}

				if (resPackageStatusCodes != null)
				{
					foreach (CStatusCode status in resPackageStatusCodes)
					{
						if (!m_dicPackageStatusCodes.ContainsKey(status.ps4StatusCode))
						{
							m_dicPackageStatusCodes.Add(status.ps4StatusCode, status);
						}
					}
				}
				return m_dicPackageStatusCodes.OrderBy(x => x.Value.pi4Orderseq).ToDictionary(x => x.Key, x => x.Value);
			}
		}

		/// <summary>
		/// Position status codes. This is the source for the five package unit status strings
		/// below.
		/// </summary>
		public static Dictionary<string, CStatusCode> pdicPositionStatusCodes
		{
			get
			{
				string activeLanguage = GUILayer.PIResourceStrings.GetActiveLanguage();

				m_dicPositionStatusCodes = new Dictionary<string, CStatusCode>();
				List<CStatusCode> resPositionStatusCodes = null;
				using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
				{
					resPositionStatusCodes = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
						.Where(status => status.peStatusType == CStatusCode.EStatusType.PositionStatus && status.psLanguage == activeLanguage).ToList();
					if (resPositionStatusCodes.Count == 0)
					{
						resPositionStatusCodes = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
							.Where(status => status.peStatusType == CStatusCode.EStatusType.PositionStatus && status.psLanguage == "en").ToList();
					}
				}

				if (resPositionStatusCodes != null)
				{
					foreach (CStatusCode status in resPositionStatusCodes)
					{
						if (!m_dicPositionStatusCodes.ContainsKey(status.ps4StatusCode))
						{
							m_dicPositionStatusCodes.Add(status.ps4StatusCode, status);
						}
					}
				}
				return m_dicPositionStatusCodes.OrderBy(x => x.Value.pi4Orderseq).ToDictionary(x => x.Key, x => x.Value);
			}
		}	

		/// <summary>
		/// Customer status codes. LoadingEndStatus and the start, stop and pickup acceptance
		/// finders search this dictionary.
		/// </summary>
		public static Dictionary<string, CStatusCode> pDicCustomerStatusCodes
		{
			get
			{
				string activeLanguage = GUILayer.PIResourceStrings.GetActiveLanguage();

				m_dicCustomerStatusCodes = new Dictionary<string, CStatusCode>();
				List<CStatusCode> resCustomerStatusCodes = null;
				using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
				{
					resCustomerStatusCodes = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
						.Where(status => status.peStatusType == CStatusCode.EStatusType.CustomerStatus && status.psLanguage == activeLanguage).ToList();
					if (resCustomerStatusCodes.Count == 0)
					{
						resCustomerStatusCodes = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CStatusCode>()
							.Where(status => status.peStatusType == CStatusCode.EStatusType.CustomerStatus && status.psLanguage == "en").ToList();
					}
				}
				if (resCustomerStatusCodes != null)
				{
					foreach (CStatusCode status in resCustomerStatusCodes)
					{
						if (!m_dicCustomerStatusCodes.ContainsKey(status.ps4StatusCode))
						{
							m_dicCustomerStatusCodes.Add(status.ps4StatusCode, status);
						}
					}

				}
				return m_dicCustomerStatusCodes.OrderBy(x => x.Value.pi4Orderseq).ToDictionary(x => x.Key, x => x.Value);
			}
		}

		/// <summary>
		/// Resolved lazily. The first get that finds an "OK" token stores that code, and later gets
		/// return it without querying, even after the language or the data change. With no match,
		/// the field stays "-1" and the next get queries again.
		/// </summary>
		public static string pi4PackageUnitStatusOk {
			get {
				if(m_psStatusOkPackage == DEFAULTCODE) {

					KeyValuePair<string, CStatusCode>? currentPair = pdicPositionStatusCodes.Where(pair => pair.Value.pxlSpecialMeaning.Contains("OK")).FirstOrDefault();

					if (currentPair?.Value != null) {
						m_psStatusOkPackage = currentPair?.Value.ps4StatusCode;
					}
				}
				return m_psStatusOkPackage;
			}
		}

		/// <summary>
		/// Same lazy resolution as the OK code, using the "Overcount" token.
		/// </summary>
		public static string pi4PackageUnitStatusOvercount {
			get {
				if(m_psStatusOvercountPackage == DEFAULTCODE) {

					KeyValuePair<string, CStatusCode>? currentPair = pdicPositionStatusCodes.Where(pair => pair.Value.pxlSpecialMeaning.Contains("Overcount")).FirstOrDefault();

					if(currentPair?.Value != null) {
						m_psStatusOvercountPackage = currentPair?.Value.ps4StatusCode;
					}
				}
				return m_psStatusOvercountPackage;
			}
		}

		/// <summary>
		/// Same lazy resolution, using the "Missing" token. The code stays "-1" until a position
		/// code carries that token.
		/// </summary>
		public static string pi4PackageUnitStatusMissing {
			get {
				if(m_psStatusMissingPackage == DEFAULTCODE) {

					KeyValuePair<string, CStatusCode>? currentPair = pdicPositionStatusCodes.Where(pair => pair.Value.pxlSpecialMeaning.Contains("Missing")).FirstOrDefault();

					if (currentPair?.Value != null) {
						m_psStatusMissingPackage = currentPair?.Value.ps4StatusCode;
					}
				}
				return m_psStatusMissingPackage;
			}
		}

		/// <summary>
		/// Same lazy resolution, using the "OtherOrder" token.
		/// </summary>
		public static string pi4PackageUnitStatusOtherOrder {
			get {
				if(m_psStatusOtherOrderPackage == DEFAULTCODE) {

					KeyValuePair<string, CStatusCode>? currentPair = pdicPositionStatusCodes.Where(pair => pair.Value.pxlSpecialMeaning.Contains("OtherOrder")).FirstOrDefault();

					if (currentPair?.Value != null) {
						m_psStatusOtherOrderPackage = currentPair?.Value.ps4StatusCode;
					}
				}
				return m_psStatusOtherOrderPackage;
			}
		}

		/// <summary>
		/// Same lazy resolution, using the "NotScanned" token.
		/// </summary>
		public static string pi4PackageUnitStatusNotScanned {
			get {
				if(m_psStatusNotScannedPackage == DEFAULTCODE) {

					KeyValuePair<string, CStatusCode>? currentPair = pdicPositionStatusCodes.Where(pair => pair.Value.pxlSpecialMeaning.Contains("NotScanned")).FirstOrDefault();

					if (currentPair?.Value != null) {
						m_psStatusNotScannedPackage = currentPair?.Value.ps4StatusCode;
					}
				}
				return m_psStatusNotScannedPackage;
			}
		}

		/// <summary>
		/// Nulls three dictionary fields that every getter already replaces on its next call. It
		/// leaves the five package unit codes and the Dmg, Sp4 and package fields as they are.
		/// </summary>
		internal static void ClearCache()
		{
			m_dicPositionStatusCodes = null;
			m_dicShipmentStatusCodes = null;
			m_dicCustomerStatusCodes = null;
		}

		/// <summary>
		/// Collects shipment codes tagged exactly "UnloadScan", so codes tagged
		/// "UnloadingScanPickup" or "UnloadingScanDelivery" are not included. Returns an empty list
		/// when nothing matches.
		/// </summary>
		internal static List<CStatusCode> DeliveredCategoryStatus()
		{
			List<CStatusCode> resStatusCodes = new List<CStatusCode>();
			foreach (KeyValuePair<string, CStatusCode> keyValuePair in pdicShipmentStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains("UnloadScan")))
			{
				resStatusCodes.Add(keyValuePair.Value);
			}
			return resStatusCodes;
		}
	}
}
