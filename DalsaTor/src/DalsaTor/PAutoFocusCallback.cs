/*
 * Marks autofocus as done on the shared focus form whenever the camera reports a focus result,
 * whether or not focusing succeeded.
 */
using System;
using Android.Hardware;
using GUILayer;

namespace DalsaTor
{
	public class PAutoFocusCallback : Java.Lang.Object, Camera.IAutoFocusCallback
	{
		public void OnAutoFocus(bool success, Camera camera)
		{
			System.Console.WriteLine("Focus");
            frmBarcodeFocus.mAutoFocus = true;
		}
	}
}
