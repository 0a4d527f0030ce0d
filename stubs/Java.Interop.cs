/*
 * Stand-in for the Java.Interop runtime library: object references, JNI arguments and the
 * peer-member table through which the binding reaches static fields, static methods and
 * instance methods by "name.signature", here on the simulated JVM in Jvm.cs. The table answers
 * for its JniPeerType, StaticFields, StaticMethods and InstanceMethods itself.
 */
using Android.Runtime;
using Stubs;

namespace Java.Interop;

public interface IJavaPeerable {
}

public readonly struct JniObjectReference (IntPtr handle) {
	public IntPtr Handle { get; } = handle;
}

/// <summary>A JNI argument: an int or an object handle.</summary>
public readonly struct JniArgumentValue {
	readonly long value;
	readonly bool isHandle;

	public JniArgumentValue (int value) => this.value = value;

	public JniArgumentValue (IntPtr handle)
	{
		value = handle;
		isHandle = true;
	}

	internal object? ToJava () => isHandle ? Vm.Deref ((IntPtr) value) : (int) value;
}

public class JniPeerMembers {
	readonly string typeName;
	IntPtr classRef;

	public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
	{
		typeName = jniPeerTypeName;
		ManagedPeerType = managedPeerType;
	}

	public Type ManagedPeerType { get; }
	public JniPeerMembers JniPeerType => this;
	public JniPeerMembers StaticFields => this;
	public JniPeerMembers StaticMethods => this;
	public JniPeerMembers InstanceMethods => this;

	public JniObjectReference PeerReference {
		get {
			if (classRef == IntPtr.Zero)
				classRef = Vm.Guard (() => Vm.NewRef (Vm.FindClass (typeName)));
			return new JniObjectReference (classRef);
		}
	}

	public JniObjectReference GetObjectValue (string encodedMember) => Vm.Guard (() => {
		var c = Vm.FindClass (typeName);
		return new JniObjectReference (Vm.NewRef (c.StaticFields.TryGetValue (encodedMember, out var v) ? v : throw Vm.Throw ("java/lang/NoSuchFieldError", c.Name + "." + encodedMember)));
	});

	public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
	{
		var args = Arguments (encodedMember, parameters);
		return Vm.Guard (() => new JniObjectReference (Vm.NewRef (Vm.InvokeStatic (typeName, encodedMember, args))));
	}

	public unsafe JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
		new JniObjectReference (Vm.NewRef (Invoke (encodedMember, self, parameters)));

	public unsafe void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
		Invoke (encodedMember, self, parameters);

	static unsafe object? Invoke (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
		Vm.Call (((IJavaObject) self).Handle, encodedMember, Arguments (encodedMember, parameters));

	static unsafe object? [] Arguments (string encodedMember, JniArgumentValue* parameters)
	{
		var args = new object? [Vm.ParameterCount (encodedMember)];
		for (int i = 0; i < args.Length; i++)
			args [i] = parameters [i].ToJava ();
		return args;
	}
}
