// Stand-in for the Android platform (Mono.Android): android.hardware.Camera. The phone has a back
// camera (id 0) and a front camera (id 1), both mounted at 90 degrees. The camera delivers what the
// launcher feeds it: a "frame" feed (an NV21 preview frame, base64) goes to the preview callback
// while the preview runs; a "photo" feed takes the picture asked for by TakePicture (a JPEG of the
// picture size). Callbacks run on the UI thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Hardware
{
    public partial class Camera : Java.Lang.Object
    {
        readonly int m_id;
        Parameters m_parameters = new Parameters();
        IPreviewCallback m_previewCallback;
        IPictureCallback m_jpegCallback;
        bool m_previewing, m_released;

        Camera(int id)
        {
            m_id = id;
            DeviceFeeds.Register("frame", Frame);
            DeviceFeeds.Register("photo", Photo);
        }

        public static int NumberOfCameras { get { return 2; } }

        public static Camera Open() { return Open(0); }

        public static Camera Open(int cameraId)
        {
            if (cameraId < 0 || cameraId >= NumberOfCameras) throw new Java.Lang.RuntimeException("Fail to connect to camera service");
            return new Camera(cameraId);
        }

        public static void GetCameraInfo(int cameraId, CameraInfo cameraInfo)
        {
            cameraInfo.Facing = cameraId == 1 ? CameraFacing.Front : CameraFacing.Back;
            cameraInfo.Orientation = 90;
        }

        public Parameters GetParameters() { return m_parameters.Copy(); }
        public void SetParameters(Parameters @params) { m_parameters = @params.Copy(); }
        public void SetDisplayOrientation(int degrees) { }
        public void SetPreviewDisplay(ISurfaceHolder holder) { }
        public void SetPreviewCallback(IPreviewCallback cb) { m_previewCallback = cb; }
        public void StartPreview() { m_previewing = true; }
        public void StopPreview() { m_previewing = false; }

        public void Release()
        {
            m_released = true;
            m_previewing = false;
            DeviceFeeds.Unregister("frame", Frame);
            DeviceFeeds.Unregister("photo", Photo);
        }

        /// <summary>The lens focuses at once.</summary>
        public void AutoFocus(IAutoFocusCallback cb) { MainThread.Post(() => cb.OnAutoFocus(true, this)); }

        /// <summary>Asks for a picture: it is taken by the next "photo" feed. The preview stops.</summary>
        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg)
        {
            if (!m_previewing) throw new Java.Lang.RuntimeException("takePicture failed");
            m_previewing = false;
            m_jpegCallback = jpeg;
        }

        bool Frame(string[] args)
        {
            var cb = m_previewCallback;
            if (m_released || !m_previewing || cb == null || args.Length < 1) return false;
            var data = Convert.FromBase64String(args[0]);
            MainThread.Post(() => { if (m_previewing) cb.OnPreviewFrame(data, this); });
            return true;
        }

        bool Photo(string[] args)
        {
            var cb = m_jpegCallback;
            if (m_released || cb == null) return false;
            m_jpegCallback = null;
            var size = m_parameters.PictureSize;
            var bitmap = Bitmap.CreateBitmap(size.Width, size.Height, Bitmap.Config.Argb8888);
            bitmap.EraseColor(unchecked((int)0xFF808080));
            var jpeg = new MemoryStream();
            bitmap.Compress(Bitmap.CompressFormat.Jpeg, 90, jpeg);
            bitmap.Recycle();
            MainThread.Post(() => cb.OnPictureTaken(jpeg.ToArray(), this));
            return true;
        }

        public partial class CameraInfo : Java.Lang.Object
        {
            public CameraFacing Facing { get; set; }
            public int Orientation { get; set; }
        }

        public partial class Size : Java.Lang.Object
        {
            public Size(Camera camera, int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
            public override bool Equals(object obj) { var s = obj as Size; return s != null ? s.Width == Width && s.Height == Height : base.Equals(obj); }
            public override int GetHashCode() { return Width * 32713 + Height; }
        }

        /// <summary>The camera settings as Android keeps them: texts by key.</summary>
        public sealed partial class Parameters : Java.Lang.Object
        {
            public const string FlashModeOff = "off";
            public const string FlashModeTorch = "torch";

            readonly Dictionary<string, string> m_values = new Dictionary<string, string>
            {
                { "preview-size", "640x480" },
                { "preview-size-values", "1920x1080,1280x720,640x480,320x240" },
                { "preview-format", "yuv420sp" },
                { "picture-size", "1280x960" },
                { "picture-size-values", "2560x1920,1280x960,640x480" },
                { "focus-mode", "auto" },
                { "focus-mode-values", "auto,continuous-picture,continuous-video,fixed" },
                { "flash-mode", "off" },
                { "flash-mode-values", "off,on,auto,torch" },
            };

            internal Parameters() { }

            internal Parameters Copy()
            {
                var p = new Parameters();
                foreach (var kv in m_values) p.m_values[kv.Key] = kv.Value;
                return p;
            }

            public string Get(string key) { string v; return m_values.TryGetValue(key, out v) ? v : null; }
            public void Set(string key, string value) { m_values[key] = value; }

            static Size ToSize(string s) { var wh = s.Split('x'); return new Size(null, int.Parse(wh[0]), int.Parse(wh[1])); }
            IList<Size> Sizes(string key) { return Get(key).Split(',').Select(ToSize).ToList(); }

            public Size PreviewSize { get { return ToSize(Get("preview-size")); } }
            public void SetPreviewSize(int width, int height) { Set("preview-size", width + "x" + height); }
            public IList<Size> SupportedPreviewSizes { get { return Sizes("preview-size-values"); } }
            public Size PictureSize { get { return ToSize(Get("picture-size")); } }
            public void SetPictureSize(int width, int height) { Set("picture-size", width + "x" + height); }
            public IList<Size> SupportedPictureSizes { get { return Sizes("picture-size-values"); } }
            public string FocusMode { get { return Get("focus-mode"); } set { Set("focus-mode", value); } }
            public IList<string> SupportedFocusModes { get { return Get("focus-mode-values").Split(','); } }
            public string FlashMode { get { return Get("flash-mode"); } set { Set("flash-mode", value); } }
            public IList<string> SupportedFlashModes { get { return Get("flash-mode-values").Split(','); } }

            public ImageFormatType PreviewFormat
            {
                get { return Get("preview-format") == "yuv420sp" ? ImageFormatType.Nv21 : ImageFormatType.Unknown; }
                set { Set("preview-format", value == ImageFormatType.Nv21 ? "yuv420sp" : value.ToString().ToLowerInvariant()); }
            }

        }

        public partial interface IPreviewCallback : IJavaObject { void OnPreviewFrame(byte[] data, Camera camera); }
        public partial interface IPictureCallback : IJavaObject { void OnPictureTaken(byte[] data, Camera camera); }
        public partial interface IShutterCallback : IJavaObject { void OnShutter(); }
        public partial interface IAutoFocusCallback : IJavaObject { void OnAutoFocus(bool success, Camera camera); }
    }
}
