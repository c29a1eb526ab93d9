/*
 * Shows the shipment status codes from CStatusCode.pdicShipmentStatusCodesWithNotSP4, except the
 * entry keyed "-1", as a selectable list. On Next, the first selected code and pOrder go to
 * pSetStatusCodeAction, which the caller must set together with pOrder; the form stays open.
 * Cancel closes the form, and both buttons share one click-debounce timestamp.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using GUILayer;
using DatabaseLib;
namespace DalsaTor
{
    /// <summary>
    /// Sonderstatus SP4
    /// </summary>
    public class frmSpecialObvovio : PIForm
    {
        #region Properties
        private PIButton btnNext;
        private PIButton btnCancel;
        private PIListView statusList;
        /// <summary>
        /// Receives the chosen code and the order; when it is null, Next does nothing.
        /// </summary>
        public Action<CStatusCode, COrder> pSetStatusCodeAction { get; set; }

        #endregion
        #region UI Blocks (Add new UI Directly after this comment!! Do not reorganise)

        #endregion

        #region Globals

        #endregion

        #region Constructor
        public COrder pOrder {get;set;}

        public override void InitForm()
        {
            

            btnNext = GetControl<PIButton>("btnNext");
            btnCancel = GetControl<PIButton>("btnCancel");


            statusList = GetControl<PIListView>("statusList");
            btnCancel.Click += BtnCancel_Click;
            btnNext.Click += BtnNext_Click;
            statusList.SetAdapterType(typeof(StatusSp4Adapter));

            // Entries keyed "-1" are left out, and an empty result leaves the list empty; each
            // remaining status code becomes one CStatusObvovioListViewItem.
            var statusListObvovio = DatabaseLib.CStatusCode.pdicShipmentStatusCodesWithNotSP4.Where(c => c.Key != "-1").ToList();
            if (statusListObvovio != null && statusListObvovio.Count > 0)
            {
                foreach (var item in statusListObvovio)
                {
                    statusList.Add(new CStatusObvovioListViewItem(item.Value));
                }
            }

        }

        /// <summary>
        /// Uptime of the last accepted click on either button, in ElapsedRealtime milliseconds.
        /// </summary>
        private long mLastButtonMenuClickTime;

        /// <summary>
        /// Next event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnNext_Click(object sender, EventArgs e)
        {
            // Clicks within 1000 ms of the last accepted click on either button are ignored, e.g.
            // Next at 5000 ms blocks a Cancel at 5600 ms but not one at 6000 ms.
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
                return;
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();

            // Proceeds only once the adapter's static item list exists; the selection itself is
            // read from statusList's items, and the first selected one wins.
            if (StatusSp4Adapter._pListViewItems != null)
            {
                bool isSelected = false;
                CStatusCode selectedStatusCode = null;

                foreach (CStatusObvovioListViewItem item in statusList.pDataItems)
                {

                    if (item.isSelected)
                    {
                        selectedStatusCode = item.pStatusCode;
                        isSelected = true;
                        break;
                    }
                }
                // Without a selection or a handler nothing happens, and the form stays open.
                if (isSelected && pSetStatusCodeAction != null)
                    pSetStatusCodeAction(selectedStatusCode, pOrder);
            }
        }


        /// <summary>
        /// Cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
                return;
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();

            // Closes the form without passing any status code on.
            Close(true);
        }

        #endregion


        #region EventHandlers
        #endregion

        #region General Methods

        /// <summary>
        /// Custom Form constants.
        /// Constants to the form are only here!
        /// No other const are allowed on a form, except form tag!
        /// </summary>
        public override int FormTag
        {
            get
            {
                // Fixed identifier of this form.
                return 19981;
            }
        }

        /// <summary>
        /// Liste der Threads in dieser Anwendung.
        /// </summary>
        /// <returns></returns>
        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        #endregion

        #region Outbound communication Methods

        #endregion

        #region Inbound communication Methods

        #endregion

        #region Logic

        #endregion

        #region Overrides
        /// <summary>
        /// The all application worker threads.
        /// </summary>
        /// <returns>List of worker threads</returns>
        public override List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }
        #endregion
    }
}
