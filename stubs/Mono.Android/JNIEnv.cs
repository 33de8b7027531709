// Stand-in for Mono.Android's Android.Runtime and Java.Interop types that bindings are written against: JNIEnv runs
// each JNI call on the in-process VM of Jvm.cs.
using System;
using System.IO;
using System.Reflection;

namespace Android.Runtime {

	[AttributeUsage (AttributeTargets.All, Inherited = false)]
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
			Signature = signature;
			Connector = connector;
		}
		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership {
		DoNotTransfer = 0,
		TransferLocalRef = 1,
	}

	public interface IJavaObject {
		IntPtr Handle { get; }
	}

	public struct JValue {
		internal readonly long value;
		public JValue (int value) { this.value = value; }
		public JValue (IntPtr value) { this.value = (long) value; }
		public JValue (IJavaObject value) { this.value = value == null ? 0 : (long) value.Handle; }
	}

	public static class JNINativeWrapper {
		/// <summary>
		/// In this stub the delegate is returned unchanged. Mono.Android's CreateDelegate wraps it,
		/// so a managed exception thrown in the callback is caught at the boundary instead of
		/// unwinding through Java frames.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	// java.io.OutputStream is a .NET Stream on this VM, so the invoker and the adapter hand on the same stream.
	public static class OutputStreamInvoker {
		public static Stream FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => (Stream) Jvm.Get (handle, transfer);
	}

	public static class OutputStreamAdapter {
		public static IntPtr ToLocalJniHandle (Stream value) => Jvm.NewRef (value);
	}

	public static class JNIEnv {

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero) {
				var klass = Jvm.Class (classname);
				cachedJniClassHandle = Jvm.NewRef (klass.type != null ? klass : throw new TypeLoadException ("java.lang.NoClassDefFoundError: " + classname));
			}
			return cachedJniClassHandle;
		}

		static Type TypeOf (IntPtr kls) => ((java.lang.Class) Jvm.Get (kls)).type;

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => Jvm.Member (TypeOf (kls), name, signature, false);
		/// <summary>
		/// This stub resolves static method IDs exactly as it resolves instance ones. JNI's
		/// GetStaticMethodID, by contrast, fails for a method that is not static.
		/// </summary>
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => Jvm.Member (TypeOf (kls), name, signature, false);
		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) => Jvm.Member (TypeOf (kls), name, signature, true);
		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) => Jvm.Member (TypeOf (kls), name, signature, true);

		// The Java object of a C# peer: an object of the nearest Java class that its type derives from.
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature)
		{
			while (type.GetCustomAttribute<RegisterAttribute> (false)?.DoNotGenerateAcw != true)
				type = type.BaseType;
			return Jvm.Allocate (Jvm.Class (type.GetCustomAttribute<RegisterAttribute> (false).Name).type);
		}

		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId) => Jvm.Allocate (TypeOf (jclass));

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature) =>
			FinishCreateInstance (instance, IntPtr.Zero, Jvm.Member (Jvm.Get (instance).GetType (), "<init>", jniCtorSignature, false));

		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId) =>
			((MethodBase) Jvm.Member (constructorId).member).Invoke (Jvm.Get (instance), null);

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Jvm.Call (jobject, jmethod, parms, false);
		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (IntPtr) Jvm.Call (jobject, jmethod, parms, false);
		public static unsafe void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Jvm.Call (jobject, jmethod, parms, true);
		public static unsafe IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => (IntPtr) Jvm.Call (jobject, jmethod, parms, true);
		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => (IntPtr) Jvm.Call (IntPtr.Zero, jmethod, parms, true);
		public static unsafe bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => (bool) Jvm.Call (IntPtr.Zero, jmethod, parms, true);

		static FieldInfo Field (IntPtr jfieldID) => (FieldInfo) Jvm.Member (jfieldID).member;

		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID) => Jvm.NewRef (Field (jfieldID).GetValue (Jvm.Get (jobject)));
		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val) => Field (jfieldID).SetValue (Jvm.Get (jobject), Jvm.Get (val));
		public static bool GetStaticBooleanField (IntPtr jclass, IntPtr jfieldID) => (bool) Field (jfieldID).GetValue (null);
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, bool val) => Field (jfieldID).SetValue (null, val);

		public static IntPtr NewString (string text) => Jvm.NewRef (text);
		public static string GetString (IntPtr value, JniHandleOwnership transfer) => (string) Jvm.Get (value, transfer);
		public static void DeleteLocalRef (IntPtr jobject) => Jvm.Delete (jobject);
		public static IntPtr ToLocalJniHandle (IJavaObject value) => Jvm.NewRef (value);
	}
}

namespace Java.Interop {

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface)]
	public sealed class JavaTypeParametersAttribute : Attribute {
		public JavaTypeParametersAttribute (string [] typeParameters) { TypeParameters = typeParameters; }
		public string [] TypeParameters { get; }
	}
}
