// Stand-in for the MOBILE TRACK back-end: the WCF/SOAP 1.1 service CMTCComServiceCrX
// (namespace http://tempuri.org/) that the app calls at PIDevice.serviceUrl
// (http://apps.tracking.example/ELWCFService/MTCComServiceCrX). Served with HttpListener:
//   GET  /ELWCFService/MTCComServiceCrX          200 and a short text (the app's isConnected check)
//   POST /ELWCFService/MTCComServiceCrX          a SOAP 1.1 request; the operation from the SOAPAction
//                                                header or the first element of the Body
//   GET  /ELWCFService/Map?imei=..&to=..         the map page whose URL GetHEREMapRequestUrl gives
//   GET  /ELWCFService/files/NAME                a file from DATA/files (e.g. the APK of an AppVersion)
//   GET  /WebApplication2/MobileTrack.zip        DATA/files/MobileTrack.zip (the update Application.StartUpdate fetches)
//   GET  /ELWCFService/admin/message?driver=RELNO&text=..[&sender=..]   queue a message for a driver
// Usage: mono MTCServer.exe [PREFIX] [--prefix P | --port N] [--data DIR] [--seed FILE] [--alias HOST,..]
// (environment MTC_PREFIX, MTC_DATA, MTC_SEED; defaults http://*:80/, all local addresses, and ./mtcdata).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace MTCServer
{
    public static class Program
    {
        const string ServicePath = "/ELWCFService/MTCComServiceCrX";
        const string ActionPrefix = "http://tempuri.org/IMTCComServiceCrX/";
        static readonly Encoding Utf8 = new UTF8Encoding(false);

        static Store store;
        static Operations operations;
        static readonly object gate = new object();

        public static int Main(string[] args)
        {
            string prefix = Environment.GetEnvironmentVariable("MTC_PREFIX");
            string data = Environment.GetEnvironmentVariable("MTC_DATA");
            string seed = Environment.GetEnvironmentVariable("MTC_SEED");
            string aliases = "apps.tracking.example,localhost";
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                Func<string> next = () => i + 1 < args.Length ? args[++i] : throw new ArgumentException("missing value after " + a);
                switch (a)
                {
                    case "--prefix": prefix = next(); break;
                    case "--port": prefix = "http://127.0.0.1:" + int.Parse(next(), CultureInfo.InvariantCulture) + "/"; break;
                    case "--data": data = next(); break;
                    case "--seed": seed = next(); break;
                    case "--alias": aliases = next(); break;
                    case "-h":
                    case "--help":
                        Console.WriteLine("usage: mono MTCServer.exe [PREFIX] [--prefix P | --port N] [--data DIR] [--seed FILE] [--alias HOST,...]");
                        return 0;
                    default:
                        if (a.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                            prefix = a;
                        else
                        {
                            Console.Error.WriteLine("unknown argument: " + a);
                            return 2;
                        }
                        break;
                }
            }
            prefix = string.IsNullOrEmpty(prefix) ? "http://*:80/" : (prefix.EndsWith("/") ? prefix : prefix + "/");
            data = string.IsNullOrEmpty(data) ? "mtcdata" : data;
            // Without --seed: the data folder's copy of the last seed, else the example beside the exe.
            if (string.IsNullOrEmpty(seed) && !File.Exists(Path.Combine(data, "seed.xml")))
                seed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.xml");

            store = new Store(data, seed);
            operations = new Operations(store);

            var listener = new HttpListener();
            foreach (var p in Prefixes(prefix, aliases))
                listener.Prefixes.Add(p);
            listener.Start();
            Console.WriteLine("MTCServer (stand-in for the MOBILE TRACK back-end) listening on {0}; data {1}; seed {2}",
                string.Join(" ", listener.Prefixes), store.DataDir, seed ?? "(data folder copy)");

            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (HttpListenerException) { break; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
            return 0;
        }

        /// <summary>
        /// The prefix, and the same prefix for each alias host name that resolves to the prefix's address:
        /// HttpListener matches the request's Host header, and the app asks for apps.tracking.example
        /// (pointed at 127.0.0.1 by a hosts entry).
        /// </summary>
        static IEnumerable<string> Prefixes(string prefix, string aliases)
        {
            yield return prefix;
            var uri = new Uri(prefix.Replace("*", "star").Replace("+", "plus"));
            IPAddress own;
            if (!IPAddress.TryParse(uri.Host, out own))
                yield break;
            foreach (var alias in (aliases ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()))
            {
                bool same = false;
                try { same = Dns.GetHostAddresses(alias).Any(a => a.Equals(own)); }
                catch (Exception) { }
                if (same)
                    yield return uri.Scheme + "://" + alias + ":" + uri.Port + uri.AbsolutePath;
                else
                    Console.WriteLine("note: {0} does not resolve to {1}: requests naming that host get 400 (add the hosts entry before the start, or use --prefix http://*:{2}/)", alias, own, uri.Port);
            }
        }

        static void Serve(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            var res = ctx.Response;
            try
            {
                string path = req.Url.AbsolutePath.TrimEnd('/');
                if (path.Equals(ServicePath, StringComparison.OrdinalIgnoreCase))
                {
                    if (req.HttpMethod == "POST")
                        Soap(ctx);
                    else
                        Send(res, 200, "text/plain; charset=utf-8", "MTCComServiceCrX (MOBILE TRACK back-end stand-in): POST SOAP 1.1 requests here.\n");
                }
                else if (path.Equals("/ELWCFService/Map", StringComparison.OrdinalIgnoreCase))
                {
                    string html;
                    lock (gate)
                        html = operations.MapPage(req.QueryString["imei"], req.QueryString["to"]);
                    Send(res, 200, "text/html; charset=utf-8", html);
                }
                else if (path.StartsWith("/ELWCFService/files/", StringComparison.OrdinalIgnoreCase) || path.Equals("/WebApplication2/MobileTrack.zip", StringComparison.OrdinalIgnoreCase))
                {
                    string file = store.FilePath(Uri.UnescapeDataString(path.Substring(path.LastIndexOf('/') + 1)));
                    Console.WriteLine("{0} GET {1} -> {2}", Stamp(), req.Url, file == null ? "404" : "files/" + Path.GetFileName(file));
                    if (file == null)
                        Send(res, 404, "text/plain", "no such file\n");
                    else
                        Send(res, 200, "application/octet-stream", File.ReadAllBytes(file));
                }
                else if (path.Equals("/ELWCFService/admin/message", StringComparison.OrdinalIgnoreCase))
                {
                    string driver = req.QueryString["driver"], text = req.QueryString["text"];
                    if (string.IsNullOrEmpty(driver) || string.IsNullOrEmpty(text) || store.FindDriver(driver) == null)
                        Send(res, 400, "text/plain", "give driver=RELEASENUMBER (of a seeded driver) and text=...\n");
                    else
                    {
                        string id;
                        lock (gate)
                            id = store.AddMessage(driver, text, req.QueryString["sender"]);
                        Console.WriteLine("{0} admin: message {1} for driver {2}", Stamp(), id, driver);
                        Send(res, 200, "text/plain", "MsgId " + id + "\n");
                    }
                }
                else
                    Send(res, 404, "text/plain", "not found\n");
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0} error on {1} {2}: {3}", Stamp(), req.HttpMethod, req.Url, ex);
                try { Send(res, 500, "text/plain", "error\n"); } catch (Exception) { }
            }
        }

        static void Soap(HttpListenerContext ctx)
        {
            string body;
            using (var reader = new StreamReader(ctx.Request.InputStream, ctx.Request.ContentEncoding ?? Encoding.UTF8))
                body = reader.ReadToEnd();

            XElement opElement;
            try
            {
                var envelope = XElement.Parse(body);
                var soapBody = envelope.Elements().FirstOrDefault(e => e.Name.LocalName == "Body");
                opElement = soapBody?.Elements().FirstOrDefault();
                if (opElement == null)
                    throw new FormatException("no element in the SOAP Body");
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0} bad SOAP request: {1}", Stamp(), ex.Message);
                Fault(ctx.Response, "soap:Client", "Bad SOAP request: " + ex.Message);
                return;
            }

            string op = (ctx.Request.Headers["SOAPAction"] ?? "").Trim().Trim('"');
            op = op.Length > 0 ? op.Substring(op.LastIndexOf('/') + 1) : opElement.Name.LocalName;
            if (op.Length == 0)
                op = opElement.Name.LocalName;
            if (!operations.Knows(op))
            {
                Console.WriteLine("{0} {1} unknown operation -> fault", Stamp(), op);
                Fault(ctx.Response, "soap:Client", "Unknown operation " + op);
                return;
            }

            var call = new Call { Op = op, Body = opElement, BaseUrl = ctx.Request.Url.GetLeftPart(UriPartial.Authority) + "/" };
            Reply reply;
            try
            {
                lock (gate)
                    reply = operations.Handle(call);
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0} {1} failed: {2}", Stamp(), op, ex);
                Fault(ctx.Response, "soap:Server", op + " failed: " + ex.Message);
                return;
            }

            Console.WriteLine("{0} {1} imei={2} driver={3}{4} -> {5}{6}", Stamp(), op, call.Imei ?? "-", call.Release ?? "-",
                string.Concat(call.Fields.Where(f => f.Key != "psIMEI").Select(f => " " + f.Key + "=" + Short(f.Value))),
                reply.Encrypt ? "E:" : "", Short(reply.Text));

            string text = reply.Encrypt && !string.IsNullOrEmpty(reply.Text) ? FieldCipher.Encrypt(reply.Text) : reply.Text;
            Send(ctx.Response, 200, "text/xml; charset=utf-8",
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                "<" + op + "Response xmlns=\"http://tempuri.org/\"><" + op + "Result>" + SecurityElement.Escape(text ?? "") + "</" + op + "Result></" + op + "Response>" +
                "</soap:Body></soap:Envelope>");
        }

        static void Fault(HttpListenerResponse res, string code, string message)
        {
            Send(res, 500, "text/xml; charset=utf-8",
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>" +
                "<faultcode>" + code + "</faultcode><faultstring>" + SecurityElement.Escape(message) + "</faultstring><detail/>" +
                "</soap:Fault></soap:Body></soap:Envelope>");
        }

        static void Send(HttpListenerResponse res, int status, string contentType, string text) => Send(res, status, contentType, Utf8.GetBytes(text));

        static void Send(HttpListenerResponse res, int status, string contentType, byte[] bytes)
        {
            res.StatusCode = status;
            res.ContentType = contentType;
            res.KeepAlive = false; // the app never reuses a connection the listener closes after its idle time
            res.ContentLength64 = bytes.Length;
            res.OutputStream.Write(bytes, 0, bytes.Length);
            res.OutputStream.Close();
            res.Close();
        }

        static string Stamp() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

        static string Short(string s)
        {
            if (s == null)
                return "(null)";
            s = s.Replace("\r", " ").Replace("\n", " ");
            return s.Length <= 80 ? s : s.Substring(0, 77) + "...";
        }
    }
}
