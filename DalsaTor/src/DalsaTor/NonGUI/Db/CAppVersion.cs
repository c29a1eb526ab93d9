/*
 * Describes an app release as a row of the local store. GetAppVersion returns the first row
 * flagged ToBeInstalled, or null when none is flagged, and reads it while CSQL.LockDb() holds the
 * database lock.
 */
using System;
using System.Linq;
using Fennenix.Mobil.BaseLib;
using SQLite;

namespace DalsaTor.NonGUI.Db
{
    [Serializable]
    public class CAppVersion {
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public string psAppVersion { get; set; }

        public int pi4DBVersion { get; set; }

        public string ptReleaseDate { get; set; }

        public string psDownloadLink { get; set; }

        public string psMinOSVersion { get; set; }

        public string psReleaseNotes { get; set; }

        public bool ToBeInstalled { get; set; }

        public static CAppVersion GetAppVersion() {
            CAppVersion Version = null;
            using (CSQL.LockDb()) {
                // If several rows are flagged, only the first row the query returns is used.
                Version = CSQL.pDBLocked.Table<CAppVersion>().Where(a => a.ToBeInstalled == true).FirstOrDefault();
            }

            return Version;
        }
    }
}
