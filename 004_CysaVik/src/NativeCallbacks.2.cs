/*
 * Declares delegate signatures for callbacks that cross the managed/native boundary, nested in the
 * partial NativeCallbacks class. Every delegate takes an int code as its first argument, followed
 * by a varying mix of doubles, ints and strings. The LPWStr attribute marshals each string as a
 * null-terminated UTF-16 pointer. Seven of the delegates return an int and two return an IntPtr.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

internal sealed partial class NativeCallbacks
{
	internal delegate int SixValueCallback(int code, double value1, double value2, double value3, double value4, double value5, double value6);

	internal delegate int HandleIntFourDoublesCallback(int code, double value1, double value2, double value3, double value4);

	/// <summary>
	/// The parameter order and types set the native argument layout, so the sequence of four
	/// doubles, a string, five ints and four more doubles must match the caller exactly.
	/// </summary>
	internal delegate int ExtendedRecordCallback(int code, double value1, double value2, double value3, double value4, [MarshalAs(UnmanagedType.LPWStr)] string text, int number1, int number2, int number3, int number4, int number5, double value5, double value6, double value7, double value8);

	internal delegate int StringPairCallback(int code, int number, double value1, double value2, double value3, [MarshalAs(UnmanagedType.LPWStr)] string text1, [MarshalAs(UnmanagedType.LPWStr)] string text2);

	internal delegate int IntPairCallback(int code, double value, int number);

	internal delegate IntPtr StringHandleCallback(int code, [MarshalAs(UnmanagedType.LPWStr)] string text1, [MarshalAs(UnmanagedType.LPWStr)] string text2);

	internal delegate IntPtr DoubleStringHandleCallback(int code, double value, [MarshalAs(UnmanagedType.LPWStr)] string text1, [MarshalAs(UnmanagedType.LPWStr)] string text2);

	internal delegate int MixedArgumentsCallback(int code, double value, int number1, int number2, int number3, [MarshalAs(UnmanagedType.LPWStr)] string text);

	internal delegate int FourStringCallback(int code, [MarshalAs(UnmanagedType.LPWStr)] string text1, [MarshalAs(UnmanagedType.LPWStr)] string text2, [MarshalAs(UnmanagedType.LPWStr)] string text3, [MarshalAs(UnmanagedType.LPWStr)] string text4);
}
