/*
 * Maps one package unit row, identified by barcode, to its position and to its status, loading and
 * unloading status rows. The position is fetched once and cached, while the three status lists are
 * queried again on every read, so the Exists flags always reflect the current table. Damage image
 * GUIDs are kept as one comma-separated string and split on demand, and Clone makes a deep copy by
 * binary serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fennenix.Mobil.BaseLib;
using SQLite;
using System.Linq;


namespace DatabaseLib
{
    [Serializable]
    public class CPackageUnit
    {
        public enum EPUStatusType
        {
            Manuell,
            Scan,
            ScanAuto,
            Add,
            UnloadingAdd,
            // The name another version of the app uses for units that were not added.
            Default = Manuell
        }

        #region AttributeTable

        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public int pi4PositionOId { get; set; }
        public int pi4BarcodeType { get; set; }
        public string psBarcode { get; set; }
        public string psPictureString { get; set; }
        public string psPictureGuid { get; set; }
        public string psPictureGuidList { get; set; }
        public int pi4ObjectId { get; set; }

        public CPackageUnit.EPUStatusType pePuStatusType { get; set; }

        #endregion

        #region Attributes

        private CPosition m_Position;
        private List<CStatus> m_xlStatus;
        private List<CLoadingStatus> m_xlLoadingStatus;
        private List<CUnloadingStatus> m_xlUnloadingStatus;
        private List<string> m_xlDmgImagesGuids;


        #endregion

        #region Constructors
        public CPackageUnit()
        {

        }
        /// <summary>
        /// Sets only the barcode and position key; pi4OId stays 0 until the row is inserted, and
        /// the status lists query by that key.
        /// </summary>
        public CPackageUnit(int i4PositionOId, string sBarcode)
        {
            psBarcode = sBarcode;
            pi4PositionOId = i4PositionOId;
        }
        public CPosition pPosition
        {
            get
            {
                // If no CPosition matches pi4PositionOId the field stays null and the query
                // repeats on the next read.
                if (m_Position == null)
                {
                    using (CSQL.LockDb())
                    {
                        m_Position = (from pos in CSQL.pDBLocked.Table<CPosition>()
                                      where pos.pi4OId == pi4PositionOId
                                      select pos).FirstOrDefault();
                    }
                }
                return m_Position;
            }
        }
        #endregion

        #region Properties

        [Ignore]
        public bool pbStatusExists
        {
            get
            {
                // Each call runs a fresh query through pxlStatus, so checking this in a loop hits
                // the database every time.
                return pxlStatus.Count > 0;
            }
        }

        [Ignore]
        public bool pbLoadingStatusExists
        {
            get
            {
                return pxlLoadingStatus.Count > 0;
            }
        }

        [Ignore]
        public bool pbUnloadingStatusExists
        {
            get
            {
                return pxlUnloadingStatus.Count > 0;
            }
        }

        [Ignore]
        public List<CStatus> pxlStatus
        {
            get
            {
                // Unlike pPosition, the field is overwritten on each read, so it only holds the
                // result of the latest query.
                using(CSQL.LockDb())
                {
                    m_xlStatus = (from status in CSQL.pDBLocked.Table<CStatus>()
                                where status.pi4PUOId == pi4OId
                                select status).ToList<CStatus>();
                }
                return m_xlStatus;
            }
        }

        [Ignore]
        public List<CLoadingStatus> pxlLoadingStatus
        {
            get
            {
                using(CSQL.LockDb())
                {
                    m_xlLoadingStatus = (from status in CSQL.pDBLocked.Table<CLoadingStatus>()
                                           where status.pi4PUOId == pi4OId
                                           select status).ToList<CLoadingStatus>();
                }
                return m_xlLoadingStatus;
            }
        }

        [Ignore]
        public List<CUnloadingStatus> pxlUnloadingStatus
        {
            get
            {
                using(CSQL.LockDb())
                {
                    m_xlUnloadingStatus = (from status in CSQL.pDBLocked.Table<CUnloadingStatus>()
                                           where status.pi4PUOId == pi4OId
                                           select status).ToList<CUnloadingStatus>();
                }
                return m_xlUnloadingStatus;
            }
        }

        public List<string> pxlDmgImagesGuids
        {
            get
            {
                // A null psPictureGuidList makes Split throw, which is caught and turned into a
                // null result, so callers must handle null as well as an empty list.
                try
                {
                    m_xlDmgImagesGuids = new List<string>();
                    // Empty entries are dropped, so "g1,,g2," gives ["g1", "g2"] and an empty
                    // string gives an empty list.
                    m_xlDmgImagesGuids = new List<string>(psPictureGuidList.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList());
                    return m_xlDmgImagesGuids;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

         #endregion

        /// <summary>
        /// Deep-copies source by writing it to a memory stream with BinaryFormatter and reading it
        /// back; every reachable field, including the private cache fields, is copied, and T must
        /// carry the Serializable attribute or an ArgumentException is thrown before any work.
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
                // Rewinds to the start so Deserialize reads the bytes just written rather than
                // hitting the end of the stream.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                return (T)formatter.Deserialize(stream);
            }
        }

        
    }
}
