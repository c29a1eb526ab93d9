/*
 * Stores damage status codes as one comma-separated string and exposes them as a list split from
 * it on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DatabaseLib
{
	[Serializable]
	public class CDamageCode
	{
		public String psDamageStatusCodes { get; set; }
		public List<String> pilDmgStatus {
			get {
				// The list is rebuilt on every read, so "A,,B," gives [A, B].
				List<String> list = new List<string>(psDamageStatusCodes.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList ());
				m_StatusCodes = list;
				return m_StatusCodes;
			}
		}
		List<CStatus> m_xlStatus;
		List<String> m_StatusCodes;
	}
}
