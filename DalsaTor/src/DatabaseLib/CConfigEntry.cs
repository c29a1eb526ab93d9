/*
 * One key-value setting row read by CConfig. New entries count as client settings, and
 * CConfig.pAdvancedConfigList returns only the entries where pbClientSetting is false.
 */
using System;
using SQLite;

namespace DatabaseLib
{
    [Serializable]
    public class CConfigEntry
    {
        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public string psKey { get; set; }

        public string psValue { get; set; }

        public string psFormat { get; set; }

        public Boolean pbClientSetting { get; set; }

        public CConfigEntry()
        {
            this.pbClientSetting = true;
        }
    }
}
