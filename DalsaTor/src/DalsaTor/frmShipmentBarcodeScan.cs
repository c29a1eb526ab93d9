/*
 * Runs a shipment-number scan session on two ViewFlipper pages: a camera preview that decodes
 * barcodes and a text field for typing a number. InitForm publishes this form as pInstance and
 * empties the static lists. Once the form is shown, the surface callback is registered;
 * SurfaceCreated stores the holder, and InitCamera opens the camera and installs a
 * CameraBarcodeListener, which writes into the static lists and calls BarcodeUpdate. Switching
 * pages or accepting typed text releases and reopens the camera through StopCamera followed by
 * InitCamera. The OK buttons on the camera page hand the collected CBarcode list to
 * BarcodeReadingFinish, and Cancel releases the camera and closes the form.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;

using Android.App;
using Android.OS;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using Garralia.Brc.Android;

using GARRALIABarcodeReader;
using GUILayer;
using ThreadInterface;
using DalsaTor;
using DatabaseLib;
using Android.Hardware;
using Fennenix.Mobil.BaseLib;
using Android.Graphics;
using System.Timers;
using Android.Media;

namespace DalsaTor
{
    /// <summary>
    /// Scans shipment barcodes by camera or manual input.
    /// </summary>
    public class frmShipmentBarcodeScan : PIForm, ISurfaceHolderCallback, IBarcodeScanListener

    #region Properties

    {
        /// <summary>
        /// The single open camera handle; every teardown path releases it and sets it back to null.
        /// </summary>
        private Android.Hardware.Camera camera;
        /// <summary>
        /// Surface holder set in SurfaceCreated; InitCamera binds the preview to it and needs it
        /// set first.
        /// </summary>
        public ISurfaceHolder pHolder { get; set; }
        /// <summary>
        /// Last form that ran InitForm; the static BarcodeUpdate reaches the list view and the
        /// counter through it.
        /// </summary>
        public static frmShipmentBarcodeScan pInstance { get; set; }
        /// <summary>
        /// True while the camera page is shown, false on the manual-entry page; the OK and keyboard
        /// handlers branch on it.
        /// </summary>
        private bool isShowingBarcodeScan = true;

        public int pi4MeasurePoint { get; set; }
        public static int m_iVolumeBeep;
        string pItemColor;
        string pTextColor;
        PIListView left_drawer;
        public static int m_iAllowedBarcodes;

        private ImageButton imageButton1;
        private ImageButton btnOk;
        private ImageButton btnKeyboard;
        private ImageButton btnOkManuell;
        private ImageButton btnKeyboardManuell;
        private ImageButton btnCancel;
        private ListView listView1;
        private ViewFlipper viewFlipper;
        List<BarcodeItem> items;
        private EditText txtBarcode;
        PILinearLayout hiddenMenu;
        /// <summary>
        /// Running position number shared by camera and manual entries, e.g. two scans followed by
        /// one typed entry get positions 1, 2 and 3.
        /// </summary>
        int barcodeCount;
        int iSelectedLayout;
        BarcodeAdapter<BarcodeItem> adapter;


        /// <summary>
        /// Barcode Liste.
        /// </summary>
        public static List<CBarcode> m_pxlBarcodes;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes the form.
        /// </summary>
        public override void InitForm()

        {
            // Published before anything else so the camera listener's BarcodeUpdate calls land on
            // this form; a later InitForm on another instance takes over.
            pInstance = this;
            barcodeCount = 0;

            // FormShown starts the camera indirectly by registering the surface callback.
            this.FormShown += new EventHandler(FrmBarcodeScan_FormShown);
            this.FormClosed += new EventHandler(FrmBarcodeScan_FormClosed);

            layNormalBarcodeScan = GetControl<PILinearLayout>("layNormalBarcodeScan");
            layBarcodeManuell = GetControl<PILinearLayout>("layBarcodeManuell");

            PILabel lblTitle = GetControl<PILabel>("lblTitle");
            lblTitle.pText = "SENDUNGSNUMMER SCANNEN";
            // The flipper's first page is the camera view; ShowNext moves to the page holding
            // txtBarcode and ShowPrevious returns to the camera.
            viewFlipper = ((Activity)GetMForm()).FindViewById<ViewFlipper>(PIResourceExternal.GetId("viewSwitcher"));
            txtBarcode = ((Activity)GetMForm()).FindViewById<EditText>(PIResourceExternal.GetId("txtBarcode"));


            btnCancel = ((Activity)GetMForm()).FindViewById<ImageButton>(PIResourceExternal.GetId("btnCancel"));
            btnCancel.Click += BtnCancel_Click;

            btnKeyboardManuell = ((Activity)GetMForm()).FindViewById<ImageButton>(PIResourceExternal.GetId("btnKeyboardManuell"));
            btnOkManuell = ((Activity)GetMForm()).FindViewById<ImageButton>(PIResourceExternal.GetId("btnOkManuell"));
            btnKeyboardManuell.Click += BtnKeyboardManuell_Click;
            btnOkManuell.Click += BtnOkManuell_Click;


            btnKeyboard = ((Activity)GetMForm()).FindViewById<ImageButton>(PIResourceExternal.GetId("btnKeyboard"));
            btnOk = ((Activity)GetMForm()).FindViewById<ImageButton>(PIResourceExternal.GetId("btnOk"));
            btnKeyboard.Click += BtnKeyboard_Click;
            btnOk.Click += BtnOk_Click;

            listView1 = ((Activity)GetMForm()).FindViewById<ListView>(PIResourceExternal.GetId("listView1"));
            items = new List<BarcodeItem>();

            // The adapter renders the items list and calls DeleteAction with a barcode's text when
            // a row is deleted.
            adapter = new BarcodeAdapter<BarcodeItem>(GetMForm(), items, DeleteAction);
            listView1.Adapter = adapter;


            // Beep volume step and the barcode type value handed to every new
            // CameraBarcodeListener; both are reset on each InitForm.
            m_iVolumeBeep = 7;
            m_iAllowedBarcodes = 65535;

            // The application context of the last created form is kept, which outlives the
            // activity; the listener receives it for its beep.
            m_Context = (Context)PIActivity.pLastCreatedForm;
            m_Context = m_Context.ApplicationContext;

            // Recreated again in FrmBarcodeScan_FormShown, so listeners added before the form is
            // shown are dropped.
            m_barcodeReadListenerList = new List<IBarcodeScanListener>();

            // The static lists are created once and then cleared on every InitForm, so each
            // session starts empty and values scanned in an earlier session can be scanned again.
            if (m_lAlreadyScanned == null)
            {
                m_lAlreadyScanned = new List<string>();
            }
            if (m_pxlBarcodes == null)
            {
                m_pxlBarcodes = new List<CBarcode>();
            }

            m_lAlreadyScanned.Clear();
            m_pxlBarcodes.Clear();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Releases the camera and closes without calling BarcodeReadingFinish.
            CloseScanView();
        }

        /// <summary>
        /// Same logic as BtnOk_Click for the button on the manual page; it also resets the keyboard
        /// button icon after returning to the camera page.
        /// </summary>
        private void BtnOkManuell_Click(object sender, EventArgs e)
        {
            // On the camera page the live static list, not a copy, is handed to
            // BarcodeReadingFinish; without a subscriber nothing happens and the form stays open.
            if (isShowingBarcodeScan)
            {
                if (BarcodeReadingFinish != null)
                {
                    BarcodeReadingFinish(m_pxlBarcodes);
                }


            }
            else
            {

                // Typed text is added as is; unlike camera scans it is not recorded in
                // m_lAlreadyScanned and pbFound is not set, so the camera can still accept the
                // same value later.
                BarcodeItem item = new BarcodeItem();
                item.Barcode = txtBarcode.Text;

                pInstance.barcodeCount = pInstance.barcodeCount + 1;
                item.pi4Position = pInstance.barcodeCount;
                CBarcode barcode = new CBarcode();
                barcode.ptScanTime = DateTime.Now;
                barcode.psBarcode = item.Barcode;

                m_pxlBarcodes.Add(barcode);

                // The camera is released before it is reopened because Android's Camera.Open fails
                // while a handle to the camera is still held.
                StopCamera();
                InitCamera();


                InputMethodManager imm = (InputMethodManager)((Context)GetMForm()).GetSystemService(Context.InputMethodService);

                // ToggleSoftInput flips the keyboard state, so it is called only while an input is
                // accepting text, which makes it hide the keyboard rather than show it.
                if (imm.IsAcceptingText)
                {
                    imm.ToggleSoftInput(0, HideSoftInputFlags.None);
                }

                isShowingBarcodeScan = true;
                viewFlipper.ShowPrevious();
                btnKeyboard.SetImageResource(PIResourceExternal.GetIdForResource("tastatur_weiss"));

                listView1.SmoothScrollToPositionFromTop(0, 0);

                // The CBarcode stored above and this row are kept in step by hand; m_pxlBarcodes
                // and the adapter's items are separate lists.
                adapter.Add(item, listView1);
                layNormalBarcodeScan.pbVisible = true;
                adapter.NotifyDataSetChanged();

            }




        }

        /// <summary>
        /// Switches pages from the manual page's keyboard button; unlike BtnKeyboard_Click it keeps
        /// the camera running while the text page is shown.
        /// </summary>
        private void BtnKeyboardManuell_Click(object sender, EventArgs e)
        {
            if (isShowingBarcodeScan)
            {

                layNormalBarcodeScan.pbVisible = false;

                viewFlipper.ShowNext();
                isShowingBarcodeScan = false;


                // The field is cleared and focused so the soft keyboard opens onto an empty entry.
                txtBarcode.Text = "";
                txtBarcode.RequestFocus();

                InputMethodManager imm = (InputMethodManager)((Context)GetMForm()).GetSystemService(Context.InputMethodService);

                if (imm != null)
                {
                    imm.ShowSoftInput(txtBarcode, ShowFlags.Implicit);
                    return;
                }
            }
            else
            {

                // Returning to the camera page restarts the camera; any typed text is discarded
                // without being stored.
                StopCamera();
                InitCamera();

                InputMethodManager imm = (InputMethodManager)((Context)GetMForm()).GetSystemService(Context.InputMethodService);

                if (imm.IsAcceptingText)
                {
                    imm.ToggleSoftInput(0, HideSoftInputFlags.None);
                }


                layNormalBarcodeScan.pbVisible = true;
                isShowingBarcodeScan = true;
                viewFlipper.ShowPrevious();


            }


        }

        /// <summary>
        /// Teardown order matters: the preview callback is removed first so no frame reaches the
        /// listener after Release, then the preview stops and the handle is freed before the form
        /// closes.
        /// </summary>
        private void CloseScanView()
        {


            if (camera != null)
            {
                camera.SetPreviewCallback(null);
                camera.StopPreview();
                camera.Release();
                camera = null;
            }
            if (barcodeReader != null)
            {
                barcodeReader = null;
            }




            Close(true);
        }

        /// <summary>
        /// Removes every stored barcode with this exact text, duplicates included, and the matching
        /// row; m_lAlreadyScanned still holds the value, so the camera listener will not accept it
        /// again this session, while typed entry still can.
        /// </summary>
        private void DeleteAction(string barcode)
        {
            listView1.SmoothScrollToPositionFromTop(0, 0);
            m_pxlBarcodes.RemoveAll((CBarcode b) => { return b.psBarcode == barcode; });

            adapter.Delete(barcode);

            adapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// On the camera page it finishes the session; on the manual page it stores the typed text
        /// and returns to the camera.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (isShowingBarcodeScan)
            {
                if (BarcodeReadingFinish != null)
                {
                    BarcodeReadingFinish(m_pxlBarcodes);
                }


            }
            else
            {


                BarcodeItem item = new BarcodeItem();
                item.Barcode = txtBarcode.Text;

                pInstance.barcodeCount = pInstance.barcodeCount + 1;
                item.pi4Position = pInstance.barcodeCount;
                CBarcode barcode = new CBarcode();
                barcode.ptScanTime = DateTime.Now;
                barcode.psBarcode = item.Barcode;
                m_pxlBarcodes.Add(barcode);

                StopCamera();
                InitCamera();

                InputMethodManager imm = (InputMethodManager)((Context)GetMForm()).GetSystemService(Context.InputMethodService);

                if (imm.IsAcceptingText)
                {
                    imm.ToggleSoftInput(0, HideSoftInputFlags.None);
                }

                isShowingBarcodeScan = true;
                viewFlipper.ShowPrevious();

                listView1.SmoothScrollToPositionFromTop(0, 0);

                adapter.Add(item, listView1);
                layNormalBarcodeScan.pbVisible = true;
                adapter.NotifyDataSetChanged();





            }










        }

        /// <summary>
        /// Leaving the camera page releases the camera while the manual page is shown; the else
        /// branch reopens it.
        /// </summary>
        private void BtnKeyboard_Click(object sender, EventArgs e)
        {

            if (isShowingBarcodeScan)
            {
                StopCamera();
                layNormalBarcodeScan.pbVisible = false;

                viewFlipper.ShowNext();
                isShowingBarcodeScan = false;


                txtBarcode.Text = "";
                txtBarcode.RequestFocus();

                InputMethodManager imm = (InputMethodManager)((Context)GetMForm()).GetSystemService(Context.InputMethodService);

                if (imm != null)
                {
                    imm.ShowSoftInput(txtBarcode, ShowFlags.Implicit);
                    return;
                }
            }
            else
            {

                StopCamera();
                InitCamera();

                InputMethodManager imm = (InputMethodManager)((Context)GetMForm()).GetSystemService(Context.InputMethodService);

                if (imm.IsAcceptingText)
                {
                    imm.ToggleSoftInput(0, HideSoftInputFlags.None);
                }


                layNormalBarcodeScan.pbVisible = true;
                isShowingBarcodeScan = true;
                viewFlipper.ShowPrevious();


            }
        }

        /// <summary>
        /// Reapplies the camera's current parameters unchanged and restarts the preview after a
        /// surface change.
        /// </summary>
        public void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Android.Graphics.Format format, int width, int height)
        {
            Android.Hardware.Camera.Parameters parameters = camera.GetParameters();
            camera.SetParameters(parameters);
            camera.StartPreview();


        }

        /// <summary>
        /// Same release sequence as CloseScanView without closing the form; with no camera open,
        /// only the static reader reference is cleared.
        /// </summary>
        public void StopCamera()
        {
            if (camera != null)
            {
                camera.SetPreviewCallback(null);
                camera.StopPreview();
                camera.Release();
                camera = null;
            }
            if (barcodeReader != null)
            {
                barcodeReader = null;
            }
        }

        /// <summary>
        /// Picks the preview size whose width/height ratio is within 0.1 of h/w and whose height is
        /// closest to h; if none matches the ratio, the closest height wins regardless of ratio.
        /// Example: sizes 1920x1080, 1280x720 and 640x480 with w=1080, h=1920 give a target of
        /// 1.78; 640x480 (1.33) is skipped, and 1920x1080 (height gap 840) beats 1280x720 (gap
        /// 1200). Ties keep the earlier size, and null or empty input returns null.
        /// </summary>
        private Android.Hardware.Camera.Size getOptimalPreviewSize(IList<Android.Hardware.Camera.Size> sizes, int w, int h)
        {
            const double ASPECT_TOLERANCE = 0.1;

            double targetRatio = h / (double)w;

            if (sizes == null)
            {
                return null;
            }

            Android.Hardware.Camera.Size optimalSize = null;
            double minDiff = Double.MaxValue;

            int targetHeight = h;

            foreach (Android.Hardware.Camera.Size size in sizes)
            {
                double ratio = (double)size.Width / (double)size.Height;
                if (Math.Abs(ratio - targetRatio) > ASPECT_TOLERANCE) continue;
                if (Math.Abs(size.Height - targetHeight) < minDiff)
                {
                    optimalSize = size;
                    minDiff = Math.Abs(size.Height - targetHeight);
                }
            }

            if (optimalSize == null)
            {
                minDiff = Double.MaxValue;
                foreach (Android.Hardware.Camera.Size size in sizes)
                {
                    if (Math.Abs(size.Height - targetHeight) < minDiff)
                    {
                        optimalSize = size;
                        minDiff = Math.Abs(size.Height - targetHeight);
                    }
                }
            }
            return optimalSize;
        }

        private const string FOCUS_MODE_CONTINUOUS_PICTURE = "continuous-picture";

        /// <summary>
        /// Requires pHolder, which SurfaceCreated sets; opening fails while a camera handle is
        /// still held, so callers run StopCamera first.
        /// </summary>
        public void InitCamera()

        {
            camera = Android.Hardware.Camera.Open();

            Android.Hardware.Camera.Parameters parameters = camera.GetParameters();
            camera.SetPreviewDisplay(pHolder);
            // Rotates only the on-screen preview by 90 degrees; the frame bytes delivered to the
            // listener keep the sensor orientation.
            camera.SetDisplayOrientation(90);

            // Frames arrive as NV21 bytes, and the listener passes these bytes to the decoder.
            parameters.PreviewFormat = ImageFormatType.Nv21;

            Android.Graphics.Rect surfaceFrame = pHolder.SurfaceFrame;
            IList<Android.Hardware.Camera.Size> sizes = parameters.SupportedPreviewSizes;

            string[] splits;
            // The raw parameter is a comma-separated list of WxH entries. Each entry with a width
            // of 800 or more is applied in turn, and the first narrower entry stops the loop, so
            // the last wide entry before it wins. Example: "1920x1080,1280x720,640x480" sets
            // 1920x1080, then 1280x720, and stops at 640x480. If the first entry is narrower than
            // 800 the default size stays, and a non-numeric part makes Int32.Parse throw.
            string res = parameters.Get("preview-size-values");
            if (res != null && res.Length > 0)
            {
                splits = res.Split(',');

                foreach (string s in splits)
                {
                    string[] re = s.Split('x');
                    if (re.Length > 1)
                    {
                        Android.Hardware.Camera.Size optimalSize = new Android.Hardware.Camera.Size(camera, Int32.Parse(re[0]), Int32.Parse(re[1]));
                        if (optimalSize.Width < 800)
                        {
                            break;
                        }
                        parameters.SetPreviewSize(optimalSize.Width, optimalSize.Height);
                    }

                }
            }

            // The size actually in the parameters is read back and passed to the listener, which
            // needs it to interpret each frame.
            m_width = parameters.PreviewSize.Width;
            m_height = parameters.PreviewSize.Height;

            //for auto focus                
            if (parameters.SupportedFocusModes.Contains(FOCUS_MODE_CONTINUOUS_PICTURE))
            {
                // Continuous focus is set only when the camera lists it; otherwise the default
                // focus mode stays.
                parameters.FocusMode = FOCUS_MODE_CONTINUOUS_PICTURE;
            }

            parameters.FlashMode = "off";

            // One int per preview pixel, e.g. 1280x720 gives 921600 entries.
            m_rgbData = new int[m_width * m_height];

            // Parameters are applied before the callback is installed and the preview starts.
            camera.SetParameters(parameters);

            // A new listener is created on every camera start, so its repeat and timing state
            // starts fresh each time.
            camera.SetPreviewCallback(new CameraBarcodeListener(this, barcodeReader, m_Context, m_width, m_height, m_iAllowedBarcodes, camera));
            camera.StartPreview();
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            // The holder is stored before InitCamera, which binds the preview to it.
            pHolder = holder;

            InitCamera();

        }

        /// <summary>
        /// Releases the camera when the surface goes away, in the same order as StopCamera;
        /// SurfaceCreated reopens it when the surface returns.
        /// </summary>
        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
            if (camera != null)
            {
                camera.SetPreviewCallback(null);
                camera.StopPreview();
                camera.Release();
                camera = null;

            }
            if (barcodeReader != null)
            {
                barcodeReader = null;
            }

        }

        #region Event Handler & Callbacks
        /// <summary>
        ///   BarcodeUpdate eines Barcodes.
        /// </summary>
        /// <param name="barcode">Der gescannte Barcode.</param>
        public static void BarcodeUpdate(CBarcode barcode)
        {

            // Static entry point for the camera listener; it reaches the form through pInstance,
            // so InitForm must have run. Only the visible row is added and numbered here, because
            // the caller has already stored the CBarcode.
            BarcodeItem item = new BarcodeItem();
            item.Barcode = barcode.psBarcode;

            pInstance.barcodeCount = pInstance.barcodeCount + 1;
            item.pi4Position = pInstance.barcodeCount;

            pInstance.listView1.SmoothScrollToPositionFromTop(0, 0);
            pInstance.adapter.Add(item, pInstance.listView1);


            pInstance.adapter.NotifyDataSetChanged();



        }


        public void barcodeRead(BarcodeReadEvent e, string barcode)
        {
        }


        /// <summary>
        /// Called when the form is closed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The arguments.</param>
        void FrmBarcodeScan_FormClosed(object sender, EventArgs e)
        {



        }



        /// <summary>
        /// Called when the form is opened.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The arguments.</param>
        void FrmBarcodeScan_FormShown(object sender, EventArgs e)
        {
            // Registering the callback leads to SurfaceCreated, and thus to InitCamera, once the
            // surface exists; PushBuffers is the legacy surface type for camera previews.
            ISurfaceHolder holder = GetControl<PISurfaceView>("surfaceView1").pHolder;
            holder.AddCallback(this);
            holder.SetType(SurfaceType.PushBuffers);

            // Replaces the list built in InitForm, so the listener list is empty when scanning
            // starts.
            m_barcodeReadListenerList = new List<IBarcodeScanListener>();

        }



        #endregion Event Handler & Callbacks

        public void BackAction_Click()
        {

        }

        /// <summary>
        /// Liste der Threads in dieser Anwendung.
        /// </summary>
        /// <returns></returns>
        public override List<Thread> AllApplicationThreads()
        {
            // Threads are tracked in the application-wide list.
            return Application.allThreads;
        }

        public override int FormTag
        {
            get
            {
                // Fixed identifier of this form.
                return 11123;
            }
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {

            return Application.allWorkerThreads;
        }

        #endregion

        private ISurfaceHolder mHolder;
        private int m_width;
        private int m_height;
        private int[] m_rgbData;
        /// <summary>
        /// Static state shared with CameraBarcodeListener, which reads and writes these lists
        /// directly.
        /// </summary>
        public static List<IBarcodeScanListener> m_barcodeReadListenerList;
        public static List<string> m_lAlreadyScanned;
        public static Context m_Context;
        public static BarcodeReader barcodeReader;
        public static PIFrameLayout frameLayout;
        /// <summary>
        /// Invoked by either OK button on the camera page with the live static list; the form does
        /// not close by itself afterwards.
        /// </summary>
        public Action<List<CBarcode>> BarcodeReadingFinish;
        public PILabel lblTitleManufacture;
        public PILabel lblTitleDealer;
        public PILabel lblTitleImporteur;
        public PILabel lblArrivalDate;
        public PILabel lblArrivalDateHeader;
        public PILabel lblTitleCalendar;
        public PILinearLayout layManufacture;
        public PILinearLayout layDealer;
        public PILinearLayout layImporteur;
        public PILinearLayout laylinLaySelection;
        public PILinearLayout layCalendar;
        public PILinearLayout linLayArrivalDate;
        public PILinearLayout layNormalBarcodeScan;
        public PILinearLayout layBarcodeManuell;

    }
}
