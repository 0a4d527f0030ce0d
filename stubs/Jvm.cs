/*
 * Stand-in for the JVM: an in-process simulated virtual machine behind the JNI stand-ins. Java
 * values are null, string, int, double, object?[] (arrays), JClass (class objects) and JObject.
 * Every JNI reference is its own handle in a table (zero is null); deleting one frees it. Java
 * exceptions are JavaException until a managed entry point turns them into Java.Lang.Throwable.
 */
using System.Collections.Concurrent;
using System.Reflection;
using Android.Runtime;

namespace Stubs;

public delegate object? JavaMethod (JObject self, object?[] args);

/// <summary>A Java class: binary name, super class, interfaces and members keyed "name.signature".</summary>
public sealed class JClass {
	public readonly string Name;
	public readonly JClass? Super;
	public readonly List<JClass> Interfaces = new ();
	public readonly Dictionary<string, JavaMethod> Methods = new ();
	public readonly Dictionary<string, Func<object?[], object?>> Statics = new ();
	public readonly Dictionary<string, object?> StaticFields = new ();

	public JClass (string name, JClass? super)
	{
		Name = name;
		Super = super;
	}

	public bool IsAssignableTo (JClass c) => c == this || (Super?.IsAssignableTo (c) ?? false) || Interfaces.Any (i => i.IsAssignableTo (c));

	public JavaMethod? FindMethod (string key) => Methods.TryGetValue (key, out var m) ? m : Super?.FindMethod (key);
}

/// <summary>A Java instance with its fields; Id serves as its identity hash code.</summary>
public sealed class JObject {
	static int lastId;
	public readonly JClass Class;
	public readonly int Id = Interlocked.Increment (ref lastId);
	public readonly Dictionary<string, object?> Fields = new ();

	public JObject (JClass c) => Class = c;

	public object? this [string field] {
		get => Fields.TryGetValue (field, out var v) ? v : null;
		set => Fields [field] = value;
	}
}

/// <summary>A Java exception on its way up through Java frames.</summary>
public sealed class JavaException (JObject throwable) : Exception {
	public readonly JObject Throwable = throwable;
}

public static class Vm {
	static readonly Dictionary<IntPtr, object> refs = new ();
	static long lastRef = 0x1000;
	static readonly ConcurrentDictionary<object, IJavaObject> peers = new (ReferenceEqualityComparer.Instance);
	static readonly ConcurrentDictionary<string, JClass> classes = new ();
	static readonly ConcurrentDictionary<Type, JClass> generated = new ();
	static readonly List<string> methodIds = new ();

	static Vm () => JavaLibrary.Define ();

	public static JClass DefineClass (string name, JClass? super, params JClass [] interfaces)
	{
		var c = new JClass (name, super);
		c.Interfaces.AddRange (interfaces);
		return classes [name] = c;
	}

	public static JClass FindClass (string name) =>
		classes.TryGetValue (name, out var c) ? c : throw Throw ("java/lang/NoClassDefFoundError", name);

	public static JClass ClassOf (object value) => value switch {
		JObject o => o.Class,
		string => FindClass ("java/lang/String"),
		JClass => FindClass ("java/lang/Class"),
		_ => FindClass ("java/lang/Object"),
	};

	/// <summary>Makes a Java exception of the given class with the given message.</summary>
	public static JavaException Throw (string className, string? message)
	{
		var t = new JObject (classes [className]);
		t ["message"] = message;
		return new JavaException (t);
	}

	public static IntPtr NewRef (object? value)
	{
		if (value is null)
			return IntPtr.Zero;
		lock (refs) {
			var h = (IntPtr) (lastRef += 8);
			refs [h] = value;
			return h;
		}
	}

	public static object? Deref (IntPtr handle)
	{
		if (handle == IntPtr.Zero)
			return null;
		lock (refs)
			return refs.TryGetValue (handle, out var v) ? v : throw new InvalidOperationException ($"JNI reference 0x{handle:x} is not live");
	}

	public static void DeleteRef (IntPtr handle)
	{
		lock (refs)
			refs.Remove (handle);
	}

	/// <summary>How many live references point at a value equal to this one.</summary>
	public static int LiveReferencesTo (object value)
	{
		lock (refs)
			return refs.Values.Count (v => v.Equals (value));
	}

	public static IntPtr MethodId (string name, string signature)
	{
		lock (methodIds) {
			methodIds.Add (name + "." + signature);
			return methodIds.Count;
		}
	}

	public static string MethodKey (IntPtr id)
	{
		lock (methodIds)
			return methodIds [(int) id - 1];
	}

	/// <summary>Number of parameters in the signature of a "name.(...)R" key.</summary>
	public static int ParameterCount (string key)
	{
		int n = 0, i = key.IndexOf ('(') + 1;
		while (key [i] != ')') {
			while (key [i] == '[')
				i++;
			i = key [i] == 'L' ? key.IndexOf (';', i) + 1 : i + 1;
			n++;
		}
		return n;
	}

