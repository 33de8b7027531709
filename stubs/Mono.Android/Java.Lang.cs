// Stand-in for Mono.Android's Java.Lang peers: Object, Class, Throwable and Exception, each holding the handle of its Java object.
using System;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang {

	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject {
		static IntPtr java_class_handle;

		public Object ()
		{
			SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, "()V");
		}

		public Object (IntPtr handle, JniHandleOwnership transfer) => SetHandle (handle, transfer);

		public IntPtr Handle { get; private set; }

		protected virtual IntPtr ThresholdClass => JNIEnv.FindClass ("java/lang/Object", ref java_class_handle);

		protected virtual Type ThresholdType => typeof (Object);

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer) => Handle = Jvm.Bind (this, value, transfer);

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => Jvm.GetObject<T> (handle, transfer);

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => Jvm.GetObject<T> (handle, transfer);
	}

	[Register ("java/lang/Class", DoNotGenerateAcw = true)]
	public sealed class Class : Object {
		Class (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		// The Java class that the type's [Register] names.
		public static Class FromType (Type type) =>
			GetObject<Class> (Jvm.NewRef (Jvm.Class (type.GetCustomAttribute<RegisterAttribute> (false).Name)), JniHandleOwnership.TransferLocalRef);
	}

	// A .NET exception that is also the peer of a Java-side exception, whose message it carries.
	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public class Throwable : System.Exception, IJavaObject {
		public Throwable (IntPtr handle, JniHandleOwnership transfer) : base ((Jvm.Get (handle) as System.Exception)?.Message)
		{
			Handle = Jvm.Bind (this, handle, transfer);
		}

		public IntPtr Handle { get; }
	}

	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public class Exception : Throwable {
		public Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}

namespace java.lang {

	// A java.lang.Class object of the VM: its Java name and the C# class that stands for it (none for a callable wrapper's class).
	public sealed class Class {
		readonly string name;
		internal readonly System.Type type;

		internal Class (string name, System.Type type)
		{
			this.name = name;
			this.type = type;
		}

		public string getName () => name;
	}
}
