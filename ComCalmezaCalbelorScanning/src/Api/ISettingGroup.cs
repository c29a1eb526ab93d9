namespace Com.Calmeza.Calbelor.Scanning.Api
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='SettingGroup']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/api/SettingGroup", "", "Com.Calmeza.Calbelor.Scanning.Api.ISettingGroupInvoker")]
	public interface ISettingGroup : global::Com.Calmeza.Calbelor.Scanning.Api.ICustomizable, global::Android.Runtime.IJavaObject, global::System.IDisposable {
	} // com.calmeza.calbelor.scanning.api.SettingGroup
}
