/*
 * Binds the Java OutputFileResults handed to OnVideoSavedCallback.onVideoSaved when a
 * recording has been saved. Only its handle constructor is needed here.
 */
using Android.Runtime;
using Java.Interop;

namespace AndroidX.Camera.View.Video;

/// <java-name>androidx/camera/view/video/OutputFileResults</java-name>
[global::Android.Runtime.Register("androidx/camera/view/video/OutputFileResults", DoNotGenerateAcw = true)]
public class OutputFileResults : global::Java.Lang.Object {

	static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/camera/view/video/OutputFileResults", typeof (OutputFileResults));

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	protected override global::System.IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	protected OutputFileResults (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}
}
