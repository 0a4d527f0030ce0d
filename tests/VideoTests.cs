/*
 * Recording metadata built in Java and subclassed in C#, and saved-video callbacks called in
 * both directions, through the binding on the stand-in host.
 */
using Android.Locations;
using Android.Runtime;
using AndroidX.Camera.View.Video;
using Stubs;
using Xunit;
using static AndroidX.Camera.View.Tests.Host;

namespace AndroidX.Camera.View.Tests;

/// <summary>
/// Checks recording metadata and saved-video callbacks in both directions: Java objects called from
/// C# through the binding's invoker wrappers, and C# subclasses and implementations called from
/// Java through JNI. The static constructor registers a Java callback class whose two methods
/// append each call to the static received list. Because that list is static, the test that uses it
/// keeps only the calls made on the object it created. The nested app types are built with
/// IntPtr.Zero or no handle, so the VM gives them a Java object of their own, and Java calls on it
/// reach their overrides.
/// </summary>
public class VideoTests {
	// An app's own Java saved-video callback, recording each call it receives.
	static readonly List<(object Self, string Method, object? [] Args)> received = new ();

	static VideoTests ()
	{
		// The class implements the registered callback interface, so JClass.IsAssignableTo accepts
		// it wherever that interface is expected.
		var callback = Vm.DefineClass ("com/example/app/RecordingCallback", Vm.FindClass ("java/lang/Object"),
			Vm.FindClass ("androidx/camera/view/video/OnVideoSavedCallback"));
		callback.Methods ["<init>.()V"] = (s, a) => null;
		// Each key is name plus full JNI signature, the same form that method IDs resolve to.
		callback.Methods ["onError.(ILjava/lang/String;Ljava/lang/Throwable;)V"] = (s, a) => Record (s, "onError", a);
		callback.Methods ["onVideoSaved.(Landroidx/camera/view/video/OutputFileResults;)V"] = (s, a) => Record (s, "onVideoSaved", a);
	}

	static object? Record (JObject self, string method, object? [] args)
	{
		// The lock guards the static list, which the assertions also read.
		lock (received)
			received.Add ((self, method, args));
		return null;
	}

	static OutputFileResults NewResults () =>
		Java.Lang.Object.GetObject<OutputFileResults> (NewJava ("androidx/camera/view/video/OutputFileResults"), JniHandleOwnership.TransferLocalRef)!;

	[Fact]
	public void JavaBuiltMetadata_CarriesTheLocation ()
	{
		var loc = new Location ("gps") { Latitude = 48.85, Longitude = 2.35 };
		var metadata = Metadata.InvokeBuilder ().SetLocation (loc)!.Build ();
		Assert.Equal ("MetadataInvoker", metadata.GetType ().Name);
		// A Java-built metadata comes back as the binding's invoker, with the coordinates set on
		// the builder.
		Assert.Equal ((48.85, 2.35), (metadata.Location!.Latitude, metadata.Location.Longitude));

		// Building without a location, or after setting null, both give a null Location.
		Assert.Null (Metadata.InvokeBuilder ().Build ().Location);
		Assert.Null (Metadata.InvokeBuilder ().SetLocation (null)!.Build ().Location);
	}

	/// <summary>
	/// Java's getLocation on this object reaches the override through the dispatchers Vm generates
	/// from the registered members of its base types.
	/// </summary>
	class AppMetadata (Location? location) : Metadata (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
		public override Location? Location => location;
	}

	/// <summary>
	/// SetLocation returns this, so a chained call from Java must give back the same managed
	/// builder.
	/// </summary>
	class AppBuilder () : Metadata.Builder (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
		public Location? Stored;

		public override Metadata.Builder SetLocation (Location? location)
		{
			Stored = location;
			return this;
		}

		public override Metadata Build () => new AppMetadata (Stored);
	}

