namespace DalsaTor
{
    using Android.App;
    using Android.Content.PM;
    using Android.OS;
    using DatabaseLib;
    using SQLite;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;
    using System.Linq;
    using System.Reflection;
    using System.IO;
    using GUILayer;
    using GEOTrackingModule;
    using ThreadInterface;
    using System.Xml.Linq;
    using Android.Content;
    using Android.Locations;
    using Fennenix.Mobil.BaseLib;
    using ComLib.Db;

    /// <summary>
    /// Holds sessionbound data that will be accessible across the whole application
    /// </summary>
    public class MasterData
    {

        /// <summary>Gets the res.</summary>
        /// <param name="res">The resource name</param>
        /// <returns></returns>
        public static string GetRes(string res)
        {
            // Builds a new PIResourceStrings on every call and returns the string stored under the
            // given resource name. The lookup uses the app's current resources and not a row's
            // language, so the "PleaseSelect" placeholders written below always come out in the
            // app's active language.
            return new PIResourceStrings().GetStringResource(res);
        }

        /// <summary>
        /// App-Releasenüummer
        /// </summary>
        public static string ps4ReleaseNumber { get; set; }

        /// <summary>Determines whether is offline authorized.</summary>
        /// <param name="releaseNumber">The release number.</param>
        /// <param name="driver">The driver.</param>
        /// <returns></returns>
        public static bool IsDriverOfflineAuhorized(string releaseNumber, CDriver driver)
        {
            // Offline authorization is a plain ordinal string comparison between the release
            // number stored on the driver row and the one passed in. Two null values compare equal
            // under the string == operator, and a null driver throws NullReferenceException before
            // any comparison takes place.
            return driver.psReleaseNumber == releaseNumber;
        }

        /// <summary>Updates the configuration setting.</summary>
        public static void UpdateConfigurationSetting()
        {
            // Reads the current configuration preference first because its logging interval is
            // needed when a new tracking thread is built, and because the same object is later
            // updated and written back. CDriver.GetCurrentDriver() must return a driver with
            // pGeneralSettings filled in, since the GPS branch below dereferences both.
            var prefCurrent = CConfigPreference.GetConfigPreference();

            //Start GPS Thread
            if (CDriver.GetCurrentDriver().pGeneralSettings.pbGPSActiveOnStart)
            {
                // When a tracking thread object already exists it is started only if pbRunning is
                // false, so calling this method repeatedly does not start the same thread twice.
                // The stored thread is cast to CGeoTrackingBackgroundThread to reach pbRunning,
                // StartThread and EndThread.
                if (Application.pGeoTrackingThread != null)
                {
                    if (!((CGeoTrackingBackgroundThread)Application.pGeoTrackingThread).pbRunning)
                        ((CGeoTrackingBackgroundThread)Application.pGeoTrackingThread).StartThread();
                }
                else
                {
                    // No thread exists yet: a new CGeoTracking is built with four icon callbacks
                    // (error, transmitting, importing, connected) and the preference's logging
                    // interval, then started at once. For a driver created by FillAuthTable that
                    // interval is the 180000 written there.
                    Application.pGeoTrackingThread = new CGeoTracking(
                            new Action(Application.IconError),
                            new Action(Application.IconTransmitting),
                            new Action(Application.IconImporting),
                            new Action(Application.IconConnected),
                            prefCurrent.pi4LoggingInterval);
                    ((CGeoTrackingBackgroundThread)Application.pGeoTrackingThread).StartThread();
                }
            }
            //Wenn GPS not active on Start dann aber stop der Thread
            else if (Application.pGeoTrackingThread != null)
            {
                ((CGeoTrackingBackgroundThread)Application.pGeoTrackingThread).EndThread();
            }

            // The text-to-speech flag comes from the device preference "PREF_TEXTTOSPEECH", read
            // as type "bool" with default "false"; the returned object is unboxed with a cast,
            // which throws InvalidCastException if anything other than a boxed bool comes back.
            prefCurrent.pbTextToSpeech = (bool)PIDevice.GetPreference("PREF_TEXTTOSPEECH", "bool", "false");

            // Only the preference row is written here; the GPS start or stop above does not depend
            // on this write succeeding and is not undone if it fails.
            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.Update(prefCurrent);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Update configuration preference"));
            }
        }

        /// <summary>Gets the master data from service.</summary>
        /// <param name="form">The form.</param>
        /// <param name="deviceToken">The device token.</param>
        /// <param name="releaseNumber">The release number.</param>
        /// <returns></returns>
        private static PIDevice.EResultCodes GetMasterDataFromService(PIForm form, string deviceToken, string releaseNumber)
        {
            // Fetches the master data for the device token and turns the reply into a result code.
            // Only an Ok code leads to CreateAndFillTablesNew, which drops and refills the master
            // tables; any other code leaves the existing tables exactly as they were and is simply
            // returned to the caller.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Get Master data from service"));
            // get MasterData
            String result = PIDevice.GetMasterDataForDriverNew(deviceToken);
            // GetReturnCode inspects the reply string; the same string is then handed on unchanged
            // as the master data XML.
            PIDevice.EResultCodes resultCode = PIDevice.GetReturnCode(result);

            if (resultCode == PIDevice.EResultCodes.Ok)
            {
                // Table rebuild happens synchronously on the calling thread; if parsing fails
                // after the drop, the exception propagates and the tables stay in whatever state
                // the rebuild reached.
                CreateAndFillTablesNew(form, result);
            }

            return resultCode;
        }

        /// <summary>Gets the master data from service.</summary>
        /// <param name="form">The form.</param>
        /// <param name="deviceToken">The device token.</param>
        /// <param name="releaseNumber">The release number.</param>
        /// <returns></returns>
        private static PIDevice.EResultCodes UpdateMasterDataFromService(PIForm form, string deviceToken, string releaseNumber)
        {
            // Same request as GetMasterDataFromService, but nothing is written to the database: an
            // Ok reply is stored as raw XML in Application.pxsUpdateMasterDataXML, replacing any
            // earlier value held there.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Get Master data from service"));
            // get MasterData
            String result = PIDevice.GetMasterDataForDriverNew(deviceToken);
            PIDevice.EResultCodes resultCode = PIDevice.GetReturnCode(result);

            if (resultCode == PIDevice.EResultCodes.Ok)
            {
                Application.pxsUpdateMasterDataXML = result;
            }

            return resultCode;
        }


        /// <summary>Gets the MTC settings from service.</summary>
        /// <param name="form">The form.</param>
        /// <param name="deviceToken">The device token.</param>
        /// <returns></returns>
        private static PIDevice.EResultCodes UpdateMTCSettingsFromService(PIForm form, string deviceToken)
        {
            // Counterpart of GetMTCSettingsFromService for the update path. The request takes no
            // arguments, and an Ok reply is only stored as raw XML in
            // Application.pxsUpdateMasterDataMTSettingsXML instead of being parsed by
            // FillSettings.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Update MTC Settings from service"));
            String result = PIDevice.GetMobileTrackSettings();
            PIDevice.EResultCodes resultCode = PIDevice.GetReturnCode(result);
            if (resultCode == PIDevice.EResultCodes.Ok)
            {
                Application.pxsUpdateMasterDataMTSettingsXML = result;
            }

            return resultCode;

        }


        /// <summary>Gets the signers from service.</summary>
        /// <param name="form">The form.</param>
        /// <param name="deviceToken">The device token.</param>
        /// <returns></returns>
        private static PIDevice.EResultCodes GetSignerFromService(PIForm form, string deviceToken)
        {
            // Fetches the signer list; only on an Ok result does FillSigners replace the local
            // signer table, otherwise the old signer rows remain.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Get MTC Signers from service"));
            String result = PIDevice.GetSigners();
            PIDevice.EResultCodes resultCode = PIDevice.GetReturnCode(result);
            if (resultCode == PIDevice.EResultCodes.Ok)
            {
                FillSigners(result);
            }

            return resultCode;
        }

        /// <summary>Fills the signers.</summary>
        /// <param name="result">The result.</param>
        private static void FillSigners(string result)
        {
            // The CSigner table is dropped and recreated before the reply is even checked, so any
            // earlier signers are discarded even when the result string is empty and nothing new
            // is inserted afterwards.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Fill signers"));
            using (CSQL.LockDb())
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create Tables for signers"));
                // Dropping before creating guarantees an empty table with the current CSigner
                // schema; reversing the order would try to create a table that may already exist
                // and then drop it.
                CSQL.pDBLocked.DropTable<CSigner>();
                CSQL.pDBLocked.CreateTable<CSigner>();
            }

            if (!string.IsNullOrEmpty(result))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With XmlResolver set to null, no external resources such as DTDs or entities are
                // fetched while the service reply is loaded; the same setting is repeated for
                // every XmlDocument loaded from service text in this class.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(result);

                List<CSigner> signers = new List<CSigner>();

