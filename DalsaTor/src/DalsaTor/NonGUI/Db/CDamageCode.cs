using System;
using System.Linq;
using System.Collections.Generic;

using SQLite;


namespace DalsaTor.NonGUI.Db
{
	/// <summary>
	/// the Damage Code Object that is responsible for mapping the
	/// different Damage Codes(Shipment status codes) from the 
	/// backend to the app
	/// </summary>
	[Serializable]
	public class CDamageCode
	{
		private List<CStatus> m_xlStatus;
		private List<string> m_StatusCodes;

		/// <summary>
		/// mehere status codes, getrennt mit "," 
		/// </summary>
		public string psDamageStatusCodes { get; set; }
		
		public List<string> pilDmgStatus
		{
		    get
			    {
			    	// Empty entries are removed, so "" gives an empty list and "3,,4" gives two
			    	// codes. A null value throws.
			    	List<string> codes = psDamageStatusCodes.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
				    m_StatusCodes = codes;
				    return m_StatusCodes;
			    }
		}
		
	}
}
