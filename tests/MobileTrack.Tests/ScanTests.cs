using System;
using System.IO;
using Xunit;

namespace MobileTrack.Tests
{
    /// <summary>
    /// The back-end with the example seed set for the scan jobs: no manual tours, so the main menu's
    /// scanner opens at once (with manual tours it waits for a loading scan), and the header's scan
    /// button shown; with velrorex the OU is of the VELROREX customer, whose scanner is the
    /// delivery-note scan; with mellera the customer setting MelleraSpecialView gives the short scan result.
    /// </summary>
    public class ScanServer : ServerFixture
    {
        public ScanServer(bool velrorex, bool mellera = false) : base(Seed(velrorex, mellera)) { }

        static string Seed(bool velrorex, bool mellera)
        {
            return SeedCopy(velrorex ? "seed-velrorex.xml" : mellera ? "seed-mellera.xml" : "seed-scan.xml", seed =>
            {
                seed = seed.Replace("<AllowManTourdata>1</AllowManTourdata>", "<AllowManTourdata>0</AllowManTourdata>")
                    .Replace("<UseScanner>0</UseScanner>", "<UseScanner>1</UseScanner>");
                if (velrorex)
                    seed = seed.Replace("<SettingMulti1>", "<SettingMulti1>CustomerSetting=VELROREX;");
                if (mellera)
                    seed = seed.Replace("<SettingMulti1>", "<SettingMulti1>MelleraSpecialView=1;");
                return seed;
            });
        }
    }

