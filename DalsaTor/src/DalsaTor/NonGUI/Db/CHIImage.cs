/*
 * Maps a stored icon image as a row of raw bytes with a name and MIME type, linked to a
 * handling-instructions record through pi4HandlingInstructionsOId.
 */
using System;
using Fennenix.Mobil.BaseLib;
using SQLite;

namespace DalsaTor.NonGUI.Db
{
    [Serializable]
    public class CHIImage
    {
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public int pi4HandlingInstructionsOId { get; set; }

        public byte[] paIcon { get; set; }

        public string psIconName { get; set; }

        public string MimeType { get; set; }
    }
}
