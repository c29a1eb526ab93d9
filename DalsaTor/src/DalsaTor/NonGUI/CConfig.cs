/*
 * Holds the app's settings as one shared instance, loaded from config rows in the local database.
 * InitConfig creates the instance that pCurrent returns, and RefreshConfig must then run to fill
 * it. RefreshConfig reads every CConfigEntry row under the database lock, indexes the rows by key
 * and copies known keys into typed properties. It then builds the service URL, passes the URL and
 * credentials to CServerConnector, notifies ConfigUpdated subscribers and initialises logging. A
 * key with no row leaves its property at the previous value, while pAdvancedConfigList and
 * pLanguage query the database on every call.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.Database;
using Android.Content;
using Android.Database.Sqlite;
using Fennenix.Mobil.BaseLib;
using Fennenix.Mobil.Connector;

namespace DalsaTor.NonGUI
{
    /// <summary>
    /// Configdatenverwaltung. Singleton.
    /// </summary>
    public class CConfig
    {
        /// <summary>
        /// Null until InitConfig runs; each InitConfig call replaces it with a fresh instance,
        /// dropping earlier property values and event subscribers.
        /// </summary>
        private static CConfig m_current;

        /// <summary>
        /// Backing delegate for ConfigUpdated, raised near the end of RefreshConfig.
        /// </summary>
        private EventHandler m_event_cfg_upd;
        public event EventHandler ConfigUpdated
        {
            // Lock-free subscribe: reads the current delegate, builds the combined one and
            // publishes it with CompareExchange only if the field still holds what was read. If
            // another thread changed the field meanwhile, the loop retries with the newer value,
            // so no handler is lost. The local shadows the field, which is why the field is
            // reached through this.
            add
            {
                EventHandler handler2;
                EventHandler m_event_cfg_upd = this.m_event_cfg_upd;
                do
                {
                    handler2 = m_event_cfg_upd;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    m_event_cfg_upd = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.m_event_cfg_upd, handler3, handler2);
                }
                while (m_event_cfg_upd != handler2);
            }
            // Same compare-and-swap retry loop as add, using Delegate.Remove; removing a handler
            // that is not subscribed leaves the delegate unchanged.
            remove
            {
                EventHandler handler2;
                EventHandler ConfigUpdated = this.m_event_cfg_upd;
                do
                {
                    handler2 = ConfigUpdated;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    ConfigUpdated = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.m_event_cfg_upd, handler3, handler2);
                }
                while (ConfigUpdated != handler2);
            }
        }

        /// <summary>
        /// Static, so it is shared and not reset by InitConfig; pLanguage uses it as the language
        /// id to look up.
        /// </summary>
        public static int piCmbRecipientLanguage = 0;

        /// <summary>
        /// Die Zeit die zwischen dem Senden von Datenpaketen verstreichen muss.
        /// </summary>
        public int pi4TransmissionInterval { get; set; }

        /// <summary>
        /// Die IP Adresse des Servers.
        /// </summary>
        public string pServerAddress { get; private set; }

        public string pServerPath { get; private set; }

        /// <summary>
        /// Der Basic Authenfication Username.
        /// </summary>
        public string pUser { get; private set; }

        /// <summary>
        /// Das Basic Authenfication Passwort.
        /// </summary>
        public string pPassword { get; private set; }

        /// <summary>
        /// Das Log-Level. Siehe <see cref="IFennenixMobileLog.SetLogLevel(int)"/>
        /// </summary>
        public int pi4LogLevel { get; private set; }

        /// <summary>
        /// Die vollständige URL (f.d. HTTP-Zugriff)
        /// </summary>
        public string psURL { get; private set; }

                      /// <summary>
        /// Die IP Adresse des FTP-Servers
        /// </summary>
        public string psFtpAddress { get; private set; }

        /// <summary>
        /// Der FTP-Username 
        /// </summary>
        public string psFTPUser { get; set; }

        /// <summary>
        /// Das FTP-Passwort
        /// </summary>
        public string psFTPPassword { get; set; }

        /// <summary>
        /// Die private TelefonNr. zum empfangen von SMS
        /// </summary>
        public string psTNHandy { get; set; }

        /// <summary>
        /// Die Service TelefonNr. zum versenden von SMS
        /// </summary>
        public string psTNServer { get; set; }

        /// <summary>
        /// zeigt an ob die Sprachausgabe von Auftragsinformationen aktiv ist
        /// </summary>
        public bool pbTextToSpeech { get; set; }

        /// <summary>
        /// Set together with peAppMode from the AppMode key: "order_type_2" for "tx",
        /// "order_type_1" otherwise.
        /// </summary>
        public string psOrderCellType { get; set; }

        public int pi4OrderDefaultState { get; private set; }

        public int pi4ScanDetailDefaultState { get; private set; }

        public ENavigationSystems peNavigationSystem { get; set; }

        public EApplicationMode peAppMode { get; set; }

        /// <summary>
        /// Never read from the database; RefreshConfig sets it to GS on every call.
        /// </summary>
        public EDemoCustomer peDemoCustomerMode { get; private set; }

        public ECommunicationMode peCommMode { get; private set; }

        /// <summary>
        /// die version der Datenbank aus der mobil.config
        /// </summary>
        public int pi4DBVersion { get; private set; }

        public int pi4LogUploadThreshold { get; private set; }

        public int pi4VolumeBeep { get; private set; }

        public int piGeoLocationSendInterval { get; set; }

        public string psWaitTimeStatusCode { get; set; }

        public string psWaitTimeStatusCodeEnd { get; set; }

        public int piChkSignature { get; set; }
        
        public int piChkSignatory { get; set; }

        public int piChkShipmentStatus { get; set; }

        public int piChkDamagePattern { get; set; }

        public int piChkStatusCloseAllowed { get; set; }
        
        public int piChkShowLoadingPackageView { get; set; }

        public int piLogDebugLevel { get; set; }

        public int piSaveGeoCoords { get; set; }

        public int piSavedLanguagpsWaitTimeStatusCodee { get; set; }

        public EActiveView peOrderLayerView { get; set; }

        public int piSingleBarcodeScan { get; set; }

        public int pi4AllowedBarcodes { get; set; }

        public int piSavedLanguage { get; set; }

        public string psWebserviceUrl { get; set; }

        /// <summary>
        /// Privater Konstruktor (Singleton..)
        /// </summary>
        private CConfig()
        {}

        /// <summary>
        /// Reloads all settings from the database. Call it on pCurrent after InitConfig, because at
        /// the end it reads the URL and credentials back through pCurrent.
        /// </summary>
        public void RefreshConfig()
        {
            List<Db.CConfigEntry> configEntryList = new List<Db.CConfigEntry>();
            // If reading the table throws, the exception is discarded and the list stays empty. No
            // key then matches below, so only the unconditional assignments take effect.
            try
            {
                using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
                {
                    configEntryList = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<Db.CConfigEntry>().OfType<Db.CConfigEntry>().ToList();
                }
            }
            catch (Exception e)
            { }
            IDictionary<string, Db.CConfigEntry> configEntryDict = new Dictionary<string, Db.CConfigEntry>();
            foreach (Db.CConfigEntry entry in configEntryList)
            {
                // Indexer assignment rather than Add, so a repeated key does not throw and the
                // last row with that key wins.
                configEntryDict[entry.psKey] = entry;
            }

            // This default is set before the LogLevel key is read, so with no LogLevel row logging
            // is initialised with Int32.MaxValue.
            pi4LogLevel = Int32.MaxValue;
            this.peDemoCustomerMode = EDemoCustomer.GS;
            Db.CConfigEntry entry1 = null;
            if (configEntryDict.TryGetValue("User", out entry1))
            {
                this.pUser = entry1.psValue;
            }
            if (configEntryDict.TryGetValue("Password", out entry1))
            {
                this.pPassword = entry1.psValue;
            }
            if (configEntryDict.TryGetValue("ServerAddress", out entry1))
            {
                this.pServerAddress = entry1.psValue;
            }
            if (configEntryDict.TryGetValue("ChkSignature", out entry1))
            {
                this.piChkSignature = entry1.psValue.ToInt();
            }
            
            // SyncTime and TransmissionInterval both write pi4TransmissionInterval.
            // TransmissionInterval is read later, so it wins when both rows exist: SyncTime "30"
            // and TransmissionInterval "120" give 120.
            if (configEntryDict.TryGetValue("SyncTime", out entry1))
            {
                this.pi4TransmissionInterval = entry1.psValue.ToInt();
            }
            if (configEntryDict.TryGetValue("SingleBarcodeScan", out entry1))
            {
                this.piSingleBarcodeScan = entry1.psValue.ToInt();
            }
            if (configEntryDict.TryGetValue("LogDebugLevel", out entry1))
            {
                this.piLogDebugLevel = entry1.psValue.ToInt();
            }
            if (configEntryDict.TryGetValue("ChkSignatory", out entry1))
            {
                this.piChkSignatory = entry1.psValue.ToInt();
            }
            if (configEntryDict.TryGetValue("ChkShipmentStatus", out entry1))
            {
                this.piChkShipmentStatus = entry1.psValue.ToInt();
            }
            if (configEntryDict.TryGetValue("ChkDamagePattern", out entry1))
            {
                this.piChkDamagePattern = entry1.psValue.ToInt();
            }
            if (configEntryDict.TryGetValue("ChkStatusClosedAllowed", out entry1))
            {
                this.piChkStatusCloseAllowed = entry1.psValue.ToInt();
            }
            if (configEntryDict.TryGetValue("ChkShowLoadingPackageView", out entry1))
            {
                this.piChkShowLoadingPackageView = entry1.psValue.ToInt();
            }
            if (configEntryDict.TryGetValue("ChkConfigSaveGeoCoords", out entry1))
            {
                this.piSaveGeoCoords = entry1.psValue.ToInt();
            }
            
            if (configEntryDict.TryGetValue("ServerPath", out entry1))
            {
                this.pServerPath = entry1.psValue;
            }
            if (configEntryDict.TryGetValue("FTPAddress", out entry1))
            {
                this.psFtpAddress = entry1.psValue;
            }
            if (configEntryDict.TryGetValue("FTPUser", out entry1))
            {
                this.psFTPUser = entry1.psValue;
            }
            if (configEntryDict.TryGetValue("FTPPassword", out entry1))
            {
                this.psFTPPassword = entry1.psValue;
            }
            if (configEntryDict.TryGetValue("WaitTimeStatusCode", out entry1))
            {
                this.psWaitTimeStatusCode = "1050";
            }
            if (configEntryDict.TryGetValue("WaitTimeStatusCodeEnd", out entry1))
            {
                this.psWaitTimeStatusCodeEnd = "1060";
            }
            if (configEntryDict.TryGetValue("GeoLocationSendTimeSek", out entry1))
            {
                this.piGeoLocationSendInterval = entry1.psValue.ToInt(10);
            }
            if (configEntryDict.TryGetValue("TNSender", out entry1))
            {
                this.psTNHandy = entry1.psValue;
            }
            if (configEntryDict.TryGetValue("TNRecipient", out entry1))
            {
                this.psTNServer = entry1.psValue;
            }
            if (configEntryDict.TryGetValue("TransmissionInterval", out entry1))
            {
                this.pi4TransmissionInterval = entry1.psValue.ToInt(60);
            }
            if (configEntryDict.TryGetValue("LogLevel", out entry1))
            {
                this.pi4LogLevel = entry1.psValue.ToInt(Int32.MaxValue);
            }
            if (configEntryDict.TryGetValue("VolumeBeep", out entry1))
            {
                this.pi4VolumeBeep = entry1.psValue.ToInt(1);
            }
            if (configEntryDict.TryGetValue("AllowedBarcodes", out entry1))
            {
                this.pi4AllowedBarcodes = entry1.psValue.ToInt(1);
            }
            // "tx" selects Stueckgut with cell type "order_type_2"; any other value, including an
            // empty one, selects PickupSheet with "order_type_1". Without an AppMode row both
            // properties keep their previous values, which on a fresh instance are Stueckgut and
            // null.
            if (configEntryDict.TryGetValue("AppMode", out entry1))
            {
                switch (entry1.psValue)
                {
                    case "tx":
                        peAppMode = EApplicationMode.Stueckgut;
                        psOrderCellType = "order_type_2";
                        break;
                    default:
                        peAppMode = EApplicationMode.PickupSheet;
                        psOrderCellType = "order_type_1";
                        break;
                }
            }
            if (configEntryDict.TryGetValue("ViewActive", out entry1))
            {
                // Values 1 to 3 map to the EActiveView members with the same numbers. Any other
                // number falls to Status, so 3 and unexpected values behave alike.
                switch (entry1.psValue.ToInt(1))
                {
                    case 1: peOrderLayerView = EActiveView.StatusAndOrder;
                        break;
                    case 2: peOrderLayerView = EActiveView.Order;
                        break;
                    case 3: peOrderLayerView = EActiveView.Status;
                        break;
                    default: peOrderLayerView = EActiveView.Status;
                        break;
                }
            }
            if (configEntryDict.TryGetValue("CommMode", out entry1))
            {
                // Same "tx" test as AppMode: "tx" gives QuasaRex and anything else gives
                // WebService. With no CommMode row, a fresh instance stays QuasaRex, the enum's
                // zero value.
                switch (entry1.psValue)
                {
                    case "tx": 
                        peCommMode = ECommunicationMode.QuasaRex;
                        break;
                    default:
                        peCommMode = ECommunicationMode.WebService;
                        break;
                }
            }
            if (configEntryDict.TryGetValue("DBVersion", out entry1))
            {
                this.pi4DBVersion = entry1.psValue.ToInt();
            }

            if (configEntryDict.TryGetValue("LogDBLimit", out entry1))
            {
                this.pi4LogUploadThreshold = entry1.psValue.ToInt(100);
            }
            if (configEntryDict.TryGetValue("OrderDefaultState", out entry1))
            {
                this.pi4OrderDefaultState = entry1.psValue.ToInt(0);
            }
            if (configEntryDict.TryGetValue("ScanDetailDefaultState", out entry1))
            {
                this.pi4ScanDetailDefaultState = entry1.psValue.ToInt(0);
            }


            psURL = "http://" + pServerAddress + "/" + pServerPath + "/Operator.svc/";
            // Reads through pCurrent, so pCurrent must be non-null and must be this instance for
            // the values just loaded to reach the connector.
            CServerConnector.SetServerData(CConfig.pCurrent.psURL, CConfig.pCurrent.pUser, CConfig.pCurrent.pPassword, GUILayer.PIDevice.GetDeviceId());
            
            // The delegate is copied to a local before the null test, so a concurrent unsubscribe
            // cannot leave a null delegate between test and call. Handlers receive null as their
            // EventArgs.
            System.EventHandler handler = m_event_cfg_upd;
            if (handler != null)
            {
                handler(this, null);
            }
            // Logging is initialised with the level loaded above. The property is then set back to
            // Int32.MaxValue, so callers reading pi4LogLevel afterwards see that value, not the
            // configured level.
            XLog.InitLog(pi4LogLevel);
            pi4LogLevel = Int32.MaxValue;
        }

        /// <summary>
        /// Despite its property-style name, this is a method that queries the database on each
        /// call. It returns the rows that are not client settings and whose key starts with "Chk".
        /// ToList runs inside the lock, so the rows are fetched before the lock is released, and a
        /// failing query throws to the caller.
        /// </summary>
        public static List<Db.CConfigEntry> pAdvancedConfigList()
        {
            List<Db.CConfigEntry> configEntryList = new List<Db.CConfigEntry>();
            using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
            {
                configEntryList = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<Db.CConfigEntry>().OfType<Db.CConfigEntry>().Where(o => !o.pbClientSetting && o.psKey.StartsWith("Chk")).ToList();
            }
            return configEntryList;
        }

        /// <summary>
        /// Alias for piSavedLanguage; both names read and write the same value.
        /// </summary>
        public int piLang { get { return piSavedLanguage; } set { piSavedLanguage = value; } }

        /// <summary>
        /// On each read, looks up the language row whose id equals the static
        /// piCmbRecipientLanguage and returns its name, or an empty string when no row matches.
        /// </summary>
        public static string pLanguage
        {
            get
            {                
                Db.CDefLanguage defLanguage = null;
                using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
                {
                    defLanguage = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<Db.CDefLanguage>().Where(c => c.piLanguageId == CConfig.piCmbRecipientLanguage).FirstOrDefault();
                }
                if (defLanguage != null)
                    return defLanguage.psLanguage;
                return "";
            }
        }

        /// <summary>
        /// Singleton instance. 
        /// <see cref="InitConfig"/> muss vor dem ersten Aufruf aufgerufen worden sein.
        /// </summary>
        public static CConfig pCurrent
        {
            get
            {
                return m_current;
            }
        }

        /// <summary>
        /// Must run before pCurrent is used. The new instance holds default values until
        /// RefreshConfig is called on it.
        /// </summary>
        public static void InitConfig()
        {
            m_current = new CConfig();
        }

        public enum ENavigationSystems
        {
            Google = 0,
            Navigon = 1,
            TomTom = 2
        }

        public enum EApplicationMode
        {
            Stueckgut = 0,
            PickupSheet = 1
        }

        public enum ECommunicationMode
        {
            QuasaRex = 0,
            WebService = 1
        }

        public enum EDemoCustomer
        {
            GS = 0,
            PACT = 1
        }

        /// <summary>
        /// Numbered from 1 to match the ViewActive values mapped in RefreshConfig. No member has
        /// the value 0, so peOrderLayerView on a fresh instance is not a named member.
        /// </summary>
        public enum EActiveView
        {
            StatusAndOrder = 1,
            Order = 2,
            Status = 3
        }
    }
}
