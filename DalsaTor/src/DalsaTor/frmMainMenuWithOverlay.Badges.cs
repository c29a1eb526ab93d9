/*
 * Keeps the main menu's order and message badges in step with the local database, and announces
 * new entries aloud. Push worker events call the badge methods, which count orders or messages by
 * their badge state and show or hide an image and a count text box. When text-to-speech is on,
 * they build spoken texts, pass them to StartReading or PIDevice.TextReadLoud, and write orders
 * back as Read. A separate handler shows a progress box while master data is re-imported. Each
 * database access takes CSQL.LockDb() only for its own statement, so other threads can change rows
 * between queries.
 */
#region Using list
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Linq;


using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;
using Android.Graphics;
using Android.Views.Animations;
using Android.Webkit;
using Android.Media;
using Android.Graphics.Drawables;
using Android.Speech.Tts;
using Java.Util;

using Fennenix.Mobil;
using Fennenix.Mobil.BaseLib;
using DatabaseLib;

using Java.Lang;

using GUILayer;



using ThreadInterface;


using System.Threading;
using Firebase.Iid;
using Android;

#endregion

namespace DalsaTor
{
    public partial class frmMainMenuWithOverlay : FormWithHeader, Animation.IAnimationListener, TextToSpeech.IOnInitListener, TextToSpeech.IOnUtteranceCompletedListener, MediaPlayer.IOnCompletionListener
    {

