/*
 * Holds a native module handle and frees it with FreeLibrary, and declares delegate types for
 * native function signatures. Integers queued through AddItem wait until Release, which passes
 * each to OnItem while the handle is still set, then frees the library and zeroes the handle. The
 * finalizer calls the same Release, so a handle nobody released is still freed when the object is
 * collected. ModuleHandle is the shared guard: once it is zero, Release does nothing. Every
 * delegate takes an int first argument, mixes ints, doubles, pointers and wide strings after it,
 * and returns an int, double or IntPtr.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal sealed partial class NativeModule {

    /// <summary>
    /// Release invokes this once for each queued item. It must be assigned before Release runs
    /// whenever AddItem has queued anything, because the loop calls it with no null check.
    /// </summary>
    public NativeCallbacks.HandleOnlyIntCallback OnItem;
    /// <summary>
    /// The Win32 BOOL result arrives as an int, with nonzero meaning success. Release ignores it,
    /// so a failed unload is never reported.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
    internal static extern int FreeLibrary(IntPtr hModule);
    /// <summary>
    /// A nonzero value means a module is held and Release still has work to do. Release sets it
    /// back to zero, and that reset is what makes repeated Release calls harmless.
    /// </summary>
    public IntPtr ModuleHandle;
    /// <summary>
    /// AddItem and Release both dereference this list without a check, so it must be assigned
    /// before either runs. Items stay in insertion order and are never removed.
    /// </summary>
    private List<int> pendingItems;
    /// <summary>
    /// Duplicates are kept, so each occurrence is delivered separately. For example, AddItem(3)
    /// twice produces two OnItem(3) calls at Release.
    /// </summary>
    public void AddItem(int item) {
        pendingItems.Add(item);
    }
    /// <summary>
    /// Releases the handle when the object is collected without an explicit Release. Nothing
    /// suppresses finalization, so after an explicit Release this still runs but finds a zero
    /// handle and returns.
    /// </summary>
    ~NativeModule() {
        Release();
    }
    /// <summary>
    /// The callbacks run before FreeLibrary, while the handle is still set. The handle is zeroed
    /// last, so a later call from the finalizer or from code skips both the callbacks and the
    /// unload.
    /// </summary>
    public void Release() {
        if (ModuleHandle != IntPtr.Zero) {
            // The list is walked in insertion order and is not cleared afterwards. Items are not
            // replayed, because the zeroed handle stops any later pass. An exception from OnItem
            // leaves the loop early, which skips FreeLibrary and leaves the handle set.
            foreach (var v in pendingItems)
                this.OnItem(v);
            // FreeLibrary drops one reference on the module. Any pointer or delegate obtained from
            // the module's functions may stop working once the module unloads.
            FreeLibrary(ModuleHandle);
            // Resetting here means a second Release finds IntPtr.Zero and returns without calling
            // OnItem or FreeLibrary again.
            ModuleHandle = IntPtr.Zero;
        }
    }

    #pragma warning disable 1591

    internal delegate int IntWithTripleDoubleString(int arg1, double arg2, double arg3, double arg4, [In][MarshalAs(UnmanagedType.LPWStr)] string arg5);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// The result is a double, and the string sits between a double and a trailing int. Argument
    /// order must match the native function exactly, because delegate marshaling checks types but
    /// not meaning.
    /// </summary>
    internal delegate double DoubleWithDoubleStringInt(int arg1, double arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3, int arg4);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// The IntPtr is passed through unchanged, so the caller owns whatever memory it points to and
    /// must keep it valid for the duration of the call.
    /// </summary>
    internal delegate int IntWithIntPtrString(int arg1, IntPtr arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// The returned IntPtr is a raw native value. Nothing in this class frees or interprets it.
    /// </summary>
    internal delegate IntPtr PtrWithFiveInts(int arg1, int arg2, int arg3, int arg4, int arg5);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// Takes an int and nine separate wide strings. Each string gets its own temporary UTF-16 copy
    /// for the call.
    /// </summary>
    internal delegate int IntWithNineStrings(int arg1, [In][MarshalAs(UnmanagedType.LPWStr)] string arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3, [In][MarshalAs(UnmanagedType.LPWStr)] string arg4, [In][MarshalAs(UnmanagedType.LPWStr)] string arg5, [In][MarshalAs(UnmanagedType.LPWStr)] string arg6, [In][MarshalAs(UnmanagedType.LPWStr)] string arg7, [In][MarshalAs(UnmanagedType.LPWStr)] string arg8, [In][MarshalAs(UnmanagedType.LPWStr)] string arg9, [In][MarshalAs(UnmanagedType.LPWStr)] string arg10);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate IntPtr PtrWithIntIntString(int arg1, int arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// The order is an int, two doubles, a string, an int and then six doubles. It is easy to
    /// confuse with neighbouring types whose names look alike.
    /// </summary>
    internal delegate int IntWithDoublesStringInt(int arg1, double arg2, double arg3, [In][MarshalAs(UnmanagedType.LPWStr)] string arg4, int arg5, double arg6, double arg7, double arg8, double arg9, double arg10, double arg11);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithIntDouble(int arg1, double arg2);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate IntPtr PtrWithIntInt(int arg1, int arg2);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithIntIntPtr(int arg1, int arg2, IntPtr arg3);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithIntsAndThreeDoubles(int arg1, int arg2, int arg3, double arg4, double arg5, double arg6);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// Despite the name, this takes an int, a string, ten doubles (arg3 through arg12) and a final
    /// int.
    /// </summary>
    internal delegate int IntWithStringAndNineDoubles(int arg1, [In][MarshalAs(UnmanagedType.LPWStr)] string arg2, double arg3, double arg4, double arg5, double arg6, double arg7, double arg8, double arg9, double arg10, double arg11, double arg12, int arg13);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// Returns a double computed from two ints, three doubles and two trailing ints.
    /// </summary>
    internal delegate double DoubleWithMixedPrimitives(int arg1, int arg2, double arg3, double arg4, double arg5, int arg6, int arg7);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithThreeStringsTwoInts(int arg1, [In][MarshalAs(UnmanagedType.LPWStr)] string arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3, [In][MarshalAs(UnmanagedType.LPWStr)] string arg4, int arg5, int arg6);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithDoublesStringTwoInts(int arg1, double arg2, double arg3, double arg4, [In][MarshalAs(UnmanagedType.LPWStr)] string arg5, int arg6, int arg7);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// Despite the name, this takes an int and two doubles, not three. Compare
    /// IntWithThreeDoublesLong, which has three.
    /// </summary>
    internal delegate int IntWithThreeDoublesShort(int arg1, double arg2, double arg3);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithIntsTwoStrings(int arg1, int arg2, int arg3, [In][MarshalAs(UnmanagedType.LPWStr)] string arg4, [In][MarshalAs(UnmanagedType.LPWStr)] string arg5);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithIntPtrInt(int arg1, int arg2, IntPtr arg3, int arg4);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate IntPtr PtrWithDoubleIntInt(int arg1, double arg2, int arg3, int arg4);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// Six ints come before a single trailing double.
    /// </summary>
    internal delegate int IntWithIntsAndDoubleTail(int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, double arg7);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate IntPtr PtrWithFourInts(int arg1, int arg2, int arg3, int arg4);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithDoublesStringThreeInts(int arg1, double arg2, double arg3, double arg4, [In][MarshalAs(UnmanagedType.LPWStr)] string arg5, int arg6, int arg7, int arg8);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// Takes five ints and returns a double. DoubleWithFourInts is the same shape with one int
    /// fewer.
    /// </summary>
    internal delegate double DoubleWithFiveInts(int arg1, int arg2, int arg3, int arg4, int arg5);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithFourDoublesTwoInts(int arg1, double arg2, double arg3, double arg4, double arg5, int arg6, int arg7);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithDoublesTwoStrings(int arg1, double arg2, double arg3, double arg4, [In][MarshalAs(UnmanagedType.LPWStr)] string arg5, [In][MarshalAs(UnmanagedType.LPWStr)] string arg6);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithStringIntsString(int arg1, [In][MarshalAs(UnmanagedType.LPWStr)] string arg2, int arg3, int arg4, int arg5, [In][MarshalAs(UnmanagedType.LPWStr)] string arg6);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithSixDoublesStringInt(int arg1, double arg2, double arg3, double arg4, double arg5, double arg6, double arg7, [In][MarshalAs(UnmanagedType.LPWStr)] string arg8, int arg9);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// Same parameter list and return type as PtrWithThreeIntsAlt. Distinct delegate types are not
    /// interchangeable in C#, so the two cannot be assigned to each other.
    /// </summary>
    internal delegate IntPtr PtrWithThreeInts(int arg1, int arg2, int arg3);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithIntsAndFiveDoubles(int arg1, int arg2, int arg3, int arg4, double arg5, double arg6, double arg7, double arg8, double arg9);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// Unlike the other string parameters here, this one has no MarshalAs attribute, so it uses the
    /// default string marshaling rather than LPWStr.
    /// </summary>
    internal delegate IntPtr PtrWithIntStringInt(int arg1, string arg2, int arg3);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// The shortest string signature: an int and one wide string.
    /// </summary>
    internal delegate int IntWithString(int arg1, [In][MarshalAs(UnmanagedType.LPWStr)] string arg2);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate double DoubleWithFourInts(int arg1, int arg2, int arg3, int arg4);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithIntsAndEightDoubles(int arg1, int arg2, int arg3, double arg4, double arg5, double arg6, double arg7, double arg8, double arg9, double arg10, double arg11);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithIntTwoStringsInt(int arg1, int arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3, [In][MarshalAs(UnmanagedType.LPWStr)] string arg4, int arg5);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithEightDoubles(int arg1, double arg2, double arg3, double arg4, double arg5, double arg6, double arg7, double arg8, double arg9);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithIntsAndFourDoubles(int arg1, int arg2, int arg3, int arg4, double arg5, double arg6, double arg7, double arg8);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithDoublesStringsInt(int arg1, double arg2, double arg3, double arg4, double arg5, [In][MarshalAs(UnmanagedType.LPWStr)] string arg6, [In][MarshalAs(UnmanagedType.LPWStr)] string arg7, int arg8);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithIntsAndDouble(int arg1, int arg2, int arg3, double arg4);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithStringAndInts(int arg1, [In][MarshalAs(UnmanagedType.LPWStr)] string arg2, int arg3, int arg4);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// Returns a raw IntPtr from an int, two wide strings and two ints. The string copies exist
    /// only for the duration of the call.
    /// </summary>
    internal delegate IntPtr PtrWithStringsAndInts(int arg1, [In][MarshalAs(UnmanagedType.LPWStr)] string arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3, int arg4, int arg5);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithDoubleStringIntsString(int arg1, double arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3, int arg4, int arg5, [In][MarshalAs(UnmanagedType.LPWStr)] string arg6);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithIntString(int arg1, int arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithIntsDoubleInt(int arg1, int arg2, int arg3, double arg4, int arg5);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithStringDoublesInt(int arg1, [In][MarshalAs(UnmanagedType.LPWStr)] string arg2, double arg3, double arg4, double arg5, double arg6, int arg7);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithFourStringsInt(int arg1, [In][MarshalAs(UnmanagedType.LPWStr)] string arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3, [In][MarshalAs(UnmanagedType.LPWStr)] string arg4, [In][MarshalAs(UnmanagedType.LPWStr)] string arg5, int arg6);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithDoublesIntsTail(int arg1, double arg2, double arg3, double arg4, double arg5, int arg6, int arg7, int arg8);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// Doubles, a string, an int, a double and two ints are interleaved here, so positional
    /// mistakes would still compile.
    /// </summary>
    internal delegate int IntWithDoublesStringIntDoubleInts(int arg1, double arg2, double arg3, double arg4, double arg5, [In][MarshalAs(UnmanagedType.LPWStr)] string arg6, int arg7, double arg8, int arg9, int arg10);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithThreeStringsAndInt(int arg1, [In][MarshalAs(UnmanagedType.LPWStr)] string arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3, [In][MarshalAs(UnmanagedType.LPWStr)] string arg4, int arg5);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// Takes only the leading int and returns an IntPtr.
    /// </summary>
    internal delegate IntPtr PtrWithInt(int arg1);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithIntStringDouble(int arg1, int arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3, double arg4);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithFourInts(int arg1, int arg2, int arg3, int arg4);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// The two strings come after four doubles and an int, with two ints at the end.
    /// </summary>
    internal delegate int IntWithDoublesIntTwoStrings(int arg1, double arg2, double arg3, double arg4, double arg5, int arg6, [In][MarshalAs(UnmanagedType.LPWStr)] string arg7, [In][MarshalAs(UnmanagedType.LPWStr)] string arg8, int arg9, int arg10);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// Returns an IntPtr. The string is the fourth argument, between two leading doubles and six
    /// trailing ones.
    /// </summary>
    internal delegate IntPtr PtrWithDoublesAndString(int arg1, double arg2, double arg3, [In][MarshalAs(UnmanagedType.LPWStr)] string arg4, double arg5, double arg6, double arg7, double arg8, double arg9, double arg10);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithIntsAndFourDoublesTail(int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, double arg7, double arg8, double arg9, double arg10);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithDoubleStringDoubles(int arg1, double arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3, double arg4, double arg5, double arg6, double arg7, double arg8, double arg9);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// Takes an int and three doubles. It is one double longer than IntWithThreeDoublesShort.
    /// </summary>
    internal delegate int IntWithThreeDoublesLong(int arg1, double arg2, double arg3, double arg4);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// Identical in signature to PtrWithThreeInts, but a separate type.
    /// </summary>
    internal delegate IntPtr PtrWithThreeIntsAlt(int arg1, int arg2, int arg3);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithThreeStrings(int arg1, [In][MarshalAs(UnmanagedType.LPWStr)] string arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3, [In][MarshalAs(UnmanagedType.LPWStr)] string arg4);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// The trailing arguments alternate as a double, then an int, after four doubles and an int.
    /// </summary>
    internal delegate int IntWithDoublesIntDoubleInt(int arg1, double arg2, double arg3, double arg4, double arg5, int arg6, double arg7, int arg8);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithStringAndThreeDoubles(int arg1, [In][MarshalAs(UnmanagedType.LPWStr)] string arg2, double arg3, double arg4, double arg5);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithIntsDoubleString(int arg1, int arg2, int arg3, int arg4, double arg5, [In][MarshalAs(UnmanagedType.LPWStr)] string arg6);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithStringsAndInts(int arg1, [In][MarshalAs(UnmanagedType.LPWStr)] string arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3, int arg4, int arg5);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate int IntWithIntStringIntDouble(int arg1, int arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3, int arg4, double arg5);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// Same signature as PtrWithIntInt: two ints returning an IntPtr.
    /// </summary>
    internal delegate IntPtr PtrWithTwoInts(int arg1, int arg2);

    #pragma warning restore 1591


    #pragma warning disable 1591

    internal delegate IntPtr PtrWithIntString(int arg1, [In][MarshalAs(UnmanagedType.LPWStr)] string arg2);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// Like PtrWithStringsAndInts with the final int dropped.
    /// </summary>
    internal delegate IntPtr PtrWithStringsAndInt(int arg1, [In][MarshalAs(UnmanagedType.LPWStr)] string arg2, [In][MarshalAs(UnmanagedType.LPWStr)] string arg3, int arg4);

    #pragma warning restore 1591


    #pragma warning disable 1591

    /// <summary>
    /// The longest mixed signature: an int, two doubles, an int, four doubles, two wide strings,
    /// three doubles and a closing int, fourteen arguments in all.
    /// </summary>
    internal delegate int IntWithManyMixedArgs(int arg1, double arg2, double arg3, int arg4, double arg5, double arg6, double arg7, double arg8, [In][MarshalAs(UnmanagedType.LPWStr)] string arg9, [In][MarshalAs(UnmanagedType.LPWStr)] string arg10, double arg11, double arg12, double arg13, int arg14);

    #pragma warning restore 1591
}
