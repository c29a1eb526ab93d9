/*
 * A stored signer row with an auto-increment key and two name fields marked with the Encrypt
 * attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SQLite;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor.NonGUI.Db
{
    [Serializable]
    public class CSigner
    {
        private static List<CSigner> m_xlSigners;

        [PrimaryKey, AutoIncrement] 
        public int pi4OId { get; set; }

        [Encrypt]
        public string psAdrName { get; set; }

        [Encrypt]
        public string SignerName { get; set; }
    }
}
