/*
 * Describes an app release as a sqlite-net row. GetAppVersion returns the first row flagged
 * ToBeInstalled, read under CSQL.LockDb(), or null when no row is flagged.
 */
using System;
using System.Linq;
using Fennenix.Mobil.BaseLib;
using SQLite;
namespace DatabaseLib
{
    [Serializable]
    public class CAppVersion
    {
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public string psAppVersion { get; set; }

        public int pi4DBVersion { get; set; }

        public string ptReleaseDate { get; set; }

        public string psDownloadLink { get; set; }

        public string psMinOSVersion { get; set; }

        public string psReleaseNotes { get; set; }

        /// <summary>
        /// If several rows carry this flag, GetAppVersion takes whichever one the unordered query
        /// returns first.
        /// </summary>
        public Boolean ToBeInstalled { get; set; }

        public static CAppVersion GetAppVersion()
        {
            CAppVersion z4AppVersion = null;
            using (CSQL.LockDb())
            {
                z4AppVersion = CSQL.pDBLocked.Table<CAppVersion>().Where(a => a.ToBeInstalled == true).FirstOrDefault();
            }
            return z4AppVersion;
        }
    }
}
