/*
 * Gives the runtime a concrete managed type for Java CameraController objects that have no wrapper
 * of their own, so a controller handed back from Java, for example by PreviewView.Controller, can
 * still be wrapped and used.
 */
using Android.Runtime;
using Java.Interop;

namespace AndroidX.Camera.View;

/// <java-name>androidx/camera/view/CameraController</java-name>
[global::Android.Runtime.Register("androidx/camera/view/CameraController", DoNotGenerateAcw = true)]
internal class CameraControllerInvoker : global::AndroidX.Camera.View.CameraController {

	public CameraControllerInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
	{
	}

	static readonly JniPeerMembers _members =  new XAPeerMembers ("androidx/camera/view/CameraController", typeof (CameraControllerInvoker));

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}
}
