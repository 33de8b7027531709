/*
 * Exposes a Java HTTP client object to .NET through JNI. Each managed member forwards to the Java
 * field or method of the same name on the wrapped object, and Java can also call back into managed
 * overrides. Outgoing calls do four things: turn .NET arguments into JNI local references, pick
 * virtual or nonvirtual dispatch by comparing the runtime type with ThresholdType, convert the
 * Java result back, and free the temporary references in finally blocks. Incoming calls arrive at
 * the static n_ methods, which the runtime finds through the handler names in each Register
 * attribute and whose delegates are cached in the cb_ fields. Field and method IDs are looked up
 * lazily against class_ref and kept in static fields shared by all instances.
 */
using System;
using Android.Runtime;

namespace Com.Braintreepayments.Api.Internal {
	/// <summary>
	/// Binds this managed type to the Java class at the given path. DoNotGenerateAcw means no
	/// Android callable wrapper is produced for this exact type. The Java class is generic over a T
	/// bounded by itself, and T erases to HttpClient. That is why the Java setter signatures below
	/// declare HttpClient as their return type, while the managed methods expose that result as
	/// Java.Lang.Object.
	/// </summary>
	[global::Android.Runtime.Register ("com/braintreepayments/api/internal/HttpClient", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.braintreepayments.api.internal.HttpClient"})]
	public class HttpClient : global::Java.Lang.Object {

		// JNI field ID of the Java mBaseUrl field. It stays zero until the first get or set of
		// MBaseUrl looks it up, and is then reused by every instance, since IDs belong to the
		// class, not the object.
		static IntPtr mBaseUrl_jfieldId;

		[global::Android.Runtime.Register ("mBaseUrl")]
		protected unsafe string MBaseUrl {
			get {
				if (mBaseUrl_jfieldId == IntPtr.Zero)
					mBaseUrl_jfieldId = JNIEnv.GetFieldID (class_ref, "mBaseUrl", "Ljava/lang/String;");
				// GetObjectField yields a new local reference. TransferLocalRef hands that
				// reference to GetString, which reads the characters and then releases it, so
				// repeated reads do not pile up references.
				IntPtr __ret  = JNIEnv.GetObjectField (Handle, mBaseUrl_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mBaseUrl_jfieldId == IntPtr.Zero)
					mBaseUrl_jfieldId = JNIEnv.GetFieldID (class_ref, "mBaseUrl", "Ljava/lang/String;");
				// NewString creates a Java string and a local reference to it. After SetField the
				// Java field holds its own reference, so this local one is deleted in finally,
				// even when SetField throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, mBaseUrl_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Cached JNI field ID for mThreadPool, resolved on first use in the same way as the base
		// URL field ID.
		static IntPtr mThreadPool_jfieldId;

		[global::Android.Runtime.Register ("mThreadPool")]
		protected unsafe global::Java.Util.Concurrent.IExecutorService MThreadPool {
			get {
				if (mThreadPool_jfieldId == IntPtr.Zero)
					mThreadPool_jfieldId = JNIEnv.GetFieldID (class_ref, "mThreadPool", "Ljava/util/concurrent/ExecutorService;");
				IntPtr __ret  = JNIEnv.GetObjectField (Handle, mThreadPool_jfieldId);
				// GetObject returns a managed wrapper for the Java executor and takes over the
				// local reference. The wrapper is requested as IExecutorService because the
				// field's JNI type is java.util.concurrent.ExecutorService.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutorService> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (mThreadPool_jfieldId == IntPtr.Zero)
					mThreadPool_jfieldId = JNIEnv.GetFieldID (class_ref, "mThreadPool", "Ljava/util/concurrent/ExecutorService;");
				// ToLocalJniHandle makes a fresh local reference to the value's Java peer. As in
				// the MBaseUrl setter, that reference is released after SetField stores it.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, mThreadPool_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Java class handle, filled in by the first read of class_ref and reused afterwards.
		internal static IntPtr java_class_handle;
		// FindClass receives java_class_handle by ref, so the first lookup is stored there and
		// later reads reuse it. Every field and method ID in this type is resolved against this
		// class.
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/braintreepayments/api/internal/HttpClient", ref java_class_handle);
			}
		}

		// ThresholdClass and ThresholdType name the Java class and managed type this binding sits
		// on. Each method compares GetType() against ThresholdType to decide between virtual and
		// nonvirtual Java calls.
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (HttpClient); }
		}

		// Wraps an existing Java object handle instead of creating one. transfer tells the base
		// class whether this wrapper takes ownership of the reference passed in.
		protected HttpClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Cached ID of the Java no-argument constructor, used only when the exact HttpClient type
		// is being constructed.
		static IntPtr id_ctor;
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public HttpClient ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the Java object was created first and the runtime
			// is now activating this managed peer for it. In that case no second Java object is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object must be an instance of the callable
				// wrapper class registered for that subclass, so that Java calls to overridden
				// methods reach the managed overrides. The class is therefore found from GetType()
				// with the "()V" signature rather than from class_ref.
				if (GetType () != typeof (HttpClient)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// StartCreateInstance allocates the Java object and FinishCreateInstance runs
					// its constructor. Doing it in two steps means this wrapper already owns the
					// handle while the Java constructor executes.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Exact-type path: builds an instance of the bound Java class itself, using the
				// constructor ID cached on first use.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		// Cached delegate for the Java-to-managed path of get(String, HttpResponseCallback), built
		// on first request by the handler method below.
		static Delegate cb_get_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_;
#pragma warning disable 0169
		static Delegate GetGet_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_Handler ()
		{
			// CreateDelegate wraps the n_ method so that exceptions thrown in managed code are
			// dealt with by the runtime rather than unwinding into Java. Keeping the delegate in a
			// static field means it is built once and stays reachable while Java may call it.
			if (cb_get_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_ == null)
				cb_get_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Get_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_);
			return cb_get_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_;
		}

		// Entry point when Java calls get on an object whose managed type overrides Get. It
		// rebuilds managed views of the target object and the arguments, then calls the virtual
		// Get, which resolves to the override.
		static void n_Get_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path, IntPtr native__callback)
		{
			// Every incoming handle uses DoNotTransfer because JNI owns the references Java passes
			// in, so the managed wrappers must not delete them.
			global::Com.Braintreepayments.Api.Internal.HttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Braintreepayments.Api.Internal.HttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
			global::Com.Braintreepayments.Api.Interfaces.IHttpResponseCallback _callback = global::Java.Lang.Object.GetObject<global::Com.Braintreepayments.Api.Interfaces.IHttpResponseCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.Get (path, _callback);
		}
#pragma warning restore 0169

		static IntPtr id_get_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_;
		// Calls Java get(path, callback). path becomes a temporary Java string, while callback is
		// passed by its existing Java handle.
		[global::Android.Runtime.Register ("get", "(Ljava/lang/String;Lcom/braintreepayments/api/interfaces/HttpResponseCallback;)V", "GetGet_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_Handler")]
		public virtual unsafe void Get (string path, global::Com.Braintreepayments.Api.Interfaces.IHttpResponseCallback callback)
		{
			if (id_get_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_ == IntPtr.Zero)
				id_get_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_ = JNIEnv.GetMethodID (class_ref, "get", "(Ljava/lang/String;Lcom/braintreepayments/api/interfaces/HttpResponseCallback;)V");
			IntPtr native_path = JNIEnv.NewString (path);
			try {
				// stackalloc places the JNI argument array on the stack, so nothing has to be
				// freed for it. The slot order must match the parameter order in the Java
				// signature.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_path);
				__args [1] = new JValue (callback);
				// The call is virtual when this object is exactly HttpClient. For a subclass, a
				// nonvirtual call on ThresholdClass runs the Java HttpClient.get directly. Without
				// that, an override that calls base.Get would go back through Java's virtual
				// dispatch, land in the override again and recurse. For example, with MyClient
				// overriding Get, GetType() is MyClient, which is not HttpClient, so the else
				// branch runs; that branch looks up the method ID on every call rather than using
				// the cached one.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_get_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "get", "(Ljava/lang/String;Lcom/braintreepayments/api/interfaces/HttpResponseCallback;)V"), __args);
			} finally {
				// Only the path string is deleted. No new reference was created for callback; its
				// handle belongs to its own wrapper.
				JNIEnv.DeleteLocalRef (native_path);
			}
		}

		// Delegate cache for Java calls that reach a managed override of Init.
		static Delegate cb_init_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetInit_Ljava_lang_String_Handler ()
		{
			if (cb_init_Ljava_lang_String_ == null)
				cb_init_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Init_Ljava_lang_String_);
			return cb_init_Ljava_lang_String_;
		}

		// Marshals url, runs the managed Init, and returns the connection as a new local reference
		// that JNI hands back to the Java caller.
		static IntPtr n_Init_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_url)
		{
			global::Com.Braintreepayments.Api.Internal.HttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Braintreepayments.Api.Internal.HttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Init (url));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_init_Ljava_lang_String_;
		// Protected and virtual so a subclass can replace how the HttpURLConnection for a url is
		// produced; the base version forwards to Java init.
		[global::Android.Runtime.Register ("init", "(Ljava/lang/String;)Ljava/net/HttpURLConnection;", "GetInit_Ljava_lang_String_Handler")]
		protected virtual unsafe global::Java.Net.HttpURLConnection Init (string url)
		{
			if (id_init_Ljava_lang_String_ == IntPtr.Zero)
				id_init_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "init", "(Ljava/lang/String;)Ljava/net/HttpURLConnection;");
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_url);
				global::Java.Net.HttpURLConnection __ret;
				// The returned local reference is transferred to GetObject, which releases it once
				// the managed wrapper exists. The virtual-or-nonvirtual choice follows the same
				// rule as in Get.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (JNIEnv.CallObjectMethod  (Handle, id_init_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "(Ljava/lang/String;)Ljava/net/HttpURLConnection;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// The temporary url string is released whether the Java call returned normally or
				// threw.
				JNIEnv.DeleteLocalRef (native_url);
			}
		}

		// Delegate cache for Java calls that reach a managed ParseResponse override.
		static Delegate cb_parseResponse_Ljava_net_HttpURLConnection_;
