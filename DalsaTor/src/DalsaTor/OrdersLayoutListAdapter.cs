/*
 * Builds and manages the rows of an order list on Android: Add inflates one layout per order,
 * fills it through ShowNormalView and appends it to the container, while Clear empties both the
 * data list and the container. ShowNormalView picks labels, icons and button visibility from the
 * order's record state, its order type and the configured application mode. It wires the
 * work-order buttons to static click handlers, which find their order through each button's pTag.
 * The reject, remove and save handlers share one debounce timestamp, confirm through alert boxes,
 * then change the order and refresh the top frmOrders list. Static fields are shared by every row:
 * lblAdvancedStatus is reassigned per row before SetAdvancedStatusLabel fills it, and _listView
 * must be assigned before any handler that opens a dialog runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.OS;
using BaseLib;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using SQLite;

namespace DalsaTor
{
    /// <summary>
    /// Host control for the order rows; it supplies pLinearLayoutView and pForm, and the same type
    /// is used as the wrapper of each inflated row.
    /// </summary>
    public class OrdersLayoutListAdapter : PILayoutListForOrder
    {
        /// <summary>
        /// Selects which renderer Add uses for each new row; only NormalView and the default case
        /// fill the row's controls.
        /// </summary>
        private EOrderViewType m_peOrderViewType;
        /// <summary>
        /// Layout resource id inflated once per row in Add.
        /// </summary>
        private int m_pi4ResourceId;
        /// <summary>
        /// Shared by all rows and reassigned in ShowNormalView just before SetAdvancedStatusLabel
        /// runs, so that method writes to the label of the row currently being built.
        /// </summary>
        private static PILabel lblAdvancedStatus;
        private static PIImage imgInfo;
        /// <summary>
        /// The static handlers take their parent form from this field when showing dialogs, so it
        /// must be set before any work-order button or info button is clicked.
        /// </summary>
        public static PIListView _listView;
        /// <summary>
        /// Data items in the same order as the row views in pLinearLayoutView; Clear and Add keep
        /// the two in step.
        /// </summary>
        public List<DataItemOrder> dataItems;
        /// <summary>
        /// Holds the most recently opened handling-instructions form; each info click replaces it.
        /// </summary>
        public static frmHandlingInstructions instructions;
        /// <summary>
        /// Elapsed-realtime milliseconds of the last accepted click, shared by the reject, remove
        /// and save handlers, so a click on any of them within one second of an accepted click on
        /// another is ignored.
        /// </summary>
        private static long mLastButtonMenuClickTime = 0;

        /// <summary>
        /// Only forwards the parent form and host view to the base list control.
        /// </summary>
        public OrdersLayoutListAdapter(PIForm parent, Android.Views.View btn) : base(parent, btn)
        {

        }
        /// <summary>
        /// Removes every data item and every row view together, so positions in dataItems keep
        /// matching the child views.
        /// </summary>
        public void Clear()
        {
            dataItems.Clear();
            ((Android.Views.ViewGroup)pLinearLayoutView).RemoveAllViews();
        }
        /// <summary>
        /// Rows are appended, never inserted, so the new item's view always ends up last in the
        /// container.
        /// </summary>
        public void Add(DataItemOrderView newItem)
        {
            dataItems.Add(newItem);
            // Inflates against the container for layout parameters but with attachToRoot false, so
            // the row is attached only by the AddView call at the end, after its controls are
            // filled.
            Android.Views.View view = ((Android.App.Activity)PIActivity.pLastCreatedForm).LayoutInflater.Inflate(m_pi4ResourceId, (Android.Views.ViewGroup)pLinearLayoutView, false);
            // Wraps the inflated view so ShowNormalView can find child controls by name through
            // GetControl.
            PILayoutListForOrder poControl = PIControl.FromView<PILayoutListForOrder>(pForm, view);
            switch (m_peOrderViewType)
            {
                case EOrderViewType.NormalView:
                    ShowNormalView(newItem, poControl);
                    break;
                // For DirectLoadView and SpecialStatusView nothing is filled in, so the inflated
                // layout is appended as it is.
                case EOrderViewType.DirectLoadView:
                    break;
                case EOrderViewType.SpecialStatusView:
                    break;
                default:
                    ShowNormalView(newItem, poControl);
                    break;
            }
            ((Android.Views.ViewGroup)pLinearLayoutView).AddView(view);
        }
        /// <summary>
        /// A new PIResourceStrings is created on every call; the key is passed through unchanged,
        /// so callers build keys such as "StatusCodePremium_" plus a dictionary key.
        /// </summary>
        public static string GetRes(string res)
        {
            PIResourceStrings resources = new PIResourceStrings();
            return resources.GetStringResource(res);
        }
        /// <summary>
        /// Fills one row: looks up its controls, then sets texts, icons and visibilities from the
        /// order's record state and type, and wires click handlers. The PickupSheet application
        /// mode switches between two renderings of the same data: other modes get HTML labels, load
        /// units, load date and a deviation note, while PickupSheet gets plain texts, a COD amount
        /// and a clickable status button. A final pass sets the type icon again, and the checkbox
        /// and press colour are wired last.
        /// </summary>
        private void ShowNormalView(DataItemOrderView newItem, PILayoutListForOrder view)
        {
            PIImage symbol = view.GetControl<PIImage>("symbol");
            PILabel txtTitle = view.GetControl<PILabel>("txtTitle");
            PILabel lblCompany = view.GetControl<PILabel>("lblCompany");
            PILabel lblAddress = view.GetControl<PILabel>("lblAddress");
            PILabel lblPlace = view.GetControl<PILabel>("lblPlace");
            PILabel lblWeight = view.GetControl<PILabel>("lblWeight");
            // Only looked up outside PickupSheet mode; every later use sits behind the same mode
            // check, so the null value is not dereferenced.
            PILabel lblDescription = null;
            if (CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet)
            {
                lblDescription = view.GetControl<PILabel>("lblDescription");
            }

            PIButton btnWorkStatus = view.GetControl<PIButton>("btnSaveCurrentOrder");
            PIButton btnRemoveOrder = view.GetControl<PIButton>("btnRemoveOrder");
            PIButton btnSaveWorkOrder = view.GetControl<PIButton>("btnSaveWorkOrder");
            PILabel lblCOD = view.GetControl<PILabel>("lblCOD");
            PILabel lblPremiumText = view.GetControl<PILabel>("lblPremiumText");
            // Same rule as lblDescription: outside PickupSheet these are looked up, otherwise they
            // stay null.
            PILabel lblReceipientLabel = null, lblRecCompany = null, lblRecAddress = null, lblRecPlace = null;
            if (CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet)
            {
                lblReceipientLabel = view.GetControl<PILabel>("lblRecipientLabel");
                lblRecCompany = view.GetControl<PILabel>("lblRecipientCompany");
                lblRecAddress = view.GetControl<PILabel>("lblRecipientAddress");
                lblRecPlace = view.GetControl<PILabel>("lblRecipientPlace");
            }

            // Every label and icon below is filled from this order; the click lambdas further down
            // re-read newItem.pOrder when they run.
            COrder order = newItem.pOrder;

            // Only instructions whose handling instruction exists and has a picture are collected
            // for the icon slots.
            if (order.hasInstructions && order.pxlInstructions != null)
            {
                List<CHandlingInstruction> instructions = new List<CHandlingInstruction>();
                foreach (CInstruction item in order.pxlInstructions)
                {
                    if (item.pHandlingInstractions != null && item.pHandlingInstractions.pbHasPicture)
                    {
                        instructions.Add(item.pHandlingInstractions);
                    }
                }
                if (instructions != null)
                {
                    int icounter = 1;
                    // The row offers four icon slots, hi_1 to hi_4; with five or more picture
                    // instructions the slots are left as the layout has them. Example: two
                    // instructions fill hi_1 and hi_2, icounter ends at 3, and the loop below
                    // hides hi_3 and hi_4.
                    if (instructions.Count < 5)
                    {
                        foreach (CHandlingInstruction itemI in instructions)
                        {
                            PIImage img = view.GetControl<PIImage>("hi_" + icounter);
                            // An instruction whose image or icon bytes are missing still uses up a
                            // slot, which is then hidden.
                            if (itemI.pHIImage != null && itemI.pHIImage.paIcon != null)
                            {
                                img.SetImageFromByteArray(itemI.pHIImage.paIcon);
                                img.pbVisible = true;
                            } else
                            {
                                img.pbVisible = false;
                            }
                            icounter++;
                        }
                        // With no collected instructions icounter stays 1 and all four slots are
                        // hidden; with exactly four it reaches 5 and nothing is hidden.
                        if (icounter < 5)
                        {
                            for (int i = icounter; i < 5; i++)
                            {
                                PIImage img = view.GetControl<PIImage>("hi_" + i);
                                img.pbVisible = false;
                            }
                        }
                    }

                }
            }

            // Each premium key becomes one line of localized text, looked up as
            // "StatusCodePremium_" plus the key; a null or empty dictionary hides the label.
            if (order.pDictPremiumOrder != null && order.pDictPremiumOrder.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (var pitem in order.pDictPremiumOrder)
                {
                    sb.AppendLine(GetRes("StatusCodePremium_" + pitem.Key));
                }
                lblPremiumText.pText = sb.ToString();
                lblPremiumText.pbVisible = true;
            }
            else
            {
                lblPremiumText.pbVisible = false;
            }

            // Only rows in the Work state get the three work-order buttons wired; pTag carries the
            // order because the static handlers have no other way to know which row was clicked.
            if (order.peRecordState == COrder.ERecordState.Work)
            {
                if (order.pr4COD > 0)
                {
                    lblCOD.pbVisible = true;
                }
                else
                {
                    lblCOD.pbVisible = false;
                }
                // Removing the same static method before adding it keeps at most one subscription,
                // since delegates to the same static method compare equal, even if a row is filled
                // more than once.
                btnRemoveOrder.Click -= new EventHandler(btnRemoveOrder_click);
                btnRemoveOrder.Click += new EventHandler(btnRemoveOrder_click);

                btnWorkStatus.Click -= new EventHandler(btnRejectWorkOrder_click);
                btnWorkStatus.Click += new EventHandler(btnRejectWorkOrder_click);

                btnSaveWorkOrder.Click -= new EventHandler(btnSaveCurrentOrder_click);
                btnSaveWorkOrder.Click += new EventHandler(btnSaveCurrentOrder_click);

                btnRemoveOrder.pTag = order;
                btnWorkStatus.pTag = order;
                btnSaveWorkOrder.pTag = order;
            }
            // A checked order makes the form's multi-status button visible with the mark-orders
            // text; unchecked orders do not hide it again here.
            if (order.pbChecked)
            {
                if ((view.pForm as frmOrders).btnStatusMultiple != null)
                {
                    (view.pForm as frmOrders).btnStatusMultiple.pLocalizeText = "Order_MarkOrders";
                    (view.pForm as frmOrders).btnStatusMultiple.pbVisible = true;
                }
            }

            // The title is the order reference in both modes.
            txtTitle.pText = order.psReference;
            if (CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet)
            {
                PILabel lblCountry = view.GetControl<PILabel>("lblCountry");
                PILabel lblLoadUnits = view.GetControl<PILabel>("lblLoadUnits");
                PILabel lblLoadDate = view.GetControl<PILabel>("lblLoadDate");
                PILabel lblDeviationNote = view.GetControl<PILabel>("lblDeviation");
                // "0.##" prints at most two decimals and drops trailing zeros, e.g. 12.5 becomes
                // "12.5" and 3.0 becomes "3".
                lblWeight.pHtmlText = "<b>" + GetRes("OrderDetail_Weight") + "</b> " + order.pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure");
                // Load units are the sum of pi4Amount over all positions, e.g. amounts 2, 3 and 1
                // give 6; no positions give 0.
                int ladeEinheiten = 0;
                foreach (CPosition pos in order.pxlPositions)
                {
                    ladeEinheiten = ladeEinheiten + pos.pi4Amount;
                }
                lblLoadUnits.pHtmlText = "<b>Ladeeinheiten</b>: " + ladeEinheiten;
                // A date more than ten years in the past, such as an unset DateTime.MinValue, is
                // shown as N/A instead of a date.
                if (order.pxtLoadDate > DateTime.Now.AddYears(-10))
                {
                    lblLoadDate.pHtmlText = "<b>Verladetermin: " + order.pxtLoadDate.ToString("MM/dd/yyyy");
                }
                else
                {
                    lblLoadDate.pHtmlText = "<b>Verladetermin: N/A";
                }

                // The deviation note becomes visible as soon as one position is an adjustment;
                // otherwise its visibility is left as the layout has it.
                foreach (CPosition item in order.pxlPositions)
                {
                    if (item.pbIsAdjustment)
                    {
                        lblDeviationNote.pbVisible = true;
                        break;
                    }
                }

                // Shipments show the recipient's address, every other order type the sender's; a
                // null address leaves the three address labels untouched.
                CAddress address = order.peOrderType == COrder.EOrderType.Shipment ? order.pRecipientAddress : order.pSenderAddress;
                if (address != null)
                {
                    lblCompany.pText = address.psName1;
                    lblAddress.pText = address.psStreet1;
                    // The country is appended after a comma only when present, giving "zip city"
                    // or "zip city, country".
                    if (string.IsNullOrEmpty(address.psCountry))
                    {
                        lblPlace.pText = address.psZip + " " + address.psCity;
                    }
                    else
                    {
                        lblPlace.pText = address.psZip + " " + address.psCity + ", " + address.psCountry;
                    }
                }

                // The status button exists in both renderings, but only the PickupSheet branch
                // attaches a click handler to it.
                var btnOrderStatus = view.GetControl<PIButton>("btnRecStatus");
                // Sets the status button image and the type icon from the record state; Cancel
                // sets no icon for non-pickup orders, and states not listed change neither.
                switch (order.peRecordState)
                {
                    case COrder.ERecordState.Accept:
                        btnOrderStatus.SetImageResource("btnorderaccepted");
                        if (order.peOrderType == COrder.EOrderType.Pickup)
                            symbol.SetImageResource("pickupicon_black");
                        else
                            symbol.SetImageResource("deliveryicon_black");
                        break;
                    case COrder.ERecordState.Cancel:
                        btnOrderStatus.SetImageResource("btnorderrejected");
                        if (order.peOrderType == COrder.EOrderType.Pickup)
                            symbol.SetImageResource("pickupicon_black");
                        break;
                    case COrder.ERecordState.Done:
                        btnOrderStatus.SetImageResource("btnorderclosed");
                        if (order.peOrderType == COrder.EOrderType.Pickup)
                            symbol.SetImageResource("pickupicon_green");
                        else
                            symbol.SetImageResource("deliveryicon_green");
                        break;
                    case COrder.ERecordState.New:
                        btnOrderStatus.SetImageResource("btnordernew");
                        // A new non-pickup order shows the accepted image, replacing the "new"
                        // image set just above.
                        if (order.peOrderType == COrder.EOrderType.Pickup)
                            symbol.SetImageResource("pickupicon_black");
                        else
                        {
                            btnOrderStatus.SetImageResource("btnorderaccepted");
                            symbol.SetImageResource("deliveryicon_black");
                        }
                        break;
                    case COrder.ERecordState.Sent:
                        if (order.peOrderType == COrder.EOrderType.Pickup)
                            symbol.SetImageResource("pickupicon_green");
                        else
                            symbol.SetImageResource("deliveryicon_green");
                        btnOrderStatus.SetImageResource("btnordertransmitted");
                        break;
                    case COrder.ERecordState.Work:
                        btnOrderStatus.SetImageResource("btnorderaccepted");
                        if (order.peOrderType == COrder.EOrderType.Pickup)
                            symbol.SetImageResource("pickupicon_black");
                        else
                            symbol.SetImageResource("deliveryicon_black");
                        break;
                    case COrder.ERecordState.Sleep:
                        btnOrderStatus.SetImageResource("btnorderaccepted");
                        if (order.peOrderType == COrder.EOrderType.Pickup)
                            symbol.SetImageResource("pickupicon_yellow");
                        else
                            symbol.SetImageResource("deliveryicon_yellow");
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // PickupSheet rendering: weight and position count go into one plain line, and the
                // COD text is empty unless the amount is above zero, e.g. 25 gives the
                // "OrderDetail_COD" text, "25.00" and the currency text.
                lblWeight.pText = GetRes("OrderDetail_Weight") + " " + order.pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + ", " + order.GetPositionCountString();
                lblCOD.pText = order.pr4COD <= 0 ? "" : GetRes("OrderDetail_COD") + " " + order.pr4COD.ToString("0.00") + " " + GetRes("OrderDetail_CurrencyFormat");

                var btnOrderStatus = view.GetControl<PIButton>("btnRecStatus");
                // Same state mapping as the other branch; here a new pickup order shows the "new"
                // image and a new non-pickup order the accepted image.
                switch (order.peRecordState)
                {
                    case COrder.ERecordState.Accept:
                        btnOrderStatus.SetImageResource("btnorderaccepted");
                        if (order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            symbol.SetImageResource("pickupicon_black");
                        }
                        else
                        {
                            symbol.SetImageResource("deliveryicon_black");
                        }
                        break;
                    case COrder.ERecordState.Cancel:
                        btnOrderStatus.SetImageResource("btnorderrejected");
                        if (order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            symbol.SetImageResource("pickupicon_black");
                        }
                        break;
                    case COrder.ERecordState.Done:
                        btnOrderStatus.SetImageResource("btnorderclosed");
                        if (order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            symbol.SetImageResource("pickupicon_green");
                        }
                        else
                        {
                            symbol.SetImageResource("deliveryicon_green");
                        }
                        break;
                    case COrder.ERecordState.New:
                        if (order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            btnOrderStatus.SetImageResource("btnordernew");
                            symbol.SetImageResource("pickupicon_black");
                        }
                        else
                        {
                            btnOrderStatus.SetImageResource("btnorderaccepted");
                            symbol.SetImageResource("deliveryicon_black");
                        }
                        break;
                    case COrder.ERecordState.Sent:
                        if (order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            symbol.SetImageResource("pickupicon_green");
                        }
                        else
                        {
                            symbol.SetImageResource("deliveryicon_green");
                        }
                        btnOrderStatus.SetImageResource("btnordertransmitted");
                        break;
                    case COrder.ERecordState.Work:
                        btnOrderStatus.SetImageResource("btnorderaccepted");
                        if (order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            symbol.SetImageResource("pickupicon_black");
                        }
                        else
                        {
                            symbol.SetImageResource("deliveryicon_black");
                        }
                        break;
                    case COrder.ERecordState.Sleep:
                        btnOrderStatus.SetImageResource("btnorderaccepted");
                        if (order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            symbol.SetImageResource("pickupicon_yellow");
                        }
                        else
                        {
                            symbol.SetImageResource("deliveryicon_yellow");
                        }
                        break;
                    default:
                        break;
                }

                // Same address choice as in the other branch: recipient for shipments, sender
                // otherwise.
                CAddress address = order.peOrderType == COrder.EOrderType.Shipment ? order.pRecipientAddress : order.pSenderAddress;
                if (address != null)
                {
                    lblCompany.pText = address.psName1;
                    lblAddress.pText = address.psStreet1;
                    if (string.IsNullOrEmpty(address.psCountry))
                    {
                        lblPlace.pText = address.psZip + " " + address.psCity;
                    }
                    else
                    {
                        lblPlace.pText = address.psZip + " " + address.psCity + ", " + address.psCountry;
                    }
                }
                if (order.peOrderType == COrder.EOrderType.Pickup && CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet)
                {
                    lblReceipientLabel.pbVisible = true;
                    lblRecCompany.pbVisible = true;
                    lblRecAddress.pbVisible = true;
                    lblRecPlace.pbVisible = true;
                    lblReceipientLabel.pText = GetRes("OrderDetail_Recipient");
                    CAddress address1 = order.pRecipientAddress;
                    lblRecCompany.pText = address1.psName1;
                    lblRecAddress.pText = address1.psStreet1;
                    lblRecPlace.pText = address1.psZip + " " + address1.psCity;
                }
                else if (lblReceipientLabel != null)
                {
                    // Reached only when the recipient labels were looked up, as the null check on
                    // lblReceipientLabel ensures.
                    lblReceipientLabel.pbVisible = false;
                    lblRecCompany.pbVisible = false;
                    lblRecAddress.pbVisible = false;
                    lblRecPlace.pbVisible = false;
                }
                // The status button's handler reads the order at click time and offers the next
                // state change for pickups: New can be accepted or cancelled with a typed reason,
                // Cancel can be reset to Accept, and Accept can be cancelled with a reason.
                // Non-pickup orders in the New state only get an info box. Each change also
                // updates the button image.
                btnOrderStatus.Click += (sender, e) =>
                {
                    COrder clickedOrder = newItem.pOrder;
                    if (clickedOrder.peOrderType == COrder.EOrderType.Pickup)
                    {
                        if (clickedOrder.peRecordState == COrder.ERecordState.New)
                        {
                            // Yes accepts, No cancels with the entered text as the reason, and
                            // Cancel changes nothing; the text-input dialog is closed in every
                            // case.
                            view.pForm.AlertBoxWithTextInput(GetRes("OrderDetail_NewOrder"), GetRes("OrderDetail_NewOrderAccept"), PIAlertBoxBase.EAlertBoxButtons.YesNoCancel, PIAlertBoxWithTextInput.EDialogIcons.Question, (AlertBoxBaseEventArgs args) =>
                            {
                                if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.No)
                                {
                                    clickedOrder.Cancel(args.psText);
                                    btnOrderStatus.SetImageResource("btnorderrejected");
                                }
                                else if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.Yes)
                                {
                                    clickedOrder.Accept();
                                    btnOrderStatus.SetImageResource("btnorderaccepted");
                                }
                                PIAlertBoxWithTextInput.m_cInstance.Close();
                            });
                        }
                        else if (clickedOrder.peRecordState == COrder.ERecordState.Cancel)
                        {
                            view.pForm.StandardAlertBox(GetRes("OrderDetail_ResetCancelOrder"), GetRes("OrderDetail_ResetCancelOrderMsg"), PIAlertBox.EAlertBoxButtons.OKCancel, PIAlertBox.EDialogIcons.Question, (AlertBoxEventArgs args) =>
                            {
                                if (args.peButton == PIAlertBox.EAlertBoxButtons.OK)
                                {
                                    // Resetting a cancellation writes the state directly and saves
                                    // the order while the database lock is held, then restores the
                                    // accepted images.
                                    clickedOrder.peRecordState = COrder.ERecordState.Accept;
                                    using (CSQL.LockDb())
                                    {
                                        CSQL.pDBLocked.Update(clickedOrder);
                                    }
                                    btnOrderStatus.SetImageResource("btnorderaccepted");
                                    symbol.SetImageResource("pickupicon_black");
                                }
                                PIAlertBox.Close();
                            });
                        }
                        else if (clickedOrder.peRecordState == COrder.ERecordState.Accept)
                        {
                            // Only No acts here, storing the typed text as psCancelReason and
                            // cancelling with it; Yes and Cancel just close the dialog. The
                            // trailing 2 is passed on to AlertBoxWithTextInput unchanged.
                            view.pForm.AlertBoxWithTextInput(GetRes("OrderDetail_CancelAcceptedOrder"), GetRes("OrderDetail_CancelAcceptedOrderMsg"), PIAlertBoxBase.EAlertBoxButtons.YesNoCancel, PIAlertBoxWithTextInput.EDialogIcons.Question, (AlertBoxBaseEventArgs args) =>
                            {
                                if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.No)
                                {
                                    clickedOrder.psCancelReason = args.psText;
                                    clickedOrder.Cancel(args.psText);
                                    btnOrderStatus.SetImageResource("btnorderrejected");
                                    symbol.SetImageResource("pickupicon_black");
                                }
                                PIAlertBoxWithTextInput.m_cInstance.Close();
                            }, 2);
                        }
                    }
                    else
                    {
                        if (clickedOrder.peRecordState == COrder.ERecordState.New)
                        {
                            view.pForm.StandardAlertBox(GetRes("OrderDetail_NewOrder"), GetRes("OrderDetail_NewOrderAutoconfirm"), PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Info);
                        }
                    }
                };
            }
            // The description shows psDescription1, joined with psDescription2 by a comma when
            // that is set, and is hidden when psDescription1 is null.
            if (CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet)
            {
                if (order.psDescription1 != null)
                {
                    lblDescription.pbVisible = true;
                    if (order.psDescription2 != null)
                    {
                        lblDescription.pText = order.psDescription1 + ", " + order.psDescription2;
                    }
                    else
                    {
                        lblDescription.pText = order.psDescription1;
                    }
                }
                else
                {
                    lblDescription.pbVisible = false;
                }
            }

            // The info button opens the additional-information form for the order stored in its
            // pTag.
            var btnShowAdditionalInformationDialog = view.GetControl<PIButton>("btnShowAdditionalFile");
            btnShowAdditionalInformationDialog.Click += btnShowAdditionalDialog_click;
            var o = order;
            // The button is shown only when COD, free text or instructions are available, and pTag
            // is set only in that case.
            if (o.isCODAvailable || o.isFreeTextAvailable || o.hasInstructions)
            {
                btnShowAdditionalInformationDialog.pTag = o;
                btnShowAdditionalInformationDialog.Click -= new EventHandler(btnRemoveOrder_click);
                btnShowAdditionalInformationDialog.SetImageResource("imginfo");
                btnShowAdditionalInformationDialog.pbVisible = true;
            }
            else
            {
                btnShowAdditionalInformationDialog.pbVisible = false;
            }

            // Reassigned for this row before SetAdvancedStatusLabel is called below, because that
            // method writes to this shared static field.
            lblAdvancedStatus = view.GetControl<PILabel>("lblAdvancedStatus");
            // A work order is marked as checked in memory and shows all three work buttons plus
            // the advanced status; Done and Sent orders show only the status text; every other
            // state hides all four.
            if (order.peRecordState == COrder.ERecordState.Work)
            {
                order.pbChecked = true;
                btnWorkStatus.pbVisible = true;
                btnRemoveOrder.pbVisible = true;
                btnSaveWorkOrder.pbVisible = true;
                SetAdvancedStatusLabel(order, btnSaveWorkOrder);
            }
            else if (order.peRecordState == COrder.ERecordState.Done || order.peRecordState == COrder.ERecordState.Sent)
            {
                SetAdvancedStatusLabel(order, btnSaveWorkOrder);
                btnWorkStatus.pbVisible = false;
                btnRemoveOrder.pbVisible = false;
                btnSaveWorkOrder.pbVisible = false;
            }
            else
            {
                lblAdvancedStatus.pbVisible = false;
                btnWorkStatus.pbVisible = false;
                btnRemoveOrder.pbVisible = false;
                btnSaveWorkOrder.pbVisible = false;
            }

            PICheckBox chkSelected = view.GetControl<PICheckBox>("chkSelected");

            // A Done order is forced to unchecked, and the change is saved under the database lock
            // only when it was checked, so unchanged orders cause no write.
            if (order.peRecordState == COrder.ERecordState.Done)
            {
                if (order.pbChecked)
                {
                    using (CSQL.LockDb())
                    {
                        order.pbChecked = false;
                        CSQL.pDBLocked.Update(order);
                    }
                }
                chkSelected.pChecked = false;
            }
            else
            {
                chkSelected.pChecked = order.pbChecked;
            }

            // Colours the row from pbChecked, which may have just been changed above for Work or
            // Done orders.
            SetCheckColor(view, newItem);
            // Sets the type icon once more per state, in both modes; states not listed here, such
            // as Sent, keep the icon chosen by the switch above.
            if (order.peOrderType == COrder.EOrderType.Pickup)
            {
                if (order.peRecordState == COrder.ERecordState.New)
                {
                    symbol.SetImageResource("pickupicon_black");
                }
                if (order.peRecordState == COrder.ERecordState.Done)
                {
                    symbol.SetImageResource("pickupicon_green");
                }
                if (order.peRecordState == COrder.ERecordState.Accept)
                {
                    symbol.SetImageResource("pickupicon_black");
                }
                if (order.peRecordState == COrder.ERecordState.Cancel)
                {
                    symbol.SetImageResource("pickupicon_black");
                }
                if (order.peRecordState == COrder.ERecordState.Sleep)
                {
                    symbol.SetImageResource("pickupicon_yellow");
                }
            }
            else
            {
                if (order.peRecordState == COrder.ERecordState.New)
                {
                    symbol.SetImageResource("deliveryicon_black");
                }
                if (order.peRecordState == COrder.ERecordState.Done)
                {
                    symbol.SetImageResource("deliveryicon_green");
                }
                if (order.peRecordState == COrder.ERecordState.Accept)
                {
                    symbol.SetImageResource("deliveryicon_black");
                }
                if (order.peRecordState == COrder.ERecordState.Work)
                {
                    symbol.SetImageResource("deliveryicon_black");
                }
                if (order.peRecordState == COrder.ERecordState.Sleep)
                {
                    symbol.SetImageResource("deliveryicon_yellow");
                }
            }
            // Copies the checkbox state into the order, saves it under the database lock,
            // recolours the row and tells the form that the selection changed.
            chkSelected.Click += (sender, e) =>
            {
                newItem.pOrder.pbChecked = chkSelected.pChecked;
                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Update(newItem.pOrder);
                }
                SetCheckColor(view, newItem);
                (view.pForm as frmOrders).SelectionChanged();
            };
            // Gives touch feedback by painting the row orange, then after 500 ms restores the
            // colour that matches the current checked state.
            view.MouseDown += (sender, e) =>
            {
                view.SetBackgroundColor(System.Drawing.Color.Orange);
                PITimer.ExecuteDelayed(500, () =>
                {
                    SetCheckColor(view, newItem);
                }, view.pForm);
            };
        }
        private void ShowDirectLoadView(DataItemOrder newItem, Android.Views.View view)
        {

        }
        private void ShowSpecialView(DataItemOrder newItem, Android.Views.View view)
        {

        }
        /// <summary>
        /// Only acts on Work orders: after a confirmed Yes the order is put to sleep and unchecked;
        /// other answers only close the box.
        /// </summary>
        public static void btnRejectWorkOrder_click(object sender, EventArgs e)
        {
            // SystemClock.ElapsedRealtime counts milliseconds since boot, so wall-clock changes do
            // not affect it. Example: a click accepted at 5000 blocks clicks until 5999, and one
            // at 6000 passes; blocked clicks do not move the timestamp.
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
                return;
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Reject working order"));
            PIButton btn = sender as PIButton;
            // The cast expects pTag to hold the COrder set when the row was filled.
            COrder order = (COrder)btn.pTag;
            if (order.peRecordState == COrder.ERecordState.Work)
            {
                PIAlertBox.Show(_listView.pForm, GetRes("Order_Sleep"), GetRes("Order_SleepMsg"), PIAlertBox.EAlertBoxButtons.YesNoCancel, PIAlertBox.EDialogIcons.Info, (AlertBoxEventArgs args) =>
                {
                    if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                    {
                        var t5 = PIForm.pTopForm;
                        order.SleepOrder();
                        order.pbChecked = false;
                    }
                    PIAlertBox.Close();
                });
            }
        }
        /// <summary>
        /// Same debounce as the reject handler; after a confirmed Yes the order is reset with
        /// SetDefaultOrder, unchecked, and the top form's list is rebuilt.
        /// </summary>
        public static void btnRemoveOrder_click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
                return;
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();
            try
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Remove order"));
                if (sender is PIButton)
                {
                    PIButton btn = sender as PIButton;
                    // Non-COrder tags and non-Work orders are ignored without a message; only a
                    // sender that is not a PIButton is logged as an error.
                    if (btn.pTag != null && btn.pTag is COrder)
                    {
                        COrder order = (COrder)btn.pTag;
                        if (order.peRecordState == COrder.ERecordState.Work)
                        {
                            PIAlertBox.Show(_listView.pForm, GetRes("Order_Remove"), GetRes("Order_RemoveMsg"), PIAlertBox.EAlertBoxButtons.YesNoCancel, PIAlertBox.EDialogIcons.Info, (AlertBoxEventArgs args) =>
                            {
                                if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                                {
                                    // The top form must be a frmOrders when the answer arrives, as
                                    // UpdateList is called on the cast result.
                                    var te = PIForm.pTopForm as frmOrders;
                                    order.SetDefaultOrder();
                                    order.pbChecked = false;

                                    te.UpdateList();
                                }
                                PIAlertBox.Close();
                            });
                        }
                    }
                }
                else
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Remove order event failed"));
                }
            }
            catch (Exception ex)
            {
                // An exception thrown while the handler sets up the dialog is logged with its
                // stack trace and not rethrown.
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Exception, "Remove order Exception:" + ex.StackTrace));
            }
        }
        /// <summary>
        /// Returns one localized line per missing item, or an empty string when nothing is missing,
        /// which callers test against "". Signature and signatory checks are skipped for paper
        /// signatures (pbSignatureBon); the shipment-state check fails when there is no status or
        /// the last one has code "-1" or "0".
        /// </summary>
        private static string CheckMandatoryFieldsForOrder(COrder order)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Check for mandatory fields"));
            StringBuilder errorString = new StringBuilder();
            // Which checks apply comes from the transport order's settings.
            CMTSettings cSetting = order.pTransportOrder.pSetting;
            CMTGeneralSettings settings = CDriver.GetCurrentDriver().pGeneralSettings;

            if (!order.pbSignatureBon)
            {
                if (cSetting.pbPVSignature)
                {
                    // Null and empty strings both count as missing.
                    if (order.psSignature == "" || order.psSignature == null)
                    {
                        errorString.AppendLine(GetRes("OrderWorkStatus_Signature"));
                    }
                }
                if (cSetting.pbPVSignatory)
                {
                    if (order.psSignatureAsText == "" || order.psSignatureAsText == null)
                    {
                        errorString.AppendLine(GetRes("OrderWorkStatus_Signatory"));
                    }
                }
            }
            if (cSetting.pbPVShipmentState)
            {
                if (order.pxlStatus.Count == 0)
                {
                    errorString.AppendLine(GetRes("OrderWorkStatus_ShipmentStatus"));
                }
                else
                {
                    // Example: statuses with codes "10" then "0" fail, because only the last one
                    // counts.
                    if (order.pxlStatus.LastOrDefault().ps4StatusCode == "-1" || order.pxlStatus.LastOrDefault().ps4StatusCode == "0")
                    {
                        errorString.AppendLine(GetRes("OrderWorkStatus_ShipmentStatus"));
                    }
                }

            }
            return errorString.ToString();
        }

        /// <summary>
        /// Opens the instructions form for the clicked button's order; the form is created through
        /// the list's parent form, which must be a FormWithHeader.
        /// </summary>
        public static void btnShowAdditionalDialog_click(object sender, EventArgs e)
        {
            COrder o = (COrder)(sender as PIButton).pTag;
            instructions = (frmHandlingInstructions)((FormWithHeader)_listView.pForm).CreateForm(typeof(frmHandlingInstructions));
            instructions.pOrder = o;
            instructions.FormClosed += (se, es) =>
            {
                System.Console.WriteLine("test");
            };
            // The false argument is passed through to Show unchanged.
            instructions.Show(false);
        }

        /// <summary>
        /// Hands the order's psAdditionalFile to PIAdditional.AdditionalFile; the sender must be a
        /// PIButton whose pTag is a COrder.
        /// </summary>
        public static void btnShowAdditionalFile_click(object sender, EventArgs e)
        {
            COrder o = (COrder)(sender as PIButton).pTag;
            PIAdditional.AdditionalFile(o.psAdditionalFile);
        }
        private static void HandleFormClosed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Finishes a Work order after checks and confirmation, then rebuilds the list. Pickups
        /// only ask for confirmation. Other types run the mandatory-field check first, and the
        /// "ChkStatusClosedAllowed" setting decides what happens when fields are missing.
        /// </summary>
        public static void btnSaveCurrentOrder_click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
                return;
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Save current order"));
            PIButton btn = sender as PIButton;
            COrder order = (COrder)btn.pTag;
            // Orders in any other state are ignored after the debounce.
            if (order.peRecordState == COrder.ERecordState.Work)
            {
                if (order.peOrderType == COrder.EOrderType.Pickup)
                {
                    PIAlertBox.Show(_listView.pForm, GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.YesNoCancel, PIAlertBox.EDialogIcons.Info, (AlertBoxEventArgs args) =>
                    {
                        if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                        {
                            var t5 = PIForm.pTopForm as frmOrders;
                            order.pbChecked = false;
                            List<COrder> lstPickOrdersFinishHandling = new List<COrder>();
                            lstPickOrdersFinishHandling.Add(order);
                            // FinishOrder receives a list holding just this order.
                            order.FinishOrder(lstPickOrdersFinishHandling, false);
                            t5.UpdateList();
                        }
                        PIAlertBox.Close();
                    });
                }
                else
                {

                    // Single throws when the key is missing or appears more than once in the
                    // advanced config list. With the value "0", missing fields only produce a
                    // message and the order stays in Work.
                    if (CConfig.pAdvancedConfigList().Single(c => c.psKey == "ChkStatusClosedAllowed").psValue == "0")
                    {
                        string requiredFields = CheckMandatoryFieldsForOrder(order);
                        if (requiredFields != "")
                        {
                            PIExtraMessageBox.StatusClosedAllowedMessage(_listView.pForm, requiredFields);
                        }
                        else
                        {
                            PIAlertBox.Show(_listView.pForm, GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.YesNoCancel, PIAlertBox.EDialogIcons.Info, (AlertBoxEventArgs args) =>
                            {
                                if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                                {
                                    var t5 = PIForm.pTopForm as frmOrders;
                                    order.pbChecked = false;
                                    List<COrder> lstDeliveryOrdersFinishHandling = new List<COrder>();
                                    lstDeliveryOrdersFinishHandling.Add(order);
                                    order.FinishOrder(lstDeliveryOrdersFinishHandling, false);
                                    t5.UpdateList();
                                }
                                PIAlertBox.Close();
                            });
                        }

                    }
                    else
                    {
                        // With any other value, missing fields do not block: the dialog collects a
                        // text, which is stored as psStatusDescription before the order is
                        // finished.
                        string requiredFields = CheckMandatoryFieldsForOrder(order);
                        if (requiredFields != "")
                        {
                            PIExtraMessageBox.StatusClosedNotAllowedMessage(_listView.pForm, (text) =>
                             {
                                 order.pbChecked = false;
                                 order.psStatusDescription = text;
                                 List<COrder> lstDeliveryOrdersFinishHandling = new List<COrder>();
                                 lstDeliveryOrdersFinishHandling.Add(order);
                                 order.FinishOrder(lstDeliveryOrdersFinishHandling, false);
                                 (PIForm.pTopForm as frmOrders).UpdateList();
                             }, requiredFields);
                        }
                        else
                        {
                            PIAlertBox.Show(_listView.pForm, GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.YesNoCancel, PIAlertBox.EDialogIcons.Info, (AlertBoxEventArgs args) =>
                            {
                                if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                                {
                                    var t5 = PIForm.pTopForm as frmOrders;
                                    order.pbChecked = false;
                                    List<COrder> lstDeliveryOrdersFinishHandling = new List<COrder>();
                                    lstDeliveryOrdersFinishHandling.Add(order);
                                    order.FinishOrder(lstDeliveryOrdersFinishHandling, false);
                                    t5.UpdateList();
                                }
                                PIAlertBox.Close();
                            });
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Returns true when damage checking is enabled (piChkDamagePattern == 1) and some package
        /// unit without a picture has a last status code listed in the first CDamageCode row's
        /// pilDmgStatus; a null order, or no stored damage code, gives false.
        /// </summary>
        private static bool CheckForDamageStatus(COrder order)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Check for damage status"));
            bool bHasDamageStat = false;
            if (CConfig.pCurrent.piChkDamagePattern == 1)
            {
                if (order != null)
                {
                    foreach (CPackageUnit item in order.pxlPackageUnits)
                    {
                        if (item.psPictureGuid == null || item.psPictureGuid == "")
                        {
                            CDamageCode damage = null;
                            using (CSQL.LockDb())
                            {
                                // The first damage-code row is read under the database lock once
                                // for each unit without a picture.
                                damage = CSQL.pDBLocked.Table<CDamageCode>().FirstOrDefault();
                            }
                            if (damage != null)
                            {
                                List<string> stat = damage.pilDmgStatus;
                                // Units with no status are skipped; only the latest status code is
                                // compared.
                                if (item.pxlStatus.Count() > 0 && stat.Contains(item.pxlStatus.LastOrDefault().ps4StatusCode))
                                {
                                    bHasDamageStat = true;
                                }
                            }
                        }
                    }
                }

            }
            return bHasDamageStat;
        }
        /// <summary>
        /// Orange marks a checked order, white an unchecked one; the press feedback in
        /// ShowNormalView calls this to restore the colour.
        /// </summary>
        private static void SetCheckColor(PILayoutListForOrder view, DataItemOrderView data)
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
        /// Builds the multi-line text of the shared lblAdvancedStatus for one order and enables the
        /// save button only when the order has at least one status. Lines come in this order: time
        /// slot if set, latest customer status at the visited address, signatory name, signature
        /// kind, picture yes or no, then the order's last status. Exceptions are logged and
        /// swallowed; since pText is assigned only at the end, the label then stays visible with
        /// its previous text.
        /// </summary>
        private static void SetAdvancedStatusLabel(COrder Order, PIButton btnSave)
        {
            try
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set advanced status label"));
                lblAdvancedStatus.pbVisible = true;
                StringBuilder str = new StringBuilder();
                if ((Order.psTimeSlot != null) && (Order.psTimeSlot != ""))
                {
                    str.AppendLine(Order.psTimeSlot);
                }

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Get AddressOid"));
                // The visited address's pi4OId selects which stored CStatus rows belong to this
                // order's stop.
                var currentAddressOid = Order.GetVisitedAddress().pi4OId;
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "AddressOId=" + currentAddressOid));
                CStatus status = null;
                using (CSQL.LockDb())
                {
                    // Sorted newest first by pxtCreatedOn, so FirstOrDefault yields the latest
                    // status for that address, or null when there is none.
                    status =  CSQL.pDBLocked.Table<CStatus>().Where(st => st.pi4AddressOId == currentAddressOid).OrderByDescending(x => x.pxtCreatedOn).FirstOrDefault();
                }
                if (status != null)
                {

                    CStatusCode code = CStatusCode.GetStatusForCode(status.ps4StatusCode, CStatusCode.EStatusType.CustomerStatus);
                    // A missing code and an empty description both become an empty string after
                    // the status label.
                    string desc = code == null ? "" : string.IsNullOrEmpty(code.psDescription) ? "" : code.psDescription;

                    string status1 = "";
                    if (status.ps4StatusCode == "-1")
                    {
                        status1 = desc;
                    }
                    else
                    {
                        status1 = desc;
                    }
                    str.AppendLine(GetRes("OrderWorkStatus_YesOrderStatus") + " " + status1);
                }
                else
                {
                    str.AppendLine(GetRes("OrderWorkStatus_NoOrderStatus"));
                }
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set signature info"));
                str.AppendLine(GetRes("OrderWorkStatus_SignatoryLabel") + " " + Order.psSignatureAsText);
                // Paper signature with a photo, paper signature without one, and the digital
                // signature are reported as three distinct lines, checked in that order.
                if (Order.pbSignatureBon && !string.IsNullOrEmpty(Order.psSignaturePaperImage))
                {
                    str.AppendLine(GetRes("SignatureOnPaperWithPhoto"));
                }
                else if (Order.pbSignatureBon)
                {
                    str.AppendLine(GetRes("SignatureOnPaper"));
                }
                else
                {
                    str.AppendLine(Order.psSignature == "" || Order.psSignature == null ? GetRes("OrderWorkStatus_SignatureNo") : GetRes("OrderWorkStatus_SignatureYes"));
                }



                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set signature info sucess"));

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set picture infos"));
                bool isPic = false;
                // One package unit with a non-empty picture GUID is enough to report that pictures
                // exist.
                foreach (CPackageUnit item in Order.pxlPackageUnits)
                {
                    if (item.psPictureGuid != "" && item.psPictureGuid != null)
                    {
                        isPic = true;
                        break;
                    }
                }
                str.AppendLine(isPic ? GetRes("OrderWorkStatus_PictureYes") : GetRes("OrderWorkStatus_PictureNo"));


                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set picture infos success"));

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Get status for Order"));

                // The save button is enabled only while the order has at least one status,
                // matching the "no shipment status" line otherwise.
                if (Order.pxlStatus.Count > 0)
                {
                    btnSave.pbEnabled = true;
                    // Last() cannot throw here, since the count was checked above zero.
                    var lastStatus = Order.pxlStatus.Last();
                    string newstatus = "";

                    if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                    {
                        // The two-argument TryGetValue returns the customer-code entry for the
                        // last status, falling back to the entry under "-1"; as an argument, that
                        // fallback is looked up on every call, even when the code is found.
                        var codex = CStatusCode.pDicCustomerStatusCodes.TryGetValue(lastStatus.ps4StatusCode, CStatusCode.pDicCustomerStatusCodes["-1"]);

                        CStatusCode code = CStatusCode.GetStatusForCode(codex.ps4StatusCode, CStatusCode.EStatusType.CustomerStatus);
                        string desc = code == null ? "" : code.psDescription;

                        if (codex.ps4StatusCode == "-1")
                        {
                            newstatus = desc;
                        }
                        else
                        {
                            newstatus = desc;
                        }
                        str.AppendLine(GetRes("OrderDetail_StatusLabel") + " " + newstatus);
                    }
                    else
                    {
                        // Outside PickupSheet the shipment status codes are used the same way,
                        // with the "-1" entry as fallback and OrderStatus as the lookup type.
                        var codex = CStatusCode.pdicShipmentStatusCodes.TryGetValue(lastStatus.ps4StatusCode, CStatusCode.pdicShipmentStatusCodes["-1"]);
                        CStatusCode code = CStatusCode.GetStatusForCode(codex.ps4StatusCode, CStatusCode.EStatusType.OrderStatus);
                        string desc = code == null ? "" : code.psDescription;
                        if (codex.ps4StatusCode == "-1")
                        {
                            newstatus = desc;
                        }
                        else
                        {
                            newstatus = desc;
                        }
                        str.AppendLine(GetRes("OrderDetail_StatusLabel") + " " + newstatus);
                    }


                }
                else
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Order status is nort available"));
                    btnSave.pbEnabled = false;
                    str.AppendLine(GetRes("OrderWorkStatus_NoShipStatus"));
                }

                lblAdvancedStatus.pText = str.ToString();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception Set advanced label:" + ex.StackTrace);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Exception, "Exception Set Advanced label:" + ex.StackTrace));
            }

        }
    }
}
