/*
 * The delegate types that the n_ handlers are cast to before JNINativeWrapper wraps them. Each
 * name spells the native signature: P an IntPtr (the JNI environment, then this), I an int, L an
 * object handle; after the underscore the return, V void or L a handle.
 */
using System;

delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate void _JniMarshal_PPILL_V (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1, IntPtr p2);