#pragma warning disable 0169
		static Delegate GetParseResponse_Ljava_net_HttpURLConnection_Handler ()
		{
			if (cb_parseResponse_Ljava_net_HttpURLConnection_ == null)
				cb_parseResponse_Ljava_net_HttpURLConnection_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ParseResponse_Ljava_net_HttpURLConnection_);
			return cb_parseResponse_Ljava_net_HttpURLConnection_;
		}

		static IntPtr n_ParseResponse_Ljava_net_HttpURLConnection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_connection)
		{
			global::Com.Braintreepayments.Api.Internal.HttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Braintreepayments.Api.Internal.HttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.HttpURLConnection connection = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (native_connection, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new Java string, and that local reference
			// becomes the value Java receives.
			IntPtr __ret = JNIEnv.NewString (__this.ParseResponse (connection));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_parseResponse_Ljava_net_HttpURLConnection_;
		// Returns the result of Java parseResponse(connection) as a managed string.
		[global::Android.Runtime.Register ("parseResponse", "(Ljava/net/HttpURLConnection;)Ljava/lang/String;", "GetParseResponse_Ljava_net_HttpURLConnection_Handler")]
		protected virtual unsafe string ParseResponse (global::Java.Net.HttpURLConnection connection)
		{
			if (id_parseResponse_Ljava_net_HttpURLConnection_ == IntPtr.Zero)
				id_parseResponse_Ljava_net_HttpURLConnection_ = JNIEnv.GetMethodID (class_ref, "parseResponse", "(Ljava/net/HttpURLConnection;)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			// connection is passed by its existing handle. This method therefore creates no local
			// reference and has no try/finally.
			__args [0] = new JValue (connection);
			string __ret;
			// The returned Java string reference goes to GetString with TransferLocalRef, so it is
			// read and then freed.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_parseResponse_Ljava_net_HttpURLConnection_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "parseResponse", "(Ljava/net/HttpURLConnection;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		// Delegate cache for the two-string post overload that returns a string.
		static Delegate cb_post_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetPost_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_post_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_post_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Post_Ljava_lang_String_Ljava_lang_String_);
			return cb_post_Ljava_lang_String_Ljava_lang_String_;
		}

		// Converts both Java strings with DoNotTransfer, runs the managed Post, and returns its
		// string as a new Java string.
		static IntPtr n_Post_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path, IntPtr native_data)
		{
			global::Com.Braintreepayments.Api.Internal.HttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Braintreepayments.Api.Internal.HttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
			string data = JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.Post (path, data));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_post_Ljava_lang_String_Ljava_lang_String_;
		// Two-string overload of post. It shares its name with the callback overload below but has
		// a different JNI signature, so each overload keeps its own method ID, delegate and
		// handler.
		[global::Android.Runtime.Register ("post", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetPost_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe string Post (string path, string data)
		{
			if (id_post_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_post_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "post", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_path = JNIEnv.NewString (path);
			// Both Java strings stay alive until the Java call returns, and both are released in
			// finally.
			IntPtr native_data = JNIEnv.NewString (data);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_path);
				__args [1] = new JValue (native_data);
				string __ret;
				// Same dispatch rule as Get. The Java result reference is read by GetString and
				// then freed.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_post_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "post", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_path);
				JNIEnv.DeleteLocalRef (native_data);
			}
		}

		// Delegate cache for the post overload that takes a callback and returns nothing.
		static Delegate cb_post_Ljava_lang_String_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_;
#pragma warning disable 0169
		static Delegate GetPost_Ljava_lang_String_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_Handler ()
		{
			if (cb_post_Ljava_lang_String_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_ == null)
				cb_post_Ljava_lang_String_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Post_Ljava_lang_String_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_);
			return cb_post_Ljava_lang_String_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_;
		}

		// Marshals path, data and callback, then calls the three-argument managed Post. That call
		// picks up any override of this overload only; the two-argument overload is separate.
		static void n_Post_Ljava_lang_String_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_path, IntPtr native_data, IntPtr native__callback)
		{
			global::Com.Braintreepayments.Api.Internal.HttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Braintreepayments.Api.Internal.HttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
			string data = JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer);
			global::Com.Braintreepayments.Api.Interfaces.IHttpResponseCallback _callback = global::Java.Lang.Object.GetObject<global::Com.Braintreepayments.Api.Interfaces.IHttpResponseCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.Post (path, data, _callback);
		}
