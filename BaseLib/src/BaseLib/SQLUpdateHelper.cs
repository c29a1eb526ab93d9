using System;
using System.IO;
using Android.Content;
using Android.Content.Res;
using SQLite;

namespace BaseLib
{
    /// <summary>
    /// Brings the app's database up to a new version after an update: the script of each version
    /// is the asset "SQLUpdate/&lt;version&gt;.sql", its statements separated by ';'.
    /// </summary>
    public class SQLUpdateHelper
    {
        private const string SCRIPT_PATH = "SQLUpdate";

        private static AssetManager m_Assets;

        public static void InitUpdater(Context context)
        {
            m_Assets = context.Assets;
        }

        /// <summary>
        /// Runs the scripts of the versions after iFromVersion up to iToVersion, in order, on the
        /// database file sDbPath. A version without a script has nothing to change.
        /// </summary>
        public static void ExecuteUpdateScripts(int iFromVersion, int iToVersion, string sDbPath)
        {
            using (SQLiteConnection db = new SQLiteConnection(sDbPath))
            {
                for (int i4Version = iFromVersion + 1; i4Version <= iToVersion; i4Version++)
                {
                    string sScript = i4Version + ".sql";
                    if (!AssetUtils.exists(sScript, SCRIPT_PATH, m_Assets))
                        continue;

                    string sSql;
                    using (StreamReader reader = new StreamReader(m_Assets.Open(SCRIPT_PATH + "/" + sScript)))
                    {
                        sSql = reader.ReadToEnd();
                    }
                    foreach (string sStatement in sSql.Split(';'))
                    {
                        if (sStatement.Trim().Length > 0)
                            db.Execute(sStatement);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the app's database (where CSQL opens it, the app's own data folder) to
        /// "txii_backup" on the external storage before an update is installed.
        /// </summary>
        public static void BackupDatabase(string sPackageName)
        {
            string sDbPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "txii");
            string sBackupPath = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "txii_backup");
            File.Copy(sDbPath, sBackupPath, true);
        }
    }
}
