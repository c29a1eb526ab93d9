/*
 * Holds app and device information in a table that is read as a single row. Every static helper
 * takes the first CAppInfo row while CSQL.LockDb() is held and answers from it, falling back to
 * false, -1 or an empty string when the table is empty. CheckForDowngrade compares the stored app
 * version with the CAppVersion row marked ToBeInstalled and reports whether installing that
 * version would lower the Major.Minor.Build number.
 */
using System;
using System.Linq;
using Fennenix.Mobil.BaseLib;
using SQLite;

namespace DalsaTor.NonGUI.Db {
    [Serializable]
    public class CAppInfo {
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public int psCurrentDatabaseVersion { get; set; }

        public int psNewDatabaseVersion { get; set; }

        public string psAppVersion { get; set; }

        public bool pbUpdateIsAvailable { get; set; }

        public bool isUpdateInstalled { get; set; }

        public string psDeviceInfo { get; set; }

        public static bool IsXcover3() {
            CAppInfo Info = null;

            using (CSQL.LockDb()) {
                Info = CSQL.pDBLocked.Table<CAppInfo>().FirstOrDefault();
            }

            if (Info != null) {
                // Samsung XCover 3
                if (Info.psDeviceInfo == "SM-G388F") {
                    return true;
                }
            }

            return false;
        }

        public static bool IsUpdateAvailable() {
            CAppInfo Info = null;

            using (CSQL.LockDb()) {
                Info = CSQL.pDBLocked.Table<CAppInfo>().FirstOrDefault();
            }

            if (Info != null) {
                if (Info.pbUpdateIsAvailable) {
                    return true;
                }
            }

            return false;
        }

        public static int GetNewDatabaseVersion() {
            CAppInfo Info = null;

            using (CSQL.LockDb()) {
                Info = CSQL.pDBLocked.Table<CAppInfo>().FirstOrDefault();
            }

            if (Info != null) {
                return Info.psNewDatabaseVersion;
            }

            // -1 is returned only when no CAppInfo row exists.
            return -1;
        }

        public static int GetCurrentDatabaseVersion() {
            CAppInfo Info = null;

            using (CSQL.LockDb()) {
                Info = CSQL.pDBLocked.Table<CAppInfo>().FirstOrDefault();
            }

            if (Info != null) {
                return Info.psCurrentDatabaseVersion;
            }

            return -1;
        }

        public static string GetCurrentVersion() {
            CAppInfo Info = null;

            using (CSQL.LockDb()) {
                Info = CSQL.pDBLocked.Table<CAppInfo>().FirstOrDefault();
            }

            if (Info != null) {
                return Info.psAppVersion;
            }

            // Empty when no row exists; CheckForDowngrade then finds no downgrade.
            return string.Empty;
        }

        public static bool CheckForDowngrade() {
            // Every 'V' is stripped, so a stored V2.4.1 becomes 2.4.1 before splitting. An empty
            // stored version, or no pending CAppVersion row, counts as no downgrade.
            string cAppVersion = CAppInfo.GetCurrentVersion().Replace("V", "");
            var oNewVersion = CAppVersion.GetAppVersion();
            if (oNewVersion == null || cAppVersion == "") {
                return false;
            }
            string cAktuelleVersion = oNewVersion.psAppVersion.Replace("V", "");

            //Major.Minor.Build

            var CurrentVers = cAppVersion.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            // RemoveEmptyEntries drops empty parts, so both strings are expected to hold three
            // dot-separated numbers for indexes 0 to 2 below.
            var NewVers = cAktuelleVersion.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).ToList();

            // Major
            if (CurrentVers[0].ToInt(0) > NewVers[0].ToInt(0)) {
                return true;
            }
            if (CurrentVers[0].ToInt(0) < NewVers[0].ToInt(0)) {
                return false;
            }

            // Minor
            if (CurrentVers[1].ToInt(0) > NewVers[1].ToInt(0)) {
                return true;
            }
            if (CurrentVers[1].ToInt(0) < NewVers[1].ToInt(0)) {
                return false;
            }

            // Build
            if (CurrentVers[2].ToInt(0) > NewVers[2].ToInt(0)) {
                // For example, stored 2.4.1 against pending 2.4.0 has equal major and minor and a
                // higher build, so the result is true. Stored 2.3.9 against 2.4.0 stops at the
                // minor check with false. Equal versions fall through to false.
                return true;
            }

            return false;
        }

    }
}
