/*
 * Reads a gate number from a CipherLab scanner, or from what the user types, and hands it back
 * through a static callback. InitForm sets pInstance, resets the per-session lists, wires the Stop
 * and Close buttons, and then calls StartInit to register a broadcast receiver. The receiver
 * passes each decoded label to UpdateButton. UpdateGUI then shows the label on the UI thread and
 * copies it into the gate text box. Pressing Stop reads that text box, unregisters the receiver
 * and raises GateBarcodeReadingFinish. Pressing Close unregisters the receiver and closes the form
 * without raising the callback.
 */
using Android.Graphics;
using Android.Util;
using System.Collections.Generic;
using System;
using System.Timers;
using Android.Content;
using Android.Content.PM;
using GUILayer;
using System.Threading;
using DatabaseLib;
using ThreadInterface;
using Android.Runtime;
using Android.App;
using Android.Media;
using Android.Widget;
using Android.OS;
using ZXing.Mobile;
using Android.Views;

namespace DalsaTor
{
    public partial class frmCipherLabGateBarcode : PIForm
    {
        public static List<CBarcode> m_pxlBarcodes = null;
        private PIButton buttonClick;
        private PIButton buttonStart;
        private PIButton buttonStop;
        private PIButton btnClose;

        private PIToogleButton btnTogTorch;
    
        private PILabel lblScanTitle;
        public static PIButton btnLastBarcode;
        public static PILabel ordersScanText;
        /// <summary>
        /// Reset to empty on each InitForm; UpdateGUI appends every scan, repeats included.
        /// </summary>
        public static List<string> m_lAlreadyScanned = null;
        public static int pi4PackageCount = 0;

        /// <summary>
        /// Called directly with no null check, so the caller must assign it before Stop is pressed.
        /// </summary>
        public static Action<string> GateBarcodeReadingFinish;

        private Com.Cipherlab.Barcode.ReaderManager mReaderManager;
        private CipherLabDataReceiver mDataReceiver;

        public List<COrder> m_pxlOrders = new List<COrder>();
        public List<COrder> pxlOrders {
            get
            {
                return m_pxlOrders;
            }
            set
            {
                m_pxlOrders = value;
            }
        }
        /// <summary>
        /// Set by InitForm; UpdateGUI posts its changes to whichever instance opened last.
        /// </summary>
        public static frmCipherLabGateBarcode pInstance{ get; set;}

        public static bool pbAddBarcodes = false;
        /// <summary>
        /// Last value for the gate; the gate text box content, whether typed or scanned, wins when
        /// Stop is pressed.
        /// </summary>
        public static string m_pxsBarcode;
        /// <summary>
        /// Static so that the static UpdateGUI can write scans into it.
        /// </summary>
        public static PITextBox txtGateNumber = null;

        public static List<CPackageUnit> pxlPackageUnits;

        public override int FormTag { get { return 1364; } }

        public override void InitForm()
        {
            pInstance = this;

            m_pxlBarcodes = new List<CBarcode>();
            m_lAlreadyScanned = new List<string>();
            
            btnLastBarcode = GetControl<PIButton>("btnLastBarcode");
            
            txtGateNumber = GetControl<PITextBox>("txtGateNumber");

            buttonStop = GetControl<PIButton>("buttonStop");
            // The receiver is unregistered before the callback runs, so no late scan can change
            // the text box while the result is handled.
            buttonStop.Click += delegate
            {
                GetMForm().UnregisterReceiver(mDataReceiver);

                // If the box is empty, the callback gets the earlier value, which can be null when
                // nothing was ever set.
                if(!string.IsNullOrEmpty(txtGateNumber.pText))
                {
                    m_pxsBarcode = txtGateNumber.pText;
                }

                GateBarcodeReadingFinish(m_pxsBarcode);
            };

            btnClose = GetControl<PIButton>("btnClose");
            // Closing also drops the receiver; leaving it registered would keep delivering scans
            // to a form that is no longer shown.
            btnClose.Click += delegate
            {
                GetMForm().UnregisterReceiver(mDataReceiver);
                Close(true);
            };

            StartInit();
        }

        /// <summary>
        /// Builds the receiver with UpdateButton as its callback and listens for three CipherLab
        /// broadcast actions.
        /// </summary>
        private void StartInit()
        {
            // Only true when StartInit runs again on the same form; the old reader gets one soft
            // trigger before a new instance is obtained.
            if (mReaderManager != null)
                mReaderManager.SoftScanTrigger();
            mReaderManager = Com.Cipherlab.Barcode.ReaderManager.InitInstance(GetMForm());

            mDataReceiver = new CipherLabDataReceiver(UpdateButton, mReaderManager);
            IntentFilter filter = new IntentFilter();
            filter.AddAction("com.cipherlab.barcodebaseapi.SOFTTRIGGER_DATA");
            filter.AddAction("com.cipherlab.barcodebaseapi.PASS_DATA_2_APP");
            filter.AddAction("com.cipherlab.barcodebaseapi.SERVICE_CONNECTED");
            GetMForm().RegisterReceiver(mDataReceiver, filter);
        }

        public static void UpdateButton(string sBarcode)
        {
            UpdateGUI(sBarcode);
        }

        public static string GetRes(string res)
        {
            PIResourceStrings resourceStrings = new PIResourceStrings();
            return resourceStrings.GetStringResource(res);
        }

        /// <summary>
        /// No duplicate check here: every scan replaces the gate number, so the latest scan counts.
        /// </summary>
        private static void UpdateGUI(string barcode)
        {
            frmCipherLabGateBarcode frm = pInstance;
            // Scans arrive from the receiver, so control changes are posted to the UI thread.
            frm.RunOnUiThread(delegate
            {
                PIButton buttonLastBarcodeOut = frm.GetControl<PIButton>("btnLastBarcode");

               
                    buttonLastBarcodeOut.pText = barcode;
                    buttonLastBarcodeOut.SetBackgroundColor(System.Drawing.Color.Green);
                    buttonLastBarcodeOut.SetBackgroundAlpha(190);

                    // Eintragen wenn gescannt
                    btnLastBarcode.pText = barcode;
                    // Putting the scan in the text box is what makes it the value read when Stop
                    // is pressed.
                    txtGateNumber.pText = barcode;

                    // Only the latest scan counts, but each scan is still appended here.
                    m_lAlreadyScanned.Add(barcode);
 
                
                return;
            });
        }

        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

    }
}
