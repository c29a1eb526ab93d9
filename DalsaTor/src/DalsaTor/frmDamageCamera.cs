/*
 * Runs a live camera preview and takes damage photos one at a time, showing each in a preview form
 * for the user to accept or reject. InitForm wires the buttons and defers surface setup to
 * formShown. Surface callbacks then open and configure the camera and start the preview. The photo
 * button leads to TakePicture, then OnPictureTaken, frmPhotoEnginePreview and PreviewAction. An
 * accepted photo is written to external storage as Image_<guid>.jpg and its GUID is collected.
 * Once pPictureCount photos are saved, or the user closes the form, the camera is released and
 * PhotoEngineFinish receives the GUID list, which is empty on close.
 */
using System;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Graphics;
using Android.Hardware;
using Android.Views;
using Android.OS;
using System.Linq;
using Android.Content.Res;
using System.IO;
using GUILayer;
using System.Collections.Generic;
using System.Threading;
using ThreadInterface;
using System.Timers;
using Android.Runtime;
using DatabaseLib;
using Camera = Android.Hardware.Camera;

namespace DalsaTor
{
    public class frmDamageCamera : PIForm, ISurfaceHolderCallback, global::Android.Hardware.Camera.IPictureCallback
    {
        /// <summary>
        /// SystemClock.ElapsedRealtime value, in milliseconds, of the last accepted photo tap; it
        /// drives the one-second debounce in btnPhoto_Click.
        /// </summary>
        long mLastClickTime = 0;
        private const string TAG = "CameraEngine";
        /// <summary>
        /// GUID of the most recently saved image; it names the JPEG file and is added to
        /// dmgImagesGuidList.
        /// </summary>
        string testGuid = null;
        private Camera camera;

        private PIButton buttonClick;
        private PIButton buttonStart;
        private PIButton buttonStop;
        private PIButton btnClose;
        private PIButton btnPhoto;

        ISurfaceHolder mHolder;
        public static Context m_Context;

        int m_width;
        int m_height;
        /// <summary>
        /// Sized in SurfaceCreated to one int per preview pixel, for example 1280x720 gives 921600
        /// entries.
        /// </summary>
        int[] m_rgbData;

        /// <summary>
        /// Raw JPEG bytes of the last picture taken; the same array is handed to the preview form.
        /// </summary>
        public byte[] PhotoData { get; set; }
        /// <summary>
        /// GUIDs of saved images in the order they were saved; a fresh list is created in InitForm.
        /// </summary>
        public List<string> dmgImagesGuidList;

        public static PIFrameLayout frameLayout;

        public List<COrder> m_pxlOrders;

        public List<COrder> pxlOrders
        {
            get { return m_pxlOrders; }
            set { m_pxlOrders = value; }
        }

        public List<CPackageUnit> pxlPackageUnits;
        /// <summary>
        /// Invoked without a null check from the close button and from StopPreviewAndExit, so the
        /// caller must assign it before either can run.
        /// </summary>
        public Action<List<string>> PhotoEngineFinish;

        public override int FormTag
        {
            get { return 138; }
        }

        private frmPhotoEnginePreview preview;
        /// <summary>
        /// Target number of saved photos; StopPreviewAndExit finishes only when ImageTakenCount
        /// equals it exactly.
        /// </summary>
        public int pPictureCount { get; set; }
        public int ImageTakenCount;
        public PILabel lblStatusImages;

        public override void InitForm()
        {
            // The status label later shows progress as "taken / target", for example "2 / 3".
            lblStatusImages = GetControl<PILabel>("status");
            lblStatusImages.pText = "";
            lblStatusImages.pbVisible = true;
            dmgImagesGuidList = new List<string>();
            if (pxlOrders != null)
            {
                // Flattens every order's package units into one list, for example orders with 3
                // and 2 units give 5; with no orders pxlPackageUnits stays null.
                pxlPackageUnits = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();
            }
            FormShown += formShown;
            // Static context taken from the most recently created form; it is passed on to the
            // preview listener.
            m_Context = GUILayer.PIActivity.pLastCreatedForm.ApplicationContext;

            btnClose = GetControl<PIButton>("btnClose");
            btnClose.Click += delegate
            {
                // Disabling the button first keeps a repeated tap from releasing the camera and
                // reporting again. The camera is released before the empty list is reported.
                btnClose.pbEnabled = false;
                stopCamera();
                PhotoEngineFinish(new List<string>());
            };
            
            btnPhoto = GetControl<PIButton>("btnPhoto");
            btnPhoto.Click += btnPhoto_Click;
        }

