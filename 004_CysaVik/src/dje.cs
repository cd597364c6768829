/*
 * Keeps a loaded native module handle together with a callback and a list of integers, and
 * declares the delegate signatures used to call into native code. Values queued with QueueValue
 * are held until Release, which passes each one to Notify in insertion order and only then frees
 * the module. Release runs from the finalizer as well as on demand, and it zeroes Handle after
 * freeing so that later calls do nothing. The nested delegate types carry no behaviour of their
 * own; they only fix the argument order, types and string marshaling of each native call.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

internal sealed partial class NativeInteropDelegates
{
/// <summary>
/// Win32 FreeLibrary lowers the module's load count and returns nonzero on success; the module is
/// unmapped only when that count reaches zero.
/// </summary>
[DllImport("kernel32.dll")]
internal static extern int FreeLibrary(nint module);
/// <summary>
/// Handle is the module to free, and a zero value means "nothing to release". Notify receives each
/// queued value during Release, and queuedValues holds those values in the order they were added.
/// </summary>
public NativeCallbacks.ItemCallback Notify;public nint Handle;private List<int> queuedValues;
/// <summary>
/// Values are only stored here; nothing reaches Notify until Release runs while Handle is nonzero.
/// </summary>
public void QueueValue(int value)
{
queuedValues.Add(value);}

/// <summary>
/// The finalizer runs on the runtime's finalizer thread, so any Notify calls it triggers happen on
/// that thread rather than on the caller's.
/// </summary>
~NativeInteropDelegates()
{
Release();
}

/// <summary>
/// Guarded by the Handle check so repeated calls are harmless. After the first call with a nonzero
/// Handle, later calls, including the one from the finalizer, skip both the callbacks and
/// FreeLibrary.
/// </summary>
public void Release()
{
if(Handle!=IntPtr.Zero)
{
// Every queued value is delivered before the module is freed. For example, after queuing 3 and
// then 7, Notify(3) runs, then Notify(7), and only then FreeLibrary.
foreach(var value in queuedValues)
{
Notify(value);
}
// The module is freed only after the loop has finished; the handle is passed as stored, without
// checking it again.
FreeLibrary(Handle);
// Clearing the handle is what makes Release run once. The list is not emptied, but its values are
// not sent again because the guard now fails.
Handle=IntPtr.Zero;
}
}

/// <summary>
/// Each delegate below takes an int id first, then the listed arguments. Strings marked LPWStr are
/// passed as null-terminated UTF-16 pointers, and a null string becomes a null pointer. Delegates
/// returning nint hand back a raw pointer-sized value that the caller must interpret.
/// </summary>
internal delegate nint PtrCallTwoDoublesStringSixDoubles(int id, double value1, double value2, [MarshalAs(UnmanagedType.LPWStr)] string value3, double value4, double value5, double value6, double value7, double value8, double value9);

/// <summary>
/// The count of ints in these names includes the leading id. IntCallIntString takes the id plus one
/// string.
/// </summary>
internal delegate int IntCallIntString(int id, [MarshalAs(UnmanagedType.LPWStr)] string value1);

internal delegate int IntCallStringsInt(int id, [MarshalAs(UnmanagedType.LPWStr)] string value1, [MarshalAs(UnmanagedType.LPWStr)] string value2, [MarshalAs(UnmanagedType.LPWStr)] string value3, int value4);

internal delegate int IntCallDoublesStringInts(int id, double value1, double value2, double value3, [MarshalAs(UnmanagedType.LPWStr)] string value4, int value5, int value6, int value7);

/// <summary>
/// Takes only the id and returns a raw native pointer-sized value.
/// </summary>
internal delegate nint PtrCallInt(int id);

internal delegate int IntCallDoubleIntsString(int id, double value1, int value2, int value3, [MarshalAs(UnmanagedType.LPWStr)] string value4);

internal delegate int IntCallThreeDoubles(int id, double value1, double value2, double value3);

internal delegate int IntCallIntsDouble(int id, int value1, int value2, int value3, int value4, int value5, double value6);

internal delegate nint PtrCallStringsInt(int id, [MarshalAs(UnmanagedType.LPWStr)] string value1, [MarshalAs(UnmanagedType.LPWStr)] string value2, int value3);

internal delegate int IntCallStringIntString(int id, [MarshalAs(UnmanagedType.LPWStr)] string value1, int value2, [MarshalAs(UnmanagedType.LPWStr)] string value3);

internal delegate int IntCallFourStrings(int id, [MarshalAs(UnmanagedType.LPWStr)] string value1, [MarshalAs(UnmanagedType.LPWStr)] string value2, [MarshalAs(UnmanagedType.LPWStr)] string value3, [MarshalAs(UnmanagedType.LPWStr)] string value4);

internal delegate int IntCallStringNineDoublesInt(int id, [MarshalAs(UnmanagedType.LPWStr)] string value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10, double value11, int value12);

internal delegate int IntCallIntFiveDoubles(int id, int value1, double value2, double value3, double value4, double value5, double value6);

internal delegate int IntCallFiveDoublesStringInt(int id, double value1, double value2, double value3, double value4, double value5, [MarshalAs(UnmanagedType.LPWStr)] string value6, int value7);

internal delegate int IntCallFiveDoubles(int id, double value1, double value2, double value3, double value4, double value5);

/// <summary>
/// The nint argument is handed to native code as a pointer-sized value and is not marshaled
/// further.
/// </summary>
internal delegate int IntCallPtrInt(int id, nint value1, int value2);

/// <summary>
/// The only delegate here without a leading id parameter.
/// </summary>
internal delegate int IntCallNoArgs();

/// <summary>
/// "TwoInts" counts the id, so this takes id plus one int.
/// </summary>
internal delegate int IntCallTwoInts(int id, int value1);

internal delegate int IntCallThreeIntsTwoDoubles(int id, int value1, int value2, double value3, double value4);

internal delegate nint PtrCallIntString(int id, [MarshalAs(UnmanagedType.LPWStr)] string value1);

internal delegate int IntCallSixIntsFourDoubles(int id, int value1, int value2, int value3, int value4, int value5, double value6, double value7, double value8, double value9);

internal delegate int IntCallThreeDoublesString(int id, double value1, double value2, double value3, [MarshalAs(UnmanagedType.LPWStr)] string value4);

internal delegate int IntCallIntsFourDoubles(int id, int value1, double value2, double value3, double value4, double value5);

internal delegate int IntCallIntStringString(int id, int value1, [MarshalAs(UnmanagedType.LPWStr)] string value2, [MarshalAs(UnmanagedType.LPWStr)] string value3);

internal delegate nint PtrCallThreeInts(int id, int value1, int value2);

internal delegate int IntCallIntTwoDoubles(int id, int value1, double value2, double value3);

internal delegate int IntCallFourDoublesInt(int id, double value1, double value2, double value3, double value4, int value5);

internal delegate int IntCallThreeIntsEightDoubles(int id, int value1, int value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10);

internal delegate int IntCallDoubleIntPtr(int id, double value1, int value2, nint value3);

internal delegate nint PtrCallDoubleTwoInts(int id, double value1, int value2, int value3);

internal delegate int IntCallSevenIntsDouble(int id, int value1, int value2, int value3, int value4, int value5, int value6, double value7);

internal delegate int IntCallFourStringsTwoInts(int id, [MarshalAs(UnmanagedType.LPWStr)] string value1, [MarshalAs(UnmanagedType.LPWStr)] string value2, [MarshalAs(UnmanagedType.LPWStr)] string value3, [MarshalAs(UnmanagedType.LPWStr)] string value4, int value5, int value6);

internal delegate nint PtrCallStringInt(int id, [MarshalAs(UnmanagedType.LPWStr)] string value1, int value2);

/// <summary>
/// Returns a double; "FiveInts" means the id plus four ints.
/// </summary>
internal delegate double DoubleCallFiveInts(int id, int value1, int value2, int value3, int value4);

internal delegate int IntCallStringIntsString(int id, [MarshalAs(UnmanagedType.LPWStr)] string value1, int value2, int value3, int value4, [MarshalAs(UnmanagedType.LPWStr)] string value5);

internal delegate int IntCallThreeIntsFourDoubles(int id, int value1, int value2, double value3, double value4, double value5, double value6);

/// <summary>
/// Takes id plus two ints, matching the three ints in its name.
/// </summary>
internal delegate int IntCallThreeInts(int id, int value1, int value2);

internal delegate int IntCallStringThreeDoubles(int id, [MarshalAs(UnmanagedType.LPWStr)] string value1, double value2, double value3, double value4);

internal delegate int IntCallTwoStringsTwoInts(int id, [MarshalAs(UnmanagedType.LPWStr)] string value1, [MarshalAs(UnmanagedType.LPWStr)] string value2, int value3, int value4);

internal delegate int IntCallThreeDoublesStrings(int id, double value1, double value2, double value3, [MarshalAs(UnmanagedType.LPWStr)] string value4, [MarshalAs(UnmanagedType.LPWStr)] string value5);

internal delegate int IntCallFourIntsDouble(int id, int value1, int value2, int value3, double value4);

internal delegate int IntCallIntStringsInt(int id, int value1, [MarshalAs(UnmanagedType.LPWStr)] string value2, [MarshalAs(UnmanagedType.LPWStr)] string value3, int value4);

/// <summary>
/// The argument order has to match the native function exactly: int, string, three ints, four
/// doubles, then a final int.
/// </summary>
internal delegate int IntCallMixedLong(int id, int value1, [MarshalAs(UnmanagedType.LPWStr)] string value2, int value3, int value4, int value5, double value6, double value7, double value8, double value9, int value10);

internal delegate int IntCallDouble(int id, double value1);

internal delegate int IntCallStringsIntTail(int id, [MarshalAs(UnmanagedType.LPWStr)] string value1, [MarshalAs(UnmanagedType.LPWStr)] string value2, int value3);

internal delegate int IntCallFourDoublesTwoInts(int id, double value1, double value2, double value3, double value4, int value5, int value6);

/// <summary>
/// Passes a single pointer-sized value after the id.
/// </summary>
internal delegate int IntCallPtr(int id, nint value1);

internal delegate int IntCallTwoDoublesString(int id, double value1, double value2, [MarshalAs(UnmanagedType.LPWStr)] string value3);

internal delegate int IntCallFourDoubles(int id, double value1, double value2, double value3, double value4);

internal delegate int IntCallThreeDoublesStringTwoInts(int id, double value1, double value2, double value3, [MarshalAs(UnmanagedType.LPWStr)] string value4, int value5, int value6);

internal delegate int IntCallThreeStrings(int id, [MarshalAs(UnmanagedType.LPWStr)] string value1, [MarshalAs(UnmanagedType.LPWStr)] string value2, [MarshalAs(UnmanagedType.LPWStr)] string value3);

/// <summary>
/// Returns a pointer-sized value; it takes the id plus one int.
/// </summary>
internal delegate nint PtrCallTwoInts(int id, int value1);

internal delegate int IntCallIntsThreeStrings(int id, int value1, [MarshalAs(UnmanagedType.LPWStr)] string value2, [MarshalAs(UnmanagedType.LPWStr)] string value3, [MarshalAs(UnmanagedType.LPWStr)] string value4);

internal delegate nint PtrCallIntsString(int id, int value1, [MarshalAs(UnmanagedType.LPWStr)] string value2);

internal delegate int IntCallFiveDoublesThenInt(int id, double value1, double value2, double value3, double value4, double value5, int value6);

internal delegate int IntCallDoublesStringIntsDoubles(int id, double value1, double value2, [MarshalAs(UnmanagedType.LPWStr)] string value3, int value4, int value5, int value6, int value7, double value8, double value9);

internal delegate int IntCallIntPtrString(int id, int value1, nint value2, [MarshalAs(UnmanagedType.LPWStr)] string value3);

internal delegate int IntCallStringDouble(int id, [MarshalAs(UnmanagedType.LPWStr)] string value1, double value2);

internal delegate int IntCallTwoStrings(int id, [MarshalAs(UnmanagedType.LPWStr)] string value1, [MarshalAs(UnmanagedType.LPWStr)] string value2);

/// <summary>
/// Returns a double from the id and two ints.
/// </summary>
internal delegate double DoubleCallThreeInts(int id, int value1, int value2);

internal delegate int IntCallThreeIntsThreeDoubles(int id, int value1, int value2, double value3, double value4, double value5);

internal delegate int IntCallThreeIntsString(int id, int value1, int value2, [MarshalAs(UnmanagedType.LPWStr)] string value3);

/// <summary>
/// This double-returning signature mixes a double, a UTF-16 string and an int after the id.
/// </summary>
internal delegate double DoubleCallDoubleStringInt(int id, double value1, [MarshalAs(UnmanagedType.LPWStr)] string value2, int value3);

internal delegate int IntCallFourDoublesStringThreeInts(int id, double value1, double value2, double value3, double value4, [MarshalAs(UnmanagedType.LPWStr)] string value5, int value6, int value7, int value8);

internal delegate int IntCallDoublesStringMixed(int id, double value1, double value2, [MarshalAs(UnmanagedType.LPWStr)] string value3, int value4, double value5, double value6, double value7, double value8, double value9, double value10);

internal delegate int IntCallFiveIntsThreeDoubles(int id, int value1, int value2, int value3, int value4, double value5, double value6, double value7, double value8);

/// <summary>
/// Returns a pointer-sized value from the id, three ints and a double.
/// </summary>
internal delegate nint PtrCallFourIntsDouble(int id, int value1, int value2, int value3, double value4);

internal delegate int IntCallSixIntsThreeDoubles(int id, int value1, int value2, int value3, int value4, int value5, double value6, double value7, double value8);

internal delegate int IntCallSixDoublesTwoInts(int id, double value1, double value2, double value3, double value4, double value5, double value6, int value7, int value8);

internal delegate int IntCallDoubleInt(int id, double value1, int value2);

internal delegate int IntCallIntStringIntDouble(int id, int value1, [MarshalAs(UnmanagedType.LPWStr)] string value2, int value3, double value4);

internal delegate int IntCallEightDoubles(int id, double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8);

/// <summary>
/// Same arguments as IntCallPtrInt in reverse order: an int, then a pointer-sized value. Swapping
/// the two would pass the values to the wrong native parameters.
/// </summary>
internal delegate int IntCallIntPtr(int id, int value1, nint value2);

/// <summary>
/// The string comes after six doubles and before a trailing int; the native function must expect
/// this exact layout.
/// </summary>
internal delegate int IntCallSixDoublesStringInt(int id, double value1, double value2, double value3, double value4, double value5, double value6, [MarshalAs(UnmanagedType.LPWStr)] string value7, int value8);
}
