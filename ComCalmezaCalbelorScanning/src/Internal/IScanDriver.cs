using Android.Runtime;
using Java.Interop;

namespace Com.Calmeza.Calbelor.Scanning.Internal {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanDriver']"
	[Register ("com/calmeza/calbelor/scanning/internal/IScanDriver", "", "Com.Calmeza.Calbelor.Scanning.Internal.IScanDriverInvoker")]
	public interface IScanDriver : global::Android.OS.IInterface {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanDriver']/method[@name='get' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='long']]"
		[Register ("get", "(JJJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;", "GetGet_JJJHandler:Com.Calmeza.Calbelor.Scanning.Internal.IScanDriverInvoker, MetricBarcodeLib")]
		global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject Get (long p0, long p1, long p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanDriver']/method[@name='set' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='long'] and parameter[4][@type='com.calmeza.calbelor.scanning.internal.ParcelableObject']]"
		[Register ("set", "(JJJLcom/calmeza/calbelor/scanning/internal/ParcelableObject;)J", "GetSet_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_Handler:Com.Calmeza.Calbelor.Scanning.Internal.IScanDriverInvoker, MetricBarcodeLib")]
		long Set (long p0, long p1, long p2, global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanDriver']/method[@name='setCallback' and count(parameter)=1 and parameter[1][@type='com.calmeza.calbelor.scanning.internal.IScanDriverCallback']]"
		[Register ("setCallback", "(Lcom/calmeza/calbelor/scanning/internal/IScanDriverCallback;)V", "GetSetCallback_Lcom_calmeza_calbelor_scanning_internal_IScanDriverCallback_Handler:Com.Calmeza.Calbelor.Scanning.Internal.IScanDriverInvoker, MetricBarcodeLib")]
		void SetCallback (global::Com.Calmeza.Calbelor.Scanning.Internal.IScanDriverCallback p0);

	}
}