        public override List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        void btnPhoto_Click(object sender, System.EventArgs e)
        {
            // Taps within 1000 ms of the last accepted one are ignored: if the last tap was at
            // 5000, a tap at 5600 is dropped and one at 6100 is accepted.
            if ((SystemClock.ElapsedRealtime() - mLastClickTime) < 1000)
            {
                return;
            }
            mLastClickTime = SystemClock.ElapsedRealtime();

            // The button stays disabled until PreviewAction or StopPreviewAndExit re-enables it.
            // The null shutter and raw callbacks mean only the JPEG result arrives, in
            // OnPictureTaken.
            btnPhoto.pbEnabled = false;
            camera.TakePicture(null, null, this);
        }

        void formShown(object sender, EventArgs e)
        {
            // Registering this form as the holder's callback makes SurfaceCreated, SurfaceChanged
            // and SurfaceDestroyed drive the camera's lifecycle.
            ISurfaceHolder mHolder = GetControl<PISurfaceView>("surfaceView1").pHolder;
            mHolder.AddCallback(this);
            mHolder.SetType(SurfaceType.PushBuffers);
        }
        //MARK: Rotating the Camera     ---------------------------->
        public static void setCameraDisplayOrientation(Activity activity, int cameraId, Android.Hardware.Camera camera)
        {

            Android.Hardware.Camera.CameraInfo info = new Android.Hardware.Camera.CameraInfo();
            Android.Hardware.Camera.GetCameraInfo(cameraId, info);
            var rotation = activity.WindowManager.DefaultDisplay.Rotation;
            // degrees stays 0 for any rotation value outside the four cases.
            int degrees = 0;

            switch (rotation)
            {
                case SurfaceOrientation.Rotation0:
                    degrees = 0;
                    break;
                case SurfaceOrientation.Rotation90:
                    degrees = 90;
                    break;
                case SurfaceOrientation.Rotation180:
                    degrees = 180;
                    break;
                case SurfaceOrientation.Rotation270:
                    degrees = 270;
                    break;
            }

            var DisplayOrientation = 0;

            // Nexus devices and the back camera use the back-facing formula; others use the front-facing one with the
            // mirror flip.
            if (Application.peManufacturer == Application.EManufacturer.Nexus || info.Facing == CameraFacing.Back)
            {

                DisplayOrientation = (info.Orientation - degrees + 360) % 360;
            }
            else
            { 
                // For a front sensor at 270 with the display at Rotation0: (270 + 0) % 360 = 270,
                // then (360 - 270) % 360 = 90.
                DisplayOrientation = (info.Orientation + degrees) % 360;
                DisplayOrientation = (360 - DisplayOrientation) % 360;   // compensate the mirror
            }

            camera.SetDisplayOrientation(DisplayOrientation);
        }

        public void SurfaceChanged(ISurfaceHolder holder, Android.Graphics.Format format, int width, int height)
        {
            // The current parameters are reapplied unchanged before the orientation is recomputed
            // for the new surface size and the preview restarts.
            Android.Hardware.Camera.Parameters parameters = camera.GetParameters();
            camera.SetParameters(parameters);
            // The id of the default camera is passed here, matching what Open() with no argument opens.
            setCameraDisplayOrientation(GetMForm(), GetDefaultCameraId(), camera);
            camera.StartPreview();
        }

