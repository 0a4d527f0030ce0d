/*
 * The preview view's enums, controller and frame data, through the binding's public API on the
 * stand-in host. Each test does the host's part: it makes the Java PreviewView as the
 * layout inflater would, wraps its handle and, where needed, lays it out.
 */
using Android.Runtime;
using Stubs;
using Xunit;
using static AndroidX.Camera.View.Tests.Host;

namespace AndroidX.Camera.View.Tests;

/// <summary>
/// Checks the preview view's scale-type and implementation-mode enums, its controller property and
/// its frame and view data against the simulated VM. Each test gets a fresh view from NewView,
/// which builds the Java object with the no-argument constructor and hands that local reference to
/// the wrapper. The static constructor registers an app controller class before any test runs, so a
/// test can create it by name through JNI.
/// </summary>
public class PreviewViewTests {
	// An app's own Java controller, as the app's Java code would declare it.
	static PreviewViewTests ()
	{
		// Vm.New looks up constructors only in the class's own Methods, not in its super class, so
		// the no-argument constructor that NewJava asks for must be added here; it does nothing.
		Vm.DefineClass ("com/example/app/AppCameraController", Vm.FindClass ("androidx/camera/view/CameraController"))
			.Methods ["<init>.()V"] = (s, a) => null;
	}

	static PreviewView NewView () =>
		Java.Lang.Object.GetObject<PreviewView> (NewJava ("androidx/camera/view/PreviewView"), JniHandleOwnership.TransferLocalRef)!;

	[Fact]
	public void ScaleType_ConstantsValueOfValuesAndRoundTrip ()
	{
		// Values come back in declaration order, and ToString gives the Java constant name, not
		// the C# member name.
		Assert.Equal (["FILL_START", "FILL_CENTER", "FILL_END", "FIT_START", "FIT_CENTER", "FIT_END"],
			PreviewView.ScaleType.Values ().Select (v => v.ToString ()));
		// Same, not Equal: ValueOf must return the one wrapper kept for each constant.
		Assert.Same (PreviewView.ScaleType.FitEnd, PreviewView.ScaleType.ValueOf ("FIT_END"));
		Assert.Equal ("FILL_START", PreviewView.ScaleType.FillStart.ToString ());
		var view = NewView ();
		// A new view starts at FILL_CENTER, and a value that is set is read back as the very same
		// wrapper.
		Assert.Same (PreviewView.ScaleType.FillCenter, view.GetScaleType ());
		view.SetScaleType (PreviewView.ScaleType.FitStart);
		Assert.Same (PreviewView.ScaleType.FitStart, view.GetScaleType ());
	}

	[Fact]
	public void ScaleType_ValueOfBadNameThrowsAndFreesTheName ()
	{
		// Names are case sensitive, so the lower-case form of a valid constant fails; the Java
		// exception surfaces as Java.Lang.Throwable with the bad name in its message.
		var e = Assert.Throws<Java.Lang.Throwable> (() => PreviewView.ScaleType.ValueOf ("fill_center"));
		Assert.Contains ("fill_center", e.Message);
		// The Java string made for the name must be freed even when ValueOf throws; a leaked
		// reference would make this count 1.
		Assert.Equal (0, Vm.LiveReferencesTo ("fill_center"));
		// A null name throws too, rather than returning null.
		Assert.Throws<Java.Lang.Throwable> (() => PreviewView.ScaleType.ValueOf (null!));
	}

	[Fact]
	public void ImplementationMode_ConstantsValueOfValuesAndRoundTrip ()
	{
		Assert.Equal (["PERFORMANCE", "COMPATIBLE"], PreviewView.ImplementationMode.Values ().Select (v => v.ToString ()));
		Assert.Same (PreviewView.ImplementationMode.Compatible, PreviewView.ImplementationMode.ValueOf ("COMPATIBLE"));
		var view = NewView ();
		// PERFORMANCE is the default for a new view.
		Assert.Same (PreviewView.ImplementationMode.Performance, view.GetImplementationMode ());
		view.SetImplementationMode (PreviewView.ImplementationMode.Compatible);
		Assert.Same (PreviewView.ImplementationMode.Compatible, view.GetImplementationMode ());
		Assert.Throws<Java.Lang.Throwable> (() => PreviewView.ImplementationMode.ValueOf ("compatible"));
	}

	/// <summary>
	/// Built with IntPtr.Zero, like an app's own subclass that has no Java object yet.
	/// </summary>
	class AppController : CameraController {
		public AppController () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
		}
	}

	[Fact]
	public void Controller_JavaAndManagedControllersRoundTrip ()
	{
		var view = NewView ();
		Assert.Null (view.Controller);

		var javaController = NewJava ("com/example/app/AppCameraController");
		// The controller is set from the Java side, so the managed getter meets an object with no
		// managed peer and must wrap it in the binding's invoker.
		CallJava (view, "setController", "(Landroidx/camera/view/CameraController;)V", new JValue (javaController));
		var wrapped = view.Controller;
		Assert.Equal ("CameraControllerInvoker", wrapped!.GetType ().Name);
		// Compared by the object behind each handle, since the wrapper may hold a different
		// reference to the same Java object.
		Assert.Same (Vm.Deref (javaController), Vm.Deref (wrapped.Handle));
		// A second read returns the same wrapper rather than a new one.
		Assert.Same (wrapped, view.Controller);

		view.Controller = null;
		Assert.Null (view.Controller);

		var managed = new AppController ();
		view.Controller = managed;
		// A managed controller set from C# comes back as the same instance, not as an invoker.
		Assert.Same (managed, view.Controller);
	}

	[Fact]
	public void FrameAndViewData_NullBeforeLayoutThenSizedAndTyped ()
	{
		var view = NewView ();
		Assert.Null (view.Bitmap);
		Assert.Null (view.ViewPort);

		// Lays the view out at 640 by 480 from Java; left and top are 0, so right and bottom equal
		// the size.
		CallJava (view, "layout", "(IIII)V", new JValue (0), new JValue (0), new JValue (640), new JValue (480));
		var bitmap = view.Bitmap!;
		Assert.Equal ((640, 480), (bitmap.Width, bitmap.Height));
		Assert.Equal (0, view.ViewPort!.Rotation);
		// ViewPort uses rotation 0, while GetViewPort carries the given rotation through, here 3.
		Assert.Equal (3, view.GetViewPort (3).Rotation);
		Assert.NotNull (view.MeteringPointFactory);
		Assert.NotNull (view.OutputTransform);
		// Each read of the stream state returns the same object.
		Assert.Same (view.PreviewStreamState, view.PreviewStreamState);
		Assert.NotNull (view.PreviewStreamState);
		Assert.IsAssignableFrom<AndroidX.Camera.Core.Preview.ISurfaceProvider> (view.SurfaceProvider);
	}
}
