using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GUILayer;
using Xunit;

namespace MobileTrack.Tests
{
    /// <summary>
    /// The back-end stand-in (MTCServer.exe) on 127.0.0.1:80 with a fresh data folder and the
    /// example seed; PIDevice.serviceUrl names apps.tracking.example, which the hosts entry points here.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        readonly Process m_server;
        readonly StringBuilder m_output = new StringBuilder();
        readonly string m_data = Path.Combine(Path.GetTempPath(), "mtcdata-" + Guid.NewGuid().ToString("N"));

        /// <summary>The server's data folder: what the app sent (statuses.tsv, gps.tsv, received/OP.log ...).</summary>
        public string Data { get { return m_data; } }
        readonly Action<object, PIDevice.ErrorEventArgs> m_onError = (s, e) => { throw new Exception("the back-end call failed", e.pException); };

        public ServerFixture() : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.xml")) { }

        /// <summary>A copy of the example seed as change makes it, written beside the tests as name; gives its path.</summary>
        protected static string SeedCopy(string name, Func<string, string> change)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string file = Path.Combine(dir, name);
            File.WriteAllText(file, change(File.ReadAllText(Path.Combine(dir, "seed.xml"))));
            return file;
        }

        /// <summary>The server with a seed file of its own.</summary>
        protected ServerFixture(string seed)
        {
            bool taken;
            try { using (new TcpClient("127.0.0.1", 80)) taken = true; }
            catch (SocketException) { taken = false; }
            if (taken)
                throw new InvalidOperationException("Port 80 on 127.0.0.1 is already taken: stop what listens there (another MTCServer?) before the back-end tests.");

            string dir = AppDomain.CurrentDomain.BaseDirectory;
            m_server = new Process
            {
                StartInfo = new ProcessStartInfo("mono", string.Format("\"{0}\" --data \"{1}\" --seed \"{2}\"",
                    Path.Combine(dir, "MTCServer.exe"), m_data, seed))
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true },
            };
            m_server.OutputDataReceived += (s, e) => { lock (m_output) m_output.AppendLine(e.Data); };
            m_server.ErrorDataReceived += (s, e) => { lock (m_output) m_output.AppendLine(e.Data); };
            m_server.Start();
            m_server.BeginOutputReadLine();
            m_server.BeginErrorReadLine();
            for (var end = DateTime.UtcNow.AddSeconds(20); !Answers(); Thread.Sleep(200))
                if (m_server.HasExited || DateTime.UtcNow > end)
                {
                    Dispose();
                    lock (m_output)
                        throw new InvalidOperationException("MTCServer did not answer at " + PIDevice.serviceUrl + ":\n" + m_output);
                }
            // Without a handler a failing call ends in a NullReferenceException; this shows the cause.
            PIDevice.pOnLoginError += m_onError;
        }

        static bool Answers()
        {
            try
            {
                using (var res = (HttpWebResponse)WebRequest.Create(PIDevice.serviceUrl).GetResponse())
                    return res.StatusCode == HttpStatusCode.OK;
            }
            catch (WebException) { return false; }
        }

        public void Dispose()
        {
            PIDevice.pOnLoginError -= m_onError;
            if (!m_server.HasExited)
                m_server.Kill();
            m_server.WaitForExit();
            if (Directory.Exists(m_data))
                Directory.Delete(m_data, true);
        }
    }

    [Collection("app")]
    public class BackendTests : IClassFixture<ServerFixture>
    {
        [Fact]
        public void ReleaseNumberCheckIsOkForASeededDriverAndGivesTheServersCodeForAnUnknownOne()
        {
            Assert.Equal(PIDevice.EResultCodes.Ok, PIDevice.GetReturnCode(PIDevice.IsDriverRelNoValid("4711")));
            Assert.Equal(PIDevice.EResultCodes.DriverNotInDatabase, PIDevice.GetReturnCode(PIDevice.IsDriverRelNoValid("9999")));
        }

        [Fact]
        public void ADeviceIsAuthorizedOnceItIsRegistered()
        {
            Phone.Start();
            string device = PIDevice.GetDeviceId();
            Assert.Equal(PIDevice.EResultCodes.DriverNotInDatabase, PIDevice.GetReturnCode(PIDevice.IsDriverAuthorized(device)));

            string reply = PIDevice.RegisterDevice("", device, "push-token", "4711", PIApp.pVersionNumber);
            Assert.Equal(PIDevice.EResultCodes.Ok, PIDevice.GetReturnCode(reply));
            Assert.Matches("HashKeyCode=\"\\w+\"", reply);
            Assert.Equal(PIDevice.EResultCodes.Ok, PIDevice.GetReturnCode(PIDevice.IsDriverAuthorized(device)));
        }
    }
}
