// Stand-in for the MOBILE TRACK back-end: the operations of CMTCComServiceCrX that the app calls
// (see /work/shared/survey-server.md, sections 1-4). Each one reads its fields (decrypting those the
// app encrypts), does its work on the Store and answers the text of <OpResult>: encrypted where the
// app's PIDevice wrapper decrypts the reply, plain XML for the six replies it reads raw.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace MTCServer
{
    /// <summary>One SOAP call: the operation, its body element, and the fields read so far (for the logs).</summary>
    public class Call
    {
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        public string Op;
        public XElement Body;
        public string BaseUrl;
        public string Imei, Release;
        public readonly List<KeyValuePair<string, string>> Fields = new List<KeyValuePair<string, string>>();

        /// <summary>The text of the first element with this local name under the operation element; null when missing or xsi:nil.</summary>
        public string Raw(string name)
        {
            var e = Body.Descendants().FirstOrDefault(x => x.Name.LocalName == name);
            if (e == null || (string)e.Attribute(Xsi + "nil") == "true")
                return null;
            return e.Value;
        }

        public void Set(string name, string value)
        {
            int i = Fields.FindIndex(kv => kv.Key == name);
            if (i >= 0)
                Fields[i] = new KeyValuePair<string, string>(name, value);
            else
                Fields.Add(new KeyValuePair<string, string>(name, value));
        }

        /// <summary>A field the app sends plain.</summary>
        public string Plain(string name)
        {
            string v = Raw(name);
            Set(name, v);
            return v;
        }

        /// <summary>A field the app sends as EncryptString(value).</summary>
        public string E(string name)
        {
            string raw = Raw(name), v;
            if (!FieldCipher.TryDecrypt(raw, out v))
            {
                Console.WriteLine("  warning: {0}.{1} is not cipher text; taken as plain", Op, name);
                Set(name + " (NOT ENCRYPTED)", v);
                return v;
            }
            Set(name, v);
            return v;
        }

        /// <summary>A field the app sends as EncryptString(base64(UTF-8 text)): gives the text.</summary>
        public string EB64(string name)
        {
            string v = E(name);
            if (string.IsNullOrEmpty(v))
                return v;
            try
            {
                v = Encoding.UTF8.GetString(Convert.FromBase64String(v));
                Set(name, v);
            }
            catch (FormatException)
            {
                Console.WriteLine("  warning: {0}.{1} is not base64; taken as text", Op, name);
            }
            return v;
        }

        /// <summary>A field the app sends as EncryptString(base64(bytes)): gives the bytes, or null when it is not base64.</summary>
        public byte[] EBytes(string name)
        {
            string v = E(name);
            if (string.IsNullOrEmpty(v))
                return null;
            try
            {
                var bytes = Convert.FromBase64String(v);
                Set(name, string.Format("({0} bytes)", bytes.Length));
                return bytes;
            }
            catch (FormatException)
            {
                Set(name, "(not base64)");
                return null;
            }
        }
    }

    public class Reply
    {
        public string Text;
        public bool Encrypt;
        public static Reply Enc(string text) => new Reply { Text = text, Encrypt = true };
        public static Reply Plain(string text) => new Reply { Text = text, Encrypt = false };
    }

    public class Operations
    {
        // EResultCodes of the app (GUILayer.PIDevice): 0 Ok, 10 DriverNotInDatabase, 11 DriverAssignDateNotValid,
        // 12 DriverIsNotActive, 15/16 image errors, 19 ErrorUpdateOrdersForDriver, 20 DriverIsDynAssign,
        // 21 DriverIsNotDynAssign, 22 ErrorAddDBBackupToDriver, 35 AnotherDriverHasAlreadyDoneThisOrder.
        public const int Ok = 0, DriverNotInDatabase = 10, DriverAssignDateNotValid = 11, DriverIsNotActive = 12,
            ErrorAddDamageImage = 15, ErrorAddSignatureImage = 16, DriverIsDynAssign = 20, DriverIsNotDynAssign = 21,
            ErrorAddDBBackupToDriver = 22, AnotherDriverHasAlreadyDoneThisOrder = 35;
        // IsUpdateAvailable: the app takes Ok (0) as "an update exists", so "no update" needs some other code.
        public const int NoUpdate = 1;

        readonly Store store;
        readonly Dictionary<string, Func<Call, Reply>> ops;

        public Operations(Store store)
        {
            this.store = store;
            ops = new Dictionary<string, Func<Call, Reply>>(StringComparer.Ordinal)
            {
                // registration / licence
                ["IsDriverRelNoValid"] = IsDriverRelNoValid,
                ["RegisterDeviceStdX"] = RegisterDeviceStdX,
                ["GetDriverWithOU"] = GetDriverWithOU,
                ["IsDriverAllowDynAssign"] = IsDriverAllowDynAssign,
                ["IsDriverAuhorized"] = IsDriverAuhorized,
                ["UpdateDeviceNumberX"] = UpdateDeviceNumberX,
                ["StopPushForDriver"] = StopPushForDriver,
                // settings / master data
                ["GetMobileTrackSettings"] = GetMobileTrackSettings,
                ["GetDriverOUSetting"] = GetDriverOUSetting,
                ["GetHandlingInstructions"] = GetHandlingInstructions,
                ["GetHandlingInstructionImages"] = GetHandlingInstructionImages,
                ["GetStoragemeans"] = GetStoragemeans,
                // orders
                ["GetOrdersForDriver"] = GetOrdersForDriver,
                ["GetManuellOrderForDriver"] = GetManuellOrderForDriver,
                ["UpdateOrdersForDriver"] = UpdateOrdersForDriver,
                ["GetSignersForOU"] = GetSignersForOU,
                ["GetSignersForOUAndTransportOrder"] = GetSignersForOUAndTransportOrder,
                ["InsertDataForVelrorexScan"] = InsertDataForVelrorexScan,
                ["InsertDataForViasitScan"] = InsertDataForVelrorexScan,
                // messages
                ["GetMessageFromMTC"] = GetMessageFromMTC,
                ["UpdateMessagesForDriver"] = UpdateMessagesForDriver,
                ["SetMessageToMTC"] = SetMessageToMTC,
                // sending from the device
                ["InsertStatusFromDevice"] = InsertStatusFromDevice,
                ["SendFailedToDoData"] = c => JustStore(c, Reply.Enc, "psScanXML"),
                ["InsertScanMessageFromDeviceAutomotive"] = InsertScanMessageFromDeviceAutomotive,
                ["SetAlriraStatus"] = SetAlriraStatus,
                ["SendLoadingScanXMLMTC"] = SendLoadingScanXMLMTC,
                ["SendUnloadingScanXMLMTC"] = SendUnloadingScanXMLMTC,
                ["SendDivisXMLMTC"] = SendDivisXMLMTC,
                ["AddBMSInformations"] = c => JustStore(c, Reply.Plain, "psScanXML"),
                ["InsertShipmentImageToMTC"] = InsertShipmentImageToMTC,
                ["AddGeoTrackingCoordinates"] = AddGeoTrackingCoordinates,
                ["SendLogfileToMTC"] = SendLogfileToMTC,
                ["InsertBackupToMTC"] = InsertBackupToMTC,
                // update, map
                ["IsUpdateAvailable"] = IsUpdateAvailable,
                ["GetHEREMapRequestUrl"] = GetHEREMapRequestUrl,
            };
        }

        public bool Knows(string op) => ops.ContainsKey(op);

        public Reply Handle(Call c)
        {
            var reply = ops[c.Op](c);
            string logged = reply.Text != null && reply.Text.Length > 4000 ? reply.Text.Substring(0, 4000) + string.Format("... ({0} chars)", reply.Text.Length) : reply.Text;
            store.Record(c.Op, c.Imei, c.Release, c.Fields.Concat(new[] { new KeyValuePair<string, string>("reply", logged) }));
            return reply;
        }

        // ================================================================ helpers

        static string Result(int code) => "<result>" + code.ToString(CultureInfo.InvariantCulture) + "</result>";

        static string Xml(XElement e) => e.ToString(SaveOptions.DisableFormatting);

        /// <summary>Reads psIMEI and finds the device registered for it and its driver.</summary>
        XElement Who(Call c, out Device dev)
        {
            c.Imei = c.E("psIMEI");
            dev = store.DeviceFor(c.Imei);
            if (dev == null)
                return null;
            c.Release = dev.Release;
            return store.FindDriver(dev.Release);
        }

        XElement Who(Call c)
        {
            Device dev;
            return Who(c, out dev);
        }

        /// <summary>0 for an active driver within its validity, else the app's code for what is wrong.</summary>
        static int DriverCode(XElement driver)
        {
            if (driver == null)
                return DriverNotInDatabase;
            if ((string)driver.Attribute("Active") == "0")
                return DriverIsNotActive;
            DateTime until;
            string s = (string)driver.Attribute("ValidUntil");
            if (!string.IsNullOrEmpty(s) && DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out until) && until.Date < DateTime.Today)
                return DriverAssignDateNotValid;
            return Ok;
        }

        /// <summary>The children of the driver's OU element named NAME, copied under a new root; null when no driver or OU.</summary>
        XElement FromOU(Call c, string rootName, params string[] names)
        {
            var ou = store.FindOU(Who(c));
            if (ou == null)
                return null;
            return new XElement(rootName, names.SelectMany(n => ou.Elements(n)).Select(e => new XElement(e)));
        }

        /// <summary>A copy of a transport order for the app: only the given shipments, without the seed's Driver attribute.</summary>
        static XElement OrderForApp(XElement order, Func<XElement, bool> takeShipment)
        {
            var copy = new XElement(order);
            copy.SetAttributeValue("Driver", null);
            foreach (var s in copy.Elements("Shipment").ToList())
                if (!takeShipment(s))
                    s.Remove();
            return copy.Elements("Shipment").Any() ? copy : null;
        }

        static IEnumerable<string> Tokens(string s, params char[] seps) =>
            (s ?? "").Split(seps, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).Where(t => t.Length > 0);

        /// <summary>A send operation that only stores what came (already read into c.Fields) and answers Ok.</summary>
        Reply JustStore(Call c, Func<string, Reply> kind, params string[] b64Fields)
        {
            var driver = Who(c);
            foreach (var f in b64Fields)
                c.EB64(f);
            return kind(Result(driver == null ? DriverNotInDatabase : Ok));
        }

        // ================================================================ registration / licence

        Reply IsDriverRelNoValid(Call c)
        {
            string rel = c.E("psReleaseNumber");
            var driver = store.FindDriver(rel);
            c.Release = (string)driver?.Attribute("ReleaseNumber");
            return Reply.Enc(Result(DriverCode(driver)));
        }

        Reply RegisterDeviceStdX(Call c)
        {
            c.Imei = c.E("psIMEI");
            string rel = c.E("psReleaseNumber"), token = c.E("psPushDeviceNumber"), package = c.E("psPackageName"),
                version = c.E("psVersion"), android = c.E("psAndroidVersion");
            var driver = store.FindDriver(rel);
            int code = DriverCode(driver);
            if (code != Ok || string.IsNullOrEmpty(c.Imei))
                return Reply.Enc(Result(code != Ok ? code : DriverNotInDatabase));
            c.Release = (string)driver.Attribute("ReleaseNumber");
            var dev = store.Register(c.Imei, c.Release, token, package, version, android);
            return Reply.Enc(Xml(new XElement("result", new XAttribute("HashKeyCode", dev.HashKey), Ok)));
        }

        Reply GetDriverWithOU(Call c)
        {
            Device dev;
            var driver = Who(c, out dev);
            c.EB64("psDeviceInfoDoc");
            var ou = store.FindOU(driver);
            if (driver == null || ou == null)
                return Reply.Enc(Result(DriverNotInDatabase));
            var xml = new XElement("data",
                new XElement("Driver", new XAttribute("ObjectId", (string)driver.Attribute("ObjectId") ?? "0"),
                    new XElement("Name", (string)driver.Element("Name") ?? ""),
                    new XElement("EMail", (string)driver.Element("EMail") ?? ""),
                    new XElement("MobilePhoneNumber", (string)driver.Element("MobilePhoneNumber") ?? ""),
                    new XElement("ReleaseNumber", (string)driver.Attribute("ReleaseNumber")),
                    new XElement("IMEI", c.Imei),
                    new XElement("PushDeviceNumber", dev.PushToken ?? ""),
                    new XElement("IsHiddenDriver", (string)driver.Element("IsHiddenDriver") ?? "0"),
                    new XElement("OU", new XAttribute("ObjectId", (string)ou.Attribute("ObjectId")),
                        new XElement("Name1", (string)ou.Element("Name1") ?? ""),
                        new XElement("ImageLogo", (string)ou.Element("ImageLogo") ?? ""))));
            return Reply.Enc(Xml(xml));
        }

        Reply IsDriverAllowDynAssign(Call c)
        {
            var driver = Who(c);
            if (driver == null)
                return Reply.Enc(Result(DriverNotInDatabase));
            return Reply.Enc(Result((string)driver.Attribute("DynAssign") == "1" ? DriverIsDynAssign : DriverIsNotDynAssign));
        }

        Reply IsDriverAuhorized(Call c) => Reply.Enc(Result(DriverCode(Who(c))));

        Reply UpdateDeviceNumberX(Call c)
        {
            Device dev;
            var driver = Who(c, out dev);
            c.E("psLoginHashKey");
            string token = c.E("psPushDeviceNumber"), package = c.E("psPackageName"), version = c.E("psVersion"), android = c.E("psAndroidVersion");
            if (dev == null)
                return Reply.Enc(Result(DriverNotInDatabase));
            dev.PushToken = token;
            dev.Package = package ?? dev.Package;
            dev.Version = version ?? dev.Version;
            dev.Android = android ?? dev.Android;
            dev.HashKey = Guid.NewGuid().ToString("N");
            store.SaveDevices();
            return Reply.Enc(Xml(new XElement("result", new XAttribute("HashKeyCode", dev.HashKey), DriverCode(driver))));
        }

        Reply StopPushForDriver(Call c)
        {
            Device dev;
            Who(c, out dev);
            if (dev == null)
                return Reply.Enc(Result(DriverNotInDatabase));
            dev.PushToken = "";
            store.SaveDevices();
            return Reply.Enc(Result(Ok));
        }

        // ================================================================ settings / master data

        Reply GetMobileTrackSettings(Call c)
        {
            var ou = store.FindOU(Who(c));
            if (ou == null)
                return Reply.Enc(Result(DriverNotInDatabase));
            var xml = new XElement("MobileTrackSettings-XML",
                new XElement("OU", new XAttribute("ObjectId", (string)ou.Attribute("ObjectId")),
                    new XElement("Name1", (string)ou.Element("Name1") ?? ""),
                    new XElement("ImageLogo", (string)ou.Element("ImageLogo") ?? ""),
                    ou.Elements("MobileTrackSetting").Select(e => new XElement(e)),
                    ou.Elements("MobileTrackSettingGeneral").Select(e => new XElement(e))));
            return Reply.Enc(Xml(xml));
        }

        Reply GetDriverOUSetting(Call c)
        {
            var ou = store.FindOU(Who(c));
            if (ou == null)
                return Reply.Enc(Result(DriverNotInDatabase));
            return Reply.Enc(Xml(new XElement("root", ou.Elements("MasterData").Elements().Select(e => new XElement(e)))));
        }

        Reply GetHandlingInstructions(Call c)
        {
            var xml = FromOU(c, "root", "HandlingInstructionCodes");
            return Reply.Enc(xml == null ? Result(DriverNotInDatabase) : Xml(xml));
        }

        Reply GetHandlingInstructionImages(Call c)
        {
            var ou = store.FindOU(Who(c));
            var wanted = new HashSet<string>(Tokens(c.E("psHITokens"), ','));
            if (ou == null)
                return Reply.Enc(Result(DriverNotInDatabase));
            var pics = ou.Elements("HandlingInstructionPics").Elements().Where(p => wanted.Contains((string)p.Attribute("HICodeOId")));
            return Reply.Enc(Xml(new XElement("root", new XElement("HandlingInstructionPics", pics.Select(p => new XElement(p))))));
        }

        Reply GetStoragemeans(Call c)
        {
            var xml = FromOU(c, "root", "StoragemeansCodes");
            return Reply.Enc(xml == null ? Result(DriverNotInDatabase) : Xml(xml));
        }

        // ================================================================ orders

        /// <summary>The driver's orders with the shipments it has not acknowledged yet; "" when there are none.</summary>
        Reply GetOrdersForDriver(Call c)
        {
            var driver = Who(c);
            if (driver == null)
                return Reply.Enc(Result(DriverNotInDatabase));
            var orders = store.AllTransportOrders()
                .Where(o => (string)o.Attribute("Driver") == c.Release)
                .Select(o => OrderForApp(o, s => !store.IsAcked(c.Release, (string)s.Attribute("ObjectId"))))
                .Where(o => o != null).ToList();
            c.Set("orders", string.Join(",", orders.Select(o => (string)o.Attribute("ObjectId"))));
            return Reply.Enc(orders.Count == 0 ? "" : Xml(new XElement("TransportOrders-XML", orders)));
        }

        /// <summary>Orders of this driver or of nobody whose reference, id, external id or a shipment number equals the search text.</summary>
        Reply GetManuellOrderForDriver(Call c)
        {
            var driver = Who(c);
            string search = (c.E("psOrderTokens") ?? "").Trim();
            if (driver == null)
                return Reply.Enc(Result(DriverNotInDatabase));
            Func<string, bool> eq = s => !string.IsNullOrEmpty(s) && string.Equals(s.Trim(), search, StringComparison.OrdinalIgnoreCase);
            var orders = store.AllTransportOrders()
                .Where(o => (o.Attribute("Driver") == null || (string)o.Attribute("Driver") == c.Release) && search.Length > 0 &&
                    (eq((string)o.Attribute("ObjectId")) || eq((string)o.Element("Reference")) || eq((string)o.Element("ExternalOId")) ||
                     o.Elements("Shipment").Any(s => eq((string)s.Element("ShipmentNo")) || eq((string)s.Element("Reference")))))
                .Select(o => OrderForApp(o, s => !store.IsAcked(c.Release, (string)s.Attribute("ObjectId"))))
                .Where(o => o != null).ToList();
            c.Set("orders", string.Join(",", orders.Select(o => (string)o.Attribute("ObjectId"))));
            return Reply.Enc(orders.Count == 0 ? "" : Xml(new XElement("TransportOrders-XML", orders)));
        }

        /// <summary>The acknowledgement: "4711|SUCCESS,4712|ORDER_IS_ALREADY_IMPORTED" (Direct Load) or "4711,4712" (Unit Load), sent plain.</summary>
        Reply UpdateOrdersForDriver(Call c)
        {
            var driver = Who(c);
            string tokens = c.Plain("psOrderTokens");
            if (driver == null)
                return Reply.Plain(Result(DriverNotInDatabase));
            foreach (var t in Tokens(tokens, ','))
            {
                var parts = t.Split('|');
                store.Ack(c.Release, c.Imei, parts[0].Trim(), parts.Length > 1 ? parts[1].Trim() : "");
            }
            return Reply.Plain(Result(Ok));
        }

        XElement Signers(Call c, string transportOrder)
        {
            var ou = store.FindOU(Who(c));
            if (ou == null)
                return null;
            var list = ou.Elements("SignerData").Elements("SignerAddress")
                .Where(s => transportOrder == null || s.Attribute("TransportOrder") == null || (string)s.Attribute("TransportOrder") == transportOrder)
                .Select(s => new XElement("SignerAddress", new XAttribute("AdrName", (string)s.Attribute("AdrName") ?? ""), new XAttribute("SignerName", (string)s.Attribute("SignerName") ?? "")));
            return new XElement("SignerData", list);
        }

        Reply GetSignersForOU(Call c)
        {
            var xml = Signers(c, null);
            return Reply.Enc(xml == null ? Result(DriverNotInDatabase) : Xml(xml));
        }

        Reply GetSignersForOUAndTransportOrder(Call c)
        {
            var xml = Signers(c, (c.E("psOrderTokens") ?? "").Trim());
            return Reply.Enc(xml == null ? Result(DriverNotInDatabase) : Xml(xml));
        }

        /// <summary>
        /// Delivery notes scanned: &lt;Data&gt;&lt;ScannedPODNumbers&gt;A;B;&lt;/ScannedPODNumbers&gt;&lt;/Data&gt;. Gives the orders with
        /// the shipments whose ShipmentNo, Reference or a Pu barcode is one of the numbers and that nobody scanned
        /// before; 35 when all found were scanned before; an empty TransportOrders-XML when none is known.
        /// </summary>
        Reply InsertDataForVelrorexScan(Call c)
        {
            var driver = Who(c);
            string xml = c.EB64("psScanXML");
            if (driver == null)
                return Reply.Enc(Result(DriverNotInDatabase));
            string numbers = "";
            try { numbers = (string)XElement.Parse(xml).Descendants("ScannedPODNumbers").FirstOrDefault() ?? ""; }
            catch (Exception) { }
            var pods = new HashSet<string>(Tokens(numbers, ';'), StringComparer.OrdinalIgnoreCase);
            Func<XElement, bool> matches = s => pods.Contains((string)s.Element("ShipmentNo") ?? "") || pods.Contains((string)s.Element("Reference") ?? "") ||
                s.Descendants("Pu").Any(p => pods.Contains((string)p.Element("Barcode") ?? ""));
            bool foundAny = false;
            var fresh = new List<string>();
            var orders = new List<XElement>();
            foreach (var o in store.AllTransportOrders())
            {
                var copy = OrderForApp(o, s =>
                {
                    if (!matches(s))
                        return false;
                    foundAny = true;
                    string id = (string)s.Attribute("ObjectId");
                    if (store.PodScannedBy(id) != null)
                        return false;
                    fresh.Add(id);
                    return true;
                });
                if (copy != null)
                    orders.Add(copy);
            }
            if (foundAny && orders.Count == 0)
                return Reply.Enc(Result(AnotherDriverHasAlreadyDoneThisOrder));
            foreach (var id in fresh)
                store.AddScannedPod(c.Release, id);
            c.Set("shipments", string.Join(",", fresh));
            return Reply.Enc(Xml(new XElement("TransportOrders-XML", orders)));
        }

        // ================================================================ messages

        Reply GetMessageFromMTC(Call c)
        {
            var driver = Who(c);
            if (driver == null)
                return Reply.Enc(Result(DriverNotInDatabase));
            var list = store.OpenMessages(c.Release).Select(m => new XElement("Message", new XAttribute("MsgId", (string)m.Attribute("MsgId")),
                new XElement("MsgText", (string)m.Element("MsgText") ?? ""),
                new XElement("TNSender", (string)m.Element("TNSender") ?? ""),
                new XElement("TNRecipient", (string)m.Element("TNRecipient") ?? ""))).ToList();
            c.Set("messages", string.Join(",", list.Select(m => (string)m.Attribute("MsgId"))));
            return Reply.Enc(Xml(new XElement("Messages", list)));
        }

        /// <summary>The acknowledgement of messages: psDeviceInfoDoc = E("id,id"); the reply is read raw.</summary>
        Reply UpdateMessagesForDriver(Call c)
        {
            var driver = Who(c);
            string ids = c.E("psDeviceInfoDoc");
            if (driver == null)
                return Reply.Plain(Result(DriverNotInDatabase));
            int n = store.AckMessages(c.Release, Tokens(ids, ','));
            c.Set("acknowledged", n.ToString(CultureInfo.InvariantCulture));
            return Reply.Plain(Result(Ok));
        }

        Reply SetMessageToMTC(Call c)
        {
            var driver = Who(c);
            c.EB64("psMessage");
            return Reply.Enc(Result(driver == null ? DriverNotInDatabase : Ok));
        }

        // ================================================================ statuses, scans

        /// <summary>A shipment status or a scan before loading; 35 when another driver already sent a status for one of the shipments.</summary>
        Reply InsertStatusFromDevice(Call c)
        {
            var driver = Who(c);
            string scan = c.EB64("psScanXML");
            c.E("pslatitude");
            c.E("pslongitude");
            string message = c.EB64("psmessage");
            if (message == scan)
                c.Set("psmessage", "(same as psScanXML)");
            string ids = c.E("psMTCIds"), status = c.E("psStatusCode");
            c.Plain("pi4extraValue");
            c.Plain("pi4i4GeoAccuracy");
            c.Plain("pi4i4GeoType");
            c.E("psFinishOrderDate");
            if (driver == null)
                return Reply.Enc(Result(DriverNotInDatabase));
            var others = Tokens(ids, ',').Select(id => store.AddStatus(c.Release, id, status)).Where(o => o != null).ToList();
            return Reply.Enc(Result(others.Count > 0 ? AnotherDriverHasAlreadyDoneThisOrder : Ok));
        }

        Reply InsertScanMessageFromDeviceAutomotive(Call c)
        {
            var driver = Who(c);
            c.EB64("psScanXML");
            c.E("pslatitude");
            c.E("pslongitude");
            c.E("psStatusCode");
            c.Plain("pi4i4GeoAccuracy");
            c.Plain("pi4i4GeoType");
            return Reply.Plain(Result(driver == null ? DriverNotInDatabase : Ok));
        }

        /// <summary>Alrira status: latitude and longitude come plain, the rest encrypted; the reply is read raw.</summary>
        Reply SetAlriraStatus(Call c)
        {
            var driver = Who(c);
            c.Plain("pbCustomerMessageStatus");
            c.Plain("pslatitude");
            c.Plain("pslongitude");
            string ids = c.E("psMTCIds"), status = c.E("psStatusCode");
            c.Plain("pi4i4GeoAccuracy");
            c.Plain("pi4i4GeoType");
            c.E("psFinishOrderDate");
            return Reply.Plain(Result(driver == null ? DriverNotInDatabase : Ok));
        }

        Reply SendLoadingScanXMLMTC(Call c)
        {
            var driver = Who(c);
            c.E("psDeviceInfoDoc");
            c.EB64("psScanXML");
            c.E("psStatusCode");
            return Reply.Plain(Result(driver == null ? DriverNotInDatabase : Ok));
        }

        Reply SendUnloadingScanXMLMTC(Call c)
        {
            var driver = Who(c);
            c.E("psDeviceInfoDoc");
            c.EB64("psScanXML");
            return Reply.Enc(Result(driver == null ? DriverNotInDatabase : Ok));
        }

        /// <summary>
        /// The app waits for EResultCodes.Finished, which its enum does not define yet; the code sent is the seed
        /// root's DivisFinishedCode attribute (default 0).
        /// </summary>
        Reply SendDivisXMLMTC(Call c)
        {
            var driver = Who(c);
            c.EB64("psScanXML");
            c.E("psOrderTokens");
            int finished;
            if (!int.TryParse((string)store.Seed.Attribute("DivisFinishedCode"), out finished))
                finished = Ok;
            return Reply.Enc(Result(driver == null ? DriverNotInDatabase : finished));
        }

        // ================================================================ images, GPS, log, backup

        Reply InsertShipmentImageToMTC(Call c)
        {
            var driver = Who(c);
            string token = c.E("psOrderTokens");
            string type = c.E("psImageType");
            c.E("psDescription");
            byte[] image = c.EBytes("psImageBase64");
            if (driver == null)
                return Reply.Enc(Result(DriverNotInDatabase));
            if (image == null || image.Length == 0)
                return Reply.Enc(Result(type == "4" ? ErrorAddSignatureImage : ErrorAddDamageImage));
            string file = store.SaveFile("images", string.Format("{0}_{1}_type{2}.jpg", c.Release, token, type), image);
            c.Set("psImageBase64", string.Format("({0} bytes) -> {1}", image.Length, file));
            return Reply.Enc(Result(Ok));
        }

        Reply AddGeoTrackingCoordinates(Call c)
        {
            var driver = Who(c);
            string created = c.Plain("pdtCreation"), accuracy = c.Plain("pi4GeoAccuracy");
            string lat = c.E("psLatitude"), lon = c.E("psLongitude");
            string type = c.Plain("pi4GeoType");
            c.Plain("pi4AddToObject");
            if (driver == null)
                return Reply.Enc(Result(DriverNotInDatabase));
            store.AddGpsPoint(c.Imei, c.Release, created, lat, lon, accuracy, type);
            return Reply.Enc(Result(Ok));
        }

        Reply SendLogfileToMTC(Call c)
        {
            var driver = Who(c);
            string log = c.E("psDeviceInfoDoc") ?? "";
            string file = store.SaveFile("logs", (c.Release ?? "unknown") + "_" + c.Imei + ".log", Encoding.UTF8.GetBytes(log));
            c.Set("psDeviceInfoDoc", string.Format("({0} chars) -> {1}", log.Length, file));
            return Reply.Enc(Result(driver == null ? DriverNotInDatabase : Ok));
        }

        /// <summary>psBackupZip = E(base64 of the app's SQLite file), stored as received/backups/*.sqlite.</summary>
        Reply InsertBackupToMTC(Call c)
        {
            var driver = Who(c);
            byte[] backup = c.EBytes("psBackupZip");
            if (driver == null)
                return Reply.Enc(Result(DriverNotInDatabase));
            if (backup == null)
                return Reply.Enc(Result(ErrorAddDBBackupToDriver));
            string file = store.SaveFile("backups", c.Release + "_" + c.Imei + ".sqlite", backup);
            c.Set("psBackupZip", string.Format("({0} bytes) -> {1}", backup.Length, file));
            return Reply.Enc(Result(Ok));
        }

        // ================================================================ update, map

        /// <summary>Ok (0) when the master data's AppVersion marked ToBeInstalled is newer than the app's version (psDeviceInfoDoc).</summary>
        Reply IsUpdateAvailable(Call c)
        {
            var ou = store.FindOU(Who(c));
            string current = c.E("psDeviceInfoDoc");
            if (ou == null)
                return Reply.Enc(Result(DriverNotInDatabase));
            var offered = ou.Descendants("AppVersion").FirstOrDefault(v => ((string)v.Attribute("ToBeInstalled") ?? "").ToLowerInvariant() == "true");
            bool newer = offered != null && CompareVersions((string)offered.Attribute("AppVersion"), current) > 0;
            c.Set("offered", offered == null ? "(none)" : (string)offered.Attribute("AppVersion"));
            return Reply.Enc(Result(newer ? Ok : NoUpdate));
        }

        static int CompareVersions(string a, string b)
        {
            Func<string, int[]> parts = s => Regex.Matches(s ?? "", @"\d+").Cast<Match>().Select(m => int.Parse(m.Value, CultureInfo.InvariantCulture)).ToArray();
            int[] x = parts(a), y = parts(b);
            for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
            {
                int d = (i < x.Length ? x[i] : 0).CompareTo(i < y.Length ? y[i] : 0);
                if (d != 0)
                    return d;
            }
            return 0;
        }

        /// <summary>The URL of this server's map page of the device's GPS points (Program serves /ELWCFService/Map).</summary>
        Reply GetHEREMapRequestUrl(Call c)
        {
            var driver = Who(c);
            string size = c.E("psDeviceInfoDoc");
            string to = c.E("psOrderTokens");
            if (driver == null)
                return Reply.Enc(Xml(new XElement("result", new XElement("RequestedUrl", ""), new XElement("Error_Occured", "DriverNotInDatabase"))));
            string url = c.BaseUrl + "ELWCFService/Map?imei=" + Uri.EscapeDataString(c.Imei ?? "") +
                (string.IsNullOrEmpty(to) ? "" : "&to=" + Uri.EscapeDataString(to)) +
                (string.IsNullOrEmpty(size) ? "" : "&size=" + Uri.EscapeDataString(size));
            return Reply.Enc(Xml(new XElement("result", new XElement("RequestedUrl", url), new XElement("Error_Occured", ""))));
        }

        // ================================================================ map page

        public string MapPage(string imei, string to)
        {
            var points = store.GpsPoints(imei ?? "");
            var sb = new StringBuilder();
            sb.Append("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>MOBILE TRACK map</title></head><body>");
            sb.AppendFormat("<h3>GPS points of device {0}</h3>", SecurityElement.Escape(imei ?? ""));
            var xy = points.Select(p => new { lat = ParseD(p[4]), lon = ParseD(p[5]), p }).Where(q => q.lat.HasValue && q.lon.HasValue).ToList();
            if (xy.Count > 0)
            {
                double minX = xy.Min(q => q.lon.Value), maxX = xy.Max(q => q.lon.Value), minY = xy.Min(q => q.lat.Value), maxY = xy.Max(q => q.lat.Value);
                double w = Math.Max(maxX - minX, 1e-6), h = Math.Max(maxY - minY, 1e-6);
                string pts = string.Join(" ", xy.Select(q => string.Format(CultureInfo.InvariantCulture, "{0:0.0},{1:0.0}", 10 + 380 * (q.lon.Value - minX) / w, 10 + 280 * (maxY - q.lat.Value) / h)));
                sb.AppendFormat("<svg id=\"track\" width=\"400\" height=\"300\" style=\"border:1px solid #888\"><polyline points=\"{0}\" fill=\"none\" stroke=\"blue\"/></svg>", pts);
            }
            sb.Append("<table id=\"points\" border=\"1\"><tr><th>received</th><th>created</th><th>lat</th><th>lon</th><th>accuracy</th><th>type</th></tr>");
            foreach (var p in points)
                sb.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td></tr>",
                    SecurityElement.Escape(p[0]), SecurityElement.Escape(p[3]), SecurityElement.Escape(p[4]), SecurityElement.Escape(p[5]), SecurityElement.Escape(p[6]), SecurityElement.Escape(p[7]));
            sb.Append("</table>");
            var order = string.IsNullOrEmpty(to) ? null : store.AllTransportOrders().FirstOrDefault(o => (string)o.Attribute("ObjectId") == to);
            if (order != null)
            {
                sb.AppendFormat("<h3>Transport order {0}</h3><ul id=\"stops\">", SecurityElement.Escape((string)order.Element("Reference") ?? to));
                foreach (var a in order.Descendants("Address"))
                    sb.AppendFormat("<li>{0}: {1}, {2} {3} ({4}, {5})</li>", SecurityElement.Escape((string)a.Element("AddressType")?.Element("NameResourceValue") ?? ""),
                        SecurityElement.Escape((string)a.Element("Name1") ?? ""), SecurityElement.Escape((string)a.Element("Zip") ?? ""), SecurityElement.Escape((string)a.Element("City1") ?? ""),
                        SecurityElement.Escape((string)a.Element("Latitude") ?? ""), SecurityElement.Escape((string)a.Element("Longitude") ?? ""));
                sb.Append("</ul>");
            }
            sb.Append("</body></html>");
            return sb.ToString();
        }

        static double? ParseD(string s)
        {
            double d;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : (double?)null;
        }
    }
}
