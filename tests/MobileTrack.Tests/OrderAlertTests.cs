using System;
using System.IO;
using System.Linq;
using Xunit;

namespace MobileTrack.Tests
{
    /// <summary>
    /// On the launcher's phone (stock seed, manual tours on, logged in as 4711): the scanner tile's
    /// "no loading scan" alert closes with its button (J29), and "Navigation" for a checked delivery
    /// opens the navigation app at its recipient's address (J20); each test starts and ends on the main menu.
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
    /// driver 4712: 4711's list holds the delivery LS-100001, then the pickup AB-100002.
    /// </summary>
    public class ObvovioServer : ServerFixture
    {
        public ObvovioServer() : base(Seed()) { }

        static string Seed()
        {
            return SeedCopy("seed-obvovio.xml", seed => seed.Replace("<AllowManTourdata>1</AllowManTourdata>", "<AllowManTourdata>0</AllowManTourdata>")
                .Replace("SpecialWorkflow=0", "CustomerSetting=OBVOVIO;SpecialWorkflow=1")
                .Replace("<ShowOrderDetails>1</ShowOrderDetails>", "<ShowOrderDetails>4</ShowOrderDetails>")
                .Replace("<TransportOrder ObjectId=\"5002\" Driver=\"4711\">", "<TransportOrder ObjectId=\"5002\" Driver=\"4712\">"));
        }
    }

    public class ObvovioPhone : AppHarness
    {
        public ObvovioPhone() : base(() => new ObvovioServer()) { }
    }

    /// <summary>J28 (OBVOVIO) and J20 on a phone against ObvovioServer; each test starts and ends on the main menu.</summary>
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
}
