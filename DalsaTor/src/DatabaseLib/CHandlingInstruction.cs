/*
 * Stores one handling instruction per code and language as a SQLite row, which CInstruction looks
 * up by psCode and psLanguage.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using SQLite;
using Fennenix.Mobil.BaseLib;
using DalsaTor;

namespace DatabaseLib
{
	/// <summary>
	/// Klasse fuer die Tabelle HandlingInstructions
	/// </summary>
	[Serializable]
	public class CHandlingInstruction
	{
        [PrimaryKey, AutoIncrement]
        public Int32 pi4OId { get; set; }

		public Int32 pi4HIOId { get; set; }

        public bool pbHasPicture { get; set; }

        public String psCode { get; set; }

        public String  psCodeText { set; get; }

        public String psLanguage { get; set; }

		public String  psIconName { set; get; }

        /// <summary>
        /// Queried on every access, returns the first CHIImage whose pi4HandlingInstructionsOId
        /// equals pi4HIOId (not this row's pi4OId), or null.
        /// </summary>
        public CHIImage pHIImage
		{
			get
			{
				using (CSQL.LockDb())
				{
					return CSQL.pDBLocked.Table<CHIImage>().Where(s => s.pi4HandlingInstructionsOId == pi4HIOId).FirstOrDefault();
				}


			}
		}


	}
}
