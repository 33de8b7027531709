// Stand-in for Mono.Android's bindings of the Android and Java classes that the library takes and hands out: peers of the Java-side objects.
using System;
using Android.Runtime;

namespace Android.App {

	public static class Application {
		// The Context of the running app.
		public static global::Android.Content.Context Context =>
			global::Java.Lang.Object.GetObject<global::Android.Content.Context> (Jvm.NewRef (global::android.content.Context.app), JniHandleOwnership.TransferLocalRef);
	}
}

namespace Android.Content {

	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public class Context : global::Java.Lang.Object {
		protected Context (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}

namespace Android.Content.PM {

	[Register ("android/content/pm/ActivityInfo", DoNotGenerateAcw = true)]
	public class ActivityInfo : global::Java.Lang.Object {
		static IntPtr java_class_handle;
		static IntPtr name_jfieldId;

		protected ActivityInfo (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public string Name {
			get {
				if (name_jfieldId == IntPtr.Zero)
					name_jfieldId = JNIEnv.GetFieldID (JNIEnv.FindClass ("android/content/pm/ActivityInfo", ref java_class_handle), "name", "Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, name_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}

namespace Java.Net {

	[Register ("java/net/HttpURLConnection", DoNotGenerateAcw = true)]
	public class HttpURLConnection : global::Java.Lang.Object {
		protected HttpURLConnection (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}

namespace Javax.Net.Ssl {

	[Register ("javax/net/ssl/SSLSocketFactory", DoNotGenerateAcw = true)]
	public class SSLSocketFactory : global::Java.Lang.Object {
		protected SSLSocketFactory (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	public static class HttpsURLConnection {
		/// <summary>
		/// Read-only in this stub; Mono.Android's binding also has a setter, mapped to
		/// setDefaultSSLSocketFactory.
		/// </summary>
		public static SSLSocketFactory DefaultSSLSocketFactory =>
			global::Java.Lang.Object.GetObject<SSLSocketFactory> (Jvm.NewRef (global::javax.net.ssl.SSLSocketFactory.getDefault ()), JniHandleOwnership.TransferLocalRef);
	}
}

namespace Java.Util.Concurrent {

	[Register ("java/util/concurrent/ExecutorService", "", "Java.Util.Concurrent.IExecutorServiceInvoker")]
	public interface IExecutorService : IJavaObject {}

	[Register ("java/util/concurrent/ExecutorService", DoNotGenerateAcw = true)]
	internal class IExecutorServiceInvoker : global::Java.Lang.Object, IExecutorService {
		public IExecutorServiceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}
