/*
 * Declares the managed binding for the Java interface com/honeywell/IExecutor, an Android binder
 * interface. It has a synchronous Execute that returns a Message and an ExecuteAsync that returns
 * nothing and also takes an IExecutor.
 */
using Android.Runtime;
using Android.OS;

namespace Com.Honeywell {
	[global::Android.Runtime.Register ("com/honeywell/IExecutor", "", "Com.Honeywell.IExecutorInvoker")]
	public interface IExecutor : global::Android.OS.IInterface {


		/// <summary>
		/// The Register attribute maps this method to its Java name and JNI signature, and names
		/// the handler in Com.Honeywell.IExecutorInvoker that connects Java calls to this method.
		/// </summary>
		[global::Android.Runtime.Register ("execute", "(Lcom/honeywell/Message;)Lcom/honeywell/Message;", "GetExecute_Lcom_honeywell_Message_Handler:Com.Honeywell.IExecutorInvoker, DolphinBindingLibraray")]
		global::Com.Honeywell.Message Execute (global::Com.Honeywell.Message p0);


		[global::Android.Runtime.Register ("executeAsync", "(Lcom/honeywell/Message;Lcom/honeywell/IExecutor;)V", "GetExecuteAsync_Lcom_honeywell_Message_Lcom_honeywell_IExecutor_Handler:Com.Honeywell.IExecutorInvoker, DolphinBindingLibraray")]
		void ExecuteAsync (global::Com.Honeywell.Message p0, global::Com.Honeywell.IExecutor p1);

	}

}
