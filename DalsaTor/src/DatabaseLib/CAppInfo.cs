/*
 * Holds app and database version state as a sqlite-net row. Each static helper reads only the
 * first CAppInfo row under CSQL.LockDb() and falls back to false, -1 or an empty string when there
 * is no row. CheckForDowngrade compares this stored version with the CAppVersion entry marked for
 * install, one part at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Fennenix.Mobil.BaseLib;

namespace DatabaseLib
{
    [Serializable]
    public class CAppInfo
    {
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public int psCurrentDatabaseVersion { get; set; }

        public int psNewDatabaseVersion { get; set; }

        public string psAppVersion { get; set; }

        public Boolean pbUpdateIsAvailable { get; set; }

        public Boolean isUpdateInstalled { get; set; }

        public string psDeviceInfo { get; set; }

        public static Boolean IsXcover3()
        {
            CAppInfo z4Info = null;
            using (CSQL.LockDb())
            {
                z4Info = CSQL.pDBLocked.Table<CAppInfo>().FirstOrDefault();
            }
            // An exact, case-sensitive comparison with one device identifier; a missing row counts
            // as false.
            if(z4Info!=null&&z4Info.psDeviceInfo=="SM-G388F")
            {
                return true;
            }
            return false;
        }

        public static Boolean IsUpdateAvailable()
        {
            CAppInfo z4Info = null;
            using (CSQL.LockDb())
            {
                z4Info = CSQL.pDBLocked.Table<CAppInfo>().FirstOrDefault();
            }
            if (z4Info != null && z4Info.pbUpdateIsAvailable)
            {
                return true;
            }
            return false;
        }

        public static int GetNewDatabaseVersion()
        {
            CAppInfo z4Info = null;
            using (CSQL.LockDb())
            {
                z4Info = CSQL.pDBLocked.Table<CAppInfo>().FirstOrDefault();
            }
            if (z4Info != null)
            {
                // Callers must treat -1 as "no row" rather than as a version, because a stored -1
                // looks the same.
                return z4Info.psNewDatabaseVersion;
            }
            return -1;
        }

        public static int GetCurrentDatabaseVersion()
        {
            CAppInfo z4Info = null;
            using (CSQL.LockDb())
            {
                z4Info = CSQL.pDBLocked.Table<CAppInfo>().FirstOrDefault();
            }
            if (z4Info != null)
            {
                return z4Info.psCurrentDatabaseVersion;
            }
            return -1;
        }

        public static string GetCurrentVersion()
        {
            CAppInfo z4Info = null;
            using (CSQL.LockDb())
            {
                z4Info = CSQL.pDBLocked.Table<CAppInfo>().FirstOrDefault();
            }
            if (z4Info != null)
            {
                return z4Info.psAppVersion;
            }
            // Empty when no row exists; CheckForDowngrade then finds no downgrade.
            return "";
        }

        public static Boolean CheckForDowngrade()
        {
            Boolean bReturn = false;
            // Every "V" is removed, not just a leading one; for example "V2.10.3" becomes
            // "2.10.3".
            String currentVersion = GetCurrentVersion().Replace("V", "");
            // No row marked ToBeInstalled means nothing to install, and no stored version nothing
            // to compare, so no downgrade.
            CAppVersion oNewVersion = CAppVersion.GetAppVersion();
            if (oNewVersion == null || currentVersion == "") return false;
            String newVersion = oNewVersion.psAppVersion.Replace("V","");
            List<String> lCurVersion = new List<string>();
            List<String> lNewVersion = new List<string>();
            // Empty entries are dropped, so "2..10.3" still gives three parts. Both lists need at
            // least three parts for the indexing below.
            lCurVersion = currentVersion.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            lNewVersion = newVersion.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            // Compares major, then minor, then patch as integers rather than text. Current 2.10.3
            // against new 2.9.5 has equal majors, then 10 > 9, so it returns true. Current 2.9.5
            // against new 2.10.0 returns false at the minor step.
            if (lCurVersion[0].ToInt() > lNewVersion[0].ToInt()) return true;
            if (lCurVersion[0].ToInt() < lNewVersion[0].ToInt()) return false;
            if (lCurVersion[1].ToInt() > lNewVersion[1].ToInt()) return true;
            if (lCurVersion[1].ToInt() < lNewVersion[1].ToInt()) return false;
            // Equal versions, or a higher new patch, fall through to false. Any parts after the
            // third are ignored.
            if (lCurVersion[2].ToInt() > lNewVersion[2].ToInt()) return true;

            return bReturn;
        }
    }
}