#pragma warning restore 0169

		static IntPtr id_post_Ljava_lang_String_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_;
		[global::Android.Runtime.Register ("post", "(Ljava/lang/String;Ljava/lang/String;Lcom/braintreepayments/api/interfaces/HttpResponseCallback;)V", "GetPost_Ljava_lang_String_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_Handler")]
		public virtual unsafe void Post (string path, string data, global::Com.Braintreepayments.Api.Interfaces.IHttpResponseCallback callback)
		{
			if (id_post_Ljava_lang_String_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_ == IntPtr.Zero)
				id_post_Ljava_lang_String_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_ = JNIEnv.GetMethodID (class_ref, "post", "(Ljava/lang/String;Ljava/lang/String;Lcom/braintreepayments/api/interfaces/HttpResponseCallback;)V");
			IntPtr native_path = JNIEnv.NewString (path);
			IntPtr native_data = JNIEnv.NewString (data);
			try {
				// Three slots, in the Java parameter order: path, data, then callback.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_path);
				__args [1] = new JValue (native_data);
				__args [2] = new JValue (callback);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_post_Ljava_lang_String_Ljava_lang_String_Lcom_braintreepayments_api_interfaces_HttpResponseCallback_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "post", "(Ljava/lang/String;Ljava/lang/String;Lcom/braintreepayments/api/interfaces/HttpResponseCallback;)V"), __args);
			} finally {
				// The two temporary strings are freed; callback's handle is left to its wrapper.
				JNIEnv.DeleteLocalRef (native_path);
				JNIEnv.DeleteLocalRef (native_data);
			}
		}

		// Delegate cache for Java calls that reach a managed SetBaseUrl override.
		static Delegate cb_setBaseUrl_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetBaseUrl_Ljava_lang_String_Handler ()
		{
			if (cb_setBaseUrl_Ljava_lang_String_ == null)
				cb_setBaseUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBaseUrl_Ljava_lang_String_);
			return cb_setBaseUrl_Ljava_lang_String_;
		}

		static IntPtr n_SetBaseUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_baseUrl)
		{
			global::Com.Braintreepayments.Api.Internal.HttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Braintreepayments.Api.Internal.HttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string baseUrl = JNIEnv.GetString (native_baseUrl, JniHandleOwnership.DoNotTransfer);
			// The managed result becomes a new local reference returned to Java, where the
			// declared return type is HttpClient.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetBaseUrl (baseUrl));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_setBaseUrl_Ljava_lang_String_;
		// Forwards to Java setBaseUrl and returns its HttpClient result typed as Java.Lang.Object.
		// Callers that need HttpClient members must convert the result.
		[global::Android.Runtime.Register ("setBaseUrl", "(Ljava/lang/String;)Lcom/braintreepayments/api/internal/HttpClient;", "GetSetBaseUrl_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Object SetBaseUrl (string baseUrl)
		{
			if (id_setBaseUrl_Ljava_lang_String_ == IntPtr.Zero)
				id_setBaseUrl_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setBaseUrl", "(Ljava/lang/String;)Lcom/braintreepayments/api/internal/HttpClient;");
			IntPtr native_baseUrl = JNIEnv.NewString (baseUrl);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_baseUrl);
				global::Java.Lang.Object __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_setBaseUrl_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBaseUrl", "(Ljava/lang/String;)Lcom/braintreepayments/api/internal/HttpClient;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_baseUrl);
			}
		}

		// Delegate cache for Java calls that reach a managed SetConnectTimeout override.
		static Delegate cb_setConnectTimeout_I;
