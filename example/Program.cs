/*
 * Example: does the host app's part on the stand-in JVM (declares the app's Java classes, inflates
 * and lays out a PreviewView) and runs each job of the binding, printing what comes back.
 */
using Android.Locations;
using Android.Runtime;
using AndroidX.Camera.View;
using AndroidX.Camera.View.Video;
using Stubs;
using static AndroidX.Camera.View.Tests.Host;

// Java toString as a "name.signature" key, the form the Methods tables and Vm.Invoke take.
const string ToString = "toString.()Ljava/lang/String;";

// The app's own Java classes: a camera controller and a saved-video callback that prints its calls.
Vm.DefineClass ("com/example/app/AppCameraController", Vm.FindClass ("androidx/camera/view/CameraController"))
	.Methods ["<init>.()V"] = (s, a) => null;
var javaCallback = Vm.DefineClass ("com/example/app/PrintingCallback", Vm.FindClass ("java/lang/Object"),
	Vm.FindClass ("androidx/camera/view/video/OnVideoSavedCallback"));
// JNIEnv.GetMethodID looks up "<init>" only in the class's own Methods, so a class made through
// JNIEnv.NewObject needs its own constructor entry even when it does nothing.
javaCallback.Methods ["<init>.()V"] = (s, a) => null;
// Arguments come in signature order: the int code, the message, then the Throwable, which prints
// through its Java toString, e.g. "java.lang.Throwable: disk full".
javaCallback.Methods ["onError.(ILjava/lang/String;Ljava/lang/Throwable;)V"] = (s, a) => Print ($"Java onError({a [0]}, {a [1]}, {Vm.Invoke (a [2], ToString)})");
javaCallback.Methods ["onVideoSaved.(Landroidx/camera/view/video/OutputFileResults;)V"] = (s, a) => Print ($"Java onVideoSaved({Vm.Invoke (a [0], ToString)})");

// 1, 2. Scale type and implementation mode.
var view = Java.Lang.Object.GetObject<PreviewView> (NewJava ("androidx/camera/view/PreviewView"), JniHandleOwnership.TransferLocalRef)!;
// Prints the six constants in declaration order, FILL_START to FIT_END; a new PreviewView starts
// at FILL_CENTER.
Console.WriteLine ($"scale types: {string.Join (", ", PreviewView.ScaleType.Values ().Select (v => v.ToString ()))}; default {view.GetScaleType ()}");
view.SetScaleType (PreviewView.ScaleType.ValueOf ("FIT_END"));
Console.WriteLine ($"after SetScaleType: {view.GetScaleType ()}");
try {
	// valueOf matches names exactly, so the lower-case name finds no constant and Java throws
	// IllegalArgumentException, caught here as a Java.Lang.Throwable.
	PreviewView.ScaleType.ValueOf ("fill_center");
} catch (Java.Lang.Throwable e) {
	Console.WriteLine ($"ValueOf(\"fill_center\") threw: {e}");
}
Console.WriteLine ($"modes: {string.Join (", ", PreviewView.ImplementationMode.Values ().Select (v => v.ToString ()))}; default {view.GetImplementationMode ()}");
view.SetImplementationMode (PreviewView.ImplementationMode.Compatible);
Console.WriteLine ($"after SetImplementationMode: {view.GetImplementationMode ()}");

// 3. Controller: the app's Java controller, set through Java, read back through the binding.
Console.WriteLine ($"controller on a new view: {view.Controller?.ToString () ?? "null"}");
CallJava (view, "setController", "(Landroidx/camera/view/CameraController;)V", new JValue (NewJava ("com/example/app/AppCameraController")));
// The Java controller has no managed peer and CameraController is abstract, so GetObject wraps it
// in a CameraControllerInvoker, whose type name is printed.
Console.WriteLine ($"controller: {view.Controller} as {view.Controller!.GetType ().Name}");

// 4. Frame and view data, before and after the host lays the view out.
Console.WriteLine ($"before layout: bitmap {view.Bitmap?.ToString () ?? "null"}, viewport {view.ViewPort?.ToString () ?? "null"}");
// Gives width 1280 - 0 and height 720 - 0; getBitmap and getViewPort return null until both are
// above zero, as the line before shows.
CallJava (view, "layout", "(IIII)V", new JValue (0), new JValue (0), new JValue (1280), new JValue (720));
Console.WriteLine ($"bitmap {view.Bitmap!.Width}x{view.Bitmap.Height}, viewport rotation {view.ViewPort!.Rotation}, GetViewPort(1) rotation {view.GetViewPort (1).Rotation}");
// The Java surface provider has no managed peer and the property's type is an interface, so it
// comes back as an ISurfaceProviderInvoker.
Console.WriteLine ($"metering {view.MeteringPointFactory}, transform {view.OutputTransform}, stream state {view.PreviewStreamState}, surface provider {view.SurfaceProvider!.GetType ().Name}");

