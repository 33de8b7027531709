// Stand-in for the Java VM of an Android device, run in-process. A Java class is a plain C# class named after it
// (its namespace is the Java package), found by its JNI name in the assemblies of the app's folder, its class path.
// A JNI handle names one Java-side object (a java.lang.String is a .NET string). A Java object made for a C# peer
// is an object of the nearest Java class; calls that Java-side code makes on it through Invoke reach the C#
// overrides and implementations through the connectors that their [Register] names, as Android callable wrappers do.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Android.Runtime {

	public static class Jvm {

		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		static readonly ConcurrentDictionary<IntPtr, object> refs = new ();
		static long last_ref;
		static readonly ConditionalWeakTable<object, IJavaObject> peers = new ();
		static readonly ConcurrentDictionary<string, java.lang.Class> classes = new ();
		static readonly List<(MemberInfo member, string signature)> members = new ();

		// A virtual call made by Java-side code: a C# override or implementation of the method runs through its
		// connector (GetXxxHandler, then n_Xxx), else the Java class's own method.
		public static object Invoke (object self, string name, string signature, params object [] args)
		{
			if (!peers.TryGetValue (self, out var peer) || Override (peer.GetType (), name, signature) is not MethodInfo method)
				return Run (Method (self.GetType (), name, signature), self, args);
			var connector = method.GetCustomAttribute<RegisterAttribute> ().Connector.Split (':');
			var type = connector.Length > 1 ? Type.GetType (connector [1], true) : method.DeclaringType;
			var handler = (Delegate) type.GetMethod (connector [0], Any | BindingFlags.Static).Invoke (null, null);
			var kinds = Parameters (signature);
			var values = new object [args.Length + 2];
			values [0] = IntPtr.Zero;
			values [1] = NewRef (self);
			for (int i = 0; i < args.Length; i++)
				values [i + 2] = kinds [i] == 'L' ? NewRef (args [i]) : args [i];
			try {
				var result = Run (handler.Method, handler.Target, values);
				return Returns (signature) == 'L' ? Get ((IntPtr) result, JniHandleOwnership.TransferLocalRef) : result;
			} finally {
				foreach (var value in values)
					if (value is IntPtr handle)
						Delete (handle);
			}
		}

		// The [Register]ed method that a C# peer's type overrides or implements, in the types that a callable wrapper is made for.
		static MethodInfo Override (Type type, string name, string signature)
		{
			for (; type.GetCustomAttribute<RegisterAttribute> (false)?.DoNotGenerateAcw != true; type = type.BaseType) {
				var methods = type.GetMethods (Any | BindingFlags.DeclaredOnly).Select (m => m.GetBaseDefinition ())
					.Concat (type.GetInterfaces ().SelectMany (i => i.GetMethods ()));
				foreach (var method in methods)
					if (method.GetCustomAttribute<RegisterAttribute> () is { } r && r.Name == name && r.Signature == signature)
						return method;
			}
			return null;
		}

		// JNIEnv's Call*Method: the result as JNI gives it (a new local handle for an object); a Java exception reaches
		// the C# caller as a Java.Lang.Exception.
		internal static unsafe object Call (IntPtr self, IntPtr id, JValue* args, bool nonvirtual)
		{
			var (member, signature) = Member (id);
			var kinds = Parameters (signature);
			var values = new object [kinds.Count];
			for (int i = 0; i < values.Length; i++)
				values [i] = kinds [i] switch { 'L' => Get ((IntPtr) args [i].value), 'Z' => args [i].value != 0, _ => (int) args [i].value };
			try {
				var target = Get (self);
				var result = nonvirtual ? Run ((MethodBase) member, target, values) : Invoke (target, member.Name, signature, values);
				return Returns (signature) == 'L' ? NewRef (result) : result;
			} catch (Exception e) when (e is not Java.Lang.Throwable) {
				throw GetObject<Java.Lang.Exception> (NewRef (e), JniHandleOwnership.TransferLocalRef);
			}
		}

		static object Run (MethodBase method, object target, object [] args)
		{
			try {
				return method.Invoke (target, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Throw (e.InnerException);
				throw;
			}
		}

		// The kinds of a method signature's parameters: 'L' for an object or array, else the primitive's letter.
		static List<char> Parameters (string signature)
		{
			var kinds = new List<char> ();
			for (int i = 1; signature [i] != ')'; i++) {
				int start = i;
				while (signature [i] == '[')
					i++;
				if (signature [i] == 'L')
					i = signature.IndexOf (';', i);
				kinds.Add (i > start ? 'L' : signature [i]);
			}
			return kinds;
		}

		static char Returns (string signature)
		{
			char kind = signature [signature.IndexOf (')') + 1];
			return kind == '[' ? 'L' : kind;
		}

		static MethodBase Method (Type type, string name, string signature)
		{
			int count = Parameters (signature).Count;
			var methods = name == "<init>" ? type.GetConstructors (Any) : type.GetMethods (Any | BindingFlags.Static).Cast<MethodBase> ();
			return methods.FirstOrDefault (m => (m.IsConstructor || m.Name == name) && m.GetParameters ().Length == count)
				?? throw new MissingMethodException (type.FullName, name + signature);
		}

		// Method and field IDs: a method by its name and the count of its signature's parameters, a field by its name.
		internal static IntPtr Member (Type type, string name, string signature, bool field)
		{
			MemberInfo member = field ? type.GetField (name, Any | BindingFlags.Static) ?? throw new MissingFieldException (type.FullName, name)
				: Method (type, name, signature);
			lock (members) {
				int i = members.IndexOf ((member, signature));
				if (i < 0) {
					members.Add ((member, signature));
					i = members.Count - 1;
				}
				return (IntPtr) (i + 1);
			}
		}

		internal static (MemberInfo member, string signature) Member (IntPtr id)
		{
			lock (members)
				return members [(int) id - 1];
		}

		internal static java.lang.Class Class (string name) => classes.GetOrAdd (name, n => {
			var dotted = n.Replace ('/', '.');
			return new java.lang.Class (dotted, n switch {
				"java/lang/Object" => typeof (object),
				"java/lang/String" => typeof (string),
				_ => Load (dotted),
			});
		});

		static Type Load (string name)
		{
			foreach (var file in Directory.GetFiles (AppContext.BaseDirectory, "*.dll")) {
				try {
					if (Assembly.Load (Path.GetFileNameWithoutExtension (file)).GetType (name) is Type type)
						return type;
				} catch (Exception) {
					// not an assembly of the app
				}
			}
			return null;
		}

		internal static IntPtr Allocate (Type type) => NewRef (RuntimeHelpers.GetUninitializedObject (type));

		internal static IntPtr NewRef (object value)
		{
			if (value is IJavaObject peer)
				value = Get (peer.Handle);
			if (value == null)
				return IntPtr.Zero;
			var handle = (IntPtr) System.Threading.Interlocked.Increment (ref last_ref);
			refs [handle] = value;
			return handle;
		}

		internal static object Get (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			return refs.TryGetValue (handle, out var value) ? value : throw new ArgumentException ($"JNI ERROR: invalid reference {handle}");
		}

		internal static void Delete (IntPtr handle) => refs.TryRemove (handle, out _);

		internal static object Get (IntPtr handle, JniHandleOwnership transfer)
		{
			var value = Get (handle);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				Delete (handle);
			return value;
		}

		// A peer takes the handle of its Java object: its own reference, the local one freed if it was handed over.
		internal static IntPtr Bind (IJavaObject peer, IntPtr handle, JniHandleOwnership transfer)
		{
			var value = Get (handle, transfer);
			if (value == null)
				return IntPtr.Zero;
			peers.TryAdd (value, peer);
			return NewRef (value);
		}

		// The existing peer of a Java object, else a new T (for an interface, the invoker that its [Register] names).
		internal static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			var value = Get (handle);
			if (value == null)
				return null;
			if (peers.TryGetValue (value, out var peer) && peer is T existing) {
				if (transfer == JniHandleOwnership.TransferLocalRef)
					Delete (handle);
				return existing;
			}
			var type = typeof (T);
			if (type.IsInterface)
				type = type.Assembly.GetType (type.GetCustomAttribute<RegisterAttribute> (false).Connector, true);
			return (T) Activator.CreateInstance (type, Any, null, new object [] { handle, transfer }, null);
		}
	}
}
