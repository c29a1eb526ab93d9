/*
 * Takes a single photo with the device camera and saves it as a JPEG file. When the form is shown
 * it registers itself as the surface callback. SurfaceCreated opens a front-facing camera if one
 * can be opened, otherwise the default camera, and configures preview size, focus and flash;
 * SurfaceChanged starts the preview. The photo button takes a JPEG picture, and OnPictureTaken
 * opens a preview form that calls PreviewAction with bytes to keep or null to retake. Keeping
 * writes the file, releases the camera and passes the new file GUID to PhotoEngineFinish; closing
 * passes an empty string instead.
 */
using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.Hardware;
using Android.OS;
using GUILayer;
using Java.IO;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Fennenix.Mobil.BaseLib;
using Android.Net;
using System.Net.Http;
using Android.Media;
using Formatting = System.Xml.Formatting;

namespace DalsaTor
{
    public class frmDriverPhotoEngine : PIForm, Android.Views.ISurfaceHolderCallback, Android.Hardware.Camera.IPictureCallback
    {
        /// <summary>
        /// Elapsed-realtime timestamp of the last accepted photo click, used for the one-second
        /// debounce.
        /// </summary>
        private long mLastClickTime = 0;
        const string TAG = "CameraEngine";
        public byte[] PhotoData { get; set; }
        string testGuid;
        Android.Hardware.Camera camera;
        PIButton buttonClick;
        PIButton buttonStart;
        PIButton buttonStop;
        PIButton btnClose;
        PIButton btnPhoto;
        ISurfaceHolder mHolder;
        public static Android.Content.Context m_Context;
        int m_width;
        int m_height;
        int[] m_rgbData;
        public static PIFrameLayout frameLayout;
        /// <summary>
        /// Called with the saved image's GUID, or with an empty string when the user closes without
        /// a photo; must be assigned before the form is used.
        /// </summary>
        public Action<string> PhotoEngineFinish;

        frmDriverPhotoEnginePreview preview;
        public override int FormTag
        {
            get
            {
                return 201;
            }
        }
        public override void InitForm()
        {
            FormShown += formShown;

            // Context of the most recently created form, stored in a static field and handed to
            // the preview listener.
            m_Context = PIActivity.pLastCreatedForm.ApplicationContext;

            btnClose = GetControl<PIButton>("btnClose");
            btnClose.Click += (o, e) =>
            {
                // Disabled first so the close path cannot be started again while the camera is
                // being released.
                btnClose.pbEnabled = false;
                stopCamera();
                PhotoEngineFinish.Invoke("");
            };

            btnPhoto = GetControl<PIButton>("btnPhoto");
            btnPhoto.Click += btnPhoto_Click;
        }

        public override List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        public override List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        private void btnPhoto_Click(object sender, EventArgs e)
        {
            // Clicks within 1000 ms of the last accepted click are ignored; together with
            // disabling the button this keeps a second TakePicture from starting before
            // OnPictureTaken runs.
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
            {
                return;
            }
            mLastClickTime = SystemClock.ElapsedRealtime();
            btnPhoto.pbEnabled = false;
            // Only the JPEG callback is given (shutter and raw are null), so OnPictureTaken
            // receives compressed JPEG bytes.
            camera.TakePicture(null, null, this);
        }
        private void formShown(object sender, EventArgs e)
        {

            // The camera itself is opened later, in SurfaceCreated, once this callback is
            // registered.
            ISurfaceHolder Holder = GetControl<PISurfaceView>("surfaceView1").pHolder;
            Holder.AddCallback(this);
            // deprecated setting, but required on Android versions prior to 3.0

            Holder.SetType(SurfaceType.PushBuffers);
        }


