/*
 * Keeps a native library handle and a queue of integer items. When released, it hands each queued
 * item to a managed callback and then frees the library through kernel32's FreeLibrary. Enqueue
 * only records items, and nothing is delivered until Release runs, either when called directly or
 * from the finalizer. Resetting the handle makes every later Release do nothing. The rest of the
 * class declares delegate signatures for native functions, most taking an Int32 first argument
 * named self and passing strings as UTF-16 pointers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal sealed partial class NativeCallbacks
{
    /// <summary>
    /// Release calls this once per queued item, in queue order, and discards its Int32 result. It
    /// has to be assigned before a Release that has items to deliver, because calling Invoke on a
    /// null delegate throws a NullReferenceException.
    /// </summary>
    public ItemCallback OnItem;

    // Native method that is imported via P/Invoke.
    [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
    internal static extern Int32 FreeLibrary(IntPtr hLibrary);

    /// <summary>
    /// Handle of the loaded library. IntPtr.Zero means there is none or it has already been freed,
    /// and Release uses that value as its guard. Whoever sets this field leaves the freeing to this
    /// object.
    /// </summary>
    public IntPtr Handle = IntPtr.Zero;
    /// <summary>
    /// Items waiting for delivery, kept in insertion order. Release reads the list but never
    /// empties it, so only the reset of Handle stops the same items from being delivered again.
    /// </summary>
    private List<Int32> pendingItems = new List<int>();

    public void Enqueue(Int32 item)
    {
        // Duplicates are kept as they are, so queuing 7 twice makes OnItem receive 7 twice.
        pendingItems.Add(item);
    }

    /// <summary>
    /// If the object is never released explicitly, Release runs here on the finalizer thread, so
    /// the callbacks and FreeLibrary happen on that thread at a time the garbage collector chooses.
    /// </summary>
    ~NativeCallbacks()
    {
        Release();
    }

    /// <summary>
    /// Delivers the queued items and then frees the library, in that order, only while a handle is
    /// held. Example: after Enqueue(3) and Enqueue(5) with a nonzero Handle, one call runs
    /// OnItem(3), then OnItem(5), then FreeLibrary, and sets Handle to zero. A second call then
    /// finds zero and returns at once.
    /// </summary>
    public void Release()
    {
        // With Handle at zero nothing happens at all, and any items still queued are never
        // delivered.
        if (Handle != IntPtr.Zero)
        {
            foreach (var item in pendingItems)
            {
                // The callbacks run before FreeLibrary, so any callback that reaches into the
                // library still finds it loaded.
                OnItem.Invoke(item);
            }

            // FreeLibrary lowers the module's load count. Windows unmaps the library only when
            // that count reaches zero, so other loads of the same module keep it mapped.
            FreeLibrary(Handle);
            // Clearing the handle is what makes repeated Release calls and the later finalizer
            // call skip the whole block.
            Handle = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Each signature's parameter order and types must match the native function exactly, because
    /// the marshaler builds the call frame from them. Int32 maps to a 32-bit int, double to a
    /// 64-bit float and IntPtr to a pointer-sized value. With no UnmanagedFunctionPointer
    /// attribute, the platform default calling convention applies.
    /// </summary>
    internal delegate IntPtr NativeDelegate01(Int32 self);
    /// <summary>
    /// LPWStr passes each string as a pointer to a null-terminated UTF-16 buffer, so the native
    /// side receives wide-character strings.
    /// </summary>
    internal delegate Int32 NativeDelegate02(Int32 self, double arg1, double arg2, double arg3, double arg4, Int32 arg5, [MarshalAs(UnmanagedType.LPWStr)] String arg6, [MarshalAs(UnmanagedType.LPWStr)] String arg7, Int32 arg8, Int32 arg9);
    internal delegate Int32 NativeDelegate03(Int32 self, double arg1, Int32 arg2, Int32 arg3, Int32 arg4, [MarshalAs(UnmanagedType.LPWStr)] String arg5);
    internal delegate Int32 NativeDelegate04(Int32 self, [MarshalAs(UnmanagedType.LPWStr)] String arg1, Int32 arg2, Int32 arg3, Int32 arg4, [MarshalAs(UnmanagedType.LPWStr)] String arg5);
    /// <summary>
    /// arg1 has no MarshalAs attribute, so the runtime's default string marshaling for delegates
    /// applies here instead of LPWStr.
    /// </summary>
    internal delegate IntPtr NativeDelegate05(Int32 self, String arg1, Int32 arg2);
    internal delegate IntPtr NativeDelegate06(Int32 self, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] String arg5);
    internal delegate IntPtr NativeDelegate07(Int32 self, double arg1, double arg2, [MarshalAs(UnmanagedType.LPWStr)] String arg3, double arg4, double arg5, double arg6, double arg7, double arg8, double arg9);
    internal delegate Int32 NativeDelegate08(Int32 self, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] String arg5, Int32 arg6, Int32 arg7, Int32 arg8);
    internal delegate Int32 NativeDelegate09(Int32 self, Int32 arg1, Int32 arg2, [MarshalAs(UnmanagedType.LPWStr)] String arg3, [MarshalAs(UnmanagedType.LPWStr)] String arg4);
    /// <summary>
    /// A double return value comes back as a 64-bit float and needs no conversion.
    /// </summary>
    internal delegate double NativeDelegate10(Int32 self, [MarshalAs(UnmanagedType.LPWStr)] String arg1);
    internal delegate IntPtr NativeDelegate11(Int32 self, Int32 arg1);
    internal delegate Int32 NativeDelegate12(Int32 self, [MarshalAs(UnmanagedType.LPWStr)] String arg1, [MarshalAs(UnmanagedType.LPWStr)] String arg2, [MarshalAs(UnmanagedType.LPWStr)] String arg3, Int32 arg4);
    internal delegate Int32 NativeDelegate13(Int32 self, double arg1, double arg2, [MarshalAs(UnmanagedType.LPWStr)] String arg3);
    internal delegate IntPtr NativeDelegate14(Int32 self, [MarshalAs(UnmanagedType.LPWStr)] String arg1);
    internal delegate Int32 NativeDelegate15(Int32 self, Int32 arg1, Int32 arg2, Int32 arg3, double arg4, double arg5, double arg6, double arg7);
    internal delegate Int32 NativeDelegate16(Int32 self, Int32 arg1, Int32 arg2, double arg3, double arg4, double arg5, double arg6, double arg7, double arg8, double arg9, double arg10);
    internal delegate Int32 NativeDelegate17(Int32 self, [MarshalAs(UnmanagedType.LPWStr)] String arg1);
    internal delegate Int32 NativeDelegate18(Int32 self, Int32 arg1, Int32 arg2, Int32 arg3, [MarshalAs(UnmanagedType.LPWStr)] String arg4);
    /// <summary>
    /// The IntPtr arguments are passed through as raw pointer values, and whatever they point to
    /// stays owned and managed by the caller.
    /// </summary>
    internal delegate Int32 NativeDelegate19(Int32 self, IntPtr arg1, IntPtr arg2, Int32 arg3);
    internal delegate Int32 NativeDelegate20(Int32 self, Int32 arg1, Int32 arg2, Int32 arg3, Int32 arg4, Int32 arg5, double arg6, double arg7, double arg8);
    internal delegate Int32 NativeDelegate21(Int32 self, Int32 arg1, Int32 arg2);
    internal delegate Int32 NativeDelegate22(Int32 self, double arg1, double arg2, double arg3, double arg4, double arg5, double arg6, [MarshalAs(UnmanagedType.LPWStr)] String arg7, Int32 arg8);
    internal delegate IntPtr NativeDelegate23(Int32 self, [MarshalAs(UnmanagedType.LPWStr)] String arg1, [MarshalAs(UnmanagedType.LPWStr)] String arg2);
    internal delegate Int32 NativeDelegate24(Int32 self, Int32 arg1, double arg2, Int32 arg3, double arg4, double arg5);
    internal delegate Int32 NativeDelegate25(Int32 self, double arg1);
    internal delegate Int32 NativeDelegate26(Int32 self, [MarshalAs(UnmanagedType.LPWStr)] String arg1, Int32 arg2);
    internal delegate IntPtr NativeDelegate27(Int32 self);
    internal delegate IntPtr NativeDelegate28(Int32 self, Int32 arg1, [MarshalAs(UnmanagedType.LPWStr)] String arg2);
    internal delegate Int32 NativeDelegate29(Int32 self, Int32 arg1, Int32 arg2, Int32 arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] String arg5);
    internal delegate Int32 NativeDelegate30(Int32 self, Int32 arg1, Int32 arg2, double arg3, double arg4, double arg5);
    internal delegate Int32 NativeDelegate31(Int32 self, IntPtr arg1);
    internal delegate Int32 NativeDelegate32(Int32 self, [MarshalAs(UnmanagedType.LPWStr)] String arg1, double arg2, double arg3, double arg4);
    internal delegate Int32 NativeDelegate33(Int32 self, [MarshalAs(UnmanagedType.LPWStr)] String arg1, Int32 arg2, Int32 arg3, Int32 arg4);
    internal delegate Int32 NativeDelegate34(Int32 self, double arg1, double arg2, Int32 arg3, double arg4, double arg5, double arg6, double arg7, [MarshalAs(UnmanagedType.LPWStr)] String arg8, [MarshalAs(UnmanagedType.LPWStr)] String arg9, double arg10, double arg11, double arg12, Int32 arg13);
    internal delegate Int32 NativeDelegate35(Int32 self, double arg1, double arg2, double arg3, double arg4, double arg5, double arg6, Int32 arg7);
    internal delegate Int32 NativeDelegate36(Int32 self, double arg1, Int32 arg2, IntPtr arg3);
    internal delegate IntPtr NativeDelegate37(Int32 self, [MarshalAs(UnmanagedType.LPWStr)] String arg1);
    internal delegate Int32 NativeDelegate38(Int32 self, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] String arg5, [MarshalAs(UnmanagedType.LPWStr)] String arg6, Int32 arg7);
    internal delegate IntPtr NativeDelegate39(Int32 self, double arg1, [MarshalAs(UnmanagedType.LPWStr)] String arg2, [MarshalAs(UnmanagedType.LPWStr)] String arg3);
    internal delegate Int32 NativeDelegate40(Int32 self, Int32 arg1, double arg2, double arg3);
    internal delegate Int32 NativeDelegate41(Int32 self, Int32 arg1);
    internal delegate Int32 NativeDelegate42(Int32 self, Int32 arg1, double arg2, double arg3, double arg4, double arg5);
    internal delegate Int32 NativeDelegate43(Int32 self, Int32 arg1, Int32 arg2, Int32 arg3, Int32 arg4, Int32 arg5, Int32 arg6);
    internal delegate Int32 NativeDelegate44(Int32 self, double arg1, double arg2);
    internal delegate Int32 NativeDelegate45(Int32 self, Int32 arg1, IntPtr arg2, [MarshalAs(UnmanagedType.LPWStr)] String arg3);
    internal delegate Int32 NativeDelegate46(Int32 self, [MarshalAs(UnmanagedType.LPWStr)] String arg1, [MarshalAs(UnmanagedType.LPWStr)] String arg2, Int32 arg3, [MarshalAs(UnmanagedType.LPWStr)] String arg4);
    /// <summary>
    /// This is the only signature without the self parameter. It is the type of OnItem, and Release
    /// ignores its Int32 return value.
    /// </summary>
    internal delegate Int32 ItemCallback(Int32 item);
    /// <summary>
    /// Each of the ten strings is marshaled to its own UTF-16 buffer, and that buffer lasts only
    /// for the duration of the call.
    /// </summary>
    internal delegate Int32 NativeDelegate73(Int32 self, [MarshalAs(UnmanagedType.LPWStr)] String arg1, [MarshalAs(UnmanagedType.LPWStr)] String arg2, [MarshalAs(UnmanagedType.LPWStr)] String arg3, [MarshalAs(UnmanagedType.LPWStr)] String arg4, [MarshalAs(UnmanagedType.LPWStr)] String arg5, [MarshalAs(UnmanagedType.LPWStr)] String arg6, [MarshalAs(UnmanagedType.LPWStr)] String arg7, [MarshalAs(UnmanagedType.LPWStr)] String arg8, [MarshalAs(UnmanagedType.LPWStr)] String arg9, [MarshalAs(UnmanagedType.LPWStr)] String arg10);
    internal delegate Int32 NativeDelegate48(Int32 self, double arg1, double arg2, double arg3, [MarshalAs(UnmanagedType.LPWStr)] String arg4, Int32 arg5, Int32 arg6);
    internal delegate Int32 NativeDelegate49(Int32 self, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] String arg5, Int32 arg6);
    internal delegate Int32 NativeDelegate50(Int32 self, double arg1, double arg2, double arg3, double arg4, Int32 arg5);
    internal delegate Int32 NativeDelegate51(Int32 self, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] String arg5, Int32 arg6, Int32 arg7);
    internal delegate double NativeDelegate52(Int32 self, Int32 arg1);
    internal delegate Int32 NativeDelegate53(Int32 self, double arg1, [MarshalAs(UnmanagedType.LPWStr)] String arg2, double arg3, double arg4, double arg5, double arg6, double arg7, double arg8);
    internal delegate Int32 NativeDelegate54(Int32 self, [MarshalAs(UnmanagedType.LPWStr)] String arg1, Int32 arg2, [MarshalAs(UnmanagedType.LPWStr)] String arg3);
    internal delegate Int32 NativeDelegate55(Int32 self, double arg1, double arg2, double arg3, double arg4, Int32 arg5, Int32 arg6, Int32 arg7);
    internal delegate Int32 NativeDelegate56(Int32 self, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] String arg5, [MarshalAs(UnmanagedType.LPWStr)] String arg6, [MarshalAs(UnmanagedType.LPWStr)] String arg7, double arg8, double arg9, double arg10, Int32 arg11);
    internal delegate IntPtr NativeDelegate57(Int32 self, Int32 arg1, Int32 arg2);
    /// <summary>
    /// As with NativeDelegate05, arg1 here uses default string marshaling, while arg2 is passed as
    /// a raw pointer.
    /// </summary>
    internal delegate Int32 NativeDelegate58(Int32 self, String arg1, IntPtr arg2, Int32 arg3, Int32 arg4);
    /// <summary>
    /// The three Int32 inputs produce a 64-bit floating-point result.
    /// </summary>
    internal delegate double NativeDelegate59(Int32 self, Int32 arg1, Int32 arg2, Int32 arg3);
    internal delegate Int32 NativeDelegate60(Int32 self, Int32 arg1, Int32 arg2, Int32 arg3);
    internal delegate Int32 NativeDelegate61(Int32 self, Int32 arg1, [MarshalAs(UnmanagedType.LPWStr)] String arg2, Int32 arg3);
    internal delegate Int32 NativeDelegate62(Int32 self, double arg1, [MarshalAs(UnmanagedType.LPWStr)] String arg2);
    internal delegate Int32 NativeDelegate63(Int32 self, Int32 arg1, IntPtr arg2, Int32 arg3);
    internal delegate Int32 NativeDelegate64(Int32 self, double arg1, double arg2, [MarshalAs(UnmanagedType.LPWStr)] String arg3, Int32 arg4, Int32 arg5, Int32 arg6, Int32 arg7, double arg8, double arg9);
    internal delegate Int32 NativeDelegate65(Int32 self, double arg1, Int32 arg2);
    internal delegate double NativeDelegate66(Int32 self, double arg1, [MarshalAs(UnmanagedType.LPWStr)] String arg2, Int32 arg3);
    internal delegate Int32 NativeDelegate67(Int32 self, double arg1, double arg2, [MarshalAs(UnmanagedType.LPWStr)] String arg3, Int32 arg4, double arg5, double arg6, double arg7, double arg8, double arg9, double arg10);
    internal delegate Int32 NativeDelegate68(Int32 self, double arg1, double arg2, double arg3, double arg4, double arg5, [MarshalAs(UnmanagedType.LPWStr)] String arg6, Int32 arg7, Int32 arg8, Int32 arg9, Int32 arg10);
    internal delegate Int32 NativeDelegate69(Int32 self, Int32 arg1, Int32 arg2, Int32 arg3, Int32 arg4, Int32 arg5);
    internal delegate Int32 NativeDelegate70(Int32 self, Int32 arg1, Int32 arg2, Int32 arg3, Int32 arg4, Int32 arg5, double arg6);
    internal delegate Int32 NativeDelegate71(Int32 self, double arg1, double arg2, double arg3, Int32 arg4);
    /// <summary>
    /// Like the other signatures, this one takes self first and passes arg2 as a UTF-16 string
    /// pointer.
    /// </summary>
    internal delegate Int32 NativeDelegate72(Int32 self, Int32 arg1, [MarshalAs(UnmanagedType.LPWStr)] String arg2);
}
