using System;
using System.IO;
using System.Linq;
using Xunit;

namespace MobileTrack.Tests
{
    /// <summary>
    /// Orders on the launcher's phone, logged in as driver 4711 against the seeded back-end:
    /// the list, starting shipment LS-100003 (tour 5002), its handling instructions, its customer and
    /// shipment statuses, a package status, and finishing it; each test starts and ends on the main menu.
    /// </summary>
    [Collection("launcher")]
    [TestCaseOrderer("MobileTrack.Tests.ByNameOrderer", "MobileTrack.Tests")]
    public class OrdersTests
    {
        const string Menu = "[DalsaTor.frmMainMenuWithOverlay]";
        const string Detail = "[DalsaTor.frmOrderDetail]";
        readonly AppHarness m_app;

        public OrdersTests(AppHarness app)
        {
            m_app = app;
            m_app.LogInIfNeeded();
            Assert.Contains(Menu, m_app.Screen);
            // The menu shows before the orders of the log-in are imported.
            m_app.WaitForImport("10003");
        }

        /// <summary>The order list from the menu; while the tours are new the app asks to open them read-only: yes.</summary>
        void OpenOrders()
        {
            m_app.Do("wait 1100");
            if (m_app.Do("tap btnOrders").Contains("ORDER_OPENREADONLYMSGNOTSCAN"))
                m_app.Do("tap bms_btnaccept");
            Assert.Contains("[DalsaTor.frmOrders]", m_app.Screen);
        }

        /// <summary>Taps the list row of a shipment (rows are found by their title).</summary>
        string TapOrder(string shipmentNo)
        {
            var titles = m_app.Screen.Split('\n').Where(l => l.Contains("txtTitle TextView")).ToList();
            int row = titles.FindIndex(l => l.Contains("\"" + shipmentNo + "\""));
            Assert.True(row >= 0, shipmentNo + " is not listed");
            m_app.Do("wait 1100");
            return m_app.Do("item auftragslist " + row);
        }

        [Fact]
        public void A_TheOrderListShowsTheOpenShipmentsOfTheDriversTours()
        {
            OpenOrders();
            Assert.Contains("txtTitle TextView \"LS-100001\"", m_app.Screen);
            Assert.Contains("txtTitle TextView \"LS-100003\"", m_app.Screen);
            // The pickup AB-100002 is not on the shipment tab.
            Assert.DoesNotContain("AB-100002", m_app.Screen);
            m_app.BackToMenu();
        }

        [Fact]
        public void B_TappingAnOrderStartsItAndShowsItsHandlingInstructionsBeforeItsDetail()
        {
            OpenOrders();
            TapOrder("LS-100003");
            Assert.Contains("[DalsaTor.frmHandlingInstructions]", m_app.Screen);
            Assert.Contains("txtInstuctions TextView \"Bitte an der Rampe 3 melden\"", m_app.Screen);
            Assert.Contains("txtInstuctions TextView \"KEEPDRY Trocken lagern\"", m_app.Screen);
            m_app.Do("tap btnOk");
            Assert.Contains(Detail, m_app.Screen);
            Assert.Contains("OrderDetail_ShipmentNr LS-100003", m_app.Screen);
            m_app.BackToMenu();
        }

        [Fact]
        public void C_ACustomerStatusNeedsTheDelayAndThenGoesToTheServer()
        {
            OpenOrders();
            TapOrder("LS-100003");
            Assert.Contains(Detail, m_app.Screen);
            m_app.Do("select cmbStatePage2 0");
            Assert.Contains("Wartezeit Beginn", m_app.Screen);
            Assert.Contains("VERSPÄTUNG IN MINUTEN", m_app.Do("tap btnSavePage2"));
            m_app.Do("tap bms_btnaccept");
            m_app.Do("type txtMessageTime 15");
            m_app.Do("tap btnSavePage2");
            m_app.Until(() => m_app.Received("statuses.tsv").Contains("4711\t10003\t1050"), 45, "status 1050 of 10003 at the server");
            Assert.Contains("psStatusCode: 1050\npi4extraValue: 15", m_app.Received("received/InsertStatusFromDevice.log").Replace("\r", ""));
            m_app.BackToMenu();
        }

