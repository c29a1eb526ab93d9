using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace MobileTrack.Tests
{
    /// <summary>A phone of its own, so the orders and signers other tests leave do not change these.</summary>
    public class PhotoPhone : AppHarness { }

    /// <summary>
    /// Photos and signatures on the launcher's phone, logged in as driver 4711:
    /// a tour of three shipments of its own (LS-100101..103, a copy of the seeded tour 5002) is dropped
    /// into the back-end and pushed to the phone; each test starts and ends on the main menu.
    /// </summary>
    [Collection("app")]
    [TestCaseOrderer("MobileTrack.Tests.ByNameOrderer", "MobileTrack.Tests")]
    public class PhotoSignatureTests : IClassFixture<PhotoPhone>
    {
        const string Menu = "[DalsaTor.frmMainMenuWithOverlay]";
        const string Detail = "[DalsaTor.frmOrderDetail]";
        const string Camera = "[DalsaTor.frmPhotoEngine]";
        const string Preview = "[DalsaTor.frmPhotoEnginePreview]";
        readonly AppHarness m_app;

        public PhotoSignatureTests(PhotoPhone app)
        {
            m_app = app;
            m_app.LogInIfNeeded();
            BackToMenu();
            string file = Path.Combine(m_app.Server.Data, "orders", "photo-tour.xml");
            if (!File.Exists(file))
            {
                // Pushed as the menu shows, mostly while the app still fetches the orders of the log-in.
                Tour().Save(file);
                m_app.Do("push tag=1 body=Neue_Auftraege");
            }
            m_app.WaitForImport("10133");
        }

        /// <summary>The seeded tour 5002 with three copies of its shipment under new ids, numbers and barcodes.</summary>
        static XElement Tour()
        {
            var seed = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.xml"));
            var tour = new XElement(seed.Descendants("TransportOrder").First(t => (string)t.Attribute("ObjectId") == "5002"));
            tour.SetAttributeValue("ObjectId", "5102");
            var shipment = tour.Element("Shipment");
            shipment.Remove();
            for (int n = 1; n <= 3; n++)
            {
                var copy = new XElement(shipment);
                foreach (var e in copy.DescendantsAndSelf().Where(e => e.Attribute("ObjectId") != null))
                    e.SetAttributeValue("ObjectId", (int)e.Attribute("ObjectId") + 100 + n * 10);
                copy.Element("Reference").Value = "REF-" + copy.Attribute("ObjectId").Value;
                copy.Element("ServerOId").Value = ((int)copy.Element("ServerOId") + 100 + n * 10).ToString();
                copy.Element("ShipmentNo").Value = "LS-10010" + n;
                foreach (var barcode in copy.Descendants("Barcode"))
                    barcode.Value = "3419" + n + barcode.Value.Substring(5);
                tour.Add(copy);
            }
            return new XElement("TransportOrders-XML", tour);
        }

        /// <summary>The detail of one of the tour's shipments, past its handling instructions.</summary>
        void OpenShipment(string shipmentNo)
        {
            m_app.Do("wait 1100");
            if (m_app.Do("tap btnOrders").Contains("ORDER_OPENREADONLYMSGNOTSCAN"))
                m_app.Do("tap bms_btnaccept");
            var titles = m_app.Screen.Split('\n').Where(l => l.Contains("txtTitle TextView")).ToList();
            int row = titles.FindIndex(l => l.Contains("\"" + shipmentNo + "\""));
            Assert.True(row >= 0, shipmentNo + " is not listed");
            m_app.Do("wait 1100");
            if (m_app.Do("item auftragslist " + row).Contains("[DalsaTor.frmHandlingInstructions]"))
                m_app.Do("tap btnOk");
            Assert.Contains(Detail, m_app.Screen);
        }

        /// <summary>On the camera screen: the shutter, the camera's picture, the preview.</summary>
        void TakePicture()
        {
            Assert.Contains(Camera, m_app.Screen);
            m_app.Do("wait 1100");
            m_app.Do("tap btnPhoto");
            Assert.Contains(Preview, m_app.Do("photo"));
        }

        /// <summary>The status is saved: the missing package statuses are set OK, then the chosen status.</summary>
        string SaveStatus(int status)
        {
            Assert.Contains("ORDERDETAIL_MISSINGPACKAGESTATUS", m_app.Do("tap btnSave"));
            m_app.Do("tap bms_btnaccept");
            m_app.Do("wait 2100");
            m_app.Until(() => !m_app.Screen.Contains("\n-- dialog"), 60, "the package statuses saved");
            m_app.Do("tap cmbStateNew");
            m_app.Do("item list1 " + status);
            return m_app.Do("tap btnSave");
        }

        void FinishOrder()
        {
            Assert.Contains("[DalsaTor.frmOrders]", m_app.Screen);
            m_app.Do("tap btnSaveWorkOrder");
            m_app.Do("tap bms_btnaccept");
        }

        /// <summary>Back to the menu from wherever a test stopped: a dialog is cancelled, screens without back are left by their buttons.</summary>
        void BackToMenu()
        {
            for (int i = 0; i < 12 && !(m_app.Screen.Contains(Menu) && !m_app.Screen.Contains("\n-- dialog")); i++)
            {
                string screen = m_app.Screen, dialog = screen.Contains("\n-- dialog") ? screen.Substring(screen.IndexOf("\n-- dialog")) : null;
                if (dialog != null)
                    m_app.Do(dialog.Contains("bms_btnexit") ? "tap bms_btnexit" : dialog.Contains("bms_btnaccept") ? "tap bms_btnaccept" : "back");
                else
                    m_app.Do(screen.Contains(Camera) ? "tap btnClose" : screen.Contains(Preview) ? "tap btnPreviewBack" : screen.Contains("[DalsaTor.frmOrderImages]") ? "tap btnCancel"
                        : screen.Contains("[DalsaTor.frmHandlingInstructions]") ? "tap btnOk" : "back");
            }
            Assert.Contains(Menu, m_app.Screen);
        }

        [Fact]
        public void A_AnOrderPhotoIsTakenCaptionedAndKeptWithTheOrder()
        {
            OpenShipment("LS-100101");
            // An order without pictures goes straight to the camera.
            m_app.Do("tap btnPhoto");
            TakePicture();
            m_app.Do("tap btnPreviewBack");
            Assert.Contains("[DalsaTor.frmOrderImages]", m_app.Screen);
            m_app.Do("type txtReason Rampe 3");
            Assert.Contains("lstImages ListView items 1", m_app.Do("tap bms_btnaccept"));
            Assert.Contains(Detail, m_app.Do("tap btnAccept"));
            BackToMenu();
        }

        [Fact]
        public void B_ADiscardedDamagePhotoLeavesTheCameraOpenAndTheKeptOneIsShownOnThePackageUnit()
        {
            OpenShipment("LS-100101");
            m_app.Do("item positionlist 0");
            Assert.Contains("[DalsaTor.frmScanDetails_SG]", m_app.Screen);
            Assert.DoesNotContain("btnPreviewPicture", m_app.Screen);
            m_app.Do("tap btnCamera");
            TakePicture();
            // Deleting in the preview discards the picture: the camera takes another.
            m_app.Do("wait 1100");
            Assert.Contains("btnPhoto Button\n", m_app.Do("tap btnPreviewDelete").Replace("\r", ""));
            Assert.Contains(Camera, m_app.Screen);
            TakePicture();
            m_app.Do("tap btnPreviewBack");
            Assert.Contains("[DalsaTor.frmScanDetails_SG]", m_app.Screen);
            Assert.Contains("btnPreviewPicture Button", m_app.Screen);
            BackToMenu();
        }

        [Fact]
        public void C_PutInPlaceAsksForAStatusPictureThenTheSignatureOnTheDeviceFinishesTheOrder()
        {
            OpenShipment("LS-100101");
            // "Abgestellt" (110) has the special meaning StatusPicture: the camera opens.
            Assert.Contains(Camera, SaveStatus(1));
            TakePicture();
            m_app.Do("tap btnPreviewBack");
            Assert.Contains("cmbQuittung CustomSpinner items 5 selected 1\n    - TextView \"SignatureOnDevice\"", m_app.Screen.Replace("\r", ""));
            m_app.Do("select cmbSignature 1");
            Assert.Contains("[DalsaTor.frmSignature]", m_app.Do("tap btnSave2"));
            m_app.Do("sign");
            m_app.Do("wait 1100");
            Assert.Contains("OrderWorkStatus_SignatureYes", m_app.Do("tap btnOk"));
            FinishOrder();
            BackToMenu();
        }

        [Fact]
        public void D_APaperSignatureGetsAWatermarkImageAndOneWithPhotoAPictureOfThePaper()
        {
            OpenShipment("LS-100102");
            SaveStatus(0);
            m_app.Do("select cmbSignature 1");
            m_app.Do("select cmbQuittung 2");
            Assert.Contains("[DalsaTor.frmOrders]", m_app.Do("tap btnSave2"));
            FinishOrder();
            BackToMenu();

            OpenShipment("LS-100103");
            SaveStatus(0);
            m_app.Do("select cmbSignature 1");
            m_app.Do("select cmbQuittung 3");
            // The first press takes the photo of the paper, the second saves.
            Assert.Contains(Camera, m_app.Do("tap btnSave2"));
            TakePicture();
            Assert.Contains(Detail, m_app.Do("tap btnPreviewBack"));
            m_app.Do("wait 1100");
            Assert.Contains("[DalsaTor.frmOrders]", m_app.Do("tap btnSave2"));
            FinishOrder();
            BackToMenu();
        }

        [Fact]
        public void E_TheImageWorkerUploadsEveryPictureOfTheFinishedOrders()
        {
            // Shipments 10113, 10123, 10133; package unit 40114. Types: 3 damage, 4 signature,
            // 9 shipment image (order photo, status picture), 10 recipient picture (photo of the paper).
            string[] expected = { "10113_type9", "10113_type4", "40114_type3", "10123_type4", "10133_type10" };
            Func<string[]> images = () => Directory.Exists(Path.Combine(m_app.Server.Data, "received", "images"))
                ? Directory.GetFiles(Path.Combine(m_app.Server.Data, "received", "images")) : new string[0];
            m_app.Until(() => expected.All(e => images().Any(f => f.Contains(e))), 120, "the pictures at the server");
            Assert.Contains("psDescription: Rampe 3", m_app.Received("received/InsertShipmentImageToMTC.log"));
            Assert.Equal(2, images().Count(f => f.Contains("10113_type9")));
        }
    }
}
