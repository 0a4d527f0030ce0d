/*
 * Stand-in for the Java classes running in the simulated JVM: the java.lang and Android
 * framework classes the binding touches, the androidx camera-view Java library it wraps (written
 * from the binding's callers). An app's own Java classes are declared by the app through
 * Vm.DefineClass.
 */
namespace Stubs;

static class JavaLibrary {
	const string Preview = "androidx/camera/view/PreviewView";
	const string Video = "androidx/camera/view/video/";

	public static void Define ()
	{
		var obj = Vm.DefineClass ("java/lang/Object", null);
		obj.Methods ["<init>.()V"] = (s, a) => null;
		// The hex after "@" is the object's Id here, where Java's Object.toString uses its
		// hashCode.
		obj.Methods ["toString.()Ljava/lang/String;"] = (s, a) => s.Class.Name.Replace ('/', '.') + "@" + s.Id.ToString ("x");
		Vm.DefineClass ("java/lang/String", obj);
		Vm.DefineClass ("java/lang/Class", obj);

		var throwable = Vm.DefineClass ("java/lang/Throwable", obj);
		throwable.Methods ["<init>.(Ljava/lang/String;)V"] = (s, a) => s ["message"] = a [0];
		throwable.Methods ["getMessage.()Ljava/lang/String;"] = (s, a) => s ["message"];
		throwable.Methods ["toString.()Ljava/lang/String;"] = (s, a) => s.Class.Name.Replace ('/', '.') + (s ["message"] is string m ? ": " + m : "");
		foreach (var name in new [] { "IllegalArgumentException", "NullPointerException", "AbstractMethodError", "NoSuchMethodError", "NoSuchFieldError", "NoClassDefFoundError" })
			Vm.DefineClass ("java/lang/" + name, throwable);

		var javaEnum = Vm.DefineClass ("java/lang/Enum", obj);
		javaEnum.Methods ["toString.()Ljava/lang/String;"] = (s, a) => s ["name"];

		var view = Vm.DefineClass ("android/view/View", obj);
		view.Methods ["layout.(IIII)V"] = (s, a) => {
			s ["width"] = (int) a [2]! - (int) a [0]!;
			s ["height"] = (int) a [3]! - (int) a [1]!;
			return null;
		};
		var frameLayout = Vm.DefineClass ("android/widget/FrameLayout", view);

		var bitmap = Vm.DefineClass ("android/graphics/Bitmap", obj);
		bitmap.Methods ["getWidth.()I"] = (s, a) => s ["width"];
		bitmap.Methods ["getHeight.()I"] = (s, a) => s ["height"];

		var location = Vm.DefineClass ("android/location/Location", obj);
		location.Methods ["<init>.(Ljava/lang/String;)V"] = (s, a) => {
			s ["provider"] = a [0];
			s ["latitude"] = s ["longitude"] = 0.0;
			return null;
		};
		location.Methods ["getLatitude.()D"] = (s, a) => s ["latitude"];
		location.Methods ["setLatitude.(D)V"] = (s, a) => s ["latitude"] = a [0];
		location.Methods ["getLongitude.()D"] = (s, a) => s ["longitude"];
		location.Methods ["setLongitude.(D)V"] = (s, a) => s ["longitude"] = a [0];

		var viewPort = Vm.DefineClass ("androidx/camera/core/ViewPort", obj);
		viewPort.Methods ["getRotation.()I"] = (s, a) => s ["rotation"];
		var meteringPointFactory = Vm.DefineClass ("androidx/camera/core/MeteringPointFactory", obj);
		var surfaceProvider = Vm.DefineClass ("androidx/camera/core/Preview$SurfaceProvider", null);
		var liveData = Vm.DefineClass ("androidx/lifecycle/LiveData", obj);
		var outputTransform = Vm.DefineClass ("androidx/camera/view/transform/OutputTransform", obj);

		Vm.DefineClass ("androidx/camera/view/CameraController", obj);

		var scaleType = DefineEnum (Preview + "$ScaleType", "FILL_START", "FILL_CENTER", "FILL_END", "FIT_START", "FIT_CENTER", "FIT_END");
		var mode = DefineEnum (Preview + "$ImplementationMode", "PERFORMANCE", "COMPATIBLE");

		// PreviewView as the layout inflater makes it, with no size until the host lays it out.
		var preview = Vm.DefineClass (Preview, frameLayout);
		var previewSurfaceProvider = Vm.DefineClass (Preview + "$1", obj, surfaceProvider);
		preview.Methods ["<init>.()V"] = (s, a) => {
			s ["width"] = s ["height"] = 0;
			s ["scaleType"] = scaleType.StaticFields ["FILL_CENTER.L" + scaleType.Name + ";"];
			s ["mode"] = mode.StaticFields ["PERFORMANCE.L" + mode.Name + ";"];
			s ["meteringPointFactory"] = new JObject (meteringPointFactory);
			s ["streamState"] = new JObject (liveData);
			s ["surfaceProvider"] = new JObject (previewSurfaceProvider);
			return null;
		};
		Property (preview, "ScaleType", "scaleType", "L" + scaleType.Name + ";");
		Property (preview, "ImplementationMode", "mode", "L" + mode.Name + ";");
		Property (preview, "Controller", "controller", "Landroidx/camera/view/CameraController;");
		preview.Methods ["getMeteringPointFactory.()Landroidx/camera/core/MeteringPointFactory;"] = (s, a) => s ["meteringPointFactory"];
		preview.Methods ["getPreviewStreamState.()Landroidx/lifecycle/LiveData;"] = (s, a) => s ["streamState"];
		preview.Methods ["getSurfaceProvider.()Landroidx/camera/core/Preview$SurfaceProvider;"] = (s, a) => s ["surfaceProvider"];
		// Gives a new transform on every call, even before layout; the real getOutputTransform
		// returns null while the preview is not ready.
		preview.Methods ["getOutputTransform.()Landroidx/camera/view/transform/OutputTransform;"] = (s, a) => new JObject (outputTransform);
		// Returns a bitmap the size of the view as soon as it is laid out, with no camera running;
		// the real PreviewView.getBitmap returns null until the camera preview has started.
		preview.Methods ["getBitmap.()Landroid/graphics/Bitmap;"] = (s, a) => {
			if (!LaidOut (s))
				return null;
			var b = new JObject (bitmap);
			b ["width"] = s ["width"];
			b ["height"] = s ["height"];
			return b;
		};
		JObject? NewViewPort (JObject s, int rotation)
		{
			if (!LaidOut (s))
				return null;
			var v = new JObject (viewPort);
			v ["aspectRatio"] = (double) (int) s ["width"]! / (int) s ["height"]!;
			v ["rotation"] = rotation;
			return v;
		}
		// Uses rotation 0, where the real getViewPort() takes the rotation of the display the view
		// is attached to.
		preview.Methods ["getViewPort.()Landroidx/camera/core/ViewPort;"] = (s, a) => NewViewPort (s, 0);
		preview.Methods ["getViewPort.(I)Landroidx/camera/core/ViewPort;"] = (s, a) => NewViewPort (s, (int) a [0]!);

		// Recording metadata: an abstract Metadata and Builder, and the Java builder builder() returns.
		var metadata = Vm.DefineClass (Video + "Metadata", obj);
		var builder = Vm.DefineClass (Video + "Metadata$Builder", obj);
		var javaMetadata = Vm.DefineClass (Video + "Metadata$Built", metadata);
		javaMetadata.Methods ["getLocation.()Landroid/location/Location;"] = (s, a) => s ["location"];
		var javaBuilder = Vm.DefineClass (Video + "Metadata$Builder$Java", builder);
		javaBuilder.Methods ["setLocation.(Landroid/location/Location;)Landroidx/camera/view/video/Metadata$Builder;"] = (s, a) => {
			s ["location"] = a [0];
			return s;
		};
		javaBuilder.Methods ["build.()Landroidx/camera/view/video/Metadata;"] = (s, a) => {
			var m = new JObject (javaMetadata);
			m ["location"] = s ["location"];
			return m;
		};
		metadata.Statics ["builder.()Landroidx/camera/view/video/Metadata$Builder;"] = a => new JObject (javaBuilder);

		Vm.DefineClass (Video + "OnVideoSavedCallback", null);
		Vm.DefineClass (Video + "OutputFileResults", obj).Methods ["<init>.()V"] = (s, a) => null;
	}

