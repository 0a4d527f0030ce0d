/*
 * Binds the abstract Java CameraController. Apps hand one to PreviewView.Controller; a Java
 * controller without a managed peer is wrapped by CameraControllerInvoker, and a managed
 * subclass gets its own Java peer.
 */
using Android.Runtime;
using Java.Interop;

namespace AndroidX.Camera.View;

/// <java-name>androidx/camera/view/CameraController</java-name>
[global::Android.Runtime.Register("androidx/camera/view/CameraController", DoNotGenerateAcw = true)]
public abstract class CameraController : global::Java.Lang.Object {

	static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/camera/view/CameraController", typeof (CameraController));

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	protected override global::System.IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	protected CameraController (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}
}