        [Fact]
        public void D_WhileTheWaitTimeRunsTappingTheOrderOffersToEndItFirst()
        {
            OpenOrders();
            Assert.Contains("ORDER_WAITTIMEENDMSG", TapOrder("LS-100003"));
            m_app.Do("tap bms_btnaccept");
            Assert.Contains(Detail, m_app.Screen);
            m_app.Until(() => m_app.Received("statuses.tsv").Contains("4711\t10003\t1060"), 45, "status 1060 (wait time end) of 10003 at the server");
            Assert.Contains("<MsgText>Wartezeit Ende</MsgText><Shipment><OIdSender>20003</OIdSender>", m_app.Received("received/InsertStatusFromDevice.log"));
            m_app.BackToMenu();
        }

        [Fact]
        public void E_APackageUnitGetsItsStatusInItsDetail()
        {
            OpenOrders();
            TapOrder("LS-100003");
            m_app.Do("wait 1100");
            m_app.Do("item positionlist 0");
            Assert.Contains("[DalsaTor.frmScanDetails_SG]", m_app.Screen);
            Assert.Contains("txtArticleNo EditText \"340000000000000048\"", m_app.Screen);
            m_app.Do("select cmbStatus 0");
            m_app.Do("tap btnSave");
            Assert.Contains(Detail, m_app.Screen);
            Assert.Contains("lblBarcode TextView \"340000000000000048\"\n    lblStatus TextView \"OK\"", m_app.Screen.Replace("\r", ""));
            m_app.BackToMenu();
        }

        [Fact]
        public void F_TheDeliveredStatusAsksForTheMissingPackageStatusesThenTheFinishedOrderIsSent()
        {
            OpenOrders();
            TapOrder("LS-100003");
            m_app.Do("tap cmbStateNew");
            m_app.Do("item list1 0");
            Assert.Contains("cmbStateNew MultiSpinner items 4 selected 0\n    - TextView \"ZU\"", m_app.Screen.Replace("\r", ""));
            m_app.Do("type txtComment Alles gut");
            // Two package units have no status yet: the app asks for theirs first.
            Assert.Contains("ORDERDETAIL_MISSINGPACKAGESTATUS", m_app.Do("tap btnSave"));
            m_app.Do("tap bms_btnaccept");
            m_app.Do("wait 2100");
            m_app.Do("tap btnSave");
            // The signature page: receipt on paper, signed by the consignee's signer.
            m_app.Do("select cmbQuittung 2");
            m_app.Do("select cmbSignature 1");
            m_app.Do("tap btnSave2");
            Assert.Contains("[DalsaTor.frmOrders]", m_app.Screen);
            Assert.Contains("OrderWorkStatus_SignatoryLabel Klaus Weber", m_app.Screen);
            Assert.Contains("OrderDetail_StatusLabel Zugestellt", m_app.Screen);

            m_app.Do("tap btnSaveWorkOrder");
            m_app.Do("tap bms_btnaccept");
            Assert.Contains("OId=\"10003\"", m_app.Received("received/AddBMSInformations.log"));
            m_app.Until(() => m_app.Received("statuses.tsv").Contains("4711\t10003\t100\n"), 45, "status 100 of 10003 at the server");
            Assert.Contains("<SignatureName>Klaus Weber</SignatureName>", m_app.Received("received/InsertStatusFromDevice.log"));
            m_app.BackToMenu();
        }

        [Fact]
        public void G_AFinishedOrderIsListedAsDoneOnceSentAndDeleteAllFinishedRemovesIt()
        {
            OpenOrders();
            m_app.Until(() => m_app.Do("tap tabButtonAll").Contains("txtTitle TextView \"LS-100003\""), 45, "LS-100003 done");
            Assert.Contains("ORDER_DELETEALL", m_app.Do("tap btnDeleteDoneOrders"));
            m_app.Do("tap bms_btnaccept");
            Assert.Contains("auftragslist ListView items 0", m_app.Screen);
            m_app.Do("tap tabButtonShipment");
            Assert.DoesNotContain("LS-100003", m_app.Screen);
            m_app.BackToMenu();
        }

        [Fact]
        public void H_TheOrderInWorkCanBePausedFromItsRow()
        {
            OpenOrders();
            TapOrder("LS-100001");
            m_app.Do("tap btnOk");
            Assert.Contains("OrderDetail_ShipmentNr LS-100001", m_app.Screen);
            m_app.Do("back");
            m_app.Do("wait 1100");
            Assert.Contains("ORDER_SLEEPMSG", m_app.Do("tap btnSaveCurrentOrder"));
            m_app.Do("tap bms_btnaccept");
            Assert.Contains("symbol ImageView image deliveryicon_yellow\n    txtTitle TextView \"LS-100001\"", m_app.Screen.Replace("\r", ""));
            Assert.DoesNotContain("btnSaveCurrentOrder", m_app.Screen);
            m_app.BackToMenu();
        }
    }

