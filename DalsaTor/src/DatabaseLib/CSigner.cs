/*
 * Stores a signer's address name and signer name as an SQLite row under an auto-increment key.
 */
using System;
using System.Collections.Generic;

using SQLite;

using Fennenix.Mobil.BaseLib;


namespace DatabaseLib
{
    [Serializable]
    public class CSigner
    {
        #region member values

        private static List<CSigner> m_xlSigners;

        [PrimaryKey, AutoIncrement]
        public Int32 pi4OId { get; set; }

        public String psAdrName { get; set; }

        public String SignerName { get; set; }

        #endregion
    }
}