#pragma warning disable 0169
		static Delegate GetSetConnectTimeout_IHandler ()
		{
			if (cb_setConnectTimeout_I == null)
				cb_setConnectTimeout_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetConnectTimeout_I);
			return cb_setConnectTimeout_I;
		}

		// timeout arrives as a plain jint, so it needs no conversion and no reference handling.
		static IntPtr n_SetConnectTimeout_I (IntPtr jnienv, IntPtr native__this, int timeout)
		{
			global::Com.Braintreepayments.Api.Internal.HttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Braintreepayments.Api.Internal.HttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetConnectTimeout (timeout));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_setConnectTimeout_I;
		[global::Android.Runtime.Register ("setConnectTimeout", "(I)Lcom/braintreepayments/api/internal/HttpClient;", "GetSetConnectTimeout_IHandler")]
		public virtual unsafe global::Java.Lang.Object SetConnectTimeout (int timeout)
		{
			// Method ID resolved once, on first use, against class_ref.
			if (id_setConnectTimeout_I == IntPtr.Zero)
				id_setConnectTimeout_I = JNIEnv.GetMethodID (class_ref, "setConnectTimeout", "(I)Lcom/braintreepayments/api/internal/HttpClient;");
			// The int is stored by value in the JValue. No local reference exists, so there is no
			// try/finally, and each dispatch branch returns directly.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (timeout);
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_setConnectTimeout_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setConnectTimeout", "(I)Lcom/braintreepayments/api/internal/HttpClient;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		// Delegate cache for Java calls that reach a managed SetReadTimeout override.
		static Delegate cb_setReadTimeout_I;
#pragma warning disable 0169
		static Delegate GetSetReadTimeout_IHandler ()
		{
			if (cb_setReadTimeout_I == null)
				cb_setReadTimeout_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetReadTimeout_I);
			return cb_setReadTimeout_I;
		}

		// Mirrors the connect-timeout handler: passes the jint straight to the managed method and
		// returns its result as a local reference.
		static IntPtr n_SetReadTimeout_I (IntPtr jnienv, IntPtr native__this, int timeout)
		{
			global::Com.Braintreepayments.Api.Internal.HttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Braintreepayments.Api.Internal.HttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetReadTimeout (timeout));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_setReadTimeout_I;
		[global::Android.Runtime.Register ("setReadTimeout", "(I)Lcom/braintreepayments/api/internal/HttpClient;", "GetSetReadTimeout_IHandler")]
		public virtual unsafe global::Java.Lang.Object SetReadTimeout (int timeout)
		{
			// Has its own cached ID, separate from setConnectTimeout, because the Java method name
			// differs even though the signatures are identical.
			if (id_setReadTimeout_I == IntPtr.Zero)
				id_setReadTimeout_I = JNIEnv.GetMethodID (class_ref, "setReadTimeout", "(I)Lcom/braintreepayments/api/internal/HttpClient;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (timeout);
			// Same virtual-or-nonvirtual choice as the other methods; the Java result is wrapped
			// as Java.Lang.Object.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_setReadTimeout_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setReadTimeout", "(I)Lcom/braintreepayments/api/internal/HttpClient;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		// Delegate cache for Java calls that reach a managed SetSSLSocketFactory override.
		static Delegate cb_setSSLSocketFactory_Ljavax_net_ssl_SSLSocketFactory_;
#pragma warning disable 0169
		static Delegate GetSetSSLSocketFactory_Ljavax_net_ssl_SSLSocketFactory_Handler ()
		{
			if (cb_setSSLSocketFactory_Ljavax_net_ssl_SSLSocketFactory_ == null)
				cb_setSSLSocketFactory_Ljavax_net_ssl_SSLSocketFactory_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSSLSocketFactory_Ljavax_net_ssl_SSLSocketFactory_);
			return cb_setSSLSocketFactory_Ljavax_net_ssl_SSLSocketFactory_;
		}

		static IntPtr n_SetSSLSocketFactory_Ljavax_net_ssl_SSLSocketFactory_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sslSocketFactory)
		{
			global::Com.Braintreepayments.Api.Internal.HttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Braintreepayments.Api.Internal.HttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The factory is wrapped with DoNotTransfer because Java still owns the argument
			// reference.
			global::Javax.Net.Ssl.SSLSocketFactory sslSocketFactory = global::Java.Lang.Object.GetObject<global::Javax.Net.Ssl.SSLSocketFactory> (native_sslSocketFactory, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetSSLSocketFactory (sslSocketFactory));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_setSSLSocketFactory_Ljavax_net_ssl_SSLSocketFactory_;
		[global::Android.Runtime.Register ("setSSLSocketFactory", "(Ljavax/net/ssl/SSLSocketFactory;)Lcom/braintreepayments/api/internal/HttpClient;", "GetSetSSLSocketFactory_Ljavax_net_ssl_SSLSocketFactory_Handler")]
		public virtual unsafe global::Java.Lang.Object SetSSLSocketFactory (global::Javax.Net.Ssl.SSLSocketFactory sslSocketFactory)
		{
			if (id_setSSLSocketFactory_Ljavax_net_ssl_SSLSocketFactory_ == IntPtr.Zero)
				id_setSSLSocketFactory_Ljavax_net_ssl_SSLSocketFactory_ = JNIEnv.GetMethodID (class_ref, "setSSLSocketFactory", "(Ljavax/net/ssl/SSLSocketFactory;)Lcom/braintreepayments/api/internal/HttpClient;");
			JValue* __args = stackalloc JValue [1];
			// The factory goes in by its existing handle, so nothing has to be released after the
			// call.
			__args [0] = new JValue (sslSocketFactory);
			global::Java.Lang.Object __ret;
			// The returned local reference is given to GetObject, which takes ownership and frees
			// it.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_setSSLSocketFactory_Ljavax_net_ssl_SSLSocketFactory_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSSLSocketFactory", "(Ljavax/net/ssl/SSLSocketFactory;)Lcom/braintreepayments/api/internal/HttpClient;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		// Delegate cache for Java calls that reach a managed SetUserAgent override.
		static Delegate cb_setUserAgent_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetUserAgent_Ljava_lang_String_Handler ()
		{
			if (cb_setUserAgent_Ljava_lang_String_ == null)
				cb_setUserAgent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetUserAgent_Ljava_lang_String_);
			return cb_setUserAgent_Ljava_lang_String_;
		}

		static IntPtr n_SetUserAgent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userAgent)
		{
			global::Com.Braintreepayments.Api.Internal.HttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Braintreepayments.Api.Internal.HttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// userAgent is read from the Java string without taking ownership of its reference.
			string userAgent = JNIEnv.GetString (native_userAgent, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetUserAgent (userAgent));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_setUserAgent_Ljava_lang_String_;
		[global::Android.Runtime.Register ("setUserAgent", "(Ljava/lang/String;)Lcom/braintreepayments/api/internal/HttpClient;", "GetSetUserAgent_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Object SetUserAgent (string userAgent)
		{
			// Method ID resolved once and reused by the virtual branch only.
			if (id_setUserAgent_Ljava_lang_String_ == IntPtr.Zero)
				id_setUserAgent_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setUserAgent", "(Ljava/lang/String;)Lcom/braintreepayments/api/internal/HttpClient;");
			// The temporary Java string for userAgent is released in finally, after the Java call
			// returns or throws.
			IntPtr native_userAgent = JNIEnv.NewString (userAgent);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_userAgent);
				global::Java.Lang.Object __ret;
				// Same dispatch rule as the other setters; the result is wrapped as
				// Java.Lang.Object.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_setUserAgent_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setUserAgent", "(Ljava/lang/String;)Lcom/braintreepayments/api/internal/HttpClient;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_userAgent);
			}
		}

		// Delegate cache for Java calls that reach a managed WriteOutputStream override.
		static Delegate cb_writeOutputStream_Ljava_io_OutputStream_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWriteOutputStream_Ljava_io_OutputStream_Ljava_lang_String_Handler ()
		{
			if (cb_writeOutputStream_Ljava_io_OutputStream_Ljava_lang_String_ == null)
				cb_writeOutputStream_Ljava_io_OutputStream_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_WriteOutputStream_Ljava_io_OutputStream_Ljava_lang_String_);
			return cb_writeOutputStream_Ljava_io_OutputStream_Ljava_lang_String_;
		}

		static void n_WriteOutputStream_Ljava_io_OutputStream_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_outputStream, IntPtr native_data)
		{
			global::Com.Braintreepayments.Api.Internal.HttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Braintreepayments.Api.Internal.HttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// OutputStreamInvoker presents the Java OutputStream as a System.IO.Stream, so a
			// managed override writes to it with ordinary Stream calls.
			global::System.IO.Stream outputStream = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_outputStream, JniHandleOwnership.DoNotTransfer);
			string data = JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer);
			__this.WriteOutputStream (outputStream, data);
		}
