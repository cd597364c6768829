/*
 * Declares delegate types that describe native function pointers. Every signature starts with an
 * int handle, followed by a fixed mix of ints, doubles, UTF-16 strings and raw pointers. None of
 * them has behavior. They only fix how the interop marshaler lays out arguments and return values
 * when a function pointer and a managed delegate are converted into each other. The types share no
 * state and need no call order among themselves. Their correctness depends only on each signature
 * matching its native counterpart exactly.
 */
using System;
using System.Runtime.InteropServices;

internal sealed partial class NativeBindings
{
    /// <summary>
    /// The int handle leads every delegate here, and C# int is a 32-bit signed value, so the native
    /// side must declare this and every other int as a 32-bit integer. If an instance of any of
    /// these delegates is handed to native code as a function pointer, the managed delegate object
    /// must stay referenced for as long as native code may call it. Otherwise the garbage collector
    /// can reclaim it and the pointer becomes invalid.
    /// </summary>
    internal delegate int NativeCallback01(int handle, int arg1, int arg2);
    /// <summary>
    /// No UnmanagedFunctionPointer attribute is applied, so these delegates use the platform's
    /// default calling convention. An IntPtr return is pointer-sized: 4 bytes in a 32-bit process
    /// and 8 in a 64-bit one. It is handed over as a raw address; nothing here reads or frees what
    /// it points to.
    /// </summary>
    internal delegate IntPtr NativeCallback02(int handle, double arg1, int arg2, int arg3);
    /// <summary>
    /// LPWStr marshals the string as a null-terminated UTF-16 buffer. When native code calls into
    /// such a delegate, the pointer is copied into a new managed string, and a null pointer arrives
    /// as null.
    /// </summary>
    internal delegate IntPtr NativeCallback03(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, int arg2);
    internal delegate int NativeCallback04(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, double arg2);
    /// <summary>
    /// Arguments are matched by position only. Swapping two parameters or changing a double to an
    /// int alters the native argument layout without any error when compiling or binding, and
    /// typically surfaces as garbage values or a crash at call time.
    /// </summary>
    internal delegate int NativeCallback05(int handle, double arg1, double arg2, double arg3, double arg4, double arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, int arg7);
    internal delegate int NativeCallback06(int handle, int arg1, int arg2, int arg3, double arg4);
    /// <summary>
    /// An IntPtr parameter passes the address through unchanged; the marshaler does not copy or
    /// interpret the memory behind it.
    /// </summary>
    internal delegate int NativeCallback07(int handle, IntPtr arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2);
    internal delegate int NativeCallback08(int handle, double arg1, int arg2, int arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4);
    /// <summary>
    /// With this many mixed doubles, strings and ints, a native signature mismatch is easy to miss.
    /// Each argument's type and position must be checked against the native declaration one by one.
    /// </summary>
    internal delegate int NativeCallback09(int handle, double arg1, double arg2, double arg3, double arg4, int arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, [MarshalAs(UnmanagedType.LPWStr)] string arg7, double arg8, double arg9, double arg10, int arg11);
    internal delegate int NativeCallback10(int handle, IntPtr arg1, int arg2);
    internal delegate int NativeCallback11(int handle, int arg1);
    internal delegate int NativeCallback12(int handle, double arg1, double arg2, double arg3, double arg4, double arg5, int arg6);
    internal delegate int NativeCallback13(int handle, double arg1, double arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, int arg4, int arg5, int arg6, int arg7, double arg8, double arg9);
    internal delegate int NativeCallback14(int handle, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5, int arg6, int arg7);
    internal delegate int NativeCallback15(int handle, int arg1, int arg2, int arg3, int arg4, int arg5);
    internal delegate int NativeCallback16(int handle, int arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6);
    internal delegate int NativeCallback17(int handle, double arg1, double arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, int arg4, double arg5, double arg6, double arg7, double arg8, double arg9, double arg10);
    internal delegate int NativeCallback18(int handle, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, double arg7);
    internal delegate int NativeCallback19(int handle, double arg1, double arg2, double arg3, double arg4, double arg5);
    internal delegate int NativeCallback20(int handle, int arg1, IntPtr arg2);
    internal delegate int NativeCallback21(int handle, int arg1, int arg2, int arg3, int arg4);
    internal delegate int NativeCallback22(int handle, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, double arg7, int arg8, int arg9);
    internal delegate IntPtr NativeCallback23(int handle, double arg1, double arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, double arg4, double arg5, double arg6, double arg7, double arg8, double arg9);
    /// <summary>
    /// A double return is a 64-bit IEEE 754 value, returned the way the platform calling convention
    /// returns floating-point results, not through the integer return register.
    /// </summary>
    internal delegate double NativeCallback24(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1);
    internal delegate IntPtr NativeCallback25(int handle, double arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3);
    internal delegate int NativeCallback26(int handle, int arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, int arg3);
    internal delegate int NativeCallback27(int handle, double arg1, double arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4);
    internal delegate int NativeCallback28(int handle, int arg1, int arg2, int arg3, int arg4, int arg5, double arg6);
    internal delegate int NativeCallback29(int handle, int arg1, double arg2, double arg3, double arg4, double arg5, double arg6, double arg7);
    /// <summary>
    /// The double comes before the int here. Mixing floating-point and integer arguments changes
    /// which registers or stack slots each one uses, so order must match the native side.
    /// </summary>
    internal delegate int NativeCallback30(int handle, double arg1, int arg2, IntPtr arg3);
    internal delegate int NativeCallback31(int handle, double arg1, double arg2, double arg3, double arg4, int arg5, double arg6, int arg7);
    internal delegate int NativeCallback32(int handle, int arg1, double arg2, int arg3, double arg4, double arg5);
    internal delegate int NativeCallback33(int handle, int arg1, int arg2, double arg3, double arg4, double arg5);
    internal delegate int NativeCallback34(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, int arg3);
    internal delegate int NativeCallback35(int handle, double arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, double arg3, double arg4, double arg5, double arg6, double arg7, double arg8);
    internal delegate int NativeCallback36(int handle, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5, int arg6, int arg7, int arg8, int arg9, int arg10, double arg11, double arg12, double arg13, double arg14);
    /// <summary>
    /// A double return from only int inputs; the marshaler performs no conversion, so the native
    /// function must return a double, not a float or integer.
    /// </summary>
    internal delegate double NativeCallback37(int handle, int arg1, int arg2, int arg3, int arg4);
    internal delegate int NativeCallback38(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4, int arg5);
    internal delegate int NativeCallback39(int handle, double arg1, double arg2, double arg3, double arg4, double arg5, double arg6, [MarshalAs(UnmanagedType.LPWStr)] string arg7, int arg8);
    internal delegate int NativeCallback40(int handle, IntPtr arg1, IntPtr arg2, int arg3);
    internal delegate int NativeCallback41(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, int arg2, int arg3, int arg4);
    internal delegate int NativeCallback42(int handle, int arg1, double arg2, double arg3);
    /// <summary>
    /// Unlike the other string parameters, arg1 carries no MarshalAs attribute. It therefore uses
    /// the runtime's default string marshaling for delegates rather than the explicit UTF-16 form,
    /// and the native side must expect that encoding.
    /// </summary>
    internal delegate int NativeCallback43(int handle, string arg1, IntPtr arg2, int arg3, int arg4);
    internal delegate double NativeCallback44(int handle, int arg1, int arg2);
    internal delegate int NativeCallback45(int handle, int arg1, int arg2, int arg3, double arg4, double arg5, double arg6, double arg7, double arg8);
    internal delegate int NativeCallback46(int handle, double arg1, double arg2, double arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5);
    internal delegate int NativeCallback47(int handle, double arg1, double arg2);
    /// <summary>
    /// Both strings are marshaled as UTF-16. The IntPtr result is returned as a raw address whose
    /// lifetime and ownership are not managed by anything declared here.
    /// </summary>
    internal delegate IntPtr NativeCallback48(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2);
    internal delegate int NativeCallback49(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, int arg2);
    /// <summary>
    /// A double result computed from ints and doubles. The two trailing ints follow the three
    /// doubles, so their positions must be kept as declared.
    /// </summary>
    internal delegate double NativeCallback50(int handle, int arg1, double arg2, double arg3, double arg4, int arg5, int arg6);
    internal delegate int NativeCallback51(int handle, int arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4);
    internal delegate int NativeCallback52(int handle, int arg1, int arg2, double arg3, int arg4);
    internal delegate int NativeCallback53(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, double arg2, double arg3, double arg4, double arg5, int arg6);
    internal delegate int NativeCallback54(int handle, double arg1, double arg2, double arg3, double arg4, double arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, int arg7, int arg8, int arg9, int arg10);
    internal delegate int NativeCallback55(int handle, int arg1, int arg2, int arg3, int arg4, int arg5, double arg6, double arg7, double arg8, double arg9);
    internal delegate int NativeCallback56(int handle, double arg1, double arg2, double arg3, double arg4, double arg5, int arg6, int arg7);
    internal delegate int NativeCallback57(int handle, int arg1, double arg2);
    internal delegate int NativeCallback58(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1, double arg2, double arg3, double arg4, double arg5, double arg6, double arg7, double arg8, double arg9, double arg10, double arg11, int arg12);
    internal delegate int NativeCallback59(int handle, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5, int arg6, double arg7, int arg8, int arg9);
    internal delegate int NativeCallback60(int handle, double arg1, double arg2, double arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4);
    internal delegate int NativeCallback61(int handle, [MarshalAs(UnmanagedType.LPWStr)] string arg1);
    internal delegate int NativeCallback62(int handle, double arg1, double arg2, double arg3, double arg4, int arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, [MarshalAs(UnmanagedType.LPWStr)] string arg7, int arg8, int arg9);
    internal delegate int NativeCallback63(int handle, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, double arg7, double arg8, double arg9, double arg10);
    internal delegate int NativeCallback64(int handle, int arg1, IntPtr arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3);
    /// <summary>
    /// The only input is the handle, so the native function must take exactly one 32-bit integer
    /// argument and return a 32-bit integer.
    /// </summary>
    internal delegate int NativeCallback65(int handle);
    internal delegate double NativeCallback66(int handle, double arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, int arg3);
    /// <summary>
    /// Returns a pointer-sized value from three ints after the handle; on a 64-bit process the full
    /// 8 bytes are kept, so the native return type must be pointer-sized too.
    /// </summary>
    internal delegate IntPtr NativeCallback67(int handle, int arg1, int arg2, int arg3);
    internal delegate int NativeCallback68(int handle, int arg1, int arg2, double arg3, double arg4, double arg5, double arg6, double arg7, double arg8, double arg9, double arg10);
    internal delegate int NativeCallback69(int handle, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, [MarshalAs(UnmanagedType.LPWStr)] string arg7, double arg8, double arg9, double arg10, int arg11);
    internal delegate int NativeCallback70(int handle, double arg1, double arg2, double arg3, double arg4, double arg5, double arg6, double arg7, double arg8);
    /// <summary>
    /// A pointer result from the handle alone; as with the other IntPtr returns, the address is
    /// passed through untouched.
    /// </summary>
    internal delegate IntPtr NativeCallback71(int handle);
    /// <summary>
    /// The three trailing doubles follow five ints, so a native declaration that swaps any int and
    /// double here would read the wrong values.
    /// </summary>
    internal delegate int NativeCallback72(int handle, int arg1, int arg2, int arg3, int arg4, int arg5, double arg6, double arg7, double arg8);
}
