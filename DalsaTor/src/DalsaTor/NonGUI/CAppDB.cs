using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using DatabaseLib;
using GUILayer;
using SQLite;
using Fennenix.Mobil.BaseLib;
using ComLib.Db;
using Environment = Android.OS.Environment;
using Console = System.Console;
using DalsaTor.NonGUI;
using System.Reflection;
using System.IO;
using System.Diagnostics;

namespace DalsaTor.NonGUI
{
    /// <summary>
    /// All members are static. An instance is only created in ImportXml, as the sender of
    /// pOnDemoDataImported. Apart from the DBVERSION constant and that event the class holds no
    /// state, so every method works only on its arguments, the configuration singletons, the
    /// Application flags and the shared locked connection.
    /// </summary>
    public class CAppDB
    {
        /// <summary>
        /// Written into the DBVersion config entry by ClearDB. Raise it when the stored schema
        /// changes, so a stored version can be compared with this value.
        /// </summary>
        public const int DBVERSION = 29;

        /// <summary>
        /// Only StatusCodeOrder and StatusCodeCustomerMessage add an MDType attribute to a status
        /// message. The attribute value is the enum name, so renaming a member changes what is
        /// sent.
        /// </summary>
        // The XML writers below call the extension Extensions.AddValue as a plain method.
        private static void AddValue(XmlNode node, string sTagName, string sValue) { node.AddValue(sTagName, sValue); }

        /// <summary>
        /// Passed to CreateMessage(CStatus, ...) to choose whether a status message carries an
        /// MDType attribute. The numeric values are not written anywhere in this class; only the
        /// member name ends up in the XML.
        /// </summary>
        public enum EMasterDataType
        {
            None = 0,
            StatusCodeCustomerMessage = 1,
            StatusCodeOrder = 2
        }

        #region Database
        /// <summary>
        /// Appends one log row. When the table holds exactly 2500 rows, one row is deleted first,
        /// so a table at that size stays at 2500. A table already above 2500 is not trimmed here.
        /// </summary>
        public static void LogMessageInDB(CLogging.ELogLevel logLevel, string sMessage)
        {
            // The count, the optional delete and the insert all run under one lock. Another writer
            // therefore cannot add a row between the size check and the insert.
            using(CSQL.LockDb())
            {
                // The test is for equality. With 2499 rows nothing is deleted and the new row
                // makes 2500. With 2500 rows one row goes and the insert brings the count back to
                // 2500.
                if (CSQL.pDBLocked.Table<CLogging>().Count() == 2500)
                {
                    CLogging logToDel = CSQL.pDBLocked.Table<CLogging>().OrderByDescending(l => l.pLogDate).FirstOrDefault();
                    // Delete removes the fetched row by its primary key. Because the table holds
                    // exactly 2500 rows on this path, the query above has a row to return.
                    CSQL.pDBLocked.Delete(logToDel);
                }

                CLogging newLog = new CLogging();
                newLog.peLogLevel = logLevel;
                // Today stores the date with the time set to midnight, so all entries of one day
                // share the same pLogDate.
                newLog.pLogDate = System.DateTime.Today;
                newLog.psLogMessage = sMessage;

                CSQL.pDBLocked.Insert(newLog);
            }
        }

