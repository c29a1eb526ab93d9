using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Calmeza.Calbelor.Scanning.Internal {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanService']"
	[Register ("com/calmeza/calbelor/scanning/internal/IScanService", "", "Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceInvoker")]
	public interface IScanService : global::Android.OS.IInterface {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanService']/method[@name='addScanReceiver' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='com.calmeza.calbelor.scanning.internal.IScanReceiver']]"
		[Register ("addScanReceiver", "(Ljava/lang/String;ILcom/calmeza/calbelor/scanning/internal/IScanReceiver;)V", "GetAddScanReceiver_Ljava_lang_String_ILcom_calmeza_calbelor_scanning_internal_IScanReceiver_Handler:Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceInvoker, MetricBarcodeLib")]
		void AddScanReceiver (string p0, int p1, global::Com.Calmeza.Calbelor.Scanning.Internal.IScanReceiver p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanService']/method[@name='get' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='long']]"
		[Register ("get", "(JJJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;", "GetGet_JJJHandler:Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceInvoker, MetricBarcodeLib")]
		global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject Get (long p0, long p1, long p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanService']/method[@name='getChangesSince' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
		[Register ("getChangesSince", "(JJ)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;", "GetGetChangesSince_JJHandler:Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceInvoker, MetricBarcodeLib")]
		global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject GetChangesSince (long p0, long p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanService']/method[@name='getCustomizable' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getCustomizable", "(J)Lcom/calmeza/calbelor/scanning/internal/ParcelableObject;", "GetGetCustomizable_JHandler:Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceInvoker, MetricBarcodeLib")]
		global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject GetCustomizable (long p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanService']/method[@name='set' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='long'] and parameter[4][@type='com.calmeza.calbelor.scanning.internal.ParcelableObject']]"
		[Register ("set", "(JJJLcom/calmeza/calbelor/scanning/internal/ParcelableObject;)J", "GetSet_JJJLcom_calmeza_calbelor_scanning_internal_ParcelableObject_Handler:Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceInvoker, MetricBarcodeLib")]
		long Set (long p0, long p1, long p2, global::Com.Calmeza.Calbelor.Scanning.Internal.ParcelableObject p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='IScanService']/method[@name='setCallback' and count(parameter)=2 and parameter[1][@type='com.calmeza.calbelor.scanning.internal.IScanServiceCallback'] and parameter[2][@type='java.lang.String']]"
		[Register ("setCallback", "(Lcom/calmeza/calbelor/scanning/internal/IScanServiceCallback;Ljava/lang/String;)V", "GetSetCallback_Lcom_calmeza_calbelor_scanning_internal_IScanServiceCallback_Ljava_lang_String_Handler:Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceInvoker, MetricBarcodeLib")]
		void SetCallback (global::Com.Calmeza.Calbelor.Scanning.Internal.IScanServiceCallback p0, string p1);

	}
}
