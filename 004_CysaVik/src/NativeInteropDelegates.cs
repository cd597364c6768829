internal sealed partial class NativeInteropDelegates {
    internal delegate int SixDoubleCallback(int id, double value1, double value2, double value3, double value4, double value5, double value6);
    /// <summary>
    /// Each LPWStr parameter is marshaled as a pointer to a null-terminated UTF-16 string.
    /// Marshaling is positional, so this parameter order must match the native signature exactly.
    /// </summary>
    internal delegate int WideStringCallback(int id, double value1, double value2, double value3, double value4, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string text1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string text2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string text3, double value5, double value6, double value7, int code);
    /// <summary>
    /// Returns a raw pointer-sized value, and the marshaler neither tracks nor frees whatever it
    /// points to.
    /// </summary>
    internal delegate global::System.IntPtr IntTripleHandleCallback(int id, int arg1, int arg2);
    /// <summary>
    /// The single string is marshaled as UTF-16 between two integer arguments, so those integers
    /// keep their positions.
    /// </summary>
    internal delegate int StringIndexCallback(int id, int arg1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string text, int arg2);
    internal delegate int IntQuadCallback(int id, int arg1, int arg2, int arg3);
    /// <summary>
    /// Takes UTF-16 text and hands a pointer-sized handle back to native code.
    /// </summary>
    internal delegate global::System.IntPtr StringHandleCallback(int id, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string text);
    internal delegate int MixedValueCallback(int id, double value1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string text, double value2, double value3, double value4, double value5, double value6, double value7);
    /// <summary>
    /// The handle passes through as an opaque pointer-sized value.
    /// </summary>
    internal delegate int HandleStringCallback(int id, global::System.IntPtr handle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string text);
}
