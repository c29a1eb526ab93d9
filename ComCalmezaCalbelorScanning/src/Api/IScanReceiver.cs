/*
 * Binds a Java interface that extends both ISetting and ICustomizable, so every receiver also
 * carries the id, name and description getters. It adds two integer getters, reached through
 * IScanReceiverInvoker.
 */
using Android.Runtime;
using Java.Interop;

namespace Com.Calmeza.Calbelor.Scanning.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScanReceiver']"
	[Register ("com/calmeza/calbelor/scanning/api/ScanReceiver", "", "Com.Calmeza.Calbelor.Scanning.Api.IScanReceiverInvoker")]
	public interface IScanReceiver : ISetting, ICustomizable {
		/// <summary>
		/// The "()I" signature maps the Java int return to a 32-bit C# int, and the value is handed
		/// over unchanged.
		/// </summary>
		int ReceiverFlags {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScanReceiver']/method[@name='getReceiverFlags' and count(parameter)=0]"
			[Register ("getReceiverFlags", "()I", "GetGetReceiverFlagsHandler:Com.Calmeza.Calbelor.Scanning.Api.IScanReceiverInvoker, MetricBarcodeLib")] get;
		}

		int ReceiverType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScanReceiver']/method[@name='getReceiverType' and count(parameter)=0]"
			[Register ("getReceiverType", "()I", "GetGetReceiverTypeHandler:Com.Calmeza.Calbelor.Scanning.Api.IScanReceiverInvoker, MetricBarcodeLib")] get;
		}

	}
}
