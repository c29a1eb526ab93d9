/*
 * Models a transport order row and its related data. pxlShipments returns the COrder rows linked
 * by pi4OTransportOrderId. pSetting finds the CMTSettings whose transport type number equals this
 * order's type. DeleteLinks removes a wav file named after this order's server id and the active
 * language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using SQLite;
using Fennenix.Mobil.BaseLib;


namespace DalsaTor.NonGUI.Db
{
    [Serializable]
    public class CTransportOrder
    {
        /// <summary>
        /// These numbers are compared by value with CMTSettings.peMTCTransportType in pSetting, so
        /// both enums must keep matching values.
        /// </summary>
        public enum ETransportOrderType
        {
            None = 0,
            DirectLoad = 1,
            UnitLoad = 2,
            DirectAssignLoad = 3
        }
        public enum ETransportOrderStatus
        {
            /// <summary>
            /// new or not yet started
            /// </summary>
            New = 1,
            /// <summary>
            /// finished, nothing to do left
            /// </summary>
            LoadingFinish = 2
        }

        private List<COrder> m_xlShipments;
        private CMTSettings m_setting;

        [PrimaryKey, AutoIncrement]
        public int pi4OId { get; set; }

        public int pi4ServerOId { get; set; }

        [Encrypt]
        public string psReference { get; set; }

        public string psTransportStart { get; set; }

        public string psTransportEnd { get; set; }

        public Boolean pbIsOnLocationStart { get; set; }

        public Boolean pbHasLeftLocationStart { get; set; }

        public Boolean pbHasArrivedLocationEnd { get; set; }


        public string psImportTNAlias { get; set; }

        public int pi4ExternalOId { get; set; }

        public ETransportOrderType peTransportOrderType { get; set; }

        public string psLanguage { get; set; }

        public string psReadableOrder { get; set; }

        public ETransportOrderStatus peTransportOrderStatus { get; set; }

        public List<COrder> pxlShipments
        {
            get
            {
                // Queried on every read; the field holds only the last result and is never
                // returned from a cache.
                using (CSQL.LockDb())
                {
                    m_xlShipments = CSQL.pDBLocked.Table<COrder>().Where(pitem => pitem.pi4OTransportOrderId == this.pi4OId).ToList();

                }
                return m_xlShipments;
            }
        }

        [Ignore]
        public CMTSettings pSetting
        {
            get
            {
                if (m_setting == null)
                {
                    using (CSQL.LockDb())
                    {
                        // Both enums are cast to int, so the match depends on numeric values, not
                        // names; the first match is kept for the life of this instance.
                        m_setting = CSQL.pDBLocked.Table<CMTSettings>().Where(s => (int)s.peMTCTransportType == (int)this.peTransportOrderType).FirstOrDefault();
                    }
                }
                return this.m_setting;
            }
        }

        public void DeleteLinks()
        {
            Java.IO.File sdCard = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory, "MobileTrack");
            // For a pi4ServerOId of 42, the name is mtc_tts_42_<active language>.wav inside the
            // MobileTrack folder on external storage.
            string file = sdCard + "/mtc_tts_" + this.pi4ServerOId.ToString() + "_" + GUILayer.PIResourceStrings.GetActiveLanguage() + ".wav";
            // Any failure is logged with its stack trace and swallowed, so callers never see an
            // exception from this method.
            try
            {
                System.IO.FileInfo fileInf = new System.IO.FileInfo(file);
                if (fileInf.Exists)
                {
                    fileInf.Delete();
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.TODO, "Delete successfully wav file " + file));
                }

            }
            catch (Exception e)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Delete wav file is not finished: " +e.StackTrace));
            }
        }


    }

}
