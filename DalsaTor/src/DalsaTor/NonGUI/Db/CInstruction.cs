using System;
using System.Linq;

using Fennenix.Mobil.BaseLib;
using SQLite;

namespace DalsaTor.NonGUI.Db {
	[Serializable()]
	public class CInstruction {
        private CHandlingInstruction m_pHandlingInstractions;
		[PrimaryKey, AutoIncrement()]
		public int pi4OId { get; set; }
		public string psCode { get; set; }
		[Encrypt]
		public string psText { get; set; }
		public DateTime pxsDate { get; set; }
		public bool pbDateAvailable { get; set; }
		public int pi4OrderOId { get; set; }

        /// <summary>
        /// Queries on every read and takes the row with the same code in the active language, or
        /// else the first row with that code in any language.
        /// </summary>
        public CHandlingInstruction pHandlingInstractions
        {
            get
            {
                var activeLanguage = GUILayer.PIResourceStrings.GetActiveLanguage();

                using (CSQL.LockDb())
                {
                    m_pHandlingInstractions = CSQL.pDBLocked.Table<CHandlingInstruction>().Where(hi => hi.psCode == psCode && hi.psLanguage == activeLanguage).FirstOrDefault()
                        ?? CSQL.pDBLocked.Table<CHandlingInstruction>().Where(hi => hi.psCode == psCode).FirstOrDefault();
                }
                return m_pHandlingInstractions;
            }
        }

	}
}