	static bool LaidOut (JObject view) => (int) view ["width"]! > 0 && (int) view ["height"]! > 0;

	static void Property (JClass c, string name, string field, string descriptor)
	{
		c.Methods [$"get{name}.(){descriptor}"] = (s, a) => s [field];
		c.Methods [$"set{name}.({descriptor})V"] = (s, a) => s [field] = a [0];
	}

	/// <summary>A Java enum with its constants in declaration order, valueOf and values.</summary>
	static JClass DefineEnum (string name, params string [] constants)
	{
		var c = Vm.DefineClass (name, Vm.FindClass ("java/lang/Enum"));
		var values = new object? [constants.Length];
		for (int i = 0; i < constants.Length; i++) {
			var e = new JObject (c);
			e ["name"] = constants [i];
			e ["ordinal"] = i;
			c.StaticFields [$"{constants [i]}.L{name};"] = values [i] = e;
		}
		c.Statics [$"valueOf.(Ljava/lang/String;)L{name};"] = a => a [0] is not string n
			? throw Vm.Throw ("java/lang/NullPointerException", "Name is null")
			: values.FirstOrDefault (v => (string) ((JObject) v!) ["name"]! == n)
				?? throw Vm.Throw ("java/lang/IllegalArgumentException", $"No enum constant {name.Replace ('/', '.').Replace ('$', '.')}.{n}");
		c.Statics [$"values.()[L{name};"] = a => values.Clone ();
		return c;
	}
}
