/*
 * Binds the Java interface HttpResponseCallback to C#. The interface's Register attributes give
 * each method's Java name, its JNI signature and a connector. The connector names a static
 * Get…Handler on the invoker, which the runtime calls to get a delegate for calls from Java to C#;
 * that delegate runs n_…, which finds the managed implementation and calls it. The invoker also
 * handles the other direction: it wraps a Java object that has no C# peer, and each C# call goes
 * to Java through a cached method ID and JNIEnv.CallVoidMethod. The class handle, method IDs and
 * delegates are static and are filled on first use.
 */
using System;
using Android.Runtime;

namespace Com.Braintreepayments.Api.Interfaces {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.braintreepayments.api.interfaces']/interface[@name='HttpResponseCallback']"
	[Register ("com/braintreepayments/api/interfaces/HttpResponseCallback", "", "Com.Braintreepayments.Api.Interfaces.IHttpResponseCallbackInvoker")]
	public partial interface IHttpResponseCallback : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api.interfaces']/interface[@name='HttpResponseCallback']/method[@name='failure' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
		[Register ("failure", "(Ljava/lang/Exception;)V", "GetFailure_Ljava_lang_Exception_Handler:Com.Braintreepayments.Api.Interfaces.IHttpResponseCallbackInvoker, Naxam.BrainTree.Core")]
		void Failure (global::Java.Lang.Exception exception);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api.interfaces']/interface[@name='HttpResponseCallback']/method[@name='success' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("success", "(Ljava/lang/String;)V", "GetSuccess_Ljava_lang_String_Handler:Com.Braintreepayments.Api.Interfaces.IHttpResponseCallbackInvoker, Naxam.BrainTree.Core")]
		void Success (string responseBody);

	}

	/// <summary>
	/// DoNotGenerateAcw keeps a Java wrapper class from being made for the invoker, since it only
	/// wraps Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/braintreepayments/api/interfaces/HttpResponseCallback", DoNotGenerateAcw=true)]
	internal class IHttpResponseCallbackInvoker : global::Java.Lang.Object, IHttpResponseCallback {

		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass fills java_class_handle by ref on the first call and returns the cached handle
		/// after that.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/braintreepayments/api/interfaces/HttpResponseCallback", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IHttpResponseCallbackInvoker); }
		}

		/// <summary>
		/// Used when a Java-side callback object reaches C# with no managed peer; transfer says
		/// whether the local reference of the handle passes to the new wrapper.
		/// </summary>
		public IHttpResponseCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		static Delegate cb_failure_Ljava_lang_Exception_;
#pragma warning disable 0169
		static Delegate GetFailure_Ljava_lang_Exception_Handler ()
		{
			// The delegate is made once and reused for every later registration.
			if (cb_failure_Ljava_lang_Exception_ == null)
				cb_failure_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Failure_Ljava_lang_Exception_);
			return cb_failure_Ljava_lang_Exception_;
		}

		static void n_Failure_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_exception)
		{
			// DoNotTransfer leaves both handles owned by the JNI caller, so the wrapper never
			// frees them.
			global::Com.Braintreepayments.Api.Interfaces.IHttpResponseCallback __this = global::Java.Lang.Object.GetObject<global::Com.Braintreepayments.Api.Interfaces.IHttpResponseCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Exception exception = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_exception, JniHandleOwnership.DoNotTransfer);
			__this.Failure (exception);
		}
#pragma warning restore 0169

		static IntPtr id_failure_Ljava_lang_Exception_;
		public unsafe void Failure (global::Java.Lang.Exception exception)
		{
			// The method ID is looked up against the interface's class on the first call and then
			// cached; IntPtr.Zero means it has not been looked up yet.
			if (id_failure_Ljava_lang_Exception_ == IntPtr.Zero)
				id_failure_Ljava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "failure", "(Ljava/lang/Exception;)V");
			// There is one argument, so a one-slot JValue array on the stack is enough; it lives
			// only for the duration of this call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (exception);
			JNIEnv.CallVoidMethod  (Handle, id_failure_Ljava_lang_Exception_, __args);
		}

		static Delegate cb_success_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSuccess_Ljava_lang_String_Handler ()
		{
			if (cb_success_Ljava_lang_String_ == null)
				cb_success_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Success_Ljava_lang_String_);
			return cb_success_Ljava_lang_String_;
		}

		static void n_Success_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_responseBody)
		{
			global::Com.Braintreepayments.Api.Interfaces.IHttpResponseCallback __this = global::Java.Lang.Object.GetObject<global::Com.Braintreepayments.Api.Interfaces.IHttpResponseCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a .NET string without freeing the caller's handle.
			string responseBody = JNIEnv.GetString (native_responseBody, JniHandleOwnership.DoNotTransfer);
			__this.Success (responseBody);
		}
#pragma warning restore 0169

		static IntPtr id_success_Ljava_lang_String_;
		public unsafe void Success (string responseBody)
		{
			if (id_success_Ljava_lang_String_ == IntPtr.Zero)
				id_success_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "success", "(Ljava/lang/String;)V");
			// NewString makes a local reference that this method owns; the finally block deletes
			// it even when the Java call throws, so repeated calls do not build up references.
			IntPtr native_responseBody = JNIEnv.NewString (responseBody);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_responseBody);
				JNIEnv.CallVoidMethod  (Handle, id_success_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_responseBody);
			}
		}

	}
}
