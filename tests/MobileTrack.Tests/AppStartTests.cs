using Xunit;

namespace MobileTrack.Tests
{
    /// <summary>
    /// The app's start, login and order download through the launcher, in order
    /// on a phone of their own (started for this class, so it starts at the splash screen whatever
    /// ran before) against the seeded back-end: driver 4711 with orders 5001/5002, tour 5003.
    /// </summary>
    [Collection("app")]
    [TestCaseOrderer("MobileTrack.Tests.ByNameOrderer", "MobileTrack.Tests")]
    public class AppStartTests : IClassFixture<AppHarness>
    {
        readonly AppHarness m_app;

        public AppStartTests(AppHarness app) { m_app = app; }

        [Fact]
        public void A_TheSplashScreenComesFirstThenTheLoginScreen()
        {
            Assert.StartsWith("== AndroidGUI.ActivitySplash [DalsaTor.frmSplashScreen]", m_app.Screen);
            m_app.WaitFor("== AndroidGUI.ActivityLogin");
            Assert.StartsWith("== AndroidGUI.ActivityLogin [DalsaTor.frmLoginScreen]", m_app.Screen);
            Assert.Contains("  txtDriverId EditText", m_app.Screen);
            Assert.Contains("  btnLogin Button", m_app.Screen);
            // Menu Support: the screen-sharing SDK refuses the session; the log-in screen goes on.
            string support = SupportTests.Support(m_app);
            Assert.Contains("screen sharing: session refused", support);
            Assert.DoesNotContain("crash:", support);
            Assert.StartsWith("== AndroidGUI.ActivityLogin [DalsaTor.frmLoginScreen]", m_app.Screen);
        }

        [Fact]
        public void B_AnUnknownReleaseNumberIsRefusedWithTheAppsOwnAlert()
        {
            // Typed as "A-B", the number is checked whole (the field keeps "A"); C then logs 4711 in.
            m_app.Do("type txtDriverId 9999-1");
            m_app.Do("tap btnLogin");
            Assert.Contains("RESULTCODE_DRIVERNOTINDATABASE", m_app.WaitFor("RESULTCODE_DRIVERNOTINDATABASE").ToUpperInvariant());
            Assert.Contains("psReleaseNumber: 9999-1\n", System.IO.File.ReadAllText(System.IO.Path.Combine(m_app.Server.Data, "received", "IsDriverRelNoValid.log")));
            m_app.Do("tap bms_btnaccept");
            Assert.StartsWith("== AndroidGUI.ActivityLogin [DalsaTor.frmLoginScreen]", m_app.Screen);
            Assert.DoesNotContain("-- dialog", m_app.Screen);
        }

        [Fact]
        public void C_ANewDriverRegistersLogsInAndTheSeededOrdersAreImported()
        {
            m_app.Do("type txtDriverId 4711");
            m_app.Do("tap btnLogin");
            string printed = m_app.WaitFor("== AndroidGUI.Activity1 [DalsaTor.frmMainMenuWithOverlay]", 60);
            // The menu downloads the driver's orders (5001: two shipments, 5002: one), counts the new
            // ones on its badge and vibrates for them (the new-order alert).
            printed = m_app.WaitFor("vibrate:", 120, printed);
            Assert.StartsWith("== AndroidGUI.Activity1 [DalsaTor.frmMainMenuWithOverlay]", m_app.Screen);
            Assert.Contains("ordersLoadingScanBadgeText EditText \"3\"", m_app.Screen);
            Assert.Contains("vibrate:", printed);
        }

        [Fact]
        public void D_AManualTourIsDownloadedByItsNumber()
        {
            m_app.Do("tap btnRefresh");
            Assert.StartsWith("== AndroidGUI.ActivityfrmTour [DalsaTor.frmTour]", m_app.Screen);
            m_app.Do("type txtTour TOUR-2025-0003");
            m_app.Do("tap btnOk");
            Assert.Contains("MANUELLE AUFTRÄGE", m_app.WaitFor("MANUELLE AUFTRÄGE", 60));
            m_app.Do("tap bms_btnaccept");
        }

        [Fact]
        public void E_APushOfTheServerIsShownAsANotification()
        {
            Assert.Contains("notification: #2 MOBILE TRACK: Neue_Auftraege", m_app.Do("push tag=1 body=Neue_Auftraege"));
        }
    }
}