        public static void setCameraDisplayOrientation(Android.App.Activity activity,
            int cameraId, Android.Hardware.Camera camera)
        {
            Android.Hardware.Camera.CameraInfo info = new Android.Hardware.Camera.CameraInfo();

            Android.Hardware.Camera.GetCameraInfo(cameraId, info);

            var rotation = activity.WindowManager.DefaultDisplay.Rotation;
            switch (rotation)
            {
                case SurfaceOrientation.Rotation0:
                    {
                        break;
                    }
                case SurfaceOrientation.Rotation90:
                    {
                        break;
                    }
                case SurfaceOrientation.Rotation180:
                    {
                        break;
                    }
                case SurfaceOrientation.Rotation270:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Reapplies the current parameters and starts the preview; camera must already be open
        /// from SurfaceCreated.
        /// </summary>
        public void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height)
        {
            Android.Hardware.Camera.Parameters parameters = camera.GetParameters();

            camera.SetParameters(parameters);
            camera.StartPreview();
        }
        /// <summary>
        /// Tries to open each camera that faces front, swallowing open failures; null comes back
        /// when none could be opened, which sends SurfaceCreated to the default camera.
        /// </summary>
        private Android.Hardware.Camera openFrontFacingCameraGingerbread()
        {
            int cameraCount = 0;
            Android.Hardware.Camera cam = null;
            Android.Hardware.Camera.CameraInfo cameraInfo = new Android.Hardware.Camera.CameraInfo();
            cameraCount = Android.Hardware.Camera.NumberOfCameras;
            for (int camIdx = 0; camIdx < cameraCount; camIdx++)
            {
                Android.Hardware.Camera.GetCameraInfo(camIdx, cameraInfo);
                if (cameraInfo.Facing == CameraFacing.Front)
                {
                    try
                    {
                        cam = Android.Hardware.Camera.Open(camIdx);
                    }
                    catch (Exception e)
                    {
                    }
                }
            }

            return cam;
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            // Records which camera was chosen, because flash is set only for the non-front camera.
            bool frontCam = false;
            Android.Hardware.Camera cam = openFrontFacingCameraGingerbread();
            if (cam != null)
            {
                frontCam = true;
                camera = cam;
            }
            else
            {
                camera = Android.Hardware.Camera.Open(); // attempt to get a Camera instance
            }

            Android.Hardware.Camera.Parameters parameters = camera.GetParameters();
            camera.SetPreviewDisplay(holder);
            // A fixed 90-degree rotation is applied to the preview.
            camera.SetDisplayOrientation(90);

            parameters.PreviewFormat = ImageFormatType.Nv21;

            // The supported sizes come as a comma-separated list of WxH pairs.
            string previewSizeValueString = parameters.Get("preview-size-values");
            if (previewSizeValueString != null && previewSizeValueString.Length > 0)
            {
                // break the string down into its components in a list
                string[] pair = previewSizeValueString.Split(',');
                // iterate through all the size pairs
                for (int idx = 0; idx < pair.Length; idx++)
                {
                    // split them further into width and height
                    String[] wxh = pair[idx].Split('x');
                    // if we are able to properly split into width and height
                    if (wxh.Length > 1)
                    {
                        // create a real size from the discovered pair
                        Android.Hardware.Camera.Size size = new Android.Hardware.Camera.Size(camera, int.Parse(wxh[0]), int.Parse(wxh[1]));
                        // Sizes are taken in list order: each size at least 800 wide replaces the
                        // previous choice until the first narrower one ends the loop. Example:
                        // "1920x1080,1280x720,640x480" sets 1920x1080, then 1280x720, then stops
                        // at 640, leaving 1280x720. If the first entry is under 800 wide, the
                        // camera default stays.
                        if (size.Width < 800) break;

                        parameters.SetPreviewSize(size.Width, size.Height);
                    }
                }
            }
            // Read after the loop so the recorded size matches what the parameters now hold.
            m_width = parameters.PreviewSize.Width;
            m_height = parameters.PreviewSize.Height;

            // Continuous-picture focus is used only when the camera lists it as supported.
            if (parameters.SupportedFocusModes.Contains("continuous-picture"))
            {
                parameters.FocusMode = "continuous-picture";
            }

            if (!frontCam)
            {
                parameters.FlashMode = "auto";
            }

            m_rgbData = new int[m_width * m_height];

            camera.SetParameters(parameters);
            // The listener is built with the final preview size and the opened camera.
            camera.SetPreviewCallback(new DriverCameraEngineListener(this, m_Context, m_width, m_height, camera));

        }
        /// <summary>
        /// Clears the preview callback before stopping and releasing, then nulls the field so a
        /// later stopCamera call skips the release.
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
        }
        public void stopCamera()
        {
            if (camera != null)
            {
                camera.SetPreviewCallback(null);
                camera.StopPreview();
                camera.Release();
                camera = null;
            }
        }

