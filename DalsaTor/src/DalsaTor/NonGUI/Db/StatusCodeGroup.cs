/*
 * Builds status-code lookups for shipments and positions from the local database, and turns
 * status-code lists into dictionaries of CPIStatusCode groups with optional child lists. The pdic
 * properties query CSQL under a lock, filtered by peStatusType (1 for shipments, 2 for positions)
 * and the active language, with a fallback to "en". The parent and kid properties read those
 * dictionaries again and split tree entries by whether psDepStatusCode equals ps4StatusCode. Both
 * grouping methods first hand out running positions in pi4Orderseq order, then copy each child's
 * position from the entry with the same code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GUILayer;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor.NonGUI.Db
{
    [Serializable()]
    public class StatusCodeGroup
    {
		/// <summary>
		/// Overwritten on every read of pdicShipmentStatusCodes and otherwise unused, so it holds
		/// no cache between calls.
		/// </summary>
		private static Dictionary<string, CStatusCode> m_dicShipmentStatusCodes;
		/// <summary>
		/// Each entry whose pxlSpecialMeaning contains "Text" gets one child keyed "T_" plus its
		/// code and labelled "Text". Every other entry gets no children.
		/// </summary>
		public static Dictionary<string, CPIStatusCode> GetStatusCodeGroupDictForText(List<CStatusCode> sortedStatusCodes)
		{
			Dictionary<string, CPIStatusCode> dict = new Dictionary<string, CPIStatusCode>();

			// Counts every input item, including skipped duplicates, so positions can have gaps:
			// codes A, A, B give A=0 and B=2.
			int i = 0;
			// Sorts a copy, so the caller's list order is left as it was.
			List<CStatusCode> statusCodesLokal = sortedStatusCodes.OrderBy(o => o.pi4Orderseq).ToList();
			foreach (CStatusCode ent in statusCodesLokal)
			{
				bool invisible = false;
				invisible = ent.pxlSpecialMeaning.Contains("Invisible");
				if (ent.pxlSpecialMeaning.Contains("Text"))
				{
					List<CPIStatusCode> KidList = new List<CPIStatusCode>();
					KidList.Add(new CPIStatusCode("T_" + ent.ps4StatusCode, "Text", false, i, null, true));
					if (!dict.ContainsKey(ent.ps4StatusCode))
					{
						dict.Add(ent.ps4StatusCode, new CPIStatusCode(ent.ps4StatusCode, ent.psAbbreviation, true, i, KidList, invisible));
					}
				}
				else if (!dict.ContainsKey(ent.ps4StatusCode))
				{
					dict.Add(ent.ps4StatusCode, new CPIStatusCode(ent.ps4StatusCode, ent.psAbbreviation, true, i, null, invisible));
				}
				i++;
			}

			// Second pass: each child takes the position of the dictionary entry whose key equals
			// its code. FirstOrDefault on a KeyValuePair yields a default pair with a null Value,
			// so the check keeps the provisional index. That happens for "T_" children unless some
			// real code has that key.
			foreach (KeyValuePair<string, CPIStatusCode> kvp in dict)
			{
				if (kvp.Value.hasStatusCodes())
				{
					foreach (CPIStatusCode statCode in kvp.Value.pxlStatusCodes)
					{
						KeyValuePair<string, CPIStatusCode> valuePair = dict.Where(c => c.Key == statCode.psStatusCode).FirstOrDefault();
						if (valuePair.Value != null)
						{
							statCode.pi4Position = valuePair.Value.pi4Position;
						}
					}
				}

			}
			return dict;
		}
		/// <summary>
		/// A tree item whose psDepStatusCode equals its own code becomes a group holding every
		/// other tree item that depends on it. Other tree items are added as non-group entries, and
		/// non-tree items as groups without children.
		/// </summary>
		public static Dictionary<string, CPIStatusCode> GetStatusCodeGroupDict(List<CStatusCode> sortedStatusCodes)
		{
			Dictionary<string, CPIStatusCode> dict = new Dictionary<string, CPIStatusCode>();

			int i = 0;
			List<CStatusCode> statusCodesLokal = sortedStatusCodes.OrderBy(o => o.pi4Orderseq).ToList();
			foreach (CStatusCode item in statusCodesLokal)
			{
				bool invisible = false;
				invisible = item.pxlSpecialMeaning.Contains("Invisible");
				if (item.pbIsTree)
				{
					if (item.psDepStatusCode == item.ps4StatusCode)
					{
						List<CPIStatusCode> KidList = new List<CPIStatusCode>();
						foreach (CStatusCode cel in statusCodesLokal.Where(s => s.pbIsTree && s.psDepStatusCode == item.ps4StatusCode && s.ps4StatusCode != item.ps4StatusCode))
						{
							// Children take the parent's index and the parent's invisible flag,
							// not their own; the second pass replaces the index.
							KidList.Add(new CPIStatusCode(cel.ps4StatusCode, cel.psAbbreviation, false, i, null, invisible));
						}
						if (!dict.ContainsKey(item.ps4StatusCode))
						{
							dict.Add(item.ps4StatusCode, new CPIStatusCode(item.ps4StatusCode, item.psAbbreviation, true, i, KidList, invisible));
						}
					}
					else if (!dict.ContainsKey(item.ps4StatusCode))
					{
						dict.Add(item.ps4StatusCode, new CPIStatusCode(item.ps4StatusCode, item.psAbbreviation, false, i, null, invisible));
					}
				}
				else if (!dict.ContainsKey(item.ps4StatusCode))
				{
					dict.Add(item.ps4StatusCode, new CPIStatusCode(item.ps4StatusCode, item.psAbbreviation, true, i, null, invisible));
				}
				i++;
			}

			foreach (KeyValuePair<string, CPIStatusCode> kvp in dict)
			{
				if (kvp.Value.hasStatusCodes())
				{
					foreach (CPIStatusCode statCode in kvp.Value.pxlStatusCodes)
					{
						// Needs no null check: every child is a tree item from the same list whose
						// dependency differs from its own code, so the loop above added an entry
						// under its code.
						KeyValuePair<string, CPIStatusCode> valuePair = dict.Where(c => c.Key == statCode.psStatusCode).FirstOrDefault();
						statCode.pi4Position = valuePair.Value.pi4Position;
					}
				}
				
			}
			return dict;
		}
		
		/// <summary>
		/// Each read queries the database again through pdicShipmentStatusCodes; the Contains check
		/// skips repeated roots.
		/// </summary>
		public static List<CStatusCode> pxlShipmentStatusCodeParents
		{
			get
			{
				List<CStatusCode> parents = new List<CStatusCode>();

				foreach (KeyValuePair<string, CStatusCode> kvp in pdicShipmentStatusCodes.Where(s => s.Value.pbIsTree && s.Value.psDepStatusCode == s.Value.ps4StatusCode))
				{
					if (!parents.Contains(kvp.Value))
					{
						parents.Add(kvp.Value);
					}
				}
				return parents;
			}
		}
		public static List<CStatusCode> pxlShipmentStatusCodeKids
		{
			get
			{
				List<CStatusCode> kids = new List<CStatusCode>();
				foreach (KeyValuePair<string, CStatusCode> kvp in pdicShipmentStatusCodes.Where(s => s.Value.pbIsTree && s.Value.psDepStatusCode != s.Value.ps4StatusCode))
				{
					kids.Add(kvp.Value);
				}
				return kids;
			}
		}

		public static Dictionary<string, CStatusCode> pdicShipmentStatusCodes
		{
			get
			{
				string activeLanguage = PIResourceStrings.GetActiveLanguage();
				// Codes must be unique per type and language, because Dictionary.Add rejects a
				// second row with the same ps4StatusCode.
				m_dicShipmentStatusCodes = new Dictionary<string, CStatusCode>();

				List<CStatusCode> listStatusCodes = null;
				using (CSQL.LockDb())
				{
					listStatusCodes = CSQL.pDBLocked.Table<CStatusCode>().Where(status => ((int)status.peStatusType == 1) && status.psLanguage == activeLanguage).ToList();
					// If the active language has no shipment codes, the English rows are used
					// instead.
					if (listStatusCodes.Count == 0)
					{
						listStatusCodes = CSQL.pDBLocked.Table<CStatusCode>().Where(status => ((int)status.peStatusType == 1) && status.psLanguage == "en").ToList();
					}
				}

				if (listStatusCodes != null)
				{
					foreach (CStatusCode item in listStatusCodes)
					{
						m_dicShipmentStatusCodes.Add(item.ps4StatusCode, item);
					}
				}
				// Rebuilds the dictionary by inserting entries in pi4Orderseq order.
				return m_dicShipmentStatusCodes.OrderBy(x => x.Value.pi4Orderseq).ToDictionary(x => x.Key, x => x.Value);
			}
		}

		private static Dictionary<string, CStatusCode> m_dicPositionStatusCodes;
		/// <summary>
		/// Same split as the shipment parents, but without the duplicate check.
		/// </summary>
		public static List<CStatusCode> pxlPositionStatusCodeParents
		{
			get
			{
				List<CStatusCode> parents = new List<CStatusCode>();

				foreach (KeyValuePair<string, CStatusCode> kvp in pdicPositionStatusCodes.Where(s => s.Value.pbIsTree && s.Value.psDepStatusCode == s.Value.ps4StatusCode))
				{
					parents.Add(kvp.Value);
				}
				return parents;
			}
		}
		public static List<CStatusCode> pxlPositionStatusCodeKids
		{
			get
			{
				List<CStatusCode> kids = new List<CStatusCode>();
				foreach (KeyValuePair<string, CStatusCode> kvp in pdicPositionStatusCodes.Where(s => s.Value.pbIsTree && s.Value.psDepStatusCode != s.Value.ps4StatusCode))
				{
					kids.Add(kvp.Value);
				}
				return kids;
			}
		}
		/// <summary>
		/// Mirrors pdicShipmentStatusCodes for peStatusType 2, with the same English fallback and
		/// ordering.
		/// </summary>
		public static Dictionary<string, CStatusCode> pdicPositionStatusCodes
		{
			get
			{
				string activeLanguage = PIResourceStrings.GetActiveLanguage();
				m_dicPositionStatusCodes = new Dictionary<string, CStatusCode>();

				List<CStatusCode> listStatusCodes = null;
				using (CSQL.LockDb())
				{
					listStatusCodes = CSQL.pDBLocked.Table<CStatusCode>().Where(status => ((int)status.peStatusType == 2) && status.psLanguage == activeLanguage ).ToList();
					if (listStatusCodes.Count == 0)
					{
						listStatusCodes = CSQL.pDBLocked.Table<CStatusCode>().Where(status => ((int)status.peStatusType == 2) && status.psLanguage == "en" ).ToList();
					}
				}

				if (listStatusCodes != null)
				{
					foreach (CStatusCode item in listStatusCodes)
					{
						m_dicPositionStatusCodes.Add(item.ps4StatusCode, item);
					}
				}
				return m_dicPositionStatusCodes.OrderBy(x => x.Value.pi4Orderseq).ToDictionary(x => x.Key, x => x.Value);
			}
		}
    }
}
