/*
 * Gives the runtime a concrete managed type for Java Metadata objects, such as the one a Java
 * builder's build() returns. Its Location getter calls Java getLocation by signature id.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AndroidX.Camera.View.Video;

/// <java-name>androidx/camera/view/video/Metadata</java-name>
[global::Android.Runtime.Register ("androidx/camera/view/video/Metadata", DoNotGenerateAcw=true)]
internal class MetadataInvoker : global::AndroidX.Camera.View.Video.Metadata {

	public MetadataInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
	{
	}

	static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/camera/view/video/Metadata", typeof (MetadataInvoker));

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	public override unsafe global::Android.Locations.Location? Location {
		[global::Android.Runtime.Register ("getLocation", "()Landroid/location/Location;", "GetGetLocationHandler")]
		get {
			const string __id = "getLocation.()Landroid/location/Location;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Android.Locations.Location> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
