/*
 * Declares C# binding interfaces for Java types in the package com.calmeza.calbelor.scanning.api,
 * so managed code can read scan results, scanner descriptions and scanner settings that live in
 * Java objects. Each member has a Register attribute that gives the Java method name, its JNI
 * signature and a connector in an Invoker type in the MetricBarcodeLib assembly. The Android
 * runtime uses these to send each managed call to the Java method. The interfaces link through
 * their return types: a scan status yields scanner info and a symbology, a setting info yields a
 * setting and its group, and a setting yields its type. Every interface extends IJavaObject and
 * IDisposable, so each instance wraps a Java reference.
 */
namespace Com.Calmeza.Calbelor.Scanning.Api
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScanStatus']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/api/ScanStatus", "", "Com.Calmeza.Calbelor.Scanning.Api.IScanStatusInvoker")]
	public interface IScanStatus : global::Android.Runtime.IJavaObject, global::System.IDisposable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScanStatus']/method[@name='getBarcode' and count(parameter)=0]"
		string Barcode {
			// In the connector string, the text before the colon names the handler method, and the
			// text after it names the Invoker type and the assembly that hold it. These names must
			// match those members exactly. The signature ()Ljava/lang/String; means the method
			// takes no arguments and returns a java.lang.String, which arrives as a .NET string.
			[global::Android.Runtime.Register ("getBarcode", "()Ljava/lang/String;", "GetGetBarcodeHandler:Com.Calmeza.Calbelor.Scanning.Api.IScanStatusInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScanStatus']/method[@name='getImage' and count(parameter)=0]"
		global::Android.Graphics.Bitmap Image {
			// The signature ()Landroid/graphics/Bitmap; returns an android.graphics.Bitmap, which
			// is exposed through the Android.Graphics.Bitmap wrapper. That wrapper is itself a
			// Java-backed object, so the caller holds a Java reference until it is disposed.
			[global::Android.Runtime.Register ("getImage", "()Landroid/graphics/Bitmap;", "GetGetImageHandler:Com.Calmeza.Calbelor.Scanning.Api.IScanStatusInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScanStatus']/method[@name='getPrefix' and count(parameter)=0]"
		string Prefix {
			// Maps to getPrefix with no arguments and a java.lang.String result. The runtime finds
			// the handler by the connector name GetGetPrefixHandler on the named Invoker.
			[global::Android.Runtime.Register ("getPrefix", "()Ljava/lang/String;", "GetGetPrefixHandler:Com.Calmeza.Calbelor.Scanning.Api.IScanStatusInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScanStatus']/method[@name='getScannerInfo' and count(parameter)=0]"
		global::Com.Calmeza.Calbelor.Scanning.Api.IScannerInfo ScannerInfo {
			// The return descriptor names the Java ScannerInfo interface in the same package, so
			// the result comes back typed as IScannerInfo. This is how a scan status leads to the
			// description of its scanner.
			[global::Android.Runtime.Register ("getScannerInfo", "()Lcom/calmeza/calbelor/scanning/api/ScannerInfo;", "GetGetScannerInfoHandler:Com.Calmeza.Calbelor.Scanning.Api.IScanStatusInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScanStatus']/method[@name='getStatus' and count(parameter)=0]"
		int Status {
			[global::Android.Runtime.Register ("getStatus", "()I", "GetGetStatusHandler:Com.Calmeza.Calbelor.Scanning.Api.IScanStatusInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScanStatus']/method[@name='getSuffix' and count(parameter)=0]"
		string Suffix {
			// Maps to getSuffix with no arguments and a java.lang.String result, in the same way
			// as Prefix.
			[global::Android.Runtime.Register ("getSuffix", "()Ljava/lang/String;", "GetGetSuffixHandler:Com.Calmeza.Calbelor.Scanning.Api.IScanStatusInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScanStatus']/method[@name='getSymbology' and count(parameter)=0]"
		global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology Symbology {
			// The return descriptor names the Java class Symbology in this package, and the result
			// is typed as ISymbology. SymbologyName below is a separate Java call that returns a
			// string.
			[global::Android.Runtime.Register ("getSymbology", "()Lcom/calmeza/calbelor/scanning/api/Symbology;", "GetGetSymbologyHandler:Com.Calmeza.Calbelor.Scanning.Api.IScanStatusInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScanStatus']/method[@name='getSymbologyName' and count(parameter)=0]"
		string SymbologyName {
			// Maps to getSymbologyName. It is called separately from getSymbology, so reading both
			// properties makes two calls across the Java boundary.
			[global::Android.Runtime.Register ("getSymbologyName", "()Ljava/lang/String;", "GetGetSymbologyNameHandler:Com.Calmeza.Calbelor.Scanning.Api.IScanStatusInvoker, MetricBarcodeLib")] get;
		}

	} // com.calmeza.calbelor.scanning.api.ScanStatus

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScannerInfo']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/api/ScannerInfo", "", "Com.Calmeza.Calbelor.Scanning.Api.IScannerInfoInvoker")]
	public interface IScannerInfo : global::Android.Runtime.IJavaObject, global::System.IDisposable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScannerInfo']/method[@name='getFlags' and count(parameter)=0]"
		int Flags {
			// Maps to getFlags with signature ()I, a 32-bit int. It is distinct from
			// ISettingInfo.Flags even though the Java method names are the same, because each
			// connector points at a different Invoker.
			[global::Android.Runtime.Register ("getFlags", "()I", "GetGetFlagsHandler:Com.Calmeza.Calbelor.Scanning.Api.IScannerInfoInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScannerInfo']/method[@name='getId' and count(parameter)=0]"
		long Id {
			// The signature ()J returns a Java long, which is 64-bit and maps onto a C# long. The
			// full width is kept.
			[global::Android.Runtime.Register ("getId", "()J", "GetGetIdHandler:Com.Calmeza.Calbelor.Scanning.Api.IScannerInfoInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScannerInfo']/method[@name='getManufacturerName' and count(parameter)=0]"
		string ManufacturerName {
			// Maps to getManufacturerName with no arguments and a java.lang.String result.
			[global::Android.Runtime.Register ("getManufacturerName", "()Ljava/lang/String;", "GetGetManufacturerNameHandler:Com.Calmeza.Calbelor.Scanning.Api.IScannerInfoInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScannerInfo']/method[@name='getModelNumber' and count(parameter)=0]"
		string ModelNumber {
			// Maps to getModelNumber. The value is a java.lang.String, not a number, as the
			// ()Ljava/lang/String; signature shows.
			[global::Android.Runtime.Register ("getModelNumber", "()Ljava/lang/String;", "GetGetModelNumberHandler:Com.Calmeza.Calbelor.Scanning.Api.IScannerInfoInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScannerInfo']/method[@name='getName' and count(parameter)=0]"
		string Name {
			// Maps to getName on ScannerInfo. ISetting has a property of the same name, but it is
			// bound through its own Invoker.
			[global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Calmeza.Calbelor.Scanning.Api.IScannerInfoInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScannerInfo']/method[@name='getProductId' and count(parameter)=0]"
		int ProductId {
			[global::Android.Runtime.Register ("getProductId", "()I", "GetGetProductIdHandler:Com.Calmeza.Calbelor.Scanning.Api.IScannerInfoInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScannerInfo']/method[@name='getProductName' and count(parameter)=0]"
		string ProductName {
			// Maps to getProductName with no arguments and a java.lang.String result.
			[global::Android.Runtime.Register ("getProductName", "()Ljava/lang/String;", "GetGetProductNameHandler:Com.Calmeza.Calbelor.Scanning.Api.IScannerInfoInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScannerInfo']/method[@name='getSerialNumber' and count(parameter)=0]"
		string SerialNumber {
			// Maps to getSerialNumber. It is a string, as the signature ()Ljava/lang/String;
			// shows.
			[global::Android.Runtime.Register ("getSerialNumber", "()Ljava/lang/String;", "GetGetSerialNumberHandler:Com.Calmeza.Calbelor.Scanning.Api.IScannerInfoInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='ScannerInfo']/method[@name='getVendorId' and count(parameter)=0]"
		int VendorId {
			[global::Android.Runtime.Register ("getVendorId", "()I", "GetGetVendorIdHandler:Com.Calmeza.Calbelor.Scanning.Api.IScannerInfoInvoker, MetricBarcodeLib")] get;
		}

	} // com.calmeza.calbelor.scanning.api.ScannerInfo

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Setting']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/api/Setting", "", "Com.Calmeza.Calbelor.Scanning.Api.ISettingInvoker")]
	public interface ISetting : global::Com.Calmeza.Calbelor.Scanning.Api.ICustomizable, global::Android.Runtime.IJavaObject, global::System.IDisposable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Setting']/method[@name='getDescription' and count(parameter)=0]"
		string Description {
			// ISetting extends ICustomizable, so a Setting wrapper can also be used wherever
			// ICustomizable is expected. This getter maps to getDescription and returns a
			// java.lang.String.
			[global::Android.Runtime.Register ("getDescription", "()Ljava/lang/String;", "GetGetDescriptionHandler:Com.Calmeza.Calbelor.Scanning.Api.ISettingInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Setting']/method[@name='getId' and count(parameter)=0]"
		long Id {
			// The signature ()J returns a 64-bit Java long as a C# long. It is bound through
			// ISettingInvoker, separately from IScannerInfo.Id.
			[global::Android.Runtime.Register ("getId", "()J", "GetGetIdHandler:Com.Calmeza.Calbelor.Scanning.Api.ISettingInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Setting']/method[@name='getName' and count(parameter)=0]"
		string Name {
			// Maps to getName on Setting with no arguments and a java.lang.String result.
			[global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Calmeza.Calbelor.Scanning.Api.ISettingInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Setting']/method[@name='getShortDescription' and count(parameter)=0]"
		string ShortDescription {
			// Maps to getShortDescription, a separate Java method from getDescription, so each
			// property makes its own call.
			[global::Android.Runtime.Register ("getShortDescription", "()Ljava/lang/String;", "GetGetShortDescriptionHandler:Com.Calmeza.Calbelor.Scanning.Api.ISettingInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Setting']/method[@name='getType' and count(parameter)=0]"
		global::Com.Calmeza.Calbelor.Scanning.Api.ISettingType Type {
			// In the return descriptor, Setting$Type is the JNI form of the nested Java type
			// Setting.Type, which is bound here as ISettingType. The $ separator is required, and
			// writing a dot instead would not match the Java class.
			[global::Android.Runtime.Register ("getType", "()Lcom/calmeza/calbelor/scanning/api/Setting$Type;", "GetGetTypeHandler:Com.Calmeza.Calbelor.Scanning.Api.ISettingInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Setting']/method[@name='toString' and count(parameter)=0]"
		[global::Android.Runtime.Register ("toString", "()Ljava/lang/String;", "GetToStringHandler:Com.Calmeza.Calbelor.Scanning.Api.ISettingInvoker, MetricBarcodeLib")]
		string ToString ();

	} // com.calmeza.calbelor.scanning.api.Setting

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Setting.Choice']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/api/Setting$Choice", "", "Com.Calmeza.Calbelor.Scanning.Api.ISettingChoiceInvoker")]
	public interface ISettingChoice : global::Com.Calmeza.Calbelor.Scanning.Api.ISetting, global::Com.Calmeza.Calbelor.Scanning.Api.ICustomizable, global::Android.Runtime.IJavaObject, global::System.IDisposable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Setting.Choice']/method[@name='getNames' and count(parameter)=0]"
		global::System.Collections.Generic.IList<string> Names {
			// The JNI signature returns a raw java.util.List, because generic element types are
			// erased in Java. The string element type comes only from this C# declaration.
			[global::Android.Runtime.Register ("getNames", "()Ljava/util/List;", "GetGetNamesHandler:Com.Calmeza.Calbelor.Scanning.Api.ISettingChoiceInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Setting.Choice']/method[@name='getValues' and count(parameter)=0]"
		global::System.Collections.Generic.IList<global::Java.Lang.Object> Values {
			// Elements are typed as Java.Lang.Object because the raw java.util.List signature
			// carries no element type. Callers must convert each element to the type they need.
			[global::Android.Runtime.Register ("getValues", "()Ljava/util/List;", "GetGetValuesHandler:Com.Calmeza.Calbelor.Scanning.Api.ISettingChoiceInvoker, MetricBarcodeLib")] get;
		}

	} // com.calmeza.calbelor.scanning.api.Setting.Choice

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='SettingInfo']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/api/SettingInfo", "", "Com.Calmeza.Calbelor.Scanning.Api.ISettingInfoInvoker")]
	public interface ISettingInfo : global::Android.Runtime.IJavaObject, global::System.IDisposable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='SettingInfo']/method[@name='getFlags' and count(parameter)=0]"
		int Flags {
			// Maps to getFlags on SettingInfo with signature ()I, bound through
			// ISettingInfoInvoker rather than the ScannerInfo Invoker.
			[global::Android.Runtime.Register ("getFlags", "()I", "GetGetFlagsHandler:Com.Calmeza.Calbelor.Scanning.Api.ISettingInfoInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='SettingInfo']/method[@name='getSetting' and count(parameter)=0]"
		global::Com.Calmeza.Calbelor.Scanning.Api.ISetting Setting {
			// The return descriptor names the Java Setting interface, so the result is typed as
			// ISetting. That includes Choice and Range settings, which also extend ISetting.
			[global::Android.Runtime.Register ("getSetting", "()Lcom/calmeza/calbelor/scanning/api/Setting;", "GetGetSettingHandler:Com.Calmeza.Calbelor.Scanning.Api.ISettingInfoInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='SettingInfo']/method[@name='getSettingGroup' and count(parameter)=0]"
		global::Com.Calmeza.Calbelor.Scanning.Api.ISettingGroup SettingGroup {
			// The return descriptor names the Java class SettingGroup in this package, and the
			// result is typed as ISettingGroup.
			[global::Android.Runtime.Register ("getSettingGroup", "()Lcom/calmeza/calbelor/scanning/api/SettingGroup;", "GetGetSettingGroupHandler:Com.Calmeza.Calbelor.Scanning.Api.ISettingInfoInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='SettingInfo']/method[@name='getValue' and count(parameter)=0]"
		global::Java.Lang.Object Value {
			// The signature ()Ljava/lang/Object; returns an untyped Java object, so the value
			// arrives only as Java.Lang.Object and needs a cast or conversion before use.
			[global::Android.Runtime.Register ("getValue", "()Ljava/lang/Object;", "GetGetValueHandler:Com.Calmeza.Calbelor.Scanning.Api.ISettingInfoInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='SettingInfo']/method[@name='hasFlag' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("hasFlag", "(I)Z", "GetHasFlag_IHandler:Com.Calmeza.Calbelor.Scanning.Api.ISettingInfoInvoker, MetricBarcodeLib")]
		bool HasFlag (int p0);

	} // com.calmeza.calbelor.scanning.api.SettingInfo

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Setting.Range']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/api/Setting$Range", "", "Com.Calmeza.Calbelor.Scanning.Api.ISettingRangeInvoker")]
	public interface ISettingRange : global::Com.Calmeza.Calbelor.Scanning.Api.ISetting, global::Com.Calmeza.Calbelor.Scanning.Api.ICustomizable, global::Android.Runtime.IJavaObject, global::System.IDisposable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Setting.Range']/method[@name='getMax' and count(parameter)=0]"
		int Max {
			// Setting.Range extends Setting, so a range also has Id, Name and Type. This getter
			// maps to getMax with signature ()I, a 32-bit int.
			[global::Android.Runtime.Register ("getMax", "()I", "GetGetMaxHandler:Com.Calmeza.Calbelor.Scanning.Api.ISettingRangeInvoker, MetricBarcodeLib")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Setting.Range']/method[@name='getMin' and count(parameter)=0]"
		int Min {
			// Maps to getMin with signature ()I. It is a separate Java call from getMax, so
			// reading both properties makes two calls.
			[global::Android.Runtime.Register ("getMin", "()I", "GetGetMinHandler:Com.Calmeza.Calbelor.Scanning.Api.ISettingRangeInvoker, MetricBarcodeLib")] get;
		}

	} // com.calmeza.calbelor.scanning.api.Setting.Range

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Setting.Type']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/api/Setting$Type", "", "Com.Calmeza.Calbelor.Scanning.Api.ISettingTypeInvoker")]
	public interface ISettingType : global::Com.Calmeza.Calbelor.Scanning.Api.ICustomizable, global::Android.Runtime.IJavaObject, global::System.IDisposable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Setting.Type']/method[@name='myClass' and count(parameter)=0]"
		[global::Android.Runtime.Register ("myClass", "()Ljava/lang/Class;", "GetMyClassHandler:Com.Calmeza.Calbelor.Scanning.Api.ISettingTypeInvoker, MetricBarcodeLib")]
		global::Java.Lang.Class MyClass ();

	} // com.calmeza.calbelor.scanning.api.Setting.Type
}
