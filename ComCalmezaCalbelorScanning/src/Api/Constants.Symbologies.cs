/*
 * Exposes a set of static Symbology values held by a Java class to C# code through JNI, each one
 * returned as an ISymbology. Every property getter takes the same path. On first use it looks up
 * the Java static field's ID against class_ref and caches that ID in its own static IntPtr. On
 * every call it reads the field's current object reference and passes it to
 * Java.Lang.Object.GetObject, which wraps it and takes ownership of the local reference. class_ref
 * is resolved once, when the type's static fields are initialized, and all getters share it. The
 * class holds no instance state and cannot be constructed outside its assembly.
 */
using System;
using Android.Runtime;

namespace Com.Calmeza.Calbelor.Scanning.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']"
	[global::Android.Runtime.Register ("com/calmeza/calbelor/scanning/api/Constants$Symbologies")]
	public abstract class ConstantsSymbologies {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_AU_POST']"
		[Register ("SYMBOLOGY_AU_POST")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyAuPost {
			// Reads the Java static SYMBOLOGY_AU_POST afresh on every call. Only the field ID is
			// cached, never the wrapped object, so if the Java side reassigns the field, the next
			// read sees the new value.
			get {
				// A zero ID means the field has not been looked up yet. First call:
				// SYMBOLOGY_AU_POST_jfieldId is zero, so GetStaticFieldID runs and stores the ID.
				// Second call: the ID is nonzero, so the lookup is skipped and only the field read
				// remains.
				if (SYMBOLOGY_AU_POST_jfieldId == IntPtr.Zero)
					SYMBOLOGY_AU_POST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_AU_POST", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// GetStaticObjectField returns a JNI local reference to the object the field holds
				// right now. Like any local reference, it is only usable on the calling thread and
				// only until it is released or handed on.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_AU_POST_jfieldId);
				// TransferLocalRef hands ownership of __ret to GetObject, which becomes
				// responsible for releasing the local reference after wrapping it. Nothing after
				// this point may delete or reuse __ret.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_AZTEC']"
		[Register ("SYMBOLOGY_AZTEC")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyAztec {
			// Follows the same lazy pattern as SymbologyAuPost, but through its own cache,
			// SYMBOLOGY_AZTEC_jfieldId. IDs are kept per field, so caching one never fills in
			// another.
			get {
				if (SYMBOLOGY_AZTEC_jfieldId == IntPtr.Zero)
					SYMBOLOGY_AZTEC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_AZTEC", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// The descriptor passed to the lookup above is JNI's type signature for an object
				// field of class Symbology: an L prefix, the slash-separated class name and a
				// closing semicolon. If it does not match the Java declaration exactly, the lookup
				// fails.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_AZTEC_jfieldId);
				// The generic argument decides the C# type the wrapper is returned as. The Java
				// field is declared as Symbology, but callers only ever see it as ISymbology.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_CAN_POST']"
		[Register ("SYMBOLOGY_CAN_POST")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyCanPost {
			// The string literal "SYMBOLOGY_CAN_POST", not the C# property name, is what JNI
			// resolves. Renaming SymbologyCanPost leaves the lookup unchanged, while changing the
			// literal points the getter at a different Java field.
			get {
				// If GetStaticFieldID throws because no such field exists, the assignment never
				// happens. SYMBOLOGY_CAN_POST_jfieldId then stays zero, and the next access
				// attempts the lookup again.
				if (SYMBOLOGY_CAN_POST_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CAN_POST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CAN_POST", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Uses class_ref together with the cached ID. Both must refer to the same Java
				// class, because a field ID is only meaningful for the class it was obtained from.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_CAN_POST_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_CHINA_POST']"
		[Register ("SYMBOLOGY_CHINA_POST")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyChinaPost {
			// Neither the cache check nor the store is locked. Two threads that both see
			// SYMBOLOGY_CHINA_POST_jfieldId as zero will each perform the lookup and store the
			// same field ID.
			get {
				if (SYMBOLOGY_CHINA_POST_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CHINA_POST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CHINA_POST", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// The first access costs two JNI calls, the lookup and this read. Every later
				// access costs this read plus the wrap in GetObject.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_CHINA_POST_jfieldId);
				// The code does not check __ret for zero. If the Java field holds null, a zero
				// handle reaches GetObject, and the caller receives whatever GetObject returns for
				// a zero handle.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_CODABAR']"
		[Register ("SYMBOLOGY_CODABAR")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyCodabar {
			// SymbologyCodabar is static and needs no instance, which fits a class that is
			// abstract and has only an internal constructor.
			get {
				// The check relies on static IntPtr fields starting at zero. No initializer on
				// SYMBOLOGY_CODABAR_jfieldId sets anything else, so the first read always falls
				// into the lookup.
				if (SYMBOLOGY_CODABAR_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODABAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODABAR", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_CODABAR_jfieldId);
				// Each call returns the result of a new GetObject call on a new local reference.
				// Callers that need the value repeatedly can hold on to the returned ISymbology
				// instead of paying for the JNI read each time.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_CODABLOCK']"
		[Register ("SYMBOLOGY_CODABLOCK")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyCodablock {
			// SymbologyCodablock, SymbologyCodablockA and SymbologyCodablockF map to three
			// distinct Java fields. Each has its own cached ID and its own read.
			get {
				// Reads and writes only SYMBOLOGY_CODABLOCK_jfieldId. Copying this block for a new
				// constant without also changing the field name here would make two properties
				// share, and overwrite, one cache.
				if (SYMBOLOGY_CODABLOCK_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODABLOCK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODABLOCK", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_CODABLOCK_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_CODABLOCK_A']"
		[Register ("SYMBOLOGY_CODABLOCK_A")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyCodablockA {
			// Java name SYMBOLOGY_CODABLOCK_A, cached in SYMBOLOGY_CODABLOCK_A_jfieldId. The
			// suffix distinguishes it from the plain SYMBOLOGY_CODABLOCK entry, so the two lookups
			// must never be merged.
			get {
				if (SYMBOLOGY_CODABLOCK_A_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODABLOCK_A_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODABLOCK_A", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the object currently stored in SYMBOLOGY_CODABLOCK_A through class_ref.
				// The read happens even when the ID was cached long ago, because the reference
				// itself is not cached.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_CODABLOCK_A_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_CODABLOCK_F']"
		[Register ("SYMBOLOGY_CODABLOCK_F")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyCodablockF {
			// The Register attribute above ties this property to the Java field
			// SYMBOLOGY_CODABLOCK_F, and the lookup string repeats the same name. The two should
			// be kept identical when either is edited.
			get {
				if (SYMBOLOGY_CODABLOCK_F_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODABLOCK_F_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODABLOCK_F", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Once SYMBOLOGY_CODABLOCK_F_jfieldId is set, it is never cleared by this class.
				// Every later call goes straight to this read.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_CODABLOCK_F_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_CODE11']"
		[Register ("SYMBOLOGY_CODE11")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyCode11 {
			// SymbologyCode11 maps to SYMBOLOGY_CODE11. The digits in the C# name carry over
			// unchanged into the Java name.
			get {
				if (SYMBOLOGY_CODE11_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODE11_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODE11", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// The read uses the shared class_ref, which was set by the static initializer
				// before any getter could run. No getter has to locate the class itself.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_CODE11_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_CODE128']"
		[Register ("SYMBOLOGY_CODE128")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyCode128 {
			// Java field SYMBOLOGY_CODE128, cached in SYMBOLOGY_CODE128_jfieldId. It is separate
			// from SYMBOLOGY_GS1_128 and SYMBOLOGY_ISBT128, which have their own getters.
			get {
				if (SYMBOLOGY_CODE128_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODE128_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODE128", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_CODE128_jfieldId);
				// After this return, the only live handle to the Java object is the one inside the
				// returned wrapper, because ownership of the local reference was transferred.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_CODE16K']"
		[Register ("SYMBOLOGY_CODE16K")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyCode16k {
			// The C# name ends in lowercase k (SymbologyCode16k), while the Java name uses
			// uppercase K (SYMBOLOGY_CODE16K). JNI names are case-sensitive, so the literal must
			// keep the uppercase form.
			get {
				// Lazy lookup: on the first call SYMBOLOGY_CODE16K_jfieldId goes from zero to the
				// looked-up ID, and after that this branch is skipped.
				if (SYMBOLOGY_CODE16K_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODE16K_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODE16K", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_CODE16K_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_CODE32']"
		[Register ("SYMBOLOGY_CODE32")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyCode32 {
			// Java field SYMBOLOGY_CODE32. It is read fresh each call, and only the ID in
			// SYMBOLOGY_CODE32_jfieldId persists between calls.
			get {
				if (SYMBOLOGY_CODE32_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODE32_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODE32", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Passing a zero field ID to this read is never intended. The preceding check
				// guarantees that an ID has been stored, or that the lookup threw, before control
				// reaches this line.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_CODE32_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_CODE39']"
		[Register ("SYMBOLOGY_CODE39")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyCode39 {
			// Java field SYMBOLOGY_CODE39. A separate property, SymbologyTlc39, reads the distinct
			// field SYMBOLOGY_TLC39 and does not share this cache.
			get {
				if (SYMBOLOGY_CODE39_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODE39_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODE39", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_CODE39_jfieldId);
				// The wrapper type comes from the generic argument. Changing it here would change
				// what all callers of SymbologyCode39 receive, without any change on the Java
				// side.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_CODE49']"
		[Register ("SYMBOLOGY_CODE49")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyCode49 {
			// Java field SYMBOLOGY_CODE49, with ID cache SYMBOLOGY_CODE49_jfieldId, declared
			// alongside the other ID caches at the bottom of the class.
			get {
				if (SYMBOLOGY_CODE49_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODE49_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODE49", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Each invocation creates a new local reference. The reference is not leaked,
				// because the next line hands it to GetObject with TransferLocalRef.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_CODE49_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_CODE93']"
		[Register ("SYMBOLOGY_CODE93")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyCode93 {
			// Java field SYMBOLOGY_CODE93. It has the same structure as every other getter here,
			// and only the field name and its cache variable differ.
			get {
				if (SYMBOLOGY_CODE93_jfieldId == IntPtr.Zero)
					SYMBOLOGY_CODE93_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_CODE93", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the field's current value. If the Java class had not finished its own
				// static initialization, JNI would initialize it before returning the value.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_CODE93_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_COMPOSITE']"
		[Register ("SYMBOLOGY_COMPOSITE")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyComposite {
			// SymbologyComposite reads SYMBOLOGY_COMPOSITE. SymbologyGs1CompositeAb and
			// SymbologyGs1CompositeC read their own fields and do not reuse this ID.
			get {
				if (SYMBOLOGY_COMPOSITE_jfieldId == IntPtr.Zero)
					SYMBOLOGY_COMPOSITE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_COMPOSITE", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// The ID stored in SYMBOLOGY_COMPOSITE_jfieldId stays valid as long as the Java
				// class referenced by class_ref stays loaded, and that class is pinned by the
				// reference held in class_ref.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_COMPOSITE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_COUPONCODE']"
		[Register ("SYMBOLOGY_COUPONCODE")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyCouponcode {
			// The Java name is SYMBOLOGY_COUPONCODE, written as one word. The C# name
			// SymbologyCouponcode mirrors that form, with no split into two words.
			get {
				if (SYMBOLOGY_COUPONCODE_jfieldId == IntPtr.Zero)
					SYMBOLOGY_COUPONCODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_COUPONCODE", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Same read pattern as the rest: one JNI call, now that the ID for
				// SYMBOLOGY_COUPONCODE has been cached.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_COUPONCODE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_DATABAR']"
		[Register ("SYMBOLOGY_DATABAR")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyDatabar {
			// SymbologyDatabar is the base entry of a group of four Databar properties. Each of
			// the four reads a separate Java field.
			get {
				if (SYMBOLOGY_DATABAR_jfieldId == IntPtr.Zero)
					SYMBOLOGY_DATABAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_DATABAR", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads SYMBOLOGY_DATABAR through class_ref and the cached ID. It does not depend
				// on any of the Exp, Ltd or Omni variants having been read first.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_DATABAR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_DATABAR_EXP']"
		[Register ("SYMBOLOGY_DATABAR_EXP")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyDatabarExp {
			// Java field SYMBOLOGY_DATABAR_EXP. The getters have no ordering dependency on one
			// another, so this can be the first property ever read.
			get {
				if (SYMBOLOGY_DATABAR_EXP_jfieldId == IntPtr.Zero)
					SYMBOLOGY_DATABAR_EXP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_DATABAR_EXP", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// This read only happens after SYMBOLOGY_DATABAR_EXP_jfieldId has been filled by
				// the check above, whether on this call or on an earlier one.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_DATABAR_EXP_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_DATABAR_LTD']"
		[Register ("SYMBOLOGY_DATABAR_LTD")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyDatabarLtd {
			// Java field SYMBOLOGY_DATABAR_LTD, cached separately in
			// SYMBOLOGY_DATABAR_LTD_jfieldId.
			get {
				if (SYMBOLOGY_DATABAR_LTD_jfieldId == IntPtr.Zero)
					SYMBOLOGY_DATABAR_LTD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_DATABAR_LTD", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_DATABAR_LTD_jfieldId);
				// Ownership of the local reference moves into the returned wrapper, as with every
				// getter in this class.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_DATABAR_OMNI']"
		[Register ("SYMBOLOGY_DATABAR_OMNI")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyDatabarOmni {
			// Java field SYMBOLOGY_DATABAR_OMNI. It is the last of the Databar group, and its
			// cache is SYMBOLOGY_DATABAR_OMNI_jfieldId.
			get {
				if (SYMBOLOGY_DATABAR_OMNI_jfieldId == IntPtr.Zero)
					SYMBOLOGY_DATABAR_OMNI_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_DATABAR_OMNI", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the current object reference. If another part of the program reassigns the
				// Java static, this getter reflects the change on its next call.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_DATABAR_OMNI_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_DATAMATRIX']"
		[Register ("SYMBOLOGY_DATAMATRIX")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyDatamatrix {
			// SymbologyDatamatrix maps to SYMBOLOGY_DATAMATRIX, which is one word on both sides.
			get {
				if (SYMBOLOGY_DATAMATRIX_jfieldId == IntPtr.Zero)
					SYMBOLOGY_DATAMATRIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_DATAMATRIX", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Worked trace: with SYMBOLOGY_DATAMATRIX_jfieldId already set by an earlier call,
				// this line is the first JNI call of the getter, followed by the wrap on the next
				// line.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_DATAMATRIX_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_DUTCH_POST']"
		[Register ("SYMBOLOGY_DUTCH_POST")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyDutchPost {
			// Java field SYMBOLOGY_DUTCH_POST. All the postal-named getters in this class share no
			// state beyond class_ref.
			get {
				if (SYMBOLOGY_DUTCH_POST_jfieldId == IntPtr.Zero)
					SYMBOLOGY_DUTCH_POST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_DUTCH_POST", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads SYMBOLOGY_DUTCH_POST through the shared class_ref. A failure to locate the
				// class earlier would have stopped the type from initializing at all.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_DUTCH_POST_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_EAN13']"
		[Register ("SYMBOLOGY_EAN13")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyEan13 {
			// Java field SYMBOLOGY_EAN13, with cache SYMBOLOGY_EAN13_jfieldId.
			get {
				if (SYMBOLOGY_EAN13_jfieldId == IntPtr.Zero)
					SYMBOLOGY_EAN13_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_EAN13", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// One JNI field read per call, once the ID is cached.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_EAN13_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_EAN8']"
		[Register ("SYMBOLOGY_EAN8")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyEan8 {
			// Java field SYMBOLOGY_EAN8. It is distinct from SYMBOLOGY_EAN13 even though the
			// getters are textually alike apart from the name.
			get {
				if (SYMBOLOGY_EAN8_jfieldId == IntPtr.Zero)
					SYMBOLOGY_EAN8_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_EAN8", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_EAN8_jfieldId);
				// The same generic wrap as elsewhere. The result type is always ISymbology
				// regardless of the Java field's name.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_GRIDMATRIX']"
		[Register ("SYMBOLOGY_GRIDMATRIX")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyGridmatrix {
			// SymbologyGridmatrix maps to SYMBOLOGY_GRIDMATRIX, which is one word in the Java
			// name.
			get {
				if (SYMBOLOGY_GRIDMATRIX_jfieldId == IntPtr.Zero)
					SYMBOLOGY_GRIDMATRIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_GRIDMATRIX", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the current value of SYMBOLOGY_GRIDMATRIX. No value is memoized on the C#
				// side.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_GRIDMATRIX_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_GS1_128']"
		[Register ("SYMBOLOGY_GS1_128")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyGs1128 {
			// The C# name SymbologyGs1128 flattens the underscores of SYMBOLOGY_GS1_128. The split
			// cannot be recovered from the C# name, so the string literal below is the authority
			// for the Java name.
			get {
				if (SYMBOLOGY_GS1_128_jfieldId == IntPtr.Zero)
					SYMBOLOGY_GS1_128_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_GS1_128", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads through SYMBOLOGY_GS1_128_jfieldId, which holds the ID of the
				// underscore-separated Java name, not anything derived from the property name.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_GS1_128_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_GS1_COMPOSITE_AB']"
		[Register ("SYMBOLOGY_GS1_COMPOSITE_AB")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyGs1CompositeAb {
			// Java field SYMBOLOGY_GS1_COMPOSITE_AB, with the C# name built from the same parts.
			get {
				if (SYMBOLOGY_GS1_COMPOSITE_AB_jfieldId == IntPtr.Zero)
					SYMBOLOGY_GS1_COMPOSITE_AB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_GS1_COMPOSITE_AB", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the object for SYMBOLOGY_GS1_COMPOSITE_AB. It does not share its ID with
				// SYMBOLOGY_COMPOSITE or SYMBOLOGY_GS1_COMPOSITE_C.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_GS1_COMPOSITE_AB_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_GS1_COMPOSITE_C']"
		[Register ("SYMBOLOGY_GS1_COMPOSITE_C")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyGs1CompositeC {
			// Java field SYMBOLOGY_GS1_COMPOSITE_C, which has its own ID cache.
			get {
				if (SYMBOLOGY_GS1_COMPOSITE_C_jfieldId == IntPtr.Zero)
					SYMBOLOGY_GS1_COMPOSITE_C_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_GS1_COMPOSITE_C", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_GS1_COMPOSITE_C_jfieldId);
				// The local reference from the read above passes into the wrapper here.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_HAN_XIN']"
		[Register ("SYMBOLOGY_HAN_XIN")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyHanXin {
			// Java field SYMBOLOGY_HAN_XIN, where the underscore in the Java name becomes the word
			// boundary in SymbologyHanXin.
			get {
				if (SYMBOLOGY_HAN_XIN_jfieldId == IntPtr.Zero)
					SYMBOLOGY_HAN_XIN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_HAN_XIN", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// A single JNI read once SYMBOLOGY_HAN_XIN_jfieldId has been set.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_HAN_XIN_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_IATA_2OF5']"
		[Register ("SYMBOLOGY_IATA_2OF5")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyIata2of5 {
			// Java field SYMBOLOGY_IATA_2OF5. The C# name SymbologyIata2of5 lowercases the "OF",
			// but the literal keeps the Java spelling exactly.
			get {
				if (SYMBOLOGY_IATA_2OF5_jfieldId == IntPtr.Zero)
					SYMBOLOGY_IATA_2OF5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_IATA_2OF5", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the current object for SYMBOLOGY_IATA_2OF5. It is one of five 2OF5 fields,
				// each with its own cache.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_IATA_2OF5_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_IDTAG']"
		[Register ("SYMBOLOGY_IDTAG")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyIdtag {
			// Java field SYMBOLOGY_IDTAG, cached in SYMBOLOGY_IDTAG_jfieldId.
			get {
				if (SYMBOLOGY_IDTAG_jfieldId == IntPtr.Zero)
					SYMBOLOGY_IDTAG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_IDTAG", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the field value through class_ref and the cached ID.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_IDTAG_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_INFOMAIL']"
		[Register ("SYMBOLOGY_INFOMAIL")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyInfomail {
			// Java field SYMBOLOGY_INFOMAIL, with the same lazy-ID pattern.
			get {
				if (SYMBOLOGY_INFOMAIL_jfieldId == IntPtr.Zero)
					SYMBOLOGY_INFOMAIL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_INFOMAIL", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// This read repeats on every access. Only the ID lookup above is done once.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_INFOMAIL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_INT_2OF5']"
		[Register ("SYMBOLOGY_INT_2OF5")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyInt2of5 {
			// Java field SYMBOLOGY_INT_2OF5, mapped to SymbologyInt2of5.
			get {
				if (SYMBOLOGY_INT_2OF5_jfieldId == IntPtr.Zero)
					SYMBOLOGY_INT_2OF5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_INT_2OF5", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_INT_2OF5_jfieldId);
				// The wrapped value goes back to the caller. Ownership of the JNI local reference
				// ends with GetObject.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_ISBT128']"
		[Register ("SYMBOLOGY_ISBT128")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyIsbt128 {
			// Java field SYMBOLOGY_ISBT128, which has no underscore before the digits, unlike
			// SYMBOLOGY_GS1_128.
			get {
				if (SYMBOLOGY_ISBT128_jfieldId == IntPtr.Zero)
					SYMBOLOGY_ISBT128_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_ISBT128", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the current object reference for SYMBOLOGY_ISBT128.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_ISBT128_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_JAPAN_POST']"
		[Register ("SYMBOLOGY_JAPAN_POST")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyJapanPost {
			// Java field SYMBOLOGY_JAPAN_POST, with cache SYMBOLOGY_JAPAN_POST_jfieldId.
			get {
				if (SYMBOLOGY_JAPAN_POST_jfieldId == IntPtr.Zero)
					SYMBOLOGY_JAPAN_POST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_JAPAN_POST", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// A single JNI read per call after the first.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_JAPAN_POST_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_KOREA_POST']"
		[Register ("SYMBOLOGY_KOREA_POST")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyKoreaPost {
			// Java field SYMBOLOGY_KOREA_POST, with the same pattern and an independent cache.
			get {
				if (SYMBOLOGY_KOREA_POST_jfieldId == IntPtr.Zero)
					SYMBOLOGY_KOREA_POST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_KOREA_POST", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_KOREA_POST_jfieldId);
				// This wraps and returns the object, transferring the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_MATRIX_2OF5']"
		[Register ("SYMBOLOGY_MATRIX_2OF5")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyMatrix2of5 {
			// Java field SYMBOLOGY_MATRIX_2OF5, mapped to SymbologyMatrix2of5.
			get {
				if (SYMBOLOGY_MATRIX_2OF5_jfieldId == IntPtr.Zero)
					SYMBOLOGY_MATRIX_2OF5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_MATRIX_2OF5", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads through SYMBOLOGY_MATRIX_2OF5_jfieldId once it is set.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_MATRIX_2OF5_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_MAXICODE']"
		[Register ("SYMBOLOGY_MAXICODE")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyMaxicode {
			// Java field SYMBOLOGY_MAXICODE, which is one word in the Java name.
			get {
				if (SYMBOLOGY_MAXICODE_jfieldId == IntPtr.Zero)
					SYMBOLOGY_MAXICODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_MAXICODE", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the value currently held by SYMBOLOGY_MAXICODE.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_MAXICODE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_MESA']"
		[Register ("SYMBOLOGY_MESA")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyMesa {
			// Java field SYMBOLOGY_MESA, with cache SYMBOLOGY_MESA_jfieldId.
			get {
				if (SYMBOLOGY_MESA_jfieldId == IntPtr.Zero)
					SYMBOLOGY_MESA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_MESA", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_MESA_jfieldId);
				// The result has ISymbology type, and the local reference is owned by GetObject
				// from here on.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_MICROPDF']"
		[Register ("SYMBOLOGY_MICROPDF")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyMicropdf {
			// Java field SYMBOLOGY_MICROPDF, separate from SYMBOLOGY_PDF417 and with its own ID.
			get {
				if (SYMBOLOGY_MICROPDF_jfieldId == IntPtr.Zero)
					SYMBOLOGY_MICROPDF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_MICROPDF", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the current object for SYMBOLOGY_MICROPDF.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_MICROPDF_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_MSI']"
		[Register ("SYMBOLOGY_MSI")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyMsi {
			// Java field SYMBOLOGY_MSI, cached in SYMBOLOGY_MSI_jfieldId.
			get {
				if (SYMBOLOGY_MSI_jfieldId == IntPtr.Zero)
					SYMBOLOGY_MSI_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_MSI", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// One JNI read once the ID exists.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_MSI_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_NEC_2OF5']"
		[Register ("SYMBOLOGY_NEC_2OF5")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyNec2of5 {
			// Java field SYMBOLOGY_NEC_2OF5, mapped to SymbologyNec2of5.
			get {
				if (SYMBOLOGY_NEC_2OF5_jfieldId == IntPtr.Zero)
					SYMBOLOGY_NEC_2OF5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_NEC_2OF5", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads through the cached SYMBOLOGY_NEC_2OF5_jfieldId.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_NEC_2OF5_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_OCR']"
		[Register ("SYMBOLOGY_OCR")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyOcr {
			// Java field SYMBOLOGY_OCR, with the same lazy pattern.
			get {
				if (SYMBOLOGY_OCR_jfieldId == IntPtr.Zero)
					SYMBOLOGY_OCR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_OCR", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the field each time. Nothing on the C# side retains the object between
				// calls.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_OCR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_PDF417']"
		[Register ("SYMBOLOGY_PDF417")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyPdf417 {
			// Java field SYMBOLOGY_PDF417, cached in SYMBOLOGY_PDF417_jfieldId.
			get {
				if (SYMBOLOGY_PDF417_jfieldId == IntPtr.Zero)
					SYMBOLOGY_PDF417_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_PDF417", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_PDF417_jfieldId);
				// Wraps the local reference taken from SYMBOLOGY_PDF417 and gives up ownership of
				// it.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_PLESSEY']"
		[Register ("SYMBOLOGY_PLESSEY")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyPlessey {
			// Java field SYMBOLOGY_PLESSEY, with an independent ID cache.
			get {
				if (SYMBOLOGY_PLESSEY_jfieldId == IntPtr.Zero)
					SYMBOLOGY_PLESSEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_PLESSEY", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the current value of SYMBOLOGY_PLESSEY.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_PLESSEY_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_POSICODE']"
		[Register ("SYMBOLOGY_POSICODE")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyPosicode {
			// Java field SYMBOLOGY_POSICODE, cached in SYMBOLOGY_POSICODE_jfieldId.
			get {
				if (SYMBOLOGY_POSICODE_jfieldId == IntPtr.Zero)
					SYMBOLOGY_POSICODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_POSICODE", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// A single JNI read after the first call.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_POSICODE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_QR']"
		[Register ("SYMBOLOGY_QR")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyQr {
			// Java field SYMBOLOGY_QR, which has the shortest name in the set but follows the same
			// pattern.
			get {
				if (SYMBOLOGY_QR_jfieldId == IntPtr.Zero)
					SYMBOLOGY_QR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_QR", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the object currently held in SYMBOLOGY_QR.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_QR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_STRAIGHT_2OF5']"
		[Register ("SYMBOLOGY_STRAIGHT_2OF5")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyStraight2of5 {
			// Java field SYMBOLOGY_STRAIGHT_2OF5, mapped to SymbologyStraight2of5.
			get {
				if (SYMBOLOGY_STRAIGHT_2OF5_jfieldId == IntPtr.Zero)
					SYMBOLOGY_STRAIGHT_2OF5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_STRAIGHT_2OF5", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads through SYMBOLOGY_STRAIGHT_2OF5_jfieldId.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_STRAIGHT_2OF5_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_SWEDEN_POST']"
		[Register ("SYMBOLOGY_SWEDEN_POST")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologySwedenPost {
			// Java field SYMBOLOGY_SWEDEN_POST, with cache SYMBOLOGY_SWEDEN_POST_jfieldId.
			get {
				if (SYMBOLOGY_SWEDEN_POST_jfieldId == IntPtr.Zero)
					SYMBOLOGY_SWEDEN_POST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_SWEDEN_POST", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_SWEDEN_POST_jfieldId);
				// Returns the wrapped value, with ownership of the local reference moved into
				// GetObject.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_TELEPEN']"
		[Register ("SYMBOLOGY_TELEPEN")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyTelepen {
			// Java field SYMBOLOGY_TELEPEN, with the same lazy-ID pattern.
			get {
				if (SYMBOLOGY_TELEPEN_jfieldId == IntPtr.Zero)
					SYMBOLOGY_TELEPEN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_TELEPEN", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the field's current value through class_ref.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_TELEPEN_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_TLC39']"
		[Register ("SYMBOLOGY_TLC39")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyTlc39 {
			// Java field SYMBOLOGY_TLC39, which is separate from SYMBOLOGY_CODE39 despite the
			// shared digits.
			get {
				if (SYMBOLOGY_TLC39_jfieldId == IntPtr.Zero)
					SYMBOLOGY_TLC39_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_TLC39", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the current object for SYMBOLOGY_TLC39.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_TLC39_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_TRIOPTIC']"
		[Register ("SYMBOLOGY_TRIOPTIC")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyTrioptic {
			// Java field SYMBOLOGY_TRIOPTIC, cached in SYMBOLOGY_TRIOPTIC_jfieldId.
			get {
				if (SYMBOLOGY_TRIOPTIC_jfieldId == IntPtr.Zero)
					SYMBOLOGY_TRIOPTIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_TRIOPTIC", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// One JNI read per call once the ID is cached.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_TRIOPTIC_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_UK_POST']"
		[Register ("SYMBOLOGY_UK_POST")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyUkPost {
			// Java field SYMBOLOGY_UK_POST, with an independent cache.
			get {
				if (SYMBOLOGY_UK_POST_jfieldId == IntPtr.Zero)
					SYMBOLOGY_UK_POST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_UK_POST", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the value held by SYMBOLOGY_UK_POST.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_UK_POST_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_UNKNOWN']"
		[Register ("SYMBOLOGY_UNKNOWN")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyUnknown {
			// SymbologyUnknown reads SYMBOLOGY_UNKNOWN like any other entry. It gets no special
			// handling here, and it is not used as a fallback by the other getters.
			get {
				if (SYMBOLOGY_UNKNOWN_jfieldId == IntPtr.Zero)
					SYMBOLOGY_UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_UNKNOWN", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// If the Java field holds a real object, this read yields a nonzero local
				// reference. No branch in this getter treats the unknown entry differently.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_UNKNOWN_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_UPCA']"
		[Register ("SYMBOLOGY_UPCA")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyUpca {
			// Java field SYMBOLOGY_UPCA, cached in SYMBOLOGY_UPCA_jfieldId.
			get {
				if (SYMBOLOGY_UPCA_jfieldId == IntPtr.Zero)
					SYMBOLOGY_UPCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_UPCA", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the current object for SYMBOLOGY_UPCA.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_UPCA_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_UPCE']"
		[Register ("SYMBOLOGY_UPCE")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyUpce {
			// SymbologyUpce reads SYMBOLOGY_UPCE, and SymbologyUpce0 reads the distinct
			// SYMBOLOGY_UPCE0. The trailing digit makes them two separate fields with two caches.
			get {
				if (SYMBOLOGY_UPCE_jfieldId == IntPtr.Zero)
					SYMBOLOGY_UPCE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_UPCE", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads through SYMBOLOGY_UPCE_jfieldId, which is never shared with
				// SYMBOLOGY_UPCE0_jfieldId.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_UPCE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_UPCE0']"
		[Register ("SYMBOLOGY_UPCE0")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyUpce0 {
			// Java field SYMBOLOGY_UPCE0. The trailing zero is part of the Java name and has to
			// stay in the literal.
			get {
				if (SYMBOLOGY_UPCE0_jfieldId == IntPtr.Zero)
					SYMBOLOGY_UPCE0_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_UPCE0", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the current object for SYMBOLOGY_UPCE0.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_UPCE0_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_USPS_INTELLIGENT_MAIL']"
		[Register ("SYMBOLOGY_USPS_INTELLIGENT_MAIL")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyUspsIntelligentMail {
			// Java field SYMBOLOGY_USPS_INTELLIGENT_MAIL. It has the longest name here, and its
			// cache is SYMBOLOGY_USPS_INTELLIGENT_MAIL_jfieldId.
			get {
				if (SYMBOLOGY_USPS_INTELLIGENT_MAIL_jfieldId == IntPtr.Zero)
					SYMBOLOGY_USPS_INTELLIGENT_MAIL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_USPS_INTELLIGENT_MAIL", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// A single JNI read after the first call.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_USPS_INTELLIGENT_MAIL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_USPS_PLANET']"
		[Register ("SYMBOLOGY_USPS_PLANET")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyUspsPlanet {
			// Java field SYMBOLOGY_USPS_PLANET, with an independent cache.
			get {
				if (SYMBOLOGY_USPS_PLANET_jfieldId == IntPtr.Zero)
					SYMBOLOGY_USPS_PLANET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_USPS_PLANET", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				// Reads the value currently stored in SYMBOLOGY_USPS_PLANET.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_USPS_PLANET_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.calmeza.calbelor.scanning.api']/class[@name='Constants.Symbologies']/field[@name='SYMBOLOGY_USPS_POSTNET']"
		[Register ("SYMBOLOGY_USPS_POSTNET")]
		public static global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology SymbologyUspsPostnet {
			// Java field SYMBOLOGY_USPS_POSTNET. It is the last getter in the class and follows
			// the same pattern as the first.
			get {
				if (SYMBOLOGY_USPS_POSTNET_jfieldId == IntPtr.Zero)
					SYMBOLOGY_USPS_POSTNET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SYMBOLOGY_USPS_POSTNET", "Lcom/calmeza/calbelor/scanning/api/Symbology;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SYMBOLOGY_USPS_POSTNET_jfieldId);
				// Wraps and returns the object, passing ownership of the local reference to
				// GetObject, exactly as SymbologyAuPost does.
				return global::Java.Lang.Object.GetObject<global::Com.Calmeza.Calbelor.Scanning.Api.ISymbology> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Being internal, the constructor stops code outside this assembly from deriving from the
		/// class. Combined with abstract, this leaves ConstantsSymbologies as a holder of static
		/// properties only.
		/// </summary>
		internal ConstantsSymbologies ()
		{
		}

		/// <summary>
		/// Static initializers run before any static member is first used, so every getter can rely
		/// on class_ref being set. If FindClass throws, the type fails to initialize and every
		/// later access to the class fails with a TypeInitializationException. The JNI name uses a
		/// dollar sign because Symbologies is nested inside Constants on the Java side. Nothing in
		/// this class releases the reference.
		/// </summary>
		static IntPtr class_ref = JNIEnv.FindClass ("com/calmeza/calbelor/scanning/api/Constants$Symbologies");
		/// <summary>
		/// Each of these IntPtr fields caches one Java static field ID, and zero means not yet
		/// looked up. They start at zero because they have no initializer, and only the matching
		/// getter writes each one.
		/// </summary>
		static IntPtr SYMBOLOGY_AU_POST_jfieldId;
		static IntPtr SYMBOLOGY_AZTEC_jfieldId;
		static IntPtr SYMBOLOGY_CAN_POST_jfieldId;
		static IntPtr SYMBOLOGY_CHINA_POST_jfieldId;
		static IntPtr SYMBOLOGY_CODABAR_jfieldId;
		static IntPtr SYMBOLOGY_CODABLOCK_jfieldId;
		static IntPtr SYMBOLOGY_CODABLOCK_A_jfieldId;
		static IntPtr SYMBOLOGY_CODABLOCK_F_jfieldId;
		static IntPtr SYMBOLOGY_CODE11_jfieldId;
		static IntPtr SYMBOLOGY_CODE128_jfieldId;
		static IntPtr SYMBOLOGY_CODE16K_jfieldId;
		static IntPtr SYMBOLOGY_CODE32_jfieldId;
		static IntPtr SYMBOLOGY_CODE39_jfieldId;
		static IntPtr SYMBOLOGY_CODE49_jfieldId;
		static IntPtr SYMBOLOGY_CODE93_jfieldId;
		/// <summary>
		/// Each cache is written only by the getter whose Java name it mirrors. For example,
		/// SYMBOLOGY_COMPOSITE_jfieldId is written only by SymbologyComposite.
		/// </summary>
		static IntPtr SYMBOLOGY_COMPOSITE_jfieldId;
		static IntPtr SYMBOLOGY_COUPONCODE_jfieldId;
		static IntPtr SYMBOLOGY_DATABAR_jfieldId;
		static IntPtr SYMBOLOGY_DATABAR_EXP_jfieldId;
		static IntPtr SYMBOLOGY_DATABAR_LTD_jfieldId;
		static IntPtr SYMBOLOGY_DATABAR_OMNI_jfieldId;
		static IntPtr SYMBOLOGY_DATAMATRIX_jfieldId;
		static IntPtr SYMBOLOGY_DUTCH_POST_jfieldId;
		static IntPtr SYMBOLOGY_EAN13_jfieldId;
		static IntPtr SYMBOLOGY_EAN8_jfieldId;
		static IntPtr SYMBOLOGY_GRIDMATRIX_jfieldId;
		static IntPtr SYMBOLOGY_GS1_128_jfieldId;
		static IntPtr SYMBOLOGY_GS1_COMPOSITE_AB_jfieldId;
		static IntPtr SYMBOLOGY_GS1_COMPOSITE_C_jfieldId;
		static IntPtr SYMBOLOGY_HAN_XIN_jfieldId;
		/// <summary>
		/// The five 2OF5 caches (IATA, INT, MATRIX, NEC, STRAIGHT) are independent. Filling one
		/// leaves the others at zero until their own getters run.
		/// </summary>
		static IntPtr SYMBOLOGY_IATA_2OF5_jfieldId;
		static IntPtr SYMBOLOGY_IDTAG_jfieldId;
		static IntPtr SYMBOLOGY_INFOMAIL_jfieldId;
		static IntPtr SYMBOLOGY_INT_2OF5_jfieldId;
		static IntPtr SYMBOLOGY_ISBT128_jfieldId;
		static IntPtr SYMBOLOGY_JAPAN_POST_jfieldId;
		static IntPtr SYMBOLOGY_KOREA_POST_jfieldId;
		static IntPtr SYMBOLOGY_MATRIX_2OF5_jfieldId;
		static IntPtr SYMBOLOGY_MAXICODE_jfieldId;
		static IntPtr SYMBOLOGY_MESA_jfieldId;
		static IntPtr SYMBOLOGY_MICROPDF_jfieldId;
		static IntPtr SYMBOLOGY_MSI_jfieldId;
		static IntPtr SYMBOLOGY_NEC_2OF5_jfieldId;
		static IntPtr SYMBOLOGY_OCR_jfieldId;
		static IntPtr SYMBOLOGY_PDF417_jfieldId;
		/// <summary>
		/// Adding a constant means adding a field like these, a getter that checks and fills it,
		/// and a Register attribute whose name matches the string passed to GetStaticFieldID.
		/// </summary>
		static IntPtr SYMBOLOGY_PLESSEY_jfieldId;
		static IntPtr SYMBOLOGY_POSICODE_jfieldId;
		static IntPtr SYMBOLOGY_QR_jfieldId;
		static IntPtr SYMBOLOGY_STRAIGHT_2OF5_jfieldId;
		static IntPtr SYMBOLOGY_SWEDEN_POST_jfieldId;
		static IntPtr SYMBOLOGY_TELEPEN_jfieldId;
		static IntPtr SYMBOLOGY_TLC39_jfieldId;
		static IntPtr SYMBOLOGY_TRIOPTIC_jfieldId;
		static IntPtr SYMBOLOGY_UK_POST_jfieldId;
		static IntPtr SYMBOLOGY_UNKNOWN_jfieldId;
		static IntPtr SYMBOLOGY_UPCA_jfieldId;
		static IntPtr SYMBOLOGY_UPCE_jfieldId;
		static IntPtr SYMBOLOGY_UPCE0_jfieldId;
		static IntPtr SYMBOLOGY_USPS_INTELLIGENT_MAIL_jfieldId;
		static IntPtr SYMBOLOGY_USPS_PLANET_jfieldId;
		/// <summary>
		/// This is the last cache, used only by SymbologyUspsPostnet. Like the others, it is never
		/// reset to zero once set.
		/// </summary>
		static IntPtr SYMBOLOGY_USPS_POSTNET_jfieldId;
	}
}
