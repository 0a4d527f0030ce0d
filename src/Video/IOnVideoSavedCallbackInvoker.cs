/*
 * Lets managed code call a Java OnVideoSavedCallback object, and forwards calls that arrive from
 * Java to the managed callback object behind a handle. Outgoing calls look up the Java method ID
 * on first use, against the runtime class stored during construction, and then call it on Handle.
 * Incoming calls reach the static n_ handlers, which resolve the callback and its arguments from
 * handles without taking ownership and then call the interface methods. Each handler delegate is
 * kept in a static field after it is first created.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AndroidX.Camera.View.Video;

/// <java-name>androidx/camera/view/video/OnVideoSavedCallback</java-name>
[global::Android.Runtime.Register("androidx/camera/view/video/OnVideoSavedCallback", DoNotGenerateAcw = true)]
internal class IOnVideoSavedCallbackInvoker : global::Java.Lang.Object, global::AndroidX.Camera.View.Video.IOnVideoSavedCallback {

	static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/camera/view/video/OnVideoSavedCallback", typeof (IOnVideoSavedCallbackInvoker));

	static IntPtr java_class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	IntPtr class_ref;

	public new static global::AndroidX.Camera.View.Video.IOnVideoSavedCallback? GetObject(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.Video.IOnVideoSavedCallback>(handle, transfer);
	}

	/// <summary>
	/// Runs before the base constructor takes the handle, so a Java object that does not implement
	/// OnVideoSavedCallback throws InvalidCastException naming its actual class, and no wrapper is
	/// built.
	/// </summary>
	static IntPtr Validate(IntPtr handle)
	{
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "androidx.camera.view.video.OnVideoSavedCallback"));
		return handle;
	}

	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	public IOnVideoSavedCallbackInvoker(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// Stores a global reference to the object's runtime class rather than the interface, so
		// method IDs come from the concrete class; the temporary local class reference is freed
		// right away.
		var c = JNIEnv.GetObjectClass (Handle);
		class_ref = JNIEnv.NewGlobalRef (c);
		JNIEnv.DeleteLocalRef (c);
	}

	protected override void Dispose (bool disposing)
	{
		// Frees the global class reference taken in the constructor.
		if (class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (class_ref);
		class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}

	/// <summary>
	/// Created on first request and then reused; the static field keeps the delegate alive while
	/// native code may hold it.
	/// </summary>
	static Delegate? cb_onError_ILjava_lang_String_Ljava_lang_Throwable_;
#pragma warning disable 0169
	/// <summary>
	/// Warning 0169 is suppressed because nothing in C# calls these members directly.
	/// </summary>
	static Delegate GetOnError_ILjava_lang_String_Ljava_lang_Throwable_Handler()
	{
		if (cb_onError_ILjava_lang_String_Ljava_lang_Throwable_ is null)
			cb_onError_ILjava_lang_String_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPILL_V)n_OnError_ILjava_lang_String_Ljava_lang_Throwable_);
		return cb_onError_ILjava_lang_String_Ljava_lang_Throwable_;
	}

	static void n_OnError_ILjava_lang_String_Ljava_lang_Throwable_(IntPtr jnienv, IntPtr native__this, int errorCode, IntPtr native_message, IntPtr native_cause)
	{
		// DoNotTransfer on every handle because they belong to the Java caller; message is copied
		// into a managed string and cause is only wrapped, not owned.
		var __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.Video.IOnVideoSavedCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var message = global::Android.Runtime.JNIEnv.GetString(native_message, JniHandleOwnership.DoNotTransfer)!;
		var cause = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable>(native_cause, JniHandleOwnership.DoNotTransfer)!;
		__this.OnError(errorCode, message, cause);
	}
#pragma warning restore 0169

	IntPtr id_onError_ILjava_lang_String_Ljava_lang_Throwable_;
	public unsafe void OnError(int errorCode, string? message, global::Java.Lang.Throwable? cause)
	{
		// The method ID is cached per invoker instance, so only the first OnError call on each
		// instance pays for the lookup.
		if (id_onError_ILjava_lang_String_Ljava_lang_Throwable_ == IntPtr.Zero)
			id_onError_ILjava_lang_String_Ljava_lang_Throwable_ = JNIEnv.GetMethodID(class_ref, "onError", "(ILjava/lang/String;Ljava/lang/Throwable;)V");
		// The managed string becomes a Java local reference for this call only and is deleted once
		// the call has returned.
		IntPtr native_message = JNIEnv.NewString(message);
		JValue* __args = stackalloc JValue[3];
		__args[0] = new JValue(errorCode);
		__args[1] = new JValue(native_message);
		// cause is passed by its existing handle, so no new reference needs freeing.
		__args[2] = new JValue(cause);
		JNIEnv.CallVoidMethod(Handle, id_onError_ILjava_lang_String_Ljava_lang_Throwable_, __args);
		JNIEnv.DeleteLocalRef(native_message);
	}

	static Delegate? cb_onVideoSaved_Landroidx_camera_view_video_OutputFileResults_;
#pragma warning disable 0169
	static Delegate GetOnVideoSaved_Landroidx_camera_view_video_OutputFileResults_Handler()
	{
		if (cb_onVideoSaved_Landroidx_camera_view_video_OutputFileResults_ is null)
			cb_onVideoSaved_Landroidx_camera_view_video_OutputFileResults_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_OnVideoSaved_Landroidx_camera_view_video_OutputFileResults_);
		return cb_onVideoSaved_Landroidx_camera_view_video_OutputFileResults_;
	}

	static void n_OnVideoSaved_Landroidx_camera_view_video_OutputFileResults_(IntPtr jnienv, IntPtr native__this, IntPtr native_outputFileResults)
	{
		// Same non-owning resolution as the error handler; the results object is wrapped and
		// forwarded unchanged.
		var __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.Video.IOnVideoSavedCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var outputFileResults = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.Video.OutputFileResults>(native_outputFileResults, JniHandleOwnership.DoNotTransfer)!;
		__this.OnVideoSaved(outputFileResults);
	}
#pragma warning restore 0169

	IntPtr id_onVideoSaved_Landroidx_camera_view_video_OutputFileResults_;
	public unsafe void OnVideoSaved(global::AndroidX.Camera.View.Video.OutputFileResults? outputFileResults)
	{
		// Cached per instance like the onError ID.
		if (id_onVideoSaved_Landroidx_camera_view_video_OutputFileResults_ == IntPtr.Zero)
			id_onVideoSaved_Landroidx_camera_view_video_OutputFileResults_ = JNIEnv.GetMethodID(class_ref, "onVideoSaved", "(Landroidx/camera/view/video/OutputFileResults;)V");
		JValue* __args = stackalloc JValue[1];
		// outputFileResults goes to Java by its existing handle, so nothing needs freeing
		// afterwards.
		__args[0] = new JValue(outputFileResults);
		JNIEnv.CallVoidMethod(Handle, id_onVideoSaved_Landroidx_camera_view_video_OutputFileResults_, __args);
	}

}
