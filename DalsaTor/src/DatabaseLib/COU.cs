/*
 * Maps an organisational unit row with its server key, name and logo bytes, and loads its drivers
 * by matching CDriver.pi4OUOId against this row's key.
 */
using System;
using System.Collections.Generic;
using SQLite;
using Fennenix.Mobil.BaseLib;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DatabaseLib
{
    [Serializable]
    public class COU
    {
        #region AttributeTable

        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }
        public int pi4ServerOId { get; set; }
        public string psName { get; set; }
        public byte[] psImageLogo { get; set; }

        #endregion

        #region Attributes

        private List<CDriver> m_xlCDrivers;

        #endregion

        #region Constructors

        public COU()
        {
        }
        #endregion

        #region Properties

        public List<CDriver> pxlCDrivers
        {
            get
            {
                // ToList never yields null, so once loaded the list stays cached even when empty,
                // and drivers added to the database later are not seen by this instance.
                if (m_xlCDrivers == null)
                {
                    using (CSQL.LockDb())
                    {
                        m_xlCDrivers = (from d in CSQL.pDBLocked.Table<CDriver>()
                                        where d.pi4OUOId == pi4OId
                                        select d).ToList<CDriver>();
                    }
                }
                return m_xlCDrivers;
            }
        }

        #endregion
    }
}
