/*
 * Declares a callback interface that the Android runtime binds to a Java interface, so Java code
 * reports either a failed session creation with its error or a successful one with the new
 * session.
 */
using System;
using Android.Runtime;
using Com.Fenneto.Sdk.Screensharing.Api;

namespace Com.Fenneto.Sdk.Screensharing.Api{
	[global::Android.Runtime.Register("com/teamviewer/sdk/screensharing/api/TVSessionCreationCallback", "", "Com.Teamviewer.Sdk.Screensharing.Api.ITVSessionCreationCallbackInvoker")]
	public interface ITVSessionCreationCallback : global::Android.Runtime.IJavaObject, IDisposable {
		/// <summary>
		/// The JNI signature takes one error object and returns void, and the handler string names
		/// the invoker method that routes the Java call here.
		/// </summary>
		[global::Android.Runtime.Register ("onTVSessionCreationFailed", "(Lcom/teamviewer/sdk/screensharing/api/TVCreationError;)V", "GetOnTVSessionCreationFailed_Lcom_teamviewer_sdk_screensharing_api_TVCreationError_Handler:Com.Teamviewer.Sdk.Screensharing.Api.ITVSessionCreationCallbackInvoker, TeamViewerLib")]
		void OnTVSessionCreationFailed (TVCreationError p0);
		[global::Android.Runtime.Register ("onTVSessionCreationSuccess", "(Lcom/teamviewer/sdk/screensharing/api/TVSession;)V", "GetOnTVSessionCreationSuccess_Lcom_teamviewer_sdk_screensharing_api_TVSession_Handler:Com.Teamviewer.Sdk.Screensharing.Api.ITVSessionCreationCallbackInvoker, TeamViewerLib")]
		void OnTVSessionCreationSuccess (ITVSession p0);
	}

}
