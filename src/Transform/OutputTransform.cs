/*
 * Binds the Java OutputTransform that PreviewView.OutputTransform returns: the transform from
 * the camera output to the view. Only its handle constructor is needed here.
 */
using Android.Runtime;
using Java.Interop;

namespace AndroidX.Camera.View.Transform;

/// <java-name>androidx/camera/view/transform/OutputTransform</java-name>
[global::Android.Runtime.Register("androidx/camera/view/transform/OutputTransform", DoNotGenerateAcw = true)]
public class OutputTransform : global::Java.Lang.Object {

	static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/camera/view/transform/OutputTransform", typeof (OutputTransform));

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	protected override global::System.IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	protected OutputTransform (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}
}
