using Android.Runtime;
using Java.Interop;

namespace Com.Calmeza.Calbelor.Scanning.Internal {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanReceiver']"
	[Register ("com/calmeza/calbelor/scanning/internal/IScanReceiver", "", "Com.Calmeza.Calbelor.Scanning.Internal.IScanReceiverInvoker")]
	public interface IScanReceiver : global::Android.OS.IInterface {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanReceiver']/method[@name='onScanStatus' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("onScanStatus", "(Landroid/content/Intent;)V", "GetOnScanStatus_Landroid_content_Intent_Handler:Com.Calmeza.Calbelor.Scanning.Internal.IScanReceiverInvoker, MetricBarcodeLib")]
		void OnScanStatus (global::Android.Content.Intent p0);

	}
}
