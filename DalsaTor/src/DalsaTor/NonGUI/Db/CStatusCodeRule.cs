/*
 * Describes a status code rule row and resolves its comma-separated code columns into CStatusCode
 * rows for the active UI language. Both lookup methods query under the shared database lock. They
 * fall back to English only when the active language returns no rows at all. They then keep the
 * codes whose pxlSpecialMeaning contains the requested type, sorted by code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ELMobile.Database;
using Fennenix.Mobil.BaseLib;
using SQLite;
using GUILayer;

namespace DalsaTor.NonGUI.Db {
	[Serializable()]
	public class CStatusCodeRule {
		/// <summary>
		/// The setter is protected, so outside code cannot assign the key; the auto-increment
		/// attribute supplies it on insert.
		/// </summary>
		[AutoIncrement, PrimaryKey]
		public int pi4OId { get; protected set; }

		
		public int pi4RuleType { get; set; }

		public string psAvailableShpStatusCodes { get; set; }
		public string ps4DefaultStatusCode { get; set; }
		public string psPuStatusCodes { get; set; }

		public enum ECheck {
			All,
			Single,
		}
		public ECheck peECheckType { get; set; }

		public enum EType {
			Pickup = 1,
			Shipment = 2,
			Both = 0,
		}
		public EType peEType { get; set; }

		public bool pbIsShpStatusPropagationRule { get; set; }

		/// <summary>
		/// Matches ps4DefaultStatusCode only. If the active language has rows for that code but
		/// none whose meaning contains psType, the result is null, because the English rows are not
		/// tried in that case.
		/// </summary>
		public CStatusCode pDefaultStatusCode(string psType) {
            // #CS0011 [2013.08.13] Status Codes must be multi-lingual based on driver preference.

			List<CStatusCode> listStatus = new List<CStatusCode>();
            CStatusCode pCode = null;

            // Get the current activeLanguage
            string activeLanguage = PIResourceStrings.GetActiveLanguage();

            //  DB request
			using (CSQL.LockDb()) {
                listStatus = CSQL.pDBLocked.Table<CStatusCode>().Where(s => s.ps4StatusCode == ps4DefaultStatusCode && s.psLanguage == activeLanguage).ToList();

                if (listStatus.Count == 0)
                {
                    listStatus = CSQL.pDBLocked.Table<CStatusCode>().Where(s => s.ps4StatusCode == ps4DefaultStatusCode && s.psLanguage == "en").ToList();
                }
			}

            if (listStatus != null) {
                pCode = listStatus.Where(st => st.pxlSpecialMeaning.Contains(psType)).OrderBy(st => st.ps4StatusCode).FirstOrDefault();
            }
            
			return pCode;
		}

		public List<CStatusCode> pxlAvailableShpStatusCodesForType(string psType) {
            // #CS0011 [2013.08.13] Status Codes must be multi-lingual based on driver preference.

			List<CStatusCode> listStatus = new List<CStatusCode>();
			List<string> lstStatusCodes = new List<string>();

            // Get the current activeLanguage
            string activeLanguage = PIResourceStrings.GetActiveLanguage();

			// Pieces are not trimmed, so "10, 20" yields "10" and " 20", and the second will not
			// equal a stored "20". Empty pieces from ",," are dropped.
			foreach (string statusCode in psAvailableShpStatusCodes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) {
				lstStatusCodes.Add(statusCode);     
			}

            //  DB request
			if (lstStatusCodes != null) {
				using (CSQL.LockDb()) {
                    listStatus = CSQL.pDBLocked.Table<CStatusCode>().Where(s => lstStatusCodes.Contains(s.ps4StatusCode) && s.psLanguage == activeLanguage).ToList();

                    // The English query runs only when none of the listed codes exist in the
                    // active language; a partial match keeps just the active-language subset.
                    if (listStatus.Count == 0)
                    {
                        listStatus = CSQL.pDBLocked.Table<CStatusCode>().Where(s => lstStatusCodes.Contains(s.ps4StatusCode) && s.psLanguage == "en").ToList();
                    }
				}
			}

            if (listStatus != null) {
                listStatus = listStatus.Where(st => st.pxlSpecialMeaning.Contains(psType)).OrderBy(st => st.ps4StatusCode).ToList();
            }

			return listStatus;
		}


		/// <summary>
		/// Returns the raw comma-separated pickup codes as strings, split anew on each read with no
		/// database query.
		/// </summary>
		public List<string> pxlPUStatusCode {
			get {
				List<CStatusCode> lstStatus = new List<CStatusCode>();
                List<string> lstStatusCodes = null;

                // Get the current activeLanguage
                string activeLanguage = PIResourceStrings.GetActiveLanguage();

                lstStatusCodes = psPuStatusCodes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();

				return lstStatusCodes;
			}
		}
	}
}
