/*
 * Saves and leaves the order detail form. A single order (pSingleOrder) or a list of orders
 * (pxlOrder) is written together with the state picked in cmbStateNew and the text in txtComment.
 * SaveAndClose, btnCancel_Click and SaveAndBackDetails all end in ExitForm. ExitForm writes status
 * rows for the chosen state and then either asks for automatic finishing through
 * SendShipmentAutomatic or moves back to an orders list or the parent form. ShowSignatureView
 * builds a multi-line summary and opens the signature screen with SignatureRead as its callback.
 * Every database write here runs inside a CSQL.LockDb() using block, and the nested CStatusAdapter
 * fills rows of a status list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using GUILayer;

namespace DalsaTor
{
    public partial class frmOrderDetail : FormWithHeader
    {
        public bool isCMBStateSelect = true;
        
        /// <summary>
        /// Writes one status row per editable order unless btnType is Cancel or no state is picked,
        /// then leaves the form. When automatic finishing is on, no order is read-only and the
        /// button is not Cancel, it opens the finish dialog and returns instead; the form then
        /// stays open until the dialog is answered. Otherwise it opens frmOrders and closes this
        /// form for scan-result and main-menu parents, or calls base.Close(true) for any other
        /// parent.
        /// </summary>
        private void ExitForm(peButtonType btnType = peButtonType.None)
        {
            Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Save an exit UI view" });
            
            // Settings belong to the current driver and are read once per exit. They only decide
            // whether the paper-delivery insert code replaces the selected state.
            CMTGeneralSettings pCMTGeneralSettings = CDriver.GetCurrentDriver().pGeneralSettings;
            bool isSigOnPaperDelivery = false; 
            
            string insertSCode = "";
            
            // The substitution is considered only when cmbQuittung holds the value 2. Any other
            // value keeps isSigOnPaperDelivery false and insertSCode empty.
            if (cmbQuittung.pSelectedValue == 2)
            {
                if (pCMTGeneralSettings.pdxlMultiSetting.ContainsKey("SigOnPaperDeliverySCode") && generalSetting.pdxlMultiSetting.ContainsKey("SigOnPaperDeliverySCodeInsert"))
                {
                    // Both setting values must be non-empty. If either is missing or empty, the
                    // status code falls back to the cmbStateNew selection.
                    if (!string.IsNullOrEmpty(pCMTGeneralSettings.pdxlMultiSetting.TryGetValue("SigOnPaperDeliverySCode")) && !string.IsNullOrEmpty(pCMTGeneralSettings.pdxlMultiSetting.TryGetValue("SigOnPaperDeliverySCodeInsert")))
                    {
                        string onPaperDeliverySCode = pCMTGeneralSettings.pdxlMultiSetting.TryGetValue("SigOnPaperDeliverySCode");
                        insertSCode = pCMTGeneralSettings.pdxlMultiSetting.TryGetValue("SigOnPaperDeliverySCodeInsert");
                        isSigOnPaperDelivery = true;
                    }
                }
            }
            
            
            // The list path runs only when there are several orders and no single order is set.
            // Otherwise the single-order branch below handles the write.
            if (pxlOrder.Count > 1 && pSingleOrder == null)
            {
                // A fresh location fix is requested inside the loop, so each order's status gets
                // its own coordinates.
                foreach (COrder xlOrder in pxlOrder)
                {
                    if (!xlOrder.pbReadOnly)
                    {
                        // Cancel never writes a status. It only reaches the navigation at the end.
                        if (btnType != peButtonType.Cancel)
                        {
                            // The selection "-1" writes nothing for this order.
                            if (cmbStateNew.pSelectedValue != "-1")
                            {
                                PIGeoCoordinateData location = PIDevice.GetLocation();
                                CStatus xlStatus5 = new CStatus();
                                xlStatus5.peStatusType = CStatus.EStatusType.None;
                                xlStatus5.psComment = ((PILabel)txtComment).pText;
                                // When the paper-delivery settings applied, insertSCode is stored
                                // in place of the state the user picked.
                                xlStatus5.ps4StatusCode = isSigOnPaperDelivery ? insertSCode : cmbStateNew.pSelectedValue;
                                xlStatus5.pi4OIdTranspoDispoServer = xlOrder.pi4OIdTranspoDispoServer;
                                xlStatus5.pi4OrderOId = xlOrder.pi4OId;
                                xlStatus5.pxtCreatedOn = DateTime.Now;
                                // A null remark is stored as an empty string.
                                xlStatus5.psRemark = psStatusRemark == null ? "" : psStatusRemark;
                                // Coordinates are copied only when a fix was returned and
                                // piSaveGeoCoords is exactly 1. With any other setting the
                                // coordinate fields of the status stay unset.
                                if (location != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                                {
                                    xlStatus5.psCoordinateLatitude = location.psLatitude;
                                    xlStatus5.psCoordinateLongitude = location.psLongitude;
                                    xlStatus5.piProviderType = location.piProviderType;
                                    xlStatus5.pfAccuracy = location.pfAccuracy;
                                }

                                // The insert runs while the database lock is held, and the lock is
                                // released when the using block ends.
                                using (CSQL.LockDb())
                                {
                                    CSQL.pDBLocked.Insert(xlStatus5);
                                    Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "DB insert status" });
                                }
                            }
                        }
                    }
                }
            }
            else if (!pSingleOrder.pbReadOnly)
            {
                // This mirrors the list path for the single order: there is no write on Cancel or
                // for the selection "-1", and the same code substitution, remark default and
                // coordinate rule apply.
                if (btnType != peButtonType.Cancel)
                {
                    if (cmbStateNew.pSelectedValue != "-1")
                    {
                        PIGeoCoordinateData location = PIDevice.GetLocation();
                        CStatus xlStatus4 = new CStatus();
                        xlStatus4.psComment = ((PILabel)txtComment).pText;
                        xlStatus4.ps4StatusCode = isSigOnPaperDelivery ? insertSCode : cmbStateNew.pSelectedValue;
                        xlStatus4.pi4OIdTranspoDispoServer = pSingleOrder.pi4OIdTranspoDispoServer;
                        xlStatus4.pi4OrderOId = pSingleOrder.pi4OId;
                        xlStatus4.psRemark = psStatusRemark == null ? "" : psStatusRemark;
                        xlStatus4.peStatusType = CStatus.EStatusType.None;
                        xlStatus4.pxtCreatedOn = DateTime.Now;
                        if (location != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                        {
                            xlStatus4.psCoordinateLatitude = location.psLatitude;
                            xlStatus4.psCoordinateLongitude = location.psLongitude;
                            xlStatus4.piProviderType = location.piProviderType;
                            xlStatus4.pfAccuracy = location.pfAccuracy;
                        }

                        using (CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Insert(xlStatus4);
                            Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "DB insert status" });
                        }

                    }
                }
            }
            // The auto-finish path needs the setting flag and no read-only order anywhere in
            // pxlOrder. One read-only order is enough to fall through to plain navigation in the
            // else branch.
            if (setting.pbShpAutofinish && !pxlOrder.Any(o => o.pbReadOnly))
            {
                if (btnType != peButtonType.Cancel)
                {
                    if (!pxlOrder.Any(o => o.pbReadOnly))
                    {
                        
                        // The return leaves the form open. Finishing, navigation and closing
                        // happen inside the dialog callback of SendShipmentAutomatic.
                        SendShipmentAutomatic(pxlOrder);

                        return;
                    }

                    
                }
                else
                {
                    // For these three parent types a new frmOrders is created and shown before
                    // this form closes. Any other parent is left through base.Close(true).
                    if (pParentForm is frmScanResult || pParentForm is frmMainMenu || pParentForm is frmMainMenuWithOverlay)
                    {
                        try
                        {
                            UpdateOrderBadge();
                            frmOrders xlOrders = (frmOrders)CreateFormAndHandleHeader(typeof(frmOrders));
                            // The new list's back action is pointed at its own SaveAndBack method.
                            xlOrders.BackAction = xlOrders.SaveAndBack;
                            xlOrders.Show();

                            Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Close UI view" });
                            base.Close();
                        }
                        catch(Exception ex)
                        {
                            // Failures are logged at Debug level with only the stack trace. If the
                            // exception comes before Close, this form stays open.
                            Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Close UI view Exception:" + ex.StackTrace});
                        }
                    }
                    else
                    {
                        try
                        {
                            Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Close UI view" });
                            base.Close(true);
                        }
                        catch(Exception ex)
                        {
                            Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Close UI view Exception:" + ex.StackTrace });
                        }
                    }
                }
            }
            else
            {
                // Same navigation as the Cancel branch above. This path is used when auto-finish
                // is off or any order is read-only.
                if (pParentForm is frmScanResult || pParentForm is frmMainMenu || pParentForm is frmMainMenuWithOverlay)
                {
                    try
                    {
                        UpdateOrderBadge();
                        frmOrders xlOrders = (frmOrders)CreateFormAndHandleHeader(typeof(frmOrders));
                        xlOrders.BackAction = xlOrders.SaveAndBack;
                        xlOrders.Show();

                        Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Close UI view" });
                        base.Close();
                    }
                    catch(Exception ex)
                    {
                        Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Close UI view Exception:" + ex.StackTrace});
                    }
                }
                else
                {
                    try
                    {
                        Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Close UI view" });
                        base.Close(true);
                    }
                    catch(Exception ex)
                    {
                        Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Close UI view Exception:" + ex.StackTrace});
                    }
                }
            }
        }

        private void UpdateOrderBadge()
        {
        }
        /// <summary>
        /// Asks the user to confirm finishing. The status rows written by ExitForm already exist
        /// before the dialog appears. OK finishes the orders and navigates away. Cancel closes the
        /// dialog and shows the form's controls again, so work on the detail view can continue.
        /// </summary>
        private void SendShipmentAutomatic(List<COrder> pxlOrder)
        {
			
            StandardAlertBox(GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.OKCancel, PIAlertBox.EDialogIcons.Question, args =>
            {
                if (args.peButton == PIAlertBox.EAlertBoxButtons.OK)
                {
                    // FinishOrder always receives the whole list. Without a single order, the
                    // first list entry makes the call, and an empty list finishes nothing because
                    // of the null-conditional call.
                    if (pSingleOrder != null)
                    {
                        pSingleOrder.FinishOrder(pxlOrder);
                    }
                    else
                    {
                        var firstOrder = pxlOrder.FirstOrDefault();
                        firstOrder?.FinishOrder(pxlOrder);
                    }

                   
                    // As in ExitForm, these parents get a freshly created frmOrders instead of
                    // returning to the parent.
                    if (pParentForm is frmScanResult || pParentForm is frmMainMenu || pParentForm is frmMainMenuWithOverlay)
                    {
                        try
                        {
                            frmOrders xlOrders = (frmOrders) CreateFormAndHandleHeader(typeof(frmOrders));
                            xlOrders.BackAction = xlOrders.SaveAndBack;
                            xlOrders.Show();
                            
                            
                            Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Close UI view" });
                            // UpdateList on the new list is called only after this form has been
                            // closed.
                            base.Close();
                            xlOrders.UpdateList();
                        }
                        catch(Exception ex)
                        {
                            Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Close UI view Exception:" + ex.StackTrace});
                        }
                    }
                    else
                    {
                        // When the parent is already an orders list, it is refreshed in place
                        // before this form closes.
                        if (pParentForm is frmOrders)
                        {
                            var newForm = pParentForm as frmOrders;
                            // NewLayoutList "1" turns the linear layout on and any other value
                            // turns it off. A missing key leaves pbShowLinearLayout as it was.
                            if (generalSetting.pdxlMultiSetting.ContainsKey("NewLayoutList"))
                            {
                                if (generalSetting.pdxlMultiSetting.TryGetValue("NewLayoutList") == "1")
                                {
                                    newForm.pbShowLinearLayout = true;
                                }
                                else
                                {
                                    newForm.pbShowLinearLayout = false;
                                }
                            }
                                
                            newForm.UpdateList();
                        }
                        
                        try
                        {
                            Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Close UI view" });
                            base.Close(true);
                        }
                        catch(Exception ex)
                        {
                            Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Close UI view Exception:" + ex.StackTrace});
                        }
                    }

                    // The dialog is closed after navigation has been started on the OK path.
                    PIAlertBox.Close();
                }
                else
                {
                    // On Cancel the orders stay unfinished. The position list's click handler is
                    // subscribed again, and the barcode area, position list and buttons are made
                    // visible.
                    PIAlertBox.Close();

                    lstPositions.ItemClicked += lstPositions_ItemClicked;
                    layoutBarcodes.pbVisible = true;
                    lstPositions.pbVisible = true;
                    btnPhoto.pbVisibleNormal = true;
                    btnSave.pbVisibleNormal = true;
                    btnCancel.pbVisibleNormal = true;
                }
            });
        }

        /// <summary>
        /// Builds the text shown with the signature: the signer, the status description, package
        /// counts, a customer line for two customer settings, and the order references. It then
        /// opens frmSignature with SignatureRead as the callback.
        /// </summary>
        private void ShowSignatureView(string ssigner)
        {
            Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Show signature view" });

            // An existing signature image only exists for a single order. A null image is turned
            // into an empty string.
            string xsImage = pSingleOrder != null ? pSingleOrder.psSignature : "";

            if (xsImage == null)
            {
                xsImage = "";
            }
            
            string xsSignature = PIResourceStrings.GetStringResForLanguage("OrderDetail_Signatur", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode));
            string xsStatus = PIResourceStrings.GetStringResForLanguage("OrderDetail_StatusLabel", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode));
            string xsStatusDescription = "";

            // In pickup-sheet mode the selected code is looked up as a customer status, otherwise
            // as an order status, both in the customer's language. An unknown code yields an empty
            // description.
            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
            {
                CStatusCode xlStatusCode = CStatusCode.GetStatusForCodeWithLanguage((string)cmbStateNew.pSelectedValue, CStatusCode.EStatusType.CustomerStatus, CDriver.GetCurrentDriver().GetCustomerLanguageCode);
                xsStatusDescription = xlStatusCode == null ? "" : xlStatusCode.psDescription;
            }
            else
            {
                CStatusCode xlStatusCode = CStatusCode.GetStatusForCodeWithLanguage((string) cmbStateNew.pSelectedValue,CStatusCode.EStatusType.OrderStatus, CDriver.GetCurrentDriver().GetCustomerLanguageCode);
                xsStatusDescription = xlStatusCode == null ? "" : xlStatusCode.psDescription;
            }

            var xsOrder = "";
            
            // With several orders the references are joined after one label. For example,
            // references A1 and B2 build "label A1, B2, ", which is then trimmed.
            if (pxlOrder.Count > 1)
            {
                string xsRef = (PIResourceStrings.GetStringResForLanguage("ShipingOrderNr", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode)) + " ");
                foreach (COrder xlOrder in pxlOrder)
                {
                    xsRef = xsRef + xlOrder.psReference + ", ";
                }

                // The last ", " is cut off. Count > 1 guarantees that at least one reference was
                // appended, so the length is at least 2.
                xsRef = xsRef.Substring(0, xsRef.Length - 2);
                xsOrder = xsRef;
            }
            else
            {
                xsOrder = (PIResourceStrings.GetStringResForLanguage("ShipingOrderNr", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode)) + " " + pSingleOrder.psReference); 
            }

            string xsPackageCounts = "";

            // Any exception while counting, such as a position without a package unit list, blanks
            // the counts line and logs the stack trace at Error level. The signature view still
            // opens.
            try
            {
                if (pxlOrder.Count > 1)
                {
                    int xi4PackageCount = 0;
                    int xi4PackageCountFinished = 0;

                    // Under this customer setting, finished and total are counted per position
                    // rather than per package unit.
                    if (Application.peCustomerSetting == Application.ECustomerSetting.VELROREX)
                    {
                        foreach (COrder xlOrder in pxlOrder)
                        {
                            if (xlOrder.pxlPositions != null)
                            {
                                foreach (CPosition xlPosition in xlOrder.pxlPositions)
                                {
                                    // The flag stays true only while every unit has a status other
                                    // than the missing code. The first unit without one sets it
                                    // false and stops the scan. For example, units with statuses
                                    // [delivered], [missing] and [] stop at the second unit, so
                                    // that position is not finished. A position with no units
                                    // stays true.
                                    bool xbAllPackageUnitsMissing = true;
                                    foreach (CPackageUnit xlPackageUnit in xlPosition.pxlPackageUnits)
                                    {
                                        if (xlPackageUnit.pbStatusExists)
                                        {
                                            // LastOrDefault is used only as an existence test: any
                                            // status whose code differs from the missing code is
                                            // enough.
                                            if (xlPackageUnit.pxlStatus.Where(p => p.ps4StatusCode != CStatusCode.pi4PackageUnitStatusMissing).LastOrDefault() != null)
                                            {
                                                xbAllPackageUnitsMissing = true;
                                            }
                                            else
                                            {
                                                xbAllPackageUnitsMissing = false;
                                            }
                                        }
                                        else
                                        {
                                            xbAllPackageUnitsMissing = false;
                                        }

                                        if (!xbAllPackageUnitsMissing)
                                        {
                                            break;
                                        }
                                    }

                                    if (xbAllPackageUnitsMissing)
                                    {
                                        xi4PackageCountFinished++;
                                    }

                                    // Every position is counted in the total, so the line reads
                                    // finished positions / positions.
                                    xi4PackageCount++;
                                }
                            }
                        }
                    }
                    else
                    {
                        // For other settings, each package unit with at least one non-missing
                        // status is counted as finished.
                        foreach (COrder xlOrder in pxlOrder)
                        {
                            if (xlOrder.pxlPositions != null)
                            {
                                foreach (CPosition xlPosition in xlOrder.pxlPositions)
                                {
                                    foreach (CPackageUnit xlPackageUnit in xlPosition.pxlPackageUnits)
                                    {
                                        if (xlPackageUnit.pbStatusExists)
                                        {
                                            if (xlPackageUnit.pxlStatus.Where(p => p.ps4StatusCode != CStatusCode.pi4PackageUnitStatusMissing).LastOrDefault() != null)
                                            {
                                                xi4PackageCountFinished++;
                                            }

                                        }
                                    }
                                }
                            }

                            // The total comes from the order's stored pi4PackageUnitCounts, not
                            // from the units walked above. For example, a stored count of 4 and
                            // three units with a delivered status give "3 / 4". It is added even
                            // when the order has no positions.
                            xi4PackageCount += xlOrder.pi4PackageUnitCounts;
                        }
                    }

                    // The line reads "<label>: finished / total".
                    xsPackageCounts = GetRes("OrderDetail_MorePackages") + ": " + xi4PackageCountFinished.ToString() + " / " + xi4PackageCount.ToString();
                }
                else
                {
                    // Same two counting rules, applied to pSingleOrder alone.
                    int xi4PackageCount = 0;
                    int xi4PackageCountFinished = 0;

                    if (Application.peCustomerSetting == Application.ECustomerSetting.VELROREX)
                    {
                        if (pSingleOrder.pxlPositions != null)
                        {
                            foreach (CPosition xlPosition in pSingleOrder.pxlPositions)
                            {
                                bool xbAllPackageUnitsMissing = true;
                                foreach (CPackageUnit xlPackageUnit in xlPosition.pxlPackageUnits)
                                {
                                    if (xlPackageUnit.pbStatusExists)
                                    {
                                        if (xlPackageUnit.pxlStatus.Where(p => p.ps4StatusCode != CStatusCode.pi4PackageUnitStatusMissing).LastOrDefault() != null)
                                        {
                                            xbAllPackageUnitsMissing = true;
                                        }
                                        else
                                        {
                                            xbAllPackageUnitsMissing = false;
                                        }
                                    }
                                    else
                                    {
                                        xbAllPackageUnitsMissing = false;
                                    }

                                    if (!xbAllPackageUnitsMissing)
                                    {
                                        break;
                                    }
                                }

                                if (xbAllPackageUnitsMissing)
                                {
                                    xi4PackageCountFinished++;
                                }
                                
                                xi4PackageCount++;
                            }
                        }
                    }
                    else
                    {
                        if (pSingleOrder.pxlPositions != null)
                        {
                            foreach (CPosition xlPosition in pSingleOrder.pxlPositions)
                            {
                                foreach (CPackageUnit xlPackageUnit in xlPosition.pxlPackageUnits)
                                {
                                    if (xlPackageUnit.pbStatusExists)
                                    {
                                        if (xlPackageUnit.pxlStatus.Where(p => p.ps4StatusCode != CStatusCode.pi4PackageUnitStatusMissing).LastOrDefault() != null)
                                        {
                                            xi4PackageCountFinished++;
                                        }
                                    }
                                }
                            }
                        }

                        // As in the list case, the total comes from the stored unit count and not
                        // from the units walked above.
                        xi4PackageCount += pSingleOrder.pi4PackageUnitCounts;
                    }

                    xsPackageCounts = GetRes("OrderDetail_MorePackages") + ": " + xi4PackageCountFinished.ToString() + " / " + xi4PackageCount.ToString();
                }
            }
            catch (Exception ex)
            {
                xsPackageCounts = "";
                Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Error, psMessage = "Exception package counts:" + ex.StackTrace});
            }
            
            // A customer line is built only for the two customer settings tested below. For any
            // other setting it stays empty and is left out of the text.
            string xsCustomerCode = "";
            if (pxlOrder.Count > 1)
            {
                if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
                {
                    string xsCustomerOrderNoAdditionalInfo = "";
                    foreach (COrder xlOrder in pxlOrder)
                    {
                        xsCustomerOrderNoAdditionalInfo = xsCustomerOrderNoAdditionalInfo + xlOrder.psAdditionalShpInfo + ",";
                    }
                    
                    // The trailing comma is removed. For example, "X1,X2," becomes "X1,X2". Both
                    // settings use the same label resource and differ only in the field that is
                    // joined.
                    xsCustomerOrderNoAdditionalInfo = xsCustomerOrderNoAdditionalInfo.Substring(0, xsCustomerOrderNoAdditionalInfo.Length - 1);
                    xsCustomerCode = PIResourceStrings.GetStringResForLanguage("SignatureCustomerOrderLabelVelrorex", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode)) + " " + xsCustomerOrderNoAdditionalInfo;
                }
                else if (Application.peCustomerSetting == Application.ECustomerSetting.VELROREX)
                {
                    string xsCustomerNos = "";
                    foreach (COrder xlOrder in pxlOrder)
                    {
                        xsCustomerNos = xsCustomerNos + xlOrder.psCustomerNumber + ",";
                    }
                    
                    // The trailing comma is removed in the same way for the joined customer
                    // numbers.
                    xsCustomerNos = xsCustomerNos.Substring(0, xsCustomerNos.Length - 1);
                    xsCustomerCode = PIResourceStrings.GetStringResForLanguage("SignatureCustomerOrderLabelVelrorex", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode)) + " " + xsCustomerNos;
                }
            }
            else
            {
                if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
                {
                    xsCustomerCode = PIResourceStrings.GetStringResForLanguage("SignatureCustomerOrderLabelVelrorex", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode)) + " " + pSingleOrder.psAdditionalShpInfo;
                }
                else if (Application.peCustomerSetting == Application.ECustomerSetting.VELROREX)
                {
                    xsCustomerCode = PIResourceStrings.GetStringResForLanguage("SignatureCustomerOrderLabelVelrorex", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode)) + " " + pSingleOrder.psCustomerNumber;
                }
            }

            // The lines are: signature label with the signer, status label with the description,
            // package counts, the customer line (two settings only), and the order references. An
            // empty counts line still leaves its line break in the text.
            string xsSignerText = ""; 
            if (Application.peCustomerSetting == Application.ECustomerSetting.VELROREX)
            {
                xsSignerText = xsSignature + " " + ssigner + "\n" + xsStatus + " " + xsStatusDescription + "\n" + xsPackageCounts + "\n" + xsCustomerCode + "\n" + xsOrder;
            }
            else if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
            {
                xsSignerText = xsSignature + " " + ssigner + "\n" + xsStatus + " " + xsStatusDescription + "\n" + xsPackageCounts + "\n" + xsCustomerCode + "\n" + xsOrder;
            }
            else
            {
                xsSignerText = xsSignature + " " + ssigner + "\n" + xsStatus + " " + xsStatusDescription + "\n" + xsPackageCounts + "\n" + xsOrder;
            }
            // The stored image is passed only for a single order. The package item list and all
            // orders are handed over as well.
            frmSignature.EditSignature(this, pSingleOrder == null ? "" : xsImage, xsSignerText, SignatureRead,lstPackageItems,pxlOrder);
        }

        /// <summary>
        /// Stores the signer text and the selected state for each editable order. Each order is
        /// marked checked and saved, gets an end-scan time and moves to the Work record state, and
        /// then ExitForm is called. With no button type, ExitForm also writes its own status rows
        /// when a state is selected, and it may open the auto-finish dialog.
        /// </summary>
        private void SaveAndClose(string ssigner)
        {
            Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Save and Close" });

            if (pSingleOrder == null)
            {
                if (pxlOrder != null)
                {
                    foreach (COrder xlOrder in pxlOrder)
                    {
                        if (!xlOrder.pbReadOnly)
                        {
                            // One location fix is taken for each editable order written below.
                            PIGeoCoordinateData location = PIDevice.GetLocation();
                            // A location fix is taken separately for each editable order in the
                            // list.
                            Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Create staus for each order" });
                            // The loop runs exactly once, over xlOrder alone.
                            foreach (COrder order in new List<COrder> { xlOrder })
                            {
                                
                                if (location != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                                {
                                    order.psCoordinateLatitude = location.psLatitude;
                                    order.psCoordinateLongitude = location.psLongitude;
                                    order.piProviderType = location.piProviderType;
                                    order.pfAccuracy = location.pfAccuracy;
                                }
                                // The current record state is saved as peLastStatus before it is
                                // replaced by Work below.
                                order.peLastStatus = order.peRecordState;
                                order.psSignatureAsText = ssigner;

                                CStatus xlStatus3 = new CStatus();
                                xlStatus3.psComment = ((PILabel)txtComment).pText;
                                xlStatus3.peStatusType = CStatus.EStatusType.None;
                                // Unlike ExitForm, this status uses the combo value directly:
                                // there is no paper-delivery substitution and no remark.
                                xlStatus3.ps4StatusCode = (string)cmbStateNew.pSelectedValue;
                                xlStatus3.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;
                                xlStatus3.pi4OrderOId = order.pi4OId;
                                xlStatus3.pxtCreatedOn = DateTime.Now;
                                if (location != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                                {
                                    xlStatus3.psCoordinateLatitude = location.psLatitude;
                                    xlStatus3.psCoordinateLongitude = location.psLongitude;
                                    xlStatus3.piProviderType = location.piProviderType;
                                    xlStatus3.pfAccuracy = location.pfAccuracy;
                                }
                                
                                // make valid
                                order.pbChecked = true; 
                                order.pxtEndScan = DateTime.Now;
                                order.pbSaved = true;
                                // The move to Work is set on the object before the update, so the
                                // update persists it.
                                order.peRecordState = COrder.ERecordState.Work;
                                
                                // The status insert and the order update both run under a single
                                // acquisition of the lock.
                                using (CSQL.LockDb())
                                {
                                    CSQL.pDBLocked.Insert(xlStatus3);
                                    CSQL.pDBLocked.Update(order);
                                    Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "DB Update order" });
                                    Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "DB Insert status" });
                                }
                            }
                        }
                    }

                    // ExitForm runs whether or not any order in the list was editable.
                    ExitForm();
                    return;
                }

                ExitForm();
                return;
            }


            // Only the single order's read-only flag is checked. When it is editable, every order
            // in pxlOrder is updated, and all of them share one location fix.
            if (!pSingleOrder.pbReadOnly)
            {
                PIGeoCoordinateData location = PIDevice.GetLocation();
                foreach (COrder order in pxlOrder)
                {
                    if (location != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                    {
                        order.psCoordinateLatitude = location.psLatitude;
                        order.psCoordinateLongitude = location.psLongitude;
                        order.piProviderType = location.piProviderType;
                        order.pfAccuracy = location.pfAccuracy;
                    }

                    // The previous record state is kept in peLastStatus before Work is assigned
                    // further down.
                    order.peLastStatus = order.peRecordState;
                    order.psSignatureAsText = ssigner;

                    CStatus xlStatus1 = new CStatus();
                    xlStatus1.peStatusType = CStatus.EStatusType.None;
                    xlStatus1.psComment = ((PILabel)txtComment).pText;
                    xlStatus1.ps4StatusCode = (string)cmbStateNew.pSelectedValue;
                    xlStatus1.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;
                    xlStatus1.pi4OrderOId = order.pi4OId;
                    xlStatus1.pxtCreatedOn = DateTime.Now;
                    if (location != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                    {
                        xlStatus1.psCoordinateLatitude = location.psLatitude;
                        xlStatus1.psCoordinateLongitude = location.psLongitude;
                        xlStatus1.piProviderType = location.piProviderType;
                        xlStatus1.pfAccuracy = location.pfAccuracy;
                    }
                    
                    order.peRecordState = COrder.ERecordState.Work;

                    order.pxtEndScan = DateTime.Now;
                    order.pbChecked = true;
                    order.pbSaved = true;
                    
                    // As in the list path, the insert and the update share one lock.
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Insert(xlStatus1);
                        CSQL.pDBLocked.Update(order);
                        Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "DB Update order" });
                        Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "DB Insert status" });
                    }
                }

                ExitForm();
                return;
            }

            // A read-only single order is left without any writes here.
            ExitForm();
        }

        /// <summary>
        /// Cancel writes no status and never opens the auto-finish dialog. Every path below ends in
        /// ExitForm(peButtonType.Cancel), which only navigates away.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage { peLevel = Logging.LogLevel.Debug, psMessage = "Cancel is clicked" });

            // The sender is cast to PIButton and disabled while the click is handled. Each path
            // enables it again before calling ExitForm.
            var xlButton = (PIButton)sender;
            xlButton.pbEnabled = false;
            
            if (pSingleOrder != null)
            {
                // peLastStatus is set only in memory here. It reaches the database only in the
                // pickup branch below, where the order is updated.
                pSingleOrder.peLastStatus = pSingleOrder.peRecordState;

                if (!pSingleOrder.pbReadOnly)
                {
                    if (pSingleOrder.peOrderType == COrder.EOrderType.Pickup)
                    {
                        if (CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet)
                        {
                            // This case applies to an editable pickup order outside pickup-sheet
                            // mode that was never saved. The order is written back with pbSaved
                            // still false.
                            if (!pSingleOrder.pbSaved)
                            {
                                pSingleOrder.pbSaved = false;
                                using (CSQL.LockDb())
                                {
                                    CSQL.pDBLocked.Update(pSingleOrder);
                                }

                                xlButton.pbEnabled = true;
                                ExitForm(peButtonType.Cancel);
                                return;
                            }

                            xlButton.pbEnabled = true;
                            ExitForm(peButtonType.Cancel);
                            return;
                        }
                        
                        xlButton.pbEnabled = true;
                        ExitForm(peButtonType.Cancel);
                        return;
                    }

                    xlButton.pbEnabled = true;
                    ExitForm(peButtonType.Cancel);
                    return;
                }

                xlButton.pbEnabled = true;
                ExitForm(peButtonType.Cancel);
                return;
            }

            // Reached when no single order is set, for example when several orders are shown.
            xlButton.pbEnabled = true;
            ExitForm(peButtonType.Cancel);
        }

        /// <summary>
        /// Public entry point that runs ExitForm with no button type. It therefore writes status
        /// rows for a selected state and can open the auto-finish dialog.
        /// </summary>
        public void SaveAndBackDetails()
        {
            ExitForm();
        }

        /// <summary>
        /// A new PIResourceStrings is created on each call and asked for the resource with the key
        /// res.
        /// </summary>
        public string GetRes(string res)
        {
            PIResourceStrings xlStrings = new PIResourceStrings();
            return xlStrings.GetStringResource(res);
        }

        public partial class CStatusAdapter : PIDataAdapter
        {
            /// <summary>
            /// The adapter binds the list view to rows built from the "status_listviewitem" layout.
            /// </summary>
            public CStatusAdapter(PIListView listView) : base(listView, "status_listviewitem")
            {
            }

            /// <summary>
            /// Fills one row with the description, comment and creation time of a status.
            /// </summary>
            public override void FillRow(int i4Position, PIListViewItem lvi)
            {
                PILabel lblStatus = lvi.GetControl<PILabel>("lblStatus");
                PILabel lblWhen = lvi.GetControl<PILabel>("lblWhen");
                PILabel lblComment = lvi.GetControl<PILabel>("lblComment");

                // Each item's pData must be a CStatusListViewItem, otherwise the cast throws.
                CStatus xlStatus = ((CStatusListViewItem)lvi.pData).pStatus;
                
                // The code is looked up as a customer status without a language code, unlike in
                // ShowSignatureView. An unknown code shows an empty description.
                CStatusCode xlStatusCode = CStatusCode.GetStatusForCode(xlStatus.ps4StatusCode, CStatusCode.EStatusType.CustomerStatus);
                string xsDescription = xlStatusCode == null ? "" : xlStatusCode.psDescription;
                

                lblStatus.pText = xsDescription;
                lblComment.pText = xlStatus.psComment;
                // The creation time is formatted with the date pattern stored in the
                // OrderDetail_DateFormat resource.
                string xsTime = xlStatus.pxtCreatedOn.ToString(GetRes("OrderDetail_DateFormat"));
                lblWhen.pText = xsTime;
            }
        }
    }
}
