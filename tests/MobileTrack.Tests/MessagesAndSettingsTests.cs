using System;
using System.IO;
using System.Linq;
using System.Net;
using GUILayer;
using Xunit;

namespace MobileTrack.Tests
{
    /// <summary>
    /// Messages, the map and the update checks on the launcher's phone,
    /// logged in as driver 4711 against the seeded back-end; each test starts and ends on the main menu.
    /// </summary>
    [Collection("launcher")]
    [TestCaseOrderer("MobileTrack.Tests.ByNameOrderer", "MobileTrack.Tests")]
    public class MessagesAndSettingsTests
    {
        const string Menu = "[DalsaTor.frmMainMenuWithOverlay]";
        readonly AppHarness m_app;

        public MessagesAndSettingsTests(AppHarness app)
        {
            m_app = app;
            m_app.LogInIfNeeded();
            Assert.Contains(Menu, m_app.Screen);
            // The menu takes one tap a second (its buttons ignore a tap within 1000 ms of the last).
            m_app.Do("wait 1100");
        }

        string Received(string op)
        {
            string file = Path.Combine(m_app.Server.Data, "received", op + ".log");
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        [Fact]
        public void A_AMessageFromDispatchArrivesOnAPushIsAcknowledgedAndShowsInTheInbox()
        {
            string id;
            using (var client = new WebClient())
                id = client.DownloadString("http://apps.tracking.example/ELWCFService/admin/message?driver=4711&text=Rampe%203%20ist%20frei").Trim().Split(' ')[1];

            // A push while the app imports (the orders of the log-in) is dropped.
            m_app.WaitForImport("10003");
            m_app.Do("push tag=2 body=Neue_Nachricht");
            m_app.Until(() => m_app.Screen.Contains("messagesBadgeText EditText"), 60, "the message badge");
            m_app.Until(() => Received("UpdateMessagesForDriver").Contains(id), 10, "the acknowledgement of message " + id);

            m_app.Do("tap btnMessages");
            m_app.Do("tap TabButton_MsgIncoming");
            Assert.Contains("lblMessage TextView \"Rampe 3 ist frei\"\n    symbol ImageView image incmsgicon", m_app.Screen.Replace("\r", ""));
            m_app.Do("back");
            Assert.Contains(Menu, m_app.Screen);
            Assert.DoesNotContain("messagesBadgeText", m_app.Screen);
        }

        [Fact]
        public void B_ANewMessageIsSentToDispatchByTheMessageWorker()
        {
            m_app.Do("tap btnMessages");
            m_app.Do("tap btnNewMessage");
            Assert.Contains("[DalsaTor.frmNewMessage]", m_app.Screen);
            // The first predefined text fills the message; the last entry, "please select", empties it.
            Assert.Contains("txtMessage EditText \"", m_app.Screen);
            Assert.DoesNotContain("txtMessage EditText \"", m_app.Do("select cmbTexts 3"));
            m_app.Do("type txtMessage Komme 10 Minuten spaeter");
            m_app.Do("tap btnSave");
            Assert.Contains("lblMessage TextView \"Komme 10 Minuten spaeter\"", m_app.Screen);

            m_app.Until(() => Received("SetMessageToMTC").Contains("Komme 10 Minuten spaeter"), 40, "SetMessageToMTC");
            // Sent: the worker marks the message done (shown when the list is read again).
            m_app.Until(() => m_app.Do("tap TabButton_MsgOutgoing").Contains("btnRecStatus ImageView image btnorderclosed"), 10, "the message marked done");
            m_app.Do("back");
        }

        [Fact]
        public void C_AnOutgoingMessageCanBeSentAgain()
        {
            m_app.Do("tap btnMessages");
            m_app.Do("tap TabButton_MsgOutgoing");
            int before = Received("SetMessageToMTC").Split(new[] { "Komme 10 Minuten spaeter" }, StringSplitOptions.None).Length;
            m_app.Do("tap chkSelected");
            m_app.Do("tap btnMenu");
            m_app.Do("tap Message_SendAgain");
            Assert.Contains("MESSAGE_RESENTMESSAGE", m_app.Screen);
            m_app.Do("tap bms_btnaccept");
            m_app.Until(() => Received("SetMessageToMTC").Split(new[] { "Komme 10 Minuten spaeter" }, StringSplitOptions.None).Length > before, 40, "the message sent again");
            m_app.Do("back");
        }

        [Fact]
        public void D_AnIncomingMessageIsOfferedOnlyForDeletionAndIsDeleted()
        {
            m_app.Do("tap btnMessages");
            m_app.Do("tap TabButton_MsgIncoming");
            int rows = m_app.Screen.Split(new[] { "incmsgicon" }, StringSplitOptions.None).Length - 1;
            Assert.True(rows > 0);
            m_app.Do("tap chkSelected");
            m_app.Do("tap btnMenu");
            Assert.Contains("Message_Delete", m_app.Screen);
            Assert.DoesNotContain("Message_SendAgain", m_app.Screen);
            m_app.Do("tap Message_Delete");
            m_app.Do("tap bms_btnaccept");
            Assert.Equal(rows - 1, m_app.Screen.Split(new[] { "incmsgicon" }, StringSplitOptions.None).Length - 1);
            m_app.Do("back");
        }

        [Fact]
        public void E_TheMapShowsThePageWhoseAddressTheServerGives()
        {
            m_app.Do("tap btnMapView");
            Assert.Contains("webViewMap WebView url http://apps.tracking.example/ELWCFService/Map?imei=", m_app.Screen);
            m_app.Do("back");
            Assert.Contains(Menu, m_app.Screen);
        }

        [Fact]
        public void F_NoUpdateIsTakenAsAvailableWhenTheServerOffersNoneOrCannotBeReached()
        {
            // The seed offers no newer version: the menu asks nothing.
            Assert.Contains("<result>1</result>", Received("IsUpdateAvailable"));
            Assert.DoesNotContain("UPDATE", m_app.Screen.ToUpperInvariant());
            Assert.NotEqual(PIDevice.EResultCodes.Ok, PIDevice.IsUpdateAvailable("1.0"));
            string url = PIDevice.serviceUrl;
            try
            {
                PIDevice.serviceUrl = "http://127.0.0.1:9/ELWCFService/MTCComServiceCrX";
                Assert.Equal(PIDevice.EResultCodes.None, PIDevice.IsUpdateAvailable("0.1"));
            }
            finally { PIDevice.serviceUrl = url; }
        }

        [Fact]
        public void G_AnUpdatePushWithoutAnUpdateSwitchesAutoLoginOff()
        {
            using (var phone = AppHarness.PhoneDb())
                phone.Execute("UPDATE CDriver SET pbAutoLogin = 1");
            m_app.Do("push tag=5 body=Update");
            using (var phone = AppHarness.PhoneDb())
                Assert.Equal(0, phone.ExecuteScalar<int>("SELECT COUNT(*) FROM CDriver WHERE pbAutoLogin = 1"));
        }
    }
    /// <summary>A phone against ScanServer (no manual tours, so the orders can be finished at once).</summary>
    public class FreightToolsPhone : AppHarness
    {
        public FreightToolsPhone() : base(() => new ScanServer(false)) { }
    }

