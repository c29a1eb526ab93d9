/*
 * A plain sqlite-net row for an item linked to an order through pi4OrderId, with no logic of its
 * own. pi4OId is the local auto-increment key, and pi4ServerOId is a separate id kept alongside
 * it.
 */
using System;
using SQLite;
using Fennenix.Mobil.BaseLib;

namespace DatabaseLib
{
    [Serializable]
    public class CPackageItem
    {
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public int pi4ServerOId { get; set; }

        public int pi4OrderId { get; set; }

        public string pTyp { get; set; }

        public string pTauschStatus { get; set; }

        public int pAnzahl { get; set; }

        public int pZurueck { get; set; }

        public int pNichtTausch { get; set; }

        public string psComment { get; set; }

        public Boolean pbIsManuellAdded { get; set; }

        public string psRegType { get; set; }

    }
}
