/*
 * Declares event-handler delegate types for camera preview and barcode frame events; each takes
 * the raising object and a frame-specific event-args object and returns nothing.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Android.OS;
using Android.Text.Method;
using ZXing;
using ZXing.Mobile;
using Camera = Android.Hardware.Camera;

namespace DalsaTor
{
    public delegate void GatePreviewFrameHandler(object sender, GatePreviewFrameEventArgs e);
    /// <summary>
    /// This and four later delegates share identical PreviewFrameEventArgs signatures yet stay
    /// distinct types, so an instance of one cannot be assigned to another without wrapping.
    /// </summary>
    public delegate void DriverPreviewCamFrameHandler(object sender, PreviewFrameEventArgs e);
    public delegate void UnloadingPreviewFrameHandler(object sender, UnloadingScanPreviewFrameEventArgs e);
    public delegate void LoadingPreviewFrameHandler(object sender, LoadingScanPreviewFrameEventArgs e);
    public delegate void PreviewCamFrameHandler(object sender, PreviewFrameEventArgs e);
    public delegate void DmgPreviewCamFrameHandler(object sender, PreviewFrameEventArgs e);
    public delegate void PreviewFrameHandler(object sender, PreviewFrameEventArgs e);
    public delegate void PreviewFrameHandlerFocus(object sender, PreviewFrameEventArgs e);
    public delegate void PreviewBarcodeFrameHandler(object sender, PreviewBarcodeFrameEventArgs e);
}
