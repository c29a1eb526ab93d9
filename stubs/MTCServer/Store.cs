// Stand-in for the MOBILE TRACK back-end: its data. The seed XML (drivers, OUs with settings and
// master data, orders, signers, messages) is read at start; the state the app changes (registered
// devices, acknowledged orders and messages, shipment statuses, scanned delivery notes) lives in
// files in the data folder so that it survives a restart; everything the app sends is appended
// under DATA/received/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace MTCServer
{
    public class Device
    {
        public string Imei, Release, PushToken, Package, Version, Android, HashKey, Registered;
    }

    public class Store
    {
        public readonly string DataDir;
        public XElement Seed { get; private set; }

        readonly Dictionary<string, Device> devices = new Dictionary<string, Device>();
        // "release|shipmentOId" of every shipment a device acknowledged (UpdateOrdersForDriver).
        readonly HashSet<string> ackedShipments = new HashSet<string>();
        // shipmentOId -> release number of the driver whose status was stored first.
        readonly Dictionary<string, string> statusOwner = new Dictionary<string, string>();
        // shipmentOId -> release number that scanned its delivery note (InsertDataForVelrorexScan).
        readonly Dictionary<string, string> scannedPods = new Dictionary<string, string>();
        XDocument messages;

        static readonly Encoding Utf8 = new UTF8Encoding(false);
        string P(params string[] parts) => Path.Combine(new[] { DataDir }.Concat(parts).ToArray());
        static string Now => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

        public Store(string dataDir, string seedFile)
        {
            DataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(P("received"));
            Directory.CreateDirectory(P("orders"));
            Directory.CreateDirectory(P("files"));

            // The seed given at start becomes the data folder's seed; without one the last copy is used.
            if (!string.IsNullOrEmpty(seedFile))
                File.Copy(seedFile, P("seed.xml"), true);
            if (!File.Exists(P("seed.xml")))
                throw new FileNotFoundException("no seed: give --seed FILE (or put seed.xml in the data folder)", P("seed.xml"));
            Seed = XElement.Load(P("seed.xml"));

            foreach (var f in ReadTsv("devices.tsv"))
                if (f.Length >= 8)
                    devices[f[0]] = new Device { Imei = f[0], Release = f[1], PushToken = f[2], Package = f[3], Version = f[4], Android = f[5], HashKey = f[6], Registered = f[7] };
            foreach (var f in ReadTsv("acked-orders.tsv"))
                if (f.Length >= 5 && f[4] != "TRANSPORT_ORDER_TYPE_MISSMATCH")
                    ackedShipments.Add(f[1] + "|" + f[3]);
            foreach (var f in ReadTsv("statuses.tsv"))
                if (f.Length >= 4 && !statusOwner.ContainsKey(f[2]))
                    statusOwner[f[2]] = f[1];
            foreach (var f in ReadTsv("scanned-pods.tsv"))
                if (f.Length >= 3 && !scannedPods.ContainsKey(f[2]))
                    scannedPods[f[2]] = f[1];

            // Messages: the file keeps them with their acknowledgement; seed messages not yet in it are added.
            messages = File.Exists(P("messages.xml")) ? XDocument.Load(P("messages.xml")) : new XDocument(new XElement("Messages"));
            var known = new HashSet<string>(messages.Root.Elements("Message").Select(m => (string)m.Attribute("MsgId")));
            bool added = false;
            foreach (var m in Seed.Elements("Messages").Elements("Message"))
                if (known.Add((string)m.Attribute("MsgId")))
                {
                    var copy = new XElement(m);
                    copy.SetAttributeValue("Acked", "0");
                    messages.Root.Add(copy);
                    added = true;
                }
            if (added)
                SaveMessages();
        }

        // ---------------------------------------------------------------- seed look-ups

        /// <summary>The driver with this release number; "A-B" (the login's hidden form) also finds driver "A".</summary>
        public XElement FindDriver(string release)
        {
            if (string.IsNullOrEmpty(release))
                return null;
            var d = Seed.Elements("Driver").FirstOrDefault(x => (string)x.Attribute("ReleaseNumber") == release);
            if (d == null && release.Contains("-"))
            {
                var parts = release.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 0)
                    d = Seed.Elements("Driver").FirstOrDefault(x => (string)x.Attribute("ReleaseNumber") == parts[0]);
            }
            return d;
        }

        public XElement FindOU(XElement driver) =>
            driver == null ? null : Seed.Elements("OU").FirstOrDefault(o => (string)o.Attribute("ObjectId") == (string)driver.Attribute("OU"));

        /// <summary>All transport orders: the seed's and those dropped into DATA/orders/*.xml (root TransportOrders-XML).</summary>
        public List<XElement> AllTransportOrders()
        {
            var list = Seed.Elements("TransportOrders-XML").Elements("TransportOrder").ToList();
            foreach (var file in Directory.GetFiles(P("orders"), "*.xml").OrderBy(f => f, StringComparer.Ordinal))
            {
                try { list.AddRange(XElement.Load(file).DescendantsAndSelf("TransportOrder")); }
                catch (Exception ex) { Console.WriteLine("orders file {0} skipped: {1}", file, ex.Message); }
            }
            return list;
        }

        // ---------------------------------------------------------------- devices

        public Device DeviceFor(string imei)
        {
            Device d;
            return imei != null && devices.TryGetValue(imei, out d) ? d : null;
        }

        public Device Register(string imei, string release, string token, string package, string version, string android)
        {
            var d = DeviceFor(imei) ?? new Device { Imei = imei };
            d.Release = release;
            d.PushToken = token;
            d.Package = package;
            d.Version = version;
            d.Android = android;
            d.HashKey = Guid.NewGuid().ToString("N");
            d.Registered = Now;
            devices[imei] = d;
            SaveDevices();
            return d;
        }

        public void SaveDevices()
        {
            WriteTsv("devices.tsv", devices.Values.Select(d => new[] { d.Imei, d.Release, d.PushToken, d.Package, d.Version, d.Android, d.HashKey, d.Registered }));
        }

        // ---------------------------------------------------------------- orders

        public bool IsAcked(string release, string shipmentOId) => ackedShipments.Contains(release + "|" + shipmentOId);

        public void Ack(string release, string imei, string shipmentOId, string result)
        {
            AppendTsv("acked-orders.tsv", Now, release, imei, shipmentOId, result);
            if (result != "TRANSPORT_ORDER_TYPE_MISSMATCH")
                ackedShipments.Add(release + "|" + shipmentOId);
        }

        /// <summary>Stores a status; gives the release number of another driver who stored one first, or null.</summary>
        public string AddStatus(string release, string shipmentOId, string statusCode)
        {
            string owner;
            if (statusOwner.TryGetValue(shipmentOId, out owner) && owner != release)
                return owner;
            statusOwner[shipmentOId] = release;
            AppendTsv("statuses.tsv", Now, release, shipmentOId, statusCode);
            return null;
        }

        public string PodScannedBy(string shipmentOId)
        {
            string r;
            return scannedPods.TryGetValue(shipmentOId, out r) ? r : null;
        }

        public void AddScannedPod(string release, string shipmentOId)
        {
            scannedPods[shipmentOId] = release;
            AppendTsv("scanned-pods.tsv", Now, release, shipmentOId);
        }

        // ---------------------------------------------------------------- messages

        public List<XElement> OpenMessages(string release) =>
            messages.Root.Elements("Message").Where(m => (string)m.Attribute("Driver") == release && (string)m.Attribute("Acked") != "1").ToList();

        public int AckMessages(string release, IEnumerable<string> ids)
        {
            var set = new HashSet<string>(ids);
            int n = 0;
            foreach (var m in messages.Root.Elements("Message"))
                if ((string)m.Attribute("Driver") == release && set.Contains((string)m.Attribute("MsgId")) && (string)m.Attribute("Acked") != "1")
                {
                    m.SetAttributeValue("Acked", "1");
                    m.SetAttributeValue("AckedAt", Now);
                    n++;
                }
            if (n > 0)
                SaveMessages();
            return n;
        }

        /// <summary>A new message from the dispatcher to a driver (admin page); gives its MsgId.</summary>
        public string AddMessage(string release, string text, string sender)
        {
            int max = messages.Root.Elements("Message").Select(m => { int i; return int.TryParse((string)m.Attribute("MsgId"), out i) ? i : 0; }).DefaultIfEmpty(9000).Max();
            string id = (max + 1).ToString(CultureInfo.InvariantCulture);
            messages.Root.Add(new XElement("Message", new XAttribute("MsgId", id), new XAttribute("Driver", release), new XAttribute("Acked", "0"),
                new XAttribute("Created", Now), new XElement("MsgText", text), new XElement("TNSender", sender ?? "Dispo"), new XElement("TNRecipient", release)));
            SaveMessages();
            return id;
        }

        void SaveMessages() => messages.Save(P("messages.xml"));

        // ---------------------------------------------------------------- GPS points

        public void AddGpsPoint(string imei, string release, string created, string lat, string lon, string accuracy, string type)
        {
            AppendTsv("gps.tsv", Now, imei, release, created, lat, lon, accuracy, type);
        }

        public List<string[]> GpsPoints(string imei) => ReadTsv("gps.tsv").Where(f => f.Length >= 8 && f[1] == imei).ToList();

        // ---------------------------------------------------------------- received data

        /// <summary>Appends one record to received/OP.log: a header line, then "name: value" per field (multi-line values indented).</summary>
        public void Record(string op, string imei, string release, IEnumerable<KeyValuePair<string, string>> fields)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("----- {0} op={1} imei={2} driver={3}\n", Now, op, imei ?? "-", release ?? "-");
            foreach (var kv in fields)
            {
                string v = kv.Value ?? "(null)";
                if (v.Contains("\n"))
                    sb.AppendFormat("{0}:\n  {1}\n", kv.Key, v.Replace("\r\n", "\n").TrimEnd('\n').Replace("\n", "\n  "));
                else
                    sb.AppendFormat("{0}: {1}\n", kv.Key, v);
            }
            File.AppendAllText(P("received", op + ".log"), sb.ToString(), Utf8);
        }

        /// <summary>Writes a received file (image, backup, log) under received/DIR/ and gives its path relative to the data folder.</summary>
        public string SaveFile(string dir, string name, byte[] content)
        {
            Directory.CreateDirectory(P("received", dir));
            string safe = new string(name.Select(c => char.IsLetterOrDigit(c) || c == '.' || c == '-' || c == '_' ? c : '_').ToArray());
            string stamp = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff", CultureInfo.InvariantCulture);
            string rel = Path.Combine("received", dir, stamp + "_" + safe);
            File.WriteAllBytes(P(rel), content);
            return rel;
        }

        public string FilePath(string name)
        {
            string f = P("files", Path.GetFileName(name));
            return File.Exists(f) ? f : null;
        }

        // ---------------------------------------------------------------- tab-separated files

        static string Clean(string s) => (s ?? "").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');

        List<string[]> ReadTsv(string name)
        {
            string f = P(name);
            if (!File.Exists(f))
                return new List<string[]>();
            return File.ReadAllLines(f, Utf8).Where(l => l.Length > 0).Select(l => l.Split('\t')).ToList();
        }

        void AppendTsv(string name, params string[] fields) =>
            File.AppendAllText(P(name), string.Join("\t", fields.Select(Clean)) + "\n", Utf8);

        void WriteTsv(string name, IEnumerable<string[]> rows)
        {
            string tmp = P(name + ".tmp");
            File.WriteAllLines(tmp, rows.Select(r => string.Join("\t", r.Select(Clean))), Utf8);
            if (File.Exists(P(name)))
                File.Delete(P(name));
            File.Move(tmp, P(name));
        }
    }
}
