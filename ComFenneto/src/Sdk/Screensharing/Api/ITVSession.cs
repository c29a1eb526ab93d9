using System;
using Android.Runtime;

namespace Com.Fenneto.Sdk.Screensharing.Api{
	/// <summary>
	/// A screen sharing session, handed to ITVSessionCreationCallback.OnTVSessionCreationSuccess.
	/// </summary>
	[global::Android.Runtime.Register("com/teamviewer/sdk/screensharing/api/TVSession", "", "Com.Fenneto.Sdk.Screensharing.Api.ITVSessionInvoker")]
	public interface ITVSession : global::Android.Runtime.IJavaObject, IDisposable {
		[global::Android.Runtime.Register ("setTVSessionCallback", "(Lcom/teamviewer/sdk/screensharing/api/TVSessionCallback;)V", "GetSetTVSessionCallback_Lcom_teamviewer_sdk_screensharing_api_TVSessionCallback_Handler:Com.Fenneto.Sdk.Screensharing.Api.ITVSessionInvoker, TeamViewerLib")]
		void SetTVSessionCallback (ITVSessionCallback p0);
		[global::Android.Runtime.Register ("start", "(Lcom/teamviewer/sdk/screensharing/api/TVSessionConfiguration;)V", "GetStart_Lcom_teamviewer_sdk_screensharing_api_TVSessionConfiguration_Handler:Com.Fenneto.Sdk.Screensharing.Api.ITVSessionInvoker, TeamViewerLib")]
		void Start (TVSessionConfiguration p0);
		[global::Android.Runtime.Register ("stop", "()V", "GetStopHandler:Com.Fenneto.Sdk.Screensharing.Api.ITVSessionInvoker, TeamViewerLib")]
		void Stop ();
	}

}
