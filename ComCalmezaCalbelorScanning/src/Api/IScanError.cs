namespace Com.Calmeza.Calbelor.Scanning.Api
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScanError']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/api/ScanError", "", "Com.Calmeza.Calbelor.Scanning.Api.IScanErrorInvoker")]
	public interface IScanError : global::Android.Runtime.IJavaObject, global::System.IDisposable {
	} // com.calmeza.calbelor.scanning.api.ScanError
}