        /// <summary>
        /// The preview stays stopped while the user decides; the JPEG bytes go to the preview form,
        /// which answers through PreviewAction.
        /// </summary>
        public void OnPictureTaken(byte[] data, Android.Hardware.Camera camera)
        {
            preview = (frmDriverPhotoEnginePreview)CreateForm(typeof(frmDriverPhotoEnginePreview));

            camera.StopPreview();
            preview.PhotoData = data;
            PhotoData = data;
            preview.SavePreviewAction = PreviewAction;
            preview.Show(false);
        }
        /// <summary>
        /// Non-null bytes are written to a new GUID-named file in a folder on external storage,
        /// created if absent; then the camera is released and the GUID reported. Null means
        /// discard: the preview form closes, the photo button is enabled again and the preview
        /// restarts if the camera is still open.
        /// </summary>
        private void PreviewAction(byte[] bitmapData)
        {
            if (bitmapData != null)
            {
                File picturesdir = new File(Android.OS.Environment.ExternalStorageDirectory, "MobileTrackPics");
                if (!picturesdir.Exists())
                {
                    picturesdir.Mkdirs();
                }
                testGuid = Guid.NewGuid().ToString();
                // The fresh GUID in the name gives each photo its own file, so OpenOrCreate always
                // creates.
                using (System.IO.FileStream fs = new System.IO.FileStream(picturesdir + Java.IO.File.Separator + string.Format("Image_{0}.jpg", testGuid), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None))
                {
                    fs.Write(bitmapData, 0, bitmapData.Length);
                    fs.Flush();
                    fs.Close();
                    GC.Collect();
                }
                StopPreviewAndExit(true, testGuid);

                return;
            }
            else
            {

                preview.Close(true);
                btnPhoto.pbEnabled = true;
                if (camera != null)
                {
                    camera.StartPreview();
                }
            }
        }

        /// <summary>
        /// Releases the camera before closing the preview form and reporting the GUID to the
        /// caller.
        /// </summary>
        public void StopPreviewAndExit(bool ok, string guid)
        {
            stopCamera();
            preview.Close(false);
            PhotoEngineFinish.Invoke(guid);
        }



    }

    /// <summary>
    /// Preview-frame callback for the camera; it keeps the form, context, preview size and camera
    /// it was created with.
    /// </summary>
    public class DriverCameraEngineListener : Java.Lang.Object, Android.Hardware.Camera.IPreviewCallback
    {
        long m_lastScan;
        bool m_bInPreview;
        private int i4Width;
        private int i4Height;
        private Context m_Context;
        GUILayer.PIForm pForm;
        private System.Timers.Timer myTimer;
        private Android.Hardware.Camera cam;

        public DriverCameraEngineListener(GUILayer.PIForm form, Context context, int width, int height, Android.Hardware.Camera sCam = null)
        {
            m_Context = context;
            i4Width = width;
            i4Height = height;
            pForm = form;
            cam = sCam;
        }
        public string GetRes(string res)
        {
            return new GUILayer.PIResourceStrings().GetStringResource(res);
        }

        public event DriverPreviewCamFrameHandler PreviewFrame;


        public void StartCameraAgain(Android.Hardware.Camera camera)
        {
            Android.Hardware.Camera.Parameters parameters = camera.GetParameters();

            camera.SetParameters(parameters);
            camera.StartPreview();
        }
        /// <summary>
        /// Frames are dropped while one is being handled or within 200 ms of m_lastScan; any
        /// exception is caught so the camera callback does not throw.
        /// </summary>
        public void OnPreviewFrame(Byte[] data, Android.Hardware.Camera camera)
        {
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
            catch (Exception)
            {
            }
        }
    }
    /// <summary>
    /// Immutable pairing of a preview frame's bytes with the camera that produced it.
    /// </summary>
    public class DriverPreviewCamFrameEventArgs : EventArgs
    {
        private readonly byte[] _dataPreview;
        public byte[] Data { get { return _dataPreview; } }
        private readonly Android.Hardware.Camera _cameraPreview;
        public Android.Hardware.Camera Camera { get { return _cameraPreview; } }

        public DriverPreviewCamFrameEventArgs(byte[] data, Android.Hardware.Camera camera)
        {
            this._dataPreview = data;
            this._cameraPreview = camera;
        }
    }
}
