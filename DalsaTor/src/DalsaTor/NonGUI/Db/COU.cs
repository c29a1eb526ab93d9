/*
 * Table row pairing a server id with a name marked [Encrypt] and logo image bytes.
 */
using System;

using Fennenix.Mobil.BaseLib;

using SQLite;

namespace DalsaTor.NonGUI.Db {
	[Serializable()]
	public class COU {
		[PrimaryKey, AutoIncrement()]
		public int pi4OId { get; set; }

		public int pi4ServerOId { get; set; }
		[Encrypt]
		public string psName { get; set; }

        public byte[] psImageLogo { get; set; }
	}
}
