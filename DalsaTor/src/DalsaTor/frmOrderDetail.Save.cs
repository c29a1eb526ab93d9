/*
 * Runs the order detail form's save button and the callbacks of the sub-forms it opens. A save tap
 * is debounced, checked for a missing damage picture, and then, depending on the application mode,
 * driver settings, the selected status and the scan state of the package units, it either saves
 * through SaveAndClose, shows a warning, or moves on to the status picture form, the package items
 * screen or the third message tab page. Scan detail forms opened from here report back through
 * scanForm_FormClosed, which reloads every order in pxlOrder and then rebuilds the position list
 * and the status combo box. The status picture form reports back through
 * CloseShipStatusPreviewView, which resumes the same navigation.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Speech;
using Android.Views;
using Android.Widget;

using SQLite;
using Fennenix.Mobil.BaseLib;
using GUILayer;

using DatabaseLib;
using static Fennenix.Mobil.BaseLib.Logging;

namespace DalsaTor
{
    public partial class frmOrderDetail : FormWithHeader
    {
        #region Handle Opened sub views

        /// <summary>
        /// Every order in pxlOrder is refreshed first and the position list is rebuilt afterwards,
        /// so the list is filled from reloaded data and not from the state held before the sub-form
        /// ran.
        /// </summary>
        private void form_FormClosed(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage(LogLevel.kVerbose, "Scan result UI is closed"));

            foreach (var order in this.pxlOrder)
            {
                order.Refresh();
            }

            FillPositionList();
        }

        /// <summary>
        /// Opens the scan details form for a single package unit, but only when the unit, its
        /// position and that position's order all exist. If any link is null, nothing is opened and
        /// only the verbose log line is written.
        /// </summary>
        private void OpenScanFormDetailsSG(CPackageUnit PackageUnit, bool fromScannedPosition)
        {
            Logging.AddMessage(new LogMessage(LogLevel.kVerbose, "Show scan UI details"));

            if (PackageUnit != null && PackageUnit.pPosition != null && PackageUnit.pPosition.pOrder != null)
            {
                var scanForm = (frmScanDetails_SG)this.CreateFormAndHandleHeader(typeof(frmScanDetails_SG));

                scanForm.pOrder = PackageUnit.pPosition.pOrder;
                // Records the order as the application's last selected order before the form is
                // shown.
                Application.pLastSelectedOrder = PackageUnit.pPosition.pOrder;
                // The scan form's back action is SaveAndBack, so leaving that form by going back
                // also saves its changes.
                scanForm.BackAction = scanForm.SaveAndBack;

                scanForm.pPackageUnit = PackageUnit;

                // The close handler is attached before Show, so the reload in scanForm_FormClosed
                // also runs when the form closes right away.
                scanForm.FormClosed += this.scanForm_FormClosed;
                scanForm.Show();
            }
        }

        /// <summary>
        /// Opens the scan details form for a whole position. Unlike the package unit variant there
        /// is no null guard, so Position and its order are read directly and Position must not be
        /// null.
        /// </summary>
        private void OpenScanFormDetailsPUS(CPosition Position, bool fromScannedPosition)
        {
            Logging.AddMessage(new LogMessage(LogLevel.kVerbose, "Show scan UI details"));

            var scanForm = (frmScanDetails_PUS)this.CreateFormAndHandleHeader(typeof(frmScanDetails_PUS));

            scanForm.pOrder = Position.pOrder;
            Application.pLastSelectedOrder = Position.pOrder;

            scanForm.pPosition = Position;
            scanForm.FormClosed += this.scanForm_FormClosed;
            scanForm.Show();
        }

        /// <summary>
        /// Shared close handler for both scan detail forms. It clears isCMBStateSelect before the
        /// status combo box is refilled below.
        /// </summary>
        private void scanForm_FormClosed(object sender, EventArgs e)
        {
            isCMBStateSelect = false;
            Logging.AddMessage(new LogMessage(LogLevel.kVerbose, "Scan details UI is closed"));

            // Force reload completly because some state and notes may changed.
            foreach (var order in this.pxlOrder)
            {
                // Each order is reloaded from its source because the scan form may have changed
                // statuses or notes. Without this, FillPositionList and FillStatusCmbNew would
                // work on stale objects.
                order.Refresh();
            }

            this.FillPositionList();
            // Refilled after the orders and the position list have been reloaded, so its choices
            // reflect the updated status.
            this.FillStatusCmbNew();
        }

        #endregion

        /// <summary>
        /// Gets if at least one DamageStatus is set(and to be shown) in the order but no picture is made yet.
        /// If so a corresponding warning is shown.
        /// </summary>
        /// <returns>Returns true if a DamageStatus is set but no picture is made yet</returns>
        private bool CheckForDamageStatus()
        {
            // The check runs only when the damage pattern setting is exactly 1 and orders are
            // loaded. In every other case it returns false and the save goes ahead.
            Logging.AddMessage(new LogMessage(LogLevel.kVerbose, "Checking for damage status"));

            bool ret = false;

            if (CConfig.pCurrent.piChkDamagePattern == 1 && this.pxlOrder != null)
            {
                foreach (var xlOrder in this.pxlOrder)
                {
                    foreach (var xlPackageUnit in xlOrder.pxlPackageUnits)
                    {
                        // Only package units without a picture GUID (null or empty) are checked. A
                        // unit that already has a picture can never trigger the warning.
                        if (xlPackageUnit.psPictureGuid == null || xlPackageUnit.psPictureGuid == "")
                        {
                            CDamageCode xlDamageCode = null;
                            // The damage code table is read under the database lock, once for each
                            // picture-less unit. Only the first row's pilDmgStatus list is used.
                            using (CSQL.LockDb())
                            {
                                xlDamageCode = CSQL.pDBLocked.Table<CDamageCode>().FirstOrDefault();
                            }

                            // When there is no damage code row, an empty list is used, so no
                            // status can match and the method returns false.
                            List<string> mpilDamageStatusCodes = xlDamageCode?.pilDmgStatus ?? new List<string>();
                            // Only the unit's latest status counts. For example, a unit whose last
                            // status code is in the damage list and that has no picture makes the
                            // method return true. The Count check keeps LastOrDefault from
                            // yielding null here.
                            if (xlPackageUnit.pxlStatus.Count() > 0 &&
                                mpilDamageStatusCodes.Contains(xlPackageUnit.pxlStatus.LastOrDefault().ps4StatusCode))
                            {
                                // The loops continue after a match. Further units cannot change
                                // the result, because it is never reset to false.
                                ret = true;
                            }
                        }
                    }
                }
            }

            return ret;
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Taps closer than 2000 ms to the last accepted tap are ignored. For example, with an
            // accepted tap at 10000 ms, a tap at 11500 ms returns here and one at 12100 ms is
            // handled. SystemClock.ElapsedRealtime is monotonic, so changes to the wall clock do
            // not affect the check.
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 2000)
            {
                return;
            }

            // Updated only for accepted taps, so ignored taps do not extend the 2000 ms window.
            mLastClickTime = SystemClock.ElapsedRealtime();

            // Cached driver general settings. The last branch reads pbShowFreightTools from this
            // copy, while the other branches fetch the current driver again.
            var genSettigns = CDriver.GetCurrentDriver().pGeneralSettings;

            Logging.AddMessage(new LogMessage(LogLevel.kVerbose, "Save changes in detail view"));

// Save changes
            GUILayer.PIButton bP = (GUILayer.PIButton)sender;

            // The whole save flow runs only when no picture-less unit carries a damage status.
            // Otherwise the damage picture warning below is shown and nothing is saved.
            if (!this.CheckForDamageStatus())
            {
// Save status
                if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.Stueckgut)
                {
                    // With the NoSignature multi-setting equal to "1" in Stueckgut mode, all scan,
                    // status, comment and signature checks are skipped and the form saves
                    // directly.
                    if (genSettigns.pdxlMultiSetting.ContainsKey("NoSignature") && Extensions.TryGetValue(generalSetting.pdxlMultiSetting, "NoSignature") == "1")
                    {
                        if (DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.ContainsKey("MelleraSpecialView") &&
                            Extensions.TryGetValue(DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting, "MelleraSpecialView") == "1")
                        {
                            // With the special-view setting enabled, the save is handed to
                            // PIWaitingBox.Show as a thread. That thread only posts SaveAndClose
                            // back to the UI thread through RunOnUiThread, because view work must
                            // run there.
                            PIWaitingBox.Show(this, new Thread(() =>
                            {
                                RunOnUiThread(() =>
                                {
                                    SaveAndClose(cmbSignature.GetBoxLabel());
                                });
                            }));
                        }
                        else
                        {
                            SaveAndClose(cmbSignature.GetBoxLabel());
                        }
                    }
                    else
                    {
                        // True as soon as any package unit has no status at all or has the
                        // not-scanned code as its latest status. The search stops at the first
                        // such unit, and an empty unit list leaves it false.
                        bool FoundMissingScan = false;
                        foreach (CPackageUnit packageUnit in this.pAllPackageUnits)
                        {
                            if (packageUnit.pbStatusExists)
                            {
                                if (packageUnit.pxlStatus.Last().ps4StatusCode != CStatusCode.pi4PackageUnitStatusNotScanned) continue;
                                FoundMissingScan = true;
                                break;
                            }
                            else
                            {
                                FoundMissingScan = true;
                                break;
                            }
                        }

                        // For this customer setting the status checks take priority when the
                        // selected status is one flagged with the "NoP" special meaning. Otherwise
                        // missing scans are handled first and the status checks follow.
                        if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
                        {
                            // Matches the combo box value against the status codes of every
                            // shipment status whose special meanings contain "NoP". For example,
                            // selecting such a code runs the validation chain below even if scans
                            // are missing.
                            if (CStatusCode.pdicShipmentStatusCodes.Where(s => s.Value.pxlSpecialMeaning.Contains("NoP")).ToList().Any(sa => sa.Value.ps4StatusCode == this.cmbStateNew.pSelectedValue))
                            {
                                // A status of none or "0" counts as no selection and blocks the
                                // save with a warning.
                                if (this.cmbStateNew.pbNoneSelected || this.cmbStateNew.pSelectedValue == "0")
                                {
                                    ShowWarning(GetRes("OrderDetail_Error"), GetRes("OrderDetail_StatusMustSelect"));
                                }
                                else if (CStatusCode.pdicShipmentStatusCodes[this.cmbStateNew.pSelectedValue].peCommentField == CStatusCode.ECommentField.Mandatory && this.txtComment.pText == "")
                                {
                                    ShowWarning(GetRes("OrderDetail_Error"), GetRes("OrderDetail_CommentMandatory"));
                                }
                                else if (!this.m_bSignatureRecorded)
                                {
                                    // FirstOrDefault on the dictionary returns a default pair
                                    // whose Value is null when no status carries the
                                    // "StatusPicture" meaning, so xlStatusCode is null in that
                                    // case.
                                    var xlStatusCode = CStatusCode.pdicShipmentStatusCodes.Where(s => s.Value.pxlSpecialMeaning.Contains("StatusPicture")).FirstOrDefault().Value;

                                    if (xlStatusCode != null)
                                    {
                                        // With several orders, the picture screen opens if any
                                        // order already has the picture status in its history.
                                        // With one order, it opens only when that status is the
                                        // one selected in the combo box.
                                        if (pxlOrder.Count > 1)
                                        {
                                            if (pxlOrder.Any(o => o.pxlStatus.Any(s => s.ps4StatusCode == xlStatusCode.ps4StatusCode)))
                                            {
                                                this.ShowStatusPictureScreen();
                                            }
                                            else if (DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings.pbShowFreightTools)
                                            {
                                                this.ShowPackageItemsScreen();
                                            }
                                            else
                                            {
                                                this.InitTabMessagePageThree();
                                            }
                                        }
                                        else if (this.cmbStateNew.pSelectedValue == xlStatusCode.ps4StatusCode)
                                        {
                                            this.ShowStatusPictureScreen();
                                        }
                                        else if (DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings.pbShowFreightTools)
                                        {
                                            this.ShowPackageItemsScreen();
                                        }
                                        else
                                        {
                                            this.InitTabMessagePageThree();
                                        }
                                    }
                                    else
                                    {
                                        // No status picture code is configured. A selected status
                                        // flagged "NoSig" or "NoSign" saves right away; any other
                                        // status goes on to collect freight items or the signature
                                        // page.
                                        var shouldGoToSaveAndClose = false;

                                        if (this.cmbStateNew.pSelectedValue != "-1")
                                        {
                                            // First requires the selected value to be a key. The
                                            // "-1" guard above keeps the lookup from running for
                                            // that value.
                                            var res = CStatusCode.pdicShipmentStatusCodes.Where(p => p.Key == this.cmbStateNew.pSelectedValue).First();
                                            if (res.Value.pxlSpecialMeaning.Contains("NoSig") || res.Value.pxlSpecialMeaning.Contains("NoSign"))
                                            {
                                                shouldGoToSaveAndClose = true;
                                            }
                                        }

                                        if (shouldGoToSaveAndClose)
                                        {
                                            this.SaveAndClose(cmbSignature.GetBoxLabel());
                                        }
                                        else if (DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings.pbShowFreightTools)
                                        {
                                            this.ShowPackageItemsScreen();
                                        }
                                        else
                                        {
                                            this.InitTabMessagePageThree();
                                        }
                                    }
                                }
                                else
                                {
                                    SaveAndClose(this.cmbSignature.GetBoxLabel());
                                }
                            }
                            else if (FoundMissingScan)
                            {
                                // When the setting to show a shipment status comment is on,
                                // missing scans are handled by the message for missing package
                                // status, and no screen change happens here.
                                if (setting.pbShowShpStatusComment)
                                {
                                    this.ShowMessageForMissingPackageStatus();
                                }
                                else
                                {
                                    bool shouldShowPackageItemsScreen = true;

                                    // The single order's latest status decides the path. If that
                                    // status is flagged "NoSign" or "NoSig", the form saves
                                    // directly instead of showing the package items or signature
                                    // page.
                                    if (pSingleOrder.pxlStatus != null && pSingleOrder.pxlStatus.Count > 0)
                                    {
                                        var stat = pSingleOrder.pxlStatus.Last();
                                        // First requires the order's latest status code to exist
                                        // in the shipment status dictionary.
                                        var res = CStatusCode.pdicShipmentStatusCodes.Where(p => p.Key == stat.ps4StatusCode).First();
                                        if (res.Value.pxlSpecialMeaning.Contains("NoSign") || res.Value.pxlSpecialMeaning.Contains("NoSig"))
                                        {
                                            shouldShowPackageItemsScreen = false;
                                        }
                                    }

                                    if (shouldShowPackageItemsScreen)
                                    {
                                        if (DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings.pbShowFreightTools)
                                        {
                                            this.ShowPackageItemsScreen();
                                        }
                                        else
                                        {
                                            InitTabMessagePageThree();
                                        }
                                    }
                                    else
                                    {
                                        SaveAndClose(this.cmbSignature.GetBoxLabel());
                                    }
                                }
                            }

                            else if (this.cmbStateNew.pbNoneSelected || this.cmbStateNew.pSelectedValue == "0")
                            {
                                // Reached only when every package unit has a scanned latest status
                                // and the selected status is not a "NoP" one. The same status,
                                // comment and signature rules as above apply.
                                ShowWarning(GetRes("OrderDetail_Error"), GetRes("OrderDetail_StatusMustSelect"));
                            }
                            else if (CStatusCode.pdicShipmentStatusCodes[this.cmbStateNew.pSelectedValue].peCommentField == CStatusCode.ECommentField.Mandatory && this.txtComment.pText == "")
                            {
                                ShowWarning(GetRes("OrderDetail_Error"), GetRes("OrderDetail_CommentMandatory"));
                            }
                            else if (!this.m_bSignatureRecorded)
                            {
                                // Same status picture lookup as above. A null Value means no
                                // status carries the "StatusPicture" meaning.
                                var xlStatusCode = CStatusCode.pdicShipmentStatusCodes.Where(s => s.Value.pxlSpecialMeaning.Contains("StatusPicture")).FirstOrDefault().Value;

                                if (xlStatusCode != null)
                                {
                                    if (pxlOrder.Count > 1)
                                    {
                                        if (pxlOrder.Any(o => o.pxlStatus.Any(s => s.ps4StatusCode == xlStatusCode.ps4StatusCode)))
                                        {
                                            this.ShowStatusPictureScreen();
                                        }
                                        else if (DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings.pbShowFreightTools)
                                        {
                                            this.ShowPackageItemsScreen();
                                        }
                                        else
                                        {
                                            this.InitTabMessagePageThree();
                                        }
                                    }
                                    else if (this.cmbStateNew.pSelectedValue == xlStatusCode.ps4StatusCode)
                                    {
                                        this.ShowStatusPictureScreen();
                                    }
                                    else if (DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings.pbShowFreightTools)
                                    {
                                        this.ShowPackageItemsScreen();
                                    }
                                    else
                                    {
                                        this.InitTabMessagePageThree();
                                    }
                                }
                                else
                                {
                                    // Same shortcut as above: a "NoSig" or "NoSign" status saves
                                    // without the freight or signature screens.
                                    var shouldGoToSaveAndClose = false;

                                    if (this.cmbStateNew.pSelectedValue != "-1")
                                    {
                                        var res = CStatusCode.pdicShipmentStatusCodes.Where(p => p.Key == this.cmbStateNew.pSelectedValue).First();
                                        if (res.Value.pxlSpecialMeaning.Contains("NoSig") || res.Value.pxlSpecialMeaning.Contains("NoSign"))
                                        {
                                            shouldGoToSaveAndClose = true;
                                        }
                                    }

                                    if (shouldGoToSaveAndClose)
                                    {
                                        this.SaveAndClose(cmbSignature.GetBoxLabel());
                                    }
                                    else if (DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings.pbShowFreightTools)
                                    {
                                        this.ShowPackageItemsScreen();
                                    }
                                    else
                                    {
                                        this.InitTabMessagePageThree();
                                    }
                                }
                            }
                            else
                            {
                                SaveAndClose(this.cmbSignature.GetBoxLabel());
                            }
                        }
                        else
                        {
                            // For all other customer settings, missing scans are always handled
                            // before the status is validated, regardless of the selected status.
                            if (FoundMissingScan)
                            {
                                if (setting.pbShowShpStatusComment)
                                {
                                    this.ShowMessageForMissingPackageStatus();
                                }
                                else
                                {
                                    bool shouldShowPackageItemsScreen = true;

                                    // Only the latest status of the single order is checked for
                                    // the "NoSign" or "NoSig" shortcut.
                                    if (pSingleOrder.pxlStatus != null && pSingleOrder.pxlStatus.Count > 0)
                                    {
                                        var stat = pSingleOrder.pxlStatus.Last();
                                        var res = CStatusCode.pdicShipmentStatusCodes.Where(p => p.Key == stat.ps4StatusCode).First();
                                        if (res.Value.pxlSpecialMeaning.Contains("NoSign") || res.Value.pxlSpecialMeaning.Contains("NoSig"))
                                        {
                                            shouldShowPackageItemsScreen = false;
                                        }
                                    }

                                    if (shouldShowPackageItemsScreen)
                                    {
                                        if (DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings.pbShowFreightTools)
                                        {
                                            this.ShowPackageItemsScreen();
                                        }
                                        else
                                        {
                                            InitTabMessagePageThree();
                                        }
                                    }
                                    else
                                    {
                                        SaveAndClose(this.cmbSignature.GetBoxLabel());
                                    }
                                }
                            }

                            else if (this.cmbStateNew.pbNoneSelected || this.cmbStateNew.pSelectedValue == "0")
                            {
                                ShowWarning(GetRes("OrderDetail_Error"), GetRes("OrderDetail_StatusMustSelect"));
                            }
                            else if (CStatusCode.pdicShipmentStatusCodes[this.cmbStateNew.pSelectedValue].peCommentField == CStatusCode.ECommentField.Mandatory && this.txtComment.pText == "")
                            {
                                ShowWarning(GetRes("OrderDetail_Error"), GetRes("OrderDetail_CommentMandatory"));
                            }
                            else if (!this.m_bSignatureRecorded)
                            {
                                // Same status picture lookup as the other branches, but the
                                // freight tools flag below comes from the cached settings.
                                var xlStatusCode = CStatusCode.pdicShipmentStatusCodes.Where(s => s.Value.pxlSpecialMeaning.Contains("StatusPicture")).FirstOrDefault().Value;

                                if (xlStatusCode != null)
                                {
                                    // Several orders open the picture screen when any of them
                                    // already has the picture status. A single order opens it only
                                    // when that status is selected.
                                    if (pxlOrder.Count > 1)
                                    {
                                        if (pxlOrder.Any(o => o.pxlStatus.Any(s => s.ps4StatusCode == xlStatusCode.ps4StatusCode)))
                                        {
                                            this.ShowStatusPictureScreen();
                                        }
                                        else if (genSettigns.pbShowFreightTools)
                                        {
                                            this.ShowPackageItemsScreen();
                                        }
                                        else
                                        {
                                            this.InitTabMessagePageThree();
                                        }
                                    }
                                    else if (this.cmbStateNew.pSelectedValue == xlStatusCode.ps4StatusCode)
                                    {
                                        this.ShowStatusPictureScreen();
                                    }
                                    else if (genSettigns.pbShowFreightTools)
                                    {
                                        this.ShowPackageItemsScreen();
                                    }
                                    else
                                    {
                                        this.InitTabMessagePageThree();
                                    }
                                }
                                else
                                {
                                    // With no status picture code configured, a selected "NoSig"
                                    // or "NoSign" status saves at once, and any other status leads
                                    // on to the freight or signature screens.
                                    var shouldGoToSaveAndClose = false;

                                    if (this.cmbStateNew.pSelectedValue != "-1")
                                    {
                                        var res = CStatusCode.pdicShipmentStatusCodes.Where(p => p.Key == this.cmbStateNew.pSelectedValue).First();
                                        if (res.Value.pxlSpecialMeaning.Contains("NoSig") || res.Value.pxlSpecialMeaning.Contains("NoSign"))
                                        {
                                            shouldGoToSaveAndClose = true;
                                        }
                                    }

                                    if (shouldGoToSaveAndClose)
                                    {
                                        this.SaveAndClose(cmbSignature.GetBoxLabel());
                                    }
                                    else if (genSettigns.pbShowFreightTools)
                                    {
                                        this.ShowPackageItemsScreen();
                                    }
                                    else
                                    {
                                        this.InitTabMessagePageThree();
                                    }
                                }
                            }
                            else
                            {
                                SaveAndClose(this.cmbSignature.GetBoxLabel());
                            }
                        }
                    }
                }
                else
                {
                    // In every mode other than Stueckgut, only two things are checked: a recorded
                    // signature saves at once, and otherwise the positions are searched for an
                    // adjustment.
                    if (this.m_bSignatureRecorded)
                    {
                        SaveAndClose(this.cmbSignature.GetBoxLabel());
                    }
                    else
                    {
                        bool bPaletteFound = false;
                        // Walks every item of the position list adapter and stops at the first
                        // position marked as an adjustment.
                        for (int i = 0; i < this.lstPositions.pAdapter.Count; i++)
                        {
                            CPosition posPosition = ((frmOrderDetail.CPositionListViewItem)this.lstPositions.Get(i)).pPosition;
                            if (posPosition.pbIsAdjustment)
                            {
                                // An adjustment position switches the message tab to page index 1
                                // and skips the save, so that page is handled first.
                                this.tabMessage.pi4ActivePage = 1;
                                bPaletteFound = true;
                                break;
                            }
                        }

                        // With no adjustment position and no signature, the form saves directly.
                        if (!bPaletteFound)
                        {
                            this.SaveAndClose(this.cmbSignature.GetBoxLabel());
                        }
                    }
                }
            }
            else
            {
                Logging.AddMessage(new LogMessage(LogLevel.kVerbose, "Damage image is missing"));
                // Shown when a package unit carries a damage status but has no picture yet.
                // Nothing is saved.
                this.StandardAlertBox(GetRes("PicturePreview_DamagePicture"), GetRes("PicturePreview_DamagePictureText"),
                    PIAlertBox.EAlertBoxButtons.kOK, PIAlertBox.EDialogIcons.kWarning);
            }
            // Runs after every branch, including warnings and ignored paths, so the save button is
            // enabled again afterwards. The cast above requires the sender to be a PIButton.
            bP.pbEnabled = true;
        }

        /// <summary>
        /// Checks whether the current task status forces the driver to correct it
        /// </summary>
        private void CheckPropagationRule()
        {
            // Holds the reason typed in the text input box.
            string sReason = "";
            List<CStatusCodeRule> liPropagate;
            using (CSQL.LockDb())
            {
                // Loads every status code rule flagged as a shipment status propagation rule.
                // ToList runs inside the lock, so the query is finished before the lock is
                // released.
                liPropagate = CSQL.pDBLocked.Table<CStatusCodeRule>().Where(Code => Code.pbIsShpStatusPropagationRule).ToList();
            }

            // With no propagation rules nothing is shown. Otherwise the driver is asked for a
            // correction reason in a text input box.
            if (liPropagate != null && liPropagate.Count > 0)
            {
                Logging.AddMessage(new LogMessage(LogLevel.kVerbose, "Start message box"));
                this.AlertBoxWithTextInput(GetRes("OrderDetail_CorrectRuleTitle"), GetRes("OrderDetail_CorrectRule"), PIAlertBoxBase.EAlertBoxButtons.kOKCancel, PIAlertBoxBase.EDialogIcons.kWarning,
                delegate(AlertBoxBaseEventArgs args)
                {
                    // The typed text is kept only when OK is pressed. Cancel leaves the reason
                    // empty.
                    if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.kOK)
                    {
                        sReason = args.psText;
                    }

                    //Close the form
                    PIAlertBoxWithDropDown.m_cInstance.Close();
                }
                );
            }
        }

        /// <summary>
        /// Call shipment status picture form and preview the picture
        /// </summary>
        private void ShowStatusPictureScreen()
        {
            // The form is kept in a field so that CloseShipStatusPreviewView can close it later.
            // It is created with CreateForm, not with the header-handling variant used for the
            // scan forms.
            this.shipStatusPicture = (frmShipmentStatusPicture)this.CreateForm(typeof(frmShipmentStatusPicture));
            this.shipStatusPicture.pxlOrder = pxlOrder;
            // The picture form reports how its preview ended through this callback, which closes
            // it and continues the save flow.
            this.shipStatusPicture.ClosePreview = CloseShipStatusPreviewView;
            this.shipStatusPicture.FormShown += (sender1, e1) =>
            {
                // Closes any open waiting box once the picture form is visible, so the two do not
                // overlap.
                PIWaitingBox.Close();
            };
            this.shipStatusPicture.Show();
        }

        /// <summary>
        /// Closes the status picture form. If the preview was cancelled or read only, the package
        /// item view or the third message tab page is shown, otherwise a warning about the
        /// missing picture is shown.
        /// </summary>
        /// <param name="result">EClosePreviewType type value, to whether to show the package item view or not.</param>
        private void CloseShipStatusPreviewView(frmShipmentStatusPicture.EClosePreviewType result)
        {
            // Guarded because the field is set only when ShowStatusPictureScreen has run.
            if (this.shipStatusPicture != null)
            {
                this.shipStatusPicture.Close();
            }

            // Save and ReadOnly both mean a picture is present or not needed, so the flow
            // continues with the freight items screen when freight tools are enabled, or with the
            // third message tab page otherwise.
            if (result == frmShipmentStatusPicture.EClosePreviewType.Save ||
                result == frmShipmentStatusPicture.EClosePreviewType.ReadOnly)
            {

                if (DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings.pbShowFreightTools)
                {
                    this.ShowPackageItemsScreen();
                }
                else
                {
                    this.InitTabMessagePageThree();
                }
            }
            else
            {
                // Any other preview result counts as a missing picture. The same alert as the
                // damage picture check is shown, and no further screen is opened.
                Logging.AddMessage(new LogMessage(LogLevel.kVerbose, "Shipment status image is missing"));
                this.StandardAlertBox(GetRes("PicturePreview_DamagePicture"), GetRes("PicturePreview_DamagePictureText"),
                    PIAlertBox.EAlertBoxButtons.kOK, PIAlertBox.EDialogIcons.kWarning);
            }
        }
    }
}
