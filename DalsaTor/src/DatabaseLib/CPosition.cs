/*
 * Maps one order position row with package, weight and quantity data, and reaches its order,
 * status rows and package units by key. The order and the status list are loaded once and cached
 * per instance, while pxlPackageUnits queries CPackageUnit again on every read and returns a new
 * list each time. Clone copies a position through binary serialization, including whatever the
 * cache fields hold at that moment.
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
    public class CPosition
    {

        #region AttributeTable

        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }
        public int pi4Server4OId { get; set; }
        public string psPackageCode { get; set; }
        public string psContentDesc { get; set; }
        public string psTLPackageCode { get; set; }
        public double pr8GrossWeight { get; set; }
        public double pr8FreightWeight { get; set; }
        public int pi4NoPackagesOnPaletts { get; set; }
        public int pi4KindOfPackageOnPaletts { get; set; }
        public string psSignAndNo { get; set; }
        public string psSignature { get; set; }
        public string psSignatureAsText { get; set; }
        public int pi4Adjustment { get; set; }
        public int pi4PosNo { get; set; }
        public int pi4OrderOId { get; set; }
        public string psLoadUnit { get; set; }
        public int pi4Amount { get; set; }
        public int pi4AmountUnits { get; set; }
        public string psPartNr { get; set; }
        public bool pbIsManuellAdded { get; set; }
        #endregion

        #region Attributes

        private List<CPackageUnit> m_xlPackageUnitList;

        private COrder m_Order;
        private List<CStatus> m_xlStatus;

        #endregion

        #region Constructors

        public CPosition()
        {
        }

        /// <summary>
        /// The float weights widen to the double columns, so a value like 0.1f is stored as about
        /// 0.10000000149 rather than 0.1.
        /// </summary>
        public CPosition(int i4OrderOId, string sPackageCode, float r8GrossWeight, float r8FreightWeight, int i4PackageCountOnPallets)
        {
            pi4OrderOId = i4OrderOId;
            psPackageCode = sPackageCode;
            pr8GrossWeight = r8GrossWeight;
            pr8FreightWeight = r8FreightWeight;
            pi4NoPackagesOnPaletts = i4PackageCountOnPallets;
        }

        #endregion

        #region Properties

        [Ignore]
        public List<CStatus> pxlStatus
        {
            get
            {
                // Loaded once: status rows inserted for this position after the first read are not
                // seen until a new CPosition instance is read.
                if (m_xlStatus == null)
                {
                    using (CSQL.LockDb())
                    {
                        m_xlStatus = (from status in CSQL.pDBLocked.Table<CStatus>()
                                      where status.pi4PositionOId == pi4OId
                                      select status).ToList<CStatus>();
                    }
                }
                return m_xlStatus;
            }
        }

        [Ignore]
        public bool pbIsAdjustment
        {
            get
            {
                // Any non-zero value, positive or negative, counts as an adjustment.
                return pi4Adjustment != 0;
            }
        }

        [Ignore]
        public bool pbStatusExists
        {
            get
            {
                return pxlStatus.Count > 0;
            }
        }
        public COrder pOrder
        {
            get
            {
                // A missing order keeps the field null and the query repeats on each read; a
                // pi4OrderOId of 0 is queried too, unlike the key check in CAlriraStatus.
                if (m_Order == null)
                {
                    using (CSQL.LockDb())
                    {
                        m_Order = (from pos in CSQL.pDBLocked.Table<COrder>()
                                   where pos.pi4OId == pi4OrderOId
                                   select pos).FirstOrDefault();
                    }
                }
                return m_Order;
            }
        }

        public List<CPackageUnit> pxlPackageUnits
        {
            get
            {
                // A new list is built on every read, so changes a caller makes to a returned list
                // do not affect later reads or the database.
                m_xlPackageUnitList = new List<CPackageUnit>();
                List<CPackageUnit> localpacknrunits = null;

                using (CSQL.LockDb())
                {
                    // Matches units by pi4PositionOId, the same link CPackageUnit.pPosition
                    // follows in the other direction.
                    localpacknrunits = (from p in CSQL.pDBLocked.Table<CPackageUnit>()
                                        where p.pi4PositionOId == this.pi4OId
                                        select p).ToList();

                }

                if (localpacknrunits != null)
                {
                    foreach (CPackageUnit packnr in localpacknrunits)
                    {
                        m_xlPackageUnitList.Add(packnr);
                    }

                }
                return m_xlPackageUnitList;
            }
        }
        #endregion

        /// <summary>
        /// Same serialize-and-read-back copy as CPackageUnit.Clone: throws ArgumentException for a
        /// non-serializable T, returns default for null, and otherwise copies all reachable fields,
        /// so cached lists and the cached order travel with the copy.
        /// </summary>
        public static T Clone<T>(T source)
        {
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable.", "source");
            }

            // Don't serialize a null object, simply return the default for that object
            if (Object.ReferenceEquals(source, null))
            {
                return default(T);
            }

            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.Stream stream = new System.IO.MemoryStream();

            using (stream)
            {
                formatter.Serialize(stream, source);
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