        /// <summary>
        /// Returns the index of the first back-facing camera, or 0 when there is none or the device
        /// reports no cameras.
        /// </summary>
        private static int GetDefaultCameraId()
        {
            Camera.CameraInfo info = new Camera.CameraInfo();
            for (int i = 0; i < Camera.NumberOfCameras; i++)
            {
                Camera.GetCameraInfo(i, info);
                if (info.Facing == CameraFacing.Back)
                    return i;
            }
            return 0;
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            camera = Android.Hardware.Camera.Open();
            Android.Hardware.Camera.Parameters parameters = camera.GetParameters();
            camera.SetPreviewDisplay(holder);
            // The fixed 90 degrees is replaced at once by the computed orientation on the next
            // line.
            camera.SetDisplayOrientation(90);
            setCameraDisplayOrientation(GetMForm(), GetDefaultCameraId(), camera);

            // The parameter changes below stay in this local Parameters object until SetParameters
            // applies them together.
            parameters.PreviewFormat = ImageFormatType.Nv21;

            // The value is a comma-separated list of WxH entries. The loop sets the preview size
            // for each entry until the first one narrower than 800, so the last wide entry before
            // the break wins. For "1920x1080,1280x720,640x480" the result is 1280x720. int.Parse
            // throws on a non-numeric part.
            string rawSize = parameters.Get("preview-size-values");

            if (rawSize != null && rawSize.Length > 0)
            {
                string[] rawSizes = rawSize.Split(',');
                foreach (string size in rawSizes)
                {
                    string[] dims = size.Split('x'); // width,height
                    if (dims.Length > 1)
                    {
                        Camera.Size sz = new Camera.Size(camera, int.Parse(dims[0]), int.Parse(dims[1]));
                        if (sz.Width < 800)// smaller than this will fail
                        {
                            break;
                        }

                        parameters.SetPreviewSize(sz.Width, sz.Height);
                    }
                }
            }

            // Read back from parameters, so if no entry was set these are the device's default
            // preview size.
            m_width = parameters.PreviewSize.Width;
            m_height = parameters.PreviewSize.Height;

            // Continuous focus is used only when supported; otherwise the focus mode is left
            // unchanged.
            if (parameters.SupportedFocusModes.Contains("continuous-picture"))
            {
                parameters.FocusMode = "continuous-picture";
            }
            // "auto" is set only when the supported flash modes include it.
            if (parameters.SupportedFlashModes != null && parameters.SupportedFlashModes.Contains("auto"))
            {
                parameters.FlashMode = "auto";
            }

            m_rgbData = new int[m_width * m_height];

            camera.SetParameters(parameters);

            // The listener receives the final preview size and the open camera.
            camera.SetPreviewCallback(new DmgCameraEngineListener(this, m_Context, m_width, m_height, camera));
        }

        /// <summary>
        /// Uses the same teardown as stopCamera. Setting the field to null makes a second call of
        /// either method do nothing and lets later null checks skip restarting the preview.
        /// </summary>
        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
            if (null != camera)
            {
                camera.SetPreviewCallback(null);
                camera.StopPreview();
                camera.Release();
                camera = null;
            }
        }

        public void stopCamera()
        {
            if (null != camera)
            {
                camera.SetPreviewCallback(null);
                camera.StopPreview();
                camera.Release();
                camera = null;
            }
        }

        /// <summary>
        /// Stopping the preview leaves the frame frozen while the user reviews the photo. The
        /// outcome returns through PreviewAction, which the preview form calls with the bytes to
        /// save or with null.
        /// </summary>
        public void OnPictureTaken(byte[] data, Camera camera)
        {
            preview = (frmPhotoEnginePreview)CreateForm(typeof(frmPhotoEnginePreview));

            camera.StopPreview();
            preview.PhotoData = data;
            this.PhotoData = data;
            preview.SavePreviewAction = PreviewAction;
            preview.Show();
        }

