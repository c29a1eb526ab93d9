/*
 * Maps a row that pairs a table name with a text of field names, keyed by an autoincremented id.
 */
using Fennenix.Mobil.BaseLib;
using SQLite;

namespace DalsaTor.NonGUI.Db {
    public class CEncryptedFields {
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public string psTableName { get; set; }

        public string psFields { get; set; }
    }
}
