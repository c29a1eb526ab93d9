/*
 * Maps one additional package to a sqlite-net row and loads its related records on demand.
 * pPosition and pOrder each query once under CSQL.LockDb() and cache the match in a private field,
 * while pxlPackageUnits runs a fresh query on every read. Each lookup keys on a different id: the
 * position by its server id, the order by its local id, and the package units by this package's
 * local pi4OId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennenix.Mobil.BaseLib;
using SQLite;


namespace DatabaseLib
{
    [Serializable]
    public class CAdditionalPackage
    {
        /// <summary>
        /// Cache for pPosition. It is set on the first successful lookup and never cleared, so a
        /// later change to pi4PositionOId still returns the old position.
        /// </summary>
        private CPosition m_Position;

        private COrder m_Order;

        private List<CPackageUnit> m_xlPackageUnitList;

        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public int pi4Server4OId { get; set; }

        public string psPackageCode { get; set; }

        public int pi4PkgNum { get; set; }

        public int pi4OrderOId { get; set; }

        public int pi4PositionOId { get; set; }

        [Ignore]
        public CPosition pPosition
        {
            get
            {
                if (this.m_Position == null)
                {
                    using (CSQL.LockDb())
                    {
                        // A miss leaves the field null, so every later read repeats the query
                        // until a matching position exists.
                        this.m_Position = CSQL.pDBLocked.Table<CPosition>().Where(pos => pos.pi4Server4OId == this.pi4PositionOId).FirstOrDefault();
                    }
                }
                return this.m_Position;
            }
        }

        public COrder pOrder
        {
            get
            {
                if (this.m_Order == null) 
                {
                    using (CSQL.LockDb())
                    {
                        // Unlike pPosition, this matches the order's local pi4OId rather than a
                        // server id.
                        this.m_Order = CSQL.pDBLocked.Table<COrder>().Where(pos => pos.pi4OId == this.pi4OrderOId).FirstOrDefault();
                    }
                }
                return this.m_Order;
            }
        }

        public List<CPackageUnit> pxlPackageUnits
        {
            get
            {
                // A new list is made on every read, so adding to or removing from it changes
                // nothing stored.
                this.m_xlPackageUnitList = new List<CPackageUnit>();

                List<CPackageUnit> z4PackageUnits = null;
                using (CSQL.LockDb())
                {
                    // Units are matched through their pi4PositionOId column against this package's
                    // own local key.
                    z4PackageUnits = CSQL.pDBLocked.Table<CPackageUnit>().Where(p => p.pi4PositionOId == this.pi4OId).ToList();
                }

                if (z4PackageUnits != null)
                {
                    foreach (CPackageUnit z8Purab in z4PackageUnits)
                    {
                       this.m_xlPackageUnitList.Add(z8Purab);
                    }
                }
                return m_xlPackageUnitList;
            }
        }
    }
}
