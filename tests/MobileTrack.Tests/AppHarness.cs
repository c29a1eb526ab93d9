using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SQLite;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace MobileTrack.Tests
{
    /// <summary>
    /// The app (AndroidGUI.dll) started in this test process through the launcher's own entry
    /// (AndroidHost.InProcess), against the back-end stand-in (ServerFixture) and a clean phone.
    /// The app has statics (and the tests' own PIApp would be found first), so it runs in an
    /// AppDomain of its own, once per test process: use it through the "launcher" collection
    /// ([Collection("launcher")], constructor taking AppHarness) with ByNameOrderer, so that a
    /// class's tests run in order, each going on from the screen the one before left.
    /// The phone's data folder is the test host's HOME, which the project's runsettings sets to
    /// bin/.../phone (Mono reads HOME once at start).
    /// </summary>
    public class AppHarness : IDisposable
    {
        public readonly ServerFixture Server;
        readonly AppDomain m_domain;
        readonly AndroidHost.InProcess m_phone;

        /// <summary>What the launcher printed after the last action (screens, dialogs, toasts, crashes).</summary>
        public string Printed { get; private set; }

        public AppHarness() : this(() => new ServerFixture()) { }

        /// <summary>The app against a back-end of its own (another seed), started after the phone's data folder is cleared.</summary>
        protected AppHarness(Func<ServerFixture> server)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string data = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (Path.GetFullPath(data).TrimEnd('/') != Path.Combine(dir, "phone"))
                throw new InvalidOperationException("HOME is " + data + ": run the tests with dotnet test, whose runsettings (tests/MobileTrack.Tests.csproj, target PhoneHome) give the test host HOME=" + Path.Combine(dir, "phone") + ".");
            if (Directory.Exists(data))
                Directory.Delete(data, true);
            Directory.CreateDirectory(data);

            Server = server();
            m_domain = AppDomain.CreateDomain("phone", null, new AppDomainSetup { ApplicationBase = dir, ConfigurationFile = Path.Combine(dir, "AndroidHost.exe.config") });
            m_phone = (AndroidHost.InProcess)m_domain.CreateInstanceFromAndUnwrap(Path.Combine(dir, "AndroidHost.exe"), typeof(AndroidHost.InProcess).FullName);
            Printed = m_phone.Start(Path.Combine(dir, "AndroidGUI.dll"), data);
        }

        /// <summary>The phone's database (CSQL's "txii" in the phone's data folder).</summary>
        public static SQLiteConnection PhoneDb()
        {
            return new SQLiteConnection(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "txii")) { BusyTimeout = TimeSpan.FromSeconds(5) };
        }

        /// <summary>One launcher action (tap ID, type ID TEXT, wait MS, ...); gives what it printed.</summary>
        public string Do(string action)
        {
            return Printed = m_phone.Act(action);
        }

        /// <summary>Logs driver 4711 in while the phone is still on the splash or log-in screen, up to the main menu.</summary>
        public void LogInIfNeeded()
        {
            if (Screen.Contains("frmSplashScreen"))
                WaitFor("== AndroidGUI.ActivityLogin");
            if (Screen.Contains("[DalsaTor.frmLoginScreen]"))
            {
                Do("type txtDriverId 4711");
                Do("tap btnLogin");
                WaitFor("[DalsaTor.frmMainMenuWithOverlay]", 90);
            }
        }

        /// <summary>Lets the phone run until what it prints holds text (at most the given time); gives all it printed meanwhile.
        /// What an action just printed (printed) counts: a record (toast, sound, notification, ...) is printed once.</summary>
        public string WaitFor(string text, int seconds = 30, string printed = "")
        {
            string all = printed;
            for (var end = DateTime.UtcNow.AddSeconds(seconds); !all.Contains(text) && DateTime.UtcNow < end;)
                all += Do("wait 500");
            return all;
        }

        /// <summary>Lets the phone run until it has imported a shipment (the orders of the log-in, or of a push):
        /// then the back-end's acked-orders.tsv holds the phone's acknowledgement of it.</summary>
        public void WaitForImport(string shipmentOId, int seconds = 120)
        {
            string acked = Path.Combine(Server.Data, "acked-orders.tsv");
            for (var end = DateTime.UtcNow.AddSeconds(seconds); !(File.Exists(acked) && File.ReadAllText(acked).Contains("\t" + shipmentOId + "\t")); Do("wait 500"))
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("the phone did not acknowledge shipment " + shipmentOId + " in " + seconds + " s");
        }

        /// <summary>What the back-end stand-in keeps in the file of its data folder ("" before it exists).</summary>
        public string Received(string file)
        {
            string path = Path.Combine(Server.Data, file);
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        /// <summary>Lets the phone run until done holds; throws with what after the given time.</summary>
        public void Until(Func<bool> done, int seconds, string what)
        {
            for (var end = DateTime.UtcNow.AddSeconds(seconds); !done(); Do("wait 1000"))
                if (DateTime.UtcNow > end)
                    throw new TimeoutException(what);
        }

        /// <summary>Goes back, at most four times, until the main menu shows; fails if it does not.</summary>
        public void BackToMenu()
        {
            for (int i = 0; i < 4 && !Screen.Contains("[DalsaTor.frmMainMenuWithOverlay]"); i++)
                Do("back");
            Assert.Contains("[DalsaTor.frmMainMenuWithOverlay]", Screen);
        }

        /// <summary>The last screen printed: from its "== Activity" line on.</summary>
        public string Screen
        {
            get
            {
                string screen = Printed;
                if (!screen.Contains("== "))
                    screen = Do("screen");
                return screen.Substring(screen.LastIndexOf("== ", StringComparison.Ordinal));
            }
        }

        public void Dispose()
        {
            try { m_phone.Act("quit"); } catch (Exception) { }
            var unload = new Thread(() => { try { AppDomain.Unload(m_domain); } catch (Exception) { } }) { IsBackground = true };
            unload.Start();
            unload.Join(10000);
            Server.Dispose();
        }
    }

    [CollectionDefinition("launcher")]
    public class LauncherCollection : ICollectionFixture<AppHarness> { }

    /// <summary>Runs a class's tests in the order of their names (A_..., B_...): with
    /// [TestCaseOrderer("MobileTrack.Tests.ByNameOrderer", "MobileTrack.Tests")].</summary>
    public class ByNameOrderer : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
        }
    }
}
