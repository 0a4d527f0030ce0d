/*
 * Stand-in for the Android framework bindings (Android.Widget, Android.Graphics,
 * Android.Locations) and the other AndroidX binding packages the camera-view binding uses
 * (AndroidX.Camera.Core, AndroidX.Lifecycle): just the types and members it calls, on the
 * simulated JVM in Jvm.cs.
 */
using Android.Runtime;
using Stubs;

namespace Android.Widget {
	/// <summary>
	/// Derives straight from Java.Lang.Object here, where the real FrameLayout derives from
	/// ViewGroup and View.
	/// </summary>
	[Register ("android/widget/FrameLayout", DoNotGenerateAcw = true)]
	public class FrameLayout : Java.Lang.Object {
		protected FrameLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}

namespace Android.Graphics {
	[Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed class Bitmap : Java.Lang.Object {
		internal Bitmap (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public int Width => (int) CallJava ("getWidth.()I")!;

		public int Height => (int) CallJava ("getHeight.()I")!;
	}
}

namespace Android.Locations {
	[Register ("android/location/Location", DoNotGenerateAcw = true)]
	public class Location : Java.Lang.Object {
		public Location (string? provider)
			: base (Vm.Guard (() => Vm.NewRef (Vm.New ("android/location/Location", "(Ljava/lang/String;)V", provider))), JniHandleOwnership.TransferLocalRef)
		{
		}

		protected Location (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public double Latitude {
			get => (double) CallJava ("getLatitude.()D")!;
			set => CallJava ("setLatitude.(D)V", value);
		}

		public double Longitude {
			get => (double) CallJava ("getLongitude.()D")!;
			set => CallJava ("setLongitude.(D)V", value);
		}
	}
}

namespace AndroidX.Camera.Core {
	[Register ("androidx/camera/core/MeteringPointFactory", DoNotGenerateAcw = true)]
	public class MeteringPointFactory : Java.Lang.Object {
		protected MeteringPointFactory (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}

	[Register ("androidx/camera/core/ViewPort", DoNotGenerateAcw = true)]
	public sealed class ViewPort : Java.Lang.Object {
		internal ViewPort (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public int Rotation => (int) CallJava ("getRotation.()I")!;
	}

	public static class Preview {
		/// <summary>
		/// Declares no members in this stub, unlike the real binding's Preview.ISurfaceProvider,
		/// which has OnSurfaceRequested.
		/// </summary>
		[Register ("androidx/camera/core/Preview$SurfaceProvider", "", "AndroidX.Camera.Core.Preview+ISurfaceProviderInvoker")]
		public interface ISurfaceProvider : IJavaObject, Java.Interop.IJavaPeerable {
		}

		[Register ("androidx/camera/core/Preview$SurfaceProvider", DoNotGenerateAcw = true)]
		internal sealed class ISurfaceProviderInvoker : Java.Lang.Object, ISurfaceProvider {
			public ISurfaceProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
			{
			}
		}
	}
}

namespace AndroidX.Lifecycle {
	[Register ("androidx/lifecycle/LiveData", DoNotGenerateAcw = true)]
	public class LiveData : Java.Lang.Object {
		protected LiveData (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}
