using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace MobileTrack.Tests
{
    /// <summary>
    /// The back-end with the example seed set for the main menu's own jobs: the OU asks the driver to
    /// accept new pickups (ForcePickupMessage, not on the order detail, view 150), and the pickup
    /// AB-100002 of tour 5001 is not accepted automatically, nor is its copy AB-100012; with alrira
    /// the OU runs Alrira tours instead, and the tours 5001 and 5002 are Alrira tours.
    /// </summary>
    public class MainMenuServer : ServerFixture
    {
        public MainMenuServer(bool alrira) : base(Seed(alrira)) { }

        static string Seed(bool alrira)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            var seed = XElement.Load(Path.Combine(dir, "seed.xml"));
            if (alrira)
            {
                seed.Descendants("AlriraActive").First().Value = "1";
                foreach (var tour in seed.Descendants("TransportOrder").Where(t => (string)t.Attribute("Driver") == "4711"))
                    tour.SetAttributeValue("IsAlriRa", "true");
            }
            else
            {
                var settings = seed.Descendants("SettingMulti1").First();
                settings.Value = "ForcePickupMessage=1;ExcludeForcePickupMessageViews=150;" + settings.Value;
                var pickup = seed.Descendants("Shipment").First(s => (string)s.Element("ShipmentNo") == "AB-100002");
                pickup.Element("AutoAccept").Value = "N";
                var copy = new XElement(pickup);
                foreach (var e in copy.DescendantsAndSelf().Where(e => e.Attribute("ObjectId") != null))
                    e.SetAttributeValue("ObjectId", (int)e.Attribute("ObjectId") + 10);
                copy.Element("ServerOId").Value = "20012";
                copy.Element("ShipmentNo").Value = "AB-100012";
                pickup.AddAfterSelf(copy);
            }
            string file = Path.Combine(dir, alrira ? "seed-alrira.xml" : "seed-mainmenu.xml");
            seed.Save(file);
            return file;
        }
    }

    /// <summary>A phone whose driver has the read-out of new orders on (PREF_TEXTTOSPEECH in the app's
    /// default preferences, written before the app reads them) against MainMenuServer.</summary>
    public class ReadOutPhone : AppHarness
    {
        public ReadOutPhone() : base(() =>
        {
            string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "shared_prefs");
            Directory.CreateDirectory(prefs);
            File.WriteAllText(Path.Combine(prefs, "com.fennenix.MobileTrack_preferences.xml"), "<map><boolean name=\"PREF_TEXTTOSPEECH\" value=\"true\" /></map>");
            return new MainMenuServer(false);
        }) { }
    }

    /// <summary>A phone against MainMenuServer with Alrira tours.</summary>
    public class AlriraPhone : AppHarness
    {
        public AlriraPhone() : base(() => new MainMenuServer(true)) { }
    }

    /// <summary>
    /// The main menu's automatic jobs on a phone logged in as driver 4711: the forced pickup box,
    /// the read-out of new orders, the pushes for master data and changed orders, and a
    /// download after a tour search.
    /// </summary>
    [Collection("app")]
    [TestCaseOrderer("MobileTrack.Tests.ByNameOrderer", "MobileTrack.Tests")]
    public class MainMenuTests : IClassFixture<ReadOutPhone>
    {
        readonly ReadOutPhone m_app;

        public MainMenuTests(ReadOutPhone app)
        {
            m_app = app;
            m_app.LogInIfNeeded();
        }

        /// <summary>Gives the driver a new tour, a copy of the seeded tour 5003 (LS-900001, Kanzlei Brandt)
        /// with its ids moved by n (tour 5003+n, shipment 10004+n), and pushes the given tag; gives what the push printed.</summary>
        string PushNewTour(int n, string tag)
        {
            var seed = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.xml"));
            var tour = new XElement(seed.Descendants("TransportOrder").First(t => (string)t.Attribute("ObjectId") == "5003"));
            tour.SetAttributeValue("Driver", "4711");
            foreach (var e in tour.DescendantsAndSelf().Where(e => e.Attribute("ObjectId") != null))
                e.SetAttributeValue("ObjectId", (int)e.Attribute("ObjectId") + n);
            tour.Element("Reference").Value = "TOUR-" + n;
            var shipment = tour.Element("Shipment");
            shipment.Element("ServerOId").Value = ((int)shipment.Element("ServerOId") + n).ToString();
            new XElement("TransportOrders-XML", tour).Save(Path.Combine(m_app.Server.Data, "orders", "tour-" + n + ".xml"));
            return m_app.Do("push tag=" + tag + " body=Auftraege");
        }

        /// <summary>Waits until the phone has acknowledged the shipment of the tour PushNewTour(n) gave.</summary>
        void UntilDownloaded(int n)
        {
            m_app.Until(() => m_app.Received("acked-orders.tsv").Contains("\t" + (10004 + n) + "\t"), 60, "tour " + (5003 + n) + " was not downloaded");
        }

        [Fact]
        public void A_TheForcedPickupBoxListsTheNewPickupsAndSendsTheAcceptanceAndTheDecline()
        {
            string box = m_app.WaitFor("listOrders ListView items 2", 90);
            Assert.Contains("AB-100002", box);
            Assert.Contains("AB-100012", box);
            m_app.Do("tap chkSelected");
            m_app.Do("tap bms_btnaccept");
            // The next round asks for the pickup left.
            Assert.Contains("AB-100012", m_app.WaitFor("listOrders ListView items 1", 60));
            m_app.Do("tap chkSelected");
            m_app.Do("tap bms_btnexit");
            m_app.Do("type txtReason Kein Platz");
            m_app.Do("tap bms_btnaccept");
            Assert.DoesNotContain("-- dialog", m_app.Screen);
            // Accepted: a message of kind 1, declined: of kind 2, each naming its shipment.
            m_app.Until(() => m_app.Received("received/SetMessageToMTC.log").Contains("<OIdSender>20012"), 60, "the decline was not sent");
            var messages = m_app.Received("received/SetMessageToMTC.log").Split(new[] { "</Message>" }, StringSplitOptions.None);
            Assert.Contains(messages, m => m.Contains("<MsgType>1</MsgType>") && m.Contains("<OIdSender>20002</OIdSender>"));
            Assert.Contains(messages, m => m.Contains("<MsgType>2</MsgType>") && m.Contains("<OIdSender>20012</OIdSender>"));
        }

        [Fact]
        public void B_ANewOrderIsReadOutAndMarkedReadAndItsRecordingPlays()
        {
            // The push can download, read out and play the tour before it returns.
            string printed = m_app.WaitFor("mtc_tts_5103_de.wav", 60, PushNewTour(100, "1"));
            Assert.Matches(@"speech: .* Kanzlei Brandt, Am Wall 100, 28195 Bremen\.", printed);
            using (var db = AppHarness.PhoneDb())
                Assert.Equal(0, db.ExecuteScalar<int>("SELECT COUNT(*) FROM COrder WHERE peOrderBadgeState = ?", (int)DatabaseLib.COrder.EOrderBadgeState.New));
            // The player: play the recording again, stop, close.
            printed = m_app.Do("tap btnPlayPause") + m_app.Do("tap btnStop") + m_app.Do("tap btnClose");
            Assert.Contains("sound: file://", printed);
            Assert.Contains("/MobileTrack/mtc_tts_5103_de.wav", printed);
            Assert.DoesNotContain("crash:", printed);
        }

        [Fact]
        public void C_AfterATourSearchANewOrderOfTheDriverIsDownloaded()
        {
            m_app.Do("tap btnRefresh");
            m_app.Do("type txtTour TOUR-2025-0003");
            m_app.Do("tap btnOk");
            Assert.Contains("MANUELLE AUFTRÄGE", m_app.WaitFor("MANUELLE AUFTRÄGE", 60));
            m_app.Do("tap bms_btnaccept");
            PushNewTour(200, "1");
            UntilDownloaded(200);
        }

        [Fact]
        public void D_TheMasterDataPushReloadsTheMasterDataAndTheOrderUpdatePushDownloadsTheOrders()
        {
            m_app.Do("push tag=6 body=Stammdaten");
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "sdcard", "MTLog");
            m_app.Until(() => Directory.GetFiles(log).Any(f => File.ReadAllText(f).Contains("Update master data")), 60, "the master data push did not reload the master data");
            PushNewTour(300, "14");
            UntilDownloaded(300);
        }
    }

    /// <summary>The Alrira tours downloaded at log-in are all acknowledged to the back-end.</summary>
    [Collection("app")]
    public class AlriraTests : IClassFixture<AlriraPhone>
    {
        readonly AlriraPhone m_app;

        public AlriraTests(AlriraPhone app) { m_app = app; }

        [Fact]
        public void EveryAlriraTourIsAcknowledged()
        {
            m_app.WaitFor("== AndroidGUI.ActivityLogin");
            m_app.Do("type txtDriverId 4711");
            m_app.Do("tap btnLogin");
            Assert.Contains("[DalsaTor.frmMainMenuAlrira]", m_app.WaitFor("[DalsaTor.frmMainMenuAlrira]", 90));
            string acked = Path.Combine(m_app.Server.Data, "acked-orders.tsv");
            for (var end = DateTime.UtcNow.AddSeconds(60); DateTime.UtcNow < end && !(File.Exists(acked) && File.ReadAllText(acked).Contains("\t10003\t"));)
                m_app.Do("wait 500");
            // Tour 5001 (10001, 10002) as well as tour 5002 (10003).
            Assert.Contains("\t10001\t", File.ReadAllText(acked));
            Assert.Contains("\t10003\t", File.ReadAllText(acked));
        }
    }
}
