/*
 * Keeps the database file name and opens SQLite connections to it in the Personal folder, chiefly
 * via LockDb, which holds one monitor and shares one connection among nested holders on a thread.
 * CreateConnection must set the name first.
 */
using System;

using System.IO;
using SQLite;
using System.Threading;



namespace Fennenix.Mobil.BaseLib
{
    public class CSQL
    {
	public static string m_DBName;

	protected internal static object m_oLock = new object ();

	protected internal static SQLiteConnection m_LockedConnection;

	/// <summary>
	/// Counts outstanding LockDb holders; it is read and changed only while m_oLock is held.
	/// </summary>
	protected static int m_i4AccessCount;

	
	public static void CreateConnection (string sDbName )
	{
		m_DBName = sDbName;
	}

	public static IDisposable LockDb ()
	{
        return new CSQLAccessor ();
	}



	public static SQLiteConnection pDBLocked 
	{ 
		get {
			
			return m_LockedConnection;
		} 

	}

	public static SQLiteConnection pDBNotUsed
	{ 
		get {
			string sPath = Path.Combine( System.Environment.GetFolderPath( System.Environment.SpecialFolder.Personal ), m_DBName );
			// Each read opens a fresh connection that the caller must dispose.
			SQLiteConnection cDBConnection =  new SQLiteConnection( sPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, true ) { Trace= false, BusyTimeout = TimeSpan.FromSeconds(0.200) };
			return cDBConnection;
		} 
	}

	public static void EmptyDB ()
	{
		File.Delete (Path.Combine( System.Environment.GetFolderPath( System.Environment.SpecialFolder.Personal ), m_DBName ));
	}

	private class CSQLAccessor : IDisposable
	{
		public CSQLAccessor ()
		{
			// The monitor is reentrant, so a nested LockDb on the same thread only raises the
			// count and reuses the open connection.
			Monitor.Enter (CSQL.m_oLock);

			try {
			if (CSQL.m_i4AccessCount == 0) {

                string sPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), CSQL.m_DBName);
                CSQL.m_LockedConnection = new SQLiteConnection(sPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, true);
                CSQL.m_LockedConnection.Trace = false;
                CSQL.m_LockedConnection.BusyTimeout = TimeSpan.FromSeconds(0.200);
			}
			} catch {
				// If opening fails, the lock is released before rethrowing, since Dispose will
				// never run for this object.
				Monitor.Exit (CSQL.m_oLock);
				throw;
			}

			CSQL.m_i4AccessCount++;
		}

		public void Dispose ()
		{
			CSQL.m_i4AccessCount--;

			// Only the last holder closes the shared connection.
			if (CSQL.m_i4AccessCount == 0) {
				CSQL.m_LockedConnection.Dispose ();
				CSQL.m_LockedConnection = null;
			}

            Monitor.Exit(CSQL.m_oLock);		
		}

	}

	/// <summary>
	///   /1000 bei Android
	/// </summary>
	/// <param name="unixTimeStamp">Unix time stamp.</param>
	public static DateTime UnixTimeStampToDateTime( double unixTimeStamp )
	{
		// Unix timestamp is seconds past epoch
		DateTime dtDateTime = new DateTime(1970,1,1,0,0,0,0);
		// ToLocalTime treats the unspecified-kind epoch as UTC, so 86400 gives 2 January 1970
		// 00:00 UTC shown in local time.
		dtDateTime = dtDateTime.AddSeconds( unixTimeStamp ).ToLocalTime();
		return dtDateTime;
	}

	public static int DateTimeToUnixTimeStamp(DateTime value)
	{
		DateTime startDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);

		Int32 unixTimeStamp = (Int32)(value - startDate).TotalSeconds;

		return unixTimeStamp;
	} 
 }
}
