using Android.Runtime;
using Java.Interop;

namespace Com.Calmeza.Calbelor.Scanning.Internal {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanServiceCallback']"
	[Register ("com/calmeza/calbelor/scanning/internal/IScanServiceCallback", "", "Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceCallbackInvoker")]
	public interface IScanServiceCallback : global::Android.OS.IInterface {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanServiceCallback']/method[@name='onScanStatus' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='android.content.Intent']]"
		[Register ("onScanStatus", "(JLandroid/content/Intent;)V", "GetOnScanStatus_JLandroid_content_Intent_Handler:Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceCallbackInvoker, MetricBarcodeLib")]
		void OnScanStatus (long p0, global::Android.Content.Intent p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanServiceCallback']/method[@name='onScannersAvailable' and count(parameter)=1 and parameter[1][@type='com.calmeza.calbelor.scanning.internal.ParcelableObject']]"
		[Register ("onScannersAvailable", "(Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;)V", "GetOnScannersAvailable_Lcom_calmeza_calbelor_scanning_internal_ParcelableObject_Handler:Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceCallbackInvoker, MetricBarcodeLib")]
		void OnScannersAvailable (global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanServiceCallback']/method[@name='onSettingsChanged' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='com.calmeza.calbelor.scanning.internal.ParcelableObject']]"
		[Register ("onSettingsChanged", "(JLcom/calmeza/calbelor/scanning/internal/ParcelableObject;)V", "GetOnSettingsChanged_JLcom_calmeza_calbelor_scanning_internal_ParcelableObject_Handler:Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceCallbackInvoker, MetricBarcodeLib")]
		void OnSettingsChanged (long p0, global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject p1);

	}
}