	public static object? New (string className, string signature, params object? [] args)
	{
		var c = FindClass (className);
		var o = new JObject (c);
		if (!c.Methods.TryGetValue ("<init>." + signature, out var init))
			throw Throw ("java/lang/NoSuchMethodError", c.Name + ".<init>" + signature);
		init (o, args);
		return o;
	}

	/// <summary>A virtual call, as invokevirtual or invokeinterface would make it.</summary>
	public static object? Invoke (object? target, string key, params object? [] args)
	{
		if (target is not JObject self)
			throw Throw ("java/lang/NullPointerException", $"Cannot invoke \"{key}\" on {target ?? "null"}");
		var m = self.Class.FindMethod (key) ?? throw Throw ("java/lang/AbstractMethodError", self.Class.Name + "." + key);
		return m (self, args);
	}

	/// <summary>A virtual call on the object behind a reference, made for a managed caller.</summary>
	public static object? Call (IntPtr handle, string key, params object? [] args) => Guard (() => Invoke (Deref (handle), key, args));

	public static object? InvokeStatic (string className, string key, params object? [] args)
	{
		var c = FindClass (className);
		return c.Statics.TryGetValue (key, out var m) ? m (args) : throw Throw ("java/lang/NoSuchMethodError", c.Name + "." + key);
	}

	/// <summary>Runs Java code for a managed caller, surfacing a Java exception as Java.Lang.Throwable.</summary>
	public static T Guard<T> (Func<T> java)
	{
		try {
			return java ();
		} catch (JavaException e) {
			throw ToThrowable (e);
		}
	}

	public static Java.Lang.Throwable ToThrowable (JavaException e) =>
		(Java.Lang.Throwable) Java.Lang.Object.GetObject (NewRef (e.Throwable), JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.Throwable))!;

	public static IJavaObject? PeerOf (object value) => peers.TryGetValue (value, out var p) ? p : null;

	/// <summary>Makes peer the managed peer of the Java object behind handle; returns the peer's own reference.</summary>
	public static IntPtr Bind (IJavaObject peer, IntPtr handle, JniHandleOwnership transfer)
	{
		var value = Deref (handle)!;
		if (transfer == JniHandleOwnership.DoNotTransfer)
			handle = NewRef (value);
		peers.TryAdd (value, peer);
		return handle;
	}

	/// <summary>
	/// Makes the Java object for a managed object built without a handle: an instance of its own
	/// registered class, or, for an app's type, of a generated class extending the nearest
	/// registered base and implementing its registered interfaces.
	/// </summary>
	public static IntPtr NewPeerObject (Type type)
	{
		var own = type.GetCustomAttribute<RegisterAttribute> (false);
		return NewRef (new JObject (own != null ? FindClass (own.Name) : generated.GetOrAdd (type, Generate)));
	}

	static JClass Generate (Type type)
	{
		var b = type.BaseType!;
		while (b.GetCustomAttribute<RegisterAttribute> (false) == null)
			b = b.BaseType!;
		var bound = b.GetCustomAttribute<RegisterAttribute> (false)!;
		var c = new JClass ("app/" + type.FullName!.Replace ('.', '/'), FindClass (bound.Name));
		foreach (var i in type.GetInterfaces ())
			if (i.GetCustomAttribute<RegisterAttribute> (false) is { } r)
				c.Interfaces.Add (FindClass (r.Name));
		for (var t = type; t != null; t = t.BaseType)
			AddDispatchers (c, t);
		foreach (var i in type.GetInterfaces ())
			AddDispatchers (c, i);
		return c;
	}

	/// <summary>Routes each registered member of t to the handler its connector returns.</summary>
	static void AddDispatchers (JClass c, Type t)
	{
		const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		foreach (var m in t.GetMembers (all))
			foreach (var r in m.GetCustomAttributes<RegisterAttribute> (false)) {
				if (string.IsNullOrEmpty (r.Connector) || r.Signature == null)
					continue;
				var parts = r.Connector.Split (':', 2);
				var owner = parts.Length == 2 ? Type.GetType (parts [1], true)! : t;
				var connector = owner.GetMethod (parts [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)!;
				c.Methods.TryAdd (r.Name + "." + r.Signature, (self, args) => CallHandler ((Delegate) connector.Invoke (null, null)!, self, args));
			}
	}

	static object? CallHandler (Delegate handler, JObject self, object?[] args)
	{
		var native = new object [args.Length + 2];
		native [0] = (IntPtr) 1;
		native [1] = NewRef (self);
		for (int i = 0; i < args.Length; i++)
			native [i + 2] = args [i] is int n ? n : (object) NewRef (args [i]);
		try {
			var result = handler.Method.Invoke (handler.Target, BindingFlags.DoNotWrapExceptions, null, native, null);
			if (result is not IntPtr h)
				return null;
			var value = Deref (h);
			DeleteRef (h);
			return value;
		} finally {
			foreach (var a in native.Skip (1))
				if (a is IntPtr r)
					DeleteRef (r);
		}
	}
}