                // Each SignerAddress element directly under the SignerData root becomes one
                // CSigner row. Every such element must carry both AdrName and SignerName
                // attributes, because a missing attribute yields null from Attributes[...] and the
                // InnerText access throws.
                XmlNodeList xmlNodes = xmlDoc.SelectNodes("/SignerData/SignerAddress");
                if (xmlNodes != null)
                {
                    foreach (XmlNode signer in xmlNodes)
                    {
                        CSigner s = new CSigner();

                        s.psAdrName = signer.Attributes["AdrName"].InnerText;
                        s.SignerName = signer.Attributes["SignerName"].InnerText;

                        signers.Add(s);
                    }

                    using (CSQL.LockDb())
                    {
                        // All signers are inserted in one InsertAll call under a single lock,
                        // after the complete list has been built from the XML.
                        CSQL.pDBLocked.InsertAll(signers, true);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert signers"));
                    }
                }

            }
        }

        /// <summary>Gets the mtc settings from service.</summary>
        /// <param name="form">The form.</param>
        /// <param name="deviceToken">The device token.</param>
        /// <returns></returns>
        private static PIDevice.EResultCodes GetMTCSettingsFromService(PIForm form, string deviceToken)
        {
            // Fetches the mobile track settings; on an Ok result FillSettings writes the OU row,
            // one CMTSettings row per setting node and one CMTGeneralSettings row. FillMasterData
            // calls this first and ignores its result code.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Get MTC Settings from service"));
            String result = PIDevice.GetMobileTrackSettings();
            PIDevice.EResultCodes resultCode = PIDevice.GetReturnCode(result);
            if (resultCode == PIDevice.EResultCodes.Ok)
            {
                FillSettings(result);
            }

            return resultCode;

        }

        /// <summary>Fills the settings.</summary>
        /// <param name="result">The result.</param>
        public static void FillSettings(string result)
        {
           
                // Everything below runs inside this outer lock, and the inner using blocks lock
                // again while it is held. The settings and OU tables are only created when missing
                // and are never emptied here, so each call adds further CMTSettings and
                // CMTGeneralSettings rows next to the earlier ones.
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Fill settings"));
                using (CSQL.LockDb())
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create Tables for settings if neccessary"));
                    //Create the Table for the general App maintained settings
                    if (CSQL.pDBLocked.GetTableInfo("CMTGeneralSettings").Count == 0)
                    {
                        // Reached only when GetTableInfo reports no columns, which means the table
                        // does not exist yet; an existing CMTGeneralSettings table and its rows
                        // are kept untouched.
                        CSQL.pDBLocked.DropTable<CMTGeneralSettings>();
                        CSQL.pDBLocked.CreateTable<CMTGeneralSettings>();
                    }

                    // Same check for CMTSettings: the table is created on first use and otherwise
                    // left as it is.
                    if (CSQL.pDBLocked.GetTableInfo("CMTSettings").Count == 0)
                    {
                        CSQL.pDBLocked.DropTable<CMTSettings>();
                        CSQL.pDBLocked.CreateTable<CMTSettings>();
                    }

            // An empty or null reply stops after the table creation above, so no OU, setting or
            // general setting row is written.
            if (!string.IsNullOrEmpty(result))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // External resolution is switched off before the settings XML is parsed.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(result);
                // currDriver is fetched once and reused below; only the branch that creates the
                // COU table checks it for null, while the settings loop reads and updates it
                // directly.
                CDriver currDriver = CDriver.GetCurrentDriver();

                //Create and Insert OU
                COU ou = null;
                // The OU element directly under MobileTrackSettings-XML; it may be absent, in
                // which case neither OU branch below inserts anything.
                var ouNode = xmlDoc.SelectSingleNode("/MobileTrackSettings-XML/OU");

                // Two paths: if the COU table does not exist yet it is created, filled with the OU
                // from this reply and linked to the driver; otherwise an existing OU row is looked
                // up by its Name1 value.
                if (CSQL.pDBLocked.GetTableInfo("COU").Count == 0)
                {
                    CSQL.pDBLocked.DropTable<COU>();
                    CSQL.pDBLocked.CreateTable<COU>();
                    if (ouNode != null)
                    {
                        ou = new COU();
                        // The server's ObjectId attribute is converted with ToInt, passing 0 as
                        // the default; the element must have this attribute or the InnerText
                        // access throws.
                        ou.pi4ServerOId = ouNode.Attributes["ObjectId"].InnerText.ToInt(0);
                        ou.psName = ouNode.GetTextSafe("Name1");
                        // Convert.FromBase64String turns an empty ImageLogo text into an empty
                        // byte array and throws FormatException for text that is not valid Base64.
                        ou.psImageLogo = Convert.FromBase64String(ouNode.GetTextSafe("ImageLogo"));

                        using (CSQL.LockDb())
                        {
                            // pi4OId is read from the object right after Insert, so the driver
                            // link relies on Insert having assigned the new row's key to the
                            // object.
                            CSQL.pDBLocked.Insert(ou);
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert ou"));

                            //Save ou Id in driver object
                            if (currDriver != null)
                            {
                                // The driver is linked to the new OU and saved immediately in this
                                // branch, inside the same lock as the insert.
                                currDriver.pi4OUOId = ou.pi4OId;
                                CSQL.pDBLocked.Update(currDriver);
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Updated driver with OU-OId"));
                            }
                        }
                    }
                }
                else if (ouNode != null)
                {
                    //Get ou object
                    var ouName1 = ouNode.GetTextSafe("Name1");
                    // Looks up the OU by the Name1 text of the reply; this query runs under the
                    // outer lock taken at the top of the method.
                    ou = CSQL.pDBLocked.Table<COU>().Where(o => o.psName == ouName1).FirstOrDefault();

                    // No OU with that name exists yet: a new row is built only when Name1 is
                    // non-empty.
                    if (ou == null)
                    {
                        using (CSQL.LockDb())
                        {
                            // wenn noch nicht vorhanden ein Objekt in DB basteln und Speichern.
                            if (!string.IsNullOrEmpty(ouName1))
                            {
                                ou = new COU();
                                // The new OU row takes the same three values as in the
                                // table-creation branch: server object id, Name1 and the decoded
                                // logo.
                                ou.pi4ServerOId = ouNode.Attributes["ObjectId"].InnerText.ToInt(0);
                                ou.psName = ouNode.GetTextSafe("Name1");
                                ou.psImageLogo = Convert.FromBase64String(ouNode.GetTextSafe("ImageLogo"));


                                using (CSQL.LockDb())
                                {
                                    // pi4OId is assigned by this insert and used on the driver
                                    // just below.
                                    CSQL.pDBLocked.Insert(ou);
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert ou"));
                                }

                                // The driver link is only set in memory here; it reaches the
                                // database when the settings loop below runs Update(currDriver),
                                // which happens only if the reply has at least one
                                // MobileTrackSetting element.
                                currDriver.pi4OUOId = ou.pi4OId;
                            }
                        }
                    }

                    // Decides whether the stored logo is replaced by the one in the reply. If the
                    // stored logo is empty it is always replaced; if the stored logo exists and
                    // the reply has none it is replaced by the empty array; if both exist nothing
                    // changes. For example, stored 0 bytes and reply 2048 bytes gives an update,
                    // stored 2048 bytes and reply 0 bytes clears it, and stored 2048 with reply
                    // 1500 keeps the stored one.
                    byte[] bytes = Convert.FromBase64String(ouNode.GetTextSafe("ImageLogo"));
                    // image copy check.
                    if (((bytes == null || bytes.Length == 0) && (ou.psImageLogo != null && ou.psImageLogo.Length > 0)) || (ou.psImageLogo == null || ou.psImageLogo.Length == 0))
                    {
                        // reaching here means image data may be exists in network but does not exists in local database table.
                        ou.psImageLogo = bytes;
                        // The logo update is written at once under its own nested lock.
                        using (CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Update(ou);
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Updated ou with logo."));
                        }
                    }
                }

                //Create and Insert MobileTrackSettings
                foreach (XmlNode node in xmlDoc.SelectNodes("/MobileTrackSettings-XML/OU/MobileTrackSetting"))
                {
                    // Each MobileTrackSetting element under the OU yields one new CMTSettings row
                    // tied to the current driver.
                    CMTSettings mtSetting = new CMTSettings();

                    // currDriver must not be null here; there is no check in this loop.
                    mtSetting.piDriverId = currDriver.pi4OId;

                    // Every boolean setting follows the same rule: the text "1" gives true and
                    // anything else, including empty text, gives false.
                    mtSetting.pbGPSTracking = node.GetTextSafe("GPSTracking") == "1"; ;
                    mtSetting.pbPVSignatory = node.GetTextSafe("PVSignatory") == "1";
                    mtSetting.pbPVSignature = node.GetTextSafe("PVSignature") == "1";
                    mtSetting.pbShpReqManStatusMandatory = node.GetTextSafe("ShpReqManStatusMandatory") == "1";

                    mtSetting.pbPickupPVSignatory = node.GetTextSafe("PickupPVSignatory") == "1";
                    mtSetting.pbPickupPVSignature = node.GetTextSafe("PickupPVSignature") == "1";
                    mtSetting.pbPickupPVAutoAccept = node.GetTextSafe("PickupPVAutoAccept") == "1";

                    // This one flag differs: both "1" and an empty string give true, so only a
                    // different non-empty value turns the comment display off.
                    mtSetting.pbShowShpStatusComment = node.GetTextSafe("ShowShpStatusComment") == "1" || node.GetTextSafe("ShowShpStatusComment") == "";
                    mtSetting.pbShpStatusPropagation = node.GetTextSafe("ShpStatusPropagation") == "1";
                    mtSetting.pbShpAutofinish = node.GetTextSafe("ShpAutofinish ") == "1";
                    // pbSendSpecialStatus is true whenever the PVReadyForUnloadStatus text is
                    // non-empty, and only then is that text copied into psPVReadyForUnloadStatus;
                    // otherwise the status field keeps its default value.
                    mtSetting.pbSendSpecialStatus = !string.IsNullOrEmpty(node.GetTextSafe("PVReadyForUnloadStatus "));
                    if (mtSetting.pbSendSpecialStatus)
                    {
                        mtSetting.psPVReadyForUnloadStatus = node.GetTextSafe("PVReadyForUnloadStatus ");
                    }

                    // The driver's language is the ISO6391 value of the linked LanguageCode
                    // element, falling back to "en" when the link element is missing. Because
                    // every setting element writes this onto the same driver, the last
                    // MobileTrackSetting element in the reply wins.
                    var nodeDriverLanguage = node.SelectSingleNode("MarkedLinkDriverLanguageMobileTrackSettingOfLanguageCode/LanguageCode");
                    currDriver.psLanguage = nodeDriverLanguage != null ? nodeDriverLanguage.GetTextSafe("ISO6391") : "en";

                    var nodeCustomerLanguage = node.SelectSingleNode("MarkedLinkCustomerLanguageMobileTrackSettingOfLanguageCode/LanguageCode");
                    // The customer language follows the same lookup and the same "en" fallback,
                    // again overwritten by each later setting element.
                    currDriver.psCustomerLanguage = nodeCustomerLanguage != null ? nodeCustomerLanguage.GetTextSafe("ISO6391") : "en";

                    mtSetting.pbPVShowStorageMeans = node.GetTextSafe("PVShowStorageMeans") == "1";
                    mtSetting.pbPVFinishWithoutState = node.GetTextSafe("PVFinishWithoutState") == "1";

                    //Delete orders after these hours
                    mtSetting.pi4DeleteTransportOrderHours = node.GetTextSafe("DevicePurgeAfterHours").ToInt(0);

                    // The number is cast straight to EDetailView; C# allows the cast for any
                    // integer, even one that matches no declared member.
                    mtSetting.pePVDetailTransportOrderState = (CMTSettings.EDetailView)node.GetTextSafe("PVDetailTransportOrderState").ToInt(0);

                    //Default Transport order type

                    var transportType = node.SelectSingleNode("TransportOrderType");

                    // The NameResourceValue text of TransportOrderType selects the matching member
                    // in both transport order type enums at once. Any text other than the three
                    // listed cases leaves both fields at their default values.
                    switch (transportType.GetTextSafe("NameResourceValue"))
                    {
                        case "Unit Load":
                            mtSetting.peMTCTransportType = CTransportOrder.ETransportOrderType.UnitLoad;
                            mtSetting.peAlriraMTCTransportType = CAlriraTransportOrder.EAlriraTransportOrderType.UnitLoad;
                            break;
                        case "Direct Load":
                            mtSetting.peMTCTransportType = CTransportOrder.ETransportOrderType.DirectLoad;
                            mtSetting.peAlriraMTCTransportType = CAlriraTransportOrder.EAlriraTransportOrderType.DirectLoad;
                            break;
                        case "Direct Assign Load":
                            mtSetting.peMTCTransportType = CTransportOrder.ETransportOrderType.DirectAssignLoad;
                            mtSetting.peAlriraMTCTransportType = CAlriraTransportOrder.EAlriraTransportOrderType.DirectAssignLoad;
                            break;
                    }

                    // Each setting element saves the driver (with its languages and any OU link)
                    // and inserts its setting row together under one nested lock.
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Update(currDriver);
                        CSQL.pDBLocked.Insert(mtSetting);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert setting"));
                    }
                }

                //Create and Insert General Settings
                XmlNode nodeGeneral = xmlDoc.SelectSingleNode("/MobileTrackSettings-XML/OU/MobileTrackSettingGeneral");
                // Exactly one general settings row is built from the MobileTrackSettingGeneral
                // element; its driver id comes from a fresh GetCurrentDriver() call rather than
                // from currDriver.
                CMTGeneralSettings generalSetting = new CMTGeneralSettings();
                generalSetting.piDriverId = CDriver.GetCurrentDriver().pi4OId;

                // The "1" means true rule applies here too; numeric values are converted with
                // ToInt using 0 as the default.
                generalSetting.pbShowFreightTools = nodeGeneral.GetTextSafe("ShowFreightTools") == "1";
                generalSetting.pbGPSActiveOnStart = nodeGeneral.GetTextSafe("GPSActiveOnStart") == "1";
                generalSetting.pi4ShowOrderDetails = nodeGeneral.GetTextSafe("ShowOrderDetails").ToInt(0);
                generalSetting.pi4PuDamagePic = nodeGeneral.GetTextSafe("TransmitDamagePics").ToInt(0);
                generalSetting.pbTransmitSignature = nodeGeneral.GetTextSafe("TransmitSignature") == "1";
                generalSetting.pbUseScanner = nodeGeneral.GetTextSafe("UseScanner") == "1";
                generalSetting.pi4BarcodeTypes = nodeGeneral.GetTextSafe("BarcodeTypes").ToInt(0);
                generalSetting.pi4BarcodeDigits = nodeGeneral.GetTextSafe("BarcodeDigits").ToInt(0);
                generalSetting.pbVibrateOnBarcode = nodeGeneral.GetTextSafe("VibrateOnBarcode") == "1";
                generalSetting.pbAllowPhotoOnOrder = nodeGeneral.GetTextSafe("AllowPhotoOnOrder") == "1";

                generalSetting.pi4GPSLogInterval = nodeGeneral.GetTextSafe("GPSLogInterval").ToInt(0);
                // GPS accuracy, GPS power mode and image send option are plain integer casts to
                // their enums, so unknown numbers are stored without complaint.
                generalSetting.peGPSAccurate = (CMTGeneralSettings.EGPSAccurate)nodeGeneral.GetTextSafe("GPSAccurate").ToInt(0);
                generalSetting.peGPSPowerMode = (CMTGeneralSettings.EGPSPowerMode)nodeGeneral.GetTextSafe("GPSPowerMode").ToInt(0);
                generalSetting.peImageSendOpt = (CMTGeneralSettings.EImageSendOpt)nodeGeneral.GetTextSafe("ImageSendOption").ToInt(0);
                generalSetting.pbOpenPhotoOnRecipSignature = nodeGeneral.GetTextSafe("OpenPhotoOnRecipSignature") == "1";
                generalSetting.pbAllowBarcodeScanOnPickup = nodeGeneral.GetTextSafe("AllowBarcodeScanOnPickup") == "1";
                generalSetting.pbAlriraActive = nodeGeneral.GetTextSafe("AlriraActive") == "1";
                generalSetting.pbAllowManuallTour = nodeGeneral.GetTextSafe("AllowManTourdata") == "1";
                // psSettingMulti1 holds the raw SettingMulti1 text; pdxlMultiSetting is read right
                // after this assignment, and the layout choice below depends on what it then holds
                // under the key SpecialWorkflow.
                generalSetting.psSettingMulti1 = nodeGeneral.GetTextSafe("SettingMulti1");

                // The order list layout becomes "order_type_special" only when the key
                // SpecialWorkflow is present with the value "1"; a missing key or any other value
                // selects "order_type_2". The result is stored in a static Application field, not
                // in the database.
                if (generalSetting.pdxlMultiSetting.ContainsKey("SpecialWorkflow"))
                {
                    if (generalSetting.pdxlMultiSetting.TryGetValue("SpecialWorkflow") == "1")
                        Application.psOrderAdapterLayout = "order_type_special";
                    else
                        Application.psOrderAdapterLayout = "order_type_2";
                }
                else
                    Application.psOrderAdapterLayout = "order_type_2";

                using (CSQL.LockDb())
                {
                    // The general settings row is inserted after the layout has been chosen; a
                    // failure here leaves the layout already changed.
                    CSQL.pDBLocked.Insert(generalSetting);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert general setting"));
                }
            }
                }

        }

        /// <summary>
        /// Callback for RegisterDevice, invoked by FinishRegistration with the result code, the
        /// parsed hash key and the driver. Being a single static slot, a second registration
        /// started before the first finishes replaces the callback of the first.
        /// </summary>
        public static Action<PIDevice.EResultCodes, string, CDriver> pRegisterEnd { get; set; }
        /// <summary>
        /// Callback for UpdateRegisterDevice, invoked by FinishUpdateRegistration with the result
        /// code only; it is likewise one static slot shared by all update calls.
        /// </summary>
        public static Action<PIDevice.EResultCodes> pUpdateRegisterEnd { get; set; }

        /// <summary>
        /// The driver whose hash key and push token FinishUpdateRegistration writes back; it is set
        /// by UpdateRegisterDevice and not cleared afterwards.
        /// </summary>
        public static CDriver pDriver { get; set; }

        /// <summary>
        /// Stores the driver and the callback in static properties first, because
        /// FinishUpdateRegistration reads them when ELFirebase calls it with the token; setting
        /// them afterwards could leave the callback reading stale values.
        /// </summary>
        public static void UpdateRegisterDevice(CDriver driver, string sLoginHashKey, Action<PIDevice.EResultCodes> UpdateRegisterEnd, bool oldLogin = false, string releaseNumber = "")
        {
            DalsaTor.MasterData.pDriver = driver;
            pUpdateRegisterEnd = UpdateRegisterEnd;
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Update Register device"));
            // ELFirebase is built from the Intent of the last created form and the google_app_id
            // resource, then asked for a token with the gcm_defaultSenderId resource. It passes
            // the login hash key, oldLogin and releaseNumber through to FinishUpdateRegistration
            // together with the token.
            new FirebaseLib.ELFirebase(GUILayer.PIActivity.pLastCreatedForm.Intent, GetRes("google_app_id")).GetInstanceRegistrationToken(sLoginHashKey, FinishUpdateRegistration, oldLogin, releaseNumber, GetRes("gcm_defaultSenderId"));
        }

        /// <summary>
        /// Sends the hash key, push token and app version to the service. On Ok it reads a new
        /// HashKeyCode from the /result element and saves it with the token on pDriver; on any
        /// other code nothing is saved. In both branches the stored callback receives the result
        /// code.
        /// </summary>
        private static void FinishUpdateRegistration(string sLoginHashKey, String token, bool oldLogin, string releaseNumber)
        {
            // get MasterData
            String result = PIDevice.UpdateRegisterDevice(sLoginHashKey, token, GUILayer.PIApp.pVersionNumber);
            PIDevice.EResultCodes resultCode = PIDevice.GetReturnCode(result);
            if (resultCode == PIDevice.EResultCodes.Ok)
            {
                // loginHashKey starts empty; a reply without a /result element, or any parse error
                // swallowed by the catch below, leaves it empty, and that empty value is still
                // written to pDriver.
                String loginHashKey = "";
                if (!string.IsNullOrEmpty(result))
                {
                    try
                    {
                        XmlDocument xmlResult = new XmlDocument();
                        // External resolution is disabled before the registration reply is loaded.
                        xmlResult.XmlResolver = null;
                        xmlResult.LoadXml(result);
                        XmlNode node = xmlResult.SelectSingleNode("/result");
                        if (node != null)
                            loginHashKey = node.Attributes["HashKeyCode"].GetTextSafe();
                    }
                    catch
                    {
                    }
                }

                // With no stored driver the database write is skipped, but the callback below
                // still reports the Ok code.
                if (pDriver != null)
                {
                    pDriver.psLoginHashKey = loginHashKey;
                    pDriver.psAndroidDeviceNumber = token;
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Update(pDriver);
                    }
                }
                // The callback runs after the driver row has been saved, so the caller sees the
                // updated hash key and token in the database.
                pUpdateRegisterEnd(resultCode);
            }
            else
            {
                pUpdateRegisterEnd(resultCode);
            }
        }


        /// <summary>Device Registrieren</summary>
        public static void RegisterDevice(string sLoginHashKey, Action<PIDevice.EResultCodes, string, CDriver> RegisterEnd, bool oldLogin = false, string releaseNumber = "")
        {
            // Stores the registration callback and starts the same token request as
            // UpdateRegisterDevice, but the token is delivered to FinishRegistration, which
            // performs a full first-time registration.
            DalsaTor.MasterData.pRegisterEnd = RegisterEnd;
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Register device"));
            new FirebaseLib.ELFirebase(GUILayer.PIActivity.pLastCreatedForm.Intent, GetRes("google_app_id")).GetInstanceRegistrationToken(sLoginHashKey, FinishRegistration, oldLogin, releaseNumber, GetRes("gcm_defaultSenderId"));
        }

        /// <summary>
        /// Registers the device with the service and, on Ok, creates or updates the driver row
        /// through FillAuthTable, marks it as registered and reports through pRegisterEnd; on
        /// failure the callback gets an empty hash key and a null driver.
        /// </summary>
        private static void FinishRegistration(string sLoginHashKey, String token, bool oldLogin, string releaseNumber)
        {
            CDriver currentDriver = null;

            // A non-empty Application.psRelNoHidden overrides whatever release number came through
            // the token request.
            if (!string.IsNullOrEmpty(Application.psRelNoHidden))
            {
                releaseNumber = Application.psRelNoHidden;
            }

            // get MasterData
            String result = PIDevice.RegisterDevice(sLoginHashKey, PIDevice.GetDeviceId(), token, releaseNumber, GUILayer.PIApp.pVersionNumber);
            // The reply is checked before anything is written, so a failed registration creates no
            // driver table rows.
            PIDevice.EResultCodes resultCode = PIDevice.GetReturnCode(result);
            if (resultCode == PIDevice.EResultCodes.Ok)
            {
                String loginHashKey = "";
                // The new hash key is parsed only for a fresh login; with oldLogin set,
                // loginHashKey stays empty and FillAuthTable receives an empty hash key.
                if (!oldLogin && !string.IsNullOrEmpty(result))
                {
                    try
                    {
                        XmlDocument xmlResult = new XmlDocument();
                        xmlResult.XmlResolver = null;
                        xmlResult.LoadXml(result);
                        XmlNode node = xmlResult.SelectSingleNode("/result");
                        if (node != null)
                            loginHashKey = node.Attributes["HashKeyCode"].GetTextSafe();
                    }
                    catch
                    {
                    }
                }

                // The CDriver table is created before FillAuthTable runs, because that method both
                // queries and inserts CDriver rows.
                CreateAuthTable();

                // The push token is passed in the slot that FillAuthTable names releaseNumber, and
                // loginHashKey becomes the stored psLoginHashKey.
                currentDriver = FillAuthTable(token, loginHashKey);
                // The static ps4ReleaseNumber receives the push token here, not a release number
                // from the reply.
                ps4ReleaseNumber = token;
                // Only a non-null driver is flagged as registered; FillAuthTable returns null when
                // the driver reply is empty or has no /data/Driver element.
                if (currentDriver != null)
                using (CSQL.LockDb())
                {
                    currentDriver.pbIsRegister = true;
                    CSQL.pDBLocked.Update(currentDriver);
                }

                // The caller receives the Ok code, the parsed key (empty for an old login) and the
                // driver, which may still be null.
                pRegisterEnd(resultCode, loginHashKey, currentDriver);

            }
            else
            {
                // On a failed registration currentDriver is still null, so the callback always
                // gets an empty key and no driver.
                pRegisterEnd(resultCode, "", currentDriver);
            }
        }




        /// <summary>Fills the authentication table.</summary>
        /// <param name="releaseNumber">The release number.</param>
        /// <param name="sSecureHashKey">The secure hash key.</param>
        /// <returns></returns>
        private static CDriver FillAuthTable(String releaseNumber, String sSecureHashKey)
        {
            // Asks the service for the driver described by the device info XML and either
            // refreshes the matching local CDriver row or creates a new one together with its OU
            // link and a configuration preference. Returns null when the reply is empty or lacks a
            // /data/Driver element.
            CDriver driver = null;
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Fill authentification table"));

            // get driver info
            String result = PIDevice.GetDriver(CreateDeviceInfos());
            // Only the empty string is treated as "no data"; any other reply is loaded as XML.
            if (result != "")
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(result);

                // create a driver object for authentificate
                XmlNode driverNode = xmlDoc.SelectSingleNode("/data/Driver");

                if (driverNode != null)
                {
                    //Check current driver
                    var id = 0;

                    // Int32.TryParse sets id to 0 when the ObjectId text is not a number, so a bad
                    // id looks up, or creates, a driver with server id 0.
                    Int32.TryParse(driverNode.Attributes["ObjectId"].InnerText, out id);
                    CDriver currentDriver = null;
                    using (CSQL.LockDb())
                    {
                        // An existing driver is matched only by its server object id, never by
                        // name or hash key.
                        currentDriver = CSQL.pDBLocked.Table<CDriver>().Where(d => d.pi4ServerOId == id).FirstOrDefault();
                    }

                    //Update user
                    if (currentDriver != null)
                    {
                        // Known driver: every profile field is refreshed from the reply, and the
                        // hash key passed in overwrites the stored one even when it is empty.
                        currentDriver.psName = driverNode.GetTextSafe("Name");
                        currentDriver.pi4ServerOId = id;
                        currentDriver.psEmail = driverNode.GetTextSafe("EMail");
                        currentDriver.psMobilePhoneNumber = driverNode.GetTextSafe("MobilePhoneNumber");
                        currentDriver.psReleaseNumber = driverNode.GetTextSafe("ReleaseNumber");
                        currentDriver.psIMEI = driverNode.GetTextSafe("IMEI");
                        currentDriver.psLoginHashKey = sSecureHashKey;
                        currentDriver.psAndroidDeviceNumber = driverNode.GetTextSafe("PushDeviceNumber");
                        // The driver's OU name comes from the Name1 child of the OU element inside
                        // the driver node; no COU row is touched on this path.
                        currentDriver.psOuName = driverNode.SelectSingleNode("OU").GetTextSafe("Name1");
                        currentDriver.pbIsHiddenDriver = driverNode.GetTextSafe("IsHiddenDriver") == "1";

                        using (CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Update(currentDriver);
                            // Looks up the preference row belonging to this driver and writes it
                            // back in the same lock as the driver update.
                            var currentCP = CSQL.pDBLocked.Table<CConfigPreference>().Where(c => c.piDriverId == currentDriver.pi4OId).FirstOrDefault();

                            if (currentCP != null)
                            {
                                currentCP.piDriverId = currentDriver.pi4OId;
                                CSQL.pDBLocked.Update(currentCP);
                            }
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB insert driver"));
                        }
                        // Returns the refreshed driver at once; the OU and preference creation
                        // further down applies only to drivers seen for the first time.
                        return currentDriver;
                    }
                    // do not know the driver activate
                    else
                    {
                        // Unknown driver: a new CDriver is filled with the same fields as the
                        // update path before any OU lookup.
                        driver = new CDriver();
                        driver.psName = driverNode.GetTextSafe("Name");
                        driver.pi4ServerOId = id;
                        driver.psEmail = driverNode.GetTextSafe("EMail");
                        driver.psMobilePhoneNumber = driverNode.GetTextSafe("MobilePhoneNumber");
                        driver.psReleaseNumber = driverNode.GetTextSafe("ReleaseNumber");
                        driver.psIMEI = driverNode.GetTextSafe("IMEI");
                        driver.psLoginHashKey = sSecureHashKey;
                        driver.psAndroidDeviceNumber = driverNode.GetTextSafe("PushDeviceNumber");
                        driver.psOuName = driverNode.SelectSingleNode("OU").GetTextSafe("Name1");
                        driver.pbIsHiddenDriver = driverNode.GetTextSafe("IsHiddenDriver") == "1";

                        // create and save ou
                        XmlNode ouNode = xmlDoc.SelectSingleNode("/data/Driver/OU");
                        // ouName1 stays empty when the reply has no OU element, in which case the
                        // driver is saved without an OU link.
                        var ouName1 = "";

                        if (ouNode != null)
                        {
                            COU ou = null;
                            ouName1 = ouNode.GetTextSafe("Name1");

                            // wenn noch nicht vorhanden ein Objekt in DB basteln und Speichern.
                            if (!string.IsNullOrEmpty(ouName1))
                            {
                                // The whole OU step runs under one lock; the inner lock taken
                                // before the insert nests inside it.
                                using (CSQL.LockDb())
                                {
                                    // The OU from the reply is inserted only when the COU table
                                    // does not exist yet. If the table exists but lacks this OU
                                    // name, no row is added and the lookup below finds nothing,
                                    // leaving the driver without an OU link.
                                    if (CSQL.pDBLocked.GetTableInfo("COU").Count == 0)
                                    {
                                        CSQL.pDBLocked.DropTable<COU>();
                                        CSQL.pDBLocked.CreateTable<COU>();

                                        ou = new COU();
                                        // Same conversion as in FillSettings: ObjectId with ToInt
                                        // and default 0, Name1 as text, the logo decoded from
                                        // Base64.
                                        ou.pi4ServerOId = ouNode.Attributes["ObjectId"].InnerText.ToInt(0);
                                        ou.psName = ouNode.GetTextSafe("Name1");
                                        ou.psImageLogo = Convert.FromBase64String(ouNode.GetTextSafe("ImageLogo"));

                                        using (CSQL.LockDb())
                                        {
                                            CSQL.pDBLocked.Insert(ou);
                                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert ou"));
                                        }
                                    }

                                    // The OU is looked up by name after the possible insert, so
                                    // both a newly inserted row and an older row with the same
                                    // name supply pi4OUOId.
                                    ou = CSQL.pDBLocked.Table<COU>().Where(o => o.psName == ouName1).FirstOrDefault();
                                    if (ou != null)
                                        driver.pi4OUOId = ou.pi4OId;
                                }
                            }
                        }

                        using (CSQL.LockDb())
                        {
                            // The driver is inserted first because its new pi4OId is needed as the
                            // key of the preference row created below.
                            CSQL.pDBLocked.Insert(driver);
                            //Insert default config preferences
                            var currentCP = CSQL.pDBLocked.Table<CConfigPreference>().Where(c => c.piDriverId == driver.pi4OId).FirstOrDefault();
                            // The default preference row is the one with driver id 0. Its
                            // pbAutoLogin value is carried over and the row is deleted, so only
                            // the first new driver inherits that default.
                            var currentDefaultCP = CSQL.pDBLocked.Table<CConfigPreference>().Where(c => c.piDriverId == 0 && c.piDriverId == 0).FirstOrDefault();
                            bool currentDefaultAutoLogin = false;
                            if (currentDefaultCP != null)
                            {
                                currentDefaultAutoLogin = currentDefaultCP.pbAutoLogin;
                                CSQL.pDBLocked.Delete(currentDefaultCP);
                            }

                            // A new preference row is inserted for the new driver regardless of
                            // the lookup above, with auto login taken from the default row (false
                            // if there was none).
                            currentCP = new CConfigPreference();
                            currentCP.pbAutoLogin = currentDefaultAutoLogin;
                            currentCP.piDriverId = driver.pi4OId;
                            // 180000 is the logging interval that UpdateConfigurationSetting later
                            // hands to a newly built CGeoTracking.
                            currentCP.pi4LoggingInterval = 180000;
                            CSQL.pDBLocked.Insert(currentCP);



                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB insert driver and create ConfigPreference object."));
                        }

                        // Returns the newly inserted driver, now carrying its database key and,
                        // when found, its OU link.
                        return driver;
                    }
                }
            }
            // Reached only when the reply is empty or has no driver element; driver is still null
            // here.
            return driver;
        }

        /// <summary>Creates the device infos.</summary>
        /// <returns></returns>
        private static XmlDocument CreateDeviceInfos()
        {
            // Builds the device description sent with the driver request: app version, database
            // version, Android version and device model inside a DeviceInfo element. The values
            // are inserted as raw text, so a value containing markup characters makes LoadXml
            // fail; the error is logged and an empty XmlDocument is returned instead.
            XmlDocument xmlDeviceInfos = new XmlDocument();
            StringBuilder result = new StringBuilder();
            result.Append("<DeviceInfo>");
            result.AppendFormat("<AppVersion>{0}</AppVersion>", PIApp.pVersionNumber);
            result.AppendFormat("<DBVersion>{0}</DBVersion>", PIApp.pDatabaseVersion);
            result.AppendFormat("<AndroidVersion>{0}</AndroidVersion>", PIDevice.AndroidBuildVersion());
            result.AppendFormat("<AndroidDevice>{0}</AndroidDevice>", Android.OS.Build.Model);
            result.Append("</DeviceInfo>");
            try
            {
                xmlDeviceInfos.LoadXml(result.ToString());
            }
            catch (Exception e)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Create DeviceInfo:" + e.StackTrace));
            }
            return xmlDeviceInfos;
        }

        /// <summary>Fills the master data.</summary>
        /// <param name="form">The form.</param>
        /// <param name="deviceToken">The device token.</param>
        /// <param name="releaseNumber">The release number.</param>
        /// <returns></returns>
        public static PIDevice.EResultCodes FillMasterData(PIForm form, String deviceToken, String releaseNumber)
        {
            // Settings are filled before the master data rebuild and their result code is ignored;
            // only the master data code reaches the caller. CreateAndFillTablesNew does not drop
            // the settings tables, so the rows written here survive the rebuild.
            GetMTCSettingsFromService(form, deviceToken);
            return GetMasterDataFromService(form, deviceToken, releaseNumber);
        }

        /// <summary>Fills the master data.</summary>
        /// <param name="form">The form.</param>
        /// <param name="deviceToken">The device token.</param>
        /// <param name="releaseNumber">The release number.</param>
        /// <returns></returns>
        public static PIDevice.EResultCodes UpdateMasterData(PIForm form, String deviceToken, String releaseNumber)
        {
            // Same order as FillMasterData, but both calls only store raw XML in Application
            // fields; only the master data result code is returned.
            UpdateMTCSettingsFromService(form, deviceToken);
            return UpdateMasterDataFromService(form, deviceToken, releaseNumber);
        }

        #region StorageMeans

        /// <summary>Fills the storage means.</summary>
        /// <returns></returns>
        public static PIDevice.EResultCodes FillStorageMeans(string releaseNumber)
        {
            // Fetches the storage means and inserts them on an Ok result. Nothing is deleted first
            // here; the CStorageMean table is emptied only by DeleteDatabase.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Get storage means from service"));
            // get stoargeMeans
            String result = PIDevice.GetStorageMeans();
            PIDevice.EResultCodes resultCode = PIDevice.GetReturnCode(result);

            if (resultCode == PIDevice.EResultCodes.Ok)
            {
                CreateAndFillStorageMeans(result);
            }

            return resultCode;
        }

        /// <summary>Creates the and fills storage means.</summary>
        /// <param name="result">The result.</param>
        private static void CreateAndFillStorageMeans(string result)
        {
            // Walks StoragemeansCodes, then MasterDataTypeStoragemeans, takes the first child
            // element found there and reads its language children; each HICode below a language
            // yields one CStorageMean row. First() throws InvalidOperationException when that path
            // contains no element.
            List<CStorageMean> cStoeageMeans = new List<CStorageMean>();
            var resultXml = XElement.Parse(result);

            //Get all language nodes
            foreach (XElement language in resultXml.Elements("StoragemeansCodes").SelectMany(md => md.Elements("MasterDataTypeStoragemeans"), (md, general) => general).Elements().ToList().First().Elements("language"))
            {
                // Every language element must carry a lang attribute; Attribute returns null for a
                // missing one and .Value then throws.
                String lang = language.Attribute("lang").Value;

                foreach (XElement hiCode in language.Elements("HICode"))
                {
                    // Each HICode needs CodeKey, NameValue and IsChangeable attributes for the
                    // same reason.
                    cStoeageMeans.Add(CreateStorageMeans(lang, hiCode.Attribute("CodeKey").Value, hiCode.Attribute("NameValue").Value, hiCode.Attribute("IsChangeable").Value));
                }
            }

            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.InsertAll(cStoeageMeans, true);
            }
        }

        /// <summary>Creates the storage means.</summary>
        /// <param name="lang">The lang.</param>
        /// <param name="Code">The code.</param>
        /// <param name="Text">The text.</param>
        /// <returns></returns>
        private static CStorageMean CreateStorageMeans(string lang, string Code, string Text, string psIsChangeable)
        {
            // pbIsChangeable is true only for the text "true" in any letter case, so "1" or "yes"
            // count as false.
            return new CStorageMean
            {
                psLanguage = lang,
                psCode = Code,
                psCodeText = Text,
                pbIsChangeable = psIsChangeable.ToLower() == "true"
            };
        }
        #endregion

        #region HandlingInstruction

        /// <summary>Fills the handling instructions.</summary>
        /// <returns></returns>
        /// <param name="releaseNumber">The release number.</param>
        public static PIDevice.EResultCodes FillHandlingInstructions(String releaseNumber)
        {
            // Fetches the handling instruction codes and, on an Ok result, stores them through
            // CreateAndFillHInstructions; nothing is deleted before the insert.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Get Master data from service"));
            // get MasterData
            String result = PIDevice.GetHandlingInstructions();
            PIDevice.EResultCodes resultCode = PIDevice.GetReturnCode(result);

            if (resultCode == PIDevice.EResultCodes.Ok)
            {
                CreateAndFillHInstructions(result);
            }

            return resultCode;
        }

        /// <summary>Fills the handling instructions.</summary>
        /// <returns></returns>
        public static PIDevice.EResultCodes FillHandlingInstructionsPics()
        {
            // Downloads only the pictures still missing locally: collects the ids of English
            // handling instructions marked as having a picture, removes those already stored in
            // CHIImage, requests the rest and inserts them.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Get Handling Instruction Pics from Service data from service"));
            // get MasterData

            // check Datenbank welche HI-Pics schon gespeichert sind.
            List<int> hiCodes = new List<int>();
            using (CSQL.LockDb())
            {
                // Only rows with language "en" count; CreateAndFillHInstructions stores English
                // codes only when the reply contains English, so a reply without English yields no
                // ids here.
                hiCodes = (from r in CSQL.pDBLocked.Table<CHandlingInstruction>().ToList()
                           where r.pbHasPicture && r.psLanguage == "en"
                           select r.pi4HIOId).ToList();

                List<CHIImage> iconImages = new List<CHIImage>();

                // The CHIImage table is created on first use and kept afterwards, so pictures are
                // stored across calls.
                if (CSQL.pDBLocked.GetTableInfo("CHIImage").Count == 0)
                {
                    CSQL.pDBLocked.CreateTable<CHIImage>();
                }

                iconImages = CSQL.pDBLocked.Table<CHIImage>().ToList();
                if (iconImages != null && iconImages.Count > 0)
                {
                    // bereits gespeicherte icons eliminieren.
                    foreach (CHIImage hiImage in iconImages)
                    {
                        // Example: ids 5, 7 and 9 have pictures and CHIImage already holds id 7,
                        // so the list sent to the service becomes 5 and 9.
                        if (hiCodes.Contains(hiImage.pi4HandlingInstructionsOId))
                            hiCodes.Remove(hiImage.pi4HandlingInstructionsOId);
                    }
                }
            }

            PIDevice.EResultCodes resultCode = (PIDevice.EResultCodes)(-1);
            // nur wenn noch nicht alle vorhandenen HIs in der Datenbank vorhanden sind wird der Icon-Service aufgerufen.
            if (hiCodes != null)
            {
                // The remaining ids go to the service in one request; an Ok reply is decoded and
                // inserted.
                String result = PIDevice.GetHandlingInstructionsPics(hiCodes);
                resultCode = PIDevice.GetReturnCode(result);
                if (resultCode == PIDevice.EResultCodes.Ok)
                {
                    CreateAndFillHInstructionPics(result);
                }
            }
            else
            {
                // reaching here means hi icon pics exists in local DB and no need to download.
                resultCode = PIDevice.EResultCodes.Ok;
            }

            return resultCode;
        }

        /// <summary>Creates the hI pic.</summary>
        /// <param name="oid">The oid.</param>
        /// <param name="image">The image.</param>
        /// <param name="mimeType">Type of the MIME.</param>
        /// <returns></returns>
        private static CHIImage CreateHInstructionsPic(int oid, byte[] image, string mimeType)
        {
            // Builds one picture row from the handling instruction id, the decoded bytes and the
            // MIME type.
            return new CHIImage { pi4HandlingInstructionsOId = oid, paIcon = image, MimeType = mimeType };
        }

        /// <summary>Creates the and fills handling instruction pics.</summary>
        /// <param name="result">The result.</param>
        private static void CreateAndFillHInstructionPics(string result)
        {
            // Each child element of a HandlingInstructionPics element holds one picture: the
            // element text is Base64 image data and the attributes give the handling instruction
            // id and MIME type.
            List<CHIImage> handlingInstructionsPics = new List<CHIImage>();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create and fill handling instruction pics"));
            var resultXml = XElement.Parse(result);
            // Takes the children of every HandlingInstructionPics element directly under the
            // reply's root; ToList returns an empty list rather than null when there are none.
            List<XElement> tempHIPics = resultXml.Elements("HandlingInstructionPics").Select(md => md).Elements().ToList();
            if (tempHIPics != null)
            {
                foreach (XElement hiPic in tempHIPics)
                {
                    // Convert.FromBase64String throws FormatException on text that is not valid
                    // Base64, which aborts the whole batch before anything is inserted.
                    byte[] imageBytes = Convert.FromBase64String(hiPic.Value);
                    // HICodeOId is converted with ToInt using -1 as the default; the attribute
                    // must exist.
                    handlingInstructionsPics.Add(CreateHInstructionsPic(hiPic.Attribute("HICodeOId").Value.ToInt(-1), imageBytes, hiPic.Attribute("MimeType").Value));
                }
            }

            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.InsertAll(handlingInstructionsPics, true);
            }
        }

        /// <summary>Creates the hand instruction.</summary>
        /// <param name="lang">The lang.</param>
        /// <param name="Code">The code.</param>
        /// <param name="Text">The text.</param>
        /// <returns></returns>
        private static CHandlingInstruction CreateHandlingInstruction(string lang, string Code, string Text, string iconname = null, int oid = -1, bool hasPicture = false)
        {
            // Codes without an OId or HasPicture value keep the defaults: no icon name, id -1 and
            // no picture, so FillHandlingInstructionsPics never requests a picture for them.
            return new CHandlingInstruction
            {
                psLanguage = lang,
                psCode = Code,
                psCodeText = Text,
                psIconName = iconname,
                pbHasPicture = hasPicture,
                pi4HIOId = oid
            };
        }

        /// <summary>Creates the definition language table.</summary>
        public static void CreateDefLanguageTable()
        {
            // Makes sure the CDefLanguage table exists and is empty, then refills it from the
            // embedded resource languages.txt.
            using (CSQL.LockDb())
            {
                if (CSQL.pDBLocked.GetTableInfo("CDefLanguage").Count == 0)
                {
                    CSQL.pDBLocked.CreateTable<CDefLanguage>();
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Table DefLangauge created"));
                }
                else
                {
                    // Existing rows are deleted so that reloading the same file does not duplicate
                    // the language entries.
                    if (CSQL.pDBLocked.Table<CDefLanguage>().Count() > 0)
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB DefLanguage >0 Delete all rows"));
                        //also wenn schon über den FallbackLogin die languages.txt eingeziehen wurde, dann einfach die Zeilen löschen.
                        CSQL.pDBLocked.DeleteAll<CDefLanguage>();
                    }
                }
            }

            List<CDefLanguage> lInsertLanguages = new List<CDefLanguage>();

            // so bekommen wir den Textfile aus unseren eigenen Resourcen. diese sind genauso geclustert wie die language.txt eingabe fürs Statuscode-System
            using (Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("DalsaTor.Resources.languages.txt"))
            using (StreamReader reader = new StreamReader(stream))
            {
                // The resource is read line by line and blank lines are skipped.
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    if (!string.IsNullOrWhiteSpace(line))
                    {
                        // Each line is split on ':' into id, language and image resource id; for
                        // example the line "7:fr:flag_fr" gives id 7, language "fr" and image
                        // resource "flag_fr". A line with fewer than two colons throws
                        // IndexOutOfRangeException, and any parts after the third are ignored.
                        string[] sIdCountryImrcsId = line.Split(':');
                        lInsertLanguages.Add(new CDefLanguage
                        {
                            piLanguageId = sIdCountryImrcsId[0].ToInt(-1),
                            psLanguage = sIdCountryImrcsId[1],
                            psImageResId = sIdCountryImrcsId[2]
                        });
                    }
                }
            }

            // Language in Database aufnehmen
            using (CSQL.LockDb())
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert DefLangauge"));
                try
                {
                    // Insert errors are caught and logged with their stack trace, so a failed
                    // language insert does not stop the caller.
                    CSQL.pDBLocked.InsertAll(lInsertLanguages, true);
                }
                catch (Exception ex)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "DB Insert DefLangauge Exception:" + ex.StackTrace));
                }
            }
        }
        #endregion

        /// <summary>Creates the and fills handling intstructions.</summary>
        /// <param name="result">The result.</param>
        private static void CreateAndFillHInstructions(string result)
        {
            // Stores handling instruction codes for one language only: English when the reply
            // contains it, otherwise the first language element.
            List<CHandlingInstruction> lHandInstructions = new List<CHandlingInstruction>();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create and fill handling instructions"));
            // Parsing throws on malformed XML before anything is inserted.
            var resultXml = XElement.Parse(result);
            //Get all language nodes
            var hiCodeSection = resultXml.Elements("HandlingInstructionCodes").SelectMany(md => md.Elements("MasterDataTypeHICodes"), (md, general) => general).Elements().ToList().First();
            // The language section is the first child element under
            // HandlingInstructionCodes/MasterDataTypeHICodes. For example, languages de and en
            // give only en rows, while de and fr give only de rows.
            if (hiCodeSection.Elements().Any(a => a.Attribute("lang").Value.Equals("en")))
            {
                foreach (XElement language in hiCodeSection.Elements("language"))
                {
                    string lang = language.Attribute("lang").Value;
                    if (lang.Equals("en"))
                    {
                        //Get all HICodes
                        foreach (XElement hiCode in language.Elements("HICode"))
                        {

                            // A code with non-empty OId and HasPicture attributes keeps its server
                            // id, and HasPicture "yes" in any letter case marks it as having a
                            // picture; these ids later drive the picture download.
                            if (hiCode.Attribute("OId") != null && !string.IsNullOrEmpty(hiCode.Attribute("OId").Value) && hiCode.Attribute("HasPicture") != null && !string.IsNullOrEmpty(hiCode.Attribute("HasPicture").Value))
                            {
                                lHandInstructions.Add(CreateHandlingInstruction(lang, hiCode.Attribute("CodeKey").Value, hiCode.Attribute("NameValue").Value, null, hiCode.Attribute("OId").Value.ToInt(-1), hiCode.Attribute("HasPicture").Value.ToLower() == "yes"));
                            }
                            else
                            {
                                lHandInstructions.Add(CreateHandlingInstruction(lang, hiCode.Attribute("CodeKey").Value, hiCode.Attribute("NameValue").Value, null));

                            }
                        }
                    }
                }
            }
            else
            {
                // Fallback without English: only the first language element is stored, under its
                // own language code.
                XElement language = hiCodeSection.Elements("language").FirstOrDefault();
                string lang = language.Attribute("lang").Value;
                //Get all HICodes
                foreach (XElement hiCode in language.Elements("HICode"))
                {
                    if (hiCode.Attribute("OId") != null && !string.IsNullOrEmpty(hiCode.Attribute("OId").Value) && hiCode.Attribute("HasPicture") != null && !string.IsNullOrEmpty(hiCode.Attribute("HasPicture").Value))
                    {
                        lHandInstructions.Add(CreateHandlingInstruction(lang, hiCode.Attribute("CodeKey").Value, hiCode.Attribute("NameValue").Value, null, hiCode.Attribute("OId").Value.ToInt(-1), hiCode.Attribute("HasPicture").Value.ToLower() == "yes"));
                    }
                    else
                    {
                        lHandInstructions.Add(CreateHandlingInstruction(lang, hiCode.Attribute("CodeKey").Value, hiCode.Attribute("NameValue").Value, null));

                    }
                }
            }

            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.InsertAll(lHandInstructions, true);
                // The whole list is inserted at once and the finish is written to the console.
                Console.WriteLine("Thread insert handlinginstructions is finished");
            }
        }

        #region Status

        /// <summary>Creates the status code.</summary>
        /// <param name="language">The language.</param>
        /// <param name="statusCode">The status code.</param>
        /// <param name="shortValue">The short value.</param>
        /// <param name="longValue">The long value.</param>
        /// <param name="statusType">Type of the status.</param>
        private static void CreateStatusCode(string language, string statusCode, string longValue, string shortValue, CStatusCode.EStatusType statusType, string category, int orderseq, bool isTree = false, string dependStatusCode = null)
        {
            // Inserts one CStatusCode row per call under its own lock; action None and an
            // invisible comment field are fixed for every code created here.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create status code"));
            bool pbExtraMessageValue = false;
            // Only a customer status whose code converts to 1070 gets the extra message flag;
            // every other code and type gets false.
            if (statusType == CStatusCode.EStatusType.CustomerStatus && statusCode.ToInt(-1) == 1070)
                pbExtraMessageValue = true;

            using (CSQL.LockDb())
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert status code"));
                CSQL.pDBLocked.Insert(
                    new CStatusCode
                    {
                        ps4StatusCode = statusCode,
                        psDescription = longValue,
                        peAction = CStatusCode.EAction.None,
                        pbExtaMessageValue = pbExtraMessageValue,
                        peCommentField = CStatusCode.ECommentField.Invisible,
                        psSpecialMeaning = category,
                        psAbbreviation = shortValue,
                        peStatusType = statusType,
                        pi4Orderseq = orderseq,
                        psLanguage = language,
                        pbIsTree = isTree,
                        psDepStatusCode = dependStatusCode
                    }
               );
            }
        }

        #endregion

        /// <summary>Creates the and fills tables.</summary>
        /// <param name="form">The form.</param>
        /// <param name="sMasterData">The s master data.</param>

        public static void CreateAndFillTablesNew(PIForm form, string sMasterData)
        {
            // Rebuilds the master data tables from the reply: drops and recreates them, inserts
            // one CMainData row, stores status codes by type, adds fallback special codes, builds
            // status code rules, replaces app versions, writes config entries and reloads the
            // language table. The languages list gathers the languages of StatusCodePackage
            // entries only and is used for the fallback codes.
            List<string> languages = new List<string>();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create and fill tables"));
                // Drop first, then create, so every table listed in DeleteDatabase starts empty
                // before any row is inserted.
                DeleteDatabase();
                CreateTables();


                //! Neue Version des Masterdatasatzes braucht Sourcecodeänderungen
                //! In der aktuellen Version_1.0.681 ist:
                //!   neuen Datensatz anlegen, Datenbank löschen und i neu anlegen
                CMainData mainData = new CMainData();
                // One CMainData row of type Normal is written each time the master data is
                // rebuilt.
                mainData.peMainDataType = CMainData.EMainDataType.Normal;


                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Insert(mainData);
                }

                // XElement.Parse runs after the tables were dropped, so a malformed reply leaves
                // the master tables empty.
                XElement result = XElement.Parse(sMasterData);

                // Every statuscodes element inside every settings element of the reply is
                // processed in turn.
                foreach (XElement setting in result.Elements("settings").SelectMany(md => md.Elements("statuscodes"), (md, general) => general).ToList())
                {
                    foreach (XElement sCode in setting.Elements("statuscode"))
                    {
                        // Each statuscode is checked against five type names one after another; a
                        // type matching none of them is skipped without any error.
                        if (sCode.Attribute("type").Value == "StatusCodePackage")
                        {
                            foreach (XElement language in sCode.Element("languages").Elements("language"))
                            {
                                string lang = language.Attribute("lang").Value;
                                //! [Languages mit einbinden]                                
                                if (languages.Contains(lang) == false)
                                    languages.Add(lang);

                                // Every code element of a package language becomes a position
                                // status code.
                                foreach (XElement child in language.Elements("code"))
                                {
                                    // Key -1 is the selection placeholder: its long and short
                                    // texts become "- " + PleaseSelect + " -", taken from the
                                    // app's current resources rather than the row's language.
                                    if (child.Attribute("key").Value.ToInt(0) == -1)
                                    {
                                        CreateStatusCode(lang, child.Attribute("key").Value, "- " + GetRes("PleaseSelect") + " -", "- " + GetRes("PleaseSelect") + " -", CStatusCode.EStatusType.PositionStatus, child.Attribute("special").Value, child.Attribute("orderseq").Value.ToInt(0));
                                    }
                                    else
                                    {
                                        bool isTree = false;
                                        string papaKid = "";

                                        // A code is a tree node only when IsTree is "1"; PapaKid
                                        // becomes the dependent status code, or an empty string
                                        // when the attribute is missing.
                                        isTree = child.Attribute("IsTree") != null && child.Attribute("IsTree").Value == "1";
                                        papaKid = child.Attribute("PapaKid") != null ? child.Attribute("PapaKid").Value : "";
                                        CreateStatusCode(lang, child.Attribute("key").Value, child.Attribute("longvalue").Value, child.Attribute("shortvalue").Value, CStatusCode.EStatusType.PositionStatus, child.Attribute("special").Value, child.Attribute("orderseq").Value.ToInt(0), isTree, papaKid);
                                    }
                                }
                            }
                        }
                        // Customer message codes are stored as CustomerStatus, with the same -1
                        // placeholder rule but no tree data.
                        if (sCode.Attribute("type").Value == "StatusCodeCustomerMessage")
                        {
                            foreach (XElement language in sCode.Element("languages").Elements("language"))
                            {
                                string lang = language.Attribute("lang").Value;

                                foreach (XElement code in language.Elements("code"))
                                {
                                    if (code.Attribute("key").Value.ToInt(0) == -1)
                                    {
                                        CreateStatusCode(lang, code.Attribute("key").Value, "- " + GetRes("PleaseSelect") + " -", "- " + GetRes("PleaseSelect") + " -", CStatusCode.EStatusType.CustomerStatus, code.Attribute("special").Value, code.Attribute("orderseq").Value.ToInt(0));
                                    }
                                    else
                                    {
                                        CreateStatusCode(lang, code.Attribute("key").Value, code.Attribute("longvalue").Value, code.Attribute("shortvalue").Value, CStatusCode.EStatusType.CustomerStatus, code.Attribute("special").Value, code.Attribute("orderseq").Value.ToInt(0));
                                    }
                                }
                            }
                        }

                        // Message codes become CPredefinedMessage rows, collected per language and
                        // inserted per language. Key 300 is created with the last constructor
                        // argument true, key -1 gets the placeholder text, and every other key
                        // keeps its longvalue with false.
                        if (sCode.Attribute("type").Value == "StatusCodeMessages")
                        {
                            foreach (XElement language in sCode.Element("languages").Elements("language"))
                            {
                                string lang = language.Attribute("lang").Value;
                                List<CPredefinedMessage> messages = new List<CPredefinedMessage>();

                                foreach (XElement code in language.Elements("code"))
                                {
                                    if (code.Attribute("key").Value.ToInt(0) == 300)
                                    {
                                        messages.Add(new CPredefinedMessage(lang, code.Attribute("key").Value.ToInt(0), code.Attribute("longvalue").Value, true));
                                    }
                                    else if (code.Attribute("key").Value.ToInt(0) == -1)
                                    {
                                        messages.Add(new CPredefinedMessage(lang, code.Attribute("key").Value.ToInt(0), "- " + GetRes("PleaseSelect") + " -", false));
                                    }
                                    else
                                    {
                                        messages.Add(new CPredefinedMessage(lang, code.Attribute("key").Value.ToInt(0), code.Attribute("longvalue").Value, false));
                                    }
                                }

                                using (CSQL.LockDb())
                                {
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert predefined message"));
                                    CSQL.pDBLocked.InsertAll(messages, true);
                                }
                            }
                        }

                        // Storage means codes are stored as status codes of type Reason.
                        if (sCode.Attribute("type").Value == "StatusCodeStorageMeans")
                        {
                            foreach (XElement language in sCode.Element("languages").Elements("language"))
                            {
                                string lang = language.Attribute("lang").Value;

                                foreach (XElement code in language.Elements("code"))
                                {
                                    if (code.Attribute("key").Value.ToInt(0) == -1)
                                    {
                                        CreateStatusCode(lang, code.Attribute("key").Value, "- " + GetRes("PleaseSelect") + " -", "- " + GetRes("PleaseSelect") + " -", CStatusCode.EStatusType.Reason, code.Attribute("special").Value, code.Attribute("orderseq").Value.ToInt(0));
                                    }
                                    else
                                    {
                                        CreateStatusCode(lang, code.Attribute("key").Value, code.Attribute("longvalue").Value, code.Attribute("shortvalue").Value, CStatusCode.EStatusType.Reason, code.Attribute("special").Value, code.Attribute("orderseq").Value.ToInt(0));
                                    }
                                }
                            }
                        }

                        // Order codes are stored as OrderStatus and, like package codes, may carry
                        // IsTree and PapaKid.
                        if (sCode.Attribute("type").Value == "StatusCodeOrder")
                        {
                            foreach (XElement language in sCode.Element("languages").Elements("language"))
                            {
                                string lang = language.Attribute("lang").Value;

                                foreach (XElement code in language.Elements("code"))
                                {
                                    if (code.Attribute("key").Value.ToInt(0) == -1)
                                    {
                                        CreateStatusCode(lang, code.Attribute("key").Value, "- " + GetRes("PleaseSelect") + " -", "- " + GetRes("PleaseSelect") + " -", CStatusCode.EStatusType.OrderStatus, code.Attribute("special").Value, code.Attribute("orderseq").Value.ToInt(0));
                                    }
                                    else
                                    {
                                        bool isTree = false;
                                        string papaKid = "";

                                        isTree = code.Attribute("IsTree") != null && code.Attribute("IsTree").Value == "1";
                                        papaKid = code.Attribute("PapaKid") != null ? code.Attribute("PapaKid").Value : "";

                                        CreateStatusCode(lang, code.Attribute("key").Value, code.Attribute("longvalue").Value, code.Attribute("shortvalue").Value, CStatusCode.EStatusType.OrderStatus, code.Attribute("special").Value, code.Attribute("orderseq").Value.ToInt(0), isTree, papaKid);
                                    }

                                }
                            }
                        }
                    }
                }

                // These four special meanings must each exist; any one missing from the reply is
                // created below for every collected language.
                CStatusCode missingCode = null;
                CStatusCode overcountCode = null;
                CStatusCode unknownCode = null;
                CStatusCode notScannedCode = null;

                using (CSQL.LockDb())
                {
                    // Each lookup searches all languages, so a special meaning present in only one
                    // language stops the fallback rows for every other language too.
                    missingCode = CSQL.pDBLocked.Table<CStatusCode>().Where(s => s.psSpecialMeaning == "Missing").FirstOrDefault();
                    overcountCode = CSQL.pDBLocked.Table<CStatusCode>().Where(s => s.psSpecialMeaning == "Overcount").FirstOrDefault();
                    unknownCode = CSQL.pDBLocked.Table<CStatusCode>().Where(s => s.psSpecialMeaning == "OtherOrder").FirstOrDefault();
                    notScannedCode = CSQL.pDBLocked.Table<CStatusCode>().Where(s => s.psSpecialMeaning == "NotScanned").FirstOrDefault();
                }

                // Fallback "Missing" code 097 uses localized resource texts per language and
                // orderseq 9997; with no package languages collected, no fallback row is written
                // at all.
                if (missingCode == null)
                {
                    foreach (string language in languages)
                    {
                        CreateStatusCode(language, "097", PIResourceStrings.GetStringResForLanguage("StatusCodePositon_5", language), PIResourceStrings.GetStringResForLanguage("StatusCodePositonShort_5", language), CStatusCode.EStatusType.PositionStatus, "Missing", 9997);
                    }
                }
                if (overcountCode == null)
                {
                    foreach (string language in languages)
                    {
                        // Fallback "Overcount" code 098 with orderseq 9998, added only when the
                        // reply had no code with that meaning.
                        CreateStatusCode(language, "098", PIResourceStrings.GetStringResForLanguage("StatusCodePositon_20", language), PIResourceStrings.GetStringResForLanguage("StatusCodePositonShort_20", language), CStatusCode.EStatusType.PositionStatus, "Overcount", 9998);
                    }
                }
                if (unknownCode == null)
                {
                    foreach (string language in languages)
                    {
                        // Fallback "OtherOrder" code 099 with orderseq 9999.
                        CreateStatusCode(language, "099", PIResourceStrings.GetStringResForLanguage("StatusCodePositon_21", language), PIResourceStrings.GetStringResForLanguage("StatusCodePositonShort_21", language), CStatusCode.EStatusType.PositionStatus, "OtherOrder", 9999);
                    }
                }
                if (notScannedCode == null)
                {
                    foreach (string language in languages)
                    {
                        // Fallback "NotScanned" code "xxx" with orderseq 10000; the same resource
                        // supplies both its long and short text.
                        CreateStatusCode(language, "xxx", PIResourceStrings.GetStringResForLanguage("StatusCodePositon_xxx", language), PIResourceStrings.GetStringResForLanguage("StatusCodePositon_xxx", language), CStatusCode.EStatusType.PositionStatus, "NotScanned", 10000);
                    }
                }

                // CStatucCodeRules aufbauen
                List<CStatusCodeRule> lStatusRules = new List<CStatusCodeRule>();

                // Statuscode-Rules einfügen
                foreach (XElement sRules in result.Elements("settings").SelectMany(md => md.Elements("StatusCodeRules"), (md, rules) => rules).Elements("StatusCodeRule"))
                {
                    // Each StatusCodeRule element inside settings/StatusCodeRules becomes one rule
                    // row.
                    CStatusCodeRule scRule = new CStatusCodeRule();

                    // The IsShpStatusPropagationRule attribute is required; "1" marks a
                    // propagation rule and anything else does not.
                    scRule.pbIsShpStatusPropagationRule = sRules.Attribute("IsShpStatusPropagationRule").Value == "1";

                    var sNode = sRules.Element("RuleType");
                    // The RuleType number is stored twice, as an integer and cast to the ECheck
                    // enum.
                    scRule.pi4RuleType = sNode.Value.ToInt(0);
                    scRule.peECheckType = (CStatusCodeRule.ECheck)sNode.Value.ToInt(0);

                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    var asNode = sRules.Element("AvailableShpStatusCode");
                    // Each StatusCode child adds its Code followed by a comma, and the last comma
                    // is cut off below. For example, codes 10 and 20 build "10,20," and are stored
                    // as "10,20". At least one StatusCode child is required, since an empty
                    // builder gives Substring a negative length and it throws
                    // ArgumentOutOfRangeException.
                    foreach (XElement child in asNode.Elements("StatusCode"))
                    {
                        sb.Append(child.Attribute("Code").Value + ",");
                    }
                    string availableCodes = sb.ToString().Substring(0, sb.ToString().Length - 1);
                    scRule.psAvailableShpStatusCodes = availableCodes;

                    var puNode = sRules.Element("PUStatusCode");
                    string puCodes = "";
                    // A PUStatusCode element without child elements is stored as "-1"; otherwise
                    // its codes are joined with commas the same way as above.
                    if (!puNode.HasElements)
                        puCodes = "-1";
                    else
                    {
                        StringBuilder sbpu = new StringBuilder();
                        foreach (XElement child in puNode.Elements("StatusCode"))
                        {
                            sbpu.Append(child.Attribute("Code").Value + ",");
                        }
                        puCodes = sbpu.ToString().Substring(0, sbpu.ToString().Length - 1);
                    }
                    scRule.psPuStatusCodes = puCodes;

                    // The default shipment status code is the Code attribute of the StatusCode
                    // child of DefaultShpStatusCode; both elements are required.
                    var defaultStatusCodeNode = sRules.Element("DefaultShpStatusCode").Element("StatusCode");
                    scRule.ps4DefaultStatusCode = defaultStatusCodeNode.Attribute("Code").Value;

                    var shipmentTypeNode = sRules.Element("ShipmentTypeStatusCode");

                    // An empty ShipmentTypeStatusCode element means the rule applies to both
                    // shipment kinds.
                    if (shipmentTypeNode.Value == "")
                    {
                        scRule.peEType = CStatusCodeRule.EType.Both;
                    }
                    else
                    {
                        if (shipmentTypeNode.Value.ToInt(0) == 1)
                            scRule.peEType = CStatusCodeRule.EType.Pickup;
                        if (shipmentTypeNode.Value.ToInt(0) == 2)
                            scRule.peEType = CStatusCodeRule.EType.Shipment;
                        else
                            scRule.peEType = (CStatusCodeRule.EType)shipmentTypeNode.Value.ToInt(0);
                    }

                    // Rules are collected in a list and inserted together after the loop.
                    lStatusRules.Add(scRule);

                }

                using (CSQL.LockDb())
                {
                    // All rules are written in one InsertAll under a single lock.
                    CSQL.pDBLocked.InsertAll(lStatusRules, true);
                }


                // delete old app version entries
                try
                {
                    // CAppVersion is not among the tables DeleteDatabase drops, so its old rows
                    // are deleted here instead, provided the table exists.
                    using (CSQL.LockDb())
                    {
                        if (CSQL.pDBLocked.GetTableInfo("CAppVersion").Count != 0)
                            CSQL.pDBLocked.DeleteAll<CAppVersion>();
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                // Each AppVersion element under an AppVersions element becomes one row.
                // ToBeInstalled is true only for "true" in any letter case, DBVersion is converted
                // with ToInt using default 0, ReleaseDate is stored as raw text, and a
                // ReleaseNotes child element is required.
                foreach (XElement versions in result.Elements("AppVersions").SelectMany(md => md.Elements("AppVersion"), (md, versions) => versions).ToList())
                {
                    CAppVersion appVersion = new CAppVersion();
                    appVersion.ToBeInstalled = versions.Attribute("ToBeInstalled").Value.ToLower() == "true";
                    appVersion.pi4DBVersion = versions.Attribute("DBVersion").Value.ToInt(0);
                    appVersion.psAppVersion = versions.Attribute("AppVersion").Value;
                    appVersion.ptReleaseDate = versions.Attribute("ReleaseDate").Value;
                    appVersion.psDownloadLink = versions.Attribute("DownloadLink").Value;
                    appVersion.psReleaseNotes = versions.Element("ReleaseNotes").Value;

                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Insert(appVersion);
                    }
                }

                // Collects every setting element under settings/advanced across all settings
                // elements of the reply.
                IEnumerable<XElement> configs = result.Elements("settings").SelectMany(md => md.Elements("advanced"), (md, advanced) => new { md, advanced }).SelectMany(a => a.advanced.Elements("setting"), (a, settings) => settings);
                List<CConfigEntry> lInsertConfigEntries = new List<CConfigEntry>();

                foreach (XElement setting in configs)
                {
                    // Only the keys "loglevel" and "orderlayerview" are turned into config
                    // entries; any other advanced setting is ignored.
                    if (setting.Attribute("key").Value == "loglevel")
                    {
                        lInsertConfigEntries.Add(new CConfigEntry { psKey = "LogDebugLevel", psValue = setting.Attribute("value").Value });
                    }
                    else if (setting.Attribute("key").Value == "orderlayerview")
                    {
                        string value = "";
                        // The view mode text is mapped to a digit: StatusAndOrder gives "1",
                        // Status "2" and Order "3". Any other text still produces a ViewActive
                        // entry, with an empty value.
                        switch (setting.Attribute("value").Value)
                        {
                            case "StatusAndOrder":
                                value = "1";
                                break;
                            case "Status":
                                value = "2";
                                break;
                            case "Order":
                                value = "3";
                                break;
                        }

                        lInsertConfigEntries.Add(new CConfigEntry { psKey = "ViewActive", psValue = value, pbClientSetting = false });
                    }
                }

                // Fixed defaults are appended after the values taken from the reply and are
                // inserted together with them.
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "VolumeBeep", psValue = "1" });
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "AllowedBarcodes", psValue = "0x2" });
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "LogLevel", psValue = "0x7FFFFFFF" });
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "LogDBLimit", psValue = "10" }); // Max Anzah der gespeicherten Log-Saätze
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "GeoLocationSendTimeSek", psValue = "180" }); // alle 180 sek wird geschaut ob ungetxte geo-lokations im system sind
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "WaitTimeStatusCode", psValue = "1050" });
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "WaitTimeStatusCodeEnd", psValue = "1060" });
                //Insert DB Version to disable older Android App Versions
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "DBVersion", psValue = "29", pbClientSetting = false });
                // The status code and predefined message caches are cleared after those tables
                // were refilled above.
                CStatusCode.ClearCache();
                CPredefinedMessage.ClearCache();


                // Further fixed client checks and view defaults follow; all are marked
                // pbClientSetting false.
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "ChkSignature", psValue = "1", pbClientSetting = false });
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "ChkSignatory", psValue = "0", pbClientSetting = false });
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "ChkShipmentStatus", psValue = "1", pbClientSetting = false });
                //Add Settings for GARRALIA-1.2.0
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "ChkDamagePattern", psValue = "0", pbClientSetting = false });
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "ChkStatusClosedAllowed", psValue = "1", pbClientSetting = false });
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "ChkShowLoadingPackageView", psValue = "1", pbClientSetting = false });
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "ChkConfigSaveGeoCoords", psValue = "1", pbClientSetting = false });
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "OrderDefaultState", psValue = "1", pbClientSetting = false }); // Default expanded
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "ScanDetailDefaultState", psValue = "1", pbClientSetting = false });
                lInsertConfigEntries.Add(new CConfigEntry { psKey = "AppMode", psValue = "tx", pbClientSetting = false }); // tx, tr und rel

                using (CSQL.LockDb())
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB insert config entries"));
                    // Every config entry is inserted in one InsertAll under a single lock.
                    CSQL.pDBLocked.InsertAll(lInsertConfigEntries, true);
                }

                // A loaded configuration is refreshed so the new entries take effect; if none is
                // loaded yet, nothing is refreshed.
                if (CConfig.pCurrent != null)
                {
                    CConfig.pCurrent.RefreshConfig();
                }

                // Language ggf Sprache anlegen.
                CreateDefLanguageTable();
        }

        /// <summary>Gets the resource from dict.</summary>
        /// <param name="id">The identifier.</param>
        /// <param name="section">The section.</param>
        /// <returns></returns>
        public static string GetResourceFromDict(int id, string section)
        {
            // Builds the resource key from section and id, with -1 mapped to id 0. For example,
            // ("Status", 5) looks up "Status5" and ("Status", -1) looks up "Status0".
            string resString = "";
            if (id == -1)
            {
                resString = GetRes(section + "0");
            }
            else
            {
                resString = GetRes(section + id.ToString());
            }

            return resString;
        }

        /// <summary>Creates the and fills tables.</summary>
        /// <param name="form">The form.</param>
        /// <param name="sMasterData">The s master data.</param>
        private static void CreateAndFillTables(PIForm form, string sMasterData)
        {
            // Rebuilds the master tables from a reply that uses lower-case type names (package,
            // customermessage, messages, storagemeans, order). Besides status codes it also stores
            // damage codes and status code mappings, but no status code rules, special fallback
            // codes or app versions.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create and fill tables"));
            DeleteDatabase();
            CreateTables();



            //! Neue Version des Masterdatasatzes braucht Sourcecodeänderungen
            //! In der aktuellen Version_1.0.681 ist:
            //!   neuen Datensatz anlegen, Datenbank löschen und i neu anlegen
            CMainData mainData = new CMainData();
            mainData.peMainDataType = CMainData.EMainDataType.Normal;

            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.Insert(mainData);
            }

            XElement result = XElement.Parse(sMasterData);
            foreach (XElement setting in result.Elements("settings").SelectMany(md => md.Elements("statuscodes"), (md, general) => general).ToList())
            {
                foreach (XElement sCode in setting.Elements("statuscode"))
                {
                    // Package codes follow the same placeholder rule as in CreateAndFillTablesNew,
                    // then store the damagecode text and the mapping rows of this statuscode.
                    if (sCode.Attribute("type").Value == "package")
                    {
                        foreach (XElement language in sCode.Element("languages").Elements("language"))
                        {
                            string lang = language.Attribute("lang").Value;

                            foreach (XElement child in language.Elements("code"))
                            {
                                if (child.Attribute("key").Value.ToInt(0) == -1)
                                {
                                    CreateStatusCode(lang, child.Attribute("key").Value, "- " + GetRes("PleaseSelect") + " -", "- " + GetRes("PleaseSelect") + " -", CStatusCode.EStatusType.PositionStatus, child.Attribute("special").Value, child.Attribute("orderseq").Value.ToInt(0));
                                }
                                else
                                {
                                    bool isTree = false;
                                    string papaKid = "";

                                    if (child.Attribute("IsTree") != null && child.Attribute("PapaKid") != null && string.IsNullOrEmpty(child.Attribute("PapaKid").Value))
                                    {
                                        isTree = child.Attribute("IsTree").Value == "1";
                                        papaKid = child.Attribute("PapaKid").Value;
                                    }
                                    CreateStatusCode(lang, child.Attribute("key").Value, child.Attribute("longvalue").Value, child.Attribute("shortvalue").Value, CStatusCode.EStatusType.PositionStatus, child.Attribute("special").Value, child.Attribute("orderseq").Value.ToInt(0), isTree, papaKid);
                                }
                            }
                        }

                        // The text of the damagecode element becomes one CDamageCode row for each
                        // package or order statuscode; the element is required.
                        XElement damageCode = sCode.Element("damagecode");
                        using (CSQL.LockDb())
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert damage code"));
                            CSQL.pDBLocked.Insert(new CDamageCode { psDamageStatusCodes = damageCode.Value });
                        }

                        XElement mapping = sCode.Element("mapping");
                        List<CStatusCodeMapping> mapCodes = new List<CStatusCodeMapping>();
                        // Each mapcode becomes one mapping row: key converted with ToInt, check
                        // "All" as 0 and anything else as 1, type cast from its number, and value
                        // stored as the package status codes.
                        foreach (XElement mapCode in mapping.Elements("mapcode"))
                        {
                            mapCodes.Add(new CStatusCodeMapping
                            {
                                piShipmentStatusCode = mapCode.Attribute("key").Value.ToInt(0),
                                peECheckType = (CStatusCodeMapping.ECheck)(mapCode.Attribute("check").Value.Equals("All") ? 0 : 1),
                                peEType = (CStatusCodeMapping.EType)mapCode.Attribute("type").Value.ToInt(0),
                                psPackageStatusCodes = mapCode.Attribute("value").Value
                            });
                        }

                        using (CSQL.LockDb())
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert Status code mapping"));
                            CSQL.pDBLocked.InsertAll(mapCodes, true);
                        }
                    }

                    // Customer messages are stored as CustomerStatus, exactly as in
                    // CreateAndFillTablesNew.
                    if (sCode.Attribute("type").Value == "customermessage")
                    {
                        foreach (XElement language in sCode.Element("languages").Elements("language"))
                        {
                            string lang = language.Attribute("lang").Value;

                            foreach (XElement code in language.Elements("code"))
                            {
                                if (code.Attribute("key").Value.ToInt(0) == -1)
                                {
                                    CreateStatusCode(lang, code.Attribute("key").Value, "- " + GetRes("PleaseSelect") + " -", "- " + GetRes("PleaseSelect") + " -", CStatusCode.EStatusType.CustomerStatus, code.Attribute("special").Value, code.Attribute("orderseq").Value.ToInt(0));
                                }
                                else
                                {
                                    CreateStatusCode(lang, code.Attribute("key").Value, code.Attribute("longvalue").Value, code.Attribute("shortvalue").Value, CStatusCode.EStatusType.CustomerStatus, code.Attribute("special").Value, code.Attribute("orderseq").Value.ToInt(0));
                                }
                            }
                        }
                    }

                    // Message codes use the same rules as CreateAndFillTablesNew: key 300 true,
                    // key -1 placeholder text, others false.
                    if (sCode.Attribute("type").Value == "messages")
                    {
                        foreach (XElement language in sCode.Element("languages").Elements("language"))
                        {
                            string lang = language.Attribute("lang").Value;
                            List<CPredefinedMessage> messages = new List<CPredefinedMessage>();

                            foreach (XElement code in language.Elements("code"))
                            {
                                if (code.Attribute("key").Value.ToInt(0) == 300)
                                {
                                    messages.Add(new CPredefinedMessage(lang, code.Attribute("key").Value.ToInt(0), code.Attribute("longvalue").Value, true));
                                }
                                else if (code.Attribute("key").Value.ToInt(0) == -1)
                                {
                                    messages.Add(new CPredefinedMessage(lang, code.Attribute("key").Value.ToInt(0), "- " + GetRes("PleaseSelect") + " -", false));
                                }
                                else
                                {
                                    messages.Add(new CPredefinedMessage(lang, code.Attribute("key").Value.ToInt(0), code.Attribute("longvalue").Value, false));
                                }
                            }

                            using (CSQL.LockDb())
                            {
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert predefined message"));
                                CSQL.pDBLocked.InsertAll(messages, true);
                            }
                        }
                    }

                    // Storage means codes are stored as Reason status codes.
                    if (sCode.Attribute("type").Value == "storagemeans")
                    {
                        foreach (XElement language in sCode.Element("languages").Elements("language"))
                        {
                            string lang = language.Attribute("lang").Value;

                            foreach (XElement code in language.Elements("code"))
                            {
                                if (code.Attribute("key").Value.ToInt(0) == -1)
                                {
                                    CreateStatusCode(lang, code.Attribute("key").Value, "- " + GetRes("PleaseSelect") + " -", "- " + GetRes("PleaseSelect") + " -", CStatusCode.EStatusType.Reason, code.Attribute("special").Value, code.Attribute("orderseq").Value.ToInt(0));
                                }
                                else
                                {
                                    CreateStatusCode(lang, code.Attribute("key").Value, code.Attribute("longvalue").Value, code.Attribute("shortvalue").Value, CStatusCode.EStatusType.Reason, code.Attribute("special").Value, code.Attribute("orderseq").Value.ToInt(0));
                                }
                            }
                        }
                    }

                    // Order codes are stored as OrderStatus, followed by their own damagecode and
                    // mapping elements.
                    if (sCode.Attribute("type").Value == "order")
                    {
                        foreach (XElement language in sCode.Element("languages").Elements("language"))
                        {
                            string lang = language.Attribute("lang").Value;

                            foreach (XElement code in language.Elements("code"))
                            {
                                if (code.Attribute("key").Value.ToInt(0) == -1)
                                {
                                    CreateStatusCode(lang, code.Attribute("key").Value, "- " + GetRes("PleaseSelect") + " -", "- " + GetRes("PleaseSelect") + " -", CStatusCode.EStatusType.OrderStatus, code.Attribute("special").Value, code.Attribute("orderseq").Value.ToInt(0));
                                }
                                else
                                {
                                    bool isTree = false;
                                    string papaKid = "";

                                    if (code.Attribute("IsTree") != null && code.Attribute("PapaKid") != null && string.IsNullOrEmpty(code.Attribute("PapaKid").Value))
                                    {
                                        isTree = code.Attribute("IsTree").Value == "1";
                                        papaKid = code.Attribute("PapaKid").Value;
                                    }

                                    CreateStatusCode(lang, code.Attribute("key").Value, code.Attribute("longvalue").Value, code.Attribute("shortvalue").Value, CStatusCode.EStatusType.OrderStatus, code.Attribute("special").Value, code.Attribute("orderseq").Value.ToInt(0), isTree, papaKid);
                                }
                            }
                        }

                        XElement damageCode = sCode.Element("damagecode");
                        using (CSQL.LockDb())
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert damage code"));
                            CSQL.pDBLocked.Insert(new CDamageCode { psDamageStatusCodes = damageCode.Value });
                        }

                        XElement mapping = sCode.Element("mapping");
                        List<CStatusCodeMapping> mapCodes = new List<CStatusCodeMapping>();
                        foreach (XElement mapCode in mapping.Elements("mapcode"))
                        {
                            CStatusCodeMapping.EType type = CStatusCodeMapping.EType.Shipment;
                            // Unlike the package mapping, the order mapping type is given as text;
                            // Pickup, Shipment and Both are recognised, and any other text keeps
                            // the Shipment default.
                            switch (mapCode.Attribute("type").Value)
                            {
                                case "Pickup":
                                    type = CStatusCodeMapping.EType.Pickup;
                                    break;
                                case "Shipment":
                                    type = CStatusCodeMapping.EType.Shipment;
                                    break;
                                case "Both":
                                    type = CStatusCodeMapping.EType.Both;
                                    break;
                            }

                            mapCodes.Add(new CStatusCodeMapping
                            {
                                piShipmentStatusCode = mapCode.Attribute("key").Value.ToInt(0),
                                peECheckType = (CStatusCodeMapping.ECheck)(mapCode.Attribute("check").Value.Equals("All") ? 0 : 1),
                                peEType = type,
                                psPackageStatusCodes = mapCode.Attribute("value").Value
                            });

                        }

                        using (CSQL.LockDb())
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert status code mapping"));
                            CSQL.pDBLocked.InsertAll(mapCodes, true);
                        }
                    }

                }
            }

            // Advanced settings and fixed config entries are handled the same way as in
            // CreateAndFillTablesNew.
            IEnumerable<XElement> configs = result.Elements("settings").SelectMany(md => md.Elements("advanced"), (md, advanced) => new { md, advanced }).SelectMany(a => a.advanced.Elements("setting"), (a, settings) => settings);
            List<CConfigEntry> lInsertConfigEntries = new List<CConfigEntry>();

            foreach (XElement setting in configs)
            {
                if (setting.Attribute("key").Value == "loglevel")
                {
                    lInsertConfigEntries.Add(new CConfigEntry { psKey = "LogDebugLevel", psValue = setting.Attribute("value").Value });
                }
                else if (setting.Attribute("key").Value == "orderlayerview")
                {
                    string value = "";
                    switch (setting.Attribute("value").Value)
                    {
                        case "StatusAndOrder":
                            value = "1";
                            break;
                        case "Status":
                            value = "2";
                            break;
                        case "Order":
                            value = "3";
                            break;
                    }

                    lInsertConfigEntries.Add(new CConfigEntry { psKey = "ViewActive", psValue = value, pbClientSetting = false });
                }
            }

            lInsertConfigEntries.Add(new CConfigEntry { psKey = "VolumeBeep", psValue = "1" });
            lInsertConfigEntries.Add(new CConfigEntry { psKey = "AllowedBarcodes", psValue = "0x2" });
            lInsertConfigEntries.Add(new CConfigEntry { psKey = "LogLevel", psValue = "0x7FFFFFFF" });
            lInsertConfigEntries.Add(new CConfigEntry { psKey = "LogDBLimit", psValue = "10" }); // Max Anzah der gespeicherten Log-Saätze
            lInsertConfigEntries.Add(new CConfigEntry { psKey = "GeoLocationSendTimeSek", psValue = "180" }); // alle 180 sek wird geschaut ob ungetxte geo-lokations im system sind
            lInsertConfigEntries.Add(new CConfigEntry { psKey = "WaitTimeStatusCode", psValue = "1050" });
            lInsertConfigEntries.Add(new CConfigEntry { psKey = "WaitTimeStatusCodeEnd", psValue = "1060" });
            //Insert DB Version to disable older Android App Versions
            lInsertConfigEntries.Add(new CConfigEntry { psKey = "DBVersion", psValue = "29", pbClientSetting = false });
            // Caches are cleared after the status codes and messages were rewritten.
            CStatusCode.ClearCache();
            CPredefinedMessage.ClearCache();

            lInsertConfigEntries.Add(new CConfigEntry { psKey = "ChkSignature", psValue = "1", pbClientSetting = false });
            lInsertConfigEntries.Add(new CConfigEntry { psKey = "ChkSignatory", psValue = "0", pbClientSetting = false });
            lInsertConfigEntries.Add(new CConfigEntry { psKey = "ChkShipmentStatus", psValue = "1", pbClientSetting = false });

            //Add Settings for GARRALIA-1.2.0
            lInsertConfigEntries.Add(new CConfigEntry { psKey = "ChkDamagePattern", psValue = "0", pbClientSetting = false });
            lInsertConfigEntries.Add(new CConfigEntry { psKey = "ChkStatusClosedAllowed", psValue = "1", pbClientSetting = false });
            lInsertConfigEntries.Add(new CConfigEntry { psKey = "ChkShowLoadingPackageView", psValue = "1", pbClientSetting = false });
            lInsertConfigEntries.Add(new CConfigEntry { psKey = "ChkConfigSaveGeoCoords", psValue = "1", pbClientSetting = false });
            lInsertConfigEntries.Add(new CConfigEntry { psKey = "OrderDefaultState", psValue = "1", pbClientSetting = false }); // Default expanded
            lInsertConfigEntries.Add(new CConfigEntry { psKey = "ScanDetailDefaultState", psValue = "1", pbClientSetting = false });
            lInsertConfigEntries.Add(new CConfigEntry { psKey = "AppMode", psValue = "tx", pbClientSetting = false }); // tx, tr und rel


            using (CSQL.LockDb())
            {

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB insert config entries"));
                // All config entries are inserted together under one lock.
                CSQL.pDBLocked.InsertAll(lInsertConfigEntries, true);
            }

            if (CConfig.pCurrent != null)
            {
                CConfig.pCurrent.RefreshConfig();
            }

            // DefLanguage Table
            List<CDefLanguage> lDefLanguages = new List<CDefLanguage>();

            // so bekommen wir den Textfile aus unseren eigenen Resourcen. diese sind genauso geclustert wie die language.txt eingabe fürs Statuscode-System
            using (Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("DalsaTor.Resources.languages.txt"))
            using (StreamReader reader = new StreamReader(stream))
            {
                // The language table is filled inline from languages.txt; CDefLanguage was just
                // dropped and recreated, so no rows are deleted first, and unlike
                // CreateDefLanguageTable an insert error is not caught here.
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    if (!string.IsNullOrWhiteSpace(line))
                    {
                        // Same id:language:image format as in CreateDefLanguageTable, with the
                        // same need for at least three parts per line.
                        string[] sIdCountryImrcsId = line.Split(':');
                        lDefLanguages.Add(new CDefLanguage
                        {
                            piLanguageId = sIdCountryImrcsId[0].ToInt(-1),
                            psLanguage = sIdCountryImrcsId[1],
                            psImageResId = sIdCountryImrcsId[2]
                        });
                    }
                }
            }

            // Language in Database aufnehmen
            using (CSQL.LockDb())
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert DefLangauge"));
                // All languages are inserted in one call.
                CSQL.pDBLocked.InsertAll(lDefLanguages, true);
            }

        }

        /// <summary>Gets the velrorex XML.</summary>
        /// <param name="barcodes">The barcodes.</param>
        /// <returns></returns>
        internal static string GetVelrorexXml(List<CBarcode> barcodes)
        {
            // Joins the barcode values into one element, each followed by ';'. For example,
            // barcodes "A1" and "B2" give
            // "<Data><ScannedPODNumbers>A1;B2;</ScannedPODNumbers></Data>". The text is not
            // escaped, so a barcode containing '<' or '&' makes LoadXml throw; otherwise the
            // string is returned as the document's InnerXml.
            XmlDocument xml = new XmlDocument();
            StringBuilder res = new StringBuilder();
            res.Append("<Data>");
            res.Append("<ScannedPODNumbers>");
            foreach (CBarcode barcode in barcodes)
            {
                res.Append(barcode.psBarcode + ";");
            }
            res.Append("</ScannedPODNumbers>");
            res.Append("</Data>");
            xml.LoadXml(res.ToString());
            return xml.InnerXml;
        }

        /// <summary>Shows the main screen.</summary>
        /// <param name="form">The form.</param>
        private static void ShowMainScreen(PIForm form)
        {

            // Creates the main menu form through the given form and wires its back, info and
            // settings actions to the menu's own click handlers before showing it.
            frmMainMenuWithOverlay mainMenuFragment = (frmMainMenuWithOverlay)form.CreateForm(typeof(frmMainMenuWithOverlay));

            mainMenuFragment.BackAction = mainMenuFragment.BackAction_Click;
            mainMenuFragment.InfoAction = mainMenuFragment.OptionInfoAction_Click;
            mainMenuFragment.SettingsAction = mainMenuFragment.OptionSettingsAction_Click;
            mainMenuFragment.Show(false);

            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Show Main UI view"));
        }

        /// <summary>Deletes the database.</summary>
        private static void DeleteDatabase()
        {
            // Drops the master data tables only. Driver, settings, OU, signer, app version and
            // handling instruction tables are not in this list and keep their rows. CStorageMean
            // appears twice in the list.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Delete database"));
            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.DropTable<CConfigEntry>();
                CSQL.pDBLocked.DropTable<CStatusCode>();
                CSQL.pDBLocked.DropTable<CStatusCodeRule>();
                CSQL.pDBLocked.DropTable<CPredefinedMessage>();
                CSQL.pDBLocked.DropTable<CMessage>();
                CSQL.pDBLocked.DropTable<CStatusCodeMapping>();
                CSQL.pDBLocked.DropTable<CDamageCode>();
                CSQL.pDBLocked.DropTable<CPremiumStatusCodes>();
                CSQL.pDBLocked.DropTable<CMainData>();
                CSQL.pDBLocked.DropTable<CDefLanguage>();
                CSQL.pDBLocked.DropTable<CToDoImage>();
                CSQL.pDBLocked.DropTable<CStorageMean>();
                CSQL.pDBLocked.DropTable<CStorageMean>();
                CSQL.pDBLocked.DropTable<COrderImage>();
            }
        }

        /// <summary>Fallbacks the login.</summary>
        public static void FallbackLogin()
        {
            // Resets the master tables to empty without filling them: the same drop-and-create
            // pair that starts CreateAndFillTablesNew, but with no reply to parse.
            DeleteDatabase();
            CreateTables();
        }

        /// <summary>Creates the authentication table.</summary>
        private static void CreateAuthTable()
        {
            // Creates only the CDriver table; it is called before FillAuthTable queries or inserts
            // drivers.
            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.CreateTable<CDriver>();
            }
        }

        /// <summary>Creates the tables.</summary>
        private static void CreateTables()
        {
            // Creates the tables for every entity type the app stores locally. Several of them,
            // such as CToDo, COrder and CHandlingInstruction, are not dropped by DeleteDatabase.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Create all tables"));
            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.CreateTable<CAddress>();
                CSQL.pDBLocked.CreateTable<CConfigEntry>();
                CSQL.pDBLocked.CreateTable<CToDo>();
                CSQL.pDBLocked.CreateTable<CDivisTodo>();
                CSQL.pDBLocked.CreateTable<COrder>();
                CSQL.pDBLocked.CreateTable<CAlriraTransportOrder>();
                CSQL.pDBLocked.CreateTable<CAlriraStatus>();
                CSQL.pDBLocked.CreateTable<CPosition>();
                CSQL.pDBLocked.CreateTable<CPackageUnit>();
                CSQL.pDBLocked.CreateTable<CAdditionalPackage>();
                CSQL.pDBLocked.CreateTable<CStatusCode>();
                CSQL.pDBLocked.CreateTable<CStatusCodeRule>();
                CSQL.pDBLocked.CreateTable<CStatus>();
                CSQL.pDBLocked.CreateTable<CScanToDo>();
                CSQL.pDBLocked.CreateTable<CLoadingStatus>();
                CSQL.pDBLocked.CreateTable<CUnloadingStatus>();
                CSQL.pDBLocked.CreateTable<CPredefinedMessage>();
                CSQL.pDBLocked.CreateTable<CMessage>();
                CSQL.pDBLocked.CreateTable<CStatusCodeMapping>();
                CSQL.pDBLocked.CreateTable<CDamageCode>();
                CSQL.pDBLocked.CreateTable<CPremiumStatusCodes>();
                CSQL.pDBLocked.CreateTable<CReference>();
                CSQL.pDBLocked.CreateTable<CMainData>();
                CSQL.pDBLocked.CreateTable<CDefLanguage>();
                CSQL.pDBLocked.CreateTable<CToDoImage>();
                CSQL.pDBLocked.CreateTable<CPackageItem>();
                CSQL.pDBLocked.CreateTable<CTransportOrder>();
                CSQL.pDBLocked.CreateTable<CHandlingInstruction>();
                CSQL.pDBLocked.CreateTable<CInstruction>();
                CSQL.pDBLocked.CreateTable<CStorageMean>();
                CSQL.pDBLocked.CreateTable<COrderImage>();
            }
            // Caches are cleared after the tables were created so cached status codes and messages
            // are not served from before the reset.
            CStatusCode.ClearCache();
            CPredefinedMessage.ClearCache();
        }



    }
}
