namespace Com.Calmeza.Calbelor.Scanning.Internal
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.internal']/interface[@name='Status']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/internal/Status", "", "Com.Calmeza.Calbelor.Scanning.Internal.IStatusInvoker")]
	public interface IStatus : global::Android.Runtime.IJavaObject, global::System.IDisposable {
	} // com.calmeza.calbelor.scanning.internal.Status
}