    /// <summary>The freight tools exchanged at a delivery, recorded when the order is finished.</summary>
    [Collection("app")]
    public class FreightToolsTests : IClassFixture<FreightToolsPhone>
    {
        readonly FreightToolsPhone m_app;

        public FreightToolsTests(FreightToolsPhone app) { m_app = app; }

        [Fact]
        public void TheExchangeNeedsAReasonForADifferenceAndGoesToTheServerWithTheFinishedOrder()
        {
            m_app.WaitFor("== AndroidGUI.ActivityLogin");
            m_app.Do("type txtDriverId 4711");
            m_app.Do("tap btnLogin");
            m_app.WaitFor("[DalsaTor.frmMainMenuWithOverlay]", 90);
            m_app.WaitForImport("10001");
            m_app.Do("wait 1100");
            m_app.Do("tap btnOrders");
            var titles = m_app.Screen.Split('\n').Where(l => l.Contains("txtTitle TextView")).ToList();
            m_app.Do("wait 1100");
            m_app.Do("item auftragslist " + titles.FindIndex(l => l.Contains("\"LS-100001\"")));
            m_app.Do("tap btnOk");
            // Both package units get a status, then the order is delivered.
            for (int i = 0; i < 2; i++)
            {
                m_app.Do("wait 1100");
                m_app.Do("item positionlist " + i);
                m_app.Do("select cmbStatus 0");
                m_app.Do("tap btnSave");
            }
            m_app.Do("wait 1100");
            m_app.Do("tap cmbStateNew");
            m_app.Do("item list1 0");
            m_app.Do("tap btnSave");
            Assert.Contains("[DalsaTor.frmFreightToolsSpecial]", m_app.Screen);
            Assert.Contains("lblType TextView \"EUR\"\n    txtAnzahl EditText \"2\"\n    txtZurueck EditText \"2\"", m_app.Screen.Replace("\r", ""));

            m_app.Do("tap btnAddFreightTool");
            m_app.Do("tap radGeliefert");
            m_app.Do("type txtAnzahl 3");
            m_app.Do("type txtComment Leergut");
            m_app.Do("tap btnAddFreightTool");
            Assert.Contains("lblType TextView \"GB\"\n    txtAnzahl EditText \"3\"", m_app.Screen.Replace("\r", ""));

            // One pallet fewer returned: without a reason or comment the exchange is not saved.
            m_app.Do("type txtZurueck 1");
            Assert.Contains("ORDERDETAIL_STATUSMUSTSELECT", m_app.Do("tap btnSavePackage"));
            m_app.Do("tap bms_btnaccept");
            m_app.Do("type txtComment 1 Palette defekt");
            m_app.Do("tap btnSavePackage");
            m_app.Do("select cmbQuittung 2");
            m_app.Do("select cmbSignature 1");
            m_app.Do("tap btnSave2");
            m_app.Do("tap btnSaveWorkOrder");
            m_app.Do("tap bms_btnaccept");
            string sent = File.ReadAllText(Path.Combine(m_app.Server.Data, "received", "AddBMSInformations.log"));
            Assert.Contains("<ContainerCode>EUR</ContainerCode><ContainerCount>2</ContainerCount><ContainerReturnCount>1</ContainerReturnCount>", sent);
            Assert.Contains("<ContainerCode>GB</ContainerCode><ContainerCount>3</ContainerCount><ContainerReturnCount>0</ContainerReturnCount>", sent);
            // Each tool once: the saved screen holds the manual GB row, which is stored already.
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(sent, "<ContainerCode>").Count);
        }
    }

