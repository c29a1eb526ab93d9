using System;
using Android.Runtime;

namespace Com.Calmeza.Calbelor.Scanning.Api {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScanStatus']"
	// The constants of the Java interface ScanStatus, which IScanStatus.Status reports. Nothing in
	// the repository gives the vendor's numbers: these only keep the statuses apart.
	[Register ("com/calmeza/calbelor/scanning/api/ScanStatus", DoNotGenerateAcw=true)]
	public abstract class ScanStatus_Constants {

		[Register ("STATUS_DECODER_SUCCESS")]
		public const int STATUS_DECODER_SUCCESS = (int) 1;

		[Register ("STATUS_DECODER_TIMEOUT")]
		public const int STATUS_DECODER_TIMEOUT = (int) 2;

		[Register ("STATUS_TRIGGER_SCAN_STOP")]
		public const int STATUS_TRIGGER_SCAN_STOP = (int) 3;

		internal ScanStatus_Constants ()
		{
		}
	}
}
