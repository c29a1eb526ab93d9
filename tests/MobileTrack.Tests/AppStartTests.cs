using Xunit;

namespace MobileTrack.Tests
{
    /// <summary>The app's start and login through the launcher (issues 8 and 9), in order on one phone.</summary>
    [Collection("launcher")]
    [TestCaseOrderer("MobileTrack.Tests.ByNameOrderer", "MobileTrack.Tests")]
    public class AppStartTests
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
        }
    }
}