    /// <summary>A phone of a make (read when the app starts) against ScanServer.</summary>
    public class MakerPhone : AppHarness
    {
        protected MakerPhone(string manufacturer, bool mellera = false)
            : base(() => { Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", manufacturer); return new ScanServer(false, mellera); })
        {
            Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", null);
        }

        /// <summary>From the main menu, once the log-in's orders are in: the scanner tile, whose form
        /// (scanner, the make's) reads two codes of LS-100003 until its end is tapped.</summary>
        public void ScanTwoCodesFromTheMenu(string scanner)
        {
            LogInIfNeeded();
            WaitFor("ordersBadgeText EditText \"3\"", 60); // the orders come in after the menu shows
            Do("tap btnScanner");
            Assert.StartsWith("== AndroidGUI.Activity" + scanner, Screen);
            Do("scan 340000000000000048");
            Do("scan 340000000000000055");
            Do("tap buttonStop");
        }

        /// <summary>From the main menu: the scanner reads 017 of LS-100001 until its end, then the
        /// result's "scan more" opens the make's scanner form (scanner) again, which reads 024 until
        /// its end; gives the screen then, which a cancel takes back to the menu.</summary>
        public string ScanMore(string scanner)
        {
            BackToMenu();
            Do("wait 1100"); // the menu's scanner button ignores a second press within a second
            Do("tap btnScanner");
            Do("scan 340000000000000017");
            Do("tap buttonStop");
            Do("wait 1100"); // so does "scan more" within a second of the scan's end
            Do("tap btnSaveScan");
            Assert.StartsWith("== AndroidGUI.Activity" + scanner, Screen);
            Do("scan 340000000000000024");
            Do("tap buttonStop");
            string screen = Screen;
            Do("tap btnCancel");
            Do("tap bms_btnaccept");
            Assert.StartsWith("== AndroidGUI.Activity1 [DalsaTor.frmMainMenuWithOverlay]", Screen);
            return screen;
        }

        /// <summary>The rows of LS-100001's two units in the scan result, both scanned.</summary>
        public const string BothUnitsScanned = "lblBarcode TextView \"340000000000000017\"\n      lblStatus TextView \"OrderScanDetail_Status OK\"\n      chkSelected CheckBox [x]\n"
            + "      lblBarcode TextView \"340000000000000024\"\n      lblStatus TextView \"OrderScanDetail_Status OK\"";
    }

    public class CipherLabPhone : MakerPhone { public CipherLabPhone() : base("CipherLab") { } }
    public class HoneywellPhone : MakerPhone { public HoneywellPhone() : base("Honeywell") { } }
    public class PanasonicPhone : MakerPhone { public PanasonicPhone() : base("PANASONIC") { } }
    public class MelleraPhone : MakerPhone { public MelleraPhone() : base("CipherLab", true) { } }

    /// <summary>A phone without a hardware scanner against ScanServer of the VELROREX customer.</summary>
    public class VelrorexPhone : AppHarness
    {
        public VelrorexPhone() : base(() => new ScanServer(true)) { }
    }

    /// <summary>The log-in scan, the unloading scan, the menu scan and the scan inside an order on a CipherLab phone: its reader hands each code to the scan forms.</summary>
    [Collection("app")]
    [TestCaseOrderer("MobileTrack.Tests.ByNameOrderer", "MobileTrack.Tests")]
    public class CipherLabScanTests : IClassFixture<CipherLabPhone>
    {
        readonly CipherLabPhone m_app;

        public CipherLabScanTests(CipherLabPhone app) { m_app = app; }

        [Fact]
        public void A_TheDriverIdScannedAtLoginFillsTheFieldWithoutItsStars()
        {
            m_app.WaitFor("== AndroidGUI.ActivityLogin");
            m_app.Do("tap btnScanDriverId");
            Assert.StartsWith("== AndroidGUI.ActivityfrmCipherLabBarcode", m_app.Screen);
            m_app.Do("scan *4711*");
            Assert.StartsWith("== AndroidGUI.ActivityLogin", m_app.Screen);
            Assert.Contains("txtDriverId EditText \"4711\"", m_app.Screen);
        }

        [Fact]
        public void B_AGateCodeNotStartingWithTorOpensNoUnloadingScan()
        {
            m_app.Do("tap btnLogin");
            m_app.WaitFor("[DalsaTor.frmMainMenuWithOverlay]", 60);
            m_app.Do("tap btnUnloadingScan");
            m_app.Do("scan 4711");
            m_app.Do("tap buttonStop");
            Assert.StartsWith("== AndroidGUI.Activity1 [DalsaTor.frmMainMenuWithOverlay]", m_app.Screen);
            Assert.Contains("Barcode für Tor-Scannung ist fehlerhaft!", m_app.Screen);
            m_app.Do("tap Msg_Ok");
        }

        [Fact]
        public void C_TheUnloadingScanAtAGateGoesToTheServerAsGateRecords()
        {
            m_app.WaitForImport("10003");
            m_app.Do("tap btnUnloadingScan");
            m_app.Do("scan TOR1");
            m_app.Do("tap buttonStop");
            Assert.StartsWith("== AndroidGUI.ActivityfrmCipherLabBarcodeUnloading", m_app.Screen);
            m_app.Do("scan 340000000000000017");
            m_app.Do("scan 340000000000000024");
            m_app.Do("tap buttonStop");
            Assert.Contains("2 / 2 Packstücke erfasst", m_app.Screen);
            m_app.Do("tap btnAcceptUnloading");
            string sent = Path.Combine(m_app.Server.Data, "received", "SendDivisXMLMTC.log");
            for (int i = 0; i < 60 && !File.Exists(sent); i++)
                m_app.Do("wait 500");
            Assert.Contains("<divis>340000000000000024", File.ReadAllText(sent));
        }

        [Fact]
        public void D_ShipmentCodesScannedFromTheMenuShowUnderTheirShipmentAndCancelGoesBackToTheMenu()
        {
            m_app.Do("tap btnScanner");
            Assert.StartsWith("== AndroidGUI.ActivityfrmCipherLabBarcode", m_app.Screen);
            m_app.Do("scan 340000000000000048");
            m_app.Do("scan 340000000000000055");
            m_app.Do("tap buttonStop");
            string screen = m_app.Screen;
            Assert.StartsWith("== AndroidGUI.ActivityEgalWas [DalsaTor.frmScanResult]", screen);
            Assert.Contains("lblBarcode TextView \"340000000000000055\"\n      lblStatus TextView \"OrderScanDetail_Status OK\"", screen);
            Assert.Contains("LS-100003", screen);
            m_app.Do("tap btnCancel");
            m_app.Do("tap bms_btnaccept");
            Assert.StartsWith("== AndroidGUI.Activity1 [DalsaTor.frmMainMenuWithOverlay]", m_app.Screen);
        }

        [Fact]
        public void E_AcceptedScansReachTheOrderWhereTheHeaderScansAgain()
        {
            m_app.Do("wait 1000"); // the menu's scanner button and scan end ignore a second press within a second
            m_app.Do("tap btnScanner");
            m_app.Do("scan 340000000000000055");
            m_app.Do("tap buttonStop");
            m_app.Do("tap btnAccept");
            m_app.WaitFor("[DalsaTor.frmHandlingInstructions]");
            m_app.Do("tap btnOk");
            Assert.StartsWith("== AndroidGUI.Activity3 [DalsaTor.frmOrderDetail]", m_app.Screen);
            Assert.Contains("lblBarcode TextView \"340000000000000055\"\n    lblStatus TextView \"OK\"", m_app.Screen);
            m_app.Do("tap btnScan");
            m_app.Do("scan 340000000000000031");
            m_app.Do("tap buttonStop");
            Assert.StartsWith("== AndroidGUI.ActivityEgalWas [DalsaTor.frmScanResult]", m_app.Screen);
            Assert.Contains("lblBarcode TextView \"340000000000000031\"", m_app.Screen);
            m_app.Do("tap btnCancel");
            m_app.Do("tap bms_btnaccept");
            Assert.StartsWith("== AndroidGUI.Activity3 [DalsaTor.frmOrderDetail]", m_app.Screen);
        }

        [Fact]
        public void F_ScanMoreClosesTheScannerAndTheResultHoldsTheCodesOfBothRounds()
        {
            m_app.Do("tap btnHome"); // from the order E ended on
            string screen = m_app.ScanMore("frmCipherLabBarcode");
            Assert.StartsWith("== AndroidGUI.ActivityEgalWas [DalsaTor.frmScanResult]", screen);
            Assert.Contains(MakerPhone.BothUnitsScanned, screen.Replace("\r", ""));
        }

        [Fact]
        public void G_WithCodesOfTwoShipmentsACancelledChoiceSavesNothingAndTheShipmentChosenThenGetsOneStatusPerUnit()
        {
            m_app.Do("wait 1100"); // the menu's scanner button ignores a second press within a second
            m_app.Do("tap btnScanner");
            m_app.Do("scan 340000000000000048");
            m_app.Do("scan 340000000000000017");
            m_app.Do("scan 340000000000000024");
            m_app.Do("tap buttonStop");
            Func<int> statuses = () =>
            {
                using (var phone = AppHarness.PhoneDb())
                    return phone.ExecuteScalar<int>("SELECT COUNT(*) FROM CStatus WHERE pi4PUOId IN (1, 2)"); // LS-100001's units
            };
            int before = statuses();
            m_app.Do("wait 1100"); // so does the accept within a second of the scan's end
            m_app.Do("tap btnAccept");
            m_app.WaitFor("RadioButton \"LS-100003\"");
            // Cancelling the choice closes the waiting box and lets OK be tapped again.
            m_app.Do("tap Msg_Cancel");
            Assert.DoesNotContain("Msg_PleaseWait", m_app.Screen);
            Assert.Equal(before, statuses());
            m_app.Do("wait 1100");
            m_app.Do("tap btnAccept");
            m_app.WaitFor("RadioButton \"LS-100003\"");
            m_app.Do("tap LS-100001"); // the first listed; a box below the waiting box takes no tap
            m_app.Do("tap Msg_Ok");
            m_app.WaitFor("[DalsaTor.frmHandlingInstructions]");
            Assert.Equal(before + 2, statuses());
        }
    }

    /// <summary>The log-in scan, the menu scan and the scan inside an order on a Honeywell phone: its reader (the Dolphin scanner form) hands each code to the scan forms.</summary>
    [Collection("app")]
    [TestCaseOrderer("MobileTrack.Tests.ByNameOrderer", "MobileTrack.Tests")]
    public class HoneywellScanTests : IClassFixture<HoneywellPhone>
    {
        readonly HoneywellPhone m_app;

        public HoneywellScanTests(HoneywellPhone app) { m_app = app; }

        [Fact]
        public void A_TheDriverIdScannedAtLoginFillsTheFieldAndTheLoginGoesOn()
        {
            m_app.WaitFor("== AndroidGUI.ActivityLogin");
            m_app.Do("tap btnScanDriverId");
            Assert.StartsWith("== AndroidGUI.ActivityfrmDolphinBarcode", m_app.Screen);
            // The reader claims the scanner once the SDK's manager has come back.
            for (int i = 0; i < 20 && m_app.Do("scan *4711*").Contains("(nothing on the phone takes scan now)"); i++)
                m_app.Do("wait 250");
            Assert.Contains("txtDriverId EditText \"4711\"", m_app.Screen);
            m_app.Do("tap btnLogin");
            Assert.Contains("[DalsaTor.frmMainMenuWithOverlay]", m_app.WaitFor("[DalsaTor.frmMainMenuWithOverlay]", 90));
        }

        [Fact]
        public void B_ScanMoreOpensTheHoneywellScannerAndTheResultHoldsTheCodesOfBothRounds()
        {
            m_app.WaitFor("ordersBadgeText EditText \"3\"", 60); // the orders come in after the menu shows
            string screen = m_app.ScanMore("frmDolphinBarcode");
            Assert.StartsWith("== AndroidGUI.ActivityEgalWas [DalsaTor.frmScanResult]", screen);
            Assert.Contains(MakerPhone.BothUnitsScanned, screen.Replace("\r", ""));
        }

        [Fact]
        public void C_CodesScannedFromTheMenuShowInTheScanResultAndTheScanInsideTheOrderMarksTheUnit()
        {
            m_app.ScanTwoCodesFromTheMenu("frmDolphinBarcode");
            Assert.StartsWith("== AndroidGUI.ActivityEgalWas [DalsaTor.frmScanResult]", m_app.Screen);
            Assert.Contains("lblBarcode TextView \"340000000000000055\"\n      lblStatus TextView \"OrderScanDetail_Status OK\"", m_app.Screen);
            // The shipment row's scan icon opens the camera scanner; its end goes back to the result.
            m_app.Do("tap imgScanner");
            Assert.StartsWith("== AndroidGUI.ActivityfrmBarcode", m_app.Screen);
            m_app.Do("tap buttonStop");
            m_app.Do("wait 1100"); // the accept ignores a press within a second of the scan's end
            m_app.Do("tap btnAccept");
            m_app.WaitFor("[DalsaTor.frmHandlingInstructions]");
            m_app.Do("tap btnOk");
            Assert.Contains("lblBarcode TextView \"340000000000000062\"\n    lblStatus TextView \"Nicht gescannt\"", m_app.Screen);
            m_app.Do("tap btnScan");
            m_app.Do("scan 340000000000000062");
            m_app.Do("tap buttonStop");
            m_app.Do("wait 1100");
            m_app.Do("tap btnAccept");
            const string marked = "lblBarcode TextView \"340000000000000062\"\n    lblStatus TextView \"OK\"";
            Assert.Contains(marked, m_app.WaitFor(marked));
        }
    }

    /// <summary>The menu scan and the scan inside an order on a Panasonic phone.</summary>
    [Collection("app")]
    public class PanasonicScanTests : IClassFixture<PanasonicPhone>
    {
        readonly PanasonicPhone m_app;

        public PanasonicScanTests(PanasonicPhone app) { m_app = app; }

        [Fact]
        public void CodesAddedToTheScanResultAreStoredOnceEachAndTheScanInsideAnOrderTakesMoreThanOneCode()
        {
            m_app.ScanTwoCodesFromTheMenu("frmPanasonicBarcode");
            m_app.Do("tap btnSaveScan");
            m_app.Do("scan 340000000000000062");
            m_app.Do("tap buttonStop");
            m_app.Do("wait 1100"); // the accept ignores a press within a second of the scan's end
            m_app.Do("tap btnAccept");
            m_app.WaitFor("[DalsaTor.frmHandlingInstructions]");
            m_app.Do("tap btnOk");
            using (var phone = AppHarness.PhoneDb())
                Assert.Equal(3, phone.ExecuteScalar<int>("SELECT COUNT(*) FROM CStatus WHERE pi4PUOId <> 0"));
            m_app.Do("tap btnScan");
            m_app.Do("scan 340000000000000017");
            m_app.Do("scan 340000000000000024");
            m_app.Do("tap buttonStop");
            Assert.StartsWith("== AndroidGUI.ActivityEgalWas [DalsaTor.frmScanResult]", m_app.Screen);
            Assert.Contains("lblBarcode TextView \"340000000000000024\"\n      lblStatus TextView \"OrderScanDetail_Status OK\"", m_app.Screen);
        }
    }

    /// <summary>The short scan result of the customer setting MelleraSpecialView, on a CipherLab phone.</summary>
    [Collection("app")]
    public class MelleraScanTests : IClassFixture<MelleraPhone>
    {
        readonly MelleraPhone m_app;

        public MelleraScanTests(MelleraPhone app) { m_app = app; }

        [Fact]
        public void ScanMoreOpensTheScannerWithTheCodesScannedSoFar()
        {
            m_app.ScanTwoCodesFromTheMenu("frmCipherLabBarcode");
            Assert.StartsWith("== AndroidGUI.ActivityfrmScanResultShort", m_app.Screen);
            m_app.Do("tap btnSaveScan");
            Assert.StartsWith("== AndroidGUI.ActivityfrmBarcode", m_app.Screen);
            Assert.Contains("ordersScanText TextView \"2 ScanPackageText1", m_app.Screen);
        }
    }

    /// <summary>The VELROREX delivery-note scan, typed in, uploads the notes and takes the orders the server answers.</summary>
    [Collection("app")]
    [TestCaseOrderer("MobileTrack.Tests.ByNameOrderer", "MobileTrack.Tests")]
    public class VelrorexScanTests : IClassFixture<VelrorexPhone>
    {
        readonly VelrorexPhone m_app;

        public VelrorexScanTests(VelrorexPhone app) { m_app = app; }

        void ScanDeliveryNote(string number)
        {
            m_app.Do("tap btnScanner");
            m_app.Do("tap btnKeyboard");
            m_app.Do("type txtBarcode " + number);
            m_app.Do("tap btnOkManuell");
            m_app.Do("tap btnOk");
        }

        [Fact]
        public void A_AScannedDeliveryNoteBringsItsOrder()
        {
            m_app.WaitFor("== AndroidGUI.ActivityLogin");
            m_app.Do("type txtDriverId 4711");
            m_app.Do("tap btnLogin");
            m_app.WaitFor("[DalsaTor.frmMainMenuWithOverlay]", 60);
            Assert.Contains("ordersBadgeText EditText \"3\"", m_app.WaitFor("ordersBadgeText EditText \"3\""));
            ScanDeliveryNote("LS-900001");
            Assert.Contains("ordersBadgeText EditText \"4\"", m_app.WaitFor("ordersBadgeText EditText \"4\""));
            Assert.Contains("<ScannedPODNumbers>LS-900001;</ScannedPODNumbers>", File.ReadAllText(Path.Combine(m_app.Server.Data, "received", "InsertDataForVelrorexScan.log")));
        }

        [Fact]
        public void B_ADeliveryNoteScannedBeforeIsRefused()
        {
            ScanDeliveryNote("LS-900001");
            string printed = m_app.Printed;
            for (int i = 0; i < 60 && printed.IndexOf("Lieferschein wurde schon gescannt!", StringComparison.OrdinalIgnoreCase) < 0; i++)
                printed = m_app.Do("wait 500");
            Assert.Contains("Lieferschein wurde schon gescannt!", printed, StringComparison.OrdinalIgnoreCase);
        }
    }
}
