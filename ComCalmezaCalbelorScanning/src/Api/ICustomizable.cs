/*
 * Declares the managed view of a Java interface that exposes four read-only values: a numeric id,
 * a name, a description and a short description. Each getter is bound to a Java method by its JNI
 * signature, so reading it from C# calls into the Java object. The Register attribute names
 * ICustomizableInvoker as the wrapper type used when a Java object implementing this interface
 * reaches managed code.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Calmeza.Calbelor.Scanning.Api {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Customizable']"
	[Register ("com/calmeza/calbelor/scanning/api/Customizable", "", "Com.Calmeza.Calbelor.Scanning.Api.ICustomizableInvoker")]
	public interface ICustomizable : IJavaObject {
		string Description {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Customizable']/method[@name='getDescription' and count(parameter)=0]"
			[Register ("getDescription", "()Ljava/lang/String;", "GetGetDescriptionHandler:Com.Calmeza.Calbelor.Scanning.Api.ICustomizableInvoker, MetricBarcodeLib")] get;
		}

		/// <summary>
		/// The "()J" signature means the Java getter takes no arguments and returns a 64-bit long,
		/// which maps directly to the C# long.
		/// </summary>
		long Id {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Customizable']/method[@name='getId' and count(parameter)=0]"
			[Register ("getId", "()J", "GetGetIdHandler:Com.Calmeza.Calbelor.Scanning.Api.ICustomizableInvoker, MetricBarcodeLib")] get;
		}

		string Name {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Customizable']/method[@name='getName' and count(parameter)=0]"
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Calmeza.Calbelor.Scanning.Api.ICustomizableInvoker, MetricBarcodeLib")] get;
		}

		string ShortDescription {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/interface[@name='Customizable']/method[@name='getShortDescription' and count(parameter)=0]"
			[Register ("getShortDescription", "()Ljava/lang/String;", "GetGetShortDescriptionHandler:Com.Calmeza.Calbelor.Scanning.Api.ICustomizableInvoker, MetricBarcodeLib")] get;
		}

	}
}
