namespace Com.Calmeza.Calbelor.Scanning.Api
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Symbology']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/api/Symbology", "", "Com.Calmeza.Calbelor.Scanning.Api.ISymbologyInvoker")]
	public interface ISymbology : global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup, global::Com.Calmeza.Calbelor.Scanning.Api.ICustomizable, global::Android.Runtime.IJavaObject, global::System.IDisposable {
	} // com.calmeza.calbelor.scanning.api.Symbology
}
