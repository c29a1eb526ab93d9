using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Fennenix.Mobil.BaseLib;

namespace ComLib.Db
{
	public class CGPSToDo
	{
		/// <summary>
		/// pi4Status of a GPS point, the same steps as a CToDo: 1 to send (GetActiveGPSToDos), 2 while
		/// it is sent, 6 once sent.
		/// </summary>
		public enum EGPSToDoStatus
		{
			Active = 1,
			InWork = 2,
			Done = 6
		}

		[PrimaryKey]
		[AutoIncrement]
		public int pi4OId { get; set; }

		public double pdLongitude { get; set; }
		public double pdLatitude { get; set; }
		public int pi4GeoAccuracy { get; set; }
		public int pi4GeoType { get; set; }
		public int pi4type { get; set; }
		public int pi4Status { get; set; }
		public DateTime dtCreationDate { get; set; }

		/// <summary>
		/// Returns only rows with status 1. The query is run and turned into a list while the
		/// database lock is held, so callers use the list after the lock is released.
		/// </summary>
		static public List<CGPSToDo> GetActiveGPSToDos()
		{
			List<CGPSToDo> temp = null;
			using (var _DBLocker = CSQL.LockDb()) 
			{
				temp = CSQL.pDBLocked.Table<CGPSToDo>().Where(ToDo => ToDo.pi4Status == 1).ToList<CGPSToDo>();				
			}
			return temp;
		}
	}
}
