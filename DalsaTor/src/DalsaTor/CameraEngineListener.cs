/*
 * Receives the camera's raw preview frames once the photo form registers it as the preview
 * callback. A frame is dropped while a busy flag is set or when less than 200 ms have passed since
 * the last recorded scan time. The constructor keeps the owning form, the context, the preview
 * size and the camera. The event-args type wraps one frame's bytes together with the camera that
 * produced it.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Hardware;
using Android.Widget;
using Java.IO;
using Android.Content;
using GUILayer;
using Fennenix.Mobil.BaseLib;
using ZXing.Mobile;
using Console = System.Console;

namespace DalsaTor
{
	public class PreviewCamFrameEventArgs : System.EventArgs
	{
		private readonly byte[] _dataPreview;
		private readonly Camera _cameraPreview;


		public byte[] Data
		{
			get
			{
				return _dataPreview;
			}
		}

		public Camera Camera
		{
			get
			{
				return _cameraPreview;
			}
		}

		public PreviewCamFrameEventArgs(byte[] data, Camera camera)
		{
			_dataPreview = data;
			_cameraPreview = camera;
		}
	}


	public class CameraEngineListener : Java.Lang.Object, Camera.IPreviewCallback
	{
		long m_lastScan = 0;
		bool m_bInPreview = false;

		public event PreviewFrameHandler PreviewFrame;

		int i4Width;
		int i4Height;

		Context m_Context;

		GUILayer.PIForm pForm;

		System.Timers.Timer myTimer;

		public CameraEngineListener(GUILayer.PIForm form, Context context, int width, int height, Camera sCam = null)
		{
			m_Context = context;
			i4Width = width;
			i4Height = height;
			pForm = form;
			cam = sCam;
		}


		public string GetRes(string res)
		{
			var res1 = new PIResourceStrings();
			return res1.GetStringResource(res);
		}

		private Android.Hardware.Camera cam;

		/// <summary>
		/// Reads the camera's current parameters, writes them back unchanged, then restarts the
		/// preview.
		/// </summary>
		public void StartCameraAgain(Android.Hardware.Camera camera)
		{
			Camera.Parameters parameters = camera.GetParameters();
			camera.SetParameters(parameters);
			camera.StartPreview();
		}

		public void OnPreviewFrame(byte[] data, Camera camera)
		{
			try
			{
				if (m_bInPreview)
				{
					return;
				}

				// Uses uptime in milliseconds. With m_lastScan at 1000, a frame at 1150 is dropped
				// and a frame at 1200 passes.
				if (SystemClock.UptimeMillis() - m_lastScan < 200/*ms*/)
				{
					return;
				}
				m_bInPreview = true;

				m_bInPreview = false;
			}
			catch (System.Exception ex)
			{

			}

		}

	}

}
