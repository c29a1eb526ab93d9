using System;
using System.IO;
using Xunit;

namespace MobileTrack.Tests
{
    /// <summary>The back-end with the example seed's OU of the OBVOVIO customer, whose settings open only with the OU's SettingPassword.</summary>
    public class SettingsServer : ServerFixture
    {
        public const string SettingPassword = "Einstellungen42";

        public SettingsServer() : base(Seed()) { }

        static string Seed()
        {
            return SeedCopy("seed-settings.xml", seed => seed.Replace("<SettingMulti1>", "<SettingMulti1>CustomerSetting=OBVOVIO;SettingPassword=" + SettingPassword + ";"));
        }
    }

    public class SettingsPhone : AppHarness
    {
        public SettingsPhone() : base(() => new SettingsServer()) { }
    }

    /// <summary>
    /// The settings of the OBVOVIO customer: the main menu's settings button asks for the OU's
    /// password; the preference screen stores what the app reads through PIDevice.GetPreference in
    /// the app's default preferences, and back returns to the main menu.
    /// </summary>
    [Collection("app")]
    public class SettingsTests : IClassFixture<SettingsPhone>
    {
        readonly SettingsPhone m_app;

        public SettingsTests(SettingsPhone app) { m_app = app; }

        [Fact]
        public void AWrongPasswordIsRefusedTheRightOneOpensThePreferencesWhichAreStoredAndBackReturnsToTheMenu()
        {
            m_app.LogInIfNeeded();
            m_app.Do("wait 1100"); // the menu's buttons ignore a tap within a second of the last
            m_app.Do("tap btnSettings");
            m_app.Do("type txtReason falsch");
            Assert.Contains("SettingPasswordNotOk", m_app.Do("tap bms_btnaccept"), StringComparison.OrdinalIgnoreCase);
            m_app.Do("tap bms_btnaccept");

            m_app.Do("wait 1100");
            m_app.Do("tap btnSettings");
            m_app.Do("type txtReason " + SettingsServer.SettingPassword);
            m_app.Do("tap bms_btnaccept");
            m_app.WaitFor("[DalsaTor.frmUserPreferences]");
            string screen = m_app.Screen;
            foreach (var title in new[] { "Privacy statement at log-in", "Read new orders out", "Image upload network", "GPS logging interval (ms)", "Log in automatically" })
                Assert.Contains(title, screen);

            m_app.Do("tap Privacy statement at log-in");
            m_app.Do("tap GPS logging interval (ms)");
            m_app.Do("type Edit 30000");
            m_app.Do("tap OK");
            string preferences = File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "shared_prefs", "com.fennenix.MobileTrack_preferences.xml"));
            Assert.Contains("<boolean name=\"PREF_MT_DATA_PROTECTION\" value=\"true\" />", preferences);
            Assert.Contains("<string name=\"PREF_GPS_LOGGING_INTERVAL\">30000</string>", preferences);

            Assert.Contains("== AndroidGUI.Activity1 [DalsaTor.frmMainMenuWithOverlay]", m_app.Do("back"));
        }
    }
}
