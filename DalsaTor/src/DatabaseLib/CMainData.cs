/*
 * Holds display settings for the mobile client as a SQLite row: a logo string, whether to show
 * signature and order status, and a data type that is Normal (0) on a new instance.
 */
using System;
using SQLite;

namespace DatabaseLib
{
	/// <summary>
	/// Log-Info Refresh-Info fuer mobile 
	/// </summary>
	public class CMainData
	{
        [PrimaryKey, AutoIncrement]

        public Int32 pi4OId { get; set; }

		public String psLogo{ get; set; }

        public bool showSignature{ get; set; }

        public bool showOrderStatus { get; set; }


        public EMainDataType peMainDataType { get; set; }

        public enum EMainDataType
        {
            Normal = 0,
            FTLWithoutDeveliveryNote = 1,
        }
    }
}
