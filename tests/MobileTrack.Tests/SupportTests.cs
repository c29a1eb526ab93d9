using Xunit;

namespace MobileTrack.Tests
{
    /// <summary>
    /// Screen sharing: menu Support creates a session through the screen-sharing
    /// SDK, whose stand-in refuses every token (the app's is a placeholder) through the app's creation
    /// callback, whose failure branch is empty: the app goes on. Here from the main menu of the
    /// launcher's phone; AppStartTests does it on the log-in screen.
    /// </summary>
    [Collection("launcher")]
    public class SupportTests
    {
        const string Menu = "[DalsaTor.frmMainMenuWithOverlay]";
        readonly AppHarness m_app;

        public SupportTests(AppHarness app)
        {
            m_app = app;
            m_app.LogInIfNeeded();
            Assert.Contains(Menu, m_app.Screen);
        }

        /// <summary>Menu Support on the screen shown, until the SDK has refused the session; gives all printed.</summary>
        internal static string Support(AppHarness app)
        {
            return app.WaitFor("screen sharing:", 60, app.Do("menu Support"));
        }

        [Fact]
        public void MenuSupportIsRefusedByTheSdkAndTheMainMenuGoesOn()
        {
            string printed = Support(m_app);
            Assert.Contains("screen sharing: session refused: TOKEN_INVALID", printed);
            Assert.DoesNotContain("crash:", printed);
            Assert.Contains(Menu, m_app.Screen);
            Assert.Contains("[DalsaTor.frmTour]", m_app.Do("tap btnRefresh"));
            Assert.Contains(Menu, m_app.Do("tap btnCancel"));
        }
    }
}
