using System;
using System.Runtime.InteropServices;

internal sealed partial class DecryptionWrapper
{
    /// <summary>
    /// These delegate types only fix signatures for crossing into native code. Any instance handed
    /// to native code must stay referenced from managed code for as long as native code may call
    /// it. Otherwise the garbage collector can collect it and leave the native side holding a dead
    /// function pointer. With no UnmanagedFunctionPointer attribute, the platform default calling
    /// convention applies (stdcall on 32-bit Windows), and both sides must agree on it.
    /// </summary>
    internal delegate int ReadSensorCallback(int handle, int arg1, [MarshalAs(UnmanagedType.LPWStr)]string arg2, int arg3, double arg4);

    /// <summary>
    /// Unlike its neighbours, arg1 has no MarshalAs attribute, so it takes the default delegate
    /// string marshaling (ANSI, single-byte) rather than UTF-16. Changing it to LPWStr would change
    /// what the native side receives.
    /// </summary>
    internal delegate System.IntPtr OpenFileCallback(int handle, string arg1, int arg2);
    /// <summary>
    /// A wide-string parameter marshaled into a delegate call is only valid for the duration of
    /// that call. Native code must copy the text if it needs it afterwards. A null pointer arrives
    /// as a null string.
    /// </summary>
    internal delegate System.IntPtr FindModuleCallback(int handle, [MarshalAs(UnmanagedType.LPWStr)]string arg1);
    /// <summary>
    /// IntPtr values cross unchanged, so nothing here records who owns the memory behind arg1.
    /// Ownership follows whatever the native library defines for that handle.
    /// </summary>
    internal delegate int ReleaseHandleCallback(int handle, System.IntPtr arg1, int arg2);
    internal delegate int CloseHandleCallback(int handle, System.IntPtr arg1, [MarshalAs(UnmanagedType.LPWStr)]string arg2);
    /// <summary>
    /// Five parameters are declared in order. The native signature must match in count, order and
    /// width exactly, or the stack or registers will be misread.
    /// </summary>
    internal delegate int ReportTextCallback(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4, int arg5);
    internal delegate int SetNamedLevelCallback(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, int arg2);
    internal delegate int WriteTextCallback(int handle, double arg1, double arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, int arg4);
    internal delegate int ComputeLabelledValueCallback(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, double arg2, double arg3, double arg4, double arg5, int arg6);
    internal delegate int ApplyScaleCallback(int handle, int arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, double arg3);

    internal delegate int SetIndexCallback(int handle, double arg1, int arg2);
    /// <summary>
    /// A double return travels in a floating-point register, not the integer return slot. A native
    /// function returning int through this type would yield garbage.
    /// </summary>
    internal delegate double GetRatioCallback(int handle, int arg1, int arg2);

    internal delegate int OpenStreamCallback(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, int arg2, int arg3);

    /// <summary>
    /// This is the only signature with no handle parameter, so it can be called before any handle
    /// exists.
    /// </summary>
    internal delegate int InitializeCallback();
    internal delegate int DisposeHandleCallback(int handle, System.IntPtr arg1);
    internal delegate int CompareHandlesCallback(int handle, System.IntPtr arg1, System.IntPtr arg2, int arg3);
    /// <summary>
    /// Returned pointers are raw. Turning one into text or data needs an explicit Marshal call, and
    /// the encoding has to match what the native side wrote.
    /// </summary>
    internal delegate System.IntPtr CreateBufferCallback(int handle, int arg1, int arg2);
    internal delegate System.IntPtr GetCurrentHandleCallback(int handle);
    /// <summary>
    /// Reading this as text needs Marshal.PtrToStringUni or a similar call. The marshaler does not
    /// free the returned pointer.
    /// </summary>
    internal delegate System.IntPtr GetLastTextCallback(int handle);
    internal delegate System.IntPtr CreateContextCallback(int handle, int arg1, int arg2, int arg3);
    internal delegate System.IntPtr OpenNamedHandleCallback(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, int arg2, int arg3, int arg4, int arg5);
    internal delegate System.IntPtr CreateSessionCallback(int handle, int arg1, int arg2, int arg3);
    /// <summary>
    /// arg4 is an untyped pointer. Any buffer it names has to remain valid (pinned or natively
    /// allocated) for the whole call.
    /// </summary>
    internal delegate int MeasureOffsetCallback(int handle, int arg1, int arg2, double arg3, System.IntPtr arg4);
    internal delegate int ComputeBlendCallback(int handle, int arg1, int arg2, int arg3, int arg4, int arg5, double arg6, double arg7, double arg8);
    internal delegate int CompareLabelsCallback(int handle, int arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3);
    internal delegate int ComputeWeightCallback(int handle, int arg1, int arg2, int arg3, int arg4, int arg5, double arg6, double arg7, double arg8, double arg9);
    internal delegate int ApplyLabelCallback(int handle, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5, int arg6);
    internal delegate int ComputeGridCallback(int handle, int arg1, int arg2, int arg3, int arg4, int arg5);
    /// <summary>
    /// Argument order mixes doubles, strings and an int. Reordering any of them here without
    /// changing the native side silently shifts every value after the change.
    /// </summary>
    internal delegate int RenderTextBlockCallback(int handle, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, [MarshalAs(UnmanagedType.LPWStr)] string arg7, double arg8, double arg9, double arg10, int arg11);
    internal delegate int ComputeFullMetricsCallback(int handle, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, double arg7, double arg8, double arg9);
    internal delegate int ScaleVectorLabelCallback(int handle, double arg1, double arg2, double arg3, double arg4, double arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, int arg7);
    internal delegate int QueryStatusCallback(int handle, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6);
    internal delegate int ResolveAddressCallback(int handle, int arg1, System.IntPtr arg2, int arg3);
    internal delegate int ComputeCellCallback(int handle, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, double arg7);
    internal delegate int ApplyNamePairCallback(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, int arg3);
    internal delegate int MeasureTextCallback(int handle, double arg1, double arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4);
    internal delegate int ComputeAreaCallback(int handle, int arg1, double arg2, double arg3, double arg4, double arg5);
    internal delegate System.IntPtr GetNameCallback(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1);