	[Fact]
	public void CSharpMetadataAndBuilder_ReachedFromJava ()
	{
		var loc = new Location ("gps") { Latitude = 1.5 };
		var builder = new AppBuilder ();
		const string setLocation = "(Landroid/location/Location;)Landroidx/camera/view/video/Metadata$Builder;";
		var chained = CallJava (builder, "setLocation", setLocation, new JValue (loc));
		// The returned handle is a fresh reference; wrapping it must find the existing builder,
		// not make a new wrapper.
		Assert.Same (builder, Java.Lang.Object.GetObject<Metadata.Builder> (chained, JniHandleOwnership.TransferLocalRef));
		Assert.Same (loc, builder.Stored);

		var built = Java.Lang.Object.GetObject<Metadata> (CallJava (builder, "build", "()Landroidx/camera/view/video/Metadata;"), JniHandleOwnership.TransferLocalRef)!;
		// Build returned a C# AppMetadata, so wrapping its handle yields that instance, not an
		// invoker.
		Assert.IsType<AppMetadata> (built);
		var javaLocation = CallJava (built, "getLocation", "()Landroid/location/Location;");
		// The Location crosses into Java and back twice and is still the very same managed object.
		Assert.Same (loc, Java.Lang.Object.GetObject<Location> (javaLocation, JniHandleOwnership.TransferLocalRef));

		// A zero handle is Vm's null, so the override receives null.
		CallJava (builder, "setLocation", setLocation, new JValue (IntPtr.Zero));
		Assert.Null (builder.Stored);
		// A null Location goes back to Java as the zero handle.
		Assert.Equal (IntPtr.Zero, CallJava (new AppMetadata (null), "getLocation", "()Landroid/location/Location;"));
	}

	[Fact]
	public void JavaCallback_WrappedAndCalledFromCSharp ()
	{
		var handle = NewJava ("com/example/app/RecordingCallback");
		var callback = Java.Lang.Object.GetObject<IOnVideoSavedCallback> (handle, JniHandleOwnership.TransferLocalRef)!;
		// A Java-only implementation is wrapped in the binding's interface invoker.
		Assert.IsType<IOnVideoSavedCallbackInvoker> (callback);
		var throwable = new Java.Lang.Throwable ("disk full");
		var results = NewResults ();
		callback.OnError (3, "not saved", throwable);
		callback.OnVideoSaved (results);

		var target = Vm.Deref (callback.Handle);
		lock (received) {
			var calls = received.Where (c => c.Self == target).ToList ();
			Assert.Equal (2, calls.Count);
			Assert.Equal (["onError", "onVideoSaved"], calls.Select (c => c.Method));
			// Int arguments arrive as values, the string as a string, and objects as the JObjects
			// behind their handles.
			Assert.Equal ([3, "not saved", Vm.Deref (throwable.Handle)], calls [0].Args);
			Assert.Equal ([Vm.Deref (results.Handle)], calls [1].Args);
		}
		var cls = Vm.FindClass ("com/example/app/RecordingCallback");
		int classRefs = Vm.LiveReferencesTo (cls);
		((Java.Lang.Object) callback).Dispose ();
		// Disposing the wrapper must free exactly one reference to the callback's class: one fewer
		// live reference, no more and no less.
		Assert.Equal (classRefs - 1, Vm.LiveReferencesTo (cls));
	}

	[Fact]
	public void WrappingANonCallback_ThrowsInvalidCastNamingItsClass ()
	{
		var results = NewJava ("androidx/camera/view/video/OutputFileResults");
		// OutputFileResults does not implement the callback interface; the message names its Java
		// class in dotted form.
		var e = Assert.Throws<InvalidCastException> (() => Java.Lang.Object.GetObject<IOnVideoSavedCallback> (results, JniHandleOwnership.TransferLocalRef));
		Assert.Contains ("androidx.camera.view.video.OutputFileResults", e.Message);
	}

	/// <summary>
	/// AppCallback declares no Register attributes itself, so Java reaches its methods only through
	/// dispatchers taken from the registered members of its base types and interfaces.
	/// </summary>
	class AppCallback : Java.Lang.Object, IOnVideoSavedCallback {
		public readonly List<object?> Calls = new ();

		public void OnError (int errorCode, string? message, Java.Lang.Throwable? cause) => Calls.AddRange ([errorCode, message, cause]);

		public void OnVideoSaved (OutputFileResults? outputFileResults) => Calls.Add (outputFileResults);
	}

	[Fact]
	public void CSharpCallback_ReachedFromJava ()
	{
		var callback = new AppCallback ();
		var throwable = new Java.Lang.Throwable ("disk full");
		var results = NewResults ();
		// A string argument from Java must be a Java string reference; OnError receives it as the
		// managed string, as the assert shows.
		var message = JNIEnv.NewString ("not saved");
		CallJava (callback, "onError", "(ILjava/lang/String;Ljava/lang/Throwable;)V", new JValue (3), new JValue (message), new JValue (throwable));
		CallJava (callback, "onVideoSaved", "(Landroidx/camera/view/video/OutputFileResults;)V", new JValue (results));
		// The throwable and results arrive as the very wrappers made above, found again from their
		// Java objects, not as new wrappers.
		Assert.Equal ([3, "not saved", throwable, results], callback.Calls);
	}
}
