/*
 * SQLite table row tying an image's file name and path to an order id.
 */
using System;
using SQLite;

namespace DalsaTor.NonGUI.Db
{
	[Serializable]
	public class COrderImage
	{
		/// <summary>
		/// SQLite assigns this key on insert.
		/// </summary>
		[AutoIncrement,PrimaryKey]
	    public int pi4OId { get; set; }
	    public int pi4OrderId { get; set; }
	    public String psFileName { get; set; }
        public String psImagePath { get; set; }
	}
}
