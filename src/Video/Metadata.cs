/*
 * Wraps the Java video Metadata type and its Builder as abstract classes that work in both
 * directions. Managed code can subclass either one; when Java calls getLocation, build or
 * setLocation on such a subclass, the static n_ handlers resolve the managed object, call the
 * override and return the result to Java as a new local reference. InvokeBuilder starts on the
 * Java side instead, calling the static builder() method. A Java builder with no managed peer is
 * wrapped by BuilderInvoker, whose overrides call the Java methods by signature id. Built Metadata
 * objects carry a location for a recording.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AndroidX.Camera.View.Video;

/// <java-name>androidx/camera/view/video/Metadata</java-name>
[global::Android.Runtime.Register("androidx/camera/view/video/Metadata", DoNotGenerateAcw = true)]
public abstract class Metadata : global::Java.Lang.Object {
	/// <summary>
	/// Created on first request and then kept in this static field, which also keeps the delegate
	/// alive for native callers.
	/// </summary>
	static Delegate? cb_getLocation;
#pragma warning disable 0169
	/// <summary>
	/// Named as the connector in the Register attribute on Location below, which is how this
	/// handler is found; nothing in C# calls it.
	/// </summary>
	static Delegate GetGetLocationHandler()
	{
		if (cb_getLocation is null)
			cb_getLocation = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetLocation);
		return cb_getLocation;
	}

	static IntPtr n_GetLocation(IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<AndroidX.Camera.View.Video.Metadata>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// ToLocalJniHandle gives Java a new local reference, or a zero handle when Location is
		// null, so a subclass can return null to mean no location.
		return JNIEnv.ToLocalJniHandle(__this.Location);
	}
#pragma warning restore 0169

	/// <java-name>getLocation</java-name>
	public abstract global::Android.Locations.Location? Location {
		[global::Android.Runtime.Register("getLocation", "()Landroid/location/Location;", "GetGetLocationHandler")]
		get;
	}

	internal static IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	static readonly JniPeerMembers _members =  new XAPeerMembers ("androidx/camera/view/video/Metadata", typeof (Metadata));

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Protected, so only subclasses and the runtime's wrapping path create instances.
	/// </summary>
	protected Metadata (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
	{
	}
	/// <java-name>builder</java-name>
	[global::Android.Runtime.Register ("builder", "()Landroidx/camera/view/video/Metadata$Builder;", "")]
	public static unsafe global::AndroidX.Camera.View.Video.Metadata.Builder InvokeBuilder ()
	{
		// Static Java call; because Builder is abstract, a returned builder with no managed peer
		// must be wrapped through a concrete type such as BuilderInvoker.
		const string __id = "builder.()Landroidx/camera/view/video/Metadata$Builder;";
		var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
		return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.Video.Metadata.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	/// <java-name>androidx/camera/view/video/Metadata$Builder</java-name>
	[global::Android.Runtime.Register ("androidx/camera/view/video/Metadata$Builder", DoNotGenerateAcw=true)]
	public abstract class Builder : global::Java.Lang.Object {
		/// <summary>
		/// Delegate cache for the build handler, filled on first request like the one for
		/// getLocation.
		/// </summary>
		static Delegate? cb_build;
#pragma warning disable 0169
		static Delegate GetBuildHandler ()
		{
			if (cb_build is null)
				cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
			return cb_build;
		}

		static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the handle belongs to the Java caller.
			var __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.Video.Metadata.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Runs the managed Build override and hands Java a fresh local reference to the
			// Metadata it returns.
			return JNIEnv.ToLocalJniHandle (__this.Build ());
		}
#pragma warning restore 0169

		/// <java-name>build</java-name>
		[global::Android.Runtime.Register ("build", "()Landroidx/camera/view/video/Metadata;", "GetBuildHandler")]
		public abstract global::AndroidX.Camera.View.Video.Metadata Build ();

		static Delegate? cb_setLocation_Landroid_location_Location_;
#pragma warning disable 0169
		static Delegate GetSetLocation_Landroid_location_Location_Handler ()
		{
			if (cb_setLocation_Landroid_location_Location_ is null)
				cb_setLocation_Landroid_location_Location_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetLocation_Landroid_location_Location_);
			return cb_setLocation_Landroid_location_Location_;
		}

		static IntPtr n_SetLocation_Landroid_location_Location_ (IntPtr jnienv, IntPtr native__this, IntPtr native_location)
		{
			var __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.Video.Metadata.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The location is only wrapped, not owned; the Java caller keeps its reference.
			var location = global::Java.Lang.Object.GetObject<global::Android.Locations.Location> (native_location, JniHandleOwnership.DoNotTransfer)!;
			// Returns whatever builder SetLocation produced, so a subclass that returns this lets
			// chained setLocation calls made from Java keep working.
			return JNIEnv.ToLocalJniHandle (__this.SetLocation (location));
		}
#pragma warning restore 0169

		/// <java-name>setLocation</java-name>
		[global::Android.Runtime.Register ("setLocation", "(Landroid/location/Location;)Landroidx/camera/view/video/Metadata$Builder;", "GetSetLocation_Landroid_location_Location_Handler")]
		public abstract global::AndroidX.Camera.View.Video.Metadata.Builder? SetLocation (global::Android.Locations.Location? location);

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Registered under the same Java name as BuilderInvoker's table, but keyed to the abstract
		/// managed type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/camera/view/video/Metadata$Builder", typeof (global::AndroidX.Camera.View.Video.Metadata.Builder));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected Builder (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

	}

	/// <java-name>androidx/camera/view/video/Metadata$Builder</java-name>
	[global::Android.Runtime.Register ("androidx/camera/view/video/Metadata$Builder", DoNotGenerateAcw=true)]
	internal class BuilderInvoker : global::AndroidX.Camera.View.Video.Metadata.Builder {

		/// <summary>
		/// Concrete wrapper for Java builders; unlike a managed subclass, its overrides forward to
		/// the Java object rather than running managed code.
		/// </summary>
		public BuilderInvoker(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/camera/view/video/Metadata$Builder", typeof (BuilderInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[global::Android.Runtime.Register ("build", "()Landroidx/camera/view/video/Metadata;", "GetBuildHandler")]
		public override unsafe global::AndroidX.Camera.View.Video.Metadata Build ()
		{
			const string __id = "build.()Landroidx/camera/view/video/Metadata;";
			// Each call asks Java to build a new Metadata object and wraps the returned local
			// reference.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.Video.Metadata> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("setLocation", "(Landroid/location/Location;)Landroidx/camera/view/video/Metadata$Builder;", "GetSetLocation_Landroid_location_Location_Handler")]
		public override unsafe global::AndroidX.Camera.View.Video.Metadata.Builder? SetLocation (global::Android.Locations.Location? location)
		{
			const string __id = "setLocation.(Landroid/location/Location;)Landroidx/camera/view/video/Metadata$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null location goes to Java as a zero handle; the returned builder is wrapped
				// separately and may be the same Java object as this one.
				__args [0] = new JniArgumentValue ((location == null) ? IntPtr.Zero : location.Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.Video.Metadata.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the location wrapper reachable until setLocation has returned.
				GC.KeepAlive (location);
			}
		}

	}
}
