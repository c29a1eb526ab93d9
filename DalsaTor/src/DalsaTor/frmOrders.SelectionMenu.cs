/*
 * Shows or hides the multi-order action buttons when the order tab's selection changes, and builds
 * the menu of bulk actions shown when that button is tapped. SelectionChanged reads the checked
 * state from one of two list views, chosen by pbShowLinearLayout. It only looks when m_xlOrders is
 * non-null, and sets the visibility of btnStatusMultiple and btnMultiple from what it finds.
 * btnMultiple_Click works on m_xlOrders directly, filtering by pbChecked, order type and record
 * state to choose which actions go into the option list. It then hands that list to
 * AlertBoxWithOptions. Both methods depend on the pbChecked flags that the list items and
 * m_xlOrders share through their pOrder references.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Linq;
using GUILayer;
using DatabaseLib;
using Android.Widget;
using Fennenix.Mobil.BaseLib;
using Android.App;

#endregion //USING DIRECTIVES

namespace DalsaTor
{
    // ----------------------------------------------------------------------------------------------------
    public partial class frmOrders :
        FormWithHeader
    {
        // ------------------------------------------------------------------------------------------------
        public void SelectionChanged()
        {
            // Two display modes: the linear layout reads checked state from lstOrderNew's data
            // items, the other mode from the items behind lstOrders' adapter.
            if (pbShowLinearLayout)
            {
                // The waiting box is closed as soon as the linear-layout path starts, and closed
                // again at the end of the method.
                PIWaitingBox.Close();
                XLog.DebugLog(XLog.EDebugLogLevel.eDbgLog_Info, "Order tab selection changed method");
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Event, "Order tab selection is changed"));

                // In the linear layout, a Scan result and any other result run the same check and
                // set the same button states.
                if (peDialogResult != EDialogResult.Scan)
                {
                    // m_xlOrders only gates the scan; the checked flags themselves are read from
                    // lstOrderNew's items.
                    if (m_xlOrders != null)
                    {
                        Boolean flag = false;
                        // The scan stops at the first checked item, e.g. flags [false, true,
                        // false] set flag at i = 1 and skip i = 2; an empty list leaves flag
                        // false, so both buttons are hidden.
                        for (int i = 0; i < lstOrderNew.dataItems.Count; i++)
                        {
                            // Every data item is cast to DataItemOrderView, so any other item type
                            // here would throw an InvalidCastException.
                            if (((DataItemOrderView)lstOrderNew.dataItems[i]).pOrder.pbChecked)
                            {
                                flag = true;
                                break;
                            }
                        }

                        if (flag)
                        {
                            if (btnStatusMultiple != null)
                            {
                                btnStatusMultiple.pLocalizeText = "Order_MarkOrders";
                                btnStatusMultiple.pbVisible = true;
                            }

                            if (btnMultiple != null)
                            {
                                btnMultiple.pLocalizeText = "Order_MarkOrders";
                                btnMultiple.pbVisible = true;

                            }
                        }
                        else
                        {
                            // With nothing checked, the buttons are hidden but keep the same
                            // localized text, so they read correctly when shown again.
                            if (btnStatusMultiple != null)
                            {
                                btnStatusMultiple.pLocalizeText = "Order_MarkOrders";
                                btnStatusMultiple.pbVisible = false;
                            }

                            if (btnMultiple != null)
                            {
                                btnMultiple.pLocalizeText = "Order_MarkOrders";
                                btnMultiple.pbVisible = false;
                            }
                        }
                    }
                    else
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Event, "Order list is null"));
                        XLog.DebugLog(XLog.EDebugLogLevel.eDbgLog_Info, "Order tab selection changed m_xlOrders is null");
                    }
                }
                else
                {
                    if (m_xlOrders != null)
                    {
                        Boolean flag = false;
                        for (int i = 0; i < lstOrderNew.dataItems.Count; i++)
                        {
                            if (((DataItemOrderView)lstOrderNew.dataItems[i]).pOrder.pbChecked)
                            {
                                flag = true;
                                break;
                            }
                        }

                        if (flag)
                        {
                            if (btnStatusMultiple != null)
                            {
                                btnStatusMultiple.pLocalizeText = "Order_MarkOrders";
                                btnStatusMultiple.pbVisible = true;
                            }

                            if (btnMultiple != null)
                            {
                                btnMultiple.pLocalizeText = "Order_MarkOrders";
                                btnMultiple.pbVisible = true;

                            }
                        }
                        else
                        {
                            if (btnStatusMultiple != null)
                            {
                                btnStatusMultiple.pLocalizeText = "Order_MarkOrders";
                                btnStatusMultiple.pbVisible = false;
                            }

                            if (btnMultiple != null)
                            {
                                btnMultiple.pLocalizeText = "Order_MarkOrders";
                                btnMultiple.pbVisible = false;
                            }
                        }
                    }
                    else
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Event, "Order list is null"));
                        XLog.DebugLog(XLog.EDebugLogLevel.eDbgLog_Info, "Order tab selection changed m_xlOrders is null");
                    }
                }
            }
            else
            {
                ((BaseAdapter)lstOrders.pAdapter).NotifyDataSetChanged();
                // The adapter is told to refresh before the count below is read, so the loop sees
                // the current rows.
                XLog.DebugLog(XLog.EDebugLogLevel.eDbgLog_Info, "Order tab selection changed method");
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Event, "Order tab selection is changed"));

                if (peDialogResult != EDialogResult.Scan)
                {
                    if (m_xlOrders != null)
                    {
                        Boolean flag = false;
                        // The loop bound comes from the adapter's Count, and each row is fetched
                        // through lstOrders.Get(i).
                        for (int i = 0; i < ((BaseAdapter)lstOrders.pAdapter).Count; i++)
                        {
                            // For an OrderDirectLoadAdapter, every row hides both buttons and flag
                            // stays false, so the loop runs to the end and the buttons are not
                            // shown by this method in that mode.
                            if(lstOrders.pAdapter is OrderDirectLoadAdapter)
                            {
                                if (btnStatusMultiple != null)
                                {
                                    btnStatusMultiple.pbVisible = false;
                                }

                                if (btnMultiple != null)
                                {
                                    btnMultiple.pbVisible = false;
                                }
                            }
                            else if (((COrderListViewItem)lstOrders.Get(i)).pOrder.pbChecked)
                            {
                                flag = true;
                                break;
                            }
                        }

                        // This path has no else branch, so when no row is checked the buttons keep
                        // whatever visibility they had before.
                        if (flag)
                        {
                            if (btnStatusMultiple != null)
                            {
                                btnStatusMultiple.pLocalizeText = "Order_MarkOrders";
                                btnStatusMultiple.pbVisible = true;
                            }

                            if (btnMultiple != null)
                            {
                                btnMultiple.pLocalizeText = "Order_MarkOrders";
                                btnMultiple.pbVisible = true;

                            }
                        }
                    }
                    else
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Event, "Order list is null"));
                        XLog.DebugLog(XLog.EDebugLogLevel.eDbgLog_Info, "Order tab selection changed m_xlOrders is null");
                    }
                }
                else
                {
                    if (m_xlOrders != null)
                    {
                        Boolean flag = false;
                        for (int i = 0; i < ((BaseAdapter)lstOrders.pAdapter).Count; i++)
                        {
                            // In the Scan branch, a direct-load row hides the buttons only if its
                            // order is checked; unchecked rows leave them unchanged.
                            if(lstOrders.pAdapter is OrderDirectLoadAdapter)
                            {
                                if (((COrderDirectLoadListViewItem)lstOrders.Get(i)).pOrder.pbChecked)
                                {
                                    if (btnStatusMultiple != null)
                                    {
                                        btnStatusMultiple.pbVisible = false;
                                    }

                                    if (btnMultiple != null)
                                    {
                                        btnMultiple.pbVisible = false;
                                    }
                                }
                            }
                            else if (((COrderListViewItem)lstOrders.Get(i)).pOrder.pbChecked)
                            {
                                    flag = true;
                                    break;
                                
                            }
                        }

                        if (flag)
                        {
                            if (btnStatusMultiple != null)
                            {
                                btnStatusMultiple.pLocalizeText = "Order_MarkOrders";
                                btnStatusMultiple.pbVisible = true;
                            }

                            if (btnMultiple != null)
                            {
                                btnMultiple.pLocalizeText = "Order_MarkOrders";
                                btnMultiple.pbVisible = true;

                            }
                        }
                    }
                    else
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Event, "Order list is null"));
                        XLog.DebugLog(XLog.EDebugLogLevel.eDbgLog_Info, "Order tab selection changed m_xlOrders is null");
                    }
                }
            }
            // This runs on both paths, so the waiting box is closed whichever list mode was
            // active.
            PIWaitingBox.Close();
        }

        // ------------------------------------------------------------------------------------------------
        public String GetRes(String res)
        {
            // A new PIResourceStrings is created on every call and used once to turn a resource
            // key into its localized text.
            return new PIResourceStrings().GetStringResource(res);
        }

        // ------------------------------------------------------------------------------------------------
        private void btnMultiple_Click(Object obj, EventArgs ee)
        {
            // Delete is always the first option, whatever the mix of checked orders.
            var xlOptions = new List<OptionBoxItem>();
            xlOptions.Add(new OptionBoxItem(new Action(this.RemoveSelectedOrders), this.GetRes("Order_Delete")));

            // Decline is offered when any checked order is a pickup; Accept is added before it
            // only if some checked order is also still New.
            if (this.m_xlOrders.Any(order => order.pbChecked && order.peOrderType == COrder.EOrderType.Pickup))
            {
                if (this.m_xlOrders.Any(order => order.pbChecked && order.peRecordState == COrder.ERecordState.New))
                    xlOptions.Add(new OptionBoxItem(new Action(this.AcceptSelectedOrders), this.GetRes("Order_Accept")));

                xlOptions.Add(new OptionBoxItem(new Action(this.RejectSelectedOrders), this.GetRes("Order_Decline")));

            }

            // Reactivate requires a checked order that is both Done and read-only.
            if (this.m_xlOrders.Any(order => order.pbChecked && order.peRecordState == COrder.ERecordState.Done && order.pbReadOnly))
                xlOptions.Add(new OptionBoxItem(new Action(this.ReactivateFinishedOrders), this.GetRes("Order_OrderReactivateLabel")));

            // For shipments, Finish (Order_SaveWorkBtn) is offered only if every checked order, of
            // any type, has at least one status entry. For example, with two checked orders where
            // one has an empty pxlStatus, only Set status is added. Finish always comes before Set
            // status.
            if (this.m_xlOrders.Any(order => order.pbChecked && order.peOrderType == COrder.EOrderType.Shipment))
            {
                List<COrder> list = this.m_xlOrders.Where(order => order.pbChecked).ToList();
                if (list.Count > 0)
                {
                    if (list.All(order => order.pxlStatus != null && order.pxlStatus.Count > 0))
                    {
                        xlOptions.Add(new OptionBoxItem(new Action(this.FinishSelecteOrders), this.GetRes("Order_SaveWorkBtn")));
                        xlOptions.Add(new OptionBoxItem(new Action(this.AddStatusForSelectedOrders), this.GetRes("Order_SetStatus")));

                    }
                    else
                        xlOptions.Add(new OptionBoxItem(new Action(this.AddStatusForSelectedOrders), this.GetRes("Order_SetStatus")));
                }
                else
                    xlOptions.Add(new OptionBoxItem(new Action(this.AddStatusForSelectedOrders), this.GetRes("Order_SetStatus")));
            }
            else if (this.m_xlOrders.Any(order => order.pbChecked && order.peOrderType == COrder.EOrderType.Pickup))
            {
                // Set status is offered for checked pickups only when at least one checked order
                // is neither Done nor Sent. This branch is reached only when no checked shipment
                // exists.
                if (m_xlOrders.Any(order => order.pbChecked && order.peRecordState != COrder.ERecordState.Done && order.peRecordState != COrder.ERecordState.Sent))
                {
                    xlOptions.Add(new OptionBoxItem(new Action(this.AddStatusForSelectedOrders), this.GetRes("Order_SetStatus")));
                }
            }

            // Navigation needs exactly one checked order, since the action targets a single order;
            // its label is a literal string, not a resource key.
            if (this.m_xlOrders.Where(o => o.pbChecked).Count() == 1)
                xlOptions.Add(new OptionBoxItem(new Action(this.NavigateToOrder), "Navigation"));

            // Resend is offered when a checked, read-only order is Done or Sent, so it can appear
            // alongside Reactivate for the same Done order.
            if (this.m_xlOrders.Any(o => o.pbChecked == true && (o.peRecordState == COrder.ERecordState.Done || o.peRecordState == COrder.ERecordState.Sent) && o.pbReadOnly == true))
                xlOptions.Add(new OptionBoxItem(new Action(this.ResendSelecteOrders), this.GetRes("Order_OrderResendMsgLabel")));

            // The dialog uses Order_MarkOrders for both title and message and shows only a Cancel
            // button. The options collected above are passed in the final argument. The callback
            // closes the shared PIAlertBoxWithOptions instance after any button press.
            AlertBoxWithOptions(this.GetRes("Order_MarkOrders"), this.GetRes("Order_MarkOrders"), PIAlertBoxBase.EAlertBoxButtons.Cancel, PIAlertBoxBase.EDialogIcons.Info, (Action<AlertBoxBaseEventArgs>)(args =>
            {
                if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.Cancel)
                    PIAlertBoxWithOptions.m_cInstance.Close();
                PIAlertBoxWithOptions.m_cInstance.Close();
            }), -1, xlOptions);
        }
    }
    // ----------------------------------------------------------------------------------------------------
}   // namespace DalsaTor