// 5, 6. Recording metadata built in Java, and Java building through a C# builder.
var location = new Location ("gps") { Latitude = 48.8584, Longitude = 2.2945 };
// builder() returns a Java builder; Build makes a Java Metadata with no managed peer, so it comes
// back as a MetadataInvoker.
var metadata = Metadata.InvokeBuilder ().SetLocation (location)!.Build ();
Console.WriteLine ($"Java-built {metadata.GetType ().Name}: location {metadata.Location!.Latitude}, {metadata.Location.Longitude}");
// The zero handle AppBuilder passes to its base makes Java.Lang.Object create a new Java object
// for it, on which Java can then call setLocation and build.
var builder = new AppBuilder ();
// setLocation returns the builder it was called on, so GetObject finds this AppBuilder as the
// existing peer instead of making a new one.
var chained = Java.Lang.Object.GetObject<Metadata.Builder> (CallJava (builder, "setLocation", "(Landroid/location/Location;)Landroidx/camera/view/video/Metadata$Builder;", new JValue (location)), JniHandleOwnership.TransferLocalRef)!;
var csharpBuilt = Java.Lang.Object.GetObject<Metadata> (CallJava (chained, "build", "()Landroidx/camera/view/video/Metadata;"), JniHandleOwnership.TransferLocalRef)!;
var javaLocation = Java.Lang.Object.GetObject<Location> (CallJava (csharpBuilt, "getLocation", "()Landroid/location/Location;"), JniHandleOwnership.TransferLocalRef);
Console.WriteLine ($"Java called setLocation, build, getLocation on the C# builder and {csharpBuilt.GetType ().Name}: location {javaLocation!.Latitude}, {javaLocation.Longitude}");

// 7, 8. Saved-video callbacks both ways.
var results = Java.Lang.Object.GetObject<OutputFileResults> (NewJava ("androidx/camera/view/video/OutputFileResults"), JniHandleOwnership.TransferLocalRef)!;
// PrintingCallback has no managed peer, so GetObject wraps the Java object in
// IOnVideoSavedCallbackInvoker and the two calls below run the Java lambdas.
var callback = Java.Lang.Object.GetObject<IOnVideoSavedCallback> (NewJava ("com/example/app/PrintingCallback"), JniHandleOwnership.TransferLocalRef)!;
callback.OnError (2, "no space", new Java.Lang.Throwable ("disk full"));
callback.OnVideoSaved (results);
var managed = new AppCallback ();
// The message goes over as a Java string handle from JNIEnv.NewString, and the Throwable as its
// own handle.
CallJava (managed, "onError", "(ILjava/lang/String;Ljava/lang/Throwable;)V", new JValue (2), new JValue (JNIEnv.NewString ("no space")), new JValue (new Java.Lang.Throwable ("disk full")));
CallJava (managed, "onVideoSaved", "(Landroidx/camera/view/video/OutputFileResults;)V", new JValue (results));

// Returns null so it can end a method lambda, which must return a value; a void Java method gives
// null.
static object? Print (string line)
{
	Console.WriteLine (line);
	return null;
}

class AppMetadata (Location? location) : Metadata (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
	public override Location? Location => location;
}

class AppBuilder () : Metadata.Builder (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
	Location? location;

	public override Metadata.Builder SetLocation (Location? location)
	{
		this.location = location;
		return this;
	}

	/// <summary>
	/// Each call makes a new AppMetadata holding the last location set, or null if SetLocation was
	/// never called.
	/// </summary>
	public override Metadata Build () => new AppMetadata (location);
}

class AppCallback : Java.Lang.Object, IOnVideoSavedCallback {
	public void OnError (int errorCode, string? message, Java.Lang.Throwable? cause) => Console.WriteLine ($"C# OnError({errorCode}, {message}, {cause})");

	public void OnVideoSaved (OutputFileResults? outputFileResults) => Console.WriteLine ($"C# OnVideoSaved({outputFileResults})");
}
