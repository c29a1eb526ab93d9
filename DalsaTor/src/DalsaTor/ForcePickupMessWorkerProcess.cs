/*
 * Periodically looks for pickup orders still in the New state and, unless the driver is on an
 * excluded screen, shows a dialog on the UI thread where the driver selects orders to accept or,
 * with a typed reason, to cancel. The inherited worker loop calls SingleWorkLoop, then waits
 * pi4SleepByActivity after a true result or pi4Sleep after a false one, never less than 10000 ms.
 * Everything depends on the current driver's multi-settings: ForcePickupMessage must be "1" and
 * ExcludeForcePickupMessageViews must exist before any orders are queried. Order changes go
 * through the database lock, and a confirmed cancel raises pOnDataImported so listeners can reload
 * orders.
 */
using Android.Content;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.App;
using static DatabaseLib.COrder;
using System.Linq.Expressions;
using Android.Media;

namespace DalsaTor
{
    // Background worker that regularly checks for pickup orders that are not accepted yet
    // and asks the driver to accept or cancel them
    public class ForcePickupMessWorkerProcess : CBackgroundForcePickupMessWorkerProcessThread
    {
        public bool isShowing = false;
        // Event to inform the main process that orders were changed
        public event System.Action<object, PickupUpdateDataEventArgs> pOnDataImported;

        /// <summary>
        /// Read by the dialog call as its last argument; it is refreshed from the NoPickupDecline
        /// setting only when that key exists, so otherwise the previous value stays.
        /// </summary>
        public bool pbNoPickupDecline = false;

        /// <summary>
        /// Both waits are 10 s = 10000 ms, the same as the base loop's minimum delay, so every pass
        /// waits 10000 ms whatever SingleWorkLoop returns.
        /// </summary>
        public ForcePickupMessWorkerProcess()
        {
            pi4Sleep = (int)TimeSpan.FromSeconds(10).TotalMilliseconds;
            pi4SleepByActivity = (int)TimeSpan.FromSeconds(10).TotalMilliseconds;
        }

        /// <summary>
        /// Carries which kind of data changed; this class only ever raises it with Orders.
        /// </summary>
        public class PickupUpdateDataEventArgs : EventArgs
        {
            public EDataType peDataType { get; set; }

            public PickupUpdateDataEventArgs(EDataType eDataType)
            {
                peDataType = eDataType;
            }

            public enum EDataType
            {
                Messages,
                Orders,
                Status
            }
        }

