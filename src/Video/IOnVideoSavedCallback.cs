/*
 * Binds the Java OnVideoSavedCallback interface. A managed class implementing it gets a Java
 * peer whose onError and onVideoSaved calls reach it through the handlers of
 * IOnVideoSavedCallbackInvoker; a Java implementation is wrapped by that invoker.
 */
using Android.Runtime;
using Java.Interop;

namespace AndroidX.Camera.View.Video;

/// <java-name>androidx/camera/view/video/OnVideoSavedCallback</java-name>
[global::Android.Runtime.Register ("androidx/camera/view/video/OnVideoSavedCallback", "", "AndroidX.Camera.View.Video.IOnVideoSavedCallbackInvoker")]
public partial interface IOnVideoSavedCallback : IJavaObject, IJavaPeerable {

	/// <java-name>onError</java-name>
	[global::Android.Runtime.Register ("onError", "(ILjava/lang/String;Ljava/lang/Throwable;)V", "GetOnError_ILjava_lang_String_Ljava_lang_Throwable_Handler:AndroidX.Camera.View.Video.IOnVideoSavedCallbackInvoker, AndroidX.Camera.View")]
	void OnError (int errorCode, string? message, global::Java.Lang.Throwable? cause);

	/// <java-name>onVideoSaved</java-name>
	[global::Android.Runtime.Register ("onVideoSaved", "(Landroidx/camera/view/video/OutputFileResults;)V", "GetOnVideoSaved_Landroidx_camera_view_video_OutputFileResults_Handler:AndroidX.Camera.View.Video.IOnVideoSavedCallbackInvoker, AndroidX.Camera.View")]
	void OnVideoSaved (global::AndroidX.Camera.View.Video.OutputFileResults? outputFileResults);
}
