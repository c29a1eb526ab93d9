/*
 * Handles the order detail form's work with statuses for positions and package units: it asks the
 * driver to confirm, writes new status rows, rebuilds the status and position lists, and opens
 * scan or edit forms for list items and scanned barcodes. ShowMessage confirms a chosen state and
 * fills in missing position statuses. It then branches to the signature page or to SaveAndClose.
 * ShowMessageForMissingPackageStatus lets the driver pick a code from a dropdown and writes
 * package unit statuses on a worker thread behind a waiting box. It then hands back to startnext,
 * which returns to the UI thread to refresh the lists and call closeAllDlg. All database reads and
 * writes happen inside CSQL.LockDb scopes, and the list builders must run on the UI thread because
 * they change adapters and buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using DatabaseLib;

using static Fennenix.Mobil.BaseLib.Logging;
using static Extensions;
using Environment = System.Environment;
using SQLite;

using ZXing;
using Android.Hardware;
using ZXing.Mobile;

namespace DalsaTor
{
    public partial class frmOrderDetail : FormWithHeader
    {
        //#########################################################################
        #region Private methods

        private void ShowMessage(string sMessage)
        {
            // Geo coord
            LogMessage mLogMessage = new LogMessage(LogLevel.Debug, "Show messagebox");
            Logging.AddMessage(mLogMessage);
            // The location is read once, before the dialog opens, so every status created from
            // this confirmation carries the same coordinates, taken when the box was shown rather
            // than when Yes is pressed.
            PIGeoCoordinateData cLocation = PIDevice.GetLocation();

            // The callback runs once a button is pressed; whatever the button, PIAlertBox.Close at
            // the end dismisses the box.
            StandardAlertBox(GetRes("OrderDetail_Confirm"), sMessage, PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question, args =>
            {
                switch (args.peButton)
                {
                    case PIAlertBox.EAlertBoxButtons.Yes:
                        // New statuses are written only if at least one position still has no
                        // status and the selected state code is "1". For any other code, or when
                        // every position already has a status, Yes goes straight to the signature
                        // or save decision below.
                        if (pAllPositions.Any(Position => Position.pbStatusExists == false) &&
                             cmbStateNew.pSelectedValue == "1")
                        {
                            // Positions whose pbStatusExists is already true get no new row; only
                            // the ones without a status are filled in.
                            foreach (CPosition Position in pAllPositions)
                            {
                                if (!Position.pbStatusExists)
                                {
                                    Logging.AddMessage(new LogMessage(LogLevel.Debug, "Create new status"));
                                    var mStatus = new CStatus();
                                    // The row is tied to the position through pi4PositionOId and
                                    // to the dispo order through pi4OIdTranspoDispoServer, and it
                                    // carries the code the driver selected.
                                    mStatus.peStatusType = CStatus.EStatusType.None;
                                    mStatus.ps4StatusCode = cmbStateNew.pSelectedValue;
                                    mStatus.pi4OIdTranspoDispoServer = pSingleOrder.pi4OIdTranspoDispoServer;
                                    mStatus.pi4PositionOId = Position.pi4OId;
                                    mStatus.pxtCreatedOn = DateTime.Now;

                                    // Speichere geo coordinaten falls vorhanden
                                    if (cLocation != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                                    {
                                        // Coordinates are copied only when a location was obtained
                                        // and piSaveGeoCoords is 1; otherwise these fields keep
                                        // their default values.
                                        mStatus.psCoordinateLatitude = cLocation.psLatitude;
                                        mStatus.psCoordinateLongitude = cLocation.psLongitude;
                                        mStatus.piProviderType = cLocation.piProviderType;
                                        mStatus.pfAccuracy = cLocation.pfAccuracy;
                                    }

                                    // Each insert opens and releases its own lock scope, so the
                                    // lock is taken once per new status row.
                                    using (CSQL.LockDb())
                                    {
                                        CSQL.pDBLocked.Insert(mStatus);
                                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "Insert new status"));
                                    }
                                }
                            }

                            // The position list is rebuilt after the inserts so its items reflect
                            // the new statuses.
                            FillPositionList();
                        }

                        // The selected value must be a key of pdicShipmentStatusCodes. A code
                        // whose action is Signature moves on to the signature tab page, and any
                        // other code saves and closes the form at once.
                        if (CStatusCode.pdicShipmentStatusCodes[cmbStateNew.pSelectedValue].peAction == CStatusCode.EAction.Signature)
                        {
                            this.InitTabMessagePageThree();
                        }
                        else
                        {
                            // The label currently shown in the signature combo box is passed to
                            // SaveAndClose.
                            this.SaveAndClose(this.cmbSignature.GetBoxLabel());
                        }
                        break;

                    // No writes nothing; the box is still closed after the switch.
                    case PIAlertBox.EAlertBoxButtons.No:
                        break;
                }
                PIAlertBox.Close();
            }, -1);
        }

        private void ShowMessageForMissingPackageStatus()
        {
            // When the driver presses Yes, each package unit that has no status, or that has a
            // status with the not-scanned code, gets one new status with the code picked from the
            // dropdown.
            LogMessage mLogMessage = new LogMessage(LogLevel.Debug, "Package Unit staus is missing");
            Logging.AddMessage(mLogMessage);
            PIGeoCoordinateData cLocation = PIDevice.GetLocation();

            // values holds the position status codes in dictionary order, and keys maps each code
            // to its abbreviation for the dropdown. Because the source is a dictionary, its keys
            // are unique, so keys.Add cannot collide.
            var values = new List<string>();
            var keys = new Dictionary<string, string>();
            LogMessage mLogMessageTwo = new LogMessage(LogLevel.Debug, "Loop status codes");
            Logging.AddMessage(mLogMessageTwo);
            foreach (var item in CStatusCode.pdicPositionStatusCodes)
            {
                keys.Add(item.Key, item.Value.psAbbreviation);
                values.Add(item.Key);
            }

            LogMessage mLogMessageThree = new LogMessage(LogLevel.Debug, "LStatus count = " + values.Count);
            Logging.AddMessage(mLogMessageThree);

            LogMessage mLogMessageFour = new LogMessage(LogLevel.Debug, "Loop status codes finished");
            Logging.AddMessage(mLogMessageFour);

            // #V542748 abhängig Setting CMTSettings.ShpReqManStatusMandatory
            var sInformationText = "";
            // The message text depends on pbShpReqManStatusMandatory. closeAllDlg checks the same
            // setting to decide whether the text entered in the box is stored as the cancel
            // reason.
            if (this.setting.pbShpReqManStatusMandatory)
            {
                sInformationText = GetRes("OrderDetail_MissingPackageStatusMsg");
            }
            else
            {
                sInformationText = GetRes("OrderDetail_MissingPackageStatusMsgWithoutComment");
            }

            //1 Yes ok button
            //2 No abort
            LogMessage mLogMessageLast = new LogMessage(LogLevel.Debug, "Start message box");
            Logging.AddMessage(mLogMessageLast);
            // The trailing arguments pass 0, the list of codes and the code-to-abbreviation map to
            // the dropdown box.
            AlertBoxWithDropDown(GetRes("OrderDetail_MissingPackageStatus"), sInformationText, PIAlertBoxBase.EAlertBoxButtons.YesNo, PIAlertBoxBase.EDialogIcons.Question, args =>
            {
                switch (args.peButton)
                {
                    case PIAlertBoxBase.EAlertBoxButtons.Yes:                        
                        // If a waiting box is already showing, Yes does nothing, so a second
                        // worker thread is not started while one is running.
                        if (!PIWaitingBox.pbIsShowing())
                        {
                            // The database work runs on the thread handed to PIWaitingBox.Show. UI
                            // work is left to startnext, which switches back with RunOnUiThread.
                            PIWaitingBox.Show(this, new Thread(() => {
                                // Work is done only if some unit has no status, or has a status
                                // whose code is the not-scanned code. startnext, which closes the
                                // waiting box, is called only inside this branch.
                                if (pAllPackageUnits.Any(Position => Position.pbStatusExists == false || Position.pxlStatus.Any(s => s.ps4StatusCode == CStatusCode.pi4PackageUnitStatusNotScanned)))                                
                                {                                    
                                    var Statuses = new List<CStatus>();
                                    var packageUnits = new List<CPackageUnit>();
                                    foreach (CPackageUnit Position in pAllPackageUnits)
                                    {
                                        // A unit that already has a status is skipped unless one
                                        // of its statuses carries the not-scanned code; such units
                                        // get an extra status rather than having the old one
                                        // changed.
                                        if (Position.pbStatusExists)
                                        {
                                            if (!Position.pxlStatus.Any(s => s.ps4StatusCode == CStatusCode.pi4PackageUnitStatusNotScanned))
                                            {
                                                continue;
                                            }                       
                                        }        
                                        var mStatus = new CStatus();
                                        mStatus.peStatusType = CStatus.EStatusType.None;
                                        // The code chosen in the dropdown is read from the shared
                                        // m_cInstance; "-1" is stored when no dropdown instance
                                        // exists.
                                        mStatus.ps4StatusCode = PIAlertBoxWithDropDown.m_cInstance == null ? "-1" : PIAlertBoxWithDropDown.m_cInstance.pStatus;
                                        mStatus.pi4OIdTranspoDispoServer = Position.pPosition.pOrder.pi4OIdTranspoDispoServer;
                                        // The status is linked to the package unit through
                                        // pi4PUOId, and to the dispo order through the unit's
                                        // position and order.
                                        mStatus.pi4PUOId = Position.pi4OId;
                                        mStatus.pxtCreatedOn = DateTime.Now;
                                        // Speichere geo coordinaten falls vorhanden
                                        if (cLocation != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                                        {
                                            mStatus.psCoordinateLatitude = cLocation.psLatitude;
                                            mStatus.psCoordinateLongitude = cLocation.psLongitude;
                                            mStatus.piProviderType = cLocation.piProviderType;
                                            mStatus.pfAccuracy = cLocation.pfAccuracy;
                                        }

                                        // Nothing is written here; the statuses and their units
                                        // are only collected so they can be written together
                                        // below.
                                        using (CSQL.LockDb())
                                        {
                                            Statuses.Add(mStatus);
                                            packageUnits.Add(Position);
                                        }
                                    }                                    

                                    // All collected statuses are inserted and all affected units
                                    // updated within one lock scope. With the true argument,
                                    // sqlite-net runs each InsertAll and UpdateAll batch in its
                                    // own transaction.
                                    using (CSQL.LockDb())
                                    {
                                        CSQL.pDBLocked.InsertAll(Statuses, true);
                                        CSQL.pDBLocked.UpdateAll(packageUnits, true);
                                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "DB insert all status"));
                                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "DB update all package units"));

                                        // The single order is saved as well, before startnext and
                                        // closeAllDlg run on the UI thread.
                                        CSQL.pDBLocked.Update(pSingleOrder);
                                        Logging.AddMessage(new LogMessage(LogLevel.Debug, "DB update order"));
                                    }

                                    // The button arguments are passed on so closeAllDlg can read
                                    // the text the driver entered.
                                    this.startnext(args);
                                }
                            }));
                        }
                        break;

                    case PIAlertBoxBase.EAlertBoxButtons.No:
                        // No closes only the dropdown box; no statuses are written and no lists
                        // are refreshed.
                        PIAlertBoxWithDropDown.m_cInstance.Close();
                        break;
                }
            }, 0, values, keys);
        }

        /// <summary>
        /// Called from the worker thread. It closes the waiting box first, then queues the UI steps
        /// in order: rebuild the positions, refill the state combo, apply the dialog result, and
        /// close the dropdown. FillStatusCmbNew runs before closeAllDlg, so the selection made
        /// there works on the refilled combo.
        /// </summary>
        private void startnext(AlertBoxBaseEventArgs args)
        {
            PIWaitingBox.Close();
            RunOnUiThread(() => {
                FillPositionList();
                this.FillStatusCmbNew();
                this.closeAllDlg(args);
                PIAlertBoxWithDropDown.m_cInstance.Close();
            });
        }

        private void closeAllDlg(AlertBoxBaseEventArgs args)
        {
            // When the setting is on, the entered text becomes psCancelReason of the single order
            // or, when there is none, of every order in pxlOrder. Only the in-memory objects are
            // changed here.
            if (this.setting.pbShpReqManStatusMandatory)
            {
                if (pSingleOrder != null)
                {
                    pSingleOrder.psCancelReason = args.psText;
                }
                else
                {
                    foreach (var order in pxlOrder)
                    {
                        order.psCancelReason = args.psText;
                    }
                }
            }

            // change the selected status
            var ToBeSelected = statusCodesWithRulesMark.FirstOrDefault();
            // The first entry of statusCodesWithRulesMark, if any, becomes the selected new state;
            // an empty sequence leaves the current selection unchanged.
            if (ToBeSelected != null)
            {
                cmbStateNew.pSelectedValue = ToBeSelected.ps4StatusCode;
            }

            // If the combo still has no selection, or has the value "0", the driver is warned that
            // a status must be chosen.
            if (cmbStateNew.pbNoneSelected || cmbStateNew.pSelectedValue == "0")
            {
                ShowWarning(GetRes("OrderDetail_Error"), GetRes("OrderDetail_StatusMustSelect"));
            }
        }

        /// <summary>
        /// Lists only statuses of type OrderStatus, newest first. Without a single order the list
        /// stays empty, but the adapter is still notified so the view shows the cleared list.
        /// </summary>
        private void FillStatusList()
        {
            LogMessage mLogMessage = new LogMessage(LogLevel.Debug, "Fill status dropdown box");
            Logging.AddMessage(mLogMessage);

            lstStatus.Clear();
            if (pSingleOrder != null)
            {
                lstStatus.Clear();

                // With Alrira active, statuses are matched by the order's own OId. Otherwise they
                // are matched by the OId of the address returned by GetVisitedAddress.
                if (generalSetting.pbAlriraActive)
                {
                    var i4CurrentAddressOid = pSingleOrder.GetVisitedAddress().pi4OId;

                    using (CSQL.LockDb())
                    {
                        var all = from st in CSQL.pDBLocked.Table<CStatus>()
                                  where st.pi4OrderOId == pSingleOrder.pi4OId && (int)st.peStatusType == (int)CStatus.EStatusType.OrderStatus
                                  orderby st.pxtCreatedOn descending
                                  select st;

                        foreach (CStatus mStatus in all)
                        {
                            lstStatus.Add(new CStatusListViewItem { pStatus = mStatus });
                        }
                    }
                }
                else
                {
                    var i4CurrentAddressOid = pSingleOrder.GetVisitedAddress().pi4OId;

                    using(CSQL.LockDb())
                    {
                        var all = from st in CSQL.pDBLocked.Table<CStatus>()
                                  where st.pi4AddressOId == i4CurrentAddressOid && (int)st.peStatusType == (int)CStatus.EStatusType.OrderStatus
                                  orderby st.pxtCreatedOn descending
                                  select st;

                        foreach (CStatus mStatus in all)
                        {
                            lstStatus.Add(new CStatusListViewItem { pStatus = mStatus });
                        }
                    }
                }
            }

            lstStatus.pAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Rebuilds the position list in one of three ways. Stueckgut mode with the automotive
        /// pickup setting lists positions. Stueckgut mode without it lists package units plus a
        /// summary row. Every other app mode lists positions ordered by position number. It also
        /// turns the save button on or off in Stueckgut mode.
        /// </summary>
        private void FillPositionList()
        {
            LogMessage mLogMessage = new LogMessage(LogLevel.Debug, "Fill position view");
            Logging.AddMessage(mLogMessage);

            lstPositions.Clear();
            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.Stueckgut)
            {
                // The automotive branch runs only when the ShipmentPickupAutomotiveMode entry is
                // present and its value is exactly "1".
                if (this.generalSetting.pdxlMultiSetting.ContainsKey("ShipmentPickupAutomotiveMode") && this.generalSetting.pdxlMultiSetting.TryGetValue("ShipmentPickupAutomotiveMode") == "1")
                {
                    lstPackageItems = new List<PackageItemValues>();
                    // Positions are listed only when there are no package units. If there are no
                    // positions either, saving is disabled and the method returns early.
                    if (this.pAllPackageUnits == null || this.pAllPackageUnits.Count() == 0)
                    {
                        if (this.pAllPositions != null && this.pAllPositions.Count() > 0)
                        {
                            this.btnSave.pbEnabled = true;
                            var iPositionCount = 0;

                            using (CSQL.LockDb())
                            {
                                iPositionCount = (from p in CSQL.pDBLocked.Table<CPosition>()
                                        where p.pi4OrderOId == this.pSingleOrder.pi4OId
                                        select p).ToList().Count;
                            }

                            // Positions are added in ascending pi4PosNo order as automotive-mode
                            // items, which lstPositions_ItemClicked opens with frmAddPositions.
                            foreach (CPosition Position in this.pAllPositions.OrderBy(x => x.pi4PosNo).ToList())
                            {
                                lstPositions.Add(new CPositionAMListViewItem(Position));
                            }
                        }
                        else
                        {
                            this.btnSave.pbEnabled = false;
                            return;
                        }
                    }
                }
                else
                {
                    // Keine Position / Packageunit -> Button disablen
                    if (generalSetting.pbAllowBarcodeScanOnPickup)
                    {
                        // When barcode scanning on pickup is allowed, save is disabled only if
                        // there are no package units; otherwise the button keeps its current
                        // state. When scanning is not allowed, save is always enabled.
                        if (pAllPackageUnits == null || pAllPackageUnits.Count() == 0)
                        {
                            btnSave.pbEnabled = false;
                        }
                    }
                    else
                    {
                        btnSave.pbEnabled = true;
                    }
                    
                    // One row is added for each package unit; the summary row built below is
                    // appended after all of them.
                    foreach (CPackageUnit Position in pAllPackageUnits)
                    {
                        lstPositions.Add(new CPUListViewItem(Position));
                    }

                    // If building the summary throws, the error is logged and only the summary row
                    // is missing; the unit rows added above stay in the list.
                    try
                    {
                        var mDetails = new CDetailsSummary();
                        Dictionary<string, int> cntPackageCodes = new Dictionary<string, int>();
                        Dictionary<string, double> cntPackageCodesWeight = new Dictionary<string, double>();
                        Dictionary<string, int> cntAdditionalPackages = new Dictionary<string, int>();

                        lstPackageItems = new List<PackageItemValues>();
                        var addPackages = false;

                        // If the order of the first position has additional packages, the summary
                        // comes from those packages. Otherwise it comes from the positions'
                        // package codes.
                        if (this.pAllPositions.FirstOrDefault() != null && this.pAllPositions.FirstOrDefault().pOrder.pbContainsAdditionalPackages)
                        {
                            addPackages = true;

                            // Package counts are summed per code. For example, entries ("X", 3)
                            // and ("X", 2) give cntAdditionalPackages["X"] = 5.
                            foreach (CAdditionalPackage additionalPackage in this.pAllPositions.FirstOrDefault().pOrder.pxlAdditionalPackages)
                            {
                                if (cntAdditionalPackages.ContainsKey(additionalPackage.psPackageCode))
                                {
                                    cntAdditionalPackages[additionalPackage.psPackageCode] += additionalPackage.pi4PkgNum;
                                }
                                else
                                {
                                    cntAdditionalPackages.Add(additionalPackage.psPackageCode, additionalPackage.pi4PkgNum);
                                }
                            }

                            foreach (KeyValuePair<string, int> kv in cntAdditionalPackages)
                            {
                                // Only codes listed in changeableStorageMeans become package
                                // items; the summed count is passed for both count arguments.
                                if (CStorageMean.changeableStorageMeans.Contains(kv.Key))
                                {
                                    lstPackageItems.Add(new PackageItemValues(kv.Key, kv.Value, kv.Value, 0, 0, "aut", "-1", ""));
                                }
                            }
                        }
                        else
                        {
                            foreach (CPosition mPos in pAllPositions)
                            {
                                // The per-code counters start at 0 on the first position with that
                                // code, so the += below never hits a missing key.
                                if (!cntPackageCodes.ContainsKey(mPos.psPackageCode))
                                {
                                    cntPackageCodes[mPos.psPackageCode] = 0;
                                    cntPackageCodesWeight[mPos.psPackageCode] = 0;
                                }

                                // Each position with a changeable code adds its own package item,
                                // with pi4PosNo passed twice and the position's pi4Server4OId.
                                if (CStorageMean.changeableStorageMeans.Contains(mPos.psPackageCode))
                                {
                                    lstPackageItems.Add(new PackageItemValues(mPos.psPackageCode,
                                                                              mPos.pi4PosNo,
                                                                              mPos.pi4PosNo,
                                                                              0,
                                                                              mPos.pi4Server4OId,
                                                                              "aut",
                                                                              "-1",
                                                                              ""));
                                }

                                // Units and gross weight are summed per code. For example, two "X"
                                // positions with 2 and 3 units and 10 and 5.5 kg give 5 units and
                                // 15.5 kg.
                                cntPackageCodes[mPos.psPackageCode] += mPos.pxlPackageUnits.Count;
                                cntPackageCodesWeight[mPos.psPackageCode] += mPos.pr8GrossWeight;
                            }
                        }

                        string sPackageCodes = "";
                        var iSummaryCounter = 1;
                        // The summary is one numbered string such as "1) 5 X 2) 2 Y ", with a
                        // counter that starts at 1 and rises once per code.
                        if (addPackages)
                        {
                            foreach (var item in cntAdditionalPackages)
                            {
                                sPackageCodes += iSummaryCounter.ToString() + ") " + item.Value + " " + item.Key + " ";
                                iSummaryCounter++;
                            }
                        }
                        else
                        {
                            foreach (var item in cntPackageCodes.Keys)
                            {
                                // The local unit count only chooses the branch, and both branches
                                // build the same text. The printed count comes from
                                // pi4PackageUnitCountsForPackageCode summed over all orders in
                                // pxlOrder.
                                if (cntPackageCodes[item] == 0)
                                {
                                    var totalCountVehicles = 0;
                                    foreach (COrder mOrder in this.pxlOrder)
                                    {
                                        totalCountVehicles += mOrder.pi4PackageUnitCountsForPackageCode(item);
                                    }
                                    // The weight uses the "0.##" format with at most two decimals,
                                    // for example 15.5 stays "15.5" and 12.345 becomes "12.35".
                                    // The unit label comes from resources.
                                    sPackageCodes += iSummaryCounter.ToString() + ") " + totalCountVehicles + " " + item + ", " + cntPackageCodesWeight[item].ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + " ";
                                    iSummaryCounter++;
                                }
                                else
                                {
                                    var packagesCount = 0;
                                    foreach (COrder mOrder in this.pxlOrder)
                                    {
                                        packagesCount += mOrder.pi4PackageUnitCountsForPackageCode(item);
                                    }
                                    sPackageCodes += iSummaryCounter.ToString() + ") " + packagesCount + " " + item + ", " + cntPackageCodesWeight[item].ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + " ";
                                    iSummaryCounter++;
                                }
                            }
                        }

                        // The summary is appended as the last row of the list.
                        mDetails.psSummary = sPackageCodes;
                        lstPositions.Add(mDetails);
                    }
                    catch (Exception)
                    {
                        Logging.AddMessage(new LogMessage(LogLevel.Error, "Fehler beim adden des packagecodes"));
                    }
                }
            }
            else
            {
                // Outside Stueckgut mode, every position is listed in ascending pi4PosNo order.
                foreach (CPosition Position in pAllPositions.OrderBy(x => x.pi4PosNo).ToList())
                    lstPositions.Add(new CPositionListViewItem(Position));
            }

        }

        private void lstPositions_ItemClicked(PIListViewItem item)
        {
            // Clicks within 1000 ms of the last accepted click are ignored, timed with the
            // milliseconds-since-boot clock. For example, a last click at 5000 and a new one at
            // 5600 gives 600 and is dropped. Ignored clicks do not reset the timestamp.
            if (SystemClock.ElapsedRealtime() - mLastBarcodeListFieldClickTime < 1000)
            {
                return;
            }

            mLastBarcodeListFieldClickTime = SystemClock.ElapsedRealtime();

            LogMessage mLogMessage = new LogMessage(LogLevel.Debug, "Position item is clicked");
            Logging.AddMessage(mLogMessage);

            //aufruf der ScanMode UI
            if (item.pData is CPositionListViewItem)
            {
                // The form opened depends on the item type: plain positions, package units and
                // automotive positions each open their own form. Any other row, such as the
                // summary, does nothing.
                this.OpenScanFormDetailsPUS(((CPositionListViewItem)item.pData).pPosition, false);
            }
            else if (item.pData is CPUListViewItem)
            {
                this.OpenScanFormDetailsSG(((CPUListViewItem)item.pData).pPU, false);
            }
            else if (item.pData is CPositionAMListViewItem)
            {
                this.OpenScanFormDetailsSG_AM(((CPositionAMListViewItem)item.pData).pPosition, false);
            }
        }

        /// <summary>
        /// Does nothing when the position or its order is null. Otherwise it opens frmAddPositions
        /// for that order and position and passes AddFreightAction as the add callback.
        /// </summary>
        private void OpenScanFormDetailsSG_AM(CPosition cPosition, bool p)
        {
            LogMessage mLogMessage = new LogMessage(LogLevel.Debug, "Show scan UI details");
            Logging.AddMessage(mLogMessage);

            if (cPosition != null && cPosition.pOrder != null)
            {
                addPositions = (frmAddPositions)CreateForm(typeof(frmAddPositions));
                addPositions.pOrder = cPosition.pOrder;
                addPositions.pAddAction = AddFreightAction;
                addPositions.pPosition = cPosition;

                addPositions.Show(false);
            }
        }

        private void BarcodeReadingFinishPickupSheet(List<CBarcode> barcodes)
        {
            LogMessage mLogMessage = new LogMessage(LogLevel.Debug, "Barcode reader is finish");
            Logging.AddMessage(mLogMessage);

            // The scanner form that OnBarcodeScanClicked opened is closed before the barcode is
            // looked up.
            if (pref != null && pref.peBarcodeEngine == CConfigPreference.EBarcodeEngine.ZXing && this.barZXing != null)
            {
                // With the ZXing engine the ZXing scanner form is closed; in every other case the
                // standard barcode form is closed if it exists.
                this.barZXing.Close(true);
            }
            else if (this.bar != null)
            {
                this.bar.FormClosed += delegate
                {
                };
                this.bar.Close(true);
            }

            // An empty list from the scanner ends here without a lookup. Only the first barcode is
            // used; any others are ignored.
            var firstBarcode = barcodes.FirstOrDefault();
            if (firstBarcode == null)
            {
                return;
            }
            // Only the barcode text is used for the lookup below.
            var barcode = firstBarcode.psBarcode;

            Logging.AddMessage(new LogMessage(LogLevel.Debug, "Barcode = " + barcode));

            CPackageUnit mPackageUnit = null;
            // prüfen ob barcode auf einer transportplanung existiert?
            using (CSQL.LockDb())
            {
                // The lookup needs an exact barcode match; if several units share the barcode,
                // only the first one returned is used.
                mPackageUnit = (from pa in CSQL.pDBLocked.Table<CPackageUnit>()
                                where pa.psBarcode == barcode
                                select pa).FirstOrDefault();
            }

            // An unknown barcode ends here without a form or a message.
            if (mPackageUnit != null)
            {
                var cPosition = mPackageUnit.pPosition;
                var cOrder = mPackageUnit.pPosition.pOrder;

                // The scan detail form is opened for the unit's position and order, not for the
                // unit itself. scanForm_FormClosed is attached before Show, so the close is
                // handled even if the form is closed right away.
                var oScanFormDetails = (frmScanDetails_PUS)CreateForm(typeof(frmScanDetails_PUS));
                oScanFormDetails.pOrder = cOrder;
                oScanFormDetails.pPosition = cPosition;

                oScanFormDetails.FormClosed += scanForm_FormClosed;
                oScanFormDetails.Show(false);

                LogMessage mLogMessageScan = new LogMessage(LogLevel.Debug, "Show pickup sheet scan UI");
                Logging.AddMessage(mLogMessageScan);
            }
        }

        #endregion
    }
}
