/*
 * Stand-in for the .NET for Android runtime's Java.Lang peers: Object (the base of every bound
 * type, with GetObject, which finds or makes the managed peer for a Java reference), Enum, and
 * Throwable, a managed exception that is also a Java object. They live on the simulated JVM in
 * Jvm.cs.
 */
using System.Reflection;
using Android.Runtime;
using Java.Interop;
using Stubs;

namespace Java.Lang;

[Register ("java/lang/Object", DoNotGenerateAcw = true)]
public class Object : IJavaObject, IJavaPeerable, IDisposable {
	static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

	/// <summary>
	/// Wraps a Java reference, taking it over unless transfer is DoNotTransfer; a zero handle
	/// makes a new Java object for this managed object, as the default constructor does.
	/// </summary>
	public Object (IntPtr handle, JniHandleOwnership transfer) =>
		Handle = handle == IntPtr.Zero ? Vm.Bind (this, Vm.NewPeerObject (GetType ()), JniHandleOwnership.TransferLocalRef) : Vm.Bind (this, handle, transfer);

	public Object () : this (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
	}

	public IntPtr Handle { get; }

	public virtual JniPeerMembers JniPeerMembers => _members;

	protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

	protected virtual Type ThresholdType => _members.ManagedPeerType;

	public override string? ToString () => (string?) CallJava ("toString.()Ljava/lang/String;");

	public void Dispose () => Dispose (true);

	/// <summary>Releases this peer's reference to its Java object.</summary>
	protected virtual void Dispose (bool disposing) => Vm.DeleteRef (Handle);

	internal object? CallJava (string member, params object? [] args) => Vm.Call (Handle, member, args);

	public static T? GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
		(T?) GetObject (handle, transfer, typeof (T));

	public static T? GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
		GetObject<T> (handle, transfer);

	/// <summary>
	/// Null for a zero handle; the Java object's managed peer if it has one of that type; else a
	/// new peer of the type, or of its Invoker for an abstract class or interface.
	/// </summary>
	internal static IJavaObject? GetObject (IntPtr handle, JniHandleOwnership transfer, Type type)
	{
		if (handle == IntPtr.Zero)
			return null;
		if (Vm.PeerOf (Vm.Deref (handle)!) is { } peer && type.IsInstanceOfType (peer)) {
			if (transfer != JniHandleOwnership.DoNotTransfer)
				Vm.DeleteRef (handle);
			return peer;
		}
		if (type.IsAbstract || type.IsInterface)
			type = type.Assembly.GetType (type.FullName + "Invoker", true)!;
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions;
		return (IJavaObject) Activator.CreateInstance (type, flags, null, [handle, transfer], null)!;
	}
}

[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
public abstract class Enum : Object {
	protected Enum (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
	{
	}
}

[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
public class Throwable : Exception, IJavaObject, IJavaPeerable {
	/// <summary>Makes a new Java throwable carrying the message.</summary>
	public Throwable (string message) : base (message) =>
		Handle = Vm.Bind (this, Vm.NewRef (Vm.New ("java/lang/Throwable", "(Ljava/lang/String;)V", message)), JniHandleOwnership.TransferLocalRef);

	protected Throwable (IntPtr handle, JniHandleOwnership transfer) => Handle = Vm.Bind (this, handle, transfer);

	public IntPtr Handle { get; }

	/// <summary>The Java message.</summary>
	public override string Message => (string?) Vm.Call (Handle, "getMessage.()Ljava/lang/String;") ?? "";

	public override string ToString () => (string) Vm.Call (Handle, "toString.()Ljava/lang/String;")!;
}
