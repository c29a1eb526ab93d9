/*
 * Defines the SQLite-mapped row for queued work items and a static query over them. Each row
 * carries a type, a status and payload fields. GetActiveToDos reads the table while holding the
 * lock from CSQL.LockDb and returns the matching rows as a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Fennenix.Mobil.BaseLib;

namespace ComLib.Db
{
	public class CToDo
	{
        public enum EMessageType
        {
            ScanBeforeLoading,
            Message,
            Status,
            ImageMessage,
            Alrira,
            LoadingScanIndirect,
            UnloadingScanIndirect,
            UpdateOrderImport,
            AutomotiveScan,
            ErrorXML
        }

		[PrimaryKey]
		[AutoIncrement]
		public int pi4OId { get; set; }

		public int pi4Priority { get; set; }
		public string psMTCIds { get; set; }
		public int pi4Status { get; set; }
		public string psStatusCode { get; set; }
		public int pi4Type { get; set; }
		public string psAdditionalInfo { get; set; }
		public string psErrorText { get; set; }
		public string psGuid { get; set; }
		public DateTime ptCreationDate { get; set; }
		public int pi4TryCount { get; set; }
		public string psExtraValue { get; set; }
		public double psCoordinateLongitude { get; set; }
		public double psCoordinateLatitude { get; set; }
		public float pfAccuracy { get; set; }
		public int piProviderType { get; set; }
        public EMessageType eMessageType { get; set; }


		/// <summary>
		/// Returns every row of the given type whose status is 1 or 2, so rows already picked up
		/// come back alongside new ones. If nothing matches, the result is an empty list, not null.
		/// </summary>
		static public List<CToDo> GetActiveToDos(int i4Type)
		{
			List<CToDo> temp = null;
			using(var _DBLocker = CSQL.LockDb())
			{
				// ToList runs the query inside the using block, so all rows are read before the
				// database lock is released.
				temp = CSQL.pDBLocked.Table<CToDo>().Where(ToDo => (ToDo.pi4Status == 1 || ToDo.pi4Status == 2) && ToDo.pi4Type == i4Type).ToList<CToDo>();
			}
			return temp;		
		}
	}
}
