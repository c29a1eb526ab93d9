using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Text;
using System.Timers;
using DalsaTor;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DatabaseLib;
using GUILayer;
using Java.Interop;

using SB = System.Text.StringBuilder;
using Fennenix.Mobil.BaseLib;
using static Fennenix.Mobil.BaseLib.Logging;


namespace DalsaTor
{
    public partial class frmOrders : FormWithHeader
    {
        /// <summary>
        /// Fills one order row: reference, address, weight, cash on delivery, premium codes,
        /// handling-instruction pictures, status icons, buttons and click handlers. The layout
        /// depends on the application mode, and most of the icon logic depends on the record state
        /// and the order type.
        /// </summary>
        private void ShowNormalView(PILayoutListForOrder.DataItemOrder newItem, PILayoutListForOrder view)
        {
            var img = view.GetControl<PIImage>("symbol");
            var lblTitle = view.GetControl<PILabel>("txtTitle");
            var lblCompany = view.GetControl<PILabel>("lblCompany");
            var lblAddress = view.GetControl<PILabel>("lblAddress");
            var lblPlace = view.GetControl<PILabel>("lblPlace");
            var lblWeight = view.GetControl<PILabel>("lblWeight");
            // In PickupSheet mode the description and recipient labels are never looked up and
            // stay null. Every later use of them sits behind the same mode check.
            PILabel lblDescription = CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet ? view.GetControl<PILabel>("lblDescription") : null;
            var btnSaveCurrentOrder = view.GetControl<PIButton>("btnSaveCurrentOrder");
            var btnRemoveOrder = view.GetControl<PIButton>("btnRemoveOrder");
            var btnRejectWorkOrder = view.GetControl<PIButton>("btnSaveWorkOrder");
            var lblCOD = view.GetControl<PILabel>("lblCOD");
            var lblPremiumText = view.GetControl<PILabel>("lblPremiumText");
            PILabel lblRecipientLabel = CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet ? view.GetControl<PILabel>("lblRecipientLabel") : null;
            PILabel lblRecipientCompany = CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet ? view.GetControl<PILabel>("lblRecipientCompany") : null;
            PILabel lblRecipientAddress = CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet ? view.GetControl<PILabel>("lblRecipientAddress") : null;
            PILabel lblRecipientPlace = CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet ? view.GetControl<PILabel>("lblRecipientPlace") : null;
            var ord = ((DataItemOrderView)newItem).pOrder;

            // pictures of the handling instructions
            if (ord.hasInstructions && ord.pxlInstructions != null)
            {
                var pictureInstructions = new List<CHandlingInstruction>();
                foreach (CInstruction instruction in ord.pxlInstructions)
                {
                    if (instruction.pHandlingInstractions != null && instruction.pHandlingInstractions.pbHasPicture)
                    {
                        pictureInstructions.Add(instruction.pHandlingInstractions);
                    }
                }
                // Pictures are shown only when there are fewer than five, in slots hi_1 to hi_4.
                // With five or more pictures the slots are left as they were.
                if (pictureInstructions.Count < 5)
                {
                    int index = 1;
                    foreach (var handling in pictureInstructions)
                    {
                        var imgInstruction = view.GetControl<PIImage>("hi_" + index);
                        if (handling.pHIImage != null && handling.pHIImage.paIcon != null)
                        {
                            imgInstruction.SetImageFromByteArray(handling.pHIImage.paIcon);
                            imgInstruction.pbVisible = true;
                        }
                        else
                        {
                            imgInstruction.pbVisible = false;
                        }
                        index++;
                    }
                    // Hides the unused slots. For example, with 2 pictures hi_3 and hi_4 are
                    // hidden.
                    for (; index < 5; index++)
                    {
                        view.GetControl<PIImage>("hi_" + index).pbVisible = false;
                    }
                }
            }

            // Hidden by default, and shown only when the order carries premium codes.
            lblPremiumText.pbVisible = false;

            // 23587, 26730 Zeige Code1 Code2 in der Premium-Sendungsliste
            if (ord.pDictPremiumOrder != null && ord.pDictPremiumOrder.Count > 0)
            {
                SB sb = new SB();
                foreach (var check in ord.pDictPremiumOrder)
                {
                    // Each premium key becomes one line, using the resource "StatusCodePremium_"
                    // plus the key.
                    sb.AppendLine(GetRes("StatusCodePremium_" + check.Key));
                }
                lblPremiumText.pText = sb.ToString();
                lblPremiumText.pbVisible = true;
            }


            // Show Button for Delete and Save
            if (ord.peRecordState == COrder.ERecordState.Work)
            {
                if (ord.pr4COD > 0) lblCOD.pbVisible = true;
                else lblCOD.pbVisible = false;

                // only in work state
                btnRemoveOrder.Click -= btnRemoveOrder_click;
                // Removing each handler before adding it keeps a single subscription when the same
                // view is filled again.
                btnRemoveOrder.Click += btnRemoveOrder_click;
                btnSaveCurrentOrder.Click -= btnRejectWorkOrder_click;
                btnSaveCurrentOrder.Click += btnRejectWorkOrder_click;
                btnRejectWorkOrder.Click -= btnSaveCurrentOrder_click;
                btnRejectWorkOrder.Click += btnSaveCurrentOrder_click;
                // The click handlers read the order back from pTag, so all three buttons must
                // carry it.
                btnRemoveOrder.pTag = ord;
                btnSaveCurrentOrder.pTag = ord;
                btnRejectWorkOrder.pTag = ord;
            }


            if (ord.pbChecked)
            {
                var btnStatus = (view.pForm as frmOrders).btnStatusMultiple;
                if (btnStatus != null)
                {
                    btnStatus.pLocalizeText = "Order_MarkOrders";
                    btnStatus.pbVisible = true;
                }
            }

            lblTitle.pText = ord.psReference;

            PICheckBox chkSelected = null;

            switch (CConfig.pCurrent.peAppMode)
            {
                default:
                    var lblCountry = view.GetControl<PILabel>("lblCountry");
                    var lblLoadUnits = view.GetControl<PILabel>("lblLoadUnits");
                    var lblLoadDate = view.GetControl<PILabel>("lblLoadDate");
                    var lblDeviation = view.GetControl<PILabel>("lblDeviation");
                    // The format "0.##" drops trailing zeros. For example, 12.50 shows as "12.5"
                    // and 12 shows as "12".
                    lblWeight.pHtmlText = "<b>" + GetRes("OrderDetail_Weight") + "</b> " + ord.pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure");
                    // Sums the amounts of all positions. For example, positions with 3 and 2 give
                    // 5.
                    int ladeeinheiten = 0;
                    foreach (CPosition clCurPos in ord.pxlPositions)
                    {
                        ladeeinheiten = ladeeinheiten + clCurPos.pi4Amount;
                    }
                    lblLoadUnits.pHtmlText = "<b>Ladeeinheiten</b>: " + ladeeinheiten.ToString();
                    // A load date older than ten years, such as an unset default date, shows as
                    // N/A.
                    if (ord.pxtLoadDate > DateTime.Now.AddYears(-10))
                    {
                        lblLoadDate.pHtmlText = "<b>Verladetermin: " + ord.pxtLoadDate.ToString("MM/dd/yyyy");
                    }
                    else
                    {
                        lblLoadDate.pHtmlText = "<b>Verladetermin: N/A";
                    }
                    // The deviation label is shown when any position is an adjustment. This loop
                    // never hides it.
                    foreach (CPosition clCurPos in ord.pxlPositions)
                    {
                        if (clCurPos.pbIsAdjustment)
                        {
                            lblDeviation.pbVisible = true;
                            break;
                        }
                    }
                    // Shipments show the recipient address. All other order types show the sender
                    // address.
                    var lAddress = ord.peOrderType == COrder.EOrderType.Shipment ? ord.pRecipientAddress : ord.pSenderAddress;
                    if (lAddress != null)
                    {
                        lblCompany.pText = lAddress.psName1;
                        lblAddress.pText = lAddress.psStreet1;
                        if (string.IsNullOrEmpty(lAddress.psCountry))
                        {
                            lblPlace.pText = lAddress.psZip + " " + lAddress.psCity;
                        }
                        else
                        {
                            lblPlace.pText = lAddress.psZip + " " + lAddress.psCity + ", " + lAddress.psCountry;
                        }
                    }
                    var imgConfirmed = view.GetControl<PIButton>("btnRecStatus");
                    switch (ord.peRecordState)
                    {
                        case COrder.ERecordState.Accept:
                            imgConfirmed.SetImageResource("btnorderaccepted");
                            if (ord.peOrderType == COrder.EOrderType.Pickup)
                            {
                                img.SetImageResource("pickupicon_black");
                            }
                            else
                            {
                                img.SetImageResource("deliveryicon_black");
                            }
                            break;
                        case COrder.ERecordState.Cancel:
                            imgConfirmed.SetImageResource("btnorderrejected");
                            if (ord.peOrderType == COrder.EOrderType.Pickup)
                            {
                                img.SetImageResource("pickupicon_black");
                            }
                            break;
                        case COrder.ERecordState.Done:
                            imgConfirmed.SetImageResource("btnorderclosed");
                            if (ord.peOrderType == COrder.EOrderType.Pickup)
                            {
                                img.SetImageResource("pickupicon_green");
                            }
                            else
                            {
                                img.SetImageResource("deliveryicon_green");
                            }
                            break;
                        case COrder.ERecordState.New:
                            imgConfirmed.SetImageResource("btnordernew");
                            if (ord.peOrderType == COrder.EOrderType.Pickup)
                            {
                                img.SetImageResource("pickupicon_black");
                            }
                            else
                            {
                                imgConfirmed.SetImageResource("btnorderaccepted");
                                img.SetImageResource("deliveryicon_black");
                            }
                            break;
                        case COrder.ERecordState.Sent:
                            if (ord.peOrderType == COrder.EOrderType.Pickup)
                            {
                                img.SetImageResource("pickupicon_green");
                            }
                            else
                            {
                                img.SetImageResource("deliveryicon_green");
                            }
                            imgConfirmed.SetImageResource("btnordertransmitted");
                            break;
                        case COrder.ERecordState.Work:
                            imgConfirmed.SetImageResource("btnorderaccepted");
                            if (ord.peOrderType == COrder.EOrderType.Pickup)
                            {
                                img.SetImageResource("pickupicon_black");
                            }
                            else
                            {
                                img.SetImageResource("deliveryicon_black");
                            }
                            break;
                        case COrder.ERecordState.Sleep:
                            imgConfirmed.SetImageResource("btnorderaccepted");
                            if (ord.peOrderType == COrder.EOrderType.Pickup)
                            {
                                img.SetImageResource("pickupicon_yellow");
                            }
                            else
                            {
                                img.SetImageResource("deliveryicon_yellow");
                            }
                            break;
                    }
                    break;
#if OTHER_VERSION // the ParcelService mode of another version of the app (AskChangeOrderState, COrder.SetOrderState/NoSleep): not part of this app, kept out of the build
                case CConfig.EApplicationMode.ParcelService:
                    lblWeight.pText = GetRes("OrderDetail_Weight") + " " + ord.pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + ", " + ord.GetPositionCountString();
                    // The cash on delivery text stays empty when the amount is zero or below.
                    lblCOD.pText = (ord.pr4COD > 0 ? GetRes("OrderDetail_COD") + " " + ord.pr4COD.ToString("0.00") + " " + GetRes("OrderDetail_CurrencyFormat") : "");

                    var btnOrderStatus = view.GetControl<PIButton>("btnRecStatus");
                    switch (ord.peRecordState)
                    {
                        case COrder.ERecordState.Accept:
                            btnOrderStatus.SetImageResource("btnorderaccepted");
                            if (ord.peOrderType == COrder.EOrderType.Pickup)
                            {
                                img.SetImageResource("pickupicon_black");
                            }
                            else
                            {
                                img.SetImageResource("deliveryicon_black");
                            }
                            break;
                        case COrder.ERecordState.Cancel:
                            btnOrderStatus.SetImageResource("btnorderrejected");
                            if (ord.peOrderType == COrder.EOrderType.Pickup)
                            {
                                img.SetImageResource("pickupicon_black");
                            }
                            break;
                        case COrder.ERecordState.Done:
                            btnOrderStatus.SetImageResource("btnorderclosed");
                            if (ord.peOrderType == COrder.EOrderType.Pickup)
                            {
                                img.SetImageResource("pickupicon_green");
                            }
                            else
                            {
                                img.SetImageResource("deliveryicon_green");
                            }
                            break;
                        case COrder.ERecordState.New:
                            if (ord.peOrderType == COrder.EOrderType.Pickup)
                            {
                                btnOrderStatus.SetImageResource("btnordernew");
                                img.SetImageResource("pickupicon_black");
                            }
                            else
                            {
                                btnOrderStatus.SetImageResource("btnorderaccepted");
                                img.SetImageResource("deliveryicon_black");
                            }
                            break;
                        case COrder.ERecordState.Sent:
                            if (ord.peOrderType == COrder.EOrderType.Pickup)
                            {
                                img.SetImageResource("pickupicon_green");
                            }
                            else
                            {
                                img.SetImageResource("deliveryicon_green");
                            }
                            btnOrderStatus.SetImageResource("btnordertransmitted");
                            break;
                        case COrder.ERecordState.Work:
                            btnOrderStatus.SetImageResource("btnorderaccepted");
                            if (ord.peOrderType == COrder.EOrderType.Pickup)
                            {
                                img.SetImageResource("pickupicon_black");
                            }
                            else
                            {
                                img.SetImageResource("deliveryicon_black");
                            }
                            break;
                        case COrder.ERecordState.Sleep:
                            btnOrderStatus.SetImageResource("btnorderaccepted");
                            if (ord.peOrderType == COrder.EOrderType.Pickup)
                            {
                                img.SetImageResource("pickupicon_yellow");
                            }
                            else
                            {
                                img.SetImageResource("deliveryicon_yellow");
                            }
                            break;
                    }

                    var address = ord.peOrderType == COrder.EOrderType.Shipment ? ord.pRecipientAddress : ord.pSenderAddress;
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

                    if (ord.peOrderType == COrder.EOrderType.Pickup
                        && CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet)
                    {
                        lblRecipientLabel.pbVisible = true;
                        lblRecipientCompany.pbVisible = true;
                        lblRecipientAddress.pbVisible = true;
                        lblRecipientPlace.pbVisible = true;

                        lblRecipientLabel.pText = GetRes("OrderDetail_Recipient");
                        var recipientAddress = ord.pRecipientAddress;
                        lblRecipientCompany.pText = recipientAddress.psName1;
                        lblRecipientAddress.pText = recipientAddress.psStreet1;
                        lblRecipientPlace.pText = recipientAddress.psZip + " " + recipientAddress.psCity;
                    }
                    else
                    {
                        lblRecipientLabel.pbVisible = false;
                        lblRecipientCompany.pbVisible = false;
                        lblRecipientAddress.pbVisible = false;
                        lblRecipientPlace.pbVisible = false;
                    }
                    // State actions on the status button. A pickup goes from New to a request for
                    // Accept, from Accept to a request for Cancel, and from Work to Sleep. A
                    // delivery goes from Accept to a request for Work and from Work to a request
                    // for Done. Any Sleep order is woken.
                    btnOrderStatus.Click += (object se, EventArgs es) =>
                    {
                        switch (ord.peRecordState)
                        {
                            case COrder.ERecordState.New:
                                if (ord.peOrderType == COrder.EOrderType.Pickup)
                                {
                                    AskChangeOrderState(ord, COrder.ERecordState.Accept);
                                }
                                else
                                {
                                    // A New delivery that is already checked is accepted before
                                    // its check mark is toggled.
                                    if (ord.pbChecked)
                                    {
                                        ord.SetOrderState(COrder.ERecordState.Accept);
                                        img.SetImageResource("deliveryicon_black");
                                    }
                                    ((DataItemOrderView)newItem).pOrder.pbChecked = !((DataItemOrderView)newItem).pOrder.pbChecked;
                                    PILayoutListForOrder checkCurrentView = view as PILayoutListForOrder;
                                    if (checkCurrentView != null)
                                    {
                                        SetCheckColor(checkCurrentView, ((DataItemOrderView)newItem));
                                    }

                                    // The toggle is written inside the database lock so the stored
                                    // pbChecked matches the row.
                                    using (CSQL.LockDb())
                                    {
                                        ord.pbChecked = !ord.pbChecked;
                                        CSQL.pDBLocked.Update(ord);
                                    }
                                    chkSelected.pChecked = ord.pbChecked;
                                }
                                break;
                            case COrder.ERecordState.Accept:
                                if (ord.peOrderType == COrder.EOrderType.Pickup)
                                {
                                    AskChangeOrderState(ord, COrder.ERecordState.Cancel);
                                }
                                else
                                {
                                    AskChangeOrderState(ord, COrder.ERecordState.Work);
                                }
                                break;
                            case COrder.ERecordState.Work:
                                if (ord.peOrderType == COrder.EOrderType.Pickup)
                                {
                                    if (ord.pbChecked)
                                    {
                                        // A checked pickup is unchecked and saved before it is put
                                        // to sleep.
                                        using (CSQL.LockDb())
                                        {
                                            ord.pbChecked = false;
                                            CSQL.pDBLocked.Update(ord);
                                        }
                                        chkSelected.pChecked = false;
                                    }

                                    ord.SleepOrder();
                                }
                                else
                                {
                                    AskChangeOrderState(ord, COrder.ERecordState.Done);
                                }
                                break;
                            case COrder.ERecordState.Sleep:
                                ord.NoSleep();
                                break;
                        }
                    };
                    break;
#endif
            }

            // Liefer- und Abholanweisungen
            if (CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet)
            {
                if (ord.psDescription1 != null)
                {
                    lblDescription.pbVisible = true;
                    if (ord.psDescription2 != null)
                    {
                        lblDescription.pText = ord.psDescription1 + ", " + ord.psDescription2;
                    }
                    else
                    {
                        lblDescription.pText = ord.psDescription1;
                    }
                }
                else
                {
                    lblDescription.pbVisible = false;
                }
            }

            var btnAdditional = view.GetControl<PIButton>("btnShowAdditionalFile");
            btnAdditional.Click += (btnShowAdditionalDialog_click);

            var ordCurr = ord;
            // The info button appears only when there is cash on delivery, free text or handling
            // instructions to show.
            if (ordCurr.isCODAvailable || ordCurr.isFreeTextAvailable || ordCurr.hasInstructions)
            {
                btnAdditional.pTag = ordCurr;
                btnAdditional.Click -= (btnRemoveOrder_click);
                btnAdditional.SetImageResource("imginfo");
                btnAdditional.pbVisible = true;
            }
            else
            {
                btnAdditional.pbVisible = false;
            }

            // Logik für Extended Status Anzeige
            var lblAdvancedStatus = view.GetControl<PILabel>("lblAdvancedStatus");
            if (ord.peRecordState == COrder.ERecordState.Work)
            {
                // Work orders are always marked checked in memory here. This line does not save
                // them.
                ord.pbChecked = true;
                btnSaveCurrentOrder.pbVisible = true;
                btnRemoveOrder.pbVisible = true;
                btnRejectWorkOrder.pbVisible = true;
                SetAdvancedStatusLabel(ord, btnRejectWorkOrder);
            }
            else
            {
                if (ord.peRecordState == COrder.ERecordState.Done
                    || ord.peRecordState == COrder.ERecordState.Sent)
                {
                    lblAdvancedStatus.pbVisible = false;
                }
                else
                {
                    lblAdvancedStatus.pbVisible = false;
                }
                btnSaveCurrentOrder.pbVisible = false;
                btnRemoveOrder.pbVisible = false;
                btnRejectWorkOrder.pbVisible = false;
            }

            chkSelected = view.GetControl<PICheckBox>("chkSelected");
            // Statuser Wechsler Sendung Auftrag Abschlossen
            if (ord.peRecordState == DatabaseLib.COrder.ERecordState.Done)
            {
                // Done orders are saved unchecked so the mark does not persist after completion.
                if (ord.pbChecked)
                {
                    // Verhindern das der Haken gesetzt bleibt bei Abschlossenen Aufträgen
                    using (CSQL.LockDb())
                    {
                        ord.pbChecked = false;
                        CSQL.pDBLocked.Update(ord);
                    }
                }
                chkSelected.pChecked = false;
            }
            else
            {
                chkSelected.pChecked = ord.pbChecked;
            }


            var varSelected = newItem as DataItemOrderView;
            SetCheckColor(view, varSelected);

            // This pass sets the type icon again after the mode switch, so it wins for every state
            // listed here. Sent orders, and pickups in Work, keep the icon from the switch.
            if (ord.peOrderType == COrder.EOrderType.Pickup) // shipment symbols
            {
                if (ord.peRecordState == COrder.ERecordState.New)
                {
                    img.SetImageResource("pickupicon_black");
                }
                if (ord.peRecordState == COrder.ERecordState.Done)
                {
                    img.SetImageResource("pickupicon_green");
                }
                if (ord.peRecordState == COrder.ERecordState.Accept)
                {
                    img.SetImageResource("pickupicon_black");
                }
                if (ord.peRecordState == COrder.ERecordState.Cancel)
                {
                    img.SetImageResource("pickupicon_black");
                }
                if (ord.peRecordState == COrder.ERecordState.Sleep)
                {
                    img.SetImageResource("pickupicon_yellow");
                }
            }
            else
            {
                if (ord.peRecordState == COrder.ERecordState.New)
                {
                    img.SetImageResource("deliveryicon_black");
                }
                if (ord.peRecordState == COrder.ERecordState.Done)
                {
                    img.SetImageResource("deliveryicon_green");
                }
                if (ord.peRecordState == COrder.ERecordState.Accept)
                {
                    img.SetImageResource("deliveryicon_black");
                }
                if (ord.peRecordState == COrder.ERecordState.Work)
                {
                    img.SetImageResource("deliveryicon_black");
                }
                if (ord.peRecordState == COrder.ERecordState.Sleep)
                {
                    img.SetImageResource("deliveryicon_yellow");
                }
            }

#if OTHER_VERSION // handlers of another version of the app (Pager, PITimer idle screen, CAppData, AndroidGPSReceiver4, PILongClickEventArgs): not part of this app, kept out of the build
            chkSelected.Click += (se, es) =>
            {
                // The pager counter goes up for a checked item and down for an unchecked one.
                Pager.OrderNavigation += newItem.pbChecked ? 1 : -1;
                if (varSelected?.pOrder?.peRecordState == COrder.ERecordState.New)
                {
                    SetCheckColor(view, varSelected);
                }
            };
            view.MouseDown += (se, es) =>
            {
                view.pForm.pCurrentTouchedTime = DateTime.Now;
                if (DateTime.Now >= view.pForm.pCurrentTouchedTime + new TimeSpan(0, 0, 0, 1, 000))
                {
                    view.pForm.pCurrentTouchedTime = DateTime.Now;
                    OnContextMenu(new PILongClickEventArgs());
                }
            };
            view.Click += (se, es) =>
            {
                if (se is PILayoutListForOrder)
                {
                    if (PITimer.IDLETIMEOUT > 1 && CAppData.pOptions.pbGrafischerIdleScreen)
                    {
                        PITimer.pCurrent.pbIDLE = true;
                        PIAlertBox.IdleScreenFormOrders("test");
                    }
                        
                }

                // Only New and Sleep orders start the GPS run. Other states just return.
                if ((newItem as DataItemOrderView)?.pOrder.peRecordState != COrder.ERecordState.New && (newItem as DataItemOrderView)?.pOrder.peRecordState != COrder.ERecordState.Sleep)
                {
                    return;
                }

                AndroidGPSReceiver4.StartRun((DataItemOrderView)newItem, view.pForm);
            };
#endif
        }