    /// <summary>A phone of an OU in automotive mode (ShipmentPickupAutomotiveMode=1), no manual tours,
    /// whose shipment LS-100003 comes without package units.</summary>
    public class AutomotivePhone : AppHarness
    {
        public AutomotivePhone() : base(() => new AutomotiveServer()) { }

        class AutomotiveServer : ServerFixture
        {
            public AutomotiveServer() : base(Seed()) { }

            static string Seed()
            {
                return SeedCopy("seed-automotive.xml", seed =>
                {
                    seed = seed.Replace("<AllowManTourdata>1</AllowManTourdata>", "<AllowManTourdata>0</AllowManTourdata>")
                        .Replace("<SettingMulti1>", "<SettingMulti1>ShipmentPickupAutomotiveMode=1;");
                    int start = seed.IndexOf("<ConsolidatedPu ObjectId=\"30003\">"), end = seed.IndexOf("</ConsolidatedPu>", start) + "</ConsolidatedPu>".Length;
                    return seed.Remove(start, end - start);
                });
            }
        }
    }

    /// <summary>Positions added to an order without package units, finished with the order.</summary>
    [Collection("app")]
    public class AutomotivePositionsTests : IClassFixture<AutomotivePhone>
    {
        readonly AutomotivePhone m_app;

        public AutomotivePositionsTests(AutomotivePhone app) { m_app = app; }

        [Fact]
        public void AnAddedPositionGoesToTheServerWithTheFinishedOrder()
        {
            m_app.LogInIfNeeded();
            m_app.WaitForImport("10003");
            m_app.Do("wait 1100");
            m_app.Do("tap btnOrders");
            var titles = m_app.Screen.Split('\n').Where(l => l.Contains("txtTitle TextView")).ToList();
            m_app.Do("wait 1100");
            m_app.Do("item auftragslist " + titles.FindIndex(l => l.Contains("\"LS-100003\"")));
            m_app.Do("tap btnOk");
            m_app.Do("wait 1100");
            m_app.Do("tap btnAddBarcode");
            m_app.Do("tap btnAddNewPosition");
            m_app.Do("type txtAnzahl 2");
            m_app.Do("tap btnSaveAddPosition");
            Assert.Contains("lblLETyp TextView \"EUR\"", m_app.Screen);
            m_app.Do("wait 1100");
            m_app.Do("tap cmbStateNew");
            m_app.Do("item list1 0");
            m_app.Do("tap btnSave");
            m_app.Do("select cmbQuittung 2");
            m_app.Do("select cmbSignature 1");
            m_app.Do("tap btnSave2");
            m_app.Do("tap btnSaveWorkOrder");
            m_app.Do("tap bms_btnaccept");
            string sent = Path.Combine(m_app.Server.Data, "received", "InsertScanMessageFromDeviceAutomotive.log");
            for (var end = DateTime.UtcNow.AddSeconds(90); !File.Exists(sent) && DateTime.UtcNow < end;)
                m_app.Do("wait 1000");
            string scan = File.ReadAllText(sent);
            Assert.Contains("<ShipmentNo>LS-100003</ShipmentNo>", scan);
            Assert.Contains("<Status>100</Status>", scan);
            Assert.Contains("<ManualAdded>True</ManualAdded>", scan);
            Assert.Contains("<NumPu>2</NumPu>", scan);
        }
    }
}
