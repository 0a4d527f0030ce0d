/*
 * Exposes the Java camera preview widget to .NET, where reading frames, viewport data and modes,
 * and setting the controller, scale type or rendering mode, each become one JNI call on the Java
 * view. Every call names its Java method by a name-plus-signature id string and looks it up
 * through the per-class member table in _members, which also resolves the Java class. Objects come
 * back as local references passed to GetObject with TransferLocalRef, so the wrapper takes
 * ownership and no separate DeleteLocalRef is needed. The two nested enum classes read their
 * constants from Java static fields on each access and follow the same pattern for valueOf and
 * values.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AndroidX.Camera.View;

/// <java-name>androidx/camera/view/PreviewView</java-name>
[global::Android.Runtime.Register ("androidx/camera/view/PreviewView", DoNotGenerateAcw=true)]
public sealed class PreviewView : global::Android.Widget.FrameLayout {
	/// <java-name>androidx/camera/view/PreviewView$ImplementationMode</java-name>
	[global::Android.Runtime.Register ("androidx/camera/view/PreviewView$ImplementationMode", DoNotGenerateAcw=true)]
	public sealed class ImplementationMode : global::Java.Lang.Enum {

		/// <java-name>COMPATIBLE</java-name>
		[global::Android.Runtime.Register ("COMPATIBLE")]
		public static global::AndroidX.Camera.View.PreviewView.ImplementationMode Compatible {
			get {
				// The id joins the Java field name and its type descriptor, and a mismatch is only
				// detected when the lookup runs, not at compile time.
				const string __id = "COMPATIBLE.Landroidx/camera/view/PreviewView$ImplementationMode;";
				// The static field is read on every access rather than cached in a managed field.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef gives the new wrapper ownership of the local reference returned
				// by the field read.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.PreviewView.ImplementationMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>PERFORMANCE</java-name>
		[global::Android.Runtime.Register ("PERFORMANCE")]
		public static global::AndroidX.Camera.View.PreviewView.ImplementationMode Performance {
			get {
				const string __id = "PERFORMANCE.Landroidx/camera/view/PreviewView$ImplementationMode;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.PreviewView.ImplementationMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Handle of the Java class for PreviewView$ImplementationMode, as resolved by _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Every field, method and class lookup in this nested type goes through this table, so the
		/// string must match the Java binary name, including the $ that marks a nested class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/camera/view/PreviewView$ImplementationMode", typeof (PreviewView.ImplementationMode));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when wrapping a Java constant; because it is internal, managed callers can only
		/// obtain the constants Java defines, not create new ones.
		/// </summary>
		internal ImplementationMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <java-name>valueOf</java-name>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Landroidx/camera/view/PreviewView$ImplementationMode;", "")]
		public static unsafe global::AndroidX.Camera.View.PreviewView.ImplementationMode ValueOf (string name)
		{
			// The name becomes a Java string local reference before the try, so the finally can
			// always release it; Java's valueOf matches case-sensitively, so "COMPATIBLE" succeeds
			// while "compatible" or a null name makes Java throw.
			IntPtr native_name = JNIEnv.NewString (name);
			const string __id = "valueOf.(Ljava/lang/String;)Landroidx/camera/view/PreviewView$ImplementationMode;";
			try {
				// One-slot argument array on the stack, valid only for this call; it holds the
				// string reference, not a copy of the text.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.PreviewView.ImplementationMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when the Java call throws, so a failed lookup still frees the string
				// reference.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <java-name>values</java-name>
		[global::Android.Runtime.Register ("values", "()[Landroidx/camera/view/PreviewView$ImplementationMode;", "")]
		public static unsafe global::AndroidX.Camera.View.PreviewView.ImplementationMode[] Values ()
		{
			const string __id = "values.()[Landroidx/camera/view/PreviewView$ImplementationMode;";
			
				// Java's values() returns a new array on each call; GetArray copies its elements
				// into a new managed array and, with TransferLocalRef, takes over the Java array
				// reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::AndroidX.Camera.View.PreviewView.ImplementationMode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AndroidX.Camera.View.PreviewView.ImplementationMode));
		}
	}

	/// <java-name>androidx/camera/view/PreviewView$ScaleType</java-name>
	[global::Android.Runtime.Register ("androidx/camera/view/PreviewView$ScaleType", DoNotGenerateAcw=true)]
	public sealed class ScaleType : global::Java.Lang.Enum {

		/// <java-name>FILL_CENTER</java-name>
		[global::Android.Runtime.Register ("FILL_CENTER")]
		public static global::AndroidX.Camera.View.PreviewView.ScaleType FillCenter {
			get {
				// Same field-read pattern as ImplementationMode; each of the six scale constants
				// is fetched from its own Java static field on every access.
				const string __id = "FILL_CENTER.Landroidx/camera/view/PreviewView$ScaleType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.PreviewView.ScaleType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>FILL_END</java-name>
		[global::Android.Runtime.Register ("FILL_END")]
		public static global::AndroidX.Camera.View.PreviewView.ScaleType FillEnd {
			get {
				const string __id = "FILL_END.Landroidx/camera/view/PreviewView$ScaleType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.PreviewView.ScaleType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>FILL_START</java-name>
		[global::Android.Runtime.Register ("FILL_START")]
		public static global::AndroidX.Camera.View.PreviewView.ScaleType FillStart {
			get {
				const string __id = "FILL_START.Landroidx/camera/view/PreviewView$ScaleType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.PreviewView.ScaleType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>FIT_CENTER</java-name>
		[global::Android.Runtime.Register ("FIT_CENTER")]
		public static global::AndroidX.Camera.View.PreviewView.ScaleType FitCenter {
			get {
				const string __id = "FIT_CENTER.Landroidx/camera/view/PreviewView$ScaleType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.PreviewView.ScaleType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>FIT_END</java-name>
		[global::Android.Runtime.Register ("FIT_END")]
		public static global::AndroidX.Camera.View.PreviewView.ScaleType FitEnd {
			get {
				const string __id = "FIT_END.Landroidx/camera/view/PreviewView$ScaleType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.PreviewView.ScaleType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>FIT_START</java-name>
		[global::Android.Runtime.Register ("FIT_START")]
		public static global::AndroidX.Camera.View.PreviewView.ScaleType FitStart {
			get {
				const string __id = "FIT_START.Landroidx/camera/view/PreviewView$ScaleType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.PreviewView.ScaleType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Separate table from the outer view's, keyed by the nested Java name with its $
		/// separator.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/camera/view/PreviewView$ScaleType", typeof (PreviewView.ScaleType));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal ScaleType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <java-name>valueOf</java-name>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Landroidx/camera/view/PreviewView$ScaleType;", "")]
		public static unsafe global::AndroidX.Camera.View.PreviewView.ScaleType ValueOf (string name)
		{
			// Same conversion and cleanup as ImplementationMode.ValueOf; an unknown or null name
			// makes Java throw, and the exception leaves this method only after the finally has
			// released the string.
			IntPtr native_name = JNIEnv.NewString (name);
			const string __id = "valueOf.(Ljava/lang/String;)Landroidx/camera/view/PreviewView$ScaleType;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.PreviewView.ScaleType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <java-name>values</java-name>
		[global::Android.Runtime.Register ("values", "()[Landroidx/camera/view/PreviewView$ScaleType;", "")]
		public static unsafe global::AndroidX.Camera.View.PreviewView.ScaleType[] Values ()
		{
			const string __id = "values.()[Landroidx/camera/view/PreviewView$ScaleType;";
			
				// The array follows Java's declaration order, which need not match the order of
				// the properties above.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::AndroidX.Camera.View.PreviewView.ScaleType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AndroidX.Camera.View.PreviewView.ScaleType));
		}
	}

	internal static IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Member table for the view itself; each instance getter and setter below finds its Java
	/// method through it by id.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/camera/view/PreviewView", typeof (PreviewView));

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get {
			return _members;
		}
	}

	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps an existing Java view from its handle; this internal constructor is the only one
	/// declared here.
	/// </summary>
	internal PreviewView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// Each read makes a new Java getBitmap call, and a zero handle from Java comes back as null.
	/// </summary>
	public unsafe global::Android.Graphics.Bitmap? Bitmap {
		[Register ("getBitmap", "()Landroid/graphics/Bitmap;", "")]
		get {
			const string __id = "getBitmap.()Landroid/graphics/Bitmap;";
			// Null argument pointer because getBitmap takes no parameters.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe global::AndroidX.Camera.View.CameraController? Controller {
		[Register ("getController", "()Landroidx/camera/view/CameraController;", "")]
		get {
			const string __id = "getController.()Landroidx/camera/view/CameraController;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// CameraController is abstract, so when the returned Java object has no managed peer
			// yet, GetObject needs a concrete type such as CameraControllerInvoker to wrap it.
			return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.CameraController?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("setController", "(Landroidx/camera/view/CameraController;)V", "")]
		set {
			const string __id = "setController.(Landroidx/camera/view/CameraController;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null controller is sent as a zero handle, so Java receives null; otherwise the
				// wrapper's existing handle is passed without creating a new reference.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : value.Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed wrapper reachable until the Java call returns, so it cannot be
				// collected and its handle released between reading Handle and finishing the call.
				GC.KeepAlive (value);
			}
		}
	}

	/// <summary>
	/// Fetched from Java on every read; the result is a fresh wrapper or null.
	/// </summary>
	public unsafe global::AndroidX.Camera.Core.MeteringPointFactory? MeteringPointFactory {
		[Register ("getMeteringPointFactory", "()Landroidx/camera/core/MeteringPointFactory;", "")]
		get {
			const string __id = "getMeteringPointFactory.()Landroidx/camera/core/MeteringPointFactory;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.MeteringPointFactory?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe global::AndroidX.Camera.View.Transform.OutputTransform? OutputTransform {
		[Register ("getOutputTransform", "()Landroidx/camera/view/transform/OutputTransform;", "")]
		get {
			const string __id = "getOutputTransform.()Landroidx/camera/view/transform/OutputTransform;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.Transform.OutputTransform?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Returned as the untyped LiveData wrapper, so observers must cast each value they receive
	/// themselves.
	/// </summary>
	public unsafe global::AndroidX.Lifecycle.LiveData? PreviewStreamState {
		[Register ("getPreviewStreamState", "()Landroidx/lifecycle/LiveData;", "")]
		get {
			const string __id = "getPreviewStreamState.()Landroidx/lifecycle/LiveData;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// The declared type is an interface, so a Java provider without a managed peer has to be
	/// wrapped through a matching invoker type.
	/// </summary>
	public unsafe global::AndroidX.Camera.Core.Preview.ISurfaceProvider? SurfaceProvider {
		[Register ("getSurfaceProvider", "()Landroidx/camera/core/Preview$SurfaceProvider;", "")]
		get {
			const string __id = "getSurfaceProvider.()Landroidx/camera/core/Preview$SurfaceProvider;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Preview.ISurfaceProvider?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Maps to the no-argument getViewPort and allows null; GetViewPort below is a different Java
	/// overload that takes a rotation.
	/// </summary>
	public unsafe global::AndroidX.Camera.Core.ViewPort? ViewPort {
		[Register ("getViewPort", "()Landroidx/camera/core/ViewPort;", "")]
		get {
			const string __id = "getViewPort.()Landroidx/camera/core/ViewPort;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.ViewPort?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// These getters and setters are exposed as methods rather than properties; the getter returns
	/// whichever Java constant is currently set.
	/// </summary>
	[Register ("getImplementationMode", "()Landroidx/camera/view/PreviewView$ImplementationMode;", "")]
	public unsafe global::AndroidX.Camera.View.PreviewView.ImplementationMode GetImplementationMode ()
	{
		const string __id = "getImplementationMode.()Landroidx/camera/view/PreviewView$ImplementationMode;";
		var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.PreviewView.ImplementationMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[Register ("getScaleType", "()Landroidx/camera/view/PreviewView$ScaleType;", "")]
	public unsafe global::AndroidX.Camera.View.PreviewView.ScaleType GetScaleType ()
	{
		const string __id = "getScaleType.()Landroidx/camera/view/PreviewView$ScaleType;";
		var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.View.PreviewView.ScaleType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	/// <summary>
	/// Same Java method name as the ViewPort property but a different signature, (I) instead of (),
	/// so the id string selects the overload.
	/// </summary>
	[Register ("getViewPort", "(I)Landroidx/camera/core/ViewPort;", "")]
	public unsafe global::AndroidX.Camera.Core.ViewPort GetViewPort (int targetRotation)
	{
		const string __id = "getViewPort.(I)Landroidx/camera/core/ViewPort;";
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		// targetRotation is passed to Java as a plain int, with no range check on this side.
		__args [0] = new JniArgumentValue (targetRotation);
		var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
		return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.ViewPort> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[Register ("setImplementationMode", "(Landroidx/camera/view/PreviewView$ImplementationMode;)V", "")]
	public unsafe void SetImplementationMode (global::AndroidX.Camera.View.PreviewView.ImplementationMode implementationMode)
	{
		const string __id = "setImplementationMode.(Landroidx/camera/view/PreviewView$ImplementationMode;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The C# parameter type is not nullable, but a null still goes to Java as a zero
			// handle rather than being rejected here.
			__args [0] = new JniArgumentValue ((implementationMode == null) ? IntPtr.Zero : implementationMode.Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		} finally {
			// Keeps the enum wrapper alive until the Java call has used its handle.
			GC.KeepAlive (implementationMode);
		}
	}

	[Register ("setScaleType", "(Landroidx/camera/view/PreviewView$ScaleType;)V", "")]
	public unsafe void SetScaleType (global::AndroidX.Camera.View.PreviewView.ScaleType scaleType)
	{
		const string __id = "setScaleType.(Landroidx/camera/view/PreviewView$ScaleType;)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Like SetImplementationMode, null goes through as a zero handle and is not checked
			// here.
			__args [0] = new JniArgumentValue ((scaleType == null) ? IntPtr.Zero : scaleType.Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (scaleType);
		}
	}
}
