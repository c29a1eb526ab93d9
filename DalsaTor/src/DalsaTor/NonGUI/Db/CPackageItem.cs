/*
 * Maps one package line to a SQLite row. It has a local auto-increment key, a server id, an order
 * id in pi4OrderId, type and exchange fields, counts, an optional comment and a flag for manually
 * added items.
 */
using System;

using SQLite;

namespace DalsaTor.NonGUI.Db
{
    [Serializable]
    public class CPackageItem
    {
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; protected set; }

        public int pi4ServerOId { get; set; }

        public int pi4OrderId { get; set; }

        public string pTyp { get; set; }

        public string pTauschStatus { get; set; }

        public int pAnzahl { get; set; }

        public int pZurueck { get; set; }

        public int pNichtTausch { get; set; }

        [Encrypt]
        public string psComment { get; set; }

        public Boolean pbIsManuellAdded { get; set; }

        public string psRegType { get; set; }

    }


}
