/*
 * Declares the managed signatures that native code can call back into. Each delegate describes one
 * function-pointer shape, and an instance of it, once marshaled to unmanaged code, is invoked with
 * arguments converted according to the parameter types listed here. Every delegate except the
 * parameterless one takes an int as its leading argument, followed by a mix of 32-bit ints, 64-bit
 * doubles, pointer-sized IntPtr values and strings, and returns an int, a double or an IntPtr. No
 * calling-convention attribute is applied, so the runtime's default for
 * delegate-to-function-pointer marshaling is used. A delegate instance handed out as a function
 * pointer must stay referenced from managed code for as long as native code may invoke it, because
 * the garbage collector cannot see the native copy.
 */
using System;
using System.Runtime.InteropServices;

internal sealed partial class NativeCallbacks
{
    /// <summary>
    /// Strings marked LPWStr travel as pointers to null-terminated UTF-16 text. When native code
    /// calls in, the marshaler copies the characters up to the terminator into a new managed
    /// string, so the managed value stays valid after the call returns, and a null pointer arrives
    /// as null.
    /// </summary>
    internal delegate int HandleDoubleStringCallback(int first, double second, [MarshalAs(UnmanagedType.LPWStr)] string third);
    /// <summary>
    /// An IntPtr return is handed back to the caller unchanged and is 4 bytes in a 32-bit process
    /// and 8 bytes in a 64-bit one. Any memory it points to must stay valid after the delegate
    /// returns, since the marshaler neither copies nor owns it.
    /// </summary>
    internal delegate IntPtr HandleIntQuadCallback(int first, int second, int third, int fourth);
    /// <summary>
    /// Marshaling matches arguments by position and type only, and the names first through ninth
    /// carry no meaning to the runtime. The order here, six ints then three doubles, must match the
    /// native declaration exactly, or later arguments will be read from the wrong slots.
    /// </summary>
    internal delegate int HandleIntQuintDoubleTripleCallback(int first, int second, int third, int fourth, int fifth, int sixth, double seventh, double eighth, double ninth);
    /// <summary>
    /// A double result is returned as a plain 64-bit floating-point value with no conversion.
    /// </summary>
    internal delegate double HandleIntDoubleReturnCallback(int first, int second);
    internal delegate int HandleIntStringIntCallback(int first, int second, [MarshalAs(UnmanagedType.LPWStr)] string third, int fourth);
    internal delegate int HandleIntDoubleQuadCallback(int first, int second, int third, double fourth, double fifth, double sixth, double seventh);
    internal delegate int HandleDoubleQuadIntCallback(int first, double second, double third, double fourth, double fifth, int sixth);
    internal delegate int HandleIntDoubleIntDoubleCallback(int first, int second, double third, int fourth, double fifth, double sixth);
    /// <summary>
    /// The IntPtr parameter arrives as the raw pointer-sized value. The marshaler neither
    /// dereferences nor frees it, so reading through it is up to the handler and only valid while
    /// the native side keeps that memory alive.
    /// </summary>
    internal delegate int HandleDoubleIntNativeIntCallback(int first, double second, int third, IntPtr fourth);
    /// <summary>
    /// With twelve arguments mixing doubles, strings and ints, this is one of the widest shapes.
    /// The two adjacent LPWStr strings are converted separately, so either may be null
    /// independently of the other.
    /// </summary>
    internal delegate int HandleDoubleQuadIntStringPairCallback(int first, double second, double third, double fourth, double fifth, int sixth, [MarshalAs(UnmanagedType.LPWStr)] string seventh, [MarshalAs(UnmanagedType.LPWStr)] string eighth, double ninth, double tenth, double eleventh, int twelfth);
    internal delegate int HandleDoubleQuintStringQuadIntCallback(int first, double second, double third, double fourth, double fifth, double sixth, [MarshalAs(UnmanagedType.LPWStr)] string seventh, int eighth, int ninth, int tenth, int eleventh);
    internal delegate int HandleDoubleSevenIntCallback(int first, double second, double third, double fourth, double fifth, double sixth, double seventh, int eighth, int ninth);
    internal delegate int HandleIntTripleDoubleCallback(int first, int second, double third, double fourth, double fifth);
    internal delegate int HandleStringQuadIntCallback(int first, [MarshalAs(UnmanagedType.LPWStr)] string second, int third, int fourth, int fifth);
    /// <summary>
    /// Unlike the int-returning handlers, this shape yields an IntPtr, so whatever the handler
    /// returns crosses back to native code as a pointer-sized value rather than a 32-bit one.
    /// </summary>
    internal delegate IntPtr NativeHandleStringIntCallback(int first, [MarshalAs(UnmanagedType.LPWStr)] string second, int third);
    internal delegate int HandleIntQuintDoubleCallback(int first, int second, double third, double fourth, double fifth, double sixth, double seventh);
    internal delegate int HandleStringIntStringCallback(int first, [MarshalAs(UnmanagedType.LPWStr)] string second, int third, [MarshalAs(UnmanagedType.LPWStr)] string fourth);
    internal delegate double HandleReturnDoubleCallback(int first);
    internal delegate int HandleDoubleDoubleStringIntCallback(int first, double second, double third, [MarshalAs(UnmanagedType.LPWStr)] string fourth, int fifth);
    internal delegate double HandleDoubleStringReturnDoubleCallback(int first, double second, [MarshalAs(UnmanagedType.LPWStr)] string third);
    internal delegate int HandleDoubleSextetStringIntCallback(int first, double second, double third, double fourth, double fifth, double sixth, [MarshalAs(UnmanagedType.LPWStr)] string seventh, int eighth);
    internal delegate IntPtr NativeHandleStringQuadCallback(int first, [MarshalAs(UnmanagedType.LPWStr)] string second, int third, int fourth, int fifth, int sixth);
    internal delegate int HandleNativeIntIntCallback(int first, IntPtr second, int third);
    /// <summary>
    /// Here the string parameter carries no MarshalAs attribute, so it is converted with the
    /// runtime's default string marshaling for delegate parameters rather than the explicit LPWStr
    /// used by its neighbours. Adding an attribute here would change how the native text is read.
    /// </summary>
    internal delegate int HandleStringNativeIntQuadCallback(int first, string second, IntPtr third, int fourth, int fifth);
    internal delegate int HandleIntIntStringCallback(int first, int second, int third, [MarshalAs(UnmanagedType.LPWStr)] string fourth);
    internal delegate int HandleStringStringIntStringCallback(int first, [MarshalAs(UnmanagedType.LPWStr)] string second, [MarshalAs(UnmanagedType.LPWStr)] string third, int fourth, [MarshalAs(UnmanagedType.LPWStr)] string fifth);
    /// <summary>
    /// Both IntPtr arguments are passed through untouched, so the handler receives two independent
    /// pointer-sized values plus a trailing int.
    /// </summary>
    internal delegate int HandleNativeNativeIntCallback(int first, IntPtr second, IntPtr third, int fourth);
    internal delegate int HandleDoubleDoubleStringQuadDoubleCallback(int first, double second, double third, [MarshalAs(UnmanagedType.LPWStr)] string fourth, int fifth, int sixth, int seventh, int eighth, double ninth, double tenth);
    internal delegate int HandleIntNativeStringCallback(int first, int second, IntPtr third, [MarshalAs(UnmanagedType.LPWStr)] string fourth);
    internal delegate int HandleIntQuadDoubleQuadCallback(int first, int second, int third, int fourth, int fifth, double sixth, double seventh, double eighth, double ninth);
    internal delegate int HandleStringStringIntCallback(int first, [MarshalAs(UnmanagedType.LPWStr)] string second, [MarshalAs(UnmanagedType.LPWStr)] string third, int fourth);
    internal delegate IntPtr NativeHandleDoubleQuadStringCallback(int first, double second, double third, double fourth, double fifth, [MarshalAs(UnmanagedType.LPWStr)] string sixth);
    internal delegate int HandleIntSextetDoubleTripleCallback(int first, int second, int third, int fourth, int fifth, int sixth, int seventh, double eighth, double ninth, double tenth);
    internal delegate int HandleIntDoubleDoubleCallback(int first, int second, double third, double fourth);
    internal delegate IntPtr NativeHandleIntIntCallback(int first, int second, int third);
    internal delegate int HandleDoubleQuadStringPairIntPairCallback(int first, double second, double third, double fourth, double fifth, [MarshalAs(UnmanagedType.LPWStr)] string sixth, [MarshalAs(UnmanagedType.LPWStr)] string seventh, double eighth, int ninth, int tenth);
    internal delegate IntPtr NativeHandleQuadDoubleCallback(int first, int second, int third, int fourth, double fifth);
    internal delegate int HandleQuintIntCallback(int first, int second, int third, int fourth, int fifth);
    /// <summary>
    /// The simplest shape with parameters: a single int in and an int out.
    /// </summary>
    internal delegate int HandleOnlyIntCallback(int first);
    internal delegate int HandleTripleIntCallback(int first, int second, int third);
    /// <summary>
    /// Nine 32-bit ints are passed by value. Marshaling does no range checking, so any int the
    /// native side supplies reaches the handler as is.
    /// </summary>
    internal delegate int HandleNonetIntCallback(int first, int second, int third, int fourth, int fifth, int sixth, int seventh, int eighth, int ninth);
    internal delegate int HandleIntPairCallback(int first, int second);
    internal delegate int HandleIntQuadStringCallback(int first, int second, int third, int fourth, [MarshalAs(UnmanagedType.LPWStr)] string fifth);
    internal delegate int HandleStringIntCallback(int first, [MarshalAs(UnmanagedType.LPWStr)] string second, int third);
    internal delegate int HandleIntIntDoubleNativeCallback(int first, int second, int third, double fourth, IntPtr fifth);
    internal delegate int HandleStringDoubleCallback(int first, [MarshalAs(UnmanagedType.LPWStr)] string second, double third);
    internal delegate int HandleDoubleQuadStringIntPairCallback(int first, double second, double third, double fourth, double fifth, [MarshalAs(UnmanagedType.LPWStr)] string sixth, int seventh, int eighth);
    internal delegate int HandleDoubleSextetIntCallback(int first, double second, double third, double fourth, double fifth, double sixth, double seventh, int eighth);
    internal delegate int HandleDoubleSextetIntPairCallback(int first, double second, double third, double fourth, double fifth, double sixth, int seventh, int eighth);
    internal delegate int HandleQuadDoubleIntCallback(int first, double second, double third, double fourth, int fifth);
    internal delegate int HandleIntSextetDoubleCallback(int first, int second, int third, int fourth, int fifth, int sixth, int seventh, double eighth);
    internal delegate int HandleIntIntQuadDoubleCallback(int first, int second, double third, double fourth, double fifth, double sixth);
    internal delegate int HandleIntStringIntQuadDoubleQuadIntCallback(int first, int second, [MarshalAs(UnmanagedType.LPWStr)] string third, int fourth, int fifth, int sixth, double seventh, double eighth, double ninth, double tenth, int eleventh);
    internal delegate int HandleDoubleQuadStringIntCallback(int first, double second, double third, double fourth, double fifth, [MarshalAs(UnmanagedType.LPWStr)] string sixth, int seventh);
    internal delegate int HandleQuadStringIntPairCallback(int first, [MarshalAs(UnmanagedType.LPWStr)] string second, [MarshalAs(UnmanagedType.LPWStr)] string third, [MarshalAs(UnmanagedType.LPWStr)] string fourth, [MarshalAs(UnmanagedType.LPWStr)] string fifth, int sixth, int seventh);
    internal delegate double HandleStringReturnDoubleCallback(int first, [MarshalAs(UnmanagedType.LPWStr)] string second);
    internal delegate int HandleSeptetIntCallback(int first, int second, int third, int fourth, int fifth, int sixth, int seventh);
    internal delegate IntPtr NativeHandleStringCallback(int first, [MarshalAs(UnmanagedType.LPWStr)] string second);
    internal delegate int HandleDoubleDoubleStringStringCallback(int first, double second, double third, [MarshalAs(UnmanagedType.LPWStr)] string fourth, [MarshalAs(UnmanagedType.LPWStr)] string fifth);
    internal delegate int HandleIntSextetDoubleQuadCallback(int first, int second, int third, int fourth, int fifth, int sixth, int seventh, double eighth, double ninth, double tenth, double eleventh);
    internal delegate int HandleIntStringTripleCallback(int first, int second, [MarshalAs(UnmanagedType.LPWStr)] string third, [MarshalAs(UnmanagedType.LPWStr)] string fourth, [MarshalAs(UnmanagedType.LPWStr)] string fifth);
    internal delegate int HandleIntQuadDoubleCallback(int first, int second, int third, int fourth, double fifth);
    internal delegate int HandleDoubleDoubleStringCallback(int first, double second, double third, [MarshalAs(UnmanagedType.LPWStr)] string fourth);
    internal delegate int HandleDoubleQuintIntCallback(int first, double second, double third, double fourth, double fifth, double sixth, int seventh);
    internal delegate double HandleIntIntIntReturnDoubleCallback(int first, int second, int third);
    /// <summary>
    /// Takes an int and a pointer-sized value and returns an int. The pointer is delivered as-is,
    /// without conversion into any managed type.
    /// </summary>
    internal delegate int NativeHandleNativeCallback(int first, IntPtr second);
    internal delegate int HandleQuintDoubleCallback(int first, double second, double third, double fourth, double fifth, double sixth);
    internal delegate int HandleStringStringCallback(int first, [MarshalAs(UnmanagedType.LPWStr)] string second, [MarshalAs(UnmanagedType.LPWStr)] string third);
    internal delegate int HandleDoubleQuadStringTripleIntCallback(int first, double second, double third, double fourth, double fifth, [MarshalAs(UnmanagedType.LPWStr)] string sixth, int seventh, int eighth, int ninth);
    internal delegate int HandleIntIntDoubleCallback(int first, int second, double third);
    internal delegate int HandleDoubleIntIntStringCallback(int first, double second, int third, int fourth, [MarshalAs(UnmanagedType.LPWStr)] string fifth);
    internal delegate int HandleIntDoubleSextetCallback(int first, int second, double third, double fourth, double fifth, double sixth, double seventh, double eighth);
    internal delegate int HandleDoubleQuadStringTripleDoubleQuadIntCallback(int first, double second, double third, double fourth, double fifth, [MarshalAs(UnmanagedType.LPWStr)] string sixth, [MarshalAs(UnmanagedType.LPWStr)] string seventh, [MarshalAs(UnmanagedType.LPWStr)] string eighth, double ninth, double tenth, double eleventh, int twelfth);
    internal delegate int HandleIntIntIntDoubleDoubleCallback(int first, int second, int third, double fourth, double fifth);
    internal delegate int HandleIntSextetCallback(int first, int second, int third, int fourth, int fifth, int sixth);
    /// <summary>
    /// The only delegate with no parameters, so native code calls it with no arguments and receives
    /// an int.
    /// </summary>
    internal delegate int ParameterlessIntCallback();
    /// <summary>
    /// Takes only the leading int and returns a pointer-sized value. For native code to use the
    /// returned pointer, it must outlive the call.
    /// </summary>
    internal delegate IntPtr HandleNativeCallback(int first);
    /// <summary>
    /// The two strings follow two ints and are separate LPWStr conversions. Each is copied into its
    /// own managed string when the callback fires.
    /// </summary>
    internal delegate int HandleIntStringStringCallback(int first, int second, [MarshalAs(UnmanagedType.LPWStr)] string third, [MarshalAs(UnmanagedType.LPWStr)] string fourth);
}
