/*
 * Keeps the application's settings in one shared instance, created by InitConfig and read through
 * pCurrent, which is null until InitConfig runs. RefreshConfig copies the key-value rows of the
 * CConfigEntry table into typed properties, builds the service URL, passes server data to
 * CServerConnector, raises ConfigUpdated and initialises logging, so InitConfig must run before
 * RefreshConfig. Properties with private setters change only inside RefreshConfig. A few static
 * members query the database directly instead of going through the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennenix.Mobil.BaseLib;
using Fennenix.Mobil.Connector;

namespace DatabaseLib
{
    public class CConfig
    {
        /// <summary>
        /// Raised near the end of RefreshConfig with this instance as sender and null event args,
        /// after the server data is set and before logging is initialised.
        /// </summary>
        public event EventHandler ConfigUpdated;

        private static CConfig m_current;

        /// <summary>
        /// Static language id used by pLanguage. Nothing in this class assigns it, so its value
        /// comes from elsewhere.
        /// </summary>
        public static int piCmbRecipientLanguage;

        #region public properties

        /// <summary>
        /// Filled from both SyncTime and TransmissionInterval; TransmissionInterval is read later
        /// and wins when both exist.
        /// </summary>
        public int pi4TransmissionInterval { get; set; }

        public string pServerAddress { get; private set; }

        public string pServerPath { get; private set; }

        public string pUser { get; private set; }

        public string pPassword { get; private set; }

        /// <summary>
        /// Reset to Int32.MaxValue at the end of every refresh, so reading it afterwards never
        /// shows the stored LogLevel. Only XLog.InitLog receives that value.
        /// </summary>
        public int pi4LogLevel { get; private set; }


        /// <summary>
        /// Built by RefreshConfig from the server address and path; it is never read from a stored
        /// entry.
        /// </summary>
        public string psURL { get; private set; }

        public string psFtpAddress { get; private set; }

        public string psFTPUser { get; set;}

        public string psFTPPassword { get; set; }

        /// <summary>
        /// Telefonnummer des Abholers (FenneNix Pickup Paperless)
        /// </summary>
        public string psTNHandy { get; set; }

        /// <summary>
        /// Telefonnummer des Empfaengers (FenneNix Pickup Paperless)
        /// </summary>
        public string psTNServer { get; set; }

        public Boolean pbTextToSpeech { get; set; }

        public string psOrderCellType { get; set; }

        public int pi4OrderDefaultState { get; private set; }

        public int pi4ScanDetailDefaultState { get; private set; }

        public ENavigationSystems peNavigationSystem { get; set; }

        public EApplicationMode peAppMode { get; set; }

        public EDemoCustomer peDemoCustomerMode { get; private set; }

        public ECommunicationMode peCommMode { get; private set; }

        public int pi4DBVersion { get; private set; }

        public int pi4LogUploadThreshold { get; private set; }

        public int pi4AllowedBarcodes { get; set; }

        public int pi4VolumeBeep { get; private set; }

        public int piGeoLocationSendInterval { get; set; }
        
        public string psWaitTimeStatusCode { get; set; }

        public string psWaitTimeStatusCodeEnd { get; set; }

        public int piChkSignature { get; set;}

        public int piChkSignatory { get; set; }

        public int piChkShipmentStatus { get; set; }

        public int piChkDamagePattern { get; set; }

        public int piChkStatusCloseAllowed { get; set; }

        public int piChkShowLoadingPackageView { get; set; }

        public  int piLogDebugLevel { get; set; }
        
        public int piSaveGeoCoords { get; set; }

        public int piSavedLanguagpsWaitTimeStatusCodee { get; set; }

        /// <summary>
        /// An alias for piSavedLanguage: reads and writes go to the same value.
        /// </summary>
        public int piLang
        {
            get
            {
                return this.piSavedLanguage;
            }
            set
            {
                this.piSavedLanguage = value;
            }
        }

        public EActiveView peOrderLayerView { get; set; }

        public int piSingleBarcodeScan { get; set; }

        public int piSavedLanguage { get; set; }

        public static string pLanguage 
        {
            get
            {
                CDefLanguage z4Def = null;
                using (CSQL.LockDb())
                {
                    // Matches on the static piCmbRecipientLanguage, not on piLang or
                    // piSavedLanguage, and returns an empty string when no language row has that
                    // id.
                    z4Def = CSQL.pDBLocked.Table<CDefLanguage>().Where(c => c.piLanguageId == CConfig.piCmbRecipientLanguage).FirstOrDefault();
                }
                if (z4Def != null)
                {
                    return z4Def.psLanguage;
                }
                return "";
            }
        }

        /// <summary>
        /// Chosen from the ViewActive entry in RefreshConfig. Member values equal the stored
        /// numbers 1 to 3.
        /// </summary>
        public enum EActiveView
        {
            StatusAndOrder = 1,
            Order = 2,
            Status = 3
        }

        public enum EApplicationMode
        {
            Stueckgut = 0,
            PickupSheet = 1
        }

        public enum ENavigationSystems
        {
            Google = 0,
            Navigon = 1,
            TomTom = 2
        }

        public enum EDemoCustomer 
        {
            GS = 0,
            PACT = 1
        }

        public enum ECommunicationMode
        {
            TranspoExpress = 0,
            WebService = 1
        }

        public string psWebserviceUrl { get; set; }

        #endregion public properties

        /// <summary>
        /// Private, so InitConfig is the only way to create an instance.
        /// </summary>
        private CConfig()
        {
        }

        /// <summary>
        /// loads the Configuration entries in the object
        /// </summary>
        public void RefreshConfig()
        {
            List<CConfigEntry> z8ConfigList = new List<CConfigEntry>();
            // Any exception while reading, not only a locked database, is swallowed and leaves the
            // list empty. The refresh then runs with its defaults and keeps earlier values for
            // every other key.
            try
            {
                using (CSQL.LockDb())
                {
                    z8ConfigList = CSQL.pDBLocked.Table<CConfigEntry>().OfType<CConfigEntry>().ToList();
                }
            }
            catch{
                //Database is locked
            }

            Dictionary<String,CConfigEntry> z8Config = new Dictionary<string,CConfigEntry>();

            foreach (var item in z8ConfigList )
            {
                // Indexer assignment, unlike Add, accepts duplicate keys; the last row read for a
                // key wins.
                z8Config[item.psKey] = item;
            }

            // Defaults are applied before the lookups. Nothing else sets peDemoCustomerMode, so it
            // is always GS after a refresh.
            this.pi4LogLevel = Int32.MaxValue;
            this.peDemoCustomerMode = EDemoCustomer.GS;

            CConfigEntry z8Entry;

            // Every key is optional. A missing key leaves its property at the value from the
            // previous refresh, or at the type's default.
            if (z8Config.TryGetValue("User", out z8Entry))
                this.pUser = z8Entry.psValue;

            if (z8Config.TryGetValue("Password", out z8Entry))
                this.pPassword = z8Entry.psValue;

            if (z8Config.TryGetValue("ServerAddress", out z8Entry))
                this.pServerAddress = z8Entry.psValue;

            if (z8Config.TryGetValue("ChkSignature", out z8Entry))
                this.piChkSignature = z8Entry.psValue.ToInt();

            if (z8Config.TryGetValue("SyncTime", out z8Entry))
                this.pi4TransmissionInterval = z8Entry.psValue.ToInt();

            if (z8Config.TryGetValue("SingleBarcodeScan", out z8Entry))
                this.piSingleBarcodeScan = z8Entry.psValue.ToInt();

            if (z8Config.TryGetValue("LogDebugLevel", out z8Entry))
                this.piLogDebugLevel = z8Entry.psValue.ToInt();
            
            if (z8Config.TryGetValue("ChkSignatory", out z8Entry))
                this.piChkSignatory = z8Entry.psValue.ToInt();

            if (z8Config.TryGetValue("ChkShipmentStatus", out z8Entry))
                this.piChkShipmentStatus = z8Entry.psValue.ToInt();

            if (z8Config.TryGetValue("ChkDamagePattern", out z8Entry))
                this.piChkDamagePattern = z8Entry.psValue.ToInt();

            if (z8Config.TryGetValue("ChkStatusClosedAllowed", out z8Entry))
                this.piChkStatusCloseAllowed = z8Entry.psValue.ToInt();

            if (z8Config.TryGetValue("ChkShowLoadingPackageView", out z8Entry))
                this.piChkShowLoadingPackageView = z8Entry.psValue.ToInt();

            if (z8Config.TryGetValue("ChkConfigSaveGeoCoords", out z8Entry))
                this.piSaveGeoCoords = z8Entry.psValue.ToInt();

            if (z8Config.TryGetValue("ServerPath", out z8Entry))
                this.pServerPath = z8Entry.psValue;
           
            if (z8Config.TryGetValue("FTPAddress", out z8Entry))
                this.psFtpAddress = z8Entry.psValue;

            if (z8Config.TryGetValue("FTPUser", out z8Entry))
                this.psFTPUser = z8Entry.psValue;

            if (z8Config.TryGetValue("FTPPassword", out z8Entry))
                this.psFTPPassword = z8Entry.psValue;

            // Only the presence of the key matters: the stored value is ignored and a fixed code
            // is assigned.
            if (z8Config.TryGetValue("WaitTimeStatusCode", out z8Entry))
                this.psWaitTimeStatusCode = "1050";

            // As above, the presence of the key assigns a fixed code whatever its stored value.
            if (z8Config.TryGetValue("WaitTimeStatusCodeEnd", out z8Entry))
                this.psWaitTimeStatusCodeEnd = "1060";


            if (z8Config.TryGetValue("GeoLocationSendTimeSek", out z8Entry))
            {
                piGeoLocationSendInterval = z8Entry.psValue.ToInt(10);
            }

            if (z8Config.TryGetValue("TNSender", out z8Entry))
                this.psTNHandy = z8Entry.psValue;

            if (z8Config.TryGetValue("TNRecipient", out z8Entry))
                this.psTNServer = z8Entry.psValue;
            
            if (z8Config.TryGetValue("TransmissionInterval", out z8Entry))
                this.pi4TransmissionInterval = z8Entry.psValue.ToInt(60);

            if (z8Config.TryGetValue("LogLevel", out z8Entry))
                this.pi4LogLevel = z8Entry.psValue.ToInt(Int32.MaxValue);

            if (z8Config.TryGetValue("VolumeBeep", out z8Entry))
                this.pi4VolumeBeep = z8Entry.psValue.ToInt(1);

            if(z8Config.TryGetValue("AllowedBarcodes", out z8Entry))
                this.pi4AllowedBarcodes = z8Entry.psValue.ToInt(1);

            if (z8Config.TryGetValue("AppMode", out z8Entry))
            {
                // Needs an exact match on "tx". Any other value, including different case or an
                // empty string, selects PickupSheet and its cell type.
                if (z8Entry.psValue == "tx")
                {
                    this.peAppMode = EApplicationMode.Stueckgut;
                    this.psOrderCellType = "order_type_2";
                }
                else
                {
                    this.peAppMode = EApplicationMode.PickupSheet;
                    this.psOrderCellType = "order_type_1";
                }
            }

            if (z8Config.TryGetValue("ViewActive", out z8Entry))
            {
                // For example, 1 gives StatusAndOrder, 2 gives Order, and 3, 0 or any other number
                // gives Status.
                Int32 viewActive = z8Entry.psValue.ToInt(1);
                if (viewActive == 1)
                {
                    this.peOrderLayerView = EActiveView.StatusAndOrder;
                }
                else if (viewActive == 2)
                {
                    this.peOrderLayerView = EActiveView.Order;
                }
                else
                {
                    this.peOrderLayerView = EActiveView.Status;
                }
            }

            if (z8Config.TryGetValue("CommMode", out z8Entry))
            {
                // Same rule as AppMode: only "tx" selects TranspoExpress.
                if (z8Entry.psValue == "tx")
                {
                    this.peCommMode = ECommunicationMode.TranspoExpress;
                }
                else
                {
                    this.peCommMode = ECommunicationMode.WebService;
                }
            }

            if (z8Config.TryGetValue("DBVersion", out z8Entry))
            {
                pi4DBVersion = z8Entry.psValue.ToInt(0);
            }

            if (z8Config.TryGetValue("LogDBLimit", out z8Entry))
            {
                pi4LogUploadThreshold = z8Entry.psValue.ToInt(100);
            }

            if (z8Config.TryGetValue("OrderDefaultState", out z8Entry))
            {
                this.pi4OrderDefaultState = z8Entry.psValue.ToInt(0);
            }

            if (z8Config.TryGetValue("ScanDetailDefaultState", out z8Entry))
            {
                this.pi4ScanDetailDefaultState = z8Entry.psValue.ToInt(0);
            }

            this.psURL = "http://" +
                                this.pServerAddress +
                                "/" +
                                this.pServerPath +
                                "/Operator.svc/";

            // Reads the shared pCurrent rather than this instance. The connector only gets this
            // instance's values when it is the one InitConfig created last.
            CServerConnector.SetServerData(pCurrent.psURL, pCurrent.pUser, pCurrent.pPassword, GUILayer.PIDevice.GetDeviceId());

            if (ConfigUpdated != null)
                ConfigUpdated(this, null);

            // Receives the LogLevel just loaded, or Int32.MaxValue if the key is absent.
            XLog.InitLog(pi4LogLevel);

            this.pi4LogLevel = Int32.MaxValue;
        }

        public static List<CConfigEntry> pAdvancedConfigList()
        {
            List<CConfigEntry> z8 = new List<CConfigEntry>();
            using (CSQL.LockDb())
            {
                // Returns only server-side entries whose key begins with "Chk"; client settings
                // are excluded.
                z8 = CSQL.pDBLocked.Table<CConfigEntry>().OfType<CConfigEntry>().Where(o => o.pbClientSetting == false && o.psKey.StartsWith("Chk")).ToList();
            }
            return z8;
        }

        public static CConfig pCurrent
        {
            get
            {
                return m_current;
            }
        }

        public static void InitConfig()
        {
            // Replaces any existing instance with an empty one. Settings stay unset until
            // RefreshConfig runs on it, and handlers attached to the old instance's ConfigUpdated
            // are not carried over.
            m_current = new CConfig();
        }
    }
}
