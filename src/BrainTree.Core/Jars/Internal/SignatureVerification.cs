/*
 * Binds the Java class com/braintreepayments/api/internal/SignatureVerification for .NET callers
 * over JNI. The static SEnableSignatureVerification property reads and writes a Java static
 * boolean field directly, so Java code sees each change at once. IsSignatureValid forwards a
 * context, three strings and an int to a Java static method and returns its boolean. Field and
 * method IDs, like the class reference, are resolved on first use and cached in static fields.
 */
using Android.Runtime;
using System;

namespace Com.Braintreepayments.Api.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.braintreepayments.api.internal']/class[@name='SignatureVerification']"
	[global::Android.Runtime.Register("com/braintreepayments/api/internal/SignatureVerification", DoNotGenerateAcw = true)]
	public class SignatureVerification : global::Java.Lang.Object {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.braintreepayments.api.internal']/class[@name='SignatureVerification']/field[@name='sEnableSignatureVerification']"
			[Register ("sEnableSignatureVerification")]
			public static bool SEnableSignatureVerification {
				// No .NET copy of the flag is kept; every read goes to the Java field, so values
				// set from the Java side are visible here too.
				get {
					if (sEnableSignatureVerification_jfieldId == IntPtr.Zero)
						sEnableSignatureVerification_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "sEnableSignatureVerification", "Z");
					return JNIEnv.GetStaticBooleanField (class_ref, sEnableSignatureVerification_jfieldId);
				}
				// Writes through to the Java static field, changing the value for every reader of
				// that field in the process.
				set {
					if (sEnableSignatureVerification_jfieldId == IntPtr.Zero)
						sEnableSignatureVerification_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "sEnableSignatureVerification", "Z");
					JNIEnv.SetStaticField (class_ref, sEnableSignatureVerification_jfieldId, value);
				}
			}
			/// <summary>
			/// JNI field ID shared by the getter and the setter; zero means it has not been looked
			/// up yet.
			/// </summary>
			static IntPtr sEnableSignatureVerification_jfieldId;

			/// <summary>
			/// Cached class reference, filled by FindClass on first use and reused by every field
			/// and method lookup in this class.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/braintreepayments/api/internal/SignatureVerification", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SignatureVerification); }
			}

			/// <summary>
			/// Wraps an existing Java object handle, with transfer deciding ownership of that
			/// reference.
			/// </summary>
			protected SignatureVerification (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.braintreepayments.api.internal']/class[@name='SignatureVerification']/constructor[@name='SignatureVerification' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public SignatureVerification () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// An already-bound instance keeps its existing Java object instead of creating
				// another.
				if (Handle != IntPtr.Zero)
					return;

				// Subclasses are created through their own runtime type, so the cached constructor
				// ID of this class is not used for them.
				if (GetType () != typeof (SignatureVerification)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

			static IntPtr id_isSignatureValid_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api.internal']/class[@name='SignatureVerification']/method[@name='isSignatureValid' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='int']]"
			[Register ("isSignatureValid", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)Z", "")]
			public static unsafe bool IsSignatureValid (global::Android.Content.Context context, string packageName, string certificateSubject, string certificateIssuer, int publicKeyHashCode)
			{
				// Resolves the five-argument Java method once and caches its ID for later calls.
				if (id_isSignatureValid_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I == IntPtr.Zero)
					id_isSignatureValid_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I = JNIEnv.GetStaticMethodID (class_ref, "isSignatureValid", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)Z");
				// Each string becomes a separate Java local reference, and the finally block below
				// deletes all three.
				IntPtr native_packageName = JNIEnv.NewString (packageName);
				IntPtr native_certificateSubject = JNIEnv.NewString (certificateSubject);
				IntPtr native_certificateIssuer = JNIEnv.NewString (certificateIssuer);
				try {
					JValue* __args = stackalloc JValue [5];
					__args [0] = new JValue (context);
					__args [1] = new JValue (native_packageName);
					__args [2] = new JValue (native_certificateSubject);
					__args [3] = new JValue (native_certificateIssuer);
					// publicKeyHashCode goes across as a plain Java int, so it needs no conversion
					// and no reference cleanup.
					__args [4] = new JValue (publicKeyHashCode);
					bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isSignatureValid_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I, __args);
					return __ret;
				} finally {
					// Deleting the references in finally releases them even when the Java method
					// throws.
					JNIEnv.DeleteLocalRef (native_packageName);
					JNIEnv.DeleteLocalRef (native_certificateSubject);
					JNIEnv.DeleteLocalRef (native_certificateIssuer);
				}
			}

		}
}
