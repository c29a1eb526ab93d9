/*
 * Stores Alrira transport orders in the local SQLite database and closes them. pSetting lazily
 * finds the CMTSettings row whose transport type matches the order type. pxlAlriraStatus re-reads
 * the CAlriraStatus rows linked by pi4OId. FinishAlriraTransportOrder first marks a batch of
 * orders as Sent under one lock. It then inserts, for each order, a stop customer status (with
 * coordinates when allowed) and passes the status and order to CAppDB.CreateAlriraMessage.
 * DeleteLinks removes the order's wav file for the active language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;


using Android.OS;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;

using Fennenix.Mobil.BaseLib;
using SQLite;

using TableMapping = SQLite.TableMapping;
using MappedColumn = SQLite.TableMapping.Column;
using GUILayer;



namespace DalsaTor.NonGUI.Db
{
    [Serializable]
    public class CAlriraTransportOrder
    {
        /// <summary>
        /// Values start explicitly at 1, and pSetting matches them as integers against
        /// CMTSettings.peAlriraMTCTransportType.
        /// </summary>
        public enum EAlriraTransportOrderType
        {
            DirectLoad = 1,
            UnitLoad = 2,
            DirectAssignLoad = 3
        };

        public enum EAlriraStatus
        {
            Started,
            Stopped,
            None
        };

        /// <summary>
        /// Values run implicitly from 0 (New) to 7 (Sleep). sqlite-net stores enums as integers by
        /// default, so reordering members changes the meaning of stored rows.
        /// </summary>
        public enum ERecordState
        {
            New,
            Cancel,
            Accept,
            Done,
            Sent,
            Wait,
            Work,
            Sleep
        }

        private CMTSettings m_setting;
        private List<CAlriraStatus> m_xlAlriraStatus;

        [PrimaryKey, AutoIncrement]
        public Int32 pi4OId { get; set; }

        public Int32 pi4ServerOId { get; set; }

        public String psReference { get; set; }

        public String psTransportStart { get; set; }

        public String psTransportEnd { get; set; }

        public Boolean pbIsOnLocationStart { get; set; }

        public Boolean pbHasLeftLocationStart { get; set; }

        public Boolean pbHasArrivedLocationEnd { get; set; }

        public String psImportTNAlias { get; set; }

        public Int32 pi4ExternalOId { get; set; }

        public EAlriraTransportOrderType peTransportOrderType { get; set; }

        public String psLanguage { get; set; }

        public String psReadableOrder { get; set; }

        public EAlriraStatus eAlriraStatus { get; set; }

        public bool pbReadyToSent { get; set; }

        public ERecordState peRecordState { get; set; }

        [global::SQLite.Ignore()]
        public CMTSettings pSetting
        {
            get
            {
                if (m_setting == null)
                {
                    using (CSQL.LockDb())
                    {
                        // Both sides are compared as int, so UnitLoad (2) selects the first
                        // settings row with type 2. With no match the cache stays null and the
                        // next access queries again.
                        m_setting = CSQL.pDBLocked.Table<CMTSettings>().Where(s => (int)s.peAlriraMTCTransportType == (int)peTransportOrderType).FirstOrDefault();
                    }
                }
                return m_setting;
            }
        }

        public List<CAlriraStatus> pxlAlriraStatus
        {
            // This getter queries on every access instead of caching. Each call returns a fresh
            // list of the statuses whose pi4AlriraTOrderOId equals this order's key.
            get 
            {
                using (CSQL.LockDb())
                {
                    m_xlAlriraStatus = CSQL.pDBLocked.Table<CAlriraStatus>().Where(s => s.pi4AlriraTOrderOId == this.pi4OId).ToList();
                    return m_xlAlriraStatus;
                }
             }
        }

        public void DeleteLinks()
        {
            Java.IO.File directory = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory, "MobileTrack");
            // For example, server id 42 yields mtc_tts_42_<language>.wav in the MobileTrack
            // folder, so only the file for the active language is removed.
            string filepath = directory + "/" + "mtc_tts" + "_" + this.pi4ServerOId + "_" + PIResourceStrings.GetActiveLanguage() + ".wav";

            try
            {
                FileInfo file = new FileInfo(filepath);
                if (file.Exists)
                {
                    file.Delete();
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Delete successfully wav file " + filepath));
                }
            }
            catch (Exception ex)
            {
                // Delete failures are logged and swallowed, and the caller continues.
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Fatal, "Delete wav file is not finished: " + ex.StackTrace));
            }
        }
        
        public static void FinishAlriraTransportOrder(List<CAlriraTransportOrder> pxlReapronetTransportOrder)
        {
            // The whole batch is marked ready and Sent before any status is created, so these
            // updates stand even if a later status step throws.
            using (CSQL.LockDb())
            {
                foreach (var order in pxlReapronetTransportOrder)
                {
                    order.pbReadyToSent = true;
                    order.peRecordState = ERecordState.Sent;

                    CSQL.pDBLocked.Update(order);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Update alrira order"));
                }
            }

            foreach (var order in pxlReapronetTransportOrder)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create scan message for alrira order:" + order.psReference));
                
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create a new status for alrira"));

                var xlLocation = PIDevice.GetLocation();

                CAlriraStatus status = new CAlriraStatus();

                status.peStatusType = CAlriraStatus.EStatusType.CustomerStatus;
                // The status is linked to the order by its server id, not by the local key.
                status.pi4RollCardId = order.pi4ServerOId;

                // Takes the first customer status code whose special meanings contain "Stop". If
                // there is none, Value is null and ps4StatusCode stays unset.
                var status_guid = CStatusCode.pDicCustomerStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains("Stop")).FirstOrDefault();
                if (status_guid.Value != null)
                {
                    status.ps4StatusCode = status_guid.Value.ps4StatusCode;
                }
                status.pxtCreatedOn = DateTime.Now;

                // Coordinates are stored only when a location is known and piSaveGeoCoords == 1.
                if (xlLocation != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                {
                    status.psCoordinateLatitude = xlLocation.psLatitude;
                    status.psCoordinateLongitude = xlLocation.psLongitude;
                    status.piProviderType = xlLocation.piProviderType;
                    status.pfAccuracy = xlLocation.pfAccuracy;
                }

                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Insert(status);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB insert new alrira status"));
                }

                CAppDB.CreateAlriraMessage(status, order);                
            }
        }
    }
}