        /// <summary>
        /// Clears the order-related tables, then imports the embedded demo file that matches the
        /// current demo customer mode. Modes other than Delivery and PickupSheet leave the tables
        /// empty.
        /// </summary>
        public static void CreateDemoData(CConfig.EApplicationMode DataType)
        {
            // Clearing the tables uses its own lock, which is released before the demo import
            // starts. ImportXml then takes the lock again for each of its own writes.
            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.DeleteAll<CAddress>();
                CSQL.pDBLocked.DeleteAll<CToDo>();
                CSQL.pDBLocked.DeleteAll<CDivisTodo>();
                CSQL.pDBLocked.DeleteAll<COrder>();
                CSQL.pDBLocked.DeleteAll<CPosition>();
                CSQL.pDBLocked.DeleteAll<CPackageUnit>();
                CSQL.pDBLocked.DeleteAll<CTransportOrder>();
            }
            // The mode passed in picks the file family, while the customer variant in the resource
            // name comes from CConfig.pCurrent.peDemoCustomerMode. A caller can therefore load a
            // different demo set by changing that setting before the call.
            if (DataType == CConfig.EApplicationMode.Stueckgut)
            {
                string CDemoCustomerMode = CConfig.pCurrent.peDemoCustomerMode.ToString();
                // The resource name is built from the enum name: a mode whose ToString() is "X"
                // loads "DalsaTor.Resources.DemoData_X.xml". A name with no matching resource
                // yields null, and the StreamReader constructor then throws ArgumentNullException.
                using (Stream DemoDataStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("DalsaTor.Resources.DemoData_" + CDemoCustomerMode + ".xml"))
                {
                    // ReadToEnd loads the whole embedded resource into one string before ImportXml
                    // parses it, so the full demo file must fit in memory.
                    using (StreamReader reader = new StreamReader(DemoDataStream))
                    {
                        bool bTemp1;
                        bool bTemp2;
                        // ImportXml returns null on success and the exception message on failure.
                        // That text is dropped here, so a broken demo file leaves the tables empty
                        // or partly filled, and this method writes no log entry about it.
                        ImportXml(reader.ReadToEnd(), out bTemp1, out bTemp2);
                        // Returning inside the using blocks still disposes the reader and the
                        // stream. The out flags of ImportXml are ignored.
                        return;
                    }
                }
            }
            if (DataType == CConfig.EApplicationMode.PickupSheet)
            {
                // Pickup sheet demos switch to single barcode scanning before import and load the
                // file with the "_PUS" suffix.
                CConfig.pCurrent.piSingleBarcodeScan = 1;
                string CDemoCustomerMode = CConfig.pCurrent.peDemoCustomerMode.ToString();
                // Same resource naming as above, with _PUS before the extension: a demo customer
                // mode whose name is X loads DalsaTor.Resources.DemoData_X_PUS.xml. A missing
                // resource makes the StreamReader constructor throw after piSingleBarcodeScan has
                // already been set to 1.
                using (Stream DemoDataStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("DalsaTor.Resources.DemoData_" + CDemoCustomerMode + "_PUS.xml"))
                {
                    using (StreamReader reader = new StreamReader(DemoDataStream))
                    {
                        bool bTemp1;
                        bool bTemp2;
                        ImportXml(reader.ReadToEnd(), out bTemp1, out bTemp2);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Creates all tables and seeds default configuration, placeholder status codes and the
        /// code lists from the embedded text files. The whole method runs inside one outer lock,
        /// and the inserts further down take LockDb again inside it.
        /// </summary>
        internal static void ClearDB(int i4LKWNum = -1)
        {
            using (CSQL.LockDb())
            {
                // CreateTable creates missing tables and keeps existing ones with their rows;
                // nothing is dropped here.
                CSQL.pDBLocked.CreateTable<CAddress>();
                CSQL.pDBLocked.CreateTable<CStorageMean>();
                CSQL.pDBLocked.CreateTable<CConfigEntry>();
                CSQL.pDBLocked.CreateTable<CToDo>();
                CSQL.pDBLocked.CreateTable<CDivisTodo>();
                CSQL.pDBLocked.CreateTable<CScanToDo>();
                // COrder is the table that GetDriverOrdersForTour and FillOrdersFromService look
                // for with GetTableInfo before they start the order worker. Until ClearDB has run,
                // those calls do nothing.
                CSQL.pDBLocked.CreateTable<COrder>();
                CSQL.pDBLocked.CreateTable<CPosition>();
                CSQL.pDBLocked.CreateTable<CPackageUnit>();
                CSQL.pDBLocked.CreateTable<CAdditionalPackage>();
                // CStatusCode is the table FillMasterDataFromService checks for, and CMessage
                // further down is the one FillMessagesFromService checks for. Both workers stay
                // idle until these tables exist.
                CSQL.pDBLocked.CreateTable<CStatusCode>();
                CSQL.pDBLocked.CreateTable<CStatus>();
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

                // Config rows are inserted without removing existing ones, so this seeding assumes
                // empty tables.
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "VolumeBeep", psValue = "1" });
                // Config values are stored as text. Numeric entries, both the hex strings here and
                // the plain integers below, are kept as strings and must be parsed by whoever
                // reads them.
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "AllowedBarcodes", psValue = "0x2" });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "LogLevel", psValue = "0x7FFFFFFF" });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "LogDebugLevel", psValue = "6" });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "LogDBLimit", psValue = "10" });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "GeoLocationSendTimeSek", psValue = "10" });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "SyncTime", psValue = "20" });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "SingleBarcodeScan", psValue = "0" });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "WaitTimeStatusCode", psValue = "1050" });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "WaitTimeStatusCodeEnd", psValue = "1060" });
                // DBVersion is stored as a server-side setting (pbClientSetting false) and always
                // holds the compiled DBVERSION value.
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "DBVersion", psValue= DBVERSION.ToString() , pbClientSetting = false });
                // The caches are cleared so that the next read of status codes and predefined
                // messages goes to the table instead of returning entries cached before this call.
                CStatusCode.ClearCache();
                CPredefinedMessage.ClearCache();


                // From here on the Chk, View and DefaultState entries are all inserted with
                // pbClientSetting = false, like DBVersion. The entries inserted without that
                // initializer keep whatever default CConfigEntry gives the flag.
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "ChkSignature", psValue = "1", pbClientSetting = false});
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "ChkSignatory", psValue = "0", pbClientSetting = false });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "ChkShipmentStatus", psValue = "1", pbClientSetting = false });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "ChkDamagePattern", psValue = "0", pbClientSetting = false });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "ChkStatusClosedAllowed", psValue = "1", pbClientSetting = false });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "ChkShowLoadingPackageView", psValue = "1", pbClientSetting = false });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "ChkConfigSaveGeoCoords", psValue = "1", pbClientSetting = false });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "ViewActive", psValue = "1", pbClientSetting = false });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "OrderDefaultState", psValue = "1", pbClientSetting = false });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "ScanDetailDefaultState", psValue = "1", pbClientSetting = false });

                // AppMode keeps the default client-setting flag, while CommMode, seeded with the
                // same text, is marked pbClientSetting = false.
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "AppMode", psValue = "tx" });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "CommMode", psValue = "tx", pbClientSetting = false });

                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "FTPAddress", psValue = "ftp://203.0.113.10/roll.xml" });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "FTPUser", psValue = "DEMO0-1@ftp.example" });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "FTPPassword", psValue = "<FTP_PASSWORD>" });
                // TNSender and TNRecipient are seeded here as config entries. The XML builders in
                // this class write their TNSender and TNRecipient elements as empty strings and do
                // not read these entries.
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "TNSender", psValue = "DEMO0-1" });
                CSQL.pDBLocked.Insert(new CConfigEntry { psKey = "TNRecipient", psValue = "DEMOTD0" });

                #region Database Template Userconfigpaw
                // One "-1" entry with empty text and no action is added for each status type,
                // ahead of the real codes read from the file.
                CSQL.pDBLocked.Insert(new CStatusCode { ps4StatusCode = "-1", psDescription = "", peAction = CStatusCode.EAction.None, peCommentField = CStatusCode.ECommentField.Invisible, psAbbreviation = "", peStatusType = CStatusCode.EStatusType.OrderStatus});
                CSQL.pDBLocked.Insert(new CStatusCode { ps4StatusCode = "-1", psDescription = "", peAction = CStatusCode.EAction.None, peCommentField = CStatusCode.ECommentField.Invisible, psAbbreviation = "", peStatusType = CStatusCode.EStatusType.PositionStatus});
                CSQL.pDBLocked.Insert(new CStatusCode { ps4StatusCode = "-1", psDescription = "", peAction = CStatusCode.EAction.None, peCommentField = CStatusCode.ECommentField.Invisible, psAbbreviation = "", peStatusType = CStatusCode.EStatusType.Reason});
                CSQL.pDBLocked.Insert(new CStatusCode { ps4StatusCode = "-1", psDescription = "", peAction = CStatusCode.EAction.None, peCommentField = CStatusCode.ECommentField.Invisible, psAbbreviation = "", peStatusType = CStatusCode.EStatusType.CustomerStatus });
                #endregion Insert StatusCodes
                #region Import ShipmentStatus
                // Holds codes of all four status types from one file. Each entry's peStatusType is
                // set from the section its line came from, not from anything in the line itself.
                List<CStatusCode> atscs = new List<CStatusCode>();
                // The resource must be embedded under exactly this name. Otherwise
                // GetManifestResourceStream returns null and the StreamReader constructor throws.
                // That aborts ClearDB after the config rows and the placeholder status codes have
                // already been inserted.
                using (Stream DemoDataStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("DalsaTor.Resources.StatusCodes.txt"))
                {
                    using (StreamReader reader = new StreamReader(DemoDataStream))
                    {
                        // StatusCodes.txt is split into sections by marker lines. A line starting
                        // with '-' opens order statuses, '+' opens reasons and '*' opens customer
                        // statuses. Lines before the first marker are position statuses. Blank
                        // lines are skipped.
                        bool section1 = false;
                        bool section2 = false;
                        bool section3 = false;
                        while (!reader.EndOfStream)
                        {
                            string line = reader.ReadLine();
                            // IsNullOrWhiteSpace also skips lines that hold only spaces or tabs,
                            // so such lines never reach Split or the marker checks.
                            if (!string.IsNullOrWhiteSpace(line))
                            {
                                // The marker test looks only at the first character. The rest of a
                                // marker line, for example a heading after the dash, is ignored
                                // and never becomes a status code.
                                if (line.StartsWith("-"))
                                {
                                    // All three flags are set each time, so exactly one section is
                                    // active after any marker. A later marker of the same kind
                                    // simply keeps that section.
                                    section1 = true;
                                    section3 = false;
                                    section2 = false;
                                }
                                else if (line.StartsWith("+"))
                                {
                                    section1 = false;
                                    section3 = false;
                                    section2 = true;
                                }
                                else if (line.StartsWith("*"))
                                {
                                    section1 = false;
                                    section2 = false;
                                    section3 = true;
                                }
                                else
                                {
                                    if (section1)
                                    {
                                        string[] values = line.Split(':');
                                        // The optional fourth field holds flags: 'U' sets the
                                        // CustomSetting action, 'c' makes the comment field
                                        // visible and 'C' makes it mandatory.
                                        bool custom = (values.Length > 3 && (values[3].Contains('U')));
                                        bool comment2 = (values.Length > 3 && (values[3].Contains('C')));
                                        bool comment1 = (values.Length > 3 && (values[3].Contains('c')));
                                        CStatusCode.ECommentField comment = CStatusCode.ECommentField.Invisible;
                                        if (comment1)
                                        {
                                            comment = CStatusCode.ECommentField.Visible;
                                        }
                                        // 'C' is checked after 'c', so a flag field containing
                                        // both gives Mandatory.
                                        if (comment2)
                                        {
                                            comment = CStatusCode.ECommentField.Mandatory;
                                        }
                                        // The line format is
                                        // code:abbreviation:description[:flags]. A line with fewer
                                        // than three fields throws IndexOutOfRangeException and
                                        // aborts ClearDB.
                                        atscs.Add(new CStatusCode { ps4StatusCode = values[0], psDescription = values[2], peAction = custom ? CStatusCode.EAction.CustomSetting : CStatusCode.EAction.None, peCommentField = comment, psAbbreviation = values[1], peStatusType = CStatusCode.EStatusType.OrderStatus});
                                    }
                                    else if (section2)
                                    {
                                        // Reason lines use the same
                                        // code:abbreviation:description[:flags] layout and the
                                        // same flag rules as order status lines. Only the stored
                                        // status type differs, so a change to the flag handling
                                        // has to be made in all three branches.
                                        string[] values = line.Split(':');
                                        bool custom = (values.Length > 3 && (values[3].Contains('U')));
                                        bool comment2 = (values.Length > 3 && (values[3].Contains('C')));
                                        bool comment1 = (values.Length > 3 && (values[3].Contains('c')));
                                        CStatusCode.ECommentField comment = CStatusCode.ECommentField.Invisible;
                                        if (comment1)
                                        {
                                            comment = CStatusCode.ECommentField.Visible;
                                        }
                                        if (comment2)
                                        {
                                            comment = CStatusCode.ECommentField.Mandatory;
                                        }
                                        atscs.Add(new CStatusCode { ps4StatusCode = values[0], psDescription = values[2], peAction = custom ? CStatusCode.EAction.CustomSetting : CStatusCode.EAction.None, peCommentField = comment, psAbbreviation = values[1], peStatusType = CStatusCode.EStatusType.Reason});
                                    }
                                    else if (section3)
                                    {
                                        // Customer status lines follow the same layout and flags a
                                        // third time and are stored as CustomerStatus.
                                        string[] values = line.Split(':');
                                        bool custom = (values.Length > 3 && (values[3].Contains('U')));
                                        bool comment2 = (values.Length > 3 && (values[3].Contains('C')));
                                        bool comment1 = (values.Length > 3 && (values[3].Contains('c')));
                                        CStatusCode.ECommentField comment = CStatusCode.ECommentField.Invisible;
                                        if (comment1)
                                        {
                                            comment = CStatusCode.ECommentField.Visible;
                                        }
                                        if (comment2)
                                        {
                                            comment = CStatusCode.ECommentField.Mandatory;
                                        }
                                        atscs.Add(new CStatusCode { ps4StatusCode = values[0], psDescription = values[2], peAction = custom ? CStatusCode.EAction.CustomSetting : CStatusCode.EAction.None, peCommentField = comment, psAbbreviation = values[1], peStatusType = CStatusCode.EStatusType.CustomerStatus });
                                    }
                                    else
                                    {
                                        // Position statuses keep the raw fourth field as
                                        // psSpecialMeaning instead of treating it as flags, and
                                        // always get a visible comment field.
                                        string[] values = line.Split(':');
                                        // For example, 300:AB:Text:X stores X as psSpecialMeaning,
                                        // while a line with only three fields stores null there.
                                        // Flag letters in the fourth field have no effect for
                                        // position statuses.
                                        string special = values.Length>3?values[3]:null;
                                        atscs.Add(new CStatusCode { ps4StatusCode = values[0], psDescription = values[2], peAction = CStatusCode.EAction.None, peCommentField = CStatusCode.ECommentField.Visible, psSpecialMeaning = special, psAbbreviation = values[1], peStatusType = CStatusCode.EStatusType.PositionStatus });
                                    }
                                }
                            }
                        }
                        // All codes from the file are inserted with one InsertAll after the whole
                        // file has been read.
                        using (CSQL.LockDb())
                        {
                            // InsertAll runs once, after the whole file has been read. A malformed
                            // line that throws during parsing therefore leaves none of the file's
                            // codes in the table.
                            CSQL.pDBLocked.InsertAll(atscs);
                        }
                        bool bTemp1;
                        bool bTemp2;
                        ImportXml(reader.ReadToEnd(), out bTemp1, out bTemp2);
                    }
                }
                #endregion Import ShipmentStatus

                #region import StatusCodeMapping
                List<CStatusCodeMapping> atscms = new List<CStatusCodeMapping>();
                using (Stream DemoDataStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("DalsaTor.Resources.StatusCodeMapping.txt"))
                {
                    using (StreamReader reader = new StreamReader(DemoDataStream))
                    {
                        while (!reader.EndOfStream)
                        {
                            string line = reader.ReadLine();
                            if (!string.IsNullOrWhiteSpace(line))
                            {
                                string[] values = line.Split(':');
                                // The line format is code:packageCodes:checkType:type, and all
                                // four fields are required. Check type "a" means package status;
                                // any other value means load unit status. A code that does not
                                // parse becomes -1.
                                string eType = values[3];
                                // For example, 100:AB:a:1 gives shipment status code 100, package
                                // status codes AB, check type All and EType 1. The same line with
                                // x in the third field gives Single. A type field that does not
                                // parse becomes EType 0 through ToInt(0).
                                atscms.Add(new CStatusCodeMapping { piShipmentStatusCode = values[0].ToInt(-1), peECheckType = values[2].ToString().Equals("a") ? CStatusCodeMapping.ECheck.All : CStatusCodeMapping.ECheck.Single, peEType = (CStatusCodeMapping.EType)eType.ToInt(0), psPackageStatusCodes = values[1] });
                            }
                        }
                    }
                }
                // Each code list is inserted only after its whole resource has been read. A bad
                // line stops that list and every later one, while the lists already inserted stay
                // in the tables.
                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.InsertAll(atscms);
                }
                #endregion import StatusCodeMapping

                #region Import Damagestatus
                List<CDamageCode> atsds = new List<CDamageCode>();
                using (Stream DemoDataStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("DalsaTor.Resources.DamageCode.txt"))
                {
                    using (StreamReader reader = new StreamReader(DemoDataStream))
                    {
                        while (!reader.EndOfStream)
                        {
                            string line = reader.ReadLine();
                            if (!string.IsNullOrWhiteSpace(line))
                            {
                                string[] values = line.Split(':');
                                // Only the first field of each line is used.
                                atsds.Add(new CDamageCode { psDamageStatusCodes = values[0] });
                            }
                        }
                    }
                }
                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.InsertAll(atsds);
                }
                #endregion Import Damagestatus

                #region import PremiumStatusCode

                List<CPremiumStatusCodes> aps = new List<CPremiumStatusCodes>();
                using (Stream DemoDataStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("DalsaTor.Resources.PremiumStatusCode.txt"))
                {
                    using (StreamReader reader = new StreamReader(DemoDataStream))
                    {
                        while (!reader.EndOfStream)
                        {
                            string line = reader.ReadLine();
                            if (!string.IsNullOrWhiteSpace(line))
                            {
                                string[] values = line.Split(':');
                                // The line format is code:premiumCode; a code that does not parse
                                // becomes -1.
                                aps.Add(new CPremiumStatusCodes { pi4StatusCode = values[0].ToInt(-1), psPremiumStatusCode = values[1] });
                            }
                        }
                    }
                }
                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.InsertAll(aps);
                }
                #endregion import PremiumStatusCode

                #region import Languages
                List<CDefLanguage> adls = new List<CDefLanguage>();
                using (Stream DemoDataStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("DalsaTor.Resources.languages.txt"))
                {
                    using (StreamReader reader = new StreamReader(DemoDataStream))
                    {
                        while (!reader.EndOfStream)
                        {
                            string line = reader.ReadLine();
                            if (!string.IsNullOrWhiteSpace(line))
                            {
                                string[] values = line.Split(':');
                                // The line format is id:name:imageResourceId; an id that does not
                                // parse becomes -1.
                                adls.Add(new CDefLanguage { piLanguageId = values[0].ToInt(-1), psLanguage = values[1], psImageResId = values[2] });
                            }
                        }
                    }
                }
                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.InsertAll(adls);
                }

                #endregion import Languages
            }
        }
        internal static void CreateScanMessage(COrder order)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create scan messgae for orders"));
            XmlDocument scanDoc = new XmlDocument();
            // The document starts from a literal root, so SelectSingleNode below finds ScannerData
            // as the one element every later node is appended under.
            scanDoc.LoadXml(@"<ScannerData></ScannerData>");

            XmlNode scanNode = scanDoc.SelectSingleNode("ScannerData");

            #region je Auftrag
            CStatus OrderStatus = null;

            string sTmp = "";
            StringWriter sw = null;
            int nImgCount = 0;

            {
                {
                    // Refresh is called first so the positions, units, statuses and pictures read
                    // below come from the current stored state of the order.
                    order.Refresh();
                    sTmp = sTmp + (order.pi4OIdServer) + ",";
                    XmlNode scanProcessNode = scanNode.AppendChild(scanDoc.CreateElement("ScanProcess"));

                    AddValue(scanProcessNode, "TNSender", "");
                    // SPType is 1 for pickups and 2 for every other order type.
                    AddValue(scanProcessNode, "SPType", (order.peOrderType == COrder.EOrderType.Pickup ? 1 : 2).ToString());
                    // CreationDate and FinishOrderDate both use the time the document is built.
                    // StartScan and EndScan come from the scan times stored on the order.
                    AddValue(scanProcessNode, "CreationDate", FormatAsTNDate(DateTime.Now));
                    AddValue(scanProcessNode, "FinishOrderDate", FormatAsTNDate(DateTime.Now));
                    AddValue(scanProcessNode, "StartScan", FormatAsTNDate(order.pxtStartScan));
                    AddValue(scanProcessNode, "EndScan", FormatAsTNDate(order.pxtEndScan));

                    AddValue(scanProcessNode, "SignatureName", order.psSignatureAsText);
                    // The stored signature is converted by CSignaturePoints. Without a signature,
                    // an empty SignatureBlob element is still written.
                    if (!string.IsNullOrEmpty(order.psSignature))
                    {
                        // CSignaturePoints is built from the stored signature string, and its
                        // pTXSignature is the text sent as SignatureBlob.
                        GUILayer.PISignature.CSignaturePoints pSig = new GUILayer.PISignature.CSignaturePoints(order.psSignature);
                        AddValue(scanProcessNode, "SignatureBlob", pSig.pTXSignature);
                    }
                    else
                        AddValue(scanProcessNode, "SignatureBlob", "");

                    // The three COD elements are always written with empty text, so the elements
                    // are present even though no payment data is sent.
                    AddValue(scanProcessNode, "CODPaymentMethod", "");
                    AddValue(scanProcessNode, "CODPaymentAmount", "");
                    AddValue(scanProcessNode, "CODPaymentComment", "");

                    #region je Position

                    // TargetList holds, in this order, one PUScanStatus per package unit, then one
                    // ShpScanStatus, then one Shipment. The Shipment element in turn carries the
                    // addresses and Position elements.
                    XmlNode targetlistNode = scanProcessNode.AppendChild(scanDoc.CreateElement("TargetList"));

                    AddValue(targetlistNode, "Supernumerous", "0");
                    AddValue(targetlistNode, "AppendingDate", FormatAsTNDate(DateTime.Now));
                    // Statuses flagged as transmitted in the loop are gathered here so they can be
                    // saved with one UpdateAll after the loop, not with one write per unit.
                    List<CStatus> pxlStatuses = new List<CStatus>();
                    // All package units of all positions are reported. Each reports only its
                    // latest status, and units without a status send empty Status and Remark.
                    foreach (CPackageUnit pu in (order.pxlPositions.SelectMany(pos => pos.pxlPackageUnits)))
                    {
                        CStatus peStatus = pu.pxlStatus.LastOrDefault();
                        XmlNode targetsNode = targetlistNode.AppendChild(scanDoc.CreateElement("PUScanStatus"));

                        AddValue(targetsNode, "BarcodeNo", pu.psBarcode);
                        AddValue(targetsNode, "CreationDate", FormatAsTNDate(DateTime.Now));
                        if (peStatus != null)
                        {
                            AddValue(targetsNode, "Status", peStatus.ps4StatusCode);
                            AddValue(targetsNode, "Remark", peStatus.psRemark);
                        }
                        else
                        {
                            AddValue(targetsNode, "Status", "");
                            AddValue(targetsNode, "Remark", "");
                        }
                        // The enum's numeric value is sent, so reordering or renumbering the
                        // EPUStatusType members changes what the receiver gets.
                        AddValue(targetsNode, "PUStatusType", ((int)pu.pePuStatusType).ToString());
                        // A unit added during the scan has PUStatusType Add and is flagged with
                        // "1".
                        AddValue(targetsNode, "CreatedDuringScan", pu.pePuStatusType == CPackageUnit.EPUStatusType.Add ? "1" : "0");
                        if (peStatus != null)
                        {
                            // The flag is set on the in-memory status before it is saved. It only
                            // reaches the table through the UpdateAll after the loop.
                            peStatus.pbTransmitted = true;
                            pxlStatuses.Add(peStatus);
                        }
                        // At most one damage picture per unit is counted here: "1" when
                        // psPictureGuid is set, otherwise "0".
                        AddValue(targetsNode, "PuDamPicAmount", string.IsNullOrEmpty(pu.psPictureGuid) ? "0" : "1");
                    }
                    // When no unit has a status, UpdateAll is skipped and no lock is taken.
                    if (pxlStatuses.Count > 0)
                    {
                        using (CSQL.LockDb())
                        {
                            CSQL.pDBLocked.UpdateAll(pxlStatuses);
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Update status"));
                        }
                    }
                    #endregion

                    #region Shipmentstatus

                    // The order must have at least one status. If pxlStatus is empty, OrderStatus
                    // is null and the next lines throw outside any try, after the unit statuses
                    // above have already been saved as transmitted.
                    OrderStatus = order.pxlStatus.LastOrDefault();

                    XmlNode scanShipmentNode = targetlistNode.AppendChild(scanDoc.CreateElement("ShpScanStatus"));
                    // The shipment entry uses the order status's own creation time. The unit
                    // entries above use the time the document is built.
                    AddValue(scanShipmentNode, "CreationDate", FormatAsTNDate(OrderStatus.pxtCreatedOn));
                    AddValue(scanShipmentNode, "Status", OrderStatus.ps4StatusCode);
                    AddValue(scanShipmentNode, "Remark", OrderStatus.psRemark);
                    nImgCount = 0;
                    // The shipment picture count is order images, plus all damage images of the
                    // units, plus one for a status picture, plus one for a paper signature. For
                    // example, 2 order images, one unit with 3 damage images and a status picture
                    // give 6.
                    nImgCount = (order.pxlOrderImages != null ? order.pxlOrderImages.Count : 0);
                    if (order.pxlPackageUnits != null)
                    {
                        foreach (CPackageUnit pu in order.pxlPackageUnits)
                        {
                            if (pu.pxlDmgImagesGuids != null)
                            {
                                nImgCount = nImgCount + pu.pxlDmgImagesGuids.Count;
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(order.psShipmentStatusPicture))
                    {
                        nImgCount++;
                    }
                    if (!string.IsNullOrEmpty(order.psSignaturePaperImage))
                    {
                        nImgCount++;
                    }
                    AddValue(scanShipmentNode, "ShpPicAmount", nImgCount.ToString());                        
                    // The order status is flagged and saved under its own lock, separately from
                    // the unit statuses saved earlier.
                    OrderStatus.pbTransmitted = true;
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Update(OrderStatus);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Update status"));
                    }

                    #endregion Statusgung der Sendungen

                    #region Shipment

                    // Shipment is appended to TargetList, not to ScanProcess, so it sits beside
                    // the PUScanStatus and ShpScanStatus entries.
                    XmlNode ShpNode = targetlistNode.AppendChild(scanDoc.CreateElement("Shipment"));

                    // OIdSender carries pi4OIdTranspoDispoServer, which the TransportOrders
                    // importers fill from ServerOId, not pi4OIdServer from the ObjectId attribute.
                    AddValue(ShpNode, "OIdSender", order.pi4OIdTranspoDispoServer.ToString());
                    AddValue(ShpNode, "ShipmentNo", order.psReference);
                    // ShpTypeChange is "A" for pickups and "Z" for every other type.
                    AddValue(ShpNode, "ShpTypeChange", order.peOrderType == COrder.EOrderType.Pickup ? "A" : "Z");
                    AddValue(ShpNode, "ShpCreation", FormatAsTNDate(DateTime.Now));
                    AddValue(ShpNode, "LoadingPlace", order.psLoadPlace);
                    AddValue(ShpNode, "UnloadingPlace", order.psUnloadPlace);
                    AddValue(ShpNode, "PaymentMethod", order.psPaymentMethod);

                    // Role 1 is the sender and role 2 the recipient. Both addresses must be set,
                    // because SerializeAddress reads their fields directly.
                    SerializeAddress(ShpNode, order.pSenderAddress, 1);
                    SerializeAddress(ShpNode, order.pRecipientAddress, 2);

                    #endregion End Shipment

                    #region Positionss

                    // Positions and their barcodes are written again here, separately from the
                    // PUScanStatus entries above, so every package unit appears twice in the
                    // document: once with its status and once under its position.
                    foreach (CPosition pos in order.pxlPositions)
                    {
                        XmlNode posNode = ShpNode.AppendChild(scanDoc.CreateElement("Position"));
                        // bool.ToString gives True or False, so ManualAdded is sent with that
                        // casing and not as 1 or 0.
                        AddValue(posNode, "ManualAdded", pos.pbIsManuellAdded.ToString());
                        AddValue(posNode, "ConsPuOId", pos.pi4Server4OId.ToString());
                        if (pos.pxlPackageUnits.Count == 0)
                        {
                            AddValue(posNode, "NumPu", pos.pi4PosNo.ToString());
                        }
                        else
                        {
                            // Both arms of this conditional give pi4PosNo. NumPu therefore always
                            // carries the position's imported NumPu value, however many package
                            // units the position holds.
                            AddValue(posNode, "NumPu", (pos.pxlPackageUnits.Count == pos.pi4PosNo ? pos.pxlPackageUnits.Count : pos.pi4PosNo).ToString());
                        }
                        AddValue(posNode, "PackageCode", pos.psPackageCode);
                        foreach (CPackageUnit pu in pos.pxlPackageUnits)
                        {
                            XmlNode PuNode = posNode.AppendChild(scanDoc.CreateElement("Pu"));
                            // BarcodeType is written as the constant 0 for every unit; the unit's
                            // own pi4BarcodeType is not read here.
                            AddValue(PuNode, "BarcodeType", "0"); //immer
                            AddValue(PuNode, "Barcode", pu.psBarcode);
                        }

                    }

                    #endregion

                    #region Show xml-String
                    sw = new StringWriter();
                    XmlTextWriter xw = new XmlTextWriter(sw);
                    // Indentation 0 with Formatting.Indented puts every element on its own line
                    // without leading spaces. The Split on newline below therefore prints one
                    // element per console line.
                    xw.Indentation = 0;
                    xw.Formatting = Formatting.Indented;
                    scanDoc.WriteTo(xw);
                    string[] lines = sw.ToString().Split('\n');
                    foreach (string line in lines)
                    {
                        Console.WriteLine(line);
                    }
                    #endregion

                }
            }
            
            #endregion

            #region Create a fitting todo
            try
            {
                CToDo todo;
                CMTGeneralSettings pGenSt = CDriver.GetCurrentDriver().pGeneralSettings;
                // ContainsKey is checked first, so a missing key goes straight to the else branch.
                // Only the exact value 1 selects the AutomotiveScan message type.
                if (pGenSt.pdxlMultiSetting.ContainsKey("ShipmentPickupAutomotiveMode") && pGenSt.pdxlMultiSetting.TryGetValue("ShipmentPickupAutomotiveMode") == "1")
                {
                    // psMTCIds is sTmp without its trailing comma, so order 4711 gives "4711," and
                    // then "4711".
                    todo = new CToDo { pi4Type = 791, ptCreationDate = DateTime.Now, psMTCIds = sTmp.Substring(0, sTmp.Length - 1), psStatusCode = OrderStatus.ps4StatusCode, psCoordinateLatitude = OrderStatus.psCoordinateLatitude, psCoordinateLongitude = OrderStatus.psCoordinateLongitude, piProviderType = OrderStatus.piProviderType, pfAccuracy = OrderStatus.pfAccuracy, psAdditionalInfo = sw.ToString(), eMessageType = CToDo.EMessageType.AutomotiveScan, pi4Status = 1 };
                }
                else
                {
                    todo = new CToDo { pi4Type = 791, ptCreationDate = DateTime.Now, psMTCIds = sTmp.Substring(0, sTmp.Length - 1), psStatusCode = OrderStatus.ps4StatusCode, psCoordinateLatitude = OrderStatus.psCoordinateLatitude, psCoordinateLongitude = OrderStatus.psCoordinateLongitude, piProviderType = OrderStatus.piProviderType, pfAccuracy = OrderStatus.pfAccuracy, psAdditionalInfo = sw.ToString(), eMessageType = CToDo.EMessageType.ScanBeforeLoading, pi4Status = 1 };
                }
                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Insert(todo);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new todo"));

                    CReference reference = new CReference();
                    reference.pi4ToDoId = todo.pi4OId;
                    reference.pi4OrderOId = order.pi4OId;
                    reference.pi4OrderMTCId = order.pi4OIdServer;
                    CSQL.pDBLocked.Insert(reference);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new reference"));
                }
                List<CToDoImage> imagetodos = new List<CToDoImage>();
                // The signature image is linked to the order's server id. A null or empty path
                // adds nothing.
                if (order.psSignatureMediaImagePath != null && order.psSignatureMediaImagePath != "")
                {
                    CToDoImage imagetodo = new CToDoImage();
                    imagetodo.pi4ObjectId = order.pi4OIdServer;
                    imagetodo.pi4Status = 1;
                    imagetodo.peImageType = CToDoImage.EImageType.Signature;
                    imagetodo.psImagePath = order.psSignatureMediaImagePath;
                    imagetodos.Add(imagetodo);
                }
                
                // Each unit with a psPictureGuid adds one Damage image linked to the unit. This is
                // the same picture counted as PuDamPicAmount in the PUScanStatus entry.
                foreach (CPackageUnit pu in order.pxlPackageUnits)
                {
                    if (!string.IsNullOrEmpty(pu.psPictureGuid))
                    {
                        CToDoImage imagetodo = new CToDoImage();
                        // Unit pictures are linked to the unit's object id, while all other images
                        // use the order's server id.
                        imagetodo.pi4ObjectId = pu.pi4ObjectId;
                        imagetodo.pi4Status = 1;
                        imagetodo.peImageType = CToDoImage.EImageType.Damage;
                        imagetodo.psImagePath = pu.psPictureGuid;
                        imagetodos.Add(imagetodo);
                    }
                }
                if (order.pxlOrderImages != null)
                {
                    foreach (COrderImage oi in order.pxlOrderImages)
                    {
                        if (!string.IsNullOrEmpty(oi.psImagePath))
                        {
                            CToDoImage imagetodo = new CToDoImage();
                            imagetodo.pi4ObjectId = order.pi4OIdServer;
                            imagetodo.pi4Status = 1;
                            imagetodo.peImageType = CToDoImage.EImageType.ShipmentImage;
                            imagetodo.psImagePath = oi.psImagePath;
                            // psErrorText carries the image's file name here, not an error.
                            imagetodo.psErrorText = oi.psFileName;
                            imagetodos.Add(imagetodo);
                        }
                    }
                }
                // A paper signature image is queued as RecipientPicture, separately from the
                // Signature image taken from psSignatureMediaImagePath above.
                if (!string.IsNullOrEmpty(order.psSignaturePaperImage))
                {
                        CToDoImage imagetodo = new CToDoImage();
                        imagetodo.pi4ObjectId = order.pi4OIdServer;
                        imagetodo.pi4Status = 1;
                        imagetodo.peImageType = CToDoImage.EImageType.RecipientPicture;
                        imagetodo.psImagePath = order.psSignaturePaperImage;
                        imagetodos.Add(imagetodo);
                }
                // The shipment status picture is queued as a ShipmentImage, like the order images.
                if (!string.IsNullOrEmpty(order.psShipmentStatusPicture))
                {
                        CToDoImage imagetodo = new CToDoImage();
                        imagetodo.pi4ObjectId = order.pi4OIdServer;
                        imagetodo.pi4Status = 1;
                        imagetodo.peImageType = CToDoImage.EImageType.ShipmentImage;
                        imagetodo.psImagePath = order.psShipmentStatusPicture;
                        imagetodos.Add(imagetodo);
                        nImgCount++;
                }
                if (order.pxlPackageUnits != null) foreach (CPackageUnit pu in order.pxlPackageUnits)
                {
                    if (pu.pxlDmgImagesGuids != null)
                    {
                        foreach (string sPic in pu.pxlDmgImagesGuids)
                        {
                            CToDoImage imagetodo = new CToDoImage();
                            imagetodo.pi4ObjectId = order.pi4OIdServer;
                            imagetodo.pi4Status = 1;
                            imagetodo.peImageType = CToDoImage.EImageType.ShipmentImage;
                            imagetodo.psImagePath = sPic;
                            // For damage images, psErrorText carries the unit's barcode.
                            imagetodo.psErrorText = pu.psBarcode;
                            imagetodos.Add(imagetodo);
                        }
                    }
                }
                // InsertAll is called even when no picture was found and the list is empty.
                using (CSQL.LockDb())
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert all Image Todos for orders"));
                    CSQL.pDBLocked.InsertAll(imagetodos);
                }                
                

            }
            catch (Exception exc)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Create ToDo Exception:" + exc.StackTrace));
                order.pbReadOnly = false;
            }
            #endregion

        }

        /// <summary>
        /// Queues one loading scan result for a whole set of orders. The XML from
        /// CreateScanXMLDocument goes into a single CToDo of type LoadingScanIndirect. A null
        /// argument queues nothing.
        /// </summary>
        internal static void CreateScanResultTodo(IEnumerable<COrder> xmlOrders)
        {
            List<CToDo> todosToInsert = new List<CToDo>();
            if (xmlOrders != null)
            {
                XmlDocument xmlDoc = CreateScanXMLDocument(xmlOrders);
                CToDo todo = new CToDo();
                todo.pi4Type = 791;
                todo.ptCreationDate = System.DateTime.Now;
                todo.pi4Status = 1;
                // If no loading end status is configured, the status code is "0".
                todo.psStatusCode = CStatusCode.LoadingEndStatus() != null ? CStatusCode.LoadingEndStatus().ps4StatusCode : "0";
                // InnerXml gives the markup without an XML declaration and without indentation,
                // unlike the indented text stored by CreateScanMessage.
                todo.psAdditionalInfo = xmlDoc.InnerXml;
                // The list must not be empty and its first order must have a transport order,
                // otherwise this line throws. Only that first transport order's server id is
                // stored.
                todo.psMTCIds = xmlOrders.FirstOrDefault().pTransportOrder.pi4ServerOId.ToString();
                todo.eMessageType = CToDo.EMessageType.LoadingScanIndirect;
                todosToInsert.Add(todo);
                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.InsertAll(todosToInsert);
                }
            }
        }

        /// <summary>
        /// Builds &lt;scanxml&gt; with one &lt;order&gt; per non-null order, carrying its unloading
        /// end status, and one &lt;pu&gt; per unit that has an unloading status.
        /// </summary>
        public static XmlDocument CreateUnloadingScanXMLDocument(IEnumerable<COrder> xmlOrders)
        {
            // The document is built as text and parsed once at the end. An empty order list still
            // gives a valid document, an empty scanxml element.
            XmlDocument doc = new XmlDocument();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<scanxml>");
            // A null sequence throws here. Null entries inside the sequence are skipped by the
            // check below.
            foreach (COrder coOrder in xmlOrders)
            {
                if (coOrder != null)
                {
                    // Pickups get the pickup end status and all other types the delivery end
                    // status; "0" is used where none is configured.
                    string unloadingDelivery = CStatusCode.UnloadingEndStatusDelivery() != null ? CStatusCode.UnloadingEndStatusDelivery().ps4StatusCode : "0";
                    string unloadingPickup = CStatusCode.UnloadingEndStatusPickup() != null ? CStatusCode.UnloadingEndStatusPickup().ps4StatusCode : "0";
                    string currentOrderLoadingStatusCode = "";
                    if (coOrder.peOrderType == COrder.EOrderType.Pickup)
                    {
                        currentOrderLoadingStatusCode = unloadingPickup;
                    }
                    else
                    {
                        currentOrderLoadingStatusCode = unloadingDelivery;
                    }
                    // For example, pickup order 4711 with a configured pickup end status of 60
                    // gives an order element with orderOId 4711 and status 60.
                    sb.Append("<order orderOId=\"" + coOrder.pi4OIdServer + "\" status=\"" + currentOrderLoadingStatusCode + "\">");
                    if (coOrder.pxlPackageUnits != null)
                    {
                        foreach (CPackageUnit coPackageUnit in coOrder.pxlPackageUnits)
                        {
                            // Units without an unloading status are left out entirely; they are
                            // not sent with an empty status.
                            if (coPackageUnit.pbUnloadingStatusExists)
                            {
                                // Only the latest unloading status of each unit is reported.
                                string currentPackageStatusCode = coPackageUnit.pxlUnloadingStatus.LastOrDefault().ps4StatusCode;
                                sb.AppendFormat("<pu code=\"{0}\" status=\"{1}\"/>", coPackageUnit.psBarcode, currentPackageStatusCode);
                            }
                        }
                    }
                    sb.Append("</order>");
                }
            }
            sb.Append("</scanxml>");
            doc.LoadXml(sb.ToString());
            return doc;
        }

        /// <summary>
        /// This is the loading counterpart of CreateUnloadingScanXMLDocument. The order element has
        /// no status attribute, and each unit reports its latest loading status.
        /// </summary>
        private static XmlDocument CreateScanXMLDocument(IEnumerable<COrder> xmlOrders)
        {
            // Built the same way as the unloading document; with no orders the result is an empty
            // scanxml element.
            XmlDocument doc = new XmlDocument();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<scanxml>");
            foreach (COrder coOrder in xmlOrders)
            {
                if (coOrder != null)
                {
                    sb.Append("<order orderOId=\"" + coOrder.pi4OIdServer + "\">");
                    if (coOrder.pxlPackageUnits != null)
                    {
                        foreach (CPackageUnit coPackageUnit in coOrder.pxlPackageUnits)
                        {
                            // Units without a loading status are left out, as in the unloading
                            // version.
                            if (coPackageUnit.pbLoadingStatusExists)
                            {
                                string currentPackageStatusCode = coPackageUnit.pxlLoadingStatus.LastOrDefault().ps4StatusCode;
                                sb.AppendFormat("<pu code=\"{0}\" status=\"{1}\"/>", coPackageUnit.psBarcode, currentPackageStatusCode);
                            }
                        }
                    }
                    sb.Append("</order>");
                }
            }
            sb.Append("</scanxml>");
            doc.LoadXml(sb.ToString());
            return doc;
        }

        /// <summary>
        /// Cuts text into pieces of chunkSize characters, with the last piece possibly shorter:
        /// "abcdefg" with size 3 gives "abc", "def", "g". Empty text gives an empty list. chunkSize
        /// must be positive; with zero the offset never advances.
        /// </summary>
        private IList<string> SplitIntoChunks(string text, int chunkSize)
        {
            List<string> chunks = new List<string>();
            int offset = 0;
            while (offset < text.Length)
            {
                int size = Math.Min(chunkSize, text.Length - offset);
                chunks.Add(text.Substring(offset, size));
                offset += size;
            }
            return chunks;
        }

        #region IM/EX/TXII PU-Scan / Item-Scan

        /// <summary>
        /// Writes one Address element with the given role number. Address must not be null.
        /// </summary>
        private static void SerializeAddress(XmlNode ShipmentNode, CAddress Address, int i4AdrRole)
        {

            // The element is created from the shipment node's OwnerDocument, because
            // XmlNode.AppendChild rejects a node that was created by a different document.
            XmlNode newAdrNode = ShipmentNode.AppendChild(ShipmentNode.OwnerDocument.CreateElement("Address"));
            // ADRRole is written first, followed by the address fields in a fixed order that the
            // receiver sees unchanged from call to call.
            AddValue(newAdrNode, "ADRRole", i4AdrRole.ToString());
            AddValue(newAdrNode, "CID", Address.psCID);
            AddValue(newAdrNode, "Name1", Address.psName1);
            AddValue(newAdrNode, "Name2", Address.psName2);
            AddValue(newAdrNode, "Street1", Address.psStreet1);
            AddValue(newAdrNode, "Street2", Address.psStreet2);
            AddValue(newAdrNode, "ZIP", Address.psZip);
            AddValue(newAdrNode, "City", Address.psCity);
            AddValue(newAdrNode, "Country", Address.psCountry);
            AddValue(newAdrNode, "Tel", Address.psTel);
            AddValue(newAdrNode, "Fax", Address.psFax);
            AddValue(newAdrNode, "Contact", Address.psContact);
        }

        /// <summary>
        /// Wraps one free text message for several orders in one Messages document, one Message per
        /// order, and queues it as a single CToDo of type Message. The Message elements share the
        /// type and text and differ in coordinates and OIdSender.
        /// </summary>
        internal static void CreateMessage(IEnumerable<COrder> Orders, int i4MessageType, string sMessageText)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create message for order"));
            XmlDocument messagesDoc = new XmlDocument();
            messagesDoc.LoadXml(@"<Messages></Messages>");

            XmlNode messagesNode = messagesDoc.SelectSingleNode("Messages");
            foreach (COrder order in Orders)
            {
                // Refresh reloads the order so that the coordinates written below are current.
                order.Refresh();
                // The Message element is filled first and appended to the root at the end of each
                // pass.
                XmlNode messageNode = messagesDoc.CreateElement("Message");
                
                // The caller's numeric message type is sent as text.
                AddValue(messageNode, "MsgType", i4MessageType.ToString());
                // Both TN elements are written with empty text.
                AddValue(messageNode, "TNSender", "");
                AddValue(messageNode, "TNRecipient", "");

                AddValue(messageNode, "FinishOrderDate", FormatAsTNDate(DateTime.Now));
                AddValue(messageNode, "CreationDate", FormatAsTNDate(DateTime.Now));
                // Coordinates are sent only when saving geo coordinates is switched on (value 1).
                if (CConfig.pCurrent.piSaveGeoCoords == 1)
                {
                    AddValue(messageNode, "Latitude", order.psCoordinateLatitude.ToString());
                    AddValue(messageNode, "Longitude", order.psCoordinateLongitude.ToString());
                }

                AddValue(messageNode, "MsgText", sMessageText);
                // The Shipment child holds only OIdSender, the order's pi4OIdTranspoDispoServer.
                XmlNode shipmentNode = messagesDoc.CreateElement("Shipment");
                messageNode.AppendChild(shipmentNode);
                AddValue(shipmentNode, "OIdSender", order.pi4OIdTranspoDispoServer.ToString());

                messagesNode.AppendChild(messageNode);
            }

            StringWriter sw = new StringWriter();
            XmlTextWriter xw = new XmlTextWriter(sw);
            xw.Formatting = Formatting.Indented;
            messagesDoc.WriteTo(xw);

            // The payload is the whole indented document, and psMTCIds stays unset.
            CToDo todo = new CToDo {  pi4Type = 791, ptCreationDate = DateTime.Now, psAdditionalInfo = sw.ToString(), eMessageType = CToDo.EMessageType.Message, pi4Status = 1 };

            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.Insert(todo);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new todo"));
            }

        }

        internal static void CreateMessage(CMessage message)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create message"));
            XmlDocument messagesDoc = new XmlDocument();
            messagesDoc.LoadXml(@"<Messages></Messages>");

            XmlNode messagesNode = messagesDoc.SelectSingleNode("Messages");


            XmlNode messageNode = messagesDoc.CreateElement("Message");

            // MsgType is fixed at 0 here, while the order overload takes it from the caller.
            AddValue(messageNode, "MsgType", "0");
            AddValue(messageNode, "TNSender", "");
            AddValue(messageNode, "FinishOrderDate", FormatAsTNDate(DateTime.Now));
            // The creation date is taken from the message itself, while FinishOrderDate is the
            // send time.
            AddValue(messageNode, "CreationDate", FormatAsTNDate(message.pxtCreationDate));
            if (CConfig.pCurrent.piSaveGeoCoords == 1)
            {
                AddValue(messageNode, "Latitude", message.psCoordinateLatitude.ToString());
                AddValue(messageNode, "Longitude", message.psCoordinateLongitude.ToString());
            }

            AddValue(messageNode, "MsgText", message.psMsgText);
            // A Shipment element is added only when the message belongs to an order; pi4OrderOId 0
            // means no order, and pOrder is then not read.
            if (message.pi4OrderOId != 0)
            {
                XmlNode shipmentNode = messagesDoc.CreateElement("Shipment");
                messageNode.AppendChild(shipmentNode);
                AddValue(shipmentNode, "OIdSender", message.pOrder.pi4OIdTranspoDispoServer.ToString());
            }
            messagesNode.AppendChild(messageNode);

            // Only the Messages element is stored, with no XML declaration.
            CToDo todo = new CToDo { pi4Type = 791, psAdditionalInfo = messagesNode.OuterXml, ptCreationDate = DateTime.Now, psMTCIds = message.pi4OrderOId.ToString(), eMessageType = CToDo.EMessageType.Message, pi4Status = 1 };

            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.Insert(todo);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new todo"));

                CReference reference = new CReference();
                reference.pi4ToDoId = todo.pi4OId;
                // This reference fills pi4MessageOId and leaves the order fields that
                // CreateScanMessage uses unset.
                reference.pi4MessageOId = message.pi4OId;
                CSQL.pDBLocked.Insert(reference);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new reference"));
            }

        }

        internal static void CreateAlriraMessage(CAlriraStatus status, CAlriraTransportOrder real)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create alrira status message"));
            // This picks the first customer status code whose special meanings contain "Stop". If
            // there is none, FirstOrDefault returns a default pair whose Value is null, which the
            // next check handles.
            var tourEndStatus = CStatusCode.pDicCustomerStatusCodes.Where(c => c.Value.pxlSpecialMeaning.Contains("Stop")).FirstOrDefault();
            // The tour end check compares status codes as strings, so 050 and 50 count as
            // different codes.
            if (tourEndStatus.Value != null && status.ps4StatusCode == tourEndStatus.Value.ps4StatusCode)
            {
                using (CSQL.LockDb())
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set alrira order to done"));
                    real.peRecordState = CAlriraTransportOrder.ERecordState.Done;
                    CSQL.pDBLocked.Update(real);
                }
            }
            try
            {
                // psAdditionalInfo carries the status creation time in TN date format, and
                // psMTCIds carries the roll card id.
                CToDo todo = new CToDo { pi4Type = 791, psStatusCode = status.ps4StatusCode, ptCreationDate = DateTime.Now, psCoordinateLatitude = status.psCoordinateLatitude, psCoordinateLongitude = status.psCoordinateLongitude, piProviderType = status.piProviderType, pfAccuracy = status.pfAccuracy, psAdditionalInfo = FormatAsTNDate(status.pxtCreatedOn), psMTCIds = status.pi4RollCardId.ToString(), eMessageType = CToDo.EMessageType.Alrira, pi4Status = 1 };

                using (CSQL.LockDb())
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new todo"));
                    CSQL.pDBLocked.Insert(todo);
                }
            }
            catch (Exception exc)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Status message for alrira cannot created."));
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, exc.StackTrace));
            }
        }

        /// <summary>
        /// Same as the overload above, without the tour end check, but it also sends the status's
        /// extra text.
        /// </summary>
        internal static void CreateAlriraMessage(CStatus status)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create alrira status message"));
            try
            {
                CToDo todo = new CToDo { pi4Type = 791, ptCreationDate = DateTime.Now, psStatusCode = status.ps4StatusCode, psExtraValue = status.psMsgTextExtra, psCoordinateLatitude = status.psCoordinateLatitude, psCoordinateLongitude = status.psCoordinateLongitude, piProviderType = status.piProviderType, pfAccuracy = status.pfAccuracy, psAdditionalInfo = FormatAsTNDate(status.pxtCreatedOn), psMTCIds = status.pi4RollCardId.ToString(), eMessageType = CToDo.EMessageType.Alrira, pi4Status = 1 };

                using (CSQL.LockDb())
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new todo"));
                    CSQL.pDBLocked.Insert(todo);
                }
            }
            catch (Exception exc)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Status message for alrira cannot created."));
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, exc.StackTrace));
            }
        }


        internal static void CreateMessage(CStatus Status, EMasterDataType type, bool isCustomerMessage)
        {
            if (Status.pOrder != null && !Status.pOrder.pbIsDemoData)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create status message"));
                if (Status.pAddress == null || Status.pAddress.pOrder == null)
                {
                    return;
                }
                XmlDocument messagesDoc = new XmlDocument();
                messagesDoc.LoadXml(@"<Messages></Messages>");

                XmlNode messagesNode = messagesDoc.SelectSingleNode("Messages");

                XmlNode messageNode = messagesDoc.CreateElement("Message");
                // The MDType attribute is left out for None.
                if (type == EMasterDataType.StatusCodeOrder || type == EMasterDataType.StatusCodeCustomerMessage)
                {
                    // The type travels as an attribute, so the child elements below are the same
                    // whatever type is passed.
                    XmlAttribute attr = messagesDoc.CreateAttribute("MDType");
                    attr.Value = type.ToString();
                    messageNode.Attributes.Append(attr);
                }
                // The element order differs from the other CreateMessage overloads:
                // FinishOrderDate comes before MsgType here.
                AddValue(messageNode, "FinishOrderDate", FormatAsTNDate(DateTime.Now));
                AddValue(messageNode, "MsgType", "0");
                AddValue(messageNode, "TNSender", "");
                AddValue(messageNode, "CreationDate", FormatAsTNDate(DateTime.Now));
                if (CConfig.pCurrent.piSaveGeoCoords == 1)
                {
                    AddValue(messageNode, "Latitude", Status.psCoordinateLatitude.ToString());
                    AddValue(messageNode, "Longitude", Status.psCoordinateLongitude.ToString());
                }
                try
                {
                    string desc = "";
                    // Customer messages look the code up among the customer status codes. All
                    // other statuses use the combined shipment status dictionary.
                    if (isCustomerMessage)
                    {
                        desc = CStatusCode.pDicCustomerStatusCodes[Status.ps4StatusCode].psDescription;
                    }
                    else
                    {
                        desc = CStatusCode.pdicShipmentAllStatusCodes[Status.ps4StatusCode].psDescription;
                    }

                    // For example, the description Delivered with the comment Gate 2 gives
                    // Delivered, a newline, then Gate 2. A null or empty comment leaves the
                    // description unchanged.
                    if (!string.IsNullOrEmpty(Status.psComment))
                        desc = desc + "\n" + Status.psComment;

                    AddValue(messageNode, "MsgText", desc);
                    XmlNode shipmentNode = messagesDoc.CreateElement("Shipment");
                    messageNode.AppendChild(shipmentNode);
                    // OIdSender is taken from the status itself here, not from its order.
                    AddValue(shipmentNode, "OIdSender", Status.pi4OIdTranspoDispoServer.ToString());

                    messagesNode.AppendChild(messageNode);

                    CToDo todo = new CToDo { pi4Type = 791, ptCreationDate = DateTime.Now, psAdditionalInfo = messagesNode.OuterXml, psStatusCode = Status.ps4StatusCode,psExtraValue = Status.psMsgTextExtra,psCoordinateLatitude = Status.psCoordinateLatitude, psCoordinateLongitude = Status.psCoordinateLongitude, piProviderType = Status.piProviderType, pfAccuracy = Status.pfAccuracy, psMTCIds = Status.pi4OIdMTC.ToString(), eMessageType = CToDo.EMessageType.Status, pi4Status = 1 };

                    using (CSQL.LockDb())
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new todo"));
                        CSQL.pDBLocked.Insert(todo);
                    }
                }
                catch(Exception exc)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Status message cannot created."));
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, exc.StackTrace));
                }
            }
        }
        #endregion

        #region Update Data
        /// <summary>
        /// Starts the message worker only when the CMessage table exists and no bulk insert is
        /// running; otherwise the call does nothing.
        /// </summary>
        public static void FillMessagesFromService()
        {
            // If the worker was never created, the call does nothing.
            if (Application.pPushMessageWorkerThread != null)
            {
                bool TableExists = false;
                using (CSQL.LockDb())
                {
                    // GetTableInfo returns the column list, which is empty when the table does not
                    // exist.
                    TableExists = (CSQL.pDBLocked.GetTableInfo("CMessage").Count > 0);
                }
                // Both conditions are checked after the lock has been released.
                if (TableExists && !Application.pbIsDatabaseActualInserting)
                {
                    Application.pPushMessageWorkerThread.StartThread();
                    XLog.DebugLog(XLog.EDebugLogLevel.Warning, "PushMessage worker thread start");
                }
            }
        }
        /// <summary>
        /// Same guard as FillMessagesFromService, for status codes and other master data.
        /// </summary>
        public static void FillMasterDataFromService()
        {
            if (Application.pPushMasterDataWorkerThread != null)
            {
                bool TableExists = false;
                using (CSQL.LockDb())
                {
                    TableExists = (CSQL.pDBLocked.GetTableInfo("CStatusCode").Count > 0);
                }
                if (TableExists && !Application.pbIsDatabaseActualInserting)
                {
                    Application.pPushMasterDataWorkerThread.StartThread();
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "push master worker thread start"));
                }
            }

        }

        /// <summary>
        /// The search text and callback are set before StartThread so the worker sees them on this
        /// run. Nothing starts until the configuration is initialized.
        /// </summary>
        public static void GetDriverOrdersForTour(string search, System.Action<bool> resultAction)
        {
            if (Application.pPushOrderWorkerThread != null)
            {
                bool TableExists = false;
                using (CSQL.LockDb())
                {
                    TableExists = (CSQL.pDBLocked.GetTableInfo("COrder").Count > 0);
                }
                // Order workers additionally wait for an initialized configuration.
                if (TableExists && Application.pbIsConfigInitialized && !Application.pbIsDatabaseActualInserting)
                {
                    // search and resultAction replace whatever a previous call left on the shared
                    // worker object.
                    Application.pPushOrderWorkerThread.psManuellSearch = search;
                    Application.pPushOrderWorkerThread.InfoUpdateAction = resultAction;
                    Application.pPushOrderWorkerThread.StartThread();
                    XLog.DebugLog(XLog.EDebugLogLevel.Warning, "PushOrder worker thread start");
                }
            }

        }

        /// <summary>
        /// Starts the normal order fetch. If the worker is already running, this only sets
        /// pbFetchAgain, so this method never starts a second run.
        /// </summary>
        public static void FillOrdersFromService()
        {
            if (Application.pPushOrderWorkerThread != null)
            {
                bool TableExists = false;
                using (CSQL.LockDb())
                {
                    TableExists = (CSQL.pDBLocked.GetTableInfo("COrder").Count > 0);
                }
                if (Application.pPushOrderWorkerThread.pbRunning)
                {
                    // The running fetch may have asked the back-end before these orders were there.
                    Application.pPushOrderWorkerThread.pbFetchAgain = true;
                }
                else if (TableExists && Application.pbIsConfigInitialized && !Application.pbIsDatabaseActualInserting)
                {
                    // A null search marks this as a normal fetch and clears a search left by
                    // GetDriverOrdersForTour.
                    Application.pPushOrderWorkerThread.psManuellSearch = null;
                    Application.pPushOrderWorkerThread.StartThread();
                    XLog.DebugLog(XLog.EDebugLogLevel.Warning, "PushOrder worker thread start");
                }
            }

        }

        /// <summary>
        /// Imports the TransportOrders/Shipments layout. The result lists the ObjectId of every
        /// shipment not yet stored, or is null on any exception.
        /// </summary>
        internal static List<string> ImportOrdersXML(string xml)
        {
            List<string> oidlist = new List<string>();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xml);
                // i4Seq counts only shipments that are imported. If shipment A is already stored
                // and B and C are new, B gets 0 and C gets 1.
                int i4Seq = 0;

                #region create orders
                // Only shipments under TransportOrders/TransportOrder/Shipments are read. This
                // importer neither creates a transport order row nor links the orders to one.
                foreach (XmlNode node in xmlDoc.SelectNodes("/TransportOrders/TransportOrder/Shipments/Shipment"))
                {

                    #region Datapreparation
                    string sOrderNr = node.GetTextSafe("ShipmentNo");
                    bool bAlreadyExists = false;
                    using (CSQL.LockDb())
                    {
                        // Duplicates are detected by ShipmentNo against the stored plain
                        // reference.
                        if (CSQL.pDBLocked.Table<COrder>().Where(o => o.psReference == sOrderNr).Count() > 0)
                            bAlreadyExists = true;
                    }
                    if (bAlreadyExists == false)
                    {

                        COrder coOrder = new COrder();

                        List<CInstruction> lstComInstructions = new List<CInstruction>();

                        #endregion

                        coOrder.peOrderBadgeState = COrder.EOrderBadgeState.New;

                        // The ObjectId attribute is required. Without it the indexer gives null,
                        // InnerText throws and the whole import returns null.
                        string tmpStr = node.Attributes["ObjectId"].InnerText;
                        // The id is listed before the shipment is parsed, so it is listed even if
                        // a later step throws.
                        oidlist.Add(tmpStr);
                        // Post-increment, so the first new shipment gets sequence 0.
                        coOrder.pi4SequenceOnTransportOrder = i4Seq++;

                        // Only a code equal to the Shipment enum value gives Shipment; every other
                        // code, including a missing one, gives Pickup.
                        if (node.SelectSingleNode("ShipmentType").GetTextSafe("Code").ToInt() == (int)COrder.EOrderType.Shipment)
                        {
                            coOrder.peOrderType = COrder.EOrderType.Shipment;
                        }
                        else
                        {
                            coOrder.peOrderType = COrder.EOrderType.Pickup;
                        }
                        // Any AutoAccept value other than "N", even an empty one, accepts the
                        // order, and shipments are always accepted.
                        if (node.GetTextSafe("AutoAccept") != "N" || coOrder.peOrderType == COrder.EOrderType.Shipment)
                            coOrder.peRecordState = COrder.ERecordState.Accept;
                        else
                            coOrder.peRecordState = COrder.ERecordState.New;
                        // This customer setting overrides the AutoAccept rule above, but the
                        // Status attribute handled below can still set the state to Done or Work.
                        if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
                        {
                            coOrder.peRecordState = COrder.ERecordState.Accept;
                        }

                        #region Test: Status="Done" vorab importieren
                        // More than two attributes on the Shipment node is taken to mean that
                        // Status and AdditionalFile are both present. If either is missing, the
                        // indexer returns null, InnerText throws, and the whole import ends in the
                        // catch.
                        if (node.Attributes.Count > 2)
                        {
                            if (node.Attributes["Status"].InnerText == "Done")
                            {
                                coOrder.pbReadOnly = true;
                                coOrder.peRecordState = COrder.ERecordState.Done;
                            }
                            else if (node.Attributes["Status"].InnerText == "Work")
                            {
                                coOrder.peRecordState = COrder.ERecordState.Work;
                            }
                            coOrder.psAdditionalFile = node.Attributes["AdditionalFile"].InnerText;
                        }
                        #endregion                    

                        coOrder.pi4OIdTranspoDispoServer = node.GetTextSafe("ServerOId").ToInt();
                        // pi4OIdServer is parsed from the same ObjectId attribute whose text was
                        // added to the id list.
                        coOrder.pi4OIdServer = node.Attributes["ObjectId"].InnerText.ToInt();

                        #region read Data
                        coOrder.psReference = node.GetTextSafe("ShipmentNo");
                        coOrder.psPostageCode = node.GetTextSafe("PostageCode");
                        coOrder.pr4ValueOfGoods = node.GetTextSafe("GoodsValueAmount").ToFloat();
                        coOrder.pr4InsuranceValue = node.GetTextSafe("InsuranceValueAmount").ToFloat();
                        coOrder.pr4COD = node.GetTextSafe("CODValueAmount").ToFloat();
                        // Every imported order starts with pbFirstView true and badge state New.
                        coOrder.pbFirstView = true;
                        coOrder.psFreetext = node.GetTextSafe("Freetext");

                        #region HI-Instructions
                        // Instructions are numbered from 0 in document order through i4HISeq.
                        XmlNodeList xmlNodesInst = node.SelectNodes("HandlingInstructions/HInstruction");
                        if (xmlNodesInst != null)
                        {
                            int i4HISeq = 0;
                            foreach (XmlNode hiNode in xmlNodesInst)
                            {
                                CInstruction coInstr = new CInstruction();
                                coInstr.pi4Sequence = i4HISeq;
                                coInstr.psCode = hiNode.GetTextSafe("HICode");
                                coInstr.psText = hiNode.GetTextSafe("Text");
                                string sDate = hiNode.GetTextSafe("Date");
                                if (string.IsNullOrEmpty(sDate))
                                {
                                    coInstr.pbDateAvailable = false;
                                }
                                else
                                {
                                    coInstr.pbDateAvailable = true;
                                    // This strips the "{ts '...'}" wrapper that FormatAsTNDate
                                    // produces, then parses the rest with DateTime.Parse in the
                                    // current culture. A value that does not parse throws and ends
                                    // the import.
                                    sDate = sDate.Replace("{ts ", "").Replace("'", "").Replace("}", "");
                                    coInstr.pxsDate = DateTime.Parse(sDate);
                                }
                                i4HISeq++;
                                lstComInstructions.Add(coInstr);
                            }
                        }

                        // Only the exact text 1 sets the hazardous flag; any other value, true
                        // included, gives false.
                        coOrder.pbHazardousMaterials = node.GetTextSafe("HazardousMaterials") == "1" ? true : false;
                        #endregion HI-Instructions

                        #region POrder

                        XmlNode tmpPOrderList = node.SelectSingleNode("PremiumOrders");
                        string tmpPOrder = "";
                        if (tmpPOrderList != null)
                        {
                            foreach (XmlNode tmpNode in tmpPOrderList.SelectNodes("POrder"))
                            {
                                string id = tmpNode.GetTextSafe("POrderId");
                                string text = tmpNode.GetTextSafe("POrderText");
                                if (text != null && text != "")
                                {
                                    // Premium orders are flattened to "id|text" entries separated
                                    // by '#', with the trailing '#' removed afterwards. For
                                    // example, id 7 with text "x" followed by id 9 without text
                                    // gives "7|x#9". A missing PremiumOrders node gives "".
                                    tmpPOrder = tmpPOrder + id + "|" + text + "#";
                                }
                                else
                                {
                                    tmpPOrder = tmpPOrder + id + "#";
                                }
                            }
                            if (tmpPOrder != "")
                            {
                                tmpPOrder = tmpPOrder.Substring(0, tmpPOrder.Length - 1);
                            }
                        }
                        coOrder.psPremiumOrder = tmpPOrder;

                        #endregion POrder
                        #region TimeSlot
                        // A TimeSlot with only one of From or To still gets the full text, with
                        // the missing side left blank.
                        XmlNode tmpTimeSlots = node.SelectSingleNode("TimeSlot");
                        if (tmpTimeSlots != null)
                        {
                            string from = tmpTimeSlots.GetTextSafe("From");
                            string to = tmpTimeSlots.GetTextSafe("To");
                            if (from == "" && to == "")
                            {
                                coOrder.psTimeSlot = "";
                            }
                            else
                            {
                                // The time slot is stored as display text built from localized
                                // labels, so the stored value depends on the UI language at import
                                // time. If From and To are both empty, it stays "".
                                coOrder.psTimeSlot = GetRes("OrderDetail_OrderTimeSlot") + " " + GetRes("OrderDetail_OrderTimeSlotFrom") + " " + from + " - " + GetRes("OrderDetail_OrderTimeSlotTo") + " " + to;
                            }
                        }
                        else
                        {
                            coOrder.psTimeSlot = "";
                        }
                        #endregion TimeSlot
                        #region Vorgeschriebenes Beladedatum
                        if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                        {
                            try
                            {
                                // Parse errors are swallowed, so pxtLoadDate keeps its default.
                                // The format is fixed to month/day/year with '/' whatever the
                                // device culture.
                                DateTime dte = DateTime.ParseExact(node.GetTextSafe("LoadingDate"), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                                coOrder.pxtLoadDate = dte;
                            }
                            catch (Exception)
                            {
                            }
                        }
                        #endregion Vorgeschriebenes Beladedatum
                        #region Description

                        // psDescription1 and psDescription2 are set only when present, so a
                        // missing text leaves the property at its default.
                        if (!string.IsNullOrEmpty(node.GetTextSafe("DescText1")))
                        {
                            coOrder.psDescription1 = node.GetTextSafe("DescText1");
                        }
                        if (!string.IsNullOrEmpty(node.GetTextSafe("DescText2")))
                        {
                            coOrder.psDescription2 = node.GetTextSafe("DescText2");
                        }
                        //Old stuff
                        coOrder.psDescription = node.GetTextSafe("DescText1");
                        // Each non-empty field is appended. For example, DescText1 "A" with
                        // UnloadingPlace "B" ends as "A Entladestelle:B". psDescription1 and
                        // psDescription2 above keep the separate texts.
                        if (!string.IsNullOrEmpty(node.GetTextSafe("DescText2")))
                        {
                            coOrder.psDescription += " " + node.GetTextSafe("DescText2");
                        }
                        if (!string.IsNullOrEmpty(node.GetTextSafe("LoadingPlace")))
                        {
                            coOrder.psDescription += " Ladestelle:" + node.GetTextSafe("LoadingPlace");
                        }
                        if (!string.IsNullOrEmpty(node.GetTextSafe("UnloadingPlace")))
                        {
                            coOrder.psDescription += " Entladestelle:" + node.GetTextSafe("UnloadingPlace");
                        }

                        #endregion Description
                        #region Gewicht

                        coOrder.pr4GrossWeight = node.GetTextSafe("GrossWeightValue").ToFloat();
                        #endregion Gewicht

                        #region Einheiten
                        if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                        {
                            int nUnits = 0;
                            // Only the last LoadingContent that parses as an integer is kept; the
                            // values are not summed. With 5 and then 8 the order gets 8. With no
                            // numeric value it gets 0.
                            foreach (XmlNode xPositionNode in node.SelectNodes("TransportOrderPositions/ConsolidatedPu"))
                            {
                                int nas;
                                if (int.TryParse(xPositionNode.GetTextSafe("LoadingContent"), out nas))
                                {
                                    nUnits = nas;
                                }

                            }
                            coOrder.pi4Units = nUnits;
                        }
                        #endregion Einheiten
                        #endregion read Data
                        #region In Datenbank schreiben

                        // Each write takes its own lock and no transaction spans the import. An
                        // exception part way through leaves the order, positions and units already
                        // written.
                        using (CSQL.LockDb())
                        {
                            // The order is inserted before its positions because each position
                            // stores coOrder.pi4OId, which is read after this insert.
                            CSQL.pDBLocked.Insert(coOrder);
                        }

                        foreach (XmlNode xPositionNode in node.SelectNodes("TransportOrderPositions/ConsolidatedPu"))
                        {
                            CPosition coPosition = new CPosition();
                            coPosition.pi4OrderOId = coOrder.pi4OId;
                            coPosition.psPackageCode = xPositionNode.GetTextSafe("PackageCode");
                            coPosition.psContentDesc = xPositionNode.GetTextSafe("ContentDesc");
                            coPosition.psTLPackageCode = xPositionNode.GetTextSafe("TLPackageCode");
                            coPosition.pr8GrossWeight = xPositionNode.GetTextSafe("GrossWeightValue").ToFloat();
                            coPosition.pi4NoPackagesOnPaletts = xPositionNode.GetTextSafe("NoPackagesOnPaletts").ToInt();
                            coPosition.pi4KindOfPackageOnPaletts = xPositionNode.GetTextSafe("KindOfPackageOnPaletts").ToInt();
                            coPosition.psSignAndNo = xPositionNode.GetTextSafe("SignAndNo");
                            coPosition.pr8FreightWeight = xPositionNode.GetTextSafe("PosWeight").ToFloat();
                            // pi4PosNo is filled from NumPu. CreateScanMessage later sends this
                            // value back as NumPu.
                            coPosition.pi4PosNo = xPositionNode.GetTextSafe("NumPu").ToInt();
                            // Each ConsolidatedPu needs an ObjectId attribute. Without it the
                            // import stops and returns null.
                            coPosition.pi4Server4OId = xPositionNode.Attributes["ObjectId"].InnerText.ToInt();

                            //Aufnehmen / Zuladung
                            if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                            {
                                coPosition.psLoadUnit = xPositionNode.GetTextSafe("ContainerType");
                                coPosition.pi4Amount = xPositionNode.GetTextSafe("NumContainer").ToInt();
                                coPosition.pi4AmountUnits = xPositionNode.GetTextSafe("LoadingContent").ToInt();
                                coPosition.psPartNr = xPositionNode.GetTextSafe("PartNr");
                            }
                            using (CSQL.LockDb())
                            {
                                CSQL.pDBLocked.Insert(coPosition);
                            }
                            List<CPackageUnit> lstPku = new List<CPackageUnit>();

                            foreach (XmlNode pu in xPositionNode.SelectNodes("Pu"))
                            {
                                CPackageUnit tmpunit = new CPackageUnit();
                                tmpunit.pi4ObjectId = pu.Attributes["ObjectId"].InnerText.ToInt();

                                // Units point to their position through its key, which is read
                                // after the position's insert.
                                tmpunit.pi4PositionOId = coPosition.pi4OId;
                                tmpunit.pi4BarcodeType = pu.GetTextSafe("BarcodeType").ToInt();
                                tmpunit.psBarcode = pu.GetTextSafe("Barcode");

                                lstPku.Add(tmpunit);
                            }
                            using (CSQL.LockDb())
                            {
                                CSQL.pDBLocked.InsertAll(lstPku);
                            }
                            // The address lookups run inside the position loop, once per position.
                            // A shipment without ConsolidatedPu elements gets no addresses from
                            // this importer.
                            XmlNode senderNode = node.SelectSingleNode("Addresses/Address[AddressType/Code='1']");
                            XmlNode recipientNode = node.SelectSingleNode("Addresses/Address[AddressType/Code='0']");
                            // The node found with code '1' goes to pRecipientAddress and the one
                            // with code '0' goes to pSenderAddress, the opposite of what the
                            // variable names suggest.
                            if (senderNode != null)
                            {
                                coOrder.pRecipientAddress = ImportAddress(senderNode);
                            }
                            if (recipientNode != null)
                            {
                                coOrder.pSenderAddress = ImportAddress(recipientNode);
                            }
                        }

                        #endregion
                    }
                }

                #endregion



            }
            catch (Exception ex)
            {
                // Any exception discards the id list and returns null, even when some shipments
                // were already written. Callers treat null differently from an empty list.
                return null;
            }
            return oidlist;
        }

        private static void CreateCloneShipment(COrder masterOrder)
        {
        }

        /// <summary>
        /// Um DE Demo für Directload vorzuführen
        /// </summary>
        internal static void ImportDEMO_DIRECTLOAD_OrdersXML(string xml)
        {
            // Demo import for direct load: stores each new shipment as a demo order together with
            // its opposite-type clone, under a DirectLoad transport order.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Import xml"));
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xml);
                // In this layout, Shipment elements sit directly under each TransportOrder.
                foreach (XmlNode tmpTONode in xmlDoc.SelectNodes("/TransportOrders-XML/TransportOrder"))
                {

                    #region Datapreparation
                    string sOrderNr = tmpTONode.GetTextSafe("Reference");
                    string sRefCrypt = "";
                    // A new ELCryptograph is created for each transport order.
                    ELCryptograph crypt = new ELCryptograph();
                    if (!string.IsNullOrEmpty(sOrderNr))
                    {
                        sRefCrypt = crypt.EncryptString(sOrderNr);
                    }

                    CTransportOrder TONew = null;
                    using (CSQL.LockDb())
                    {

                        // The lookup compares psReference with the encrypted reference.
                        TONew = CSQL.pDBLocked.Table<CTransportOrder>().Where(o => o.psReference == sRefCrypt).FirstOrDefault();
                    }
                    #endregion
                    // A transport order that is found is reused, and its shipments are still
                    // checked one by one below.
                    if (TONew == null)
                    {
                        TONew = new CTransportOrder();

                        TONew.peTransportOrderStatus = CTransportOrder.ETransportOrderStatus.New;

                        TONew.psReference = tmpTONode.GetTextSafe("Reference");
                        TONew.pi4ServerOId = tmpTONode.Attributes["ObjectId"].InnerText.ToInt();
                        TONew.psImportTNAlias = tmpTONode.GetTextSafe("ImportTNAlias");
                        TONew.psTransportEnd = tmpTONode.GetTextSafe("TransportEnd");
                        TONew.psTransportStart = tmpTONode.GetTextSafe("TransportStart");
                        // Each of the three location flags is true only for the exact text 1.
                        TONew.pbIsOnLocationStart = tmpTONode.GetTextSafe("IsOnLocationStart") == "1" ? true : false;
                        TONew.pbHasArrivedLocationEnd = tmpTONode.GetTextSafe("HasArrivedLocationEnd") == "1" ? true : false;
                        TONew.pbHasLeftLocationStart = tmpTONode.GetTextSafe("HasLeftLocationStart") == "1" ? true : false;
                        TONew.pi4ExternalOId = tmpTONode.GetTextSafe("ExternalOId").ToInt();
                        // This importer always stores the type DirectLoad, whatever the XML says.
                        // After such an import, ImportVelrorexOrdersXML returns early without
                        // writing anything.
                        TONew.peTransportOrderType = CTransportOrder.ETransportOrderType.DirectLoad;
                        using (CSQL.LockDb())
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new transport order"));
                            // The insert gives TONew the key that every order below stores in
                            // pi4OTransportOrderId.
                            CSQL.pDBLocked.Insert(TONew);
                        }
                    }
                    bool bAlreadyExists = false;
                    // The flag is reset after each duplicate, so every shipment gets its own
                    // check.
                    foreach (XmlNode node in tmpTONode.SelectNodes("Shipment"))
                    {
                        int pi4ObjectId = node.Attributes["ObjectId"].InnerText.ToInt();

                        List<COrder> TOLoaded = null;
                        using (CSQL.LockDb())
                        {
                            // The first duplicate check is by server object id.
                            TOLoaded = CSQL.pDBLocked.Table<COrder>().Where(o => o.pi4OIdServer == pi4ObjectId).ToList();
                        }
                        if (TOLoaded.Count > 0)
                            bAlreadyExists = true;


                        if (bAlreadyExists == true)
                        {
                            bAlreadyExists = false;
                        }
                        else
                        {
                            int tdId = node.GetTextSafe("ServerOId").ToInt();
                            List<COrder> allOrders = null;
                            using (CSQL.LockDb())
                            {
                                allOrders = CSQL.pDBLocked.Table<COrder>().ToList();
                            }
                            // A second duplicate check matches the ServerOId against every stored
                            // order, which loads the whole order table into memory.
                            if (allOrders != null && allOrders.Count > 0 && allOrders.Where(o => o.pi4OIdTranspoDispoServer == tdId).ToList().Count > 0)
                            {
                                bAlreadyExists = false;
                            }
                            else
                            {
                                COrder coOrder = new COrder();
                                coOrder.pxtCreationDate = DateTime.Now;
                                List<CInstruction> lstComInstructions = new List<CInstruction>();

                                // Marking the order as demo data keeps CreateMessage(CStatus, ...)
                                // from queuing status messages for it.
                                coOrder.pbIsDemoData = true;
                                coOrder.peOrderBadgeState = COrder.EOrderBadgeState.New;
                                // The sequence comes from SequenceOnTransportOrder in the XML, not
                                // from a counter.
                                coOrder.pi4SequenceOnTransportOrder = node.GetTextSafe("SequenceOnTransportOrder").ToInt();

                                coOrder.pi4OTransportOrderId = TONew.pi4OId;
                                // The code is cast straight to the enum, so any integer is
                                // accepted as an order type.
                                COrder.EOrderType i4nr = (COrder.EOrderType)node.SelectSingleNode("ShipmentType").GetTextSafe("Code").ToInt();
                                coOrder.peOrderType = i4nr;
                                //wenn die Option gesetzt ist und Typ == Shipment
                                if (node.GetTextSafe("AutoAccept") != "N" || coOrder.peOrderType == COrder.EOrderType.Shipment)
                                    coOrder.peRecordState = COrder.ERecordState.Accept;
                                else
                                    coOrder.peRecordState = COrder.ERecordState.New;
                                if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
                                {
                                    coOrder.peRecordState = COrder.ERecordState.Accept;
                                }
                                // A pickup auto accept setting on the transport order accepts the
                                // order regardless of AutoAccept.
                                if (TONew.pSetting != null && TONew.pSetting.pbPickupPVAutoAccept == true)
                                {
                                    coOrder.peRecordState = COrder.ERecordState.Accept;
                                }

                                string tmpStr = node.GetTextSafe("ShipmentNo");
                                coOrder.psReference = tmpStr;
                                coOrder.pi4OIdTranspoDispoServer = node.GetTextSafe("ServerOId").ToInt();
                                coOrder.pi4OIdServer = node.Attributes["ObjectId"].InnerText.ToInt();

                                coOrder.psPostageCode = node.GetTextSafe("PostageCode");


                                coOrder.pr4ValueOfGoods = node.GetTextSafe("GoodsValueAmount").ToFloat();
                                coOrder.pr4InsuranceValue = node.GetTextSafe("InsuranceValueAmount").ToFloat();
                                coOrder.pr4COD = node.GetTextSafe("CODValueAmount").ToFloat();
                                coOrder.psFreetext = node.GetTextSafe("Freetext");
                                coOrder.pbFirstView = true;

                                #region HI-Instructions
                                XmlNodeList xmlNodesInst = node.SelectNodes("HandlingInstructions/HInstruction");
                                if (xmlNodesInst != null)
                                {
                                    int i4HISeq = 0;
                                    foreach (XmlNode hiNode in xmlNodesInst)
                                    {
                                        CInstruction coInstr = new CInstruction();
                                        coInstr.pi4Sequence = i4HISeq;
                                        coInstr.psCode = hiNode.GetTextSafe("HICode");
                                        coInstr.psText = hiNode.GetTextSafe("Text");
                                        string sDate = hiNode.GetTextSafe("Date");
                                        if (string.IsNullOrEmpty(sDate))
                                        {
                                            coInstr.pbDateAvailable = false;
                                        }
                                        else
                                        {
                                            coInstr.pbDateAvailable = true;
                                            sDate = sDate.Replace("{ts ", "").Replace("'", "").Replace("}", "");
                                            coInstr.pxsDate = DateTime.Parse(sDate);
                                        }
                                        i4HISeq++;
                                        lstComInstructions.Add(coInstr);
                                    }
                                }
                                #endregion HI-Instructions

                                if (!string.IsNullOrEmpty(node.GetTextSafe("DescText1")))
                                {
                                    coOrder.psDescription1 = node.GetTextSafe("DescText1");
                                }
                                if (!string.IsNullOrEmpty(node.GetTextSafe("DescText2")))
                                {
                                    coOrder.psDescription2 = node.GetTextSafe("DescText2");
                                }
                                coOrder.psDescription = node.GetTextSafe("DescText1");
                                if (!string.IsNullOrEmpty(node.GetTextSafe("DescText2")))
                                {
                                    coOrder.psDescription += " " + node.GetTextSafe("DescText2");
                                }
                                if (!string.IsNullOrEmpty(node.GetTextSafe("LoadingPlace")))
                                {
                                    coOrder.psDescription += " Ladestelle:" + node.GetTextSafe("LoadingPlace");
                                }
                                if (!string.IsNullOrEmpty(node.GetTextSafe("UnloadingPlace")))
                                {
                                    coOrder.psDescription += " Entladestelle:" + node.GetTextSafe("UnloadingPlace");
                                }
                                coOrder.pr4GrossWeight = node.GetTextSafe("GrossWeightValue").ToFloat();
                                coOrder.pbHazardousMaterials = node.GetTextSafe("HazardousMaterials") == "1" ? true : false;

                                XmlNode tmpPOrderList = node.SelectSingleNode("PremiumOrders");
                                string tmpPOrder = "";
                                if (tmpPOrderList != null)
                                {
                                    foreach (XmlNode tmpNode in tmpPOrderList.SelectNodes("POrder"))
                                    {
                                        string id = tmpNode.GetTextSafe("POrderId");
                                        string text = tmpNode.GetTextSafe("POrderText");
                                        if (text != null && text != "")
                                        {
                                            tmpPOrder = tmpPOrder + id + "|" + text + "#";
                                        }
                                        else
                                        {
                                            tmpPOrder = tmpPOrder + id + "#";
                                        }
                                    }
                                    if (tmpPOrder != "")
                                    {
                                        tmpPOrder = tmpPOrder.Substring(0, tmpPOrder.Length - 1);
                                    }
                                }
                                coOrder.psPremiumOrder = tmpPOrder;

                                #region TimeSlot

                                XmlNode tmpTimeSlots = node.SelectSingleNode("TimeSlot");
                                if (tmpTimeSlots != null)
                                {
                                    string from = tmpTimeSlots.GetTextSafe("From");
                                    string to = tmpTimeSlots.GetTextSafe("To");
                                    if (from == "" && to == "")
                                    {
                                        coOrder.psTimeSlot = "";
                                    }
                                    else
                                    {
                                        coOrder.psTimeSlot = GetRes("OrderDetail_OrderTimeSlot") + " " + GetRes("OrderDetail_OrderTimeSlotFrom") + " " + from + " - " + GetRes("OrderDetail_OrderTimeSlotTo") + " " + to;
                                    }
                                }
                                else
                                {
                                    coOrder.psTimeSlot = "";
                                }

                                #endregion Timeslot
                                #region Vorgeschriebenes Beladedatum
                                if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                                {
                                    try
                                    {

                                        DateTime dte = DateTime.ParseExact(node.GetTextSafe("LoadingDate"), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                                        coOrder.pxtLoadDate = dte;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                #endregion Vorgeschriebenes Beladedatum
                                #region Einheiten
                                if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                                {
                                    int nUnits = 0;
                                    // The positions are read from the transport order node, not
                                    // from the shipment, so every shipment of one transport order
                                    // gets the same unit count.
                                    foreach (XmlNode xPositionNode in tmpTONode.SelectNodes("TransportOrderPositions/ConsolidatedPu"))
                                    {
                                        int nas;
                                        if (int.TryParse(xPositionNode.GetTextSafe("LoadingContent"), out nas))
                                        {
                                            nUnits = nas;
                                        }

                                    }
                                    coOrder.pi4Units = nUnits;
                                }
                                #endregion Einheiten
                                //V2:Clone
                                COrder coTourOrderClone = COrder.Clone(coOrder);
                                // Every demo shipment is stored twice: once as read and once as a
                                // clone with the opposite order type (pickup becomes shipment and
                                // shipment becomes pickup), linked back to the master.
                                coTourOrderClone.pbIsClone = true;
                                coTourOrderClone.peOrderType = (coTourOrderClone.peOrderType == COrder.EOrderType.Pickup) ? COrder.EOrderType.Shipment : COrder.EOrderType.Pickup;

                                using (CSQL.LockDb())
                                {
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new order"));
                                    CSQL.pDBLocked.Insert(coOrder);
                                    // The clone's pi4MasterOrderId can only be set after the
                                    // master has been inserted and has its key. That is why both
                                    // inserts happen under one lock in this order.
                                    coTourOrderClone.pi4MasterOrderId = coOrder.pi4OId;
                                    CSQL.pDBLocked.Insert(coTourOrderClone);
                                }

                                // Instructions are stored for the master order only; the clone
                                // gets none.
                                foreach (CInstruction hi in lstComInstructions)
                                {
                                    hi.pi4OrderOId = coOrder.pi4OId;
                                }

                                using (CSQL.LockDb())
                                {
                                    CSQL.pDBLocked.InsertAll(lstComInstructions);
                                }

                                XmlNode senderNode = null;
                                XmlNode recipientNode = null;

                                // Consignee goes to pRecipientAddress and Shipper to
                                // pSenderAddress. Both are set on the master only, after its
                                // insert.
                                senderNode = node.SelectSingleNode("Address[AddressType/NameResourceValue='Consignee']");
                                recipientNode = node.SelectSingleNode("Address[AddressType/NameResourceValue='Shipper']");

                                if (senderNode != null)
                                {
                                    coOrder.pRecipientAddress = ImportAddress(senderNode);
                                }
                                if (recipientNode != null)
                                {
                                    coOrder.pSenderAddress = ImportAddress(recipientNode);
                                }

                                // Positions here are ConsolidatedPu elements directly under the
                                // shipment.
                                foreach (XmlNode xPositionNode in node.SelectNodes("ConsolidatedPu"))
                                {
                                    CPosition coPosition = new CPosition();
                                    coPosition.pi4OrderOId = coOrder.pi4OId;
                                    coPosition.psPackageCode = xPositionNode.GetTextSafe("PackageCode");
                                    coPosition.psContentDesc = xPositionNode.GetTextSafe("ContentDesc");
                                    coPosition.psTLPackageCode = xPositionNode.GetTextSafe("TLPackageCode");
                                    coPosition.pr8GrossWeight = xPositionNode.GetTextSafe("GrossWeightValue").ToFloat();
                                    coPosition.pi4NoPackagesOnPaletts = xPositionNode.GetTextSafe("NoPackagesOnPaletts").ToInt();
                                    coPosition.pi4KindOfPackageOnPaletts = xPositionNode.GetTextSafe("KindOfPackageOnPaletts").ToInt();
                                    coPosition.psSignAndNo = xPositionNode.GetTextSafe("SignAndNo");
                                    coPosition.pr8FreightWeight = xPositionNode.GetTextSafe("PosWeight").ToFloat();
                                    coPosition.pi4PosNo = xPositionNode.GetTextSafe("NumPu").ToInt();
                                    coPosition.pi4Server4OId = xPositionNode.Attributes["ObjectId"].InnerText.ToInt();

                                    //Aufnehmen / Zuladung
                                    if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                                    {
                                        coPosition.psLoadUnit = xPositionNode.GetTextSafe("ContainerType");
                                        coPosition.pi4Amount = xPositionNode.GetTextSafe("NumContainer").ToInt();
                                        coPosition.pi4AmountUnits = xPositionNode.GetTextSafe("LoadingContent").ToInt();
                                        coPosition.psPartNr = xPositionNode.GetTextSafe("PartNr");


                                    }
                                    //V2:ClonePosition
                                    CPosition coPositionClone = CPosition.Clone(coPosition);
                                    // The cloned position must point to the clone order, which is
                                    // why the clone order is inserted before the positions.
                                    coPositionClone.pi4OrderOId = coTourOrderClone.pi4OId; //Um ein andere Order Zuzuordnen

                                    // Master and clone positions are inserted together, so both
                                    // keys exist before the units that need them are built.
                                    using (CSQL.LockDb())
                                    {
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert position"));
                                        CSQL.pDBLocked.Insert(coPosition);
                                        CSQL.pDBLocked.Insert(coPositionClone);
                                    }

                                    List<CPackageUnit> lstPku = new List<CPackageUnit>();
                                    //ClonePackageUnit
                                    List<CPackageUnit> lstPkuC = new List<CPackageUnit>();

                                    foreach (XmlNode pu in xPositionNode.SelectNodes("Pu"))
                                    {
                                        CPackageUnit tmpunit = new CPackageUnit();
                                        tmpunit.pi4ObjectId = pu.Attributes["ObjectId"].InnerText.ToInt();

                                        tmpunit.pi4PositionOId = coPosition.pi4OId;
                                        tmpunit.pi4BarcodeType = pu.GetTextSafe("BarcodeType").ToInt();
                                        tmpunit.psBarcode = pu.GetTextSafe("Barcode");
                                        //V2:Pu
                                        CPackageUnit tmpunitClone = CPackageUnit.Clone(tmpunit);
                                        // Cloned units hang under the cloned position, so the
                                        // master and the clone each have a full, separate set of
                                        // package units.
                                        tmpunitClone.pi4PositionOId = coPositionClone.pi4OId;
                                        lstPkuC.Add(tmpunitClone);

                                        lstPku.Add(tmpunit);
                                    }

                                    // Both unit lists are inserted under one lock, the master
                                    // units first.
                                    using (CSQL.LockDb())
                                    {
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert package unit"));
                                        CSQL.pDBLocked.InsertAll(lstPku);
                                        CSQL.pDBLocked.InsertAll(lstPkuC);
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception insert order xml: " + exc.StackTrace));
            }
        }

        /// <summary>
        /// Raised only by ImportXml, after a run without exceptions, with the Orders data type.
        /// </summary>
        public static event Action<object, PushOrderWorkerProcess.NewDataEventArgs> pOnDemoDataImported;


        /// <summary>
        /// Imports server XML, logs the ids, and passes all of them, new and already stored, to
        /// UpdateTodoStatus. Null or empty results skip the update.
        /// </summary>
        internal static void FillOrdersFromXml(string resultXML)
        {
            List<string> shipmentIds = ImportVelrorexOrdersXML(resultXML);
            if (shipmentIds != null && shipmentIds.Count > 0)
            {
                try
                {
                    // For example, ids 10 and 11 are logged as 10, 11. The try guards only this
                    // log line.
                    string ids = string.Join(", ", shipmentIds.ToArray());
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Update Shipment List:" + ids));
                }
                catch (Exception exc1)
                {
                }
                GUILayer.PIDevice.UpdateTodoStatus(shipmentIds);
            }
        }

        /// <summary>
        /// Loads the signers for this transport order from the service by its server id. A failing
        /// result code only logs a warning and stores nothing.
        /// </summary>
        private static void SetSignersForTransportOrder(CTransportOrder tOrder)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Get MTC Signers from service"));
            // The lookup uses pi4ServerOId, which is set on the transport order before it is
            // inserted locally.
            string signers = GUILayer.PIDevice.GetSignersForTransportOrder(tOrder.pi4ServerOId);
            // GetReturnCode turns the raw reply into a result code; only Ok passes the text on to
            // FillSigners.
            GUILayer.PIDevice.EResultCodes resultCode = GUILayer.PIDevice.GetReturnCode(signers);
            if (resultCode == GUILayer.PIDevice.EResultCodes.Ok)
            {
                FillSigners(signers);
            }
            else
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, "Get MTC Signers from service:" + resultCode.ToString()));
            }
        }

        /// <summary>
        /// Used by ImportVelrorexOrdersXML. The address is not inserted here; the caller assigns it
        /// to the order.
        /// </summary>
        private static DatabaseLib.CAddress ImportVelrorexAddress(XmlNode AddressNode)
        {
            DatabaseLib.CAddress retAdr = new DatabaseLib.CAddress();

            // CID is read into a local first, because the fallback below needs the name, street,
            // zip and city to be set already.
            string sCID = AddressNode.GetTextSafe("CID");
            retAdr.psName1 = AddressNode.GetTextSafe("Name1");
            retAdr.psName2 = AddressNode.GetTextSafe("Name2");
            retAdr.psStreet1 = AddressNode.GetTextSafe("Street1");
            retAdr.psStreet2 = AddressNode.GetTextSafe("Street2");
            retAdr.psZip = AddressNode.GetTextSafe("Zip");
            // This reads Zip and City1, while ImportAddress reads ZIP and City; the two methods
            // serve different XML layouts.
            retAdr.psCity = AddressNode.GetTextSafe("City1");
            retAdr.psCountry = AddressNode.GetTextSafe("Country");
            retAdr.psTel = AddressNode.GetTextSafe("Tel");
            retAdr.psFax = AddressNode.GetTextSafe("Fax");
            retAdr.psContact = AddressNode.GetTextSafe("Contact");
            // The Latitude and Longitude elements go through ToFloat into dLatitude and dLogitude.
            retAdr.dLatitude = AddressNode.GetTextSafe("Latitude").ToFloat();
            retAdr.dLogitude = AddressNode.GetTextSafe("Longitude").ToFloat();
            try
            {
                // If CID is missing or the literal "null", a key is built by concatenating name,
                // street, zip and city, so "N" + "S" + "Z" + "C" gives "NSZC". Two addresses with
                // identical fields therefore share one CID.
                if (string.IsNullOrEmpty(sCID) || sCID == "null")
                    retAdr.psCID = (retAdr.psName1 + retAdr.psStreet1 + retAdr.psZip + retAdr.psCity);
                else
                    retAdr.psCID = sCID;
            }
            catch (Exception exc)
            {
                // If building the key throws, a fresh GUID is used, so such an address matches no
                // other.
                retAdr.psCID = Guid.NewGuid().ToString();
            }

            return retAdr;
        }

        /// <summary>
        /// Creates the CSigner table if needed and appends one row per SignerAddress element. A
        /// null or empty result stores nothing, and malformed XML makes LoadXml throw to the
        /// caller.
        /// </summary>
        private static void FillSigners(string result)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Fill signers"));
            using (CSQL.LockDb())
            {
                //Tabellen Anlegen für Port MTC
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create Tables for signers"));
                CSQL.pDBLocked.CreateTable<CSigner>();
            }
            if (!string.IsNullOrEmpty(result))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(result);
                List<CSigner> lstSigner = new List<CSigner>();

                var addrElems = xmlDoc.SelectNodes("/SignerData/SignerAddress");

                if (addrElems != null)
                {
                    foreach (XmlNode node in addrElems)
                    {
                        CSigner neuSigner = new CSigner();
                        // AdrName and SignerName are required attributes; if one is missing, the
                        // indexer returns null and InnerText throws. Existing rows are not
                        // removed, so every call appends its signers again.
                        neuSigner.psAdrName = node.Attributes["AdrName"].InnerText;
                        neuSigner.SignerName = node.Attributes["SignerName"].InnerText;
                        lstSigner.Add(neuSigner);
                    }
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.InsertAll(lstSigner);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert signers"));
                    }
                }
            }
        }

        /// <summary>
        /// Imports the TransportOrders-XML layout with transport order types, signers, additional
        /// packages and consignor addresses. Unlike ImportOrdersXML, the result also lists
        /// shipments that were already stored; FillOrdersFromXml passes that list to
        /// UpdateTodoStatus.
        /// </summary>
        internal static List<string> ImportVelrorexOrdersXML(string xml)
        {
            List<string> oidlist = new List<string>();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xml);

                List<CTransportOrder> toLoaded = new List<CTransportOrder>();
                using (CSQL.LockDb())
                {
                    // All transport orders are loaded to check for the DirectLoad type before any
                    // shipment is read.
                    toLoaded = CSQL.pDBLocked.Table<CTransportOrder>().ToList();
                }
                // If any stored transport order is of type DirectLoad, this import returns the
                // empty list and writes nothing from the XML.
                if (toLoaded.Any(t => t.peTransportOrderType == CTransportOrder.ETransportOrderType.DirectLoad))
                {
                    return oidlist;
                }



                foreach (XmlNode tmpTONode in xmlDoc.SelectNodes("/TransportOrders-XML/TransportOrder"))
                {
                    #region Datapreparation
                    string sOrderNr = tmpTONode.GetTextSafe("Reference");
                    string sRefCrypt = "";
                    ELCryptograph crypt = new ELCryptograph();
                    if (!string.IsNullOrEmpty(sOrderNr))
                    {
                        // The encrypted reference is used only for the lookup below.
                        sRefCrypt = crypt.EncryptString(sOrderNr);
                    }

                    CTransportOrder TONew = null;
                    using (CSQL.LockDb())
                    {

                        TONew = CSQL.pDBLocked.Table<CTransportOrder>().Where(o => o.psReference == sRefCrypt).FirstOrDefault();
                    }
                    #endregion
                    #region Create a newTransPortOrder
                    if (TONew == null)
                    {
                        TONew = new CTransportOrder();

                        TONew.peTransportOrderStatus = CTransportOrder.ETransportOrderStatus.New;

                        TONew.psReference = tmpTONode.GetTextSafe("Reference");
                        TONew.pi4ServerOId = tmpTONode.Attributes["ObjectId"].InnerText.ToInt();
                        TONew.psImportTNAlias = tmpTONode.GetTextSafe("ImportTNAlias");
                        TONew.psTransportEnd = tmpTONode.GetTextSafe("TransportEnd");
                        TONew.psTransportStart = tmpTONode.GetTextSafe("TransportStart");
                        TONew.pbIsOnLocationStart = tmpTONode.GetTextSafe("IsOnLocationStart") == "1" ? true : false;
                        TONew.pbHasArrivedLocationEnd = tmpTONode.GetTextSafe("HasArrivedLocationEnd") == "1" ? true : false;
                        TONew.pbHasLeftLocationStart = tmpTONode.GetTextSafe("HasLeftLocationStart") == "1" ? true : false;
                        TONew.pi4ExternalOId = tmpTONode.GetTextSafe("ExternalOId").ToInt();
                        // The signers are fetched before the transport order is inserted, so an
                        // exception from the service call ends the import in the catch.
                        SetSignersForTransportOrder(TONew);
                        string transType = tmpTONode.SelectSingleNode("TransportOrderType").GetTextSafe("NameResourceValue");
                        // A type name other than these three leaves peTransportOrderType at its
                        // default.
                        switch (transType)
                        {
                            case "Unit Load":
                                TONew.peTransportOrderType = CTransportOrder.ETransportOrderType.UnitLoad;
                                break;
                            case "Direct Load":
                                TONew.peTransportOrderType = CTransportOrder.ETransportOrderType.DirectLoad;
                                break;
                            case "Direct Assign Load":
                                TONew.peTransportOrderType = CTransportOrder.ETransportOrderType.DirectAssignLoad;
                                break;
                        }
                        using (CSQL.LockDb())
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new transport order"));
                            CSQL.pDBLocked.Insert(TONew);
                        }
                    }
                    #endregion
                    // The flag is shared by all shipments of this transport order and set back to
                    // false after each duplicate.
                    bool bAlreadyExists = false;
                    foreach (XmlNode node in tmpTONode.SelectNodes("Shipment"))
                    {
                        string otest = node.GetTextSafe("Reference");
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Import Shipmentref:" + otest));
                        int pi4ObjectId = node.Attributes["ObjectId"].InnerText.ToInt();

                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Import ShipmentOID:" + pi4ObjectId.ToString()));
                        List<COrder> TOLoaded = null;
                        using (CSQL.LockDb())
                        {
                            TOLoaded = CSQL.pDBLocked.Table<COrder>().Where(o => o.pi4OIdServer == pi4ObjectId).ToList();
                        }
                        if (TOLoaded.Count > 0)
                            bAlreadyExists = true;


                        if (bAlreadyExists == true)
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Import Shipment " + pi4ObjectId.ToString() + ":Shipment is allready in database"));
                            // Already stored shipments are still listed, so UpdateTodoStatus sees
                            // them too.
                            oidlist.Add(pi4ObjectId.ToString());
                            bAlreadyExists = false;

                        }
                        else
                        {
                            //Datacheck
                            int tdId = node.GetTextSafe("ServerOId").ToInt();
                            List<COrder> allOrders = null;
                            using (CSQL.LockDb())
                            {
                                allOrders = CSQL.pDBLocked.Table<COrder>().ToList();
                            }
                            List<COrder> shipmentList = null;
                            if (allOrders != null && allOrders.Count > 0)
                            {
                                shipmentList = allOrders.Where(o => o.pi4OIdTranspoDispoServer == tdId).ToList();
                            }
                            if (shipmentList != null && shipmentList.Count > 0)
                            {
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Import Shipment " + pi4ObjectId.ToString() + "next check :Shipment is allready in database"));
                                oidlist.Add(pi4ObjectId.ToString());
                                bAlreadyExists = false;
                            }
                            else
                            {
                                #region Create Order Objekct
                                COrder coTourOrder = new COrder();
                                coTourOrder.pxtCreationDate = DateTime.Now;
                                List<CInstruction> lstComInstructions = new List<CInstruction>();

                                // The order points to the transport order's local key, set when
                                // TONew was inserted or loaded.
                                coTourOrder.pi4OTransportOrderId = TONew.pi4OId;
                                coTourOrder.peOrderBadgeState = COrder.EOrderBadgeState.New;
                                // The id is listed before the order is written. If a later step
                                // throws, the catch returns null, so the list is discarded anyway.
                                oidlist.Add(pi4ObjectId.ToString());
                                coTourOrder.pi4SequenceOnTransportOrder = node.GetTextSafe("SequenceOnTransportOrder").ToInt();

                                #region AutoAccept
                                COrder.EOrderType i4nr = (COrder.EOrderType)node.SelectSingleNode("ShipmentType").GetTextSafe("Code").ToInt();
                                coTourOrder.peOrderType = i4nr;
                                // A missing, empty or literal "null" AutoAccept keeps the order
                                // New, even when it is a shipment. The other importers accept
                                // shipments in that case. Only a present value goes through the
                                // usual rule in the else branch.
                                if (node.GetTextSafe("AutoAccept") == null || node.GetTextSafe("AutoAccept").ToLower() == "null" || string.IsNullOrEmpty(node.GetTextSafe("AutoAccept")))
                                {
                                    coTourOrder.peRecordState = COrder.ERecordState.New;
                                }
                                else
                                {
                                    if (node.GetTextSafe("AutoAccept") != "N" || coTourOrder.peOrderType == COrder.EOrderType.Shipment)
                                        coTourOrder.peRecordState = COrder.ERecordState.Accept;
                                    else
                                        coTourOrder.peRecordState = COrder.ERecordState.New;
                                    // This applies only in the else branch: the transport order's
                                    // pickup auto accept setting can still accept an order that
                                    // the rule above left New.
                                    if (TONew.pSetting != null && TONew.pSetting.pbPickupPVAutoAccept == true)
                                    {
                                        coTourOrder.peRecordState = COrder.ERecordState.Accept;
                                    }
                                }

                                #endregion

                                // This runs after the AutoAccept block, so under this customer
                                // setting every order is accepted, whatever the XML or the
                                // transport order setting says.
                                if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
                                {
                                    coTourOrder.peRecordState = COrder.ERecordState.Accept;
                                }


                                string tmpStr = node.GetTextSafe("ShipmentNo");
                                coTourOrder.psReference = tmpStr;
                                // CustomerNo, AdditionalShpInfo and CustomerOrderNo are read only
                                // by this importer; AdditionalShpInfo fills psAdditionalFile.
                                coTourOrder.psCustomerNumber = node.GetTextSafe("CustomerNo");
                                coTourOrder.psAdditionalFile = node.GetTextSafe("AdditionalShpInfo");
                                coTourOrder.psCustomerOrderNumber = node.GetTextSafe("CustomerOrderNo");
                                coTourOrder.pi4OIdTranspoDispoServer = node.GetTextSafe("ServerOId").ToInt();
                                coTourOrder.pi4OIdServer = node.Attributes["ObjectId"].InnerText.ToInt();
                                coTourOrder.psPostageCode = node.GetTextSafe("PostageCode");
                                coTourOrder.pr4ValueOfGoods = node.GetTextSafe("GoodsValueAmount").ToFloat();
                                coTourOrder.pr4InsuranceValue = node.GetTextSafe("InsuranceValueAmount").ToFloat();
                                coTourOrder.pr4COD = node.GetTextSafe("CODValueAmount").ToFloat();
                                coTourOrder.psFreetext = node.GetTextSafe("Freetext");
                                coTourOrder.pbFirstView = true;

                                #region HI-Instructions
                                XmlNodeList xmlNodesInst = node.SelectNodes("HandlingInstructions/HInstruction");
                                if (xmlNodesInst != null)
                                {
                                    int i4HISeq = 0;
                                    foreach (XmlNode hiNode in xmlNodesInst)
                                    {
                                        CInstruction coInstr = new CInstruction();
                                        coInstr.pi4Sequence = i4HISeq;
                                        coInstr.psCode = hiNode.GetTextSafe("HICode");
                                        coInstr.psText = hiNode.GetTextSafe("Text");
                                        string sDate = hiNode.GetTextSafe("Date");
                                        if (string.IsNullOrEmpty(sDate))
                                        {
                                            coInstr.pbDateAvailable = false;
                                        }
                                        else
                                        {
                                            coInstr.pbDateAvailable = true;
                                            sDate = sDate.Replace("{ts ", "").Replace("'", "").Replace("}", "");
                                            coInstr.pxsDate = DateTime.Parse(sDate);
                                        }
                                        i4HISeq++;
                                        lstComInstructions.Add(coInstr);
                                    }
                                }

                                if (!string.IsNullOrEmpty(node.GetTextSafe("DescText1")))
                                {
                                    coTourOrder.psDescription1 = node.GetTextSafe("DescText1");
                                }
                                if (!string.IsNullOrEmpty(node.GetTextSafe("DescText2")))
                                {
                                    coTourOrder.psDescription2 = node.GetTextSafe("DescText2");
                                }
                                coTourOrder.psDescription = node.GetTextSafe("DescText1");
                                if (!string.IsNullOrEmpty(node.GetTextSafe("DescText2")))
                                {
                                    coTourOrder.psDescription += " " + node.GetTextSafe("DescText2");
                                }
                                if (!string.IsNullOrEmpty(node.GetTextSafe("LoadingPlace")))
                                {
                                    coTourOrder.psDescription += " Ladestelle:" + node.GetTextSafe("LoadingPlace");
                                }
                                if (!string.IsNullOrEmpty(node.GetTextSafe("UnloadingPlace")))
                                {
                                    coTourOrder.psDescription += " Entladestelle:" + node.GetTextSafe("UnloadingPlace");
                                }
                                coTourOrder.pr4GrossWeight = node.GetTextSafe("GrossWeightValue").ToFloat();
                                coTourOrder.pbHazardousMaterials = node.GetTextSafe("HazardousMaterials") == "1" ? true : false;
                                #endregion HI-Instructions

                                #region POrder
                                XmlNode tmpPOrderList = node.SelectSingleNode("PremiumOrders");
                                string tmpPOrder = "";
                                if (tmpPOrderList != null)
                                {
                                    foreach (XmlNode tmpNode in tmpPOrderList.SelectNodes("POrder"))
                                    {
                                        string id = tmpNode.GetTextSafe("POrderId");
                                        string text = tmpNode.GetTextSafe("POrderText");
                                        if (text != null && text != "")
                                        {
                                            tmpPOrder = tmpPOrder + id + "|" + text + "#";
                                        }
                                        else
                                        {
                                            tmpPOrder = tmpPOrder + id + "#";
                                        }
                                    }
                                    if (tmpPOrder != "")
                                    {
                                        tmpPOrder = tmpPOrder.Substring(0, tmpPOrder.Length - 1);
                                    }
                                }
                                coTourOrder.psPremiumOrder = tmpPOrder;
                                #endregion POrder
                                #region Timeslot
                                XmlNode tmpTimeSlots = node.SelectSingleNode("TimeSlot");


                                if (tmpTimeSlots != null)
                                {
                                    string from = tmpTimeSlots.GetTextSafe("From");
                                    string to = tmpTimeSlots.GetTextSafe("To");
                                    if (from == "" && to == "")
                                    {
                                        coTourOrder.psTimeSlot = "";
                                    }
                                    else
                                    {
                                        coTourOrder.psTimeSlot = GetRes("OrderDetail_OrderTimeSlot") + " " + GetRes("OrderDetail_OrderTimeSlotFrom") + " " + from + " - " + GetRes("OrderDetail_OrderTimeSlotTo") + " " + to;
                                    }
                                }
                                else
                                {
                                    coTourOrder.psTimeSlot = "";
                                }
                                #endregion TimeSlot
                                #region Vorgeschriebenes Beladedatum
                                if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                                {
                                    try
                                    {

                                        DateTime dte = DateTime.ParseExact(node.GetTextSafe("LoadingDate"), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                                        coTourOrder.pxtLoadDate = dte;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                #endregion Vorgeschriebenes Beladedatum


                                #region Einheiten
                                if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                                {
                                    int nUnits = 0;
                                    // As in the other importers, the unit count comes from the
                                    // transport order's positions, so all its shipments share the
                                    // same value.
                                    foreach (XmlNode xPositionNode in tmpTONode.SelectNodes("TransportOrderPositions/ConsolidatedPu"))
                                    {
                                        int nas;
                                        if (int.TryParse(xPositionNode.GetTextSafe("LoadingContent"), out nas))
                                        {
                                            nUnits = nas;
                                        }

                                    }
                                    coTourOrder.pi4Units = nUnits;
                                }
                                #endregion

                                #region Save Order Data
                                // The order is inserted before its packages, instructions and
                                // positions, which all store its key.
                                using (CSQL.LockDb())
                                {
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert new order"));
                                    CSQL.pDBLocked.Insert(coTourOrder);
                                }

                                #endregion
                                #region Additional Package

                                // Additional packages from every position are attached to the
                                // order, not to a position.
                                foreach (XmlNode xAPackageNode in node.SelectNodes("ConsolidatedPu/AdditionalPackageCodes/AdditionalPackage"))
                                {
                                    CAdditionalPackage pac = new CAdditionalPackage();
                                    pac.pi4OrderOId = coTourOrder.pi4OId;
                                    pac.psPackageCode = xAPackageNode.GetTextSafe("PackageCode");
                                    pac.pi4PkgNum = xAPackageNode.GetTextSafe("PkgNum").ToInt();

                                    // Each additional package is inserted under its own lock, one
                                    // write per element.
                                    using (CSQL.LockDb())
                                    {
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert additional package"));
                                        CSQL.pDBLocked.Insert(pac);
                                    }

                                }
                                #endregion


                                foreach (CInstruction ci in lstComInstructions)
                                {
                                    ci.pi4OrderOId = coTourOrder.pi4OId;
                                }

                                using (CSQL.LockDb())
                                {
                                    CSQL.pDBLocked.InsertAll(lstComInstructions);
                                }

                                XmlNode senderNode = null;
                                XmlNode recipientNode = null;
                                XmlNode consignorNode = null;

                                senderNode = node.SelectSingleNode("Address[AddressType/NameResourceValue='Consignee']");
                                recipientNode = node.SelectSingleNode("Address[AddressType/NameResourceValue='Shipper']");
                                // A Consignor address is read only by this importer.
                                consignorNode = node.SelectSingleNode("Address[AddressType/NameResourceValue='Consignor']");

                                if (senderNode != null)
                                {
                                    coTourOrder.pRecipientAddress = ImportVelrorexAddress(senderNode);
                                }
                                if (recipientNode != null)
                                {
                                    coTourOrder.pSenderAddress = ImportVelrorexAddress(recipientNode);
                                }
                                if (consignorNode != null)
                                {
                                    // The consignor address fills pConsignorAddress. The other two
                                    // addresses follow the mapping Consignee to recipient, Shipper
                                    // to sender.
                                    coTourOrder.pConsignorAddress = ImportVelrorexAddress(consignorNode);

                                }
                                #region add package unit

                                foreach (XmlNode xPositionNode in node.SelectNodes("ConsolidatedPu"))
                                {
                                    CPosition coPosition = new CPosition();
                                    coPosition.pi4OrderOId = coTourOrder.pi4OId;
                                    coPosition.psPackageCode = xPositionNode.GetTextSafe("PackageCode");
                                    coPosition.psContentDesc = xPositionNode.GetTextSafe("ContentDesc");
                                    coPosition.psTLPackageCode = xPositionNode.GetTextSafe("TLPackageCode");
                                    coPosition.pr8GrossWeight = xPositionNode.GetTextSafe("GrossWeightValue").ToFloat();
                                    coPosition.pi4NoPackagesOnPaletts = xPositionNode.GetTextSafe("NoPackagesOnPaletts").ToInt();
                                    coPosition.pi4KindOfPackageOnPaletts = xPositionNode.GetTextSafe("KindOfPackageOnPaletts").ToInt();
                                    coPosition.psSignAndNo = xPositionNode.GetTextSafe("SignAndNo");
                                    coPosition.pr8FreightWeight = xPositionNode.GetTextSafe("PosWeight").ToFloat();
                                    coPosition.pi4PosNo = xPositionNode.GetTextSafe("NumPu").ToInt();
                                    coPosition.pi4Server4OId = xPositionNode.Attributes["ObjectId"].InnerText.ToInt();

                                    //Aufnehmen / Zuladung
                                    if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                                    {
                                        coPosition.psLoadUnit = xPositionNode.GetTextSafe("ContainerType");
                                        coPosition.pi4Amount = xPositionNode.GetTextSafe("NumContainer").ToInt();
                                        coPosition.pi4AmountUnits = xPositionNode.GetTextSafe("LoadingContent").ToInt();
                                        coPosition.psPartNr = xPositionNode.GetTextSafe("PartNr");


                                    }
                                    using (CSQL.LockDb())
                                    {
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert position"));
                                        CSQL.pDBLocked.Insert(coPosition);
                                    }

                                    List<CPackageUnit> lstPku = new List<CPackageUnit>();

                                    foreach (XmlNode pu in xPositionNode.SelectNodes("Pu"))
                                    {
                                        CPackageUnit tmpunit = new CPackageUnit();
                                        // The unit's ObjectId attribute is required, as it is for
                                        // positions.
                                        tmpunit.pi4ObjectId = pu.Attributes["ObjectId"].InnerText.ToInt();

                                        tmpunit.pi4PositionOId = coPosition.pi4OId;
                                        tmpunit.pi4BarcodeType = pu.GetTextSafe("BarcodeType").ToInt();
                                        tmpunit.psBarcode = pu.GetTextSafe("Barcode");

                                        lstPku.Add(tmpunit);
                                    }
                                    using (CSQL.LockDb())
                                    {
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert package unit"));
                                        CSQL.pDBLocked.InsertAll(lstPku);
                                    }
                                }

                                #endregion
                                #endregion

                            }
                        }


                    }
                }


            }
            catch (Exception exc)
            {
                // The stack trace is logged before null is returned, unlike ImportOrdersXML and
                // ImportOrdersNewXML, which return null without logging.
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception insert order xml: " + exc.StackTrace));
                return null;
            }
            return oidlist;
        }

        /// <summary>
        /// Imports the Rollcard format used by demo data: messages first, then shipments as demo
        /// orders. The out flags report whether any message or order was stored.
        /// </summary>
        internal static string ImportXml(string xml, out bool bImportedMessages, out bool bImportedOrders)
        {
            // Out parameters must be assigned before the try, so that they have a value on every
            // return path, including the catch.
            bImportedMessages = false;
            bImportedOrders = false;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xml);

                #region Messages
                List<CMessage> lstMessages = new List<CMessage>();
                // Each Rollcard Message element becomes one CMessage row.
                foreach (XmlNode msgNode in xmlDoc.SelectNodes("/Rollcard/Message"))
                {
                    CMessage message = new CMessage();
                    // Imported messages are stored as incoming and already accepted, with the
                    // import time as creation date.
                    message.peMessageType = DatabaseLib.EMessageType.Incomming;
                    message.peRecordState = COrder.ERecordState.Accept;
                    message.psMsgText = msgNode.GetTextSafe("MsgText");
                    message.pxtCreationDate = DateTime.Now;
                    message.psTNRecipient = msgNode.GetTextSafe("TNRecipient");
                    message.psTNSender = msgNode.GetTextSafe("TNSender");
                    lstMessages.Add(message);
                    // The flag is set while collecting, before the InsertAll below has run.
                    bImportedMessages = true;
                }
                using (CSQL.LockDb())
                {
                    // InsertAll runs even when the list is empty.
                    CSQL.pDBLocked.InsertAll(lstMessages);
                }
                #endregion Messages

                #region Demo transport order
                // A new "demo1" transport order is inserted on every call, even when the XML holds
                // no shipments. All orders imported by this call point to it through
                // pi4OTransportOrderId.
                int i4Seq = 0;
                CTransportOrder TONew = new CTransportOrder();
                TONew.peTransportOrderStatus = CTransportOrder.ETransportOrderStatus.New;
                TONew.psReference = "demo1";
                TONew.psImportTNAlias = "demo1";
                TONew.psTransportEnd = "";
                // TransportStart gets the import time in TN date form; TransportEnd stays empty.
                TONew.psTransportStart = FormatAsTNDate(DateTime.Now);
                TONew.pbIsOnLocationStart = false;
                TONew.pbHasArrivedLocationEnd = false;
                TONew.pbHasLeftLocationStart = false;
                TONew.pi4ExternalOId = 0;
                // The demo transport order is always UnitLoad, so it does not trigger the
                // DirectLoad check in ImportVelrorexOrdersXML.
                TONew.peTransportOrderType = CTransportOrder.ETransportOrderType.UnitLoad;
                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Insert(TONew);
                }
                #endregion Demo transport order

                // In this layout, Shipment elements sit directly under Rollcard.
                foreach (XmlNode node in xmlDoc.SelectNodes("/Rollcard/Shipment"))
                {
                    string sOrderNr = node.GetTextSafe("ShipmentNo");
                    string sRefCrypt = "";
                    ELCryptograph crypt = new ELCryptograph();
                    if (!string.IsNullOrEmpty(sOrderNr))
                    {
                        sRefCrypt = crypt.EncryptString(sOrderNr);
                    }
                    bool bAlreadyExists = false;
                    using (CSQL.LockDb())
                    {
                        // Duplicates are detected by comparing psReference with the encrypted
                        // ShipmentNo.
                        if (CSQL.pDBLocked.Table<COrder>().Where(o => o.psReference == sRefCrypt).Count() > 0)
                            bAlreadyExists = true;
                    }
                    if (bAlreadyExists == false)
                    {
                        COrder coOrder = new COrder();
                        coOrder.pxtCreationDate = DateTime.Now;
                        List<CInstruction> lstComInstructions = new List<CInstruction>();
                        coOrder.pbIsDemoData = true;
                        coOrder.peOrderBadgeState = COrder.EOrderBadgeState.New;
                        // i4Seq counts only new shipments, starting at 0.
                        coOrder.pi4SequenceOnTransportOrder = i4Seq;
                        // All orders of this call point to the demo1 transport order inserted
                        // above.
                        coOrder.pi4OTransportOrderId = TONew.pi4OId;
                        i4Seq++;

                        if (node.GetTextSafe("AutoAccept") != "N" || coOrder.peOrderType == COrder.EOrderType.Shipment)
                            coOrder.peRecordState = COrder.ERecordState.Accept;
                        else
                            coOrder.peRecordState = COrder.ERecordState.New;
                        if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
                        {
                            coOrder.peRecordState = COrder.ERecordState.Accept;
                        }

                        // Same attribute rule as in ImportOrdersXML: more than two attributes
                        // means Status and AdditionalFile must both be present.
                        if (node.Attributes.Count > 2)
                        {
                            if (node.Attributes["Status"].InnerText == "Done")
                            {
                                coOrder.pbReadOnly = true;
                                coOrder.peRecordState = COrder.ERecordState.Done;
                            }
                            else if (node.Attributes["Status"].InnerText == "Work")
                            {
                                coOrder.peRecordState = COrder.ERecordState.Work;
                            }
                            coOrder.psAdditionalFile = node.Attributes["AdditionalFile"].InnerText;
                        }

                        // The order type comes from a ShpType element here, not from
                        // ShipmentType/Code. Only the Shipment value gives Shipment.
                        if (node.GetTextSafe("ShpType").ToInt() == (int)COrder.EOrderType.Shipment)
                        {
                            coOrder.peOrderType = COrder.EOrderType.Shipment;
                        }
                        else
                        {
                            coOrder.peOrderType = COrder.EOrderType.Pickup;
                        }

                        // The order's server id is read from OIdSender here, unlike the other
                        // formats.
                        coOrder.pi4OIdServer = node.GetTextSafe("OIdSender").ToInt();
                        coOrder.psReference = node.GetTextSafe("ShipmentNo");
                        coOrder.psPostageCode = node.GetTextSafe("PostageCode");
                        coOrder.pr4ValueOfGoods = node.GetTextSafe("GoodsValueAmount").ToFloat();
                        coOrder.pr4InsuranceValue = node.GetTextSafe("InsuranceValueAmount").ToFloat();
                        coOrder.pr4COD = node.GetTextSafe("CODValueAmount").ToFloat();
                        coOrder.psFreetext = node.GetTextSafe("Freetext");
                        coOrder.pbFirstView = true;

                        #region HI-Instructions
                        XmlNodeList xmlNodesInst = node.SelectNodes("HandlingInstructions/HInstruction");
                        if (xmlNodesInst != null)
                        {
                            int i4HISeq = 0;
                            foreach (XmlNode hiNode in xmlNodesInst)
                            {
                                CInstruction coInstr = new CInstruction();
                                coInstr.pi4Sequence = i4HISeq;
                                coInstr.psCode = hiNode.GetTextSafe("HICode");
                                coInstr.psText = hiNode.GetTextSafe("Text");
                                string sDate = hiNode.GetTextSafe("Date");
                                if (string.IsNullOrEmpty(sDate))
                                {
                                    coInstr.pbDateAvailable = false;
                                }
                                else
                                {
                                    coInstr.pbDateAvailable = true;
                                    sDate = sDate.Replace("{ts ", "").Replace("'", "").Replace("}", "");
                                    coInstr.pxsDate = DateTime.Parse(sDate);
                                }
                                i4HISeq++;
                                lstComInstructions.Add(coInstr);
                            }
                        }

                        coOrder.pbHazardousMaterials = node.GetTextSafe("HazardousMaterials") == "1" ? true : false;
                        #endregion HI-Instructions

                        #region POrder
                        XmlNode tmpPOrderList = node.SelectSingleNode("PremiumOrders");
                        string tmpPOrder = "";
                        if (tmpPOrderList != null)
                        {
                            foreach (XmlNode tmpNode in tmpPOrderList.SelectNodes("POrder"))
                            {
                                string id = tmpNode.GetTextSafe("POrderId");
                                string text = tmpNode.GetTextSafe("POrderText");
                                if (text != null && text != "")
                                {
                                    tmpPOrder = tmpPOrder + id + "|" + text + "#";
                                }
                                else
                                {
                                    tmpPOrder = tmpPOrder + id + "#";
                                }
                            }
                            if (tmpPOrder != "")
                            {
                                tmpPOrder = tmpPOrder.Substring(0, tmpPOrder.Length - 1);
                            }
                        }
                        coOrder.psPremiumOrder = tmpPOrder;
                        #endregion POrder

                        #region TimeSlot
                        XmlNode tmpTimeSlots = node.SelectSingleNode("TimeSlot");
                        if (tmpTimeSlots != null)
                        {
                            string from = tmpTimeSlots.GetTextSafe("From");
                            string to = tmpTimeSlots.GetTextSafe("To");
                            if (from == "" && to == "")
                            {
                                coOrder.psTimeSlot = "";
                            }
                            else
                            {
                                coOrder.psTimeSlot = GetRes("OrderDetail_OrderTimeSlot") + " " + GetRes("OrderDetail_OrderTimeSlotFrom") + " " + from + " - " + GetRes("OrderDetail_OrderTimeSlotTo") + " " + to;
                            }
                        }
                        else
                        {
                            coOrder.psTimeSlot = "";
                        }
                        #endregion TimeSlot

                        if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                        {
                            // There is no try around this parse. A missing or malformed
                            // LoadingDate aborts ImportXml, which then returns the exception
                            // message, and the rows already written stay in the database.
                            DateTime dte = DateTime.ParseExact(node.GetTextSafe("LoadingDate"), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            coOrder.pxtLoadDate = dte;
                        }

                        #region Description
                        if (!string.IsNullOrEmpty(node.GetTextSafe("DescText1")))
                        {
                            coOrder.psDescription1 = node.GetTextSafe("DescText1");
                        }
                        if (!string.IsNullOrEmpty(node.GetTextSafe("DescText2")))
                        {
                            coOrder.psDescription2 = node.GetTextSafe("DescText2");
                        }
                        coOrder.psDescription = node.GetTextSafe("DescText1");
                        if (!string.IsNullOrEmpty(node.GetTextSafe("DescText2")))
                        {
                            coOrder.psDescription += " " + node.GetTextSafe("DescText2");
                        }
                        if (!string.IsNullOrEmpty(node.GetTextSafe("LoadingPlace")))
                        {
                            coOrder.psDescription += " Ladestelle:" + node.GetTextSafe("LoadingPlace");
                        }
                        if (!string.IsNullOrEmpty(node.GetTextSafe("UnloadingPlace")))
                        {
                            coOrder.psDescription += " Entladestelle:" + node.GetTextSafe("UnloadingPlace");
                        }
                        #endregion Description

                        coOrder.pr4GrossWeight = node.GetTextSafe("GrossWeightValue").ToFloat();

                        XmlNode senderNode = node.SelectSingleNode("Address[ADRRole='1']");
                        XmlNode recipientNode = node.SelectSingleNode("Address[ADRRole='0']");
                        if (senderNode != null)
                        {
                            // ADRRole '1' fills pRecipientAddress and ADRRole '0' fills
                            // pSenderAddress. This is the opposite of SerializeAddress, which
                            // writes the sender as role 1.
                            coOrder.pRecipientAddress = ImportAddress(senderNode);
                        }
                        if (recipientNode != null)
                        {
                            coOrder.pSenderAddress = ImportAddress(recipientNode);
                        }

                        #region Einheiten
                        if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                        {
                            int nUnits = 0;
                            // Units are counted from the shipment's own Position elements in this
                            // layout; the last LoadingContent that parses wins.
                            foreach (XmlNode xPositionNode in node.SelectNodes("Position"))
                            {
                                int nas;
                                if (int.TryParse(xPositionNode.GetTextSafe("LoadingContent"), out nas))
                                {
                                    nUnits = nas;
                                }
                            }
                            coOrder.pi4Units = nUnits;
                        }
                        #endregion Einheiten

                        using (CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Insert(coOrder);
                        }

                        // Instruction keys are set after the order insert, and then all
                        // instructions go in with one InsertAll.
                        foreach (CInstruction ci in lstComInstructions)
                        {
                            ci.pi4OrderOId = coOrder.pi4OId;
                        }
                        using (CSQL.LockDb())
                        {
                            CSQL.pDBLocked.InsertAll(lstComInstructions);
                        }

                        // The positions of this format are Position elements directly under the
                        // shipment.
                        foreach (XmlNode xPositionNode in node.SelectNodes("Position"))
                        {
                            CPosition coPosition = new CPosition();
                            coPosition.pi4OrderOId = coOrder.pi4OId;
                            coPosition.psPackageCode = xPositionNode.GetTextSafe("PackageCode");
                            coPosition.psContentDesc = xPositionNode.GetTextSafe("ContentDesc");
                            coPosition.psTLPackageCode = xPositionNode.GetTextSafe("TLPackageCode");
                            coPosition.pr8GrossWeight = xPositionNode.GetTextSafe("GrossWeightValue").ToFloat();
                            coPosition.pi4NoPackagesOnPaletts = xPositionNode.GetTextSafe("NoPackagesOnPaletts").ToInt();
                            coPosition.pi4KindOfPackageOnPaletts = xPositionNode.GetTextSafe("KindOfPackageOnPaletts").ToInt();
                            coPosition.psSignAndNo = xPositionNode.GetTextSafe("SignAndNo");
                            coPosition.pr8FreightWeight = xPositionNode.GetTextSafe("PosWeight").ToFloat();
                            coPosition.pi4PosNo = xPositionNode.GetTextSafe("NumPu").ToInt();
                            coPosition.pi4Server4OId = xPositionNode.Attributes["ObjectId"].InnerText.ToInt();

                            //Aufnehmen / Zuladung
                            if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                            {
                                coPosition.psLoadUnit = xPositionNode.GetTextSafe("ContainerType");
                                coPosition.pi4Amount = xPositionNode.GetTextSafe("NumContainer").ToInt();
                                coPosition.pi4AmountUnits = xPositionNode.GetTextSafe("LoadingContent").ToInt();
                                coPosition.psPartNr = xPositionNode.GetTextSafe("PartNr");
                            }
                            using (CSQL.LockDb())
                            {
                                CSQL.pDBLocked.Insert(coPosition);
                            }

                            List<CPackageUnit> lstPku = new List<CPackageUnit>();
                            foreach (XmlNode pu in xPositionNode.SelectNodes("Pu"))
                            {
                                CPackageUnit tmpunit = new CPackageUnit();
                                // Here the package unit ObjectId is read from a child element. The
                                // other importers read it from the ObjectId attribute of the Pu
                                // node.
                                string sObjectId = pu.GetTextSafe("ObjectId");
                                tmpunit.pi4ObjectId = sObjectId.ToInt();
                                tmpunit.pi4PositionOId = coPosition.pi4OId;
                                tmpunit.pi4BarcodeType = pu.GetTextSafe("BarcodeType").ToInt();
                                tmpunit.psBarcode = pu.GetTextSafe("Barcode");
                                lstPku.Add(tmpunit);
                            }
                            using (CSQL.LockDb())
                            {
                                CSQL.pDBLocked.InsertAll(lstPku);
                            }
                        }
                        // This is set after each fully written order, so true means at least one
                        // shipment was stored completely.
                        bImportedOrders = true;
                    }
                }

                // The event fires only when nothing threw. The sender is a fresh CAppDB instance,
                // which carries no state.
                if (pOnDemoDataImported != null)
                    pOnDemoDataImported.Invoke(new CAppDB(), new PushOrderWorkerProcess.NewDataEventArgs(PushOrderWorkerProcess.NewDataEventArgs.EDataType.Orders));
            }
            catch (Exception exc)
            {
                // The exception message is returned as the result, and null means success. Both
                // out flags reflect only what was stored before the failure.
                return exc.Message;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Reads the Rollcard address layout with ZIP and City element names. CID is taken as is,
        /// without a fallback.
        /// </summary>
        private static CAddress ImportAddress(XmlNode AddressNode)
        {
            DatabaseLib.CAddress retAdr = new DatabaseLib.CAddress();

            retAdr.psCID = AddressNode.GetTextSafe("CID");
            retAdr.psName1 = AddressNode.GetTextSafe("Name1");
            retAdr.psName2 = AddressNode.GetTextSafe("Name2");
            retAdr.psStreet1 = AddressNode.GetTextSafe("Street1");
            retAdr.psStreet2 = AddressNode.GetTextSafe("Street2");
            retAdr.psZip = AddressNode.GetTextSafe("ZIP");
            retAdr.psCity = AddressNode.GetTextSafe("City");
            retAdr.psCountry = AddressNode.GetTextSafe("Country");
            retAdr.psTel = AddressNode.GetTextSafe("Tel");
            retAdr.psFax = AddressNode.GetTextSafe("Fax");
            retAdr.psContact = AddressNode.GetTextSafe("Contact");

            return retAdr;
        }

        /// <summary>
        /// Produces "{ts 'yyyy-MM-dd HH:mm:ss.00'}" with a fixed ".00" fraction. The importers
        /// strip "{ts ", the quotes and "}" to parse this form back.
        /// </summary>
        public static string FormatAsTNDate(DateTime dt)
        {
            // The backslashes make the hyphens literal. For example, a time of 14:05:09 comes out
            // as 14:05:09.00 after the date; fractions of a second are dropped, not rounded.
            return "{ts '" + dt.ToString("yyyy\\-MM\\-dd HH:mm:ss") + ".00'}";
        }

        private static string CreateTranspoNetHeader(string tnsSender, string tnsServer)
        {
            // The sender and server names are appended after the fixed header text, separated by
            // single spaces.
            return string.Format("@@PHSCANXML  512  35  1 7 {0} {1}", tnsSender, tnsServer);
        }

        /// <summary>
        /// A new resource reader is created on each call, and the text depends on the current UI
        /// language.
        /// </summary>
        public static string GetRes(string res)
        {
            GUILayer.PIResourceStrings csRs = new GUILayer.PIResourceStrings();
            return csRs.GetStringResource(res);
        }

        /// <summary>
        /// Imports the TransportOrders-XML layout. If a transport order with the same plain
        /// reference already exists, its shipment ids are only listed.
        /// </summary>
        internal static List<string> ImportOrdersNewXML(string xml)
        {
            // The whole incoming XML is written to the console.
            Console.WriteLine(xml);
            // The list collects the ObjectIds of shipments in known transport orders as well as
            // those imported or found here.
            List<string> oidlist = new List<string>();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xml);

                #region create orders
                foreach (XmlNode tmpTONode in xmlDoc.SelectNodes("/TransportOrders-XML/TransportOrder"))
                {
                    #region Datapreparation
                    string sReference = tmpTONode.GetTextSafe("Reference");
                    bool bAlreadyExists = false;
                    using (CSQL.LockDb())
                    {
                        if (CSQL.pDBLocked.Table<CTransportOrder>().Where(o => o.psReference == sReference).Count() > 0)
                            bAlreadyExists = true;
                    }
                    #endregion
                    // For a known transport order none of its shipments are imported, not even new
                    // ones; their ids are only listed.
                    if (bAlreadyExists == true)
                    {
                        foreach (XmlNode node in tmpTONode.SelectNodes("Shipment"))
                        {
                            string tmpStr = node.Attributes["ObjectId"].InnerText;
                            oidlist.Add(tmpStr);
                        }
                    }
                    else
                    {
                        #region Create a newTransPortOrder
                        // No server id, status or signers are set on this transport order, unlike
                        // in the other importers.
                        CTransportOrder TONew = new CTransportOrder();
                        TONew.psReference = tmpTONode.GetTextSafe("Reference");
                        TONew.psImportTNAlias = tmpTONode.GetTextSafe("ImportTNAlias");
                        TONew.psTransportEnd = tmpTONode.GetTextSafe("TransportEnd");
                        TONew.psTransportStart = tmpTONode.GetTextSafe("TransportStart");
                        TONew.pbIsOnLocationStart = tmpTONode.GetTextSafe("IsOnLocationStart") == "1" ? true : false;
                        TONew.pbHasArrivedLocationEnd = tmpTONode.GetTextSafe("HasArrivedLocationEnd") == "1" ? true : false;
                        TONew.pbHasLeftLocationStart = tmpTONode.GetTextSafe("HasLeftLocationStart") == "1" ? true : false;
                        TONew.pi4ExternalOId = tmpTONode.GetTextSafe("ExternalOId").ToInt();
                        string transType = tmpTONode.SelectSingleNode("TransportOrderType").GetTextSafe("NameResourceValue");
                        switch (transType)
                        {
                            case "Unit Load":
                                TONew.peTransportOrderType = CTransportOrder.ETransportOrderType.UnitLoad;
                                break;
                            case "Direct Load":
                                TONew.peTransportOrderType = CTransportOrder.ETransportOrderType.DirectLoad;
                                break;
                            case "Direct Assign Load":
                                TONew.peTransportOrderType = CTransportOrder.ETransportOrderType.DirectAssignLoad;
                                break;
                        }
                        // The transport order is inserted before its shipments so they can store
                        // TONew.pi4OId.
                        using (CSQL.LockDb()) { CSQL.pDBLocked.Insert(TONew); }
                        #endregion
                        foreach (XmlNode node in tmpTONode.SelectNodes("Shipment"))
                        {
                            int pi4ObjectId = node.Attributes["ObjectId"].InnerText.ToInt();
                            List<COrder> TOLoaded = null;
                            using (CSQL.LockDb())
                            {
                                TOLoaded = CSQL.pDBLocked.Table<COrder>().Where(o => o.pi4OIdServer == pi4ObjectId).ToList();
                            }
                            if (TOLoaded.Count > 0)
                                bAlreadyExists = true;
                            // bAlreadyExists is reset after each stored shipment, so every
                            // shipment of the same transport order gets its own check; stored
                            // ones are only added to the id list.
                            if (bAlreadyExists == true)
                            {
                                oidlist.Add(pi4ObjectId.ToString());
                                bAlreadyExists = false;
                            }
                            else
                            {
                                #region Create Order Objekct
                                COrder coTourOrder = new COrder();
                                coTourOrder.pxtCreationDate = DateTime.Now;
                                coTourOrder.pi4OTransportOrderId = TONew.pi4OId;
                                coTourOrder.peOrderBadgeState = COrder.EOrderBadgeState.New;
                                oidlist.Add(pi4ObjectId.ToString());
                                coTourOrder.pi4SequenceOnTransportOrder = node.GetTextSafe("SequenceOnTransportOrder").ToInt();
                                COrder.EOrderType i4nr = (COrder.EOrderType)node.SelectSingleNode("ShipmentType").GetTextSafe("Code").ToInt();
                                coTourOrder.peOrderType = i4nr;
                                // The usual AutoAccept rule applies; no transport order setting is
                                // checked here.
                                if (node.GetTextSafe("AutoAccept") != "N" || coTourOrder.peOrderType == COrder.EOrderType.Shipment)
                                    coTourOrder.peRecordState = COrder.ERecordState.Accept;
                                else
                                    coTourOrder.peRecordState = COrder.ERecordState.New;
                                if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
                                {
                                    coTourOrder.peRecordState = COrder.ERecordState.Accept;
                                }
                                string tmpStr2 = node.GetTextSafe("ShipmentNo");
                                coTourOrder.psReference = tmpStr2;
                                coTourOrder.pi4OIdTranspoDispoServer = node.GetTextSafe("ServerOId").ToInt();
                                coTourOrder.pi4OIdServer = node.Attributes["ObjectId"].InnerText.ToInt();
                                coTourOrder.psPostageCode = node.GetTextSafe("PostageCode");
                                coTourOrder.pr4ValueOfGoods = node.GetTextSafe("GoodsValueAmount").ToFloat();
                                coTourOrder.pr4InsuranceValue = node.GetTextSafe("InsuranceValueAmount").ToFloat();
                                coTourOrder.pr4COD = node.GetTextSafe("CODValueAmount").ToFloat();
                                // Only the combined psDescription is filled. This importer does
                                // not read psDescription1, psDescription2 or Freetext.
                                coTourOrder.psDescription = node.GetTextSafe("DescText1");
                                if (!string.IsNullOrEmpty(node.GetTextSafe("DescText2")))
                                {
                                    coTourOrder.psDescription += " " + node.GetTextSafe("DescText2");
                                }
                                if (!string.IsNullOrEmpty(node.GetTextSafe("LoadingPlace")))
                                {
                                    coTourOrder.psDescription += " Ladestelle:" + node.GetTextSafe("LoadingPlace");
                                }
                                if (!string.IsNullOrEmpty(node.GetTextSafe("UnloadingPlace")))
                                {
                                    coTourOrder.psDescription += " Entladestelle:" + node.GetTextSafe("UnloadingPlace");
                                }
                                coTourOrder.pr4GrossWeight = node.GetTextSafe("GrossWeightValue").ToFloat();
                                coTourOrder.pbHazardousMaterials = node.GetTextSafe("HazardousMaterials") == "1" ? true : false;
                                XmlNode tmpPOrderList = node.SelectSingleNode("PremiumOrders");
                                string tmpPOrder = "";
                                if (tmpPOrderList != null)
                                {
                                    foreach (XmlNode tmpNode2 in tmpPOrderList.SelectNodes("POrder"))
                                    {
                                        string id = tmpNode2.GetTextSafe("POrderId");
                                        string text = tmpNode2.GetTextSafe("POrderText");
                                        if (text != null && text != "")
                                        {
                                            tmpPOrder = tmpPOrder + id + "|" + text + "#";
                                        }
                                        else
                                        {
                                            tmpPOrder = tmpPOrder + id + "#";
                                        }
                                    }
                                    if (tmpPOrder != "")
                                    {
                                        tmpPOrder = tmpPOrder.Substring(0, tmpPOrder.Length - 1);
                                    }
                                }
                                coTourOrder.psPremiumOrder = tmpPOrder;
                                XmlNode tmpTimeSlots = node.SelectSingleNode("TimeSlot");
                                if (tmpTimeSlots != null)
                                {
                                    string from = tmpTimeSlots.GetTextSafe("From");
                                    string to = tmpTimeSlots.GetTextSafe("To");
                                    if (from == "" && to == "")
                                    {
                                        coTourOrder.psTimeSlot = "";
                                    }
                                    else
                                    {
                                        coTourOrder.psTimeSlot = GetRes("OrderDetail_OrderTimeSlot") + " " + GetRes("OrderDetail_OrderTimeSlotFrom") + " " + from + " - " + GetRes("OrderDetail_OrderTimeSlotTo") + " " + to;
                                    }
                                }
                                else
                                {
                                    coTourOrder.psTimeSlot = "";
                                }
                                if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                                {
                                    try
                                    {
                                        DateTime dte = DateTime.ParseExact(node.GetTextSafe("LoadingDate"), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                                        coTourOrder.pxtLoadDate = dte;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                                {
                                    int nUnits = 0;
                                    foreach (XmlNode xPositionNode in tmpTONode.SelectNodes("TransportOrderPositions/ConsolidatedPu"))
                                    {
                                        int nas;
                                        if (int.TryParse(xPositionNode.GetTextSafe("LoadingContent"), out nas))
                                        {
                                            nUnits = nas;
                                        }
                                    }
                                    coTourOrder.pi4Units = nUnits;
                                }
                                // The insert comes before the address lookups and positions, as in
                                // the other importers.
                                using (CSQL.LockDb()) { CSQL.pDBLocked.Insert(coTourOrder); }
                                XmlNode senderNode = null;
                                XmlNode recipientNode = null;
                                // The address roles depend on the order type. For a shipment, the
                                // Consignee fills pRecipientAddress and the Shipper fills
                                // pSenderAddress. For a pickup it is the other way round.
                                if (coTourOrder.peOrderType == COrder.EOrderType.Shipment)
                                {
                                    senderNode = node.SelectSingleNode("Address[AddressType/NameResourceValue='Consignee']");
                                    recipientNode = node.SelectSingleNode("Address[AddressType/NameResourceValue='Shipper']");
                                }
                                else
                                {
                                    senderNode = node.SelectSingleNode("Address[AddressType/NameResourceValue='Shipper']");
                                    recipientNode = node.SelectSingleNode("Address[AddressType/NameResourceValue='Consignee']");
                                }
                                if (senderNode != null)
                                {
                                    coTourOrder.pRecipientAddress = ImportNewAddress(senderNode);
                                }
                                if (recipientNode != null)
                                {
                                    coTourOrder.pSenderAddress = ImportNewAddress(recipientNode);
                                }
                                foreach (XmlNode xPositionNode in node.SelectNodes("ConsolidatedPu"))
                                {
                                    CPosition coPosition = new CPosition();
                                    coPosition.pi4OrderOId = coTourOrder.pi4OId;
                                    coPosition.psPackageCode = xPositionNode.GetTextSafe("PackageCode");
                                    coPosition.psContentDesc = xPositionNode.GetTextSafe("ContentDesc");
                                    coPosition.psTLPackageCode = xPositionNode.GetTextSafe("TLPackageCode");
                                    coPosition.pr8GrossWeight = xPositionNode.GetTextSafe("GrossWeightValue").ToFloat();
                                    coPosition.pi4NoPackagesOnPaletts = xPositionNode.GetTextSafe("NoPackagesOnPaletts").ToInt();
                                    coPosition.pi4KindOfPackageOnPaletts = xPositionNode.GetTextSafe("KindOfPackageOnPaletts").ToInt();
                                    coPosition.psSignAndNo = xPositionNode.GetTextSafe("SignAndNo");
                                    coPosition.pr8FreightWeight = xPositionNode.GetTextSafe("PosWeight").ToFloat();
                                    coPosition.pi4PosNo = xPositionNode.GetTextSafe("NumPu").ToInt();
                                    coPosition.pi4Server4OId = xPositionNode.Attributes["ObjectId"].InnerText.ToInt();
                                    if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                                    {
                                        coPosition.psLoadUnit = xPositionNode.GetTextSafe("ContainerType");
                                        coPosition.pi4Amount = xPositionNode.GetTextSafe("NumContainer").ToInt();
                                        coPosition.pi4AmountUnits = xPositionNode.GetTextSafe("LoadingContent").ToInt();
                                        coPosition.psPartNr = xPositionNode.GetTextSafe("PartNr");
                                    }
                                    using (CSQL.LockDb()) { CSQL.pDBLocked.Insert(coPosition); }
                                    #region add package unit
                                    List<CPackageUnit> lstPku = new List<CPackageUnit>();
                                    foreach (XmlNode pu in xPositionNode.SelectNodes("Pu"))
                                    {
                                        CPackageUnit tmpunit = new CPackageUnit();
                                        tmpunit.pi4ObjectId = pu.Attributes["ObjectId"].InnerText.ToInt();
                                        tmpunit.pi4PositionOId = coPosition.pi4OId;
                                        tmpunit.pi4BarcodeType = pu.GetTextSafe("BarcodeType").ToInt();
                                        tmpunit.psBarcode = pu.GetTextSafe("Barcode");
                                        lstPku.Add(tmpunit);
                                    }
                                    using (CSQL.LockDb()) { CSQL.pDBLocked.InsertAll(lstPku); }
                                    #endregion  
                                }
                                #endregion
                            }
                        }
                    }
                }

                #endregion



            }
            catch (Exception exc)
            {
                // Any exception returns null without a log entry.
                return null;
            }
            return oidlist;
        }

        /// <summary>
        /// Same as ImportVelrorexAddress, but without the CID fallback, so a missing CID stays as
        /// read.
        /// </summary>
        private static DatabaseLib.CAddress ImportNewAddress(XmlNode AddressNode)
        {
            DatabaseLib.CAddress retAdr = new DatabaseLib.CAddress();

            retAdr.psCID = AddressNode.GetTextSafe("CID");
            retAdr.psName1 = AddressNode.GetTextSafe("Name1");
            retAdr.psName2 = AddressNode.GetTextSafe("Name2");
            retAdr.psStreet1 = AddressNode.GetTextSafe("Street1");
            retAdr.psStreet2 = AddressNode.GetTextSafe("Street2");
            retAdr.psZip = AddressNode.GetTextSafe("Zip");
            retAdr.psCity = AddressNode.GetTextSafe("City1");
            retAdr.psCountry = AddressNode.GetTextSafe("Country");
            retAdr.psTel = AddressNode.GetTextSafe("Tel");
            retAdr.psFax = AddressNode.GetTextSafe("Fax");
            retAdr.psContact = AddressNode.GetTextSafe("Contact");
            retAdr.dLatitude = AddressNode.GetTextSafe("Latitude").ToFloat();
            retAdr.dLogitude = AddressNode.GetTextSafe("Longitude").ToFloat();

            return retAdr;
        }

        #region GPS-Location
        /// <summary>
        /// Only logs the current position; nothing is stored.
        /// </summary>
        internal static void GetCurrentPositionAction()
        {
            // If no location is returned, nothing is logged.
            GUILayer.PIGeoCoordinateData data = GUILayer.PIDevice.GetLocation();

            if (data != null)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Current Longitude =" + data.psLongitude));
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Current Latitude =" + data.psLatitude));
            }
        }
        #endregion
        #region Database-Sending
        internal static void GetSQLbaseUpdate(string sQuery)
        {
        }
        /// <summary>
        /// Copies the database file from the app's files folder to "txii_backup" on external
        /// storage, then uploads that copy. If the storage is not writable, nothing happens and
        /// nothing is logged.
        /// </summary>
        internal static void GetDatabaseUpdate(string sInfo)
        {
            // The copy and the upload run inside one try, and any exception is logged with its
            // stack trace.
            try
            {
                Java.IO.File sdCard = Environment.ExternalStorageDirectory;
                if (sdCard.CanWrite())
                {
                    // The database path is built from the package name of the last created
                    // activity, so that activity must exist.
                    string currentDBPath = "//data//data//" + GUILayer.PIActivity.pLastCreatedForm.PackageName + "//files//txii";
                    string backupDBPath = "txii_backup";
                    Stream sin = File.OpenRead(currentDBPath);
                    using (Stream sout = File.OpenWrite(sdCard.AbsolutePath + "//" + backupDBPath))
                    {
                        CopyStream(sin, sout);
                    }

                    bool isOK = false;
                    // The upload gets the backup path and the caller's info text. Its reply is
                    // turned into a result code below.
                    string sql = PIDevice.SendBackupToMTC(sdCard.AbsolutePath + "//" + backupDBPath, sInfo);

                    GUILayer.PIDevice.EResultCodes resultCode = GUILayer.PIDevice.GetReturnCode(sql);
                    if (resultCode == GUILayer.PIDevice.EResultCodes.Ok)
                    { isOK = true; }

                    if (isOK)
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Database backup succesfull "));
                    else
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn, "Database backup not sucessfull"));
                }
            }
            catch (Exception e)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Database backup exception:" + e.StackTrace));
            }
        }
        /// <summary>
        /// Copies from the input's current position until Read returns 0, in 8192-byte blocks. The
        /// output is not flushed or closed here.
        /// </summary>
        public static void CopyStream(Stream input, Stream output)
        {
            // For example, a 20000-byte input read in full blocks takes three passes of 8192, 8192
            // and 3616 bytes, then Read returns 0 and the loop ends.
            byte[] buffer = new byte[8192];

            int bytesRead;
            // A read may return fewer bytes than asked for, so only bytesRead bytes are written
            // each time.
            while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, bytesRead);
            }
        }
        #endregion

        internal static void FillUpdateAction()
        {
            // Everything runs under one lock, including the preference and driver updates.
            using (CSQL.LockDb())
            {
                // This expects at least one CAppInfo row; with an empty table FirstOrDefault
                // returns null and this line throws. When no update is available, auto login is
                // switched off in three places: the preference row, the current driver and the
                // platform preference.
                if (!CSQL.pDBLocked.Table<DatabaseLib.CAppInfo>().FirstOrDefault().pbUpdateIsAvailable)
                {
                    CConfigPreference pref = CConfigPreference.GetConfigPreference();
                    if (pref != null)
                    {
                        pref.pbAutoLogin = false;
                        CSQL.pDBLocked.Update(pref);
                    }
                    // The driver is only looked up when the CDriver table exists.
                    if (CSQL.pDBLocked.GetTableInfo("CDriver").Count > 0)
                    {
                        CDriver driver = CDriver.GetCurrentDriver();
                        if (driver != null)
                        {
                            driver.pbAutoLogin = false;
                            CSQL.pDBLocked.Update(driver);
                        }
                    }
                    // The platform preference is reset even when no preference row or driver was
                    // found.
                    PIDevice.SetPreference("PREF_LOGIN_AUTO", false);
                }
            }
        }
    }
    #endregion
}
