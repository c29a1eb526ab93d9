using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace MobileTrack.Tests
{
    /// <summary>
    /// On the launcher's phone (stock seed, manual tours on, logged in as 4711): the scanner tile's
    /// "no loading scan" alert closes with its button, and "Navigation" for a checked delivery
    /// opens the navigation app at its recipient's address; each test starts and ends on the main menu.
    /// </summary>
    [Collection("launcher")]
    [TestCaseOrderer("MobileTrack.Tests.ByNameOrderer", "MobileTrack.Tests")]
    public class OrderAlertTests
    {
        const string Menu = "[DalsaTor.frmMainMenuWithOverlay]";
        readonly AppHarness m_app;

        public OrderAlertTests(AppHarness app)
        {
            m_app = app;
            m_app.LogInIfNeeded();
            m_app.BackToMenu();
        }

        /// <summary>Checks the order list's first row and taps "Navigation" in its options box (a row of the box's list); gives what it printed.</summary>
        public static string NavigateToTheFirstOrder(AppHarness app)
        {
            app.Do("tap chkSelected");
            var options = app.Do("tap btnStatusMultiple").Split('\n').SkipWhile(l => !l.Contains("List ListView")).Skip(1).ToList();
            return app.Do("item List " + options.FindIndex(l => l.Contains("text TextView \"Navigation\"")));
        }

        [Fact]
        public void A_TheNoLoadingScanAlertClosesWithItsButton()
        {
            m_app.Do("wait 1100");
            Assert.Contains("NOLOADINGSCAN", m_app.Do("tap btnScanner"));
            m_app.Do("tap bms_btnaccept");
            Assert.DoesNotContain("-- dialog", m_app.Screen);
            Assert.Contains(Menu, m_app.Screen);
        }

        [Fact]
        public void B_NavigationForACheckedDeliveryOpensTheNavigationAppAtItsRecipient()
        {
            m_app.Do("wait 1100");
            if (m_app.Do("tap btnOrders").Contains("ORDER_OPENREADONLYMSGNOTSCAN"))
                m_app.Do("tap bms_btnaccept");
            // The first row is LS-100001, for Müller Handel GmbH, Bahnhofstraße 5, 28195 Bremen.
            Assert.Contains("== other app open: android.intent.action.VIEW google.navigation:q=Bahnhofstraße 5 28195Bremen", NavigateToTheFirstOrder(m_app));
            m_app.Do("back");
            m_app.Do("tap chkSelected");
            m_app.Do("back");
            Assert.Contains(Menu, m_app.Screen);
        }
    }

    /// <summary>
    /// The back-end with the example seed set for the OBVOVIO customer's special workflow (quick
    /// buttons on the order rows), no manual tours, all orders on one tab, and tour 5002 given to
    /// driver 4712: 4711's list holds the delivery LS-100001, then the pickup AB-100002. The status
    /// list of btnSpecial4 holds the order statuses tagged Sp4: 120 (NA), then 130 (AV).
    /// </summary>
    public class ObvovioServer : ServerFixture
    {
        public ObvovioServer() : base(Seed()) { }

        static string Seed()
        {
            return SeedCopy("seed-obvovio.xml", seed => SpecialList(seed, "CustomerSetting=OBVOVIO;SpecialWorkflow=1")
                .Replace("special=\"Special3;ship\"", "special=\"Special3;ship;Sp4\""));
        }

        /// <summary>The seed with a special order list (workflow, the SpecialWorkflow=0 setting's
        /// replacement), no manual tours, all orders on one tab, and tour 5002 given to driver 4712.</summary>
        internal static string SpecialList(string seed, string workflow)
        {
            return seed.Replace("<AllowManTourdata>1</AllowManTourdata>", "<AllowManTourdata>0</AllowManTourdata>")
                .Replace("SpecialWorkflow=0", workflow)
                .Replace("<ShowOrderDetails>1</ShowOrderDetails>", "<ShowOrderDetails>4</ShowOrderDetails>")
                .Replace("<TransportOrder ObjectId=\"5002\" Driver=\"4711\">", "<TransportOrder ObjectId=\"5002\" Driver=\"4712\">");
        }
    }

    public class ObvovioPhone : AppHarness
    {
        public ObvovioPhone() : base(() => new ObvovioServer()) { }
    }

    /// <summary>The OBVOVIO quick buttons on the order rows and navigation, on a phone against ObvovioServer; each test starts and ends on the main menu.</summary>
    [Collection("app")]
    [TestCaseOrderer("MobileTrack.Tests.ByNameOrderer", "MobileTrack.Tests")]
    public class ObvovioOrderTests : IClassFixture<ObvovioPhone>
    {
        const string Menu = "[DalsaTor.frmMainMenuWithOverlay]";
        readonly ObvovioPhone m_app;

        public ObvovioOrderTests(ObvovioPhone app)
        {
            m_app = app;
            m_app.LogInIfNeeded();
            m_app.BackToMenu();
            m_app.Do("wait 1100");
            m_app.Do("tap btnOrders");
            Assert.Contains("[DalsaTor.frmOrders]", m_app.Screen);
        }

        [Fact]
        public void A_NotDeliveredFromTheRowAsksToFinishAndAcceptSendsTheOrder()
        {
            // The first row's "not delivered" (LS-100001), its first status; then the finish box.
            m_app.Do("tap btnSpecial3");
            m_app.Do("tap bms_btnaccept");
            Assert.Contains("-- dialog\n  iconImage ImageView\n  btnLayoutView LinearLayout\n    - ImageButton image bms_btnaccept\n    - ImageButton image bms_btnexit\n  txtTitle TextView \"ORDER_SAVEWORK\"",
                m_app.Screen.Replace("\r", ""));
            m_app.Do("tap bms_btnaccept");
            Assert.Contains("deliveryicon_green\n    txtTitle TextView \"LS-100001\"", m_app.Screen.Replace("\r", ""));
            string statuses = Path.Combine(m_app.Server.Data, "statuses.tsv");
            for (var end = DateTime.UtcNow.AddSeconds(45); !(File.Exists(statuses) && File.ReadAllText(statuses).Contains("4711\t10001\t120")); m_app.Do("wait 1000"))
                Assert.True(DateTime.UtcNow < end, "status 120 of 10001 at the server");
            m_app.Do("back");
        }

        [Fact]
        public void B_NavigationForACheckedPickupOpensTheNavigationAppAtItsSender()
        {
            // With LS-100001 done (A) and listed last, the first row is AB-100002, from Bäckerei Schulz, Lindenweg 3, 28199 Bremen.
            Assert.Contains("== other app open: android.intent.action.VIEW google.navigation:q=Lindenweg 3 28199Bremen", OrderAlertTests.NavigateToTheFirstOrder(m_app));
            m_app.Do("back");
            m_app.Do("tap chkSelected");
            m_app.Do("back");
        }
    }

    /// <summary>The OBVOVIO status list (btnSpecial4 on LS-100001's row) on a phone of its own against ObvovioServer.</summary>
    [Collection("app")]
    public class ObvovioStatusListTests : IClassFixture<ObvovioPhone>
    {
        readonly ObvovioPhone m_app;

        public ObvovioStatusListTests(ObvovioPhone app) { m_app = app; }

        [Fact]
        public void TheRowTouchedIsTheStatusThatNextStoresAndTheFinishSends()
        {
            m_app.LogInIfNeeded();
            m_app.Do("wait 1100");
            m_app.Do("tap btnOrders");
            m_app.Do("tap btnSpecial4");
            // Nothing chosen: Next keeps the list.
            Assert.Contains("[DalsaTor.frmSpecialObvovio]", m_app.Do("tap btnNext"));
            // The row is chosen on its touch down (StatusSp4Adapter's MouseDown); Next takes NA (120).
            m_app.Do("item statusList 0");
            m_app.Do("wait 1100");
            Assert.Contains("[DalsaTor.frmFreightToolsSpecial]", m_app.Do("tap btnNext"));
            m_app.Do("tap btnSavePackage");
            m_app.Do("tap btnOk");
            m_app.Do("select cmbQuittung 2");
            m_app.Do("select cmbSignature 1");
            m_app.Do("tap btnSave2");
            m_app.Do("tap bms_btnaccept");
            m_app.Until(() => m_app.Received("statuses.tsv").Contains("4711\t10001\t120"), 45, "status 120 of 10001 at the server");
            Assert.DoesNotContain("\t10001\t130", m_app.Received("statuses.tsv"));
        }
    }

    /// <summary>The back-end with the special order list (SpecialWorkflow=1, no customer setting), no
    /// manual tours, all orders on one tab, and for 4711 only the pickup AB-100002, accepted at its import (AutoAccept).</summary>
    public class SpecialListServer : ServerFixture
    {
        public SpecialListServer() : base(SeedCopy("seed-special.xml", seed => ObvovioServer.SpecialList(
            Regex.Replace(seed, "<Shipment ObjectId=\"10001\">.*?</Shipment>", "", RegexOptions.Singleline), "SpecialWorkflow=1"))) { }
    }

    public class SpecialListPhone : AppHarness
    {
        public SpecialListPhone() : base(() => new SpecialListServer()) { }
    }

    /// <summary>The special order list (OrderAdapterSpecial): a cancelled pickup's status button.</summary>
    [Collection("app")]
    public class SpecialListTests : IClassFixture<SpecialListPhone>
    {
        readonly SpecialListPhone m_app;

        public SpecialListTests(SpecialListPhone app) { m_app = app; }

        [Fact]
        public void YesResetsACancelledPickupToAcceptedAndCancelLeavesItCancelled()
        {
            m_app.LogInIfNeeded();
            m_app.Do("wait 1100");
            m_app.Do("tap btnOrders");
            // The accepted pickup is cancelled with a reason (the box's second button confirms it).
            Assert.Contains("ORDERDETAIL_CANCELACCEPTEDORDER", m_app.Do("tap btnRecStatus"));
            m_app.Do("type txtReason Leergut fehlt");
            m_app.Do("tap bms_btnexit");
            Assert.Contains("ORDERDETAIL_RESETCANCELORDER", m_app.Do("tap btnRecStatus"));
            m_app.Do("tap bms_btnexit");
            Assert.Contains("ORDERDETAIL_RESETCANCELORDER", m_app.Do("tap btnRecStatus"));
            m_app.Do("tap bms_btnaccept");
            // Accepted again: its button now offers to cancel an accepted order.
            Assert.Contains("ORDERDETAIL_CANCELACCEPTEDORDER", m_app.Do("tap btnRecStatus"));
        }
    }
}
