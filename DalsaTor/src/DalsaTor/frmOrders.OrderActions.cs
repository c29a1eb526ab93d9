/*
 * Implements the button and menu actions of the order list form: saving the order in work,
 * finishing, resending, deleting and reactivating orders, starting navigation, and choosing the
 * start tab. Most actions first ask for confirmation through an alert box and run their work
 * inside its callback, then refresh the list with UpdateList. Selection is read from the pbChecked
 * flag of the orders in m_xlOrders, and finishing always goes through FinishOrder on one order,
 * passing the whole selected list. Database writes are wrapped in CSQL.LockDb() and use
 * CSQL.pDBLocked while the lock is held. SetAdvancedStatusLabel builds the multi-line status
 * summary for one order and enables or disables its save button.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using DatabaseLib;
using Android.Content;
using Android.OS;
using SQLite;
using ThreadInterface;
using System.Linq;

namespace DalsaTor
{
	public partial class frmOrders: FormWithHeader
	{
        /// <summary>
        /// Handles the save button of an order row; the order comes from the button's pTag. Nothing
        /// happens unless the order's record state is Work. Pickup orders go straight to a yes/no
        /// confirmation. Other orders are routed by the advanced config entry
        /// "ChkStatusClosedAllowed": with "0", missing mandatory fields block saving; otherwise
        /// missing fields open a dialog that asks for a status text instead.
        /// </summary>
        public void btnSaveCurrentOrder_click(object sender, EventArgs e)
        {
            // Debounce: a second tap within 1000 ms of the last one is ignored. ElapsedRealtime is
            // monotonic milliseconds since boot, so clock changes do not affect it, and the
            // timestamp is a static field shared by all frmOrders instances.
            if (SystemClock.ElapsedRealtime() - frmOrders.mLastButtonMenuClickTime < 1000)
            {
                return;
            }
            frmOrders.mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Save current order"));
            PIButton btn = sender as PIButton;
            COrder order = (COrder)btn.pTag;

            if (order.peRecordState == COrder.ERecordState.Work)
            {
                if (order.peOrderType == COrder.EOrderType.Pickup)
                {
                    // On Yes the order is unchecked and finished on its own as a one-item list;
                    // the return below keeps pickup orders away from the mandatory-field check.
                    PIAlertBox.Show(this, GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Info, (AlertBoxEventArgs args) =>
                    {
                        if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                        {
                            // The list refreshed is the form on top when the dialog is answered,
                            // not necessarily this instance.
                            frmOrders activeForm = GUILayer.PIForm.pTopForm as frmOrders;
                            order.pbChecked = false;
                            List<COrder> xlSelectedOrders = new List<COrder>();
                            xlSelectedOrders.Add(order);
                            order.FinishOrder(xlSelectedOrders, false);
                            activeForm.UpdateList();
                        }
                        PIAlertBox.Close();
                    }, -1);

                    return;
                }
                // Single requires exactly one advanced config entry with this key and throws if
                // there are none or several.
                if (CConfig.pAdvancedConfigList().Single(c => c.psKey == "ChkStatusClosedAllowed").psValue == "0")
                {
                    // CheckMandatoryFieldsForOrder returns an empty string when nothing is
                    // missing; any other text names the missing fields and is shown to the user.
                    string missing = CheckMandatoryFieldsForOrder(order);
                    if (missing != "")
                    {
                        PIExtraMessageBox.StatusClosedAllowedMessage(this, missing);
                        return;
                    }

                    PIAlertBox.Show(this, GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Info, (AlertBoxEventArgs args) =>
                    {
                        if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                        {
                            frmOrders activeForm = GUILayer.PIForm.pTopForm as frmOrders;
                            order.pbChecked = false;
                            List<COrder> xlSelectedOrders = new List<COrder>();
                            xlSelectedOrders.Add(order);
                            order.FinishOrder(xlSelectedOrders, false);
                            activeForm.UpdateList();
                        }
                        PIAlertBox.Close();
                    }, -1);
                }
                else
                {
                    string missing = CheckMandatoryFieldsForOrder(order);
                    if (missing != "")
                    {
                        // The dialog's callback receives the entered status text, which is stored
                        // as the order's status description before the order is finished, so the
                        // order can close despite the missing fields.
                        PIExtraMessageBox.StatusClosedNotAllowedMessage(this, new Action<string>((statustext) =>
                        {
                            order.pbChecked = false;
                            order.psStatusDescription = statustext;
                            List<COrder> xlSelectedOrders = new List<COrder>();
                            xlSelectedOrders.Add(order);
                            order.FinishOrder(xlSelectedOrders, false);
                            frmOrders activeForm = GUILayer.PIForm.pTopForm as frmOrders;
                            activeForm.UpdateList();
                        }), missing);
                    }
                    else
                    {
                        // No fields missing: the same confirmation as for pickup orders is shown.
                        PIAlertBox.Show(this, GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Info, (AlertBoxEventArgs args) =>
                        {
                            if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                            {
                                frmOrders activeForm = GUILayer.PIForm.pTopForm as frmOrders;
                                order.pbChecked = false;
                                List<COrder> xlSelectedOrders = new List<COrder>();
                                xlSelectedOrders.Add(order);
                                order.FinishOrder(xlSelectedOrders, false);
                                activeForm.UpdateList();
                            }
                            PIAlertBox.Close();
                        }, -1);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when config piChkDamagePattern is 1, the order is not null, and at
        /// least one package unit without a picture has a last status code listed in the damage
        /// statuses of the first CDamageCode row. Example: a unit with no picture whose statuses
        /// end in a code contained in pilDmgStatus makes the result true; a unit with a picture is
        /// never checked.
        /// </summary>
        private static bool CheckForDamageStatus(COrder order)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Check for damage status"));
            bool phCallDamageStatus = false;
            if (CConfig.pCurrent.piChkDamagePattern == 1 && order != null)
            {
                foreach (CPackageUnit packageUnit in order.pxlPackageUnits)
                {
                    if (packageUnit.psPictureGuid == null || packageUnit.psPictureGuid == "")
                    {
                        CDamageCode damageCode = null;
                        // The damage code table is read once for each unit without a picture, each
                        // time under the database lock.
                        using (CSQL.LockDb())
                        {
                            damageCode = CSQL.pDBLocked.Table<CDamageCode>().FirstOrDefault();
                        }
                        if (damageCode != null)
                        {
                            List<string> dmgStatus = damageCode.pilDmgStatus;
                            // The Count() > 0 guard keeps LastOrDefault from returning null before
                            // ps4StatusCode is read; only the most recent status of the unit
                            // counts.
                            if (packageUnit.pxlStatus.Count() > 0 && dmgStatus.Contains(packageUnit.pxlStatus.LastOrDefault().ps4StatusCode))
                            {
                                phCallDamageStatus = true;
                            }
                        }
                    }
                }
            }
            return phCallDamageStatus;
        }

        /// <summary>
        /// Marks a checked order row orange and an unchecked one white, so the row colour follows
        /// pbChecked each time it is set.
        /// </summary>
        private static void SetCheckColor(GUILayer.PILayoutListForOrder view, DataItemOrderView data)
        {
            if (data.pOrder.pbChecked)
            {
                view.SetBackgroundColor(System.Drawing.Color.Orange);
            }
            else
            {
                view.SetBackgroundColor(System.Drawing.Color.White);
            }
        }

        /// <summary>
        /// Fills the label "lblAdvancedStatus" with one line each for the time slot (if any), the
        /// last customer status at the visited address, the signatory, the kind of signature,
        /// whether a picture exists, and the order's own last status. It also enables btnSave only
        /// when the order has at least one status. If the label does not exist the method returns
        /// without touching the button.
        /// </summary>
        private void SetAdvancedStatusLabel(COrder Order, PIButton btnSave)
        {
            try
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "SetAdvancedStatusLabel with RecordState: " + Order.peRecordState.ToString()));

                GUILayer.PILabel label = base.GetControl<GUILayer.PILabel>("lblAdvancedStatus");
                if (label == null)
                    return;

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set advanced status label"));
                label.pbVisible = true;
                StringBuilder stringBuilder = new StringBuilder();

                // The time slot line is left out when it is null or empty, so the label may start
                // with the status line.
                if (Order.psTimeSlot != null && Order.psTimeSlot != "")
                {
                    stringBuilder.AppendLine(Order.psTimeSlot);
                }
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Get AddressOid"));
                // The address status is looked up by the OId of the address the order reports as
                // visited, not by an order key.
                int currentAddressOid = Order.GetVisitedAddress().pi4OId;
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "AddressOId=" + currentAddressOid.ToString()));
                CStatus stLastStatus = null;
                using (CSQL.LockDb())
                {
                    // Newest status first by creation time, so FirstOrDefault yields the latest
                    // status at that address, or null when none exists.
                    stLastStatus = CSQL.pDBLocked.Table<CStatus>()
                    .Where(st => st.pi4AddressOId == currentAddressOid)
                    .OrderByDescending(x => x.pxtCreatedOn).FirstOrDefault();
                }
                if (stLastStatus != null)
                {
                    CStatusCode status = CStatusCode.GetStatusForCode(stLastStatus.ps4StatusCode, CStatusCode.EStatusType.CustomerStatus);
                    // A code that is unknown or has an empty description yields an empty text
                    // after the label prefix.
                    string statusDescription = status == null ? "" : (string.IsNullOrEmpty(status.psDescription) ? "" : status.psDescription);
                    string statusToDisplay = "";

                    //check for special states
                    if (stLastStatus.ps4StatusCode == "-1")
                    {
                        statusToDisplay = statusDescription;
                    }
                    else
                    {
                        statusToDisplay = statusDescription;
                    }

                    stringBuilder.AppendLine(GetRes("OrderWorkStatus_YesOrderStatus") + " " + statusToDisplay);
                }
                else
                {
                    stringBuilder.AppendLine(GetRes("OrderWorkStatus_NoOrderStatus"));
                }
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set signature info"));
                stringBuilder.AppendLine(GetRes("OrderWorkStatus_SignatoryLabel") + " " + Order.psSignatureAsText);

                // Signature precedence: paper signature with a stored paper image, then paper
                // signature alone, then whether a digital signature string exists.
                if (Order.pbSignatureBon && !string.IsNullOrEmpty(Order.psSignaturePaperImage))
                {
                    stringBuilder.AppendLine(GetRes("SignatureOnPaperWithPhoto"));
                }
                else if (Order.pbSignatureBon)
                {
                    stringBuilder.AppendLine(GetRes("SignatureOnPaper"));
                }
                else
                {
                    stringBuilder.AppendLine(Order.psSignature == "" || Order.psSignature == null ? GetRes("OrderWorkStatus_SignatureNo") : GetRes("OrderWorkStatus_SignatureYes"));
                }
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set signature info sucess"));

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set picture infos"));
                bool bHasPicture = false;
                // Stops at the first package unit that has a picture GUID; null and empty both
                // count as no picture.
                foreach (CPackageUnit unit in Order.pxlPackageUnits)
                {
                    if (unit.psPictureGuid != "" && unit.psPictureGuid != null)
                    {
                        bHasPicture = true;
                        break;
                    }
                }
                stringBuilder.AppendLine(bHasPicture ? GetRes("OrderWorkStatus_PictureYes") : GetRes("OrderWorkStatus_PictureNo"));
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set picture infos success"));

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Get status for Order"));
                // The save button state is tied to this check: an order with no status cannot be
                // saved from here.
                if (Order.pxlStatus.Count > 0)
                {
                    btnSave.pbEnabled = true;
                    //last status value always serves as the on to display
                    string strLastStatus = Order.pxlStatus.Last().ps4StatusCode;
                    string strStatusToDisplay = "";
                    // In PickupSheet mode the code is resolved against the customer status codes,
                    // otherwise against the shipment status codes as an order status.
                    if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                    {
                        // An unknown code falls back to the "-1" entry; that fallback is read with
                        // the indexer before the call, so the dictionary must hold a "-1" key even
                        // when the code is known.
                        CStatusCode status = Extensions.TryGetValue(CStatusCode.pDicCustomerStatusCodes, strLastStatus, CStatusCode.pDicCustomerStatusCodes["-1"]);
                        CStatusCode codeDetails = CStatusCode.GetStatusForCode(status.ps4StatusCode, CStatusCode.EStatusType.CustomerStatus);
                        string statusDescription = codeDetails == null ? "" : codeDetails.psDescription;

                        if (status.ps4StatusCode == "-1")
                        {
                            strStatusToDisplay = statusDescription;
                        }
                        else
                        {
                            strStatusToDisplay = statusDescription;
                        }
                    } else
                    {
                        CStatusCode status = Extensions.TryGetValue(CStatusCode.pdicShipmentStatusCodes, strLastStatus, CStatusCode.pdicShipmentStatusCodes["-1"]);
                        CStatusCode codeDetails = CStatusCode.GetStatusForCode(status.ps4StatusCode, CStatusCode.EStatusType.OrderStatus);
                        string statusDescription = codeDetails == null ? "" : codeDetails.psDescription;

                        if (status.ps4StatusCode == "-1")
                        {
                            strStatusToDisplay = statusDescription;
                        }
                        else
                        {
                            strStatusToDisplay = statusDescription;
                        }
                    }
                    stringBuilder.AppendLine(GetRes("OrderDetail_StatusLabel") + " " + strStatusToDisplay);
                }
                else
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Order status is nort available"));
                    btnSave.pbEnabled = false;
                    stringBuilder.AppendLine(GetRes("OrderWorkStatus_NoShipStatus"));
                }

                // The label text is written only after every line was built, so an exception
                // leaves the previous text in place.
                label.pText = stringBuilder.ToString();
            }
            catch (Exception e)
            {
                // Any failure while building the text is only written to the console and the log;
                // the caller is not told.
                System.Console.WriteLine("Exception Set advanced label:" + e.StackTrace);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception Set Advanced label:" + e.StackTrace));
            }
        }

        /// <summary>
        /// Delivery and pickup details both open the same OpenDetails view.
        /// </summary>
        private void ShowDeliveryDetails(COrder order)
        {
            OpenDetails(order);
        }

        private void ShowPickupDetails(COrder order)
        {
            OpenDetails(order);
        }


        /// <summary>
        /// Starts navigation for the first checked order, using that order's type to pick its
        /// address; with no order checked nothing happens.
        /// </summary>
        void NavigateToOrder()
        {

            COrder order = m_xlOrders.Where(o => (o.pbChecked)).FirstOrDefault();

            if(order != null)
            {
                NavigateToAddress(order.peOrderType);
            }
        }
        

        /// <summary>
        /// After confirmation, finishes every checked order in one FinishOrder call made on the
        /// first of them. With no order checked only the list is refreshed.
        /// </summary>
        void FinishSelecteOrders()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Finish orders"));

            StandardAlertBox(GetRes("Order_SaveWorkBtn"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Info, (AlertBoxEventArgs args) =>
            {
                if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                {
                    List<COrder> xlSelectedOrders = m_xlOrders.Where(o => (o.pbChecked)).ToList();
                    COrder order = xlSelectedOrders.FirstOrDefault();
                    if(order != null)
                        order.FinishOrder(xlSelectedOrders, false);

                    UpdateList();
                }
                PIAlertBox.Close();
            }, -1);
        }


        /// <summary>
        /// Deletes every order in m_xlOrders, checked or not, but only while tab page 3 is active.
        /// A 2000 ms debounce uses the instance field mLastOrderListFieldClickTime, separate from
        /// the static save-button timestamp.
        /// </summary>
        void btnDeleteDoneOrders_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - this.mLastOrderListFieldClickTime < 2000L)
            {
                return;
            }
            mLastOrderListFieldClickTime = SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Delete finished orders"));
            if (m_tabControl.pi4ActivePage == 3)
            {
                // When the current driver's general settings hold a non-empty
                // "DelShipmentPassword", deletion needs that password; otherwise a yes/no
                // confirmation is enough.
                CMTGeneralSettings orderSettings = CDriver.GetCurrentDriver().pGeneralSettings;
                bool deletePasswordExists = false;
                string delPassword = "";
                if (orderSettings.pdxlMultiSetting.ContainsKey("DelShipmentPassword") && !string.IsNullOrEmpty(orderSettings.pdxlMultiSetting.TryGetValue("DelShipmentPassword")) )
                {
                    delPassword = orderSettings.pdxlMultiSetting.TryGetValue("DelShipmentPassword");
                    deletePasswordExists = true;
                }
                if (deletePasswordExists)
                {
                    AlertBoxWithPasswordTextInput(GetRes("Order_Delete2"), GetRes("Order_DeletePassword"), PIAlertBoxBase.EAlertBoxButtons.OkAbort, PIAlertBoxBase.EDialogIcons.Alert, (AlertBoxBaseEventArgs args) =>
                    {
                        if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.Ok)
                        {
                            // The entered text must match the stored password exactly, with case
                            // counting; a mismatch only shows the wrong-password message and
                            // deletes nothing.
                            if (delPassword.Equals(PIAlertBoxWithPasswordTextInput.m_cInstance.GetTextInput()))
                            {
                                using (CSQL.LockDb())
                                {
                                    // On the password path the twin orders of direct load orders
                                    // are deleted as on the confirmation path below.
                                    foreach (COrder order in m_xlOrders)
                                    {
                                        // Links are removed before each row is deleted, for the
                                        // twin order as for the order itself, so no link rows
                                        // point at deleted orders.
                                        if (order.pTransportOrderType == CTransportOrder.ETransportOrderType.DirectLoad && order.pTwinOrder != null)
                                        {
                                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Delete twin order"));
                                            order.pTwinOrder.DeleteOrderLinks();
                                            CSQL.pDBLocked.Delete(order.pTwinOrder);
                                        }
                                        order.DeleteOrderLinks();
                                        CSQL.pDBLocked.Delete(order);
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Delete order"));
                                    }
                                }

                                UpdateList();
                            } else
                            {
                                PasswordIsWrong();
                            }
                        }
                        // The password dialog is closed on every answer, whether the password
                        // matched, failed or the dialog was aborted.
                        PIAlertBoxWithPasswordTextInput.m_cInstance.Close();
                    }, 0, delPassword);
                }
                else
                {
                    StandardAlertBox(GetRes("Order_Delete2"), GetRes("Order_DeleteAll"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Stop, (AlertBoxEventArgs args) =>
                    {
                        if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                        {
                            // All deletes run under one lock, so the list refresh happens only
                            // after every order and twin order is gone.
                            using (CSQL.LockDb())
                            {
                                foreach (COrder order in m_xlOrders)
                                {
                                    if (order.pTransportOrderType == CTransportOrder.ETransportOrderType.DirectLoad && order.pTwinOrder != null)
                                    {
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Delete twin order"));
                                        order.pTwinOrder.DeleteOrderLinks();
                                        CSQL.pDBLocked.Delete(order.pTwinOrder);
                                    }
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Delete order"));
                                    order.DeleteOrderLinks();
                                    CSQL.pDBLocked.Delete(order);
                                }
                            }
                            UpdateList();
                        }
                        PIAlertBox.Close();
                    }, -1);
                }
            }
        }

        /// <summary>
        /// Sends the checked orders again through the same FinishOrder call as finishing, with a
        /// fixed dialog text instead of a resource lookup.
        /// </summary>
        void ResendSelecteOrders()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Resend orders"));

            StandardAlertBox("Übertragen", "Selektierte Sendenungen erneut übertragen?", PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Stop, (AlertBoxEventArgs args) =>
            {
                if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                {
                    List<COrder> xlSelectedOrders = m_xlOrders.Where(o => (o.pbChecked)).ToList();
                    COrder order = xlSelectedOrders.FirstOrDefault();
                    if(order != null)
                        order.FinishOrder(xlSelectedOrders, false);
                    UpdateList();
                }
                PIAlertBox.Close();
            }, -1);
        }

        /// <summary>
        /// Puts each checked order back to the Sleep record state, makes it editable and clears its
        /// signature text, images and paths before updating its row. When exactly one order was
        /// reactivated, its detail form opens at once; otherwise only the list is refreshed.
        /// </summary>
        void ReactivateFinishedOrders()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Reactivate order"));

            StandardAlertBox(GetRes("Order_OrderReactivateMsgLabel"), GetRes("Order_OrderReactivate"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Stop, (AlertBoxEventArgs args) =>
            {
                // The counter is reset for each dialog answer and counts only the checked orders
                // that were updated.
                int reactivatedOrders = 0;
                if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                {
                    using (CSQL.LockDb())
                    {
                        foreach (COrder order in m_xlOrders.Where(o => (o.pbChecked)))
                        {
                            reactivatedOrders++;
                            order.peRecordState = COrder.ERecordState.Sleep;
                            order.pbReadOnly = false;
                            order.psSignature = "";
                            order.psSignatureAsText = "";
                            order.psSignatureMediaImagePath = "";
                            order.psSignaturePaperImage = "";
                            CSQL.pDBLocked.Update(order);
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Update order"));
                        }
                    }

                    if (reactivatedOrders==1)
                    {
                        //find instance and fire immediatly
                        List<COrder> xlSelectedOrders = m_xlOrders.Where(o => (o.pbChecked)).ToList();
                        UpdateList();

                        frmOrderDetail frm = this.CreateFormAndHandleHeader(typeof(frmOrderDetail)) as frmOrderDetail;
                        frm.pxlOrder = xlSelectedOrders;
                        // f_FormClosed is attached to BeforeClose so this form can react when the
                        // detail form closes.
                        frm.BeforeClose += f_FormClosed;
                        frm.Show(false);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Show order details view"));
                    }
                    else
                    {
                        UpdateList();
                    }
                }
                PIAlertBox.Close();
            }, -1);
        }

        /// <summary>
        /// Opens the external navigation for the first checked order with city, street and zip.
        /// Shipments and any other type use the recipient address, pickups use the sender address.
        /// The navigation system comes from the stored preference as an int.
        /// </summary>
        void NavigateToAddress(COrder.EOrderType orderType)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Start navigation"));

            COrder order = m_xlOrders.Where(o => (o.pbChecked)).FirstOrDefault();

            if (orderType == COrder.EOrderType.Shipment)
            {
                PIDevice.NavigateToLoaction(this, order.pRecipientAddress.psCity, order.pRecipientAddress.psStreet1, order.pRecipientAddress.psZip, (int)(CConfigPreference.GetConfigPreference()).peNavigationSystem);
            }
            else if (orderType == COrder.EOrderType.Pickup)
            {
                PIDevice.NavigateToLoaction(this, order.pSenderAddress.psCity, order.pSenderAddress.psStreet1, order.pSenderAddress.psZip, (int)(CConfigPreference.GetConfigPreference()).peNavigationSystem);
            }
            else
            {
                PIDevice.NavigateToLoaction(this, order.pRecipientAddress.psCity, order.pRecipientAddress.psStreet1, order.pRecipientAddress.psZip, (int)(CConfigPreference.GetConfigPreference()).peNavigationSystem);
            }
        }

        /// <summary>
        /// Chooses the start tab from the first order in the database whose record state has the
        /// numeric value 6. Pickup orders select page 1; other orders use the driver's
        /// pi4ShowOrderDetails setting: 2 selects page 1, 4 selects page 2, any other value page 0.
        /// Example: a shipment with the setting 4 opens page 2.
        /// </summary>
        void SetActiveTabForWorkStatus()
        {

            CMTGeneralSettings orderSettings = CDriver.GetCurrentDriver().pGeneralSettings;
            COrder order = null;
            using (CSQL.LockDb())
            {
               order = CSQL.pDBLocked.Table<COrder>().Where(o => (int)o.peRecordState == 6).FirstOrDefault();
            }

            // With no such order the active tab and the list stay as they are.
            if (order != null)
            {
                    
                if (order.peOrderType == COrder.EOrderType.Pickup)
                {
                    m_tabControl.pi4ActivePage = 1;
                }
                else
                {
                    if (orderSettings.pi4ShowOrderDetails == 2)
                    {
                        m_tabControl.pi4ActivePage = 1;
                    }
                    else if (orderSettings.pi4ShowOrderDetails == 4)
                    {
                        m_tabControl.pi4ActivePage = 2;
                    }
                    else
                    {
                        m_tabControl.pi4ActivePage = 0;
                    }
                }

                UpdateList();
            }
        }


    }
}