        public void btnRejectWorkOrder_click(object sender, EventArgs e)
        {
            // Clicks less than 1000 ms after the last menu button click are ignored. The timestamp
            // is shared with the remove handler.
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
                return; // User klickt zu schnell 

            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();

            AddMessage(new LogMessage(LogLevel.Independent, "Reject working order"));
            PIButton btn = sender as PIButton;
            // pTag must hold the COrder set while the row was filled.
            var order = (COrder)btn.pTag;
            if (order.peRecordState == COrder.ERecordState.Work)
            {
                PIAlertBox.Show(this, GetRes("Order_Sleep"), GetRes("Order_SleepMsg"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question, args =>
                                                {
                                                    if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                                                    {
                                                        PIForm form = PIForm.pTopForm;
                                                        // The order is put to sleep and unchecked only when
                                                        // the driver answers Yes.
                                                        order.SleepOrder();
                                                        order.pbChecked = false;
                                                    }
                                                    PIAlertBox.Close();
                                                });
            }
        }

        /// <summary>
        /// 24406 btnRemoveOrder(aka:lblRemoveOrder)_click führt seit Deaktivierung der btnSaveCurrentOrder-Logik plötzlich die
        /// btnSaveCurrentOrder-Logik auf einen in der Arbeit (&lt; Done) befindlichen Auftrag aus
        /// daher zusätzlicher Check auf btnRemoveOrder.pTag != null (aka Aufruf über mit pTag belegtem lblRemoveOrder)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnRemoveOrder_click(object sender, EventArgs e)
        {
            // Same 1000 ms click guard as the reject handler, using the same timestamp.
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
                return; // User klickt zu schnell 

            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();
            try
            {
                AddMessage(new LogMessage(LogLevel.Independent, "Remove order"));
                if (!(sender is PIButton)) // 24406 aka do nothing
                {
                    AddMessage(new LogMessage(LogLevel.Error, "Remove order event failed"));
                    return;
                }

                var btn = sender as PIButton;
                // Senders without an order tag are ignored, so the handler acts only on tagged
                // buttons.
                if (btn.pTag == null // Wert ist null 
                    || !(btn.pTag is COrder))
                {
                    return;
                }
                var order = (COrder)btn.pTag;

                // Only orders in Work can be removed. For any other state the click does nothing.
                if (order.peRecordState == COrder.ERecordState.Work)
                {
                    PIAlertBox.Show(this, GetRes("Order_Remove"), GetRes("Order_RemoveMsg"),
                        PIAlertBox.EAlertBoxButtons.YesNo,
                        PIAlertBox.EDialogIcons.Question, args =>
                        {
                            if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                            {
                                var form = PIForm.pTopForm as frmOrders;
                                // After a Yes the order is reset to its default, unchecked, and
                                // the list is rebuilt.
                                order.SetDefaultOrder();
                                order.pbChecked = false;
                                form.UpdateList();
                            }
                            PIAlertBox.Close();
                        });
                }
            }
            catch (Exception ex)
            {
                AddMessage(new LogMessage(LogLevel.Exception, "Remove order Exception:" + ex.StackTrace));
            }
        }


        /// <summary>
        /// Returns one localized line per missing mandatory item, or an empty string when nothing
        /// is missing.
        /// </summary>
        private string CheckMandatoryFieldsForOrder(COrder order)
        {
            AddMessage(new LogMessage(LogLevel.Independent, "Check for mandatory fields"));
            StringBuilder sbError = new StringBuilder();
            var pms = order.pTransportOrder.pSetting;
            var pg = CDriver.GetCurrentDriver().pGeneralSettings;

            var pbValidSig = order.pbSignatureBon;
            // When a signature receipt exists, the signature and signatory checks are skipped.
            if (!pbValidSig)
            {
                if (pms.pbPVSignature)
                {
                    if (order.psSignature == "" || order.psSignature == null)
                    {
                        sbError.AppendLine(GetRes("OrderWorkStatus_Signature"));
                    }
                }

                if (pms.pbPVSignatory)
                {
                    if (order.psSignatureAsText == "" || order.psSignatureAsText == null)
                    {
                        sbError.AppendLine(GetRes("OrderWorkStatus_Signatory"));
                    }
                }
            }

            if (pms.pbPVShipmentState)
            {
                // With shipment status required, having no status counts as missing.
                if (order.pxlStatus.Count == 0)
                {
                    sbError.AppendLine(GetRes("OrderWorkStatus_ShipmentStatus"));
                }
                else if (order.pxlStatus.LastOrDefault().ps4StatusCode == "-1" ||
                         order.pxlStatus.LastOrDefault().ps4StatusCode == "0")
                {
                    sbError.AppendLine(GetRes("OrderWorkStatus_ShipmentStatus"));
                }
            }

            return sbError.ToString();
        }


        public void btnShowAdditionalDialog_click(object sender, EventArgs e)
        {
            // The sender must be a button whose pTag holds the COrder.
            COrder order1 = (COrder)(sender as PIButton).pTag;
            frmHandlingInstructions frm = (frmHandlingInstructions)CreateForm(typeof(frmHandlingInstructions));
            frm.pOrder = order1;
            frm.FormClosed += (object se, EventArgs es) => { Console.WriteLine("test"); };
            frm.Show(false);
        }


        static public void btnShowAdditionalFile_click(object sender, EventArgs e)
        {
            PIAdditional.AdditionalFile(((COrder)(sender as PIButton).pTag).psAdditionalFile);
        }

        static private void HandleFormClosed(object sender, EventArgs e)
        {
        }

    }

}
