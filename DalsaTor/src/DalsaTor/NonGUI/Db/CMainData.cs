/*
 * Holds a row of display options: a logo string, flags for showing the signature and the order
 * status, and an EMainDataType choosing Normal or FTLWithoutDeveliveryNote.
 */
using System;

using SQLite;
namespace DalsaTor.NonGUI.Db
{
    public class CMainData
    {
        public enum EMainDataType
        {
            Normal,
            FTLWithoutDeveliveryNote
        }

        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public String psLogo { get; set; }
        public Boolean showSignature { get; set; }
        public Boolean showOrderStatus { get; set; }

        public EMainDataType peMainDataType { get; set; }

    }
}