    /// <summary>A phone whose back-end gives the package status 002 no German short text.</summary>
    public class UnnamedStatusPhone : AppHarness
    {
        public UnnamedStatusPhone() : base(() => new UnnamedStatusServer()) { }

        class UnnamedStatusServer : ServerFixture
        {
            public UnnamedStatusServer()
                : base(SeedCopy("seed-unnamed-status.xml", seed => seed.Replace("<code key=\"002\" shortvalue=\"BES\"", "<code key=\"002\" shortvalue=\"\""))) { }
        }
    }

    /// <summary>The box for the missing package statuses lists the statuses by their short texts.</summary>
    [Collection("app")]
    public class MissingPackageStatusTests : IClassFixture<UnnamedStatusPhone>
    {
        readonly UnnamedStatusPhone m_app;

        public MissingPackageStatusTests(UnnamedStatusPhone app) { m_app = app; }

        [Fact]
        public void TheUnitsGetTheStatusPickedInTheBoxThoughAStatusBeforeItHasNoShortText()
        {
            m_app.LogInIfNeeded();
            m_app.WaitForImport("10003");
            m_app.Do("wait 1100");
            if (m_app.Do("tap btnOrders").Contains("ORDER_OPENREADONLYMSGNOTSCAN"))
                m_app.Do("tap bms_btnaccept");
            var titles = m_app.Screen.Split('\n').Where(l => l.Contains("txtTitle TextView")).ToList();
            m_app.Do("wait 1100");
            m_app.Do("item auftragslist " + titles.FindIndex(l => l.Contains("\"LS-100003\"")));
            m_app.Do("tap btnOk");
            m_app.Do("wait 1100");
            m_app.Do("tap cmbStateNew");
            m_app.Do("item list1 0");
            m_app.Do("type txtComment Alles gut");
            Assert.Contains("ORDERDETAIL_MISSINGPACKAGESTATUS", m_app.Do("tap btnSave"));
            // OK, then FEH (097): the status without a short text is not listed.
            Assert.Contains("selected 1\n      - TextView \"FEH\"", m_app.Do("select cmbStatus 1").Replace("\r", ""));
            m_app.Do("tap bms_btnaccept");
            m_app.Until(() => m_app.Screen.Contains("lblStatus TextView \"Fehlt\""), 30, "the units' status Fehlt");
            Assert.DoesNotContain("Beschädigt", m_app.Screen);
        }
    }

    /// <summary>A phone whose back-end gives the tours as Direct Load.</summary>
    public class DirectLoadPhone : AppHarness
    {
        public DirectLoadPhone() : base(() => new DirectLoadServer()) { }

        class DirectLoadServer : ServerFixture
        {
            public DirectLoadServer() : base(SeedCopy("seed-direct-load.xml", seed =>
            {
                int tours = seed.IndexOf("<TransportOrders-XML>");
                return seed.Substring(0, tours) + seed.Substring(tours).Replace("Unit Load", "Direct Load");
            })) { }
        }
    }

    /// <summary>The Direct Load import at log-in: a shipment whose import fails is not reported to dispatch as imported.</summary>
    [Collection("app")]
    public class DirectLoadImportTests : IClassFixture<DirectLoadPhone>
    {
        readonly DirectLoadPhone m_app;

        public DirectLoadImportTests(DirectLoadPhone app) { m_app = app; }

        [Fact]
        public void AShipmentWhoseImportFailsIsNotReportedAsImported()
        {
            m_app.LogInIfNeeded();
            // Here the copy of each shipment fails (COrder.Clone), before the shipment is stored, and the
            // import logs it. The import a push starts runs after the log-in's one has sent its report.
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "sdcard", "MTLog");
            Func<int> failures = () => !Directory.Exists(log) ? 0 : Directory.GetFiles(log).Where(f => f.EndsWith(".txt"))
                .Sum(f => File.ReadAllText(f).Split(new[] { "Exception insert order xml" }, StringSplitOptions.None).Length - 1);
            m_app.Until(() => failures() == 1, 90, "the log-in's import did not run");
            m_app.Do("push tag=1 body=Auftraege");
            m_app.Until(() => failures() == 2, 60, "the push's import did not run");
            Assert.DoesNotContain("SUCCESS", m_app.Received("acked-orders.tsv"));
            using (var phone = AppHarness.PhoneDb())
                Assert.Equal(0, phone.ExecuteScalar<int>("SELECT COUNT(*) FROM COrder"));
        }
    }
}
