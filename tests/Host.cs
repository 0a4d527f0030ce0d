/*
 * The host app's part in the tests and the example: making Java objects and calling Java methods
 * over JNI, as the app's Java code and layout inflater would.
 */
using Android.Runtime;

namespace AndroidX.Camera.View.Tests;

static class Host {
	public static IntPtr NewJava (string className)
	{
		var c = JNIEnv.FindClass (className);
		return JNIEnv.NewObject (c, JNIEnv.GetMethodID (c, "<init>", "()V"));
	}

	public static IntPtr CallJava (Java.Lang.Object target, string name, string signature, params JValue [] args) =>
		JNIEnv.CallObjectMethod (target.Handle, JNIEnv.GetMethodID (JNIEnv.GetObjectClass (target.Handle), name, signature), args);
}
