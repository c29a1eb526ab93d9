using System;
using System.Linq;
using System.Xml.Serialization;
using SQLite;
using Fennenix.Mobil.BaseLib;
using GUILayer;

namespace DatabaseLib
{
    [Serializable]
    public class CInstruction
	{
        [PrimaryKey, AutoIncrement]
        public Int32 pi4OId { get; set; }

        public String psCode { get; set; }

        public String psText { set; get; }

        public DateTime pxsDate { get; set; }

        public bool pbDateAvailable { get; set; }

        public Int32 pi4Sequence { get; set; }

        public int pi4OrderOId { get; set; }

        private CHandlingInstruction m_pHandlingInstractions;

        /// <summary>
        /// Queried on every access by psCode, in the active language; a code without a row in
        /// that language gives the first row found in any language.
        /// </summary>
        public CHandlingInstruction pHandlingInstractions
        {
            get
            {
                var result = PIResourceStrings.GetActiveLanguage();
                using (CSQL.LockDb())
                {
                    m_pHandlingInstractions = CSQL.pDBLocked.Table<CHandlingInstruction>().Where(hi => hi.psCode == psCode && hi.psLanguage == result).FirstOrDefault()
                        ?? CSQL.pDBLocked.Table<CHandlingInstruction>().Where(hi => hi.psCode == psCode).FirstOrDefault();
                }
                return m_pHandlingInstractions;
            }
        }

	}
}
