/*
 * Opens a barcode scanner form chosen from the driver's preference and the device, then handles
 * the scan result when that form reports back. CallScanner fills the fields pref, pxlOrders and
 * one of bar, barFocus or barZXing. The two result handlers read those same fields to close the
 * scanner that was opened, so CallScanner has to run before either handler.
 * BarcodeReadingFinishStueckgut shows a list of scan results and marks imported orders as read.
 * BarcodeReadingFinishPickupSheet opens a details form for one package unit and then order detail,
 * and closing order detail closes this menu. The menu buttons share one click timestamp, and the
 * settings button can be gated by a stored password.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Speech.Tts;
using Android.Media;
using Android.Widget;
using System.Collections.Generic;
using System;
using Android.Graphics;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using Android.Util;
using System.Linq;
using BaseLib;
using Android.Content.Res;
using System.Xml.Linq;

namespace DalsaTor
{ 
	public partial class frmMainMenuWithOverlay : FormWithHeader, Animation.IAnimationListener, TextToSpeech.IOnInitListener, TextToSpeech.IOnUtteranceCompletedListener, MediaPlayer.IOnCompletionListener
	{
        #region overlay events

        /// <summary>
        /// Chooses one of three scanner forms. frmZXingBarcode is used when the driver's preference
        /// names the ZXing engine, frmBarcodeFocus on an Xcover3 device, and frmBarcode elsewhere.
        /// Without a preference row the ZXing form is never used. In every branch the result
        /// handler is BarcodeReadingFinishPickupSheet only when the app mode is PickupSheet and
        /// piSingleBarcodeScan is exactly 1, otherwise BarcodeReadingFinishStueckgut.
        /// </summary>
        public void CallScanner()
        {
            CDriver driver = CDriver.GetCurrentDriver();
            using (CSQL.LockDb())
            {
                // The preference is kept in the field pref because both result handlers test it
                // again to decide which form to close. A null here, meaning no row for the current
                // driver, takes the outer else branch.
                pref = CSQL.pDBLocked.Table<CConfigPreference>().Where(cp => cp.piDriverId == driver.pi4OId).FirstOrDefault();
            }

            if (pref != null)
            {
                if (pref.peBarcodeEngine == CConfigPreference.EBarcodeEngine.ZXing)
                {
                    // Only the ZXing form is given a BackAction here. The other two forms keep
                    // whatever default they have.
                    this.barZXing = (frmZXingBarcode)CreateForm(typeof(frmZXingBarcode));
                    this.barZXing.BackAction = this.barZXing.SaveAndBack;

                    // The same three-way handler choice is repeated for each form type. A mode
                    // other than PickupSheet always gets the Stueckgut handler, whatever
                    // piSingleBarcodeScan holds.
                    if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                    {
                        if (CConfig.pCurrent.piSingleBarcodeScan == 1)
                        {
                            this.barZXing.BarcodeReadingFinish = this.BarcodeReadingFinishPickupSheet;
                        }
                        else
                        {
                            this.barZXing.BarcodeReadingFinish = this.BarcodeReadingFinishStueckgut;
                        }
                    }
                    else
                    {
                        this.barZXing.BarcodeReadingFinish = this.BarcodeReadingFinishStueckgut;
                    }

                    this.barZXing.pbCheckOrders = true;
                    using (CSQL.LockDb())
                    {
                        // The orders not marked Deleted are stored in the field pxlOrders as well
                        // as handed to the form. BarcodeReadingFinishStueckgut later passes this
                        // same list to frmScanResultShort.
                        pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Deleted).ToList();
                    }
                    this.barZXing.pxlOrders = pxlOrders;

                    // Show returns at once, and the scan result arrives later through the
                    // BarcodeReadingFinish delegate set above.
                    this.barZXing.Show(false);
                    return;
                }
                else
                {
                    if (CAppInfo.IsXcover3())
                    {
                        this.barFocus = (frmBarcodeFocus)CreateForm(typeof(frmBarcodeFocus));
                        if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                        {
                            if (CConfig.pCurrent.piSingleBarcodeScan == 1)
                            {
                                this.barFocus.BarcodeReadingFinish = this.BarcodeReadingFinishPickupSheet;
                            }
                            else
                            {
                                this.barFocus.BarcodeReadingFinish = this.BarcodeReadingFinishStueckgut;
                            }
                        }
                        else
                        {
                            this.barFocus.BarcodeReadingFinish = this.BarcodeReadingFinishStueckgut;
                        }

                        this.barFocus.pbCheckOrders = true;
                        using (CSQL.LockDb())
                        {
                            pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Deleted).ToList();
                        }
                        this.barFocus.pbCheckOrders = true;
                        // isStartScan is set to false for frmBarcodeFocus and frmBarcode, but
                        // never for the ZXing form.
                        this.barFocus.isStartScan = false;
                        this.barFocus.pxlOrders = pxlOrders;

                        this.barFocus.Show(false);
                        return;
                    }

                    this.bar = (frmBarcode)CreateForm(typeof(frmBarcode));
                    if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                    {
                        if (CConfig.pCurrent.piSingleBarcodeScan == 1)
                        {
                            this.bar.BarcodeReadingFinish = this.BarcodeReadingFinishPickupSheet;
                        }
                        else
                        {
                            this.bar.BarcodeReadingFinish = this.BarcodeReadingFinishStueckgut;
                        }
                    }
                    else
                    {
                        this.bar.BarcodeReadingFinish = this.BarcodeReadingFinishStueckgut;
                    }

                    this.bar.pbCheckOrders = true;
                    using (CSQL.LockDb())
                    {
                        pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Deleted).ToList();
                    }
                    // The static lists on frmBarcode are emptied before the form is shown, so
                    // barcodes from an earlier scan do not carry over. This happens only on this
                    // path: the path without a preference below leaves them as they are.
                    if (frmBarcode.m_lAlreadyScanned != null)
                    {
                        frmBarcode.m_lAlreadyScanned.Clear();
                    }

                    if (frmBarcode.m_pxlBarcodes != null)
                    {
                        frmBarcode.m_pxlBarcodes.Clear();
                    }
                    this.bar.pbCheckOrders = true;
                    this.bar.isStartScan = false;
                    this.bar.pxlOrders = pxlOrders;

                    this.bar.Show(false);
                    return;
                }
            }
            else
            {
                // Without a preference row the choice rests on the device alone, with the same
                // Xcover3 and frmBarcode setup as the branch above.
                if (CAppInfo.IsXcover3())
                {
                    this.barFocus = (frmBarcodeFocus)CreateForm(typeof(frmBarcodeFocus));
                    if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                    {
                        if (CConfig.pCurrent.piSingleBarcodeScan == 1)
                        {
                            this.barFocus.BarcodeReadingFinish = this.BarcodeReadingFinishPickupSheet;
                        }
                        else
                        {
                            this.barFocus.BarcodeReadingFinish = this.BarcodeReadingFinishStueckgut;
                        }
                    }
                    else
                    {
                        this.barFocus.BarcodeReadingFinish = this.BarcodeReadingFinishStueckgut;
                    }

                    this.barFocus.pbCheckOrders = true;
                    using (CSQL.LockDb())
                    {
                        pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Deleted).ToList();
                    }
                    this.barFocus.pbCheckOrders = true;
                    this.barFocus.isStartScan = false;
                    this.barFocus.pxlOrders = pxlOrders;

                    this.barFocus.Show(false);
                    return;
                }

                this.bar = (frmBarcode)CreateForm(typeof(frmBarcode));
                if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                {
                    if (CConfig.pCurrent.piSingleBarcodeScan == 1)
                    {
                        this.bar.BarcodeReadingFinish = this.BarcodeReadingFinishPickupSheet;
                    }
                    else
                    {
                        this.bar.BarcodeReadingFinish = this.BarcodeReadingFinishStueckgut;
                    }
                }
                else
                {
                    this.bar.BarcodeReadingFinish = this.BarcodeReadingFinishStueckgut;
                }

                this.bar.pbCheckOrders = true;
                using (CSQL.LockDb())
                {
                    pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Deleted).ToList();
                }
                this.bar.pbCheckOrders = true;
                this.bar.isStartScan = false;
                this.bar.pxlOrders = pxlOrders;

                this.bar.Show(false);
                return;
            }
        }

        /// <summary>
        /// Handles a finished scan of one or more barcodes. It closes the open scanner, shows a
        /// result form when at least one barcode came back, and then marks imported orders as read.
        /// </summary>
        public void BarcodeReadingFinishStueckgut(List<CBarcode> barcodes)
        {
            // A call within 1000 ms of the last accepted one is dropped entirely, including
            // UpdateImportedOrders. For example, calls at 5000 and 5400 ms of elapsed realtime
            // accept only the first. mLastClickTime is separate from the timestamp used by the
            // menu buttons.
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
            {
                return;
            }
            mLastClickTime = SystemClock.ElapsedRealtime();

            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Barcode reader finish"));
            // isLaunched goes back to false only in the FormClosed handlers added below. While it
            // is true, a second call skips closing and showing forms but still runs
            // UpdateImportedOrders.
            if (!isLaunched)
            {
                isLaunched = true;
                // The CipherLab scanner that CallCipherLabScanner opened is closed like the others.
                if (Application.peManufacturer == Application.EManufacturer.CipherLab && clBar != null)
                {
                    clBar.FormClosed += (sender, e) =>
                    {
                        isLaunched = false;
                    };
                    clBar.Close(true);
                }
                // The close path repeats CallScanner's tests on pref, the ZXing engine and
                // IsXcover3, so the form closed is the one that was opened. Inside the ZXing
                // branch a null barZXing falls back to closing bar.
                if (pref != null)
                {
                    if (pref.peBarcodeEngine == CConfigPreference.EBarcodeEngine.ZXing)
                    {
                        if (barZXing != null)
                        {
                            // Each handler subscribed here clears isLaunched once its form has
                            // closed, which lets the next scan result be shown.
                            barZXing.FormClosed += (sender, e) =>
                            {
                                isLaunched = false;
                            };
                            barZXing.Close(true);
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

                    }
                    else
                    {
                        if (CAppInfo.IsXcover3())
                        {
                            if (barFocus != null)
                            {
                                barFocus.FormClosed += (sender, e) =>
                                {
                                    isLaunched = false;
                                };
                                barFocus.Close(true);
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
                    }
                }
                else
                {
                    if (CAppInfo.IsXcover3())
                    {
                        if (barFocus != null)
                        {
                            barFocus.FormClosed += (sender, e) =>
                            {
                                isLaunched = false;
                            };
                            barFocus.Close(true);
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
                }

                // Barcodes are joined with ":" and the trailing separator is dropped: for "A" and
                // "B" the loop gives "A:B:" and Remove gives "A:B". An empty list skips this
                // block, so no result form opens.
                String barcodeList = "";
                if (barcodes.Count > 0)
                {
                    foreach (var barcode in barcodes)
                    {
                        barcodeList += barcode.psBarcode + ":";

                    }
                    barcodeList = barcodeList.Remove(barcodeList.Length - 1);
                    // The short result view is used only when the multi-setting MelleraSpecialView
                    // is exactly "1". Any other value, or a missing key, gives the full
                    // frmScanResult.
                    if (genSettings.pdxlMultiSetting.ContainsKey("MelleraSpecialView") && genSettings.pdxlMultiSetting.TryGetValue("MelleraSpecialView") == "1")
                    {
                        // For each loading status whose status code equals pi4PackageUnitStatusOk,
                        // this collects the barcode of its package unit. The related pPU is read
                        // while the database lock is still held.
                        List<CLoadingStatus> pxlLoadingStatus = null;
                        List<string> problemPUBarcodes = new List<string>();
                        using (CSQL.LockDb())
                        {
                            pxlLoadingStatus = CSQL.pDBLocked.Table<CLoadingStatus>().Where(l => l.ps4StatusCode == CStatusCode.pi4PackageUnitStatusOk).ToList();
                            if (pxlLoadingStatus != null)
                            {
                                foreach (CLoadingStatus status in pxlLoadingStatus)
                                {
                                    problemPUBarcodes.Add(status.pPU.psBarcode);
                                }
                            }

                        }
                        // The short view gets the CBarcode list, these package unit barcodes and
                        // the order list that CallScanner loaded. The full view gets the joined
                        // string and the list. Either way SubformClosed runs when the result form
                        // closes.
                        frmScanResultShort ft = frmScanResultShort.ShowScannedBarcodesForm(this, barcodes, problemPUBarcodes, pxlOrders);
                        ft.FormClosed += SubformClosed;
                    }
                    else
                    {
                        frmScanResult ft = frmScanResult.ShowScannedBarcodesForm(this, barcodeList, barcodes);
                        ft.FormClosed += SubformClosed;
                    }

                }
            }
            // This runs on every call that passes the 1000 ms check, whether or not a result form
            // was shown.
            UpdateImportedOrders();
        }

        /// <summary>
        /// Marks a set of orders as read and refreshes the order badge. With manual tours allowed
        /// it picks orders whose badge state is Cancelled and that are not Deleted. Otherwise it
        /// picks orders with badge state New, whatever their record state. Every selected order
        /// gets badge state Read, the list is written back in one locked UpdateAll call, and
        /// UpdateOrderBadge then redraws the badge.
        /// </summary>
        private void UpdateImportedOrders()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Update imported orders"));
            List<COrder> pxlOrder = null;
            if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
            {
                using (CSQL.LockDb())
                {
                    pxlOrder = CSQL.pDBLocked.Table<COrder>().Where(o => (int)o.peOrderBadgeState == (int)COrder.EOrderBadgeState.Cancelled && (int)o.peRecordState != (int)COrder.ERecordState.Deleted).ToList();
                }
            }
            else
            {
                using (CSQL.LockDb())
                {
                    pxlOrder = CSQL.pDBLocked.Table<COrder>().Where(o => (int)o.peOrderBadgeState == (int)COrder.EOrderBadgeState.New).ToList();
                }
            }
            if (pxlOrder != null)
            {
                foreach (COrder order in pxlOrder)
                {
                    order.peOrderBadgeState = COrder.EOrderBadgeState.Read;
                }

                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.UpdateAll(pxlOrder, true);
                }
            }
            this.UpdateOrderBadge();
        }

        /// <summary>
        /// Handles a single scan in pickup-sheet mode. Only the first barcode is looked up, and
        /// the scanner form that CallScanner opened is closed.
        /// </summary>
        public void BarcodeReadingFinishPickupSheet(List<CBarcode> barcodes)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Barcode reader finish"));
            // Closes the scanner by testing in the same order CallScanner used to choose it, but
            // each branch also needs its field to be non-null, so a null barZXing moves on to the
            // Xcover3 and bar checks. Unlike the Stueckgut handler there is no 1000 ms check and
            // no isLaunched guard here.
            if (pref != null && pref.peBarcodeEngine == CConfigPreference.EBarcodeEngine.ZXing && barZXing != null)
            {
                barZXing.Close(true);
            }
            else if (CAppInfo.IsXcover3() && barFocus != null)
            {
                barFocus.Close(true);
            }
            else if (bar != null)
            {
                bar.Close(true);
            }
            // FirstOrDefault on an empty list gives null, so an empty list shows nothing.
            CBarcode firstBarcode = barcodes.FirstOrDefault();
            if (firstBarcode == null)
            {
                return;
            }
            String barcode = firstBarcode.psBarcode;
            CPackageUnit pu = null;
            using (CSQL.LockDb())
            {
                // The lookup needs an exact barcode match, and the first matching package unit is
                // used if several share a barcode. When none matches, the scanner is already
                // closed and nothing else is shown.
                pu = CSQL.pDBLocked.Table<CPackageUnit>().Where(pa => pa.psBarcode == barcode).FirstOrDefault();
            }
            if (pu != null)
            {
                CPosition pos = pu.pPosition;
                COrder o = pu.pPosition.pOrder;
                // The order is kept in the field pOrder because scanForm_FormClosed reads it after
                // the details form closes.
                pOrder = o;

                frmScanDetails_PUS scanForm = (frmScanDetails_PUS)CreateForm(typeof(frmScanDetails_PUS));
                scanForm.pOrder = o;
                scanForm.pPosition = pos;
                scanForm.FormClosed += scanForm_FormClosed;
                scanForm.Show(false);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Show scan ui for pickup sheet"));
            }
        }

        /// <summary>
        /// Runs after the pickup-sheet details form closes and opens order detail for pOrder.
        /// Closing that detail form also closes this main menu form. When pOrder is null, the
        /// detail form's order list is not set here.
        /// </summary>
        private void scanForm_FormClosed(object sender, EventArgs e)
        {
            var lobj = CreateFormAndHandleHeader(typeof(frmOrderDetail)) as frmOrderDetail;
            if(pOrder != null)
            {
                lobj.pxlOrder = new List<COrder>();
                lobj.pxlOrder.Add(pOrder);
            }
            lobj.FormClosed += delegate (object a, EventArgs b)
            {
                this.Close(false);
            };
            lobj.Show(false);
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Scan UI closed"));
        }


        #endregion overlay events

        #region events

        #region buttons
        /// <summary>
        /// All three menu buttons share mLastButtonMenuClickTime. A press of any one of them within
        /// 1000 ms of an accepted press of another is ignored.
        /// </summary>
        private void btnMessages_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();

            frmMessages ft = (frmMessages)CreateForm(typeof(frmMessages));
            ft.FormClosed += SubformClosed;
            ft.BackAction = ft.SaveAndBack;
            ft.Show(false);
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Enter message view"));
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();

            // frmInfo gets no FormClosed handler, so nothing on this form is refreshed when it
            // closes.
            frmInfo info = (frmInfo)CreateForm(typeof(frmInfo));
            info.Show(false);
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Enter info view"));
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();

            // For the OBVOVIO customer setting, the settings view opens only after the stored
            // SettingPassword is entered correctly.
            if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
            {
                // If the key is missing or its value is empty, control falls through to the return
                // below, and the settings view does not open at all for this customer setting.
                if (genSettings.pdxlMultiSetting.ContainsKey("SettingPassword"))
                {
                    if(!String.IsNullOrEmpty(genSettings.pdxlMultiSetting.TryGetValue ("SettingPassword")))
                    {
                        String pwSetting = genSettings.pdxlMultiSetting.TryGetValue("SettingPassword");

                        AlertBoxWithPasswordTextInput(
                            GetRes("SettingPassword"),
                            GetRes("SettingPasswordInput"),
                            PIAlertBoxBase.EAlertBoxButtons.OKCancel,
                            PIAlertBoxBase.EDialogIcons.Info,
                            delegate (AlertBoxBaseEventArgs args)
                            {
                                if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.OK)
                                {
                                    // String.Equals is an exact, case-sensitive comparison with
                                    // the text typed into the dialog. The local pref here is the
                                    // settings form and hides the CConfigPreference field pref
                                    // without changing it.
                                    if (pwSetting.Equals(PIAlertBoxWithPasswordTextInput.m_cInstance.GetTextInput()))
                                    {
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Password fro settings match"));
                                        frmUserPreferences pref = (frmUserPreferences)CreateForm(typeof(frmUserPreferences));
                                        pref.FormClosed += config_FormClosed;
                                        pref.Show(false);
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Enter configuration view"));

                                    }
                                    else
                                    {
                                        PasswordIsWrong();
                                    }
                                }
                                // The password dialog is closed after either button, once the
                                // settings form or the error alert has been opened.
                                PIAlertBoxWithPasswordTextInput.m_cInstance.Close();
                            }
                        );
                    }
                }
                return;
            }

            // For every other customer setting the settings view opens without a password.
            frmUserPreferences pr = (frmUserPreferences)CreateForm(typeof(frmUserPreferences));
            pr.FormClosed += config_FormClosed;
            pr.Show(false);
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Enter configuration view"));


        }

        /// <summary>
        /// Shows an error alert whose OK button only closes it. To retry, the user must press the
        /// settings button again, and the 1000 ms click check applies to that press.
        /// </summary>
        private void PasswordIsWrong()
        {
            StandardAlertBox(GetRes("SettingPassword"),
                                GetRes("SettingPasswordNotOk"),
                                PIAlertBox.EAlertBoxButtons.OK,
                                PIAlertBox.EDialogIcons.Error,
                                delegate (AlertBoxEventArgs args)
                                   {
                                       PIAlertBox.Close();
                               }, -1);
        }

        /// <summary>
        /// When the settings view closes, the loading scan badge is refreshed only if the current
        /// driver's general settings allow manual tours. Otherwise nothing happens.
        /// </summary>
        private void config_FormClosed(object sender, EventArgs e)
        {
            if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
            {
                this.UpdateOrderLoadingScanBadge();
            }
        }

        #endregion buttons

        #endregion events
    }
}
