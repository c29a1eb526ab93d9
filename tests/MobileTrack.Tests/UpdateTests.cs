using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace MobileTrack.Tests
{
    /// <summary>
    /// A phone against the back-end offering a newer app version (ToBeInstalled), its update in the
    /// back-end's files/. Application.StartUpdate fetches it from the fixed address 203.0.113.36,
    /// made an address of this machine first (as .ci/run and start.sh do), so nothing leaves it.
    /// </summary>
    public class UpdatePhone : AppHarness
    {
        public UpdatePhone() : base(() => { LocalUpdateAddress(); return new UpdateServer(); }) { }

        static void LocalUpdateAddress()
        {
            var ip = Process.Start(new ProcessStartInfo("bash", "-c \"ip -o addr show to 203.0.113.36 | grep -q . || ip addr add 203.0.113.36/32 dev lo\"") { UseShellExecute = false });
            ip.WaitForExit();
            if (ip.ExitCode != 0)
                throw new InvalidOperationException("203.0.113.36 is no address of this machine and could not be added: run 'ip addr add 203.0.113.36/32 dev lo' as root.");
        }

        class UpdateServer : ServerFixture
        {
            public UpdateServer() : base(Seed())
            {
                File.WriteAllText(Path.Combine(Data, "files", "MobileTrack.zip"), "the update");
            }

            static string Seed()
            {
                return SeedCopy("seed-update.xml", seed => seed.Replace("ToBeInstalled=\"false\" DBVersion=\"29\" AppVersion=\"V1.0.0\"", "ToBeInstalled=\"true\" DBVersion=\"29\" AppVersion=\"V9.9.9\""));
            }
        }
    }

    /// <summary>The update notification opens UpdateActivity, which fetches the update and hands it to the installer.</summary>
    [Collection("app")]
    public class UpdateTests : IClassFixture<UpdatePhone>
    {
        readonly UpdatePhone m_app;

        public UpdateTests(UpdatePhone app) { m_app = app; }

        [Fact]
        public void TheUpdateNotificationFetchesTheUpdateFromTheBackEndAndOpensTheInstaller()
        {
            m_app.WaitFor("== AndroidGUI.ActivityLogin");
            m_app.Do("type txtDriverId 4711");
            Assert.Contains("notification: #3 Mobile Track: Neues Update ist verfügbar", m_app.WaitFor("notification: #3", 120, m_app.Do("tap btnLogin")));
            m_app.WaitFor("[DalsaTor.frmMainMenuWithOverlay]", 90);

            // UpdateActivity prints its payload, then Application.StartUpdate downloads the update.
            string printed = m_app.Do("notification 3");
            Assert.Contains("payload", printed);
            Assert.Contains("== other app open: android.intent.action.VIEW file://", m_app.WaitFor("== other app open", 60, printed));
            string apk = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "sdcard", "appupdate.apk");
            Assert.Equal("the update", File.ReadAllText(apk));
            // The app's database is backed up beside the update before it is fetched.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(apk), "txii_backup")));
        }
    }
}
