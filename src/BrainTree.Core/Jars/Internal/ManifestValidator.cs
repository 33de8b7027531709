/*
 * Exposes the Java class com/braintreepayments/api/internal/ManifestValidator to .NET code through
 * JNI. Each public static method resolves its Java static method ID on first use and caches it in
 * a static field. It then packs its arguments into a stack-allocated JValue array and forwards the
 * call to Java, which does the actual work. The class reference is resolved lazily through
 * class_ref and shared by every call. Results come back either as a wrapped ActivityInfo or as a
 * raw boolean.
 */
using Android.Runtime;
using System;

namespace Com.Braintreepayments.Api.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.braintreepayments.api.internal']/class[@name='ManifestValidator']"
	[global::Android.Runtime.Register("com/braintreepayments/api/internal/ManifestValidator", DoNotGenerateAcw = true)]
	public class ManifestValidator : global::Java.Lang.Object {
			/// <summary>
			/// Cached JNI class reference; FindClass fills it on first use through the ref
			/// argument, so later lookups reuse it instead of searching again.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/braintreepayments/api/internal/ManifestValidator", ref java_class_handle);
				}
			}

			/// <summary>
			/// Together with ThresholdType, tells the Java.Lang.Object base which Java class and
			/// which .NET type this wrapper binds.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ManifestValidator); }
			}

			/// <summary>
			/// Wraps an existing Java object handle; transfer decides whether this wrapper takes
			/// ownership of the reference it is given.
			/// </summary>
			protected ManifestValidator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.braintreepayments.api.internal']/class[@name='ManifestValidator']/constructor[@name='ManifestValidator' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public ManifestValidator () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero handle means this instance is already bound to a Java object, so no
				// new Java object is created.
				if (Handle != IntPtr.Zero)
					return;

				// A .NET subclass needs a Java instance of its own peer type, so creation goes by
				// the runtime type and the "()V" signature rather than this class's cached
				// constructor ID.
				if (GetType () != typeof (ManifestValidator)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// The constructor ID is looked up once and cached; the local reference from
				// StartCreateInstance is passed to SetHandle with TransferLocalRef, so the wrapper
				// owns it.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

			static IntPtr id_getActivityInfo_Landroid_content_Context_Ljava_lang_Class_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api.internal']/class[@name='ManifestValidator']/method[@name='getActivityInfo' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.Class']]"
			[Register ("getActivityInfo", "(Landroid/content/Context;Ljava/lang/Class;)Landroid/content/pm/ActivityInfo;", "")]
			public static unsafe global::Android.Content.PM.ActivityInfo GetActivityInfo (global::Android.Content.Context context, global::Java.Lang.Class klass)
			{
				// A zero ID means the Java method has not been resolved yet; after the first call
				// the cached ID is reused.
				if (id_getActivityInfo_Landroid_content_Context_Ljava_lang_Class_ == IntPtr.Zero)
					id_getActivityInfo_Landroid_content_Context_Ljava_lang_Class_ = JNIEnv.GetStaticMethodID (class_ref, "getActivityInfo", "(Landroid/content/Context;Ljava/lang/Class;)Landroid/content/pm/ActivityInfo;");
				// The JValue array lives on the stack and is valid only for this call, which is
				// why the method is marked unsafe.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (context);
				__args [1] = new JValue (klass);
				// GetObject with TransferLocalRef takes over the returned local reference and
				// wraps it as an ActivityInfo; a Java null comes back as null.
				global::Android.Content.PM.ActivityInfo __ret = global::Java.Lang.Object.GetObject<global::Android.Content.PM.ActivityInfo> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getActivityInfo_Landroid_content_Context_Ljava_lang_Class_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			}

			static IntPtr id_isActivityDeclaredInAndroidManifest_Landroid_content_Context_Ljava_lang_Class_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api.internal']/class[@name='ManifestValidator']/method[@name='isActivityDeclaredInAndroidManifest' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.Class']]"
			[Register ("isActivityDeclaredInAndroidManifest", "(Landroid/content/Context;Ljava/lang/Class;)Z", "")]
			public static unsafe bool IsActivityDeclaredInAndroidManifest (global::Android.Content.Context context, global::Java.Lang.Class klass)
			{
				if (id_isActivityDeclaredInAndroidManifest_Landroid_content_Context_Ljava_lang_Class_ == IntPtr.Zero)
					id_isActivityDeclaredInAndroidManifest_Landroid_content_Context_Ljava_lang_Class_ = JNIEnv.GetStaticMethodID (class_ref, "isActivityDeclaredInAndroidManifest", "(Landroid/content/Context;Ljava/lang/Class;)Z");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (context);
				__args [1] = new JValue (klass);
				// The Java boolean is returned as is, so there is no returned reference to
				// release.
				bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isActivityDeclaredInAndroidManifest_Landroid_content_Context_Ljava_lang_Class_, __args);
				return __ret;
			}

			static IntPtr id_isUrlSchemeDeclaredInAndroidManifest_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Class_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api.internal']/class[@name='ManifestValidator']/method[@name='isUrlSchemeDeclaredInAndroidManifest' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Class']]"
			[Register ("isUrlSchemeDeclaredInAndroidManifest", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/Class;)Z", "")]
			public static unsafe bool IsUrlSchemeDeclaredInAndroidManifest (global::Android.Content.Context context, string urlScheme, global::Java.Lang.Class klass)
			{
				if (id_isUrlSchemeDeclaredInAndroidManifest_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Class_ == IntPtr.Zero)
					id_isUrlSchemeDeclaredInAndroidManifest_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Class_ = JNIEnv.GetStaticMethodID (class_ref, "isUrlSchemeDeclaredInAndroidManifest", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/Class;)Z");
				// The .NET string is copied into a new Java string whose local reference must be
				// freed after the call.
				IntPtr native_urlScheme = JNIEnv.NewString (urlScheme);
				try {
					JValue* __args = stackalloc JValue [3];
					__args [0] = new JValue (context);
					__args [1] = new JValue (native_urlScheme);
					__args [2] = new JValue (klass);
					bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isUrlSchemeDeclaredInAndroidManifest_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Class_, __args);
					return __ret;
				} finally {
					// Runs whether the Java call returns or throws, so repeated calls do not pile
					// up local references in the JNI table.
					JNIEnv.DeleteLocalRef (native_urlScheme);
				}
			}

		}
}
