/*
 * Declares the signatures of callbacks passed between managed and native code; every delegate
 * except ResetCallback takes an int handle first, and each string parameter is marshalled as a
 * null-terminated UTF-16 wide string.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

internal sealed partial class NativeCallbacks
{
	internal delegate int StatusCallback(int handle, [MarshalAs(UnmanagedType.LPWStr)] string first, [MarshalAs(UnmanagedType.LPWStr)] string second, [MarshalAs(UnmanagedType.LPWStr)] string third, [MarshalAs(UnmanagedType.LPWStr)] string fourth);

	internal delegate int ExecuteCallback(int handle, int index, [MarshalAs(UnmanagedType.LPWStr)] string text, int value1, int value2, int value3, double x1, double y1, double x2, double y2, int flags);

	internal delegate int ComputeCallback(int handle, double value1, double value2, double value3, double value4, double value5, double value6, int option1, int option2);

	internal delegate int BindCallback(int handle, int index, [MarshalAs(UnmanagedType.LPWStr)] string text, int value, double amount);

	/// <summary>
	/// Unlike the other delegates, this returns a pointer-sized IntPtr instead of an int, so its
	/// width follows the process bitness.
	/// </summary>
	internal delegate IntPtr HandleCallback(int handle, int value1, int value2, int value3);

	internal delegate int ResetCallback();

	internal delegate int MeasureCallback(int handle, int index, double value1, double value2, double value3);

	internal delegate int ConfigureCallback(int handle, double value1, double value2, double value3, [MarshalAs(UnmanagedType.LPWStr)] string text, int option1, int option2, int option3);

	/// <summary>
	/// Arguments marshal by position, so reordering these doubles, ints and strings would misread
	/// what the native side passes.
	/// </summary>
	internal delegate int RenderCallback(int handle, double x1, double y1, double x2, double y2, int option, [MarshalAs(UnmanagedType.LPWStr)] string text1, [MarshalAs(UnmanagedType.LPWStr)] string text2, double value1, double value2, double value3, int flags);
}