#pragma warning restore 0169

		static IntPtr id_writeOutputStream_Ljava_io_OutputStream_Ljava_lang_String_;
		// Protected hook that writes data to outputStream. The base version passes both to Java
		// writeOutputStream.
		[global::Android.Runtime.Register ("writeOutputStream", "(Ljava/io/OutputStream;Ljava/lang/String;)V", "GetWriteOutputStream_Ljava_io_OutputStream_Ljava_lang_String_Handler")]
		protected virtual unsafe void WriteOutputStream (global::System.IO.Stream outputStream, string data)
		{
			if (id_writeOutputStream_Ljava_io_OutputStream_Ljava_lang_String_ == IntPtr.Zero)
				id_writeOutputStream_Ljava_io_OutputStream_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "writeOutputStream", "(Ljava/io/OutputStream;Ljava/lang/String;)V");
			// OutputStreamAdapter exposes the .NET Stream to Java as an OutputStream and returns a
			// local reference to that adapter. Like the data string, that reference must be
			// deleted once the call ends.
			IntPtr native_outputStream = OutputStreamAdapter.ToLocalJniHandle (outputStream);
			IntPtr native_data = JNIEnv.NewString (data);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_outputStream);
				__args [1] = new JValue (native_data);
				// Virtual call for the exact type, nonvirtual on ThresholdClass for subclasses,
				// exactly as in Get.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_writeOutputStream_Ljava_io_OutputStream_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeOutputStream", "(Ljava/io/OutputStream;Ljava/lang/String;)V"), __args);
			} finally {
				// Both local references are released here; the managed Stream itself is not closed
				// by this method.
				JNIEnv.DeleteLocalRef (native_outputStream);
				JNIEnv.DeleteLocalRef (native_data);
			}
		}

	}
}