    internal delegate int CompareTextCallback(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2);

    internal delegate int ApplyTransformCallback(int handle, double arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, double arg3, double arg4, double arg5, double arg6, double arg7, double arg8);
    internal delegate int SetOffsetCallback(int handle, int arg1, int arg2, double arg3);
    internal delegate int SetWeightCallback(int handle, int arg1, int arg2, double arg3, int arg4);
    internal delegate int RenderLabelCallback(int handle, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, double arg7, int arg8, int arg9);

    internal delegate int ComputeLayoutCallback(int handle, double arg1, double arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, int arg4, double arg5, double arg6, double arg7, double arg8, double arg9, double arg10);
    internal delegate int ComputeProfileCallback(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, double arg2, double arg3, double arg4, double arg5, double arg6, double arg7, double arg8, double arg9, double arg10, double arg11, int arg12);
    /// <summary>
    /// This pairs a wide string in with a double out. A missing name cannot be signalled through
    /// the return type except by a sentinel value the native side chooses.
    /// </summary>
    internal delegate double GetNamedValueCallback(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1);
    internal delegate int ApplyOffsetCallback(int handle, double arg1, double arg2, double arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4, int arg5, int arg6);
    internal delegate int ValidateTextCallback(int handle, double arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2);
    internal delegate int ComputeSpanCallback(int handle, double arg1, double arg2, double arg3, double arg4, double arg5, int arg6, int arg7);

    /// <summary>
    /// Each of the nine strings is marshaled separately. Every one is converted and held for the
    /// length of the call, so a null becomes a null pointer for that field alone.
    /// </summary>
    internal delegate int SetTextFieldsCallback(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, [MarshalAs(UnmanagedType.LPWStr)] string arg7, [MarshalAs(UnmanagedType.LPWStr)] string arg8, [MarshalAs(UnmanagedType.LPWStr)] string arg9);

    internal delegate System.IntPtr CreateNamedHandleCallback(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2);

    internal delegate System.IntPtr CreateLabelCallback(int handle, double arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3);
    internal delegate double GetCurrentValueCallback(int handle);

    internal delegate int WriteRecordCallback(int handle, int arg1, int arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4);

    internal delegate System.IntPtr GetIndexedTextCallback(int handle, int arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2);

    internal delegate int RenderFrameCallback(int handle, double arg1, double arg2, double arg3, double arg4, int arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, [MarshalAs(UnmanagedType.LPWStr)] string arg7, double arg8, double arg9, double arg10, int arg11);
    internal delegate int ProcessBufferCallback(int handle, double arg1, double arg2, double arg3, double arg4, double arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, int arg7, int arg8, int arg9, int arg10);
    internal delegate int ComputeRatioCallback(int handle, double arg1, double arg2, double arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4);
    internal delegate System.IntPtr AllocateBlockCallback(int handle, double arg1, double arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, double arg4, double arg5, double arg6, double arg7, double arg8, double arg9);
    internal delegate System.IntPtr GetHandleCallback(int handle, int arg1, int arg2, int arg3, int arg4);
    internal delegate int SetThresholdCallback(int handle, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, int arg7);
    internal delegate int ScaleVectorCallback(int handle, double arg1, double arg2, double arg3, double arg4, double arg5);
    internal delegate int SetLevelCallback(int handle, int arg1, double arg2);
    internal delegate int ConvertTextCallback(int handle, double arg1, double arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3);
    internal delegate int ComputeBoundsCallback(int handle, int arg1, double arg2, double arg3, double arg4, double arg5, double arg6, double arg7);
    internal delegate int ComputeCurveCallback(int handle, int arg1, int arg2, int arg3, int arg4, double arg5, double arg6, double arg7, double arg8);
    internal delegate int MeasureSpanCallback(int handle, double arg1, double arg2, double arg3, double arg4, int arg5);
    internal delegate int ReadTextCallback(int handle, int arg1, int arg2, int arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4);
    internal delegate int CopyTextCallback(int handle, int arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, int arg4);
    internal delegate int ComputeIndexCallback(int handle, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, int arg7, int arg8);
    internal delegate int ComputeDistanceCallback(int handle, double arg1, double arg2, double arg3);
    internal delegate int FormatTextCallback(int handle, int arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4);
    internal delegate int ComputeScoreCallback(int handle, double arg1, double arg2, double arg3, double arg4, double arg5, int arg6);
}
