/*
 * Runs a scanning screen for a built-in barcode scanner. In package mode it checks each scanned
 * barcode against the package units of the given orders. In login mode it hands back the first new
 * barcode. InitForm publishes the instance in pInstance and creates the scanner manager; its
 * OnCreated callback builds the reader, attaches a listener and claims the reader. Each read goes
 * through UpdateButton into UpdateGUI, which updates the last-barcode button and the static lists
 * on the UI thread. The static m_pxlBarcodes and m_lAlreadyScanned lists outlive the form, and
 * buttonStop merges accepted barcodes into Application.pBarcodeScanned before invoking
 * BarcodeReadingFinish.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.Widget;
using Android.OS;
using GUILayer;
using Com.Honeywell.Aidc;
using ThreadInterface;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using System.Net.NetworkInformation;
namespace DalsaTor
{
    public class frmDolphinBarcodeLoading : PIForm
    {
        /// <summary>
        /// Static, so a reader created for one form instance is still referenced when the next
        /// instance initialises.
        /// </summary>
        static BarcodeReader barcodeReader;
        public static AidcManager manager;
        PIButton buttonClick;
        PIButton buttonStart;
        PIButton buttonStop;
        PIButton btnClose;
        PIToogleButton btnTogTorch;
        PILabel lblScanTitle;
        public static PIButton btnLastBarcode;
        public Action<List<CLoadingBarcode>> BarcodeReadingFinish;
        public static PILabel ordersScanText;
        public static PISpinnerAdvanced<string> cmbPackageStatus;
        /// <summary>
        /// Total package units across all pxlOrders, shown as the second number of the progress
        /// text.
        /// </summary>
        public static int pi4PackageCount;

        public List<COrder> m_pxlOrders;

        public static List<CPackageUnit> pxlPackageUnits;
        /// <summary>
        /// Accepted scans; static, so they are kept across form instances unless InitForm resets
        /// them.
        /// </summary>
        public static List<CLoadingBarcode> m_pxlBarcodes { get; set; }
        /// <summary>
        /// Every barcode already handled, including unknown ones the user acknowledged; UpdateGUI
        /// rejects any barcode found here.
        /// </summary>
        public static List<string> m_lAlreadyScanned { get; set; }

        public string psTitleText { get; set; }

        /// <summary>
        /// When true, the form accepts any new barcode and finishes on the first one instead of
        /// matching package units; it is read in InitForm, so it must be set before.
        /// </summary>
        public static bool pbLoginScan { get; set; }
        public List<COrder> pxlOrders
        {
            get { return m_pxlOrders; }
            set { m_pxlOrders = value; }
        }
        public override List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }
        public override int FormTag
        {
            get
            {
                return 125;
            }
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        public static frmDolphinBarcodeLoading pInstance { get; set; }
        public override void InitForm()
        {
            // UpdateGUI is static and called from the scanner listener, so it reaches this form
            // only through pInstance.
            pInstance = this;

            // Both lists survive from a previous instance only while the application-wide scanned
            // list still has entries; otherwise the session starts empty.
            if (m_pxlBarcodes == null || Application.pBarcodeScanned.Count == 0)
            {
                m_pxlBarcodes = new List<CLoadingBarcode>();
            }
            if (m_lAlreadyScanned == null || Application.pBarcodeScanned.Count == 0)
            {
                m_lAlreadyScanned = new List<string>();
            }
            btnLastBarcode = GetControl<PIButton>("btnLastBarcode");
            lblScanTitle = GetControl<PILabel>("lblScanTitle");
            ordersScanText = GetControl<PILabel>("ordersScanText");
            cmbPackageStatus = GetControl<PISpinnerAdvanced<string>>("cmbPackageStatus");

            lblScanTitle.pText = psTitleText;



            if (!pbLoginScan)
            {
                #region init above controls

                // pxlOrders must be set before InitForm in this mode. Example: two orders with 3
                // and 4 package units give 7, so the text reads "0 … 7 …" until the first match.
                pxlPackageUnits = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();

                pi4PackageCount = pxlPackageUnits != null ? pxlPackageUnits.Count : 0;
                ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");

                // Status code "-1" is left out; each entry shows the code's abbreviation and
                // carries the code key as its value.
                cmbPackageStatus.Fill(CStatusCode.pdicPositionStatusCodes.Where(c => c.Key != "-1").Select(SC => new PISpinnerAdvancedItem<string>(SC.Value.psAbbreviation, SC.Key)).ToList());
                cmbPackageStatus.pSelectedValue = CStatusCode.pi4PackageUnitStatusOk;

                #endregion
            }
            else
            {
                ordersScanText.pbVisible = false;
                cmbPackageStatus.pbVisible = false;
            }


            buttonStop = GetControl<PIButton>("buttonStop");
            // The merge runs on a worker thread behind a waiting box. A barcode is added to
            // Application.pBarcodeScanned only if no entry has the same psBarcode, so stopping
            // twice adds nothing new. In login mode nothing is merged and only the callback fires.
            // BarcodeReadingFinish is invoked from that worker thread and must be assigned.
            buttonStop.Click += (o, e) =>
            {
                PIWaitingBox.Show(this, new System.Threading.Thread(() =>
                {
                    if (!pbLoginScan)
                    {
                        foreach (var barc in m_pxlBarcodes)
                        {
                            if (Application.pBarcodeScanned == null || Application.pBarcodeScanned.Count == 0)
                            {
                                Application.pBarcodeScanned.Add(barc);
                            }
                            else
                            {
                                if (!Application.pBarcodeScanned.Any(b => b.psBarcode == barc.psBarcode))
                                {
                                    Application.pBarcodeScanned.Add(barc);
                                }
                            }
                        }
                    }


                    BarcodeReadingFinish.Invoke(m_pxlBarcodes);
                }));
            };

            btnClose = GetControl<PIButton>("btnClose");
            // Asks Yes/No first; Yes closes the form without invoking BarcodeReadingFinish, so
            // this session's scans are not merged into the application list.
            btnClose.Click += (o, e) =>
            {
                StandardAlertBox(GetRes("LoadingScanChangeTitle"), GetRes("LoadingScanChangeText"),
                                 PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Warning, args =>
                                 {
                                     if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                                     {
                                         Close(true);
                                         PIAlertBox.Close();
                                     }
                                     else
                                     {
                                         PIAlertBox.Close();
                                     }
                                 });

            };
            // The reader is assigned in CreateCallbackLoading.OnCreated, not here; the block below
            // acts only if barcodeReader is already set at this point.
            AidcManager.Create(GetMForm(), new CreateCallbackLoading());

            if (barcodeReader != null)
            {
                // disable bar code trigger on app start up

                try
                {
                    // A reader that does not support the property throws
                    // UnsupportedPropertyException, which is ignored so initialisation continues.
                    barcodeReader.SetProperty("TRIG_CONTROL_MODE", "clientControl");
                }
                catch (UnsupportedPropertyException)
                {
                }
            }
        }
        private class CreateCallbackLoading : Java.Lang.Object, AidcManager.ICreatedCallback
        {
            /// <summary>
            /// Keeps the manager in the static field, creates the reader and sets the I25
            /// check-digit mode (ignored if unsupported) before listening and claiming.
            /// </summary>
            public void OnCreated(AidcManager p0)
            {
                manager = p0;
                barcodeReader = manager.CreateBarcodeReader();
                if (barcodeReader != null)
                {
                    try
                    {
                        barcodeReader.SetProperty("DEC_I25_CHECK_DIGIT_MODE", "checkAndStrip");
                    }
                    catch (UnsupportedPropertyException)
                    {
                    }
                }
                StartClaiming();
            }
        }
        /// <summary>
        /// Requires barcodeReader to be set; the listener forwards each decoded string to
        /// UpdateButton.
        /// </summary>
        private static void StartClaiming()
        {
            barcodeReader.AddBarcodeListener(new BarcodeListenerLoading(new Action<string>(UpdateButton)));
            barcodeReader.Claim();
        }

        /// <summary>
        /// Every raw read becomes a CLoadingBarcode marked found and stamped with the local time;
        /// UpdateGUI decides whether it is accepted.
        /// </summary>
        public static void UpdateButton(string sBarcode)
        {
            UpdateGUI(new CLoadingBarcode { psBarcode = sBarcode, pbFound = true, ptScanTime = DateTime.Now });
        }

        private class BarcodeListenerLoading : Java.Lang.Object, BarcodeReader.IBarcodeListener
        {
            public Action<String> pBarcodeReadAction { get; set; }

            public BarcodeListenerLoading(Action<String> BarcodeReadAction)
            {
                pBarcodeReadAction = BarcodeReadAction;
            }

            public void OnBarcodeEvent(BarcodeReadEvent p0)
            {
                pBarcodeReadAction(p0.BarcodeData);
            }

            /// <summary>
            /// Scan failures are ignored; nothing is shown to the user.
            /// </summary>
            public void OnFailureEvent(BarcodeFailureEvent p0)
            {
            }
        }
        /// <summary>
        /// Creates a new PIResourceStrings for each lookup.
        /// </summary>
        public static string GetRes(string res)
        {
            return new PIResourceStrings().GetStringResource(res);
        }

        /// <summary>
        /// Work is posted to the UI thread of the form in pInstance. Order of checks: an already
        /// handled barcode turns the button red and stops. Otherwise the button turns green with
        /// the barcode. Login mode then accepts it and finishes; package mode requires a package
        /// unit with the same psBarcode.
        /// </summary>
        static void UpdateGUI(CLoadingBarcode barcode)
        {
            var frm = pInstance;

            frm.RunOnUiThread(() =>
            {
                var BtnLastBarcode = frm.GetControl<PIButton>("btnLastBarcode");
                if (m_lAlreadyScanned.Contains(barcode.psBarcode))
                {
                    BtnLastBarcode.pText = GetRes("Barcode_AllReadyScanned");
                    BtnLastBarcode.SetBackgroundColor(System.Drawing.Color.Red);
                    BtnLastBarcode.SetBackgroundAlpha(190);
                    return;
                }
                BtnLastBarcode.pText = barcode.psBarcode;
                BtnLastBarcode.SetBackgroundColor(System.Drawing.Color.Green);
                BtnLastBarcode.SetBackgroundAlpha(190);


                if (pbLoginScan)
                {
                    m_pxlBarcodes.Add(barcode);
                    frm.BarcodeReadingFinish.Invoke(m_pxlBarcodes);
                    return;
                }

                // An unknown barcode enters m_lAlreadyScanned only after the alert is confirmed
                // with OK, so rescanning it before then raises the alert again, and afterwards
                // shows the red already-scanned state.
                if (!pxlPackageUnits.Any(p => p.psBarcode == barcode.psBarcode))
                {
                    frm.StandardAlertBox(GetRes("OrderScanAddPackageLabel"), GetRes("OrderScanAddPackageFirst") + " " + barcode.psBarcode + "\n" + GetRes("OrderScanAddPackageSecond"), PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Alert, args =>
                    {
                        if (args.peButton == PIAlertBox.EAlertBoxButtons.OK)
                        {
                            m_lAlreadyScanned.Add(barcode.psBarcode);
                            PIAlertBox.Close();
                        }

                    });
                }
                else
                {
                    // A matching barcode is stored once; adding it to m_lAlreadyScanned makes
                    // later reads of the same label show red. Example: with 7 package units, the
                    // third match sets the text to "3 … 7 …".
                    m_pxlBarcodes.Add(barcode);
                    m_lAlreadyScanned.Add(barcode.psBarcode);

                    ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");
                    barcode.pbFound = true;


                }

            });
        }


    }
}