        /// <summary>
        /// Non-null bytes mean the photo was accepted and are saved. Null means it was rejected:
        /// the preview closes, the button is re-enabled and the live preview resumes.
        /// </summary>
        void PreviewAction(byte[] bitmapData)
        {
            if (bitmapData != null)
            {
                var picturesDirectory = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory, "MobileTrackPics");

                if (!picturesDirectory.Exists())
                    picturesDirectory.Mkdirs();

                // A new GUID for each saved image gives every file a distinct name,
                // Image_<guid>.jpg, in the MobileTrackPics folder.
                testGuid = System.Guid.NewGuid().ToString();
    
                FileStream outStream = new FileStream(picturesDirectory + Java.IO.File.Separator + string.Format("Image_{0}.jpg", testGuid), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                outStream.Write(bitmapData, 0, bitmapData.Length);
                outStream.Flush();
                outStream.Close();

                System.GC.Collect();
                preview.Close();

                // The counter is raised before StopPreviewAndExit so its label and its target
                // check include this image.
                ImageTakenCount++;
                StopPreviewAndExit(true, testGuid);
                return;
            }

            preview.Close();
            btnPhoto.pbEnabled = true;
            if (camera != null)
            {
                camera.StartPreview();
            }
        }

        /// <summary>
        /// With pPictureCount 3, the first save shows "1 / 3", adds the GUID and re-enables the
        /// button. The third save shows "3 / 3", releases the camera and passes all three GUIDs to
        /// PhotoEngineFinish.
        /// </summary>
        public void StopPreviewAndExit(bool ok, string guid)
        {
            if (lblStatusImages != null)
                lblStatusImages.pText = string.Format("{0} / {1}", ImageTakenCount, pPictureCount);

            if (ImageTakenCount == pPictureCount)
            {
                dmgImagesGuidList.Add(guid);
                stopCamera();
                PhotoEngineFinish(dmgImagesGuidList);
            }
            else
            {
                dmgImagesGuidList.Add(guid);
                btnPhoto.pbEnabled = true;
                if (camera != null)
                {
                    camera.StartPreview();
                }
            }
        }
    }

    /// <summary>
    /// Preview callback that drops frames while m_bInPreview is set or less than 200 ms after
    /// m_lastScan. With m_lastScan at 10000, a frame at 10150 is dropped and one at 10250 passes.
    /// </summary>
    public class DmgCameraEngineListener : Java.Lang.Object, global::Android.Hardware.Camera.IPreviewCallback
    {
        private long m_lastScan = 0;
        private bool m_bInPreview = false;
        private int i4Width;
        private int i4Height;
        private Context m_Context;
        private PIForm pForm;

        private System.Timers.Timer myTimer;

        private Camera cam;

        public DmgCameraEngineListener(PIForm form, Context context, int width, int height, Camera sCam = null)
        {
            m_Context = context;
            i4Width = width;
            i4Height = height;
            pForm = form;
            cam = sCam;
        }

        #region[Strings]

        /// <summary>
        /// Creates a new PIResourceStrings on each call to look up the string.
        /// </summary>
        public string GetRes(string res)
        {
            PIResourceStrings strings = new PIResourceStrings();
            return strings.GetStringResource(res);
        }

        #endregion

        /// <summary>
        /// Reapplies the camera's current parameters and restarts its preview.
        /// </summary>
        public void StartCameraAgain(Camera camera)
        {
            Camera.Parameters parameters = camera.GetParameters();
            camera.SetParameters(parameters);
            camera.StartPreview();
        }

        public void OnPreviewFrame(byte[] data, Camera camera)
        {
            // Any exception is caught and dropped, so errors here never leave the camera's preview
            // callback.
            try
            {
                if (m_bInPreview)
                {
                    return;
                }

                if (SystemClock.UptimeMillis() - m_lastScan < 200)
                {
                    return;
                }

                m_bInPreview = true;

                m_bInPreview = false;
            }
            catch (Exception err)
            {
            }
        }
        
        public event DmgPreviewCamFrameHandler PreviewFrame;
    }

    /// <summary>
    /// Holds a preview frame's bytes and its camera; both are set once in the constructor and are
    /// read-only afterwards.
    /// </summary>
    public class DmgPreviewCamFrameEventArgs : EventArgs
    {
        private readonly byte[] _dataPreview;
        private readonly Camera _cameraPreview;

        public byte[] Data
        {
            get { return _dataPreview; }
        }
        public Camera Camera
        {
            get { return _cameraPreview; }
        }

        public DmgPreviewCamFrameEventArgs(byte[] data, Camera camera)
        {
            _dataPreview = data;
            _cameraPreview = camera;
        }
    }
}
