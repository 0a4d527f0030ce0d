/*
 * Stand-in for the .NET for Android runtime's Android.Runtime namespace: the Register attribute,
 * handle ownership, the JNI entry points (JNIEnv, JValue) and the peer-member table, all working
 * on the simulated JVM in Jvm.cs.
 */
using Stubs;

namespace Android.Runtime;

[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
public sealed class RegisterAttribute : Attribute {
	public RegisterAttribute (string name) => Name = name;

	public RegisterAttribute (string name, string signature, string connector)
	{
		Name = name;
		Signature = signature;
		Connector = connector;
	}

	public string Name { get; }
	public string? Signature { get; }
	public string? Connector { get; }
	public bool DoNotGenerateAcw { get; set; }
}

public enum JniHandleOwnership {
	DoNotTransfer = 0,
	TransferLocalRef = 1,
	TransferGlobalRef = 2,
}

public interface IJavaObject {
	IntPtr Handle { get; }
}

/// <summary>A JNI argument: an int or an object handle.</summary>
public readonly struct JValue {
	internal readonly long Value;
	internal readonly bool IsHandle;

	/// <summary>
	/// Only int and handle arguments exist in this stub, unlike Android.Runtime.JValue, which also
	/// has constructors for bool, long, float, double and the other primitives.
	/// </summary>
	public JValue (int value) => Value = value;

	public JValue (IntPtr handle)
	{
		Value = handle;
		IsHandle = true;
	}

	public JValue (IJavaObject? value) : this (value?.Handle ?? IntPtr.Zero)
	{
	}

	internal object? ToJava () => IsHandle ? Vm.Deref ((IntPtr) Value) : (int) Value;
}

public static class JNINativeWrapper {
	/// <summary>
	/// Returns the delegate unchanged; the runtime's JNINativeWrapper wraps it so that a managed
	/// exception thrown in a handler is passed back to Java.
	/// </summary>
	public static Delegate CreateDelegate (Delegate dlg) => dlg;
}

public class XAPeerMembers : Java.Interop.JniPeerMembers {
	public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType)
	{
	}
}

public static class JNIEnv {
	public static IntPtr NewString (string? text) => Vm.NewRef (text);

	public static string? GetString (IntPtr value, JniHandleOwnership transfer) => (string?) Take (value, transfer);

	public static void DeleteLocalRef (IntPtr handle) => Vm.DeleteRef (handle);

	public static IntPtr NewGlobalRef (IntPtr handle) => Vm.NewRef (Vm.Deref (handle));

	public static void DeleteGlobalRef (IntPtr handle) => Vm.DeleteRef (handle);

	public static IntPtr GetObjectClass (IntPtr handle) => Vm.NewRef (Vm.ClassOf (Vm.Deref (handle)!));

	public static bool IsInstanceOf (IntPtr handle, IntPtr classRef) =>
		Vm.Deref (handle) is { } value && Vm.ClassOf (value).IsAssignableTo ((JClass) Vm.Deref (classRef)!);

	public static string GetClassNameFromInstance (IntPtr handle) => Vm.ClassOf (Vm.Deref (handle)!).Name.Replace ('/', '.');

	public static IntPtr FindClass (string className) => Vm.Guard (() => Vm.NewRef (Vm.FindClass (className)));

	public static IntPtr GetMethodID (IntPtr classRef, string name, string signature)
	{
		var c = (JClass) Vm.Deref (classRef)!;
		var key = name + "." + signature;
		if (name == "<init>" ? !c.Methods.ContainsKey (key) : c.FindMethod (key) == null)
			throw Vm.ToThrowable (Vm.Throw ("java/lang/NoSuchMethodError", c.Name + "." + key));
		return Vm.MethodId (name, signature);
	}

	public static IntPtr NewObject (IntPtr classRef, IntPtr constructorId, params JValue [] args)
	{
		var c = (JClass) Vm.Deref (classRef)!;
		var key = Vm.MethodKey (constructorId);
		return Vm.Guard (() => Vm.NewRef (Vm.New (c.Name, key.Substring (key.IndexOf ('.') + 1), Arguments (args))));
	}

	public static unsafe void CallVoidMethod (IntPtr handle, IntPtr methodId, JValue* args)
	{
		var key = Vm.MethodKey (methodId);
		var values = new JValue [Vm.ParameterCount (key)];
		for (int i = 0; i < values.Length; i++)
			values [i] = args [i];
		CallVoidMethod (handle, methodId, values);
	}

	public static void CallVoidMethod (IntPtr handle, IntPtr methodId, params JValue [] args) => Call (handle, methodId, args);

	public static IntPtr CallObjectMethod (IntPtr handle, IntPtr methodId, params JValue [] args) => Vm.NewRef (Call (handle, methodId, args));

	static object? Call (IntPtr handle, IntPtr methodId, JValue [] args) => Vm.Call (handle, Vm.MethodKey (methodId), Arguments (args));

	public static IntPtr ToLocalJniHandle (IJavaObject? value) => value == null ? IntPtr.Zero : Vm.NewRef (Vm.Deref (value.Handle));

	public static Array? GetArray (IntPtr arrayHandle, JniHandleOwnership transfer, Type elementType)
	{
		if (Take (arrayHandle, transfer) is not object? [] items)
			return null;
		var result = Array.CreateInstance (elementType, items.Length);
		for (int i = 0; i < items.Length; i++)
			result.SetValue (Java.Lang.Object.GetObject (Vm.NewRef (items [i]), JniHandleOwnership.TransferLocalRef, elementType), i);
		return result;
	}

	static object? [] Arguments (JValue [] args) => args.Select (a => a.ToJava ()).ToArray ();

	static object? Take (IntPtr handle, JniHandleOwnership transfer)
	{
		var value = Vm.Deref (handle);
		if (transfer != JniHandleOwnership.DoNotTransfer)
			Vm.DeleteRef (handle);
		return value;
	}
}