        /// <summary>
        /// Drives the loading-scan order badge. It counts orders in the New badge state and shows
        /// that count, or hides the badge when it is zero. The New orders are switched to Read and
        /// saved only inside the text-to-speech branch. With speech off they stay New and are
        /// counted again on the next call.
        /// </summary>
        public void UpdateOrderLoadingScanBadge()
        {
            List<string> readOutText = null;
            int count = 0;
            // The method continues only if GetTableInfo returns at least one row for COrder. With
            // no rows it returns at once and leaves the badge unchanged.
            using (CSQL.LockDb())
                count = CSQL.pDBLocked.GetTableInfo("COrder").ToList().Count;
            if (count > 0)
            {
                readOutText = new List<string>();
                var orderImage = GetControl<PIImage>("ordersLoadingScanBadgeImage");
                var orderTextBox = GetControl<PITextBox>("ordersLoadingScanBadgeText");
                int orderCount = 0;
                List<COrder> orders;
                // The lock is released after this query. The list is a snapshot, and orders that
                // arrive later are not in it.
                using (CSQL.LockDb())
                    orders = CSQL.pDBLocked.Table<COrder>().Where(m => (int)m.peOrderBadgeState == (int)COrder.EOrderBadgeState.New).ToList();
                // With pbShowPackageBadge set, the badge counts package units instead of orders.
                // Two New orders with 3 and 2 package units show 5, otherwise they show 2.
                if (pbShowPackageBadge)
                {
                    foreach (var order in orders)
                    {
                        orderCount = orderCount + order.pxlPackageUnits.Count;
                    }
                }
                else
                {
                    orderCount = orders.Count;
                }
                // Control changes go through RunOnUiThread, so this method may also be called from
                // a worker thread.
                if (orderCount > 0)
                {

                    RunOnUiThread(() =>
                    {
                        orderImage.pbVisible = true;
                        orderTextBox.pbVisible = true;
                        orderTextBox.pText = orderCount.ToString();
                    });
                    PIDevice.Vibrate();
                    CTransportOrder ct = null;

                    Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "New orders available"));
                    // The New orders are read again here. The numbered texts use the current
                    // database state rather than the earlier list.
                    if (CConfigPreference.GetConfigPreference().pbTextToSpeech)
                    {
                        PIDevice.TextReadLoud(GetRes("Msg_NewDataReceived"));
                        int c = 1;
                        List<COrder> orderAny1;
                        using (CSQL.LockDb())
                            orderAny1 = CSQL.pDBLocked.Table<COrder>().Where(m => (int)m.peOrderBadgeState == (int)COrder.EOrderBadgeState.New).ToList();
                        // The transport order of the first order is passed to StartReading. ct
                        // stays null when the list is empty.
                        if (orderAny1 != null && orderAny1.Count > 0)
                        {
                            ct = orderAny1.FirstOrDefault().pTransportOrder;
                        }
                        // The numbering c starts at 1, giving texts such as the TabButton_9008
                        // resource, then "1", the type resource and the address, ending with ". ".
                        foreach (COrder order in orderAny1)
                        {
                            order.peOrderBadgeState = COrder.EOrderBadgeState.Read;
                            string orderType = "";
                            if (order.peOrderType == COrder.EOrderType.Pickup)
                                orderType = GetRes("TabButton_9005");
                            else
                                orderType = GetRes("TabButton_9006");
                            readOutText.Add(GetRes("TabButton_9008") + c + " " + orderType + " " + order.GetAddressString() + ". ");
                            c++;
                        }
                        // Without its own TextToSpeech instance, this form borrows the one from
                        // PIActivity.pLastCreatedForm before StartReading runs.
                        if (m_pTextToSpeech == null)
                            m_pTextToSpeech = PIActivity.pLastCreatedForm.m_TextToSpeech;
                        StartReading(readOutText, ct);
                        // Saving after StartReading keeps the orders as Read, so they are not
                        // announced again.
                        using (CSQL.LockDb())
                            CSQL.pDBLocked.UpdateAll(orderAny1, true);
                    }
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        orderImage.pbVisible = false;
                        orderTextBox.pbVisible = false;
                    });
                }
            }
        }

        /// <summary>
        /// Does the same for messages in the New badge state. It sets the controls directly,
        /// without RunOnUiThread, so the push handler calls it on the UI thread. It plays the
        /// notification sound instead of vibrating, and it never changes the message badge state.
        /// </summary>
        public void UpdateMessageBadge()
        {
            int count = 0;
            using (CSQL.LockDb())
                count = CSQL.pDBLocked.GetTableInfo("CMessage").ToList().Count;
            if (count > 0)
            {
                var msgImage = GetControl<PIImage>("messagesBadgeImage");
                var msgTextBox = GetControl<PITextBox>("messagesBadgeText");
                int msgCount = 0;
                using (CSQL.LockDb())
                    msgCount = CSQL.pDBLocked.Table<CMessage>().Where(m => (int)m.peMessageBadgeState == (int)EMessageBadgeState.New).Count();
                // Zero New messages hides both badge controls. The count is not cleared.
                if (msgCount > 0)
                {
                    msgImage.pbVisible = true;
                    msgTextBox.pbVisible = true;
                    msgTextBox.pText = msgCount.ToString();
                    PIResourceStrings strings = new PIResourceStrings();
                    PIDevice.PlayNotificationSound();

                    Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "New messages available"));
                    // Each New message is spoken on its own: "Nachricht", its 1-based number, the
                    // creation date formatted with the Message_DateFormat resource, then the text
                    // and the extra text.
                    if (CConfigPreference.GetConfigPreference().pbTextToSpeech)
                    {
                        PIDevice.TextReadLoud("Neue Nachrichten vorhanden");
                        int c = 1;
                        List<CMessage> msgAny;
                        using (CSQL.LockDb())
                            msgAny = CSQL.pDBLocked.Table<CMessage>().Where(m => (int)m.peMessageBadgeState == (int)EMessageBadgeState.New).ToList();
                        foreach (CMessage msg in msgAny)
                        {
                            PIDevice.TextReadLoud("Nachricht " + c + " " +
                            msg.pxtCreationDate.ToString(strings.GetStringResource("Message_DateFormat")) + " " +
                            msg.psMsgText + " " + msg.psMsgTextExtra);
                            c++;
                        }
                    }
                }
                else
                {
                    msgImage.pbVisible = false;
                    msgTextBox.pbVisible = false;
                }
            }
        }

        /// <summary>
        /// Marks the orders that would be badged as Read, without touching the badge controls.
        /// Manual-tour drivers get the ReadyToLoad orders, others get the New ones.
        /// </summary>
        public void UpdateOrderBadgeManuel()
        {
            List<COrder> orderAny = null;
            if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
            {
                using (CSQL.LockDb())
                    orderAny = CSQL.pDBLocked.Table<COrder>().Where(m => (int)m.peOrderBadgeState == (int)COrder.EOrderBadgeState.ReadyToLoad).ToList();
            }
            else
            {
                using (CSQL.LockDb())
                    orderAny = CSQL.pDBLocked.Table<COrder>().Where(m => (int)m.peOrderBadgeState == (int)COrder.EOrderBadgeState.New).ToList();
            }
            if (orderAny != null)
            {
                foreach (var order in orderAny)
                {
                    order.peOrderBadgeState = COrder.EOrderBadgeState.Read;
                }
                // The changed states are saved only when m_pTextToSpeech is null. Otherwise the
                // Read states exist only on these in-memory objects.
                if (m_pTextToSpeech == null)
                {

                    using (CSQL.LockDb())
                        CSQL.pDBLocked.UpdateAll(orderAny, true);
                }
            }
        }

        /// <summary>
        /// Drives the main order badge. It works like UpdateOrderLoadingScanBadge, but the badge
        /// state it counts depends on the driver setting: ReadyToLoad with manual tours allowed,
        /// New otherwise. Any exception is logged with its stack trace and not rethrown, which can
        /// leave the badge partly updated.
        /// </summary>
        public void UpdateOrderBadge()
        {
            try
            {
                List<string> readOutText = null;
                int count = 0;
                using (CSQL.LockDb())
                    count = CSQL.pDBLocked.GetTableInfo("COrder").ToList().Count;
                if (count > 0)
                {
                    readOutText = new List<string>();
                    var orderImage = GetControl<PIImage>("ordersBadgeImage");
                    var orderTextBox = GetControl<PITextBox>("ordersBadgeText");
                    int orderCount = 0;
                    List<COrder> orderAny;
                    // The same setting is checked again before speaking, so the counted list and
                    // the spoken list use the same badge state.
                    if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
                    {
                        using (CSQL.LockDb())
                            orderAny = CSQL.pDBLocked.Table<COrder>().Where(m => (int)m.peOrderBadgeState == (int)COrder.EOrderBadgeState.ReadyToLoad).ToList();
                        if (pbShowPackageBadge)
                        {
                            if (orderAny != null)
                            {
                                // SelectMany flattens the package units of all selected orders.
                                // Orders with 4, 0 and 1 units give a badge of 5.
                                var packUnitCount = orderAny.SelectMany(o => o.pxlPackageUnits).ToList().ToList().Count;
                                orderCount = packUnitCount;
                            }
                        }
                        else
                        {
                            orderCount = orderAny.Count;
                        }
                    }
                    else
                    {
                        using (CSQL.LockDb())
                            orderAny = CSQL.pDBLocked.Table<COrder>().Where(m => (int)m.peOrderBadgeState == (int)COrder.EOrderBadgeState.New).ToList();

                        if (pbShowPackageBadge)
                        {
                            if (orderAny != null)
                            {
                                var packUnitCount = orderAny.SelectMany(o => o.pxlPackageUnits).ToList().ToList().Count;
                                orderCount = packUnitCount;
                            }
                        }
                        else
                        {
                            orderCount = orderAny.Count;
                        }
                    }

                    // The badge shows the value computed above. The spoken list below is queried
                    // again and can differ if rows changed in between.
                    if (orderCount > 0)
                    {

                        RunOnUiThread(() =>
                        {
                            orderImage.pbVisible = true;
                            orderTextBox.pbVisible = true;
                            orderTextBox.pText = orderCount.ToString();
                        });
                        PIDevice.Vibrate();
                        CTransportOrder ct = null;

                        Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "New orders available"));
                        if (CConfigPreference.GetConfigPreference().pbTextToSpeech)
                        {
                            PIDevice.TextReadLoud(GetRes("Msg_NewDataReceived"));
                            int c = 1;
                            List<COrder> orderAny1;
                            if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
                            {
                                using (CSQL.LockDb())
                                    orderAny1 = CSQL.pDBLocked.Table<COrder>().Where(m => (int)m.peOrderBadgeState == (int)COrder.EOrderBadgeState.ReadyToLoad).ToList();
                            }
                            else
                            {
                                using (CSQL.LockDb())
                                    orderAny1 = CSQL.pDBLocked.Table<COrder>().Where(m => (int)m.peOrderBadgeState == (int)COrder.EOrderBadgeState.New).ToList();
                            }
                            // The first order's transport order goes to StartReading. Every listed
                            // order is then set to Read and saved, which removes it from both
                            // badge queries.
                            if (orderAny1 != null && orderAny1.Count > 0)
                            {
                                ct = orderAny1.FirstOrDefault().pTransportOrder;
                            }
                            foreach (COrder order in orderAny1)
                            {
                                order.peOrderBadgeState = COrder.EOrderBadgeState.Read;
                                string orderType = "";
                                if (order.peOrderType == COrder.EOrderType.Pickup)
                                    orderType = GetRes("TabButton_9005");
                                else
                                    orderType = GetRes("TabButton_9006");
                                readOutText.Add(GetRes("TabButton_9008") + c + " " + orderType + " " + order.GetAddressString() + ". ");
                                c++;
                            }
                            if (m_pTextToSpeech == null)
                                m_pTextToSpeech = PIActivity.pLastCreatedForm.m_TextToSpeech;
                            StartReading(readOutText, ct);
                            using (CSQL.LockDb())
                                CSQL.pDBLocked.UpdateAll(orderAny1, true);
                        }
                    }
                    else
                    {
                        RunOnUiThread(() =>
                        {
                            orderImage.pbVisible = false;
                            orderTextBox.pbVisible = false;
                        });
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Only the stack trace is logged, not the exception message.
                Logging.AddMessage(new LogMessage(Logging.LogLevel.ERROR, "Exception UpdateOrderBadge:" + ex.StackTrace));
            }
        }

        /// <summary>
        /// Opens a progress box whose thread advances the bar by 2 every 200 ms until it reaches
        /// Max. Starting from 0, the import runs after five ticks (about one second).
        /// </summary>
        private void pMasterDataUpdateWorkerThread_pOnDataImported(object arg1, MasterDataUpdateWorkerProcess.MasterDataUpdateDataEventArgs arg2)
        {
            bool updateStatus = true;
            ShowProgressMessageBox("Lade Konfiguration ...", null, new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                while (PIMessageBox.pProgress.Progress < PIMessageBox.pProgress.Max)
                {
                    // Master data is imported only when Progress is exactly 10. The import runs on
                    // this thread, so the bar does not advance while it works.
                    if (PIMessageBox.pProgress.Progress == 10)
                    {
                        RunOnUiThread(() =>
                        {
                            PIMessageBox.pProgress.SetMessage(GetRes("LoginInitMasterdata"));
                        });
                        updateStatus = false;
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Update master data"));
                        //Fill general settings on the fly before the createandfilltables method is called
                        MasterData.FillSettings(DalsaTor.Application.pxsUpdateMasterDataMTSettingsXML);
                        // FillSettings runs first, because the tables built by
                        // CreateAndFillTablesNew depend on the general settings it fills.
                        MasterData.CreateAndFillTablesNew(this, DalsaTor.Application.pxsUpdateMasterDataXML);
                        updateStatus = true;
                    }
                    // The bar grows by 2 only while updateStatus is true. The loop ends once
                    // Progress is no longer below Max.
                    System.Threading.Thread.Sleep(200);
                    if (updateStatus)
                    {
                        PIMessageBox.pProgress.IncrementProgressBy(2);
                    }
                }
            })));
        }

        #region Thread push message and push order

        /// <summary>
        /// Runs when the push message worker has imported data. The badge is updated on the UI
        /// thread, as UpdateMessageBadge touches controls directly.
        /// </summary>
        private void pPushMessageWorkerThread_pOnDataImported(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Update messages badge"));
                UpdateMessageBadge();
            });
        }
        /// <summary>
        /// Runs after the push order worker imports orders. Manual-tour drivers get the
        /// loading-scan badge, others the main order badge, so only one badge is refreshed per
        /// event.
        /// </summary>
        private void pPushOrderWorkerThread_pOnDataImported(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
            {
                if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
                {
                    UpdateOrderLoadingScanBadge();
                }
                else
                {
                    UpdateOrderBadge();
                }

                Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Update order badge"));

                // If the force-pickup worker exists, its pi4Sleep is set to 20000 and its
                // isShowing flag is reset. It is started only when it is not already running, so
                // it never gets a second start.
                if (DalsaTor.Application.pForcePickupMessWorker != null)
                {
                    DalsaTor.Application.pForcePickupMessWorker.pi4Sleep = 20000;

                    if (!DalsaTor.Application.pForcePickupMessWorker.pbRunning)
                    {
                        DalsaTor.Application.pForcePickupMessWorker.isShowing = false;
                        DalsaTor.Application.pForcePickupMessWorker.StartThread();

                        Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "ForcePickup worker thread start"));
                    }
                    else
                        DalsaTor.Application.pForcePickupMessWorker.isShowing = false;
                }
            });
        }
        #endregion
        /// <summary>
        /// Refreshes the main order badge on the UI thread, whatever the driver's manual-tour
        /// setting.
        /// </summary>
        public void UpdateViasit()
        {
            RunOnUiThread(() => { UpdateOrderBadge(); });
        }

        /// <summary>
        /// Loads the logo from the URL in the first CMainData row. First() throws on an empty
        /// table, and the database lock is held while the image call runs.
        /// </summary>
        public void SetImageLogo()
        {
            var image = GetControl<PIImage>("imageView1");
            using (CSQL.LockDb())
            {
                CMainData md = CSQL.pDBLocked.Table<CMainData>().First();
                image.SetImageFromUrl(md.psLogo);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Image logo set"));
            }
        }
    }
}
