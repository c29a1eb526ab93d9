/*
 * Table row for a handling instruction in one language, with its image looked up on demand.
 */
using System;
using System.Linq;

using Fennenix.Mobil.BaseLib;
using SQLite;

namespace DalsaTor.NonGUI.Db {
	[Serializable()]
	public class CHandlingInstruction
    {
		[PrimaryKey, AutoIncrement()]
		public int pi4OId { get; set; }

        public int pi4HIOId { get; set; }
        public bool pbHasPicture { get; set; }
        public string psCode { get; set; }
        [Encrypt]
        public string psCodeText { get; set; }
        public string psLanguage { get; set; }
        public string psIconName { get; set; }

        /// <summary>
        /// Queries on every read for the first CHIImage whose pi4HandlingInstructionsOId equals
        /// pi4HIOId, not pi4OId. It yields null when no image row exists, whatever pbHasPicture
        /// says.
        /// </summary>
        public CHIImage pHIImage
        {
            get
            {
                CHIImage chiImage = new CHIImage();

                using ( CSQL.LockDb() )
                {
                    chiImage = CSQL.pDBLocked.Table<CHIImage>().Where( s => s.pi4HandlingInstructionsOId == pi4HIOId ).FirstOrDefault();
                }

                return chiImage;
            }
        }
	}
}
