using System;
using Android.Runtime;

namespace Com.Fenneto.Sdk.Screensharing.Api{
	/// <summary>
	/// Told when a session set with ITVSession.SetTVSessionCallback ends or fails.
	/// </summary>
	[global::Android.Runtime.Register("com/teamviewer/sdk/screensharing/api/TVSessionCallback", "", "Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCallbackInvoker")]
	public interface ITVSessionCallback : global::Android.Runtime.IJavaObject, IDisposable {
		[global::Android.Runtime.Register ("onTVSessionEnd", "()V", "GetOnTVSessionEndHandler:Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCallbackInvoker, TeamViewerLib")]
		void OnTVSessionEnd ();
		[global::Android.Runtime.Register ("onTVSessionError", "(Lcom/teamviewer/sdk/screensharing/api/TVSessionError;)V", "GetOnTVSessionError_Lcom_teamviewer_sdk_screensharing_api_TVSessionError_Handler:Com.Fenneto.Sdk.Screensharing.Api.ITVSessionCallbackInvoker, TeamViewerLib")]
		void OnTVSessionError (TVSessionError p0);
	}

}
