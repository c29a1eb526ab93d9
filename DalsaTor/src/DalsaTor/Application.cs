/*
 * Android application object that sets up logging and the local SQLite database when the process
 * starts, then builds the background workers when the first splash screen opens.
 * ApplicationStarted creates the base tables and records the app and database version in the
 * CAppInfo row. FormOpened uses that row to decide whether database update scripts must run, then
 * creates the remaining tables, loads the configuration and constructs every worker.
 * OnConfigUpdated starts or stops the workers to match the configured communication mode. Most
 * state lives in instance fields that static properties reach through pApplication, and an
 * unhandled-exception handler either schedules a restart broadcast and exits, or ends the threads
 * and closes the app.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using BaseLib;
using DatabaseLib;
using DalsaTor.NonGUI;
using Fennenix.Mobil.BaseLib;
using ComLib.Db;
using FirebaseLib;
using GEOTrackingModule;
using GUILayer;
using ThreadInterface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using SQLite;
using Android.Locations;
using Android.OS;
using static Fennenix.Mobil.BaseLib.Logging;
using static GUILayer.PIDevice;
using ZXing;
using GARRALIABarcodeReader;
using ComLib;
using static GUILayer.PIActivity;

namespace DalsaTor
{
    /// <summary>
    /// Overrides the PIApp hooks ApplicationStarted, FormOpened and ApplicationEnded. It also
    /// exposes process-wide flags, scanned-barcode lists and worker references as static members.
    /// </summary>
    [ApplicationType]
    public class Application : PIApp
    {
        /// <summary>
        /// Customer variant held in peCustomerSetting; nothing in this class sets or reads it.
        /// </summary>
        public enum ECustomerSetting
        {
            NONE,
            VELROREX,
            OBVOVIO
        };
        /// <summary>
        /// Device maker category chosen by SetManufacturer from the build manufacturer string. Some
        /// maker strings map to a member with a different name, and every string not listed maps to
        /// Other.
        /// </summary>
        public enum EManufacturer
        {
            Other,
            Unitech,
            Symbol,
            Dolphin,
            Intermec,
            CipherLab,
            HUAWEI,
            PANASONIC,
            Nexus
        };

        /// <summary>
        /// Created empty in ApplicationStarted, so it is null until that hook has run.
        /// </summary>
        public static Dictionary<string, DataEntry> pxlDataEntries { get; set; }
        /// <summary>
        /// Looked up fresh from the database on every read; nothing is cached in the application
        /// object.
        /// </summary>
        public static COrder pOrderInWork
        {
            get
            {
                COrder oOrder = null;
                // The database lock is held only for the query and is released before the order is
                // returned, so callers use the result outside the lock.
                using (CSQL.LockDb())
                {
                    // Among all orders in the InWork state, the one with the latest creation date
                    // is returned. For example, with two InWork orders the later-created one is
                    // returned; with none the result is null.
                    oOrder = CSQL.pDBLocked.Table<COrder>().Where(order => order.peRecordState == COrder.ERecordState.InWork).OrderByDescending(o => o.pxtCreationDate).FirstOrDefault();
                }
                return oOrder;
            }
        }
        private static string m_psOrderAdapterLayout;
        public static ECustomerSetting peCustomerSetting { get; set; }
        public static EManufacturer peManufacturer { get; set; }
        /// <summary>
        /// Set in FormOpened each time a splash screen opens. The crash handler checks it to choose
        /// between a scheduled restart and a plain shutdown.
        /// </summary>
        public PIForm pSplashForm { get; set; }
        /// <summary>
        /// All worker fields below are assigned once in FormOpened when the first splash screen
        /// opens. Until then they are null, and both the static accessors and OnConfigUpdated see
        /// null.
        /// </summary>
        private GEOTrackingModule.CGeoTracking m_GeoTrackingThread;
        private MessageWorkerProcess m_MessageWorkerThread;
        private PushMessageWorkerProcess m_PushMessageWorkerThread;
        private PushOrderWorkerProcess m_PushOrderWorkerThread;
        private PushMasterDateWorkerProcess m_PushMasterDateWorkerThread;
        private MasterDataUpdateWorkerProcess m_MasterDataUpdateWorkerThread;
        private ImageWorkerProcess m_ImageWorkerThread;
        private UpdateWorkerProcess m_UpdateWorkerThread;
        private BatterieCheckWorkerProcess m_BatterieCheckWorkerThread;
        private DeleteTOrderWorkerProcess m_DeleteTOrderWorkerThread;
        private MobileTrackPurger m_MobileTrackPurger;
        private ExtraLogWorkerProcess m_ExtraLogWorkerProcess;
        private GPSStatusWorkerThread m_GeoTrackingStatusThread;
        private LogfileWorkerProcess m_LogFileWorkerThread;
        private NetworkStatusWorkerProcess m_NetworkStatusWorkerThread;
        private GeoTrackingToDoWorkerProcess m_GeoTrackingToDoWorkerThread;
        private RegisterCheckerProcess m_RegisterCheckerProcess;
        private ForcePickupMessWorkerProcess m_ForcePickupMessWorkerThread;
        private List<CSigner> m_pxSignerList;
        public static string psRelNo
        {
            get
            {
                return m_psRelNo;
            }
            set
            {
                m_psRelNo = value;
            }
        }
        public static string psRelNoHidden
        {
            get
            {
                return m_psRelNoHidden;
            }
            set
            {
                m_psRelNoHidden = value;
            }
        }
        /// <summary>
        /// Returns pCurrent cast to this class, or null when the current PIApp is some other type.
        /// Every static property below that dereferences pApplication then throws
        /// NullReferenceException.
        /// </summary>
        public static Application pApplication
        {
            get
            {
                return pCurrent as Application;
            }
        }
        public static string pAppLanguage
        {
            get
            {
                // Null or empty values are returned unchanged; any other value is cut to its first
                // two characters. For example, a stored five-character tag returns only its first
                // two, so a stored value needs at least two characters.
                return string.IsNullOrEmpty(m_pAppLanguage) ? m_pAppLanguage : m_pAppLanguage.Substring(0, 2);
            }
            set
            {
                m_pAppLanguage = value;
            }
        }
        /// <summary>
        /// Holds whatever list callers assign; this class never fills it.
        /// </summary>
        public List<CSigner> pSignerList
        {
            get
            {
                return m_pxSignerList;
            }
            set
            {
                m_pxSignerList = value;
            }
        }
        private PIStatusBarIcon m_offlineIcon;
        private static bool m_RegisterCheckerIsActive;
        public static bool pbRegisterCheckerIsActive
        {
            get
            {
                return m_RegisterCheckerIsActive;
            }
            set
            {
                m_RegisterCheckerIsActive = value;
            }
        }
        /// <summary>
        /// Becomes true once FormOpened has done the one-time setup for the first splash screen.
        /// Any later splash screen skips that setup.
        /// </summary>
        private bool m_bMainFormOpened;
        private bool m_pbIsInitialized;
        private bool m_pbKeyboardIsOpen;
        private bool m_pbUpdateIsAvailable;
        private bool m_pbIsDatabaseActualInserting;
        private bool m_pbUpdateIsRunning;
        private bool m_pbBatterieCheckIsRunning;
        private bool m_pbDeleteTOrderIsRunning;
        private bool m_pbMobileTrackPurgerIsRunning;
        private bool m_pbSucessfullyLogin;
        private bool m_pbMasterDataUpdate;
        private bool m_pbOrderImageCreate;
        private static string m_psDivisGate;
        private string m_pxsUpdateMasterDataXML;
        private string m_pxsUpdateMasterDataMTSettingsXML;

        /// <summary>
        /// Although this is an instance property, it reads and writes through pApplication rather
        /// than this, so it always targets the current application object.
        /// </summary>
        public NonGUI.DivisWorkerProcess pDivisBackgroundTHread {
            get
            {
                return pApplication.m_DivisBackgroundThread;
            }
            set
            {
                pApplication.m_DivisBackgroundThread = value;
            }
        }
        public static ForcePickupMessWorkerProcess pForcePickupMessWorker
        {
            get
            {
                return pApplication.m_ForcePickupMessWorkerThread;
            }
            set
            {
                pApplication.m_ForcePickupMessWorkerThread = value;
            }
        }
        /// <summary>
        /// Backed by the public static field m_IsDivisWorkerProcessIsactive, which other code can
        /// also write directly.
        /// </summary>
        public static bool pbDivisWorkerProcessIsActive
        {
            get
            {
                return m_IsDivisWorkerProcessIsactive;
            }
            set
            {
                m_IsDivisWorkerProcessIsactive = value;
            }
        }
        public static bool pbRollcardIsFinish
        {
            get
            {
                return m_RollCardISFinish;
            }
            set
            {
                m_RollCardISFinish = value;
            }
        }
        public static string psDivisGate
        {
            get
            {
                return m_psDivisGate;
            }
            set
            {
                m_psDivisGate = value;
            }
        }
        public static string psOrderAdapterLayout
        {
            get
            {
                return m_psOrderAdapterLayout;
            }
            set
            {
                m_psOrderAdapterLayout = value;
            }
        }

        private static string m_pAppLanguage;
        private static string m_psRelNo;
        private static string m_psRelNoHidden;

        /// <summary>
        /// These lists of scanned codes are created empty in ApplicationStarted and shared
        /// process-wide through the static properties below. They are null until that method has
        /// run.
        /// </summary>
        private static List<string> m_pScannedBarcodes;

        private static bool m_RollCardISFinish;

        private static List<CLoadingBarcode> m_pBarcodeScanned;

        private static List<CBarcode> m_pNormalBarcodeScanned;

        private static List<CUnloadingBarcode> m_pUnloadingBarcodeScanned;
        public static List<string> pScannedBarcodes
        {
            get
            {
                return m_pScannedBarcodes;
            }
            set
            {
                m_pScannedBarcodes = value;
            }
        }
        public static List<CLoadingBarcode> pBarcodeScanned
        {
            get
            {
                return m_pBarcodeScanned;
            }
            set
            {
                m_pBarcodeScanned = value;
            }
        }
        public static List<CBarcode> pNormalBarcodeScanned
        {
            get
            {
                return m_pNormalBarcodeScanned;
            }
            set
            {
                m_pNormalBarcodeScanned = value;
            }
        }
        public static List<CUnloadingBarcode> pUnloadingBarcodeScanned
        {
            get
            {
                return m_pUnloadingBarcodeScanned;
            }
            set
            {
                m_pUnloadingBarcodeScanned = value;
            }
        }
        /// <summary>
        /// Written through SetText2SpeechEnginePackageName, which FormOpened hands to the splash
        /// form as a delegate, and read back through GetText2SpeechEnginePackageName by every later
        /// form.
        /// </summary>
        public static string Text2SpeechEnginePackageName { get; set; }

        /// <summary>
        /// Created empty in ApplicationStarted. In the crash handler's shutdown branch, every
        /// Thread in this list is aborted.
        /// </summary>
        public static List<Thread> allThreads;
        /// <summary>
        /// Created empty in ApplicationStarted; this class neither adds to nor reads it afterwards.
        /// </summary>
        public static List<IWorkerThread> allWorkerThreads;
        public static bool m_IsDivisWorkerProcessIsactive;
        /// <summary>
        /// Public instance field that is also reachable through pDivisBackgroundTHread. It is
        /// created in FormOpened and started by OnConfigUpdated with a sleep of 20000.
        /// </summary>
        public NonGUI.DivisWorkerProcess m_DivisBackgroundThread;

        /// <summary>
        /// Version row that ApplicationStarted loads or creates. FormOpened compares its current
        /// and new database versions to decide whether update scripts run.
        /// </summary>
        private CAppInfo appInfo;
        /// <summary>
        /// Used in FormOpened to build the database file path handed to the update scripts. That
        /// path ends in txii, the same name ApplicationStarted passes to CSQL.CreateConnection.
        /// </summary>
        private string strPackageName = "com.fennenix.MobileTrack";

        /// <summary>
        /// The two update XML strings are stored per application object, even though they are
        /// accessed statically.
        /// </summary>
        public static string pxsUpdateMasterDataMTSettingsXML
        {
            get
            {
                return pApplication.m_pxsUpdateMasterDataMTSettingsXML;
            }
            set
            {
                pApplication.m_pxsUpdateMasterDataMTSettingsXML = value;
            }
        }
        public static string pxsUpdateMasterDataXML
        {
            get
            {
                return pApplication.m_pxsUpdateMasterDataXML;
            }
            set
            {
                pApplication.m_pxsUpdateMasterDataXML = value;
            }
        }

        private PIDevice.EConnectionModus m_connectionModus;

        public static PIDevice.EConnectionModus eConnectionModus
        {
            get
            {
                return pApplication.m_connectionModus;
            }
            set
            {
                pApplication.m_connectionModus = value;
            }
        }
        /// <summary>
        /// XLog instance created in FormOpened. OnConfigUpdated re-applies the debug level only
        /// once this is set.
        /// </summary>
        private XLog log;
        private COrder m_pLastSelectedOrder;
        private COrder m_pOrderForImage;
        private COrderImage m_pOrderImage;

        public static COrder pLastSelectedOrder
        {
            get
            {
                return pApplication.m_pLastSelectedOrder;
            }
            set
            {
                pApplication.m_pLastSelectedOrder = value;
            }
        }
        public static COrder pOrderForImage
        {
            get
            {
                return pApplication.m_pOrderForImage;
            }
            set
            {
                pApplication.m_pOrderForImage = value;
            }
        }
        public static COrderImage pOrderImage
        {
            get
            {
                return pApplication.m_pOrderImage;
            }
            set
            {
                pApplication.m_pOrderImage = value;
            }
        }
        public static bool pbOrderImageCreate
        {
            get
            {
                return pApplication.m_pbOrderImageCreate;
            }
            set
            {
                pApplication.m_pbOrderImageCreate = value;
            }
        }

        public static bool pbKeyboardIsOpen
        {
            get
            {
                return pApplication.m_pbKeyboardIsOpen;
            }
            set
            {
                pApplication.m_pbKeyboardIsOpen = value;
            }
        }
        public static bool pbUpdateIsRunning
        {
            get
            {
                return pApplication.m_pbUpdateIsRunning;
            }
            set
            {
                pApplication.m_pbUpdateIsRunning = value;
            }
        }
        public static bool pbUpdateIsAvailable
        {
            get
            {
                return pApplication.m_pbUpdateIsAvailable;
            }
            set
            {
                pApplication.m_pbUpdateIsAvailable = value;
            }
        }
        public static bool pMasterDatabUpdateIsAvailable
        {
            get
            {
                return pApplication.m_pbMasterDataUpdate;
            }
            set
            {
                pApplication.m_pbMasterDataUpdate = value;
            }
        }
        public static bool pbBatterieCheckIsRunning
        {
            get
            {
                return pApplication.m_pbBatterieCheckIsRunning;
            }
            set
            {
                pApplication.m_pbBatterieCheckIsRunning = value;
            }
        }
        public static bool pbDeleteTOrderIsRunning
        {
            get
            {
                return pApplication.m_pbDeleteTOrderIsRunning;
            }
            set
            {
                pApplication.m_pbDeleteTOrderIsRunning = value;
            }
        }
        public static bool pbMobileTrackPurgerIsRunning
        {
            get
            {
                return pApplication.m_pbMobileTrackPurgerIsRunning;
            }
            set
            {
                pApplication.m_pbMobileTrackPurgerIsRunning = value;
            }
        }
        public static bool pbSucessfullyLogin
        {
            get
            {
                return pApplication.m_pbSucessfullyLogin;
            }
            set
            {
                pApplication.m_pbSucessfullyLogin = value;
            }
        }
        public static bool pbIsConfigInitialized
        {
            get
            {
                return pApplication.m_pbIsInitialized;
            }
            set
            {
                pApplication.m_pbIsInitialized = value;
            }
        }
        public static bool pbIsDatabaseActualInserting
        {
            get
            {
                return pApplication.m_pbIsDatabaseActualInserting;
            }
            set
            {
                pApplication.m_pbIsDatabaseActualInserting = value;
            }
        }
        public static BatterieCheckWorkerProcess pBatterieCheckWorkerThread
        {
            get
            {
                return pApplication.m_BatterieCheckWorkerThread;
            }
            set
            {
                pApplication.m_BatterieCheckWorkerThread = value;
            }
        }
        public static GeoTrackingToDoWorkerProcess pGeoTrackingToDoThread
        {
            get
            {
                return pApplication.m_GeoTrackingToDoWorkerThread;
            }
            set
            {
                pApplication.m_GeoTrackingToDoWorkerThread = value;
            }
        }
        public static RegisterCheckerProcess pRegisterCheckerProcess
        {
            get
            {
                return pApplication.m_RegisterCheckerProcess;
            }
            set
            {
                pApplication.m_RegisterCheckerProcess = value;
            }
        }
        public static ImageWorkerProcess pImageWorkerThread
        {
            get
            {
                return pApplication.m_ImageWorkerThread;
            }
            set
            {
                pApplication.m_ImageWorkerThread = value;
            }
        }
        public static PushMessageWorkerProcess pPushMessageWorkerThread
        {
            get
            {
                return pApplication.m_PushMessageWorkerThread;
            }
            set
            {
                pApplication.m_PushMessageWorkerThread = value;
            }
        }
        public static PushOrderWorkerProcess pPushOrderWorkerThread
        {
            get
            {
                return pApplication.m_PushOrderWorkerThread;
            }
            set
            {
                pApplication.m_PushOrderWorkerThread = value;
            }
        }
        public static PushMasterDateWorkerProcess pPushMasterDataWorkerThread
        {
            get
            {
                return pApplication.m_PushMasterDateWorkerThread;
            }
            set
            {
                pApplication.m_PushMasterDateWorkerThread = value;
            }
        }
        public static MasterDataUpdateWorkerProcess pMasterDataUpdateWorkerThread
        {
            get
            {
                return pApplication.m_MasterDataUpdateWorkerThread;
            }
            set
            {
                pApplication.m_MasterDataUpdateWorkerThread = value;
            }
        }
        /// <summary>
        /// Read-only here, unlike the other worker accessors; only FormOpened assigns the message
        /// and update workers.
        /// </summary>
        public static MessageWorkerProcess pMessageWorkerThread
        {
            get
            {
                return pApplication.m_MessageWorkerThread;
            }
        }
        public static UpdateWorkerProcess pUpdateWorkerThread
        {
            get
            {
                return pApplication.m_UpdateWorkerThread;
            }
        }
        public static CGeoTracking pGeoTrackingThread
        {
            get
            {
                return pApplication.m_GeoTrackingThread;
            }
            set
            {
                pApplication.m_GeoTrackingThread = value;
            }
        }
        public static GPSStatusWorkerThread pGeoTrackingStatusThread
        {
            get
            {
                return pApplication.m_GeoTrackingStatusThread;
            }
            set
            {
                pApplication.m_GeoTrackingStatusThread = value;
            }
        }
        public static LogfileWorkerProcess pLogFileWorkerThread
        {
            get
            {
                return pApplication.m_LogFileWorkerThread;
            }
            set
            {
                pApplication.m_LogFileWorkerThread = value;
            }
        }
        public static NetworkStatusWorkerProcess pNetworkStatusWorkerThread
        {
            get
            {
                return pApplication.m_NetworkStatusWorkerThread;
            }
            set
            {
                pApplication.m_NetworkStatusWorkerThread = value;
            }
        }
        public static MobileTrackPurger pMobileTrackPurger
        {
            get
            {
                return pApplication.m_MobileTrackPurger;
            }
            set
            {
                pApplication.m_MobileTrackPurger = value;
            }
        }
        /// <summary>
        /// Created in FormOpened with the online_i icon. It is null before the first splash screen,
        /// and both ApplicationEnded and the crash handler call RemoveIcon on it.
        /// </summary>
        public static PIStatusBarIcon pOfflineStatusIcon
        {
            get
            {
                return pApplication.m_offlineIcon;
            }
        }
        /// <summary>
        /// Registers a new StartReminder receiver for broadcasts carrying the custom action
        /// MyAction. The crash handler's delayed broadcast targets the same receiver class.
        /// </summary>
        internal static void internalRegister()
        {
            var intent = new Intent(Intent.ActionScreenOn).SetAction(Intent.ActionScreenOff);
            IntentFilter screenStatusIF = new IntentFilter();
            screenStatusIF.AddAction(Intent.ActionScreenOff);
            screenStatusIF.AddAction(Intent.ActionScreenOn);
            PIDeviceBroadcastReceiver myDisplayReceiver = new PIDeviceBroadcastReceiver();
            IntentFilter myActionFilter = new IntentFilter("MyAction");
            AndroidApplication.RegisterBroadCastReceiver(new StartReminder(), myActionFilter);
        }
        /// <summary>
        /// FormOpened passes this method to the splash form as a delegate, so the form can store an
        /// engine package name in the shared static property.
        /// </summary>
        public void SetText2SpeechEnginePackageName(string packageName)
        {
            Text2SpeechEnginePackageName = packageName;
        }
        public string GetText2SpeechEnginePackageName()
        {
            return Text2SpeechEnginePackageName;
        }
        /// <summary>
        /// Builds the GPS status worker but does not start it. It returns true when the worker was
        /// created, and false when the location manager is null or construction throws.
        /// </summary>
        public static bool InitGPSLoactionStatusThread(LocationManager loc, string currentProvider)
        {
            Logging.AddMessage(new LogMessage(LogLevel.Debug, "GEO GPS Location Status Thread initalize"));
            try
            {
                if (loc != null)
                {
                    if (string.IsNullOrEmpty(currentProvider))
                    {
                        // An empty provider name falls back to the Android passive provider, which
                        // only receives locations requested by other sources.
                        currentProvider = LocationManager.PassiveProvider;
                    }
                    if (!string.IsNullOrEmpty(currentProvider))
                    {
                        // The worker's callback is UpdateLoactionManager on a new PIDevice
                        // instance. StartGeoLoactionThread starts the worker after this returns
                        // true.
                        Application.pGeoTrackingStatusThread = new GPSStatusWorkerThread(loc, new Action<string, LocationManager>(new PIDevice().UpdateLoactionManager), currentProvider);

                        return true;
                    }
                    else
                    {
                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "No GEO Location Location Provider is active (gps,network)"));
                        return false;
                    }
                }
                else
                {
                    Logging.AddMessage(new LogMessage(LogLevel.Debug, "GEO Location LocationManager is null"));
                    return false;
                }
            }
            catch (Exception x)
            {
                // Any failure is logged with its stack trace and reported as false, and
                // pGeoTrackingStatusThread then keeps its earlier value.
                Logging.AddMessage(new LogMessage(LogLevel.Error, "InitGPSLoactionStatusThread " + x.StackTrace));
                return false;
            }
        }
        /// <summary>
        /// Runs once per start from Build.Manufacturer. A null or empty string gives Other without
        /// reaching the switch.
        /// </summary>
        private void SetManufacturer(string sManufacturer)
        {
            if (string.IsNullOrEmpty(sManufacturer))
            {
                peManufacturer = EManufacturer.Other;
                return;
            }
            // The string switch matches exactly and is case-sensitive, so a maker string that
            // differs only in letter case falls to default and gives Other. Two different strings
            // lead to the same member, and several lead to members named differently from the
            // string.
            switch (GetSManufacturer(sManufacturer))
            {
                case "CipherLab":
                    peManufacturer = EManufacturer.CipherLab;
                    break;
                case "Coship":
                    peManufacturer = EManufacturer.CipherLab;
                    break;
                case "samsung":
                    peManufacturer = EManufacturer.Other;
                    break;
                case "Honeywell":
                    peManufacturer = EManufacturer.Dolphin;
                    break;
                case "Unitech":
                    peManufacturer = EManufacturer.Unitech;
                    break;
                case "Foxconn International Holdings Limited":
                    peManufacturer = EManufacturer.Intermec;
                    break;
                case "HUAWEI":
                    peManufacturer = EManufacturer.HUAWEI;
                    break;
                case "PANASONIC":
                    peManufacturer = EManufacturer.PANASONIC;
                    break;
                case "LGE":
                    peManufacturer = EManufacturer.Nexus;
                    break;
                default:
                    peManufacturer = EManufacturer.Other;
                    break;
            }
            return;
        }
        /// <summary>
        /// Returns the input unchanged, so SetManufacturer matches on the raw build string.
        /// </summary>
        private static string GetSManufacturer(string sManufacturer)
        {
            return sManufacturer;
        }
        /// <summary>
        /// Ends the status worker and then the tracking worker, but only when a status worker
        /// exists; without one, neither is stopped. Any exception is logged with its stack trace
        /// and not rethrown.
        /// </summary>
        public static void StopGeoLoactionThread()
        {
            try
            {
                if (Application.pApplication.m_GeoTrackingStatusThread != null)
                {
                    ((CGeoTrackingStatusBackgroundThread)Application.pApplication.m_GeoTrackingStatusThread).EndThread();
                    Logging.AddMessage(new LogMessage(LogLevel.Debug, "GEO GPS Location Status Thread stop"));
                    if (Application.pApplication.m_GeoTrackingThread != null)
                    {
                        ((CGeoTrackingBackgroundThread)Application.pApplication.m_GeoTrackingThread).EndThread();
                    }
                    Logging.AddMessage(new LogMessage(LogLevel.Debug, "GEOLocation Thread stop"));
                }
            }
            catch (Exception x)
            {
                Logging.AddMessage(new LogMessage(LogLevel.Error, "StopGeoLoactionThread"));
                Logging.AddMessage(new LogMessage(LogLevel.Error, x.StackTrace));
            }
        }
        /// <summary>
        /// Ends only the tracking worker and leaves the status worker running, unlike
        /// StopGeoLoactionThread. There is no exception handling here.
        /// </summary>
        public static void ExitGeoLOcationThread()
        {
            if (Application.pApplication.m_GeoTrackingThread != null)
            {
                ((CGeoTrackingBackgroundThread)Application.pApplication.m_GeoTrackingThread).EndThread();
                Logging.AddMessage(new LogMessage(LogLevel.Debug, "GEOLocation Thread stop"));
            }
        }
        /// <summary>
        /// Does nothing until FormOpened has created the tracking worker. Otherwise it starts that
        /// worker if idle, then makes sure the status worker runs: it is created on first use from
        /// PIDevice's location manager and provider, or restarted if it exists but is stopped.
        /// </summary>
        public static void StartGeoLoactionThread()
        {
            try
            {
                if (Application.pApplication.m_GeoTrackingThread != null)
                {
                    if (!Application.pApplication.m_GeoTrackingThread.pbRunning)
                    {
                        Application.pApplication.m_GeoTrackingThread.StartThread();
                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "GEOLocation Thread start"));
                    }
                    if (Application.pApplication.m_GeoTrackingStatusThread == null)
                    {
                        if (InitGPSLoactionStatusThread(PIDevice.m_locMgr, PIDevice.currentLoactionProvider))
                        {
                            Application.pGeoTrackingStatusThread.StartThread();
                            // Right after the new status worker starts, the current provider and
                            // manager are pushed once through UpdateLoactionManager, the same
                            // method the worker received as its callback.
                            new PIDevice().UpdateLoactionManager(PIDevice.currentLoactionProvider, PIDevice.m_locMgr);
                            Logging.AddMessage(new LogMessage(LogLevel.Debug, "GEO GPS Location Status Thread start"));
                        }
                    }
                    else if (!Application.pApplication.m_GeoTrackingStatusThread.pbRunning)
                    {
                        Application.pGeoTrackingStatusThread.StartThread();
                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "GEO GPS Location Status Thread start"));
                    }
                }
            }
            catch (Exception x)
            {
                Logging.AddMessage(new LogMessage(LogLevel.Error, "StartGeoLoactionThread"));
                Logging.AddMessage(new LogMessage(LogLevel.Error, x.StackTrace));
            }
        }

        /// <summary>
        /// Attached to AndroidEnvironment.UnhandledExceptionRaiser in ApplicationStarted. It logs
        /// the stack trace and then always ends the process, by one of two routes.
        /// </summary>
        private void AndroidEnvironment_UnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs e)
        {
            Logging.AddMessage(new LogMessage(LogLevel.Error, "Unhandled Exception Trace"));
            Logging.AddMessage(new LogMessage(LogLevel.Error, e.Exception.StackTrace));
            // When a splash form is known, a restart is scheduled. An AlarmManager alarm fires an
            // explicit broadcast to StartReminder 2000 ms later, and because the system holds the
            // alarm, it outlives the process exit below.
            if (pSplashForm != null)
            {
                var intent = new Intent(pSplashForm.GetMForm(), pSplashForm.GetType()).AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop | ActivityFlags.ClearTask);
                PendingIntent pendingIntent = PendingIntent.GetBroadcast(AndroidApplication.GetAppBaseContext(), 0, new Intent(AndroidApplication.GetAppBaseContext(), typeof(StartReminder)), 0);
                AlarmManager mgr = (AlarmManager)AndroidApplication.GetAppBaseContext().GetSystemService(Context.AlarmService);
                // ElapsedRealtime counts from boot including deep sleep, so wall-clock changes do
                // not shift the alarm. For example, a crash at 50000 ms of uptime fires the
                // broadcast at 52000 ms.
                mgr.Set(AlarmType.ElapsedRealtime, SystemClock.ElapsedRealtime() + 2000, pendingIntent);
                pLastCreatedForm.Finish();
                // Finishes the most recently created form and ends the process with exit code 2,
                // without running the thread cleanup of the other branch.
                System.Environment.Exit(2);
            }
            else
            {
                // Without a splash form, no restart is scheduled. The status, tracking and update
                // workers are ended if running, every Thread in allThreads is aborted, the offline
                // icon is removed, all activities are finished and the app exits.
                Logging.AddMessage(new LogMessage(LogLevel.Debug, "Close all threads"));
                Logging.AddMessage(new LogMessage(LogLevel.Debug, "Exit application"));
                try
                {
                    if (Application.pGeoTrackingStatusThread != null && Application.pGeoTrackingStatusThread.pbRunning)
                    {
                        Application.pGeoTrackingStatusThread.EndThread();
                    }
                    if (Application.pGeoTrackingThread != null && Application.pGeoTrackingThread.pbRunning)
                    {
                        Application.pGeoTrackingThread.EndThread();
                    }
                    if (pUpdateWorkerThread != null && pUpdateWorkerThread.pbRunning)
                    {
                        pUpdateWorkerThread.EndThread();
                    }
                    allThreads.ForEach(thread => thread.Abort());
                    pOfflineStatusIcon.RemoveIcon();
                    PIActivity.FinishAllActivities();
                    ExitApp();
                }
                catch (Exception x)
                {
                    // If any shutdown step throws, the remaining steps are repeated with null
                    // checks on allThreads and the icon, and the branch again ends in ExitApp.
                    Logging.AddMessage(new LogMessage(LogLevel.Error, "Exception Exit app:" + x.StackTrace));
                    if (allThreads != null)
                        allThreads.ForEach(thread => thread.Abort());
                    if (pOfflineStatusIcon != null)
                        pOfflineStatusIcon.RemoveIcon();
                    PIActivity.FinishAllActivities();
                    ExitApp();
                }
            }
        }
        /// <summary>
        /// Runs before any form opens. It sets up logging, device facts, shared collections and the
        /// database, records version data, and wires the ELFirebase callbacks. Worker creation
        /// waits for FormOpened.
        /// </summary>
        public override void ApplicationStarted()
        {
            // Registered first, so exceptions thrown in the rest of start-up already reach the
            // crash handler.
            AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironment_UnhandledExceptionRaiser;

            // Gives the starting thread the name Main only when it has none yet.
            if (string.IsNullOrEmpty(Thread.CurrentThread.Name))
            {
                Thread.CurrentThread.Name = "Main";
            }

            Logging.SetInstance(new Logging());
            Logging.InitLogging(new List<LogLevel>() { LogLevel.All });
            Logging.AddMessage(new LogMessage(LogLevel.Debug, "MOBILE TRACK"));
            Logging.AddMessage(new LogMessage(LogLevel.Debug, "Version: " + pVersionNumber));
            Logging.AddMessage(new LogMessage(LogLevel.Debug, "DatabaseVersion: " + pDatabaseVersion));
            Logging.AddMessage(new LogMessage(LogLevel.Debug, "Device: " + Android.OS.Build.Model));
            Logging.AddMessage(new LogMessage(LogLevel.Debug, "AndroidVersion: " + PIDevice.AndroidBuildVersion()));
            Logging.AddMessage(new LogMessage(LogLevel.Debug, "Application starts"));

            SetManufacturer(Build.Manufacturer);
            pxlDataEntries = new Dictionary<string, DataEntry>();

            // Second logger for the worker threads, enabled for all levels, with a banner written
            // to mark each start.
            InitLogging(new List<LogLevelThread>() { LogLevelThread.ALL });
            AddThreadMessage(new LogThreadMessage(LogLevelThread.ALL, "------------------------------------------------------------------------"));
            AddThreadMessage(new LogThreadMessage(LogLevelThread.ALL, "Worker Threads logger"));
            AddThreadMessage(new LogThreadMessage(LogLevelThread.ALL, "------------------------------------------------------------------------"));
            // Fresh empty lists on every start; anything scanned in an earlier process is not kept
            // here.
            pScannedBarcodes = new List<string>();
            pBarcodeScanned = new List<CLoadingBarcode>();
            pNormalBarcodeScanned = new List<CBarcode>();
            pUnloadingBarcodeScanned = new List<CUnloadingBarcode>();
            allThreads = new List<Thread>();
            allWorkerThreads = new List<IWorkerThread>();
            PIDevice.LogMessage(EDebugLogLevel.info, "------------------------------------------------------------------------");
            PIDevice.LogMessage(EDebugLogLevel.info, "Application starts");
            PIDevice.LogMessage(EDebugLogLevel.info, "------------------------------------------------------------------------");

            // Opens the database named txii. Every table access below and in FormOpened goes
            // through CSQL.LockDb and pDBLocked.
            CSQL.CreateConnection("txii");
            Logging.AddMessage(new LogMessage(LogLevel.Debug, "Database connection create"));

            using (CSQL.LockDb())
            {
                // These tables are needed before login. The driver, order and config preference
                // tables are created later in FormOpened, after any update scripts have run.
                CSQL.pDBLocked.CreateTable<CAppInfo>();
                CSQL.pDBLocked.CreateTable<CAppVersion>();
                CSQL.pDBLocked.CreateTable<CHIImage>();
                CSQL.pDBLocked.CreateTable<CToDoImage>();
                CSQL.pDBLocked.CreateTable<CLogging>();
                CSQL.pDBLocked.CreateTable<CGPSToDo>();
                CSQL.pDBLocked.CreateTable<CSigner>();
                CSQL.pDBLocked.CreateTable<CDefLanguage>();

                try
                {
                    // A failure while building the language table is logged, and start-up
                    // continues.
                    MasterData.CreateDefLanguageTable();
                }
                catch (Exception x)
                {
                    Logging.AddMessage(new LogMessage(LogLevel.Error, "Exception CreateDefLanguageTable:" + x.StackTrace));
                }

                // Only the first CAppInfo row is used; the app keeps a single version record.
                appInfo = CSQL.pDBLocked.Table<CAppInfo>().FirstOrDefault();

                // On the first start, the row is inserted with the device model, app version and
                // new database version, and the current database version is left unset here.
                if (appInfo == null)
                {
                    appInfo = new CAppInfo();
                    appInfo.psDeviceInfo = Build.Model;
                    appInfo.psAppVersion = pVersionNumber;
                    appInfo.psNewDatabaseVersion = pDatabaseVersion;
                    CSQL.pDBLocked.Insert(appInfo);
                }
                else
                {
                    // On later starts, the new version stored by the previous run becomes the
                    // current one and this build's version becomes the new one. For example,
                    // stored new 5 with pDatabaseVersion 6 gives current 5 and new 6, which
                    // FormOpened treats as an upgrade; 6 and 6 gives no upgrade.
                    appInfo.psAppVersion = pVersionNumber;
                    appInfo.psCurrentDatabaseVersion = appInfo.psNewDatabaseVersion;
                    appInfo.psDeviceInfo = Build.Model;
                    appInfo.psNewDatabaseVersion = pDatabaseVersion;
                    CSQL.pDBLocked.Update(appInfo);
                }
                try
                {
                    // GetTableInfo lists the table's columns, so a count of zero means the table
                    // does not exist yet. The same test guards each table access in this block.
                    if (CSQL.pDBLocked.GetTableInfo("CAppVersion").Count != 0)
                    {
                        // Any stored CAppVersion rows are cleared on every start.
                        CSQL.pDBLocked.DeleteAll<CAppVersion>();
                    }
                    // When the version row says an update is available, auto-login is switched off
                    // in the config preference, the current driver row and the device preference,
                    // so the next start asks for a login.
                    if (appInfo.pbUpdateIsAvailable)
                    {
                        if (CSQL.pDBLocked.GetTableInfo("CConfigPreference").Count != 0)
                        {
                            CConfigPreference configPref = CConfigPreference.GetConfigPreference();
                            configPref.pbAutoLogin = false;
                            CSQL.pDBLocked.Update(configPref);
                        }
                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "Update is not Installed and update is available"));
                        if (CSQL.pDBLocked.GetTableInfo("CDriver").Count != 0)
                        {
                            CDriver driver = CDriver.GetCurrentDriver();
                            driver.pbAutoLogin = false;
                            CSQL.pDBLocked.Update(driver);
                        }
                        PIDevice.SetPreference("PREF_LOGIN_AUTO", false);
                    }
                }
                catch (Exception x)
                {
                }
            }
            // Gives the ELFirebase layer its callbacks into CAppDB for orders, messages, master
            // data, updates, database and SQL updates, and position requests. New and updated
            // orders share FillOrdersFromService.
            ELFirebase.GetOrderAction = NonGUI.CAppDB.FillOrdersFromService;
            ELFirebase.GetUpdateOrderAction = NonGUI.CAppDB.FillOrdersFromService;
            ELFirebase.GetMessageAction = NonGUI.CAppDB.FillMessagesFromService;
            ELFirebase.GetMasterDataAction = NonGUI.CAppDB.FillMasterDataFromService;
            ELFirebase.GetUpdateAction = NonGUI.CAppDB.FillUpdateAction;
            ELFirebase.GetDatabaseUpdateAction = NonGUI.CAppDB.GetDatabaseUpdate;
            ELFirebase.GetSQLUpdateAction = NonGUI.CAppDB.GetSQLbaseUpdate;
            ELFirebase.GetCurrentPositionAction = NonGUI.CAppDB.GetCurrentPositionAction;
            // Starts as false on every launch; SetSucessfullyLoginFlag sets it later.
            ELFirebase.pbLoginSucessful = false;
            // ELFirebase calls UpdateRegisterAction with each refreshed token.
            ELFirebase.GetUpdateRegisterAction = UpdateRegisterAction;
            UpdateActivity.StartUpdate = StartUpdate;
            NonGUI.CAppDB.LogMessageInDB(CLogging.ELogLevel.Info, "Application starts");
        }

        /// <summary>
        /// Re-registers the device with an empty first argument, the refreshed token and the
        /// running version, and passes the result to GetReturnCode.
        /// </summary>
        private void UpdateRegisterAction(string refreshedToken)
        {
            GetReturnCode(UpdateRegisterDevice("", refreshedToken, pVersionNumber));
        }

        /// <summary>
        /// The only place in this class that changes the ELFirebase login flag after start-up
        /// resets it.
        /// </summary>
        public static void SetSucessfullyLoginFlag(bool flag)
        {
            ELFirebase.pbLoginSucessful = flag;
            Logging.AddMessage(new LogMessage(LogLevel.Debug, "Login sucessful flag set"));
        }
        /// <summary>
        /// Shows a message box with a fixed title and text on the current top form.
        /// </summary>
        public static void ShowInfoDialog()
        {
            PIForm.pTopForm.MessageBox("huhu", "huhu");
        }
        /// <summary>
        /// Assigned to UpdateActivity.StartUpdate in ApplicationStarted. It acts only while a form
        /// exists, and sets pbUpdateIsRunning before the download begins; nothing here clears the
        /// flag again.
        /// </summary>
        public void StartUpdate()
        {
            if (PIActivity.pLastCreatedForm != null)
            {
                pbUpdateIsRunning = true;
                UpdateChecker updateChecker = new UpdateChecker();
                // Downloads and installs the update package, using the top form's main context.
                updateChecker.DownloadAndInstall("http://203.0.113.36/WebApplication2/MobileTrack.zip", PIDevice.GetMainContext(PIForm.pTopForm));
            }
        }
        /// <summary>
        /// m_offlineIcon is created in FormOpened, so this expects a splash screen to have opened
        /// in this process.
        /// </summary>
        public override void ApplicationEnded()
        {
            m_offlineIcon.RemoveIcon();
            Logging.AddMessage(new LogMessage(LogLevel.Debug, "Application end"));
        }
        /// <summary>
        /// Called for every opened form. The heavy one-time setup runs only for the first splash
        /// screen, guarded by m_bMainFormOpened, and every form gets the text-to-speech getter.
        /// </summary>
        public override void FormOpened(PIForm Form)
        {
            // The base hook runs before any of this class's handling of the form.
            base.FormOpened(Form);
            if (Form is frmSplashScreen)
            {
                // Updated for each splash screen, not only the first, so the crash handler sees
                // the latest one.
                pSplashForm = Form;
            }

            if (!m_bMainFormOpened)
            {
                if (Form is frmSplashScreen)
                {
                    PIActivity.pLastCreatedForm.SetText2SpeechEnginePackageName = this.SetText2SpeechEnginePackageName;
                    // ELFirebase keeps the application context, not the form, as its context.
                    ELFirebase.pContext = Form.GetMForm().ApplicationContext;
                    // Database file path under the app's files directory, built from
                    // strPackageName; the update scripts receive it as their target.
                    var appdir = "//data//data//" + strPackageName + "//files//txii";

                    // Scripts run only when the version rose and a previous version was recorded.
                    // For example, current 5 and new 6 runs the scripts from 5 to 6, while current
                    // 0 or equal versions skip them.
                    if (appInfo.psNewDatabaseVersion > appInfo.psCurrentDatabaseVersion && appInfo.psCurrentDatabaseVersion != 0)
                    {
                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "Google store update scripts started"));
                        SQLUpdateHelper.InitUpdater(Form.GetMForm().ApplicationContext);
                        // After the scripts finish, auto-login is turned off in the same three
                        // places as in ApplicationStarted, inside one database lock.
                        SQLUpdateHelper.ExecuteUpdateScripts(appInfo.psCurrentDatabaseVersion, appInfo.psNewDatabaseVersion, appdir);
                        using (CSQL.LockDb())
                        {
                            if (CSQL.pDBLocked.GetTableInfo("CDriver").Count != 0)
                            {
                                CDriver driver = CDriver.GetCurrentDriver();
                                driver.pbAutoLogin = false;
                                CSQL.pDBLocked.Update(driver);
                            }
                            if (CSQL.pDBLocked.GetTableInfo("CConfigPreference").Count != 0)
                            {
                                CConfigPreference configPref = CConfigPreference.GetConfigPreference();
                                configPref.pbAutoLogin = false;
                                CSQL.pDBLocked.Update(configPref);
                            }
                            PIDevice.SetPreference("PREF_LOGIN_AUTO", false);
                        }
                    }
                    else
                    {
                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "Google Store Update is not necessary"));
                    }
                    GetBatterieLevel();
                    // These tables are created after the update scripts, so the scripts act on the
                    // schema left by the previous version.
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.CreateTable<CDriver>();
                        CSQL.pDBLocked.CreateTable<CLastDriver>();
                        CSQL.pDBLocked.CreateTable<CTOrderSelected>();
                        CSQL.pDBLocked.CreateTable<CTransportOrder>();
                        // The log line marks the run in which the config preference table was
                        // first created.
                        if (CSQL.pDBLocked.GetTableInfo("CConfigPreference").Count == 0)
                        {
                            CSQL.pDBLocked.CreateTable<CConfigPreference>();
                            Logging.AddMessage(new LogMessage(LogLevel.Debug, "DB create ConfigPreference table"));
                        }
                    }
                    // CConfig must be initialised before XLog, because the debug level comes from
                    // CConfig.pCurrent.
                    CConfig.InitConfig();
                    log = new XLog();
                    XLog.SetInstance(log);
                    XLog.InitDebugLog(CConfig.pCurrent.piLogDebugLevel);
                    XLog.DebugLog(XLog.EDebugLogLevel.info, "Log initialized");

                    // Status bar icon bound to this splash form; it is removed in ApplicationEnded
                    // and in the crash handler.
                    m_offlineIcon = new PIStatusBarIcon(Form, "online_i");
                    CConfigPreference configPref2 = CConfigPreference.GetConfigPreference();
                    // Fetch interval handed to CGeoTracking. A stored zero is replaced by 180000
                    // and saved; a missing preference row uses 180000 without saving anything; any
                    // other stored value is used as is.
                    int iGeoFetchTime = 0;
                    if (configPref2 != null)
                    {
                        if (configPref2.pi4LoggingInterval == 0)
                        {
                            configPref2.pi4LoggingInterval = 180000;
                            iGeoFetchTime = 180000;
                            using (CSQL.LockDb())
                            {
                                CSQL.pDBLocked.Update(configPref2);
                            }
                        }
                        else
                        {
                            iGeoFetchTime = configPref2.pi4LoggingInterval;
                        }
                    }
                    else
                    {
                        iGeoFetchTime = 180000;
                    }
                    // All four icon callbacks passed here are empty methods, so the tracker's
                    // status signals have no visible effect from this class.
                    m_GeoTrackingThread = new CGeoTracking(IconError, IconTransmitting, IconImporting, IconConnected, iGeoFetchTime);
                    // The workers are only constructed here. OnConfigUpdated later starts the
                    // Divis, message, logfile, delete, geo to-do, master data, network, update,
                    // extra-log and image workers, and sets their sleep values again.
                    m_LogFileWorkerThread = new LogfileWorkerProcess();
                    m_NetworkStatusWorkerThread = new NetworkStatusWorkerProcess();
                    m_MessageWorkerThread = new MessageWorkerProcess();
                    m_MessageWorkerThread.pi4Sleep = 20000;
                    m_PushMessageWorkerThread = new PushMessageWorkerProcess();
                    m_PushOrderWorkerThread = new PushOrderWorkerProcess();
                    m_PushMasterDateWorkerThread = new PushMasterDateWorkerProcess();
                    m_MasterDataUpdateWorkerThread = new MasterDataUpdateWorkerProcess();
                    m_DivisBackgroundThread = new NonGUI.DivisWorkerProcess();
                    m_UpdateWorkerThread = new UpdateWorkerProcess();
                    m_ImageWorkerThread = new ImageWorkerProcess();
                    m_ForcePickupMessWorkerThread = new ForcePickupMessWorkerProcess();
                    m_GeoTrackingToDoWorkerThread = new GeoTrackingToDoWorkerProcess();
                    m_BatterieCheckWorkerThread = new BatterieCheckWorkerProcess();
                    m_MobileTrackPurger = new MobileTrackPurger();
                    m_MobileTrackPurger.pi4Sleep = 20000;
                    m_DeleteTOrderWorkerThread = new DeleteTOrderWorkerProcess();
                    m_ExtraLogWorkerProcess = new ExtraLogWorkerProcess();
                    m_RegisterCheckerProcess = new RegisterCheckerProcess();
                    m_RegisterCheckerProcess.pi4Sleep = 20000;

                    // Subscribed before RefreshConfig, so a ConfigUpdated raised during the
                    // refresh already reaches OnConfigUpdated, with the workers in place.
                    CConfig.pCurrent.ConfigUpdated += new EventHandler(OnConfigUpdated);
                    CConfig.pCurrent.RefreshConfig();

                    // Set last, so if anything above throws, the next splash screen repeats the
                    // setup.
                    m_bMainFormOpened = true;
                }
            }
            // Runs for every opened form, so each newly created form can read the stored engine
            // package name.
            PIActivity.pLastCreatedForm.GetText2SpeechEnginePackageName = this.GetText2SpeechEnginePackageName;
        }
        /// <summary>
        /// Empty callbacks handed to CGeoTracking for error, transmitting, importing and connected
        /// signals.
        /// </summary>
        public static void IconError()
        {
        }
        public static void IconTransmitting()
        {
        }
        public static void IconImporting()
        {
        }
        public static void IconConnected()
        {
        }
        /// <summary>
        /// Handler for CConfig.ConfigUpdated, subscribed in FormOpened. Each call re-applies the
        /// debug log level and reconciles each worker with the current configuration. Null checks
        /// let it run safely before the workers exist.
        /// </summary>
        private void OnConfigUpdated(object sender, EventArgs e)
        {
            if (log != null)
            {
                XLog.InitDebugLog(DatabaseLib.CConfig.pCurrent.piLogDebugLevel);
                XLog.DebugLog(XLog.EDebugLogLevel.info, "Log initialized");
            }
            if (m_DivisBackgroundThread != null)
            {
                // The Divis worker is started whenever it is idle, whatever the communication
                // mode.
                m_DivisBackgroundThread.pi4Sleep = 20000;
                if (!m_DivisBackgroundThread.pbRunning)
                {
                    m_DivisBackgroundThread.StartThread();
                    Logging.AddMessage(new LogMessage(LogLevel.Debug, "Divis worker thread start"));
                }
            }
            if (m_MessageWorkerThread != null)
            {
                m_MessageWorkerThread.pi4Sleep = 20000;
                // The worker should be running exactly when the communication mode is
                // TranspoExpress. If it runs while the mode is something else, it is ended; if it
                // is idle while the mode is TranspoExpress, it is started. A matching state leaves
                // it alone.
                if (m_MessageWorkerThread.pbRunning != (CConfig.pCurrent.peCommMode == CConfig.ECommunicationMode.TranspoExpress))
                {
                    if (m_MessageWorkerThread.pbRunning)
                    {
                        m_MessageWorkerThread.EndThread();
                        XLog.DebugLog(XLog.EDebugLogLevel.trace, "Message worker thread end");
                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "Message worker thread end"));
                    }
                    else
                    {
                        m_MessageWorkerThread.StartThread();
                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "Message worker thread start"));
                        XLog.DebugLog(XLog.EDebugLogLevel.trace, "Message worker thread start");
                    }
                }
            }

            if (m_LogFileWorkerThread != null)
            {
                // The logfile worker gets a much longer sleep, 600000 against 20000 for most
                // others, and follows the same TranspoExpress rule.
                m_LogFileWorkerThread.pi4Sleep = 600000;
                if (m_LogFileWorkerThread.pbRunning != (CConfig.pCurrent.peCommMode == CConfig.ECommunicationMode.TranspoExpress))
                {
                    if (m_LogFileWorkerThread.pbRunning)
                    {
                        m_LogFileWorkerThread.EndThread();
                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "Logfile worker thread end"));
                    }
                    else
                    {
                        m_LogFileWorkerThread.StartThread();
                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "Logfile worker thread start"));
                    }
                }
            }
            if (m_DeleteTOrderWorkerThread != null)
            {
                // Same rule as the message worker: running exactly when the mode is
                // TranspoExpress.
                m_DeleteTOrderWorkerThread.pi4Sleep = 20000;
                if (m_DeleteTOrderWorkerThread.pbRunning != (CConfig.pCurrent.peCommMode == CConfig.ECommunicationMode.TranspoExpress))
                {
                    if (m_DeleteTOrderWorkerThread.pbRunning)
                    {
                        m_DeleteTOrderWorkerThread.EndThread();
                        XLog.DebugLog(XLog.EDebugLogLevel.trace, "Delete tOrder worker thread end");
                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "Delete order worker thread end"));
                    }
                    else
                    {
                        m_DeleteTOrderWorkerThread.StartThread();
                        XLog.DebugLog(XLog.EDebugLogLevel.trace, "Delete tOrder worker thread start");
                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "Delete order worker thread start"));
                    }
                }
            }
            if (m_GeoTrackingToDoWorkerThread != null)
            {
                // Shortest sleep in this method, 10000, and started whenever idle, whatever the
                // mode.
                m_GeoTrackingToDoWorkerThread.pi4Sleep = 10000;
                if (!m_GeoTrackingToDoWorkerThread.pbRunning)
                {
                    m_GeoTrackingToDoWorkerThread.StartThread();
                    Logging.AddMessage(new LogMessage(LogLevel.Debug, "GeoTracking Todo worker thread start"));
                }
            }
            // The master data, network, update and extra-log workers are only ever started here,
            // never ended, and keep the sleep they were built with.
            if (m_MasterDataUpdateWorkerThread != null && !m_MasterDataUpdateWorkerThread.pbRunning)
            {
                m_MasterDataUpdateWorkerThread.StartThread();
            }
            if (m_NetworkStatusWorkerThread != null && !m_NetworkStatusWorkerThread.pbRunning)
            {
                m_NetworkStatusWorkerThread.StartThread();
            }
            if (m_UpdateWorkerThread != null && !m_UpdateWorkerThread.pbRunning)
            {
                m_UpdateWorkerThread.StartThread();
            }
            if (m_ExtraLogWorkerProcess != null && !m_ExtraLogWorkerProcess.pbRunning)
            {
                m_ExtraLogWorkerProcess.StartThread();
            }
            if (m_ImageWorkerThread != null)
            {
                // The image worker follows the TranspoExpress rule as well, so switching the mode
                // away from TranspoExpress stops it on the next configuration update.
                m_ImageWorkerThread.pi4Sleep = 20000;
                if (m_ImageWorkerThread.pbRunning != (CConfig.pCurrent.peCommMode == CConfig.ECommunicationMode.TranspoExpress))
                {
                    if (m_ImageWorkerThread.pbRunning)
                    {
                        m_ImageWorkerThread.EndThread();
                        XLog.DebugLog(XLog.EDebugLogLevel.trace, "Image worker thread end");
                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "Image worker thread end"));
                    }
                    else
                    {
                        m_ImageWorkerThread.StartThread();
                        XLog.DebugLog(XLog.EDebugLogLevel.trace, "Image worker thread start");
                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "Image worker thread start"));
                    }
                }
            }
        }
    }
}
