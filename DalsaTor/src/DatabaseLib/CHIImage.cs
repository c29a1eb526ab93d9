/*
 * Row holding an icon's bytes, name and MIME type, linked to a handling instruction through
 * pi4HandlingInstructionsOId, which CHandlingInstruction.pHIImage matches.
 */
using System;
using System.Xml.Serialization;
using SQLite;
using Fennenix.Mobil.BaseLib;
using DalsaTor;

namespace DatabaseLib
{
    [Serializable]
    public class CHIImage
	{
        [PrimaryKey, AutoIncrement]
		public Int32 pi4OId { get; set; }

		public Int32 pi4HandlingInstructionsOId { get; set; }

		public byte[] paIcon { get; set; }

		public string psIconName { get; set; }

        public string MimeType { get; set; }


	}
}