        /// <summary>
        /// Returns true when there are no New pickup orders or the top form is excluded, and false
        /// when a dialog was posted, a dialog was already showing, the option is off or an
        /// exception occurred; with both waits equal, the result does not change timing.
        /// </summary>
        protected override bool SingleWorkLoop()
        {
            try
            {
                {
                    // get general settings
                    DatabaseLib.CMTGeneralSettings generalSetting = DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings;

                    int forcePickupMessageOption = 0;

                    List<int> excludedViews = new List<int>();

                    if (generalSetting.pdxlMultiSetting.ContainsKey("ForcePickupMessage"))
                    {
                        // Force Pickup decline option
                        if (generalSetting.pdxlMultiSetting.ContainsKey("NoPickupDecline"))
                        {
                            var declineOption = 0;
                            // A missing or non-numeric value makes TryParse output 0, so only the
                            // exact value 1 turns on pbNoPickupDecline.
                            Int32.TryParse(generalSetting.pdxlMultiSetting.TryGetValue("NoPickupDecline"), out declineOption);

                            if (declineOption == 1)
                            {
                                pbNoPickupDecline = true;
                            }
                            else
                            {
                                pbNoPickupDecline = false;
                            }
                        }

                        // TryParse leaves 0 on failure, so any value other than "1" disables the
                        // prompt for this pass.
                        Int32.TryParse(generalSetting.pdxlMultiSetting.TryGetValue("ForcePickupMessage"), out forcePickupMessageOption);

                        // If ForcePickupMessageOption is enabled
                        if (forcePickupMessageOption == 1 && generalSetting.pdxlMultiSetting.ContainsKey("ExcludeForcePickupMessageViews"))
                        {
                            // Splits on "|" and drops empty parts, so "3|7|" gives [3, 7]; a
                            // non-numeric part makes int.Parse throw, which the catch logs, and
                            // the method returns false.
                            excludedViews = new List<int>(generalSetting.pdxlMultiSetting.TryGetValue("ExcludeForcePickupMessageViews").Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries).ToList().Select(int.Parse).ToList());
                            List<DatabaseLib.COrder> notAcceptPickupOrders = new List<DatabaseLib.COrder>();

                            using (CSQL.LockDb())
                            {
                                // The query runs and is materialized with ToList inside the lock,
                                // so the list can be used after the lock is released.
                                notAcceptPickupOrders = CSQL.pDBLocked.Table<DatabaseLib.COrder>().Where(o => o.peOrderType == EOrderType.Pickup && o.peRecordState == DatabaseLib.COrder.ERecordState.New).ToList();
                            }

                            // if there is not accept orders
                            if (notAcceptPickupOrders.Count > 0)
                            {
                                // The view check uses the form on top of the stack at this moment;
                                // its FormTag is compared with the excluded numbers.
                                PIForm currentForm = PIForm.pTopForm;

                                // if current view not in excluded list
                                if (!excludedViews.Contains(currentForm.FormTag))
                                {
                                    // Skips opening another dialog while one instance is still
                                    // showing, so a new dialog is not stacked every 10 s while the
                                    // driver has not answered.
                                    if (PIAlertBoxForForcePickup.m_cInstance == null || !PIAlertBoxForForcePickup.m_cInstance.isShow)
                                    {
                                        // The worker runs on a background thread, so building and
                                        // showing the dialog is marshalled to the UI thread; the
                                        // order list is captured by the closure.
                                        currentForm.RunOnUiThread(() =>
                                        {
                                            // Orders are keyed 1, 2, 3 … in the order the query
                                            // returned them; with three New pickups the keys are 1
                                            // to 3.
                                            SortedDictionary<int, PIAlertBoxForForcePickup.OrderObject> items = new SortedDictionary<int, PIAlertBoxForForcePickup.OrderObject>();
                                            int i = 1;
                                            foreach (var order in notAcceptPickupOrders)
                                            {
                                                PIAlertBoxForForcePickup.OrderObject pu = new PIAlertBoxForForcePickup.OrderObject
                                                {
                                                    pbSelected = false,
                                                    pi4OrderOId = order.pi4OId,
                                                    psAddress = order.GetInfoString(),
                                                };

                                                items.Add(i, pu);
                                                i++;
                                            }

                                            // The callback receives the pressed button, and both
                                            // branches read the driver's choice from the static
                                            // lstSelectedItems rather than from the items passed
                                            // in.
                                            currentForm.ForcePickupAlertBox(GetRes("ForcePickup_NewOrderMultiAcceptTitle"), GetRes("ForcePickup_NewOrderMultiAcceptText"), PIAlertBoxBase.EAlertBoxButtons.OK_Cancel, PIAlertBoxBase.EDialogIcons.Architecture, args =>
                                            {
                                                if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.OK)
                                                {
                                                    // Handle yes click - accept
                                                    var selectedObjects = PIAlertBoxForForcePickup.lstSelectedItems;

                                                    // With OK but no selection, this callback neither
                                                    // accepts an order nor closes the dialog.
                                                    if (selectedObjects != null && selectedObjects.Count > 0)
                                                    {
                                                        foreach (var item in selectedObjects)
                                                        {
                                                            // The lock is taken per selected order, so each
                                                            // lookup and Accept runs under the database lock and
                                                            // an order deleted meanwhile is skipped by the null
                                                            // check.
                                                            using (CSQL.LockDb())
                                                            {
                                                                var order = CSQL.pDBLocked.Table<DatabaseLib.COrder>().Where(o => o.pi4OId == item.Value.pi4OrderOId).FirstOrDefault();

                                                                if (order != null)
                                                                {
                                                                    order.Accept();
                                                                }
                                                            }
                                                        }

                                                        // The dialog is closed only after every selected
                                                        // order was processed.
                                                        PIAlertBoxForForcePickup.m_cInstance.Close();
                                                    }
                                                }
                                                else
                                                {
                                                    // Any button other than OK counts as cancel; with
                                                    // nothing selected, no further dialog appears.
                                                    var selectedObjects = PIAlertBoxForForcePickup.lstSelectedItems;

                                                    if (selectedObjects != null && selectedObjects.Count > 0)
                                                    {
                                                        // Opens a second dialog for a cancel reason; the
                                                        // force-pickup dialog stays open until this one is
                                                        // confirmed.
                                                        currentForm.AlertBoxWithTextInputAndKeyboard(GetRes("ForcePickup_MultiCancelTitle"), GetRes("ForcePickup_MultiCancelAcceptText"), PIAlertBoxBase.EAlertBoxButtons.OK_Cancel, PIAlertBoxBase.EDialogIcons.Architecture, arg =>
                                                        {
                                                            if (arg.peButton == PIAlertBoxBase.EAlertBoxButtons.OK)
                                                            {
                                                                foreach (var item in selectedObjects)
                                                                {
                                                                    using (CSQL.LockDb())
                                                                    {
                                                                        var order = CSQL.pDBLocked.Table<DatabaseLib.COrder>().Where(o => o.pi4OId == item.Value.pi4OrderOId).FirstOrDefault();

                                                                        if (order != null)
                                                                        {
                                                                            // The reason selected in the input dialog is read
                                                                            // again for each order, so every selected order is
                                                                            // cancelled with the same value.
                                                                            order.Cancel(PIAlertBoxWithTextInput.m_cInstance.getSelectedVal());
                                                                        }
                                                                    }
                                                                }

                                                                // Listeners are told that orders changed before both
                                                                // dialogs are closed.
                                                                pOnDataImported.Invoke(this, new PickupUpdateDataEventArgs(PickupUpdateDataEventArgs.EDataType.Orders));

                                                                PIAlertBoxForForcePickup.m_cInstance.Close();
                                                                PIAlertBoxWithTextInput.m_cInstance.Close();
                                                            }
                                                            else
                                                            {
                                                                // Declining the reason dialog closes only that
                                                                // dialog, leaving the force-pickup selection open.
                                                                PIAlertBoxWithTextInput.m_cInstance.Close();
                                                            }
                                                        }, -1, null);
                                                    }
                                                }
                                            }, -1, items, pbNoPickupDecline);
                                        });
                                    }
                                }
                                else
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, not the exception message.
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception:" + ex.StackTrace));
            }

            return false;
        }

        /// <summary>
        /// A new resource reader is built on each call.
        /// </summary>
        public static string GetRes(string res)
        {
            PIResourceStrings resourceLayer = new PIResourceStrings();
            return resourceLayer.GetStringResource(res);
        }
    }
}
