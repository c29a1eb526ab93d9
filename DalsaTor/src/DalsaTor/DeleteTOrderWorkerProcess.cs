/*
 * Periodically purges transport orders and their shipments from the local database, as the work
 * loop of a background thread base. A pass runs only when table info for CTransportOrder is
 * non-empty and neither another purge nor a database insert is flagged as running. It loads all
 * transport orders and first removes Sent or Done shipments once their order's configured hour
 * limit is reached. Then, if the driver's DeleteOpenOrders setting is a positive hour count, it
 * removes shipments by creation date, deleting transport orders that end up empty.
 * Application.pbDeleteTOrderIsRunning marks a pass in progress and is cleared on both normal exit
 * and exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Content.PM;
using Android.Net;
using Android.Provider;
using Android.Views;
using Android.Media;

using DatabaseLib;
using Fennenix.Mobil.BaseLib;

using Java.IO;

using GUILayer;

namespace DalsaTor
{
    public class DeleteTOrderWorkerProcess : CDeleteTOrderWorkerProcessThread
    {
        public DeleteTOrderWorkerProcess()
        {
            // Three minutes between passes, which is also the floor the base thread enforces.
            pi4Sleep = 180000; //minimum 3 min
            pi4SleepByActivity = pi4Sleep;
        }

        protected override bool SingleWorkLoop()
        {
            int tableCount = 0;
            // Read under the lock and outside the try, so an exception here is not caught by this
            // method.
            using (CSQL.LockDb())
            {
                tableCount = CSQL.pDBLocked.GetTableInfo("CTransportOrder").ToList().Count;
            }
            try
            {
                if (tableCount > 0 && !Application.pbDeleteTOrderIsRunning && !Application.pbIsDatabaseActualInserting)
                {
                    Application.pbDeleteTOrderIsRunning = true;
                    List<CTransportOrder> transportOrderList = null;
                    using (CSQL.LockDb())
                    {
                        transportOrderList = CSQL.pDBLocked.Table<CTransportOrder>().ToList();
                    }

                    if (transportOrderList != null && transportOrderList.Count > 0)
                    {
                        DeleteSendOrders(transportOrderList);
                        if (CDriver.GetCurrentDriver() != null)
                        {
                            CMTGeneralSettings generalSetting = CDriver.GetCurrentDriver().pGeneralSettings;
                            if (generalSetting != null && generalSetting.pdxlMultiSetting.ContainsKey("DeleteOpenOrders"))
                            {
                                int delHours = 0;
                                // A missing number or text like "abc" leaves delHours at 0, which
                                // skips the open-order purge; "48" calls DeleteOpenOrders with 48
                                // hours.
                                int.TryParse(generalSetting.pdxlMultiSetting.TryGetValue("DeleteOpenOrders"), out delHours);

                                if (delHours > 0)
                                {
                                    DeleteOpenOrders(delHours, transportOrderList);
                                }
                            }
                        }
                    }
                    bool intoSleep = true;
                    Application.pbDeleteTOrderIsRunning = false;
                    if (intoSleep)
                    {
                        // Returning true selects pi4SleepByActivity in the base, which equals
                        // pi4Sleep here.
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Application.pbDeleteTOrderIsRunning = false;
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception:" + ex.StackTrace));
            }
            return false;
        }

        /// <summary>
        /// Deletes every shipment, whatever its state, for which
        /// PIDevice.DeleteDateReached(delHours, creation date) returns true, removing its links
        /// before the row itself.
        /// </summary>
        private void DeleteOpenOrders(int delHours, List<CTransportOrder> transportOrderList)
        {
            foreach (CTransportOrder REntModTransportOrder in transportOrderList)
            {
                // The lock is held across all deletions for one transport order's shipments.
                using (CSQL.LockDb())
                {
                    foreach (COrder order in REntModTransportOrder.pxlShipments)
                    {
                        if (PIDevice.DeleteDateReached(delHours, order.pxtCreationDate))
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Delete order with oid " + order.pi4OIdServer));
                            order.DeleteOrderLinks();
                            CSQL.pDBLocked.Delete(order);
                        }
                    }
                }

                // A transport order whose pxlShipments count is 0 is then deleted in its own
                // locked block.
                if (REntModTransportOrder.pxlShipments.Count == 0)
                {
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Delete(REntModTransportOrder);
                    }
                }
            }
        }

        /// <summary>
        /// For each transport order with a positive pi4DeleteTransportOrderHours, once
        /// DeleteDateReached returns true for it, shipments in state Sent or Done are removed;
        /// shipments in other states stay.
        /// </summary>
        private void DeleteSendOrders(List<CTransportOrder> transportOrderList)
        {
            foreach (CTransportOrder REntModTransportOrder in transportOrderList)
            {
                CMTSettings settings = REntModTransportOrder.pSetting;
                if (settings != null && settings.pi4DeleteTransportOrderHours > 0)
                {

                    if (PIDevice.DeleteDateReached(REntModTransportOrder.pSetting.pi4DeleteTransportOrderHours))
                    {
                        using (CSQL.LockDb())
                        {
                            foreach (COrder order in REntModTransportOrder.pxlShipments.Where(o => o.peRecordState == COrder.ERecordState.Sent || o.peRecordState == COrder.ERecordState.Done))
                            {
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Delete order with oid " + order.pi4OIdServer));
                                order.DeleteOrderLinks();
                                CSQL.pDBLocked.Delete(order);
                            }
                        }
                    }

                    if (REntModTransportOrder.pxlShipments.Count == 0)
                    {
                        using (CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Delete(REntModTransportOrder);
                        }
                    }
                }

                // Runs for every transport order, with or without a setting, and removes the
                // order's links before deleting it.
                if (REntModTransportOrder.pxlShipments.Count == 0)
                {
                    using (CSQL.LockDb())
                    {
                        REntModTransportOrder.DeleteLinks();
                        CSQL.pDBLocked.Delete(REntModTransportOrder);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up a localized string by key through a new PIResourceStrings instance.
        /// </summary>
        public static string GetRes(string res)
        {
            return new GUILayer.PIResourceStrings().GetStringResource(res);
        }
    }
}
