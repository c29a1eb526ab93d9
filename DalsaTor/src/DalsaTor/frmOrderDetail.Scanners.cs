/*
 * Starts barcode scanning from the order detail form and handles the barcodes that come back.
 * OnBarcodeScanClicked picks a scanner form by device manufacturer; on other devices it picks one
 * by the current driver's saved barcode engine. Each path loads the orders whose record state is
 * not 3 into pxlOrders under the database lock and hands them to the chosen form. When scanning
 * finishes, a callback closes the scanner form, joins the barcodes with colons and opens
 * frmScanResult, whose closing goes to form_FormClosed. Every callback shares mLastClickTime, so a
 * finish that arrives within one second of the last accepted one is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using Android.Views.InputMethods;
using Android.Util;
using Android.Graphics.Drawables;
using Android.Graphics;
using System.Timers;

namespace DalsaTor
{
    public partial class frmOrderDetail : FormWithHeader
    {
        /// <summary>
        /// Finish callback for the frmBarcode, frmZXingBarcode and frmCipherLabBarcode paths when
        /// not in single-scan pickup-sheet mode. It closes the open scanner form and then shows the
        /// scanned barcodes in frmScanResult.
        /// </summary>
        private void BarcodeReadingFinishStueckgut(List<CBarcode> barcodes)
        {
            // Debounce shared with every other finish callback here. If the last accepted finish
            // was at 5000 ms and this one comes at 5600 ms, the gap of 600 is below 1000 and the
            // call is ignored. At 6100 ms the gap is 1100, so the call runs and the stamp becomes
            // 6100.
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
            {
                return;
            }
            // The stamp is taken before any work, so a repeat that arrives while the forms are
            // closing is already filtered out.
            mLastClickTime = SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Barcode reader finish"));
            // isLaunched blocks re-entry until the scanner form reports that it has closed. Only
            // the FormClosed handlers below reset it to false.
            if (isLaunched == false)
            {
                isLaunched = true;
                // The CipherLab scanner that OnBarcodeScanClicked opened is closed like the others.
                if (Application.peManufacturer == Application.EManufacturer.CipherLab && clBar != null)
                {
                    // The handler is attached before Close so that the close this call triggers
                    // also clears the flag.
                    clBar.FormClosed += (sender, e) =>
                    {
                        isLaunched = false;
                    };
                    clBar.Close(true);
                }
                // On an Xcover3, as on other devices, the frmBarcode opened by
                // OnBarcodeScanClicked is held in bar and closed here.
                if (CAppInfo.IsXcover3() == true)
                {
                    if (bar != null)
                    {
                        bar.FormClosed += (sender, e) =>
                        {
                            isLaunched = false;
                        };
                        bar.Close(true);
                    }
                }
                else
                {
                    if (bar != null)
                    {
                        bar.FormClosed += (sender, e) =>
                        {
                            isLaunched = false;                            
                        };
                        bar.Close(true);
                    }
                }
                // Builds the colon-joined text for frmScanResult. For barcodes "A" and "B" the
                // loop yields "A:B:", and removing the last character leaves "A:B".
                string sTemp = "";
                // With an empty list nothing is shown and sTemp stays empty, so Remove is never
                // called with -1.
                if (barcodes.Count > 0)
                {
                    foreach (CBarcode barcode in barcodes)
                    {
                        sTemp = sTemp + barcode.psBarcode + ":";
                    }
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Barcocdes = " + sTemp));
                    sTemp = sTemp.Remove(sTemp.Length - 1);
                    // The form's FormClosed is hooked after ShowScannedBarcodesForm returns, so
                    // form_FormClosed runs once the user leaves the result screen.
                    frmScanResult form = frmScanResult.ShowScannedBarcodesForm(this, sTemp, barcodes);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Show unit load scan UI"));
                    form.FormClosed += form_FormClosed;
                }
            }
        }

        /// <summary>
        /// Opens the frmSymbolBarcode scanner with the current open orders and an inline finish
        /// callback. The callback follows the same close-then-show-result sequence as
        /// BarcodeReadingFinishStueckgut, but without the isLaunched guard.
        /// </summary>
        public void CallSymbolScanner()
        {

            frmSymbolBarcode barDolph = (frmSymbolBarcode)CreateForm(typeof(frmSymbolBarcode));
            // ToList runs the query while the lock from LockDb is held. The using block then
            // releases the lock before the list is handed on.
            using (CSQL.LockDb())
            {
                pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => (int)o.peRecordState != 3).ToList();
            }
            barDolph.pxlOrders = pxlOrders;
            barDolph.psTitleText = "Packstück-Scannung";
            // The lambda captures barDolph, so it closes the exact form instance created above.
            barDolph.BarcodeReadingFinish = (barcodeList) =>
            {
                if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                {
                    return;
                }
                mLastClickTime = SystemClock.ElapsedRealtime();
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Barcode reader finish"));
                // A failure while closing is only logged. The finally block still shows the scan
                // result, so scanned barcodes are not lost when Close throws.
                try
                {
                    if (barDolph != null)
                    {
                        barDolph.Close(true);
                    }
                }
                catch (Exception ec)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception Barcode redaer finish:" + ec.Message + " " + ec.StackTrace));
                }
                finally
                {
                    string sTemp = "";
                    if (barcodeList.Count > 0)
                    {
                        foreach (CBarcode barcode in barcodeList)
                        {
                            sTemp = sTemp + barcode.psBarcode + ":";
                        }
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Barcocdes = " + sTemp));
                        sTemp = sTemp.Remove(sTemp.Length - 1);
                        frmScanResult form = frmScanResult.ShowScannedBarcodesForm(this, sTemp, barcodeList);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Show unit load scan UI"));
                        form.FormClosed += form_FormClosed;
                    }
                }
            };
            // The finish callback and pxlOrders must be set before Show, because the form may
            // report barcodes as soon as it is shown.
            barDolph.Show(false);
        }

        /// <summary>
        /// Same flow as CallSymbolScanner, but with frmUnitechBarcode. It also registers
        /// barDolph_FormClosed, which sends the Unitech scan service a delayed close broadcast
        /// after the form closes.
        /// </summary>
        public void CallUnitechScanner()
        {

            frmUnitechBarcode barDolph = (frmUnitechBarcode)CreateForm(typeof(frmUnitechBarcode));
            using (CSQL.LockDb())
            {
                pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => (int)o.peRecordState != 3).ToList();
            }
            barDolph.pxlOrders = pxlOrders;
            barDolph.psTitleText = "Packstück-Scannung";
            // This runs on every close of this form, whether the finish callback or the user
            // closed it.
            barDolph.FormClosed += barDolph_FormClosed;
            barDolph.BarcodeReadingFinish = (barcodeList) =>
            {
                if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                {
                    return;
                }
                mLastClickTime = SystemClock.ElapsedRealtime();
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Barcode reader finish"));
                try
                {
                    if (barDolph != null)
                    {
                        barDolph.Close(true);
                    }
                }
                catch (Exception ec)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception Barcode redaer finish:" + ec.Message + " " + ec.StackTrace));
                }
                finally
                {
                    string sTemp = "";
                    if (barcodeList.Count > 0)
                    {
                        foreach (CBarcode barcode in barcodeList)
                        {
                            sTemp = sTemp + barcode.psBarcode + ":";
                        }
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Barcocdes = " + sTemp));
                        sTemp = sTemp.Remove(sTemp.Length - 1);
                        frmScanResult form = frmScanResult.ShowScannedBarcodesForm(this, sTemp, barcodeList);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Show unit load scan UI"));
                        form.FormClosed += form_FormClosed;
                    }
                }
            };
            barDolph.Show(false);
        }

        /// <summary>
        /// After the Unitech scanner form closes, waits 3 seconds and then broadcasts the action
        /// "unitech.scanservice.close" with the extra "close" set to true, through the activity
        /// returned by GetMForm.
        /// </summary>
        private void barDolph_FormClosed(object sender, EventArgs e)
        {
            System.Timers.Timer myTimer = new System.Timers.Timer();
            // System.Timers.Timer raises Elapsed on a thread-pool thread when no
            // SynchronizingObject is set, so this handler does not run on the UI thread.
            myTimer.Elapsed += (a, b) =>
            {
                System.Console.WriteLine("TimerEventend");
                // AutoReset is true by default. Without Stop the broadcast would repeat every 3
                // seconds; with it the broadcast is sent once.
                myTimer.Stop();
                myTimer = null;
                Bundle bundle = new Bundle();
                bundle.PutBoolean("close", true);
                Intent intent = new Intent().SetAction("unitech.scanservice.close").PutExtras(bundle);
                GetMForm().SendBroadcast(intent);
            };
            // 3000 ms, counted from Start.
            myTimer.Interval = 3000;
            myTimer.Start();
        }

        /// <summary>
        /// Dolphin variant of the same scanner flow, called by OnBarcodeScanClicked after it has
        /// set the static frmDolphinBarcode.pbLoginScan to false.
        /// </summary>
        public void CallDolphinScanner()
        {
            frmDolphinBarcode barDolph = (frmDolphinBarcode)CreateForm(typeof(frmDolphinBarcode));
            using (CSQL.LockDb())
            {
                pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => (int)o.peRecordState != 3).ToList();
            }
            barDolph.pxlOrders = pxlOrders;
            barDolph.psTitleText = "Packstück-Scannung";
            barDolph.BarcodeReadingFinish = (barcodeList) =>
            {
                if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                {
                    return;
                }
                mLastClickTime = SystemClock.ElapsedRealtime();
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Barcode reader finish"));
                try
                {
                    if (barDolph != null)
                    {
                        barDolph.Close(true);
                    }
                }
                catch (Exception ec)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception Barcode redaer finish:" + ec.Message + " " + ec.StackTrace));
                }
                finally
                {
                    string sTemp = "";
                    if (barcodeList.Count > 0)
                    {
                        foreach (CBarcode barcode in barcodeList)
                        {
                            sTemp = sTemp + barcode.psBarcode + ":";
                        }
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Barcocdes = " + sTemp));
                        sTemp = sTemp.Remove(sTemp.Length - 1);
                        frmScanResult form = frmScanResult.ShowScannedBarcodesForm(this, sTemp, barcodeList);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Show unit load scan UI"));
                        form.FormClosed += form_FormClosed;
                    }
                }
            };
            barDolph.Show(false);
        }
        /// <summary>
        /// Runs when the scan button is pressed. With a single order loaded, it opens a
        /// manufacturer-specific scanner and sets bDefaultScan to false. Without one, it only sets
        /// bDefaultScan to true and opens no scanner here.
        /// </summary>
        protected override void OnBarcodeScanClicked(out bool bDefaultScan)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Barcode reader is clicked"));
            if (pSingleOrder != null)
            {
                bDefaultScan = false;
                // Manufacturer order: CipherLab, then Panasonic, then Dolphin. Every other device
                // falls through to the engine chosen in the driver's preferences.
                if (Application.peManufacturer == Application.EManufacturer.CipherLab)
                {
                    // The created form is kept in clBar so BarcodeReadingFinishStueckgut can close
                    // it later.
                    clBar = (frmCipherLabBarcode)CreateForm(typeof(frmCipherLabBarcode));
                    // Pickup-sheet mode with piSingleBarcodeScan equal to 1 routes results to
                    // BarcodeReadingFinishPickupSheet. Every other case goes to
                    // BarcodeReadingFinishStueckgut. The same rule repeats for the ZXing and
                    // frmBarcode paths below.
                    if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet && CConfig.pCurrent.piSingleBarcodeScan == 1)
                    {
                        // BarcodeReadingFinish, pbCheckOrders and pbLoginScan are reached through
                        // the type name, so they are static and shared by every
                        // frmCipherLabBarcode instance.
                        frmCipherLabBarcode.BarcodeReadingFinish = BarcodeReadingFinishPickupSheet;
                    }
                    else
                    {
                        frmCipherLabBarcode.BarcodeReadingFinish = BarcodeReadingFinishStueckgut;
                    }
                    frmCipherLabBarcode.pbCheckOrders = true;
                    using (CSQL.LockDb())
                    {
                        this.pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => (int)o.peRecordState != 3).ToList();
                    }
                    frmCipherLabBarcode.pbLoginScan = false;
                    clBar.pxlOrders = pxlOrders;
                    clBar.Show(false);
                }
                else if (Application.peManufacturer == Application.EManufacturer.PANASONIC)
                {
                    frmPanasonicBarcode barDolph = (frmPanasonicBarcode)CreateForm(typeof(frmPanasonicBarcode));
                    frmPanasonicBarcode.pbLoginScan = false;
                    using (CSQL.LockDb())
                    {
                        this.pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => (int)o.peRecordState != 3).ToList();
                    }
                    barDolph.pxlOrders = pxlOrders;
                    barDolph.psTitleText = "Packstück-Scannung";
                    // Panasonic uses an inline callback that closes this local form. bar and clBar
                    // are not used here, and isLaunched is neither checked nor set.
                    barDolph.BarcodeReadingFinish = (barcodeList) =>
                    {
                        if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                        {
                            return;
                        }
                        mLastClickTime = SystemClock.ElapsedRealtime();
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Barcode reader finish"));
                        try
                        {
                            if (barDolph != null)
                            {
                                barDolph.Close(true);
                            }
                        }
                        catch (Exception ec)
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception Barcode redaer finish:" + ec.Message + " " + ec.StackTrace));
                        }
                        finally
                        {
                            string sTemp = "";
                            if (barcodeList.Count > 0)
                            {
                                foreach (CBarcode barcode in barcodeList)
                                {
                                    sTemp = sTemp + barcode.psBarcode + ":";
                                }
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Barcocdes = " + sTemp));
                                sTemp = sTemp.Remove(sTemp.Length - 1);
                                frmScanResult form = frmScanResult.ShowScannedBarcodesForm(this, sTemp, barcodeList);
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Show unit load scan UI"));
                                form.FormClosed += form_FormClosed;
                            }
                        }
                    };
                    barDolph.Show(false);
                }            
                else if (Application.peManufacturer == Application.EManufacturer.Dolphin)
                {
                    // pbLoginScan is static and is set before the form is created inside
                    // CallDolphinScanner.
                    frmDolphinBarcode.pbLoginScan = false;
                    CallDolphinScanner();
                }
                else
                {
                    // Looks up the barcode-engine preference for the current driver by its pi4OId.
                    // If no row matches, FirstOrDefault leaves pref null and the else branch below
                    // opens frmBarcode.
                    CDriver driver = CDriver.GetCurrentDriver();
                    using (CSQL.LockDb())
                    {
                        // The result is stored in the pref field, not a local, so it stays
                        // available after this method returns.
                        pref = CSQL.pDBLocked.Table<CConfigPreference>().Where(cp => cp.piDriverId == driver.pi4OId).FirstOrDefault();
                    }
                    if (pref != null)
                    {
                        if (pref.peBarcodeEngine == CConfigPreference.EBarcodeEngine.ZXing)
                        {

                            // The ZXing form is held in barZXing. BarcodeReadingFinishStueckgut
                            // closes only bar and clBar, so the ZXing form's closing is not
                            // handled there.
                            barZXing = (frmZXingBarcode)CreateForm(typeof(frmZXingBarcode));

                            // The back action is set to the form's own SaveAndBack.
                            barZXing.BackAction = barZXing.SaveAndBack;
                            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet && CConfig.pCurrent.piSingleBarcodeScan == 1)
                            {
                                barZXing.BarcodeReadingFinish = BarcodeReadingFinishPickupSheet;
                            }
                            else
                            {
                                barZXing.BarcodeReadingFinish = BarcodeReadingFinishStueckgut;
                            }
                            barZXing.pbCheckOrders = true;
                            using (CSQL.LockDb())
                            {
                                this.pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => (int)o.peRecordState != 3).ToList();
                            }
                            barZXing.pxlOrders = pxlOrders;
                            barZXing.Show(false);
                        }
                        else
                        {
                            // Any engine other than ZXing uses frmBarcode, stored in bar so that
                            // the finish callback can close it and reset isLaunched.
                            bar = (frmBarcode)CreateForm(typeof(frmBarcode));
                            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet && CConfig.pCurrent.piSingleBarcodeScan == 1)
                            {
                                bar.BarcodeReadingFinish = BarcodeReadingFinishPickupSheet;
                            }
                            else
                            {
                                bar.BarcodeReadingFinish = BarcodeReadingFinishStueckgut;
                            }
                            bar.pbCheckOrders = true;
                            using (CSQL.LockDb())
                            {
                                this.pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => (int)o.peRecordState != 3).ToList();
                            }
                            // isStartScan is set to false before Show, both here and on the
                            // no-preference path.
                            bar.isStartScan = false;

                            bar.pxlOrders = pxlOrders;
                            bar.Show(false);
                        }
                    }
                    else
                    {
                        // Fallback when the driver has no saved preference. It opens the same
                        // frmBarcode setup as the non-ZXing engine branch.
                        bar = (frmBarcode)CreateForm(typeof(frmBarcode));
                        if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet && CConfig.pCurrent.piSingleBarcodeScan == 1)
                        {
                            bar.BarcodeReadingFinish = BarcodeReadingFinishPickupSheet;
                        }
                        else
                        {
                            bar.BarcodeReadingFinish = BarcodeReadingFinishStueckgut;
                        }
                        bar.pbCheckOrders = true;
                        using (CSQL.LockDb())
                        {
                            this.pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => (int)o.peRecordState != 3).ToList();
                        }
                        bar.isStartScan = false;
                        bar.pxlOrders = pxlOrders;
                        bar.Show(false);
                    }
                }
            } else {
                // No single order is loaded, so no scanner is opened in this method.
                bDefaultScan = true;
            }
        }
        /// <summary>
        /// Metric variant of the scanner flow: it loads the open orders into frmMetricBarcode and
        /// uses the same debounced close-then-show-result callback. It is private and not reached
        /// from OnBarcodeScanClicked.
        /// </summary>
        private void CallMetricScanner()
        {
            frmMetricBarcode barDolph = (frmMetricBarcode)CreateForm(typeof(frmMetricBarcode));
            using (CSQL.LockDb())
            {
                pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => (int)o.peRecordState != 3).ToList();
            }
            barDolph.pxlOrders = pxlOrders;
            barDolph.psTitleText = "Packstück-Scannung";
            // Like the other inline callbacks, this one shares mLastClickTime with the rest, so a
            // Metric finish soon after any other accepted finish is dropped.
            barDolph.BarcodeReadingFinish = (barcodeList) =>
            {
                if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                {
                    return;
                }
                mLastClickTime = SystemClock.ElapsedRealtime();
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Barcode reader finish"));
                try
                {
                    if (barDolph != null)
                    {
                        barDolph.Close(true);
                    }
                }
                catch (Exception ec)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception Barcode redaer finish:" + ec.Message + " " + ec.StackTrace));
                }
                finally
                {
                    string sTemp = "";
                    if (barcodeList.Count > 0)
                    {
                        foreach (CBarcode barcode in barcodeList)
                        {
                            sTemp = sTemp + barcode.psBarcode + ":";
                        }
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Barcocdes = " + sTemp));
                        sTemp = sTemp.Remove(sTemp.Length - 1);
                        frmScanResult form = frmScanResult.ShowScannedBarcodesForm(this, sTemp, barcodeList);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Verbose, "Show unit load scan UI"));
                        form.FormClosed += form_FormClosed;
                    }
                }
            };
            barDolph.Show(false);
        }
    }
}
