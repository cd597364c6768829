/*
 * Manages the lifetime of a native Windows module loaded into the process and declares the
 * delegate types used to call its exported functions. The class keeps a module handle and a list
 * of integer instance ids. Each id is registered with AddInstance, and Unload later passes every
 * registered id to ReleaseInstance before handing the handle to FreeLibrary. Unload can be called
 * directly and is also run by the finalizer; zeroing the handle makes any later call do nothing.
 * The nested delegates describe native signatures whose first argument is an instance id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// PDF modul
/// </summary>
internal sealed partial class PDFCore_x64
{
    /// <summary>
    /// Unload calls this once for each recorded id, while the module is still loaded. It is invoked
    /// without a null check, so it must be assigned before Unload runs with a non-zero handle and a
    /// non-empty list.
    /// </summary>
    public PDFCore_x64.IntCall_I ReleaseInstance;

    /// <summary>
    /// Win32 call that decrements the module's load count and unloads the module when the count
    /// reaches zero. It returns non-zero on success.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
    internal static extern int FreeLibrary(IntPtr hModule);

    /// <summary>
    /// Zero means there is nothing left to unload. Unload tests this before doing any work and
    /// resets it afterwards.
    /// </summary>
    public IntPtr LibraryHandle;
    /// <summary>
    /// Holds the ids to release on Unload, in insertion order. The list is never cleared here, so
    /// ids stay recorded after they have been released.
    /// </summary>
    private System.Collections.Generic.List<int> instances;
    /// <summary>
    /// Appends without checking for duplicates, so an id added twice is released twice. For
    /// example, adding 5, 7, 5 leads to ReleaseInstance(5), ReleaseInstance(7), ReleaseInstance(5).
    /// </summary>
    public void AddInstance(int instance)
    {
        instances.Add(instance);
    }

    /// <summary>
    /// Destructor
    /// </summary>
    ~PDFCore_x64()
    {
        // Runs on the finalizer thread when the object is collected. If Unload was already called,
        // the zeroed handle makes this a no-op.
        Unload();
    }

    /// <summary>
    /// Uninits the modul 
    /// </summary>
    public void Unload()
    {
        // Guards against a second unload. Without it, a repeated call would pass a stale handle to
        // FreeLibrary and release every id again.
        if (LibraryHandle != IntPtr.Zero)
        {
            // Iterates the list directly, so ReleaseInstance must not call AddInstance. Modifying
            // a List during foreach throws InvalidOperationException.
            foreach (int instance in instances)
            {
                // Instances are released before the module is freed because functions exported by
                // a module stop being callable once FreeLibrary unloads it.
                ReleaseInstance(instance);
            }
            FreeLibrary(LibraryHandle);
            // Cleared whatever FreeLibrary returned, so the finalizer and any later explicit calls
            // skip this block.
            LibraryHandle = IntPtr.Zero;
        }
    }

    internal delegate int IntCall_II(int instance, int arg1);

    /// <summary>
    /// LPWStr passes each string as a pointer to a null-terminated UTF-16 buffer that the
    /// marshaller creates for the call, so native code must not keep that pointer after returning.
    /// </summary>
    internal delegate int IntCall_ISSSII(int instance, [MarshalAs(UnmanagedType.LPWStr)] string arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, int arg4, int arg5);

    internal delegate int IntCall_IIIDP(int instance, int arg1, int arg2, double arg3, IntPtr arg4);

    /// <summary>
    /// Ptr delegates return a raw native address as a plain value. The marshaller neither copies
    /// nor frees whatever it points to.
    /// </summary>
    internal delegate IntPtr PtrCall_IIII(int instance, int arg1, int arg2, int arg3);

    internal delegate IntPtr PtrCall_IS(int instance, [MarshalAs(UnmanagedType.LPWStr)] string arg1);

    internal delegate double DoubleCall_IDSI(int instance, double arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, int arg3);

    internal delegate int IntCall_IDDD(int instance, double arg1, double arg2, double arg3);

    /// <summary>
    /// This is the only delegate without an instance argument.
    /// </summary>
    internal delegate int IntCall();

    internal delegate int IntCall_IDDDDDII(int instance, double arg1, double arg2, double arg3, double arg4, double arg5, int arg6, int arg7);

    internal delegate int IntCall_IIPI(int instance, int arg1, IntPtr arg2, int arg3);

    internal delegate int IntCall_IDDDDSIIIIIDDDD(int instance, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5, int arg6, int arg7, int arg8, int arg9, int arg10, double arg11, double arg12, double arg13, double arg14);

    internal delegate double DoubleCall_IS(int instance, [MarshalAs(UnmanagedType.LPWStr)] string arg1);

    internal delegate double DoubleCall_II(int instance, int arg1);

    internal delegate int IntCall_ISSI(int instance, [MarshalAs(UnmanagedType.LPWStr)] string arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, int arg3);

    internal delegate int IntCall_IIIIDDDD(int instance, int arg1, int arg2, int arg3, double arg4, double arg5, double arg6, double arg7);

    internal delegate int IntCall_IDDIDDDDSSDDDI(int instance, double arg1, double arg2, int arg3, double arg4, double arg5, double arg6, double arg7, [MarshalAs(UnmanagedType.LPWStr)] string arg8, [MarshalAs(UnmanagedType.LPWStr)] string arg9, double arg10, double arg11, double arg12, int arg13);

    internal delegate int IntCall_IISID(int instance, int arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, int arg3, double arg4);

    internal delegate double DoubleCall_III(int instance, int arg1, int arg2);

    internal delegate int IntCall_IDDDDDSI(int instance, double arg1, double arg2, double arg3, double arg4, double arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, int arg7);

    internal delegate int IntCall_IISS(int instance, int arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3);

    internal delegate int IntCall_IDDDDDDDD(int instance, double arg1, double arg2, double arg3, double arg4, double arg5, double arg6, double arg7, double arg8);

    internal delegate int IntCall_IDDDDISSII(int instance, double arg1, double arg2, double arg3, double arg4, int arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, [MarshalAs(UnmanagedType.LPWStr)] string arg7, int arg8, int arg9);

    internal delegate int IntCall_IDDDDI(int instance, double arg1, double arg2, double arg3, double arg4, int arg5);

    internal delegate IntPtr PtrCall_I(int instance);

    internal delegate int IntCall_IISIIIDDDDI(int instance, int arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, int arg3, int arg4, int arg5, double arg6, double arg7, double arg8, double arg9, int arg10);

    internal delegate int IntCall_ISSSSII(int instance, [MarshalAs(UnmanagedType.LPWStr)] string arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4, int arg5, int arg6);

    internal delegate int IntCall_IDDDDIII(int instance, double arg1, double arg2, double arg3, double arg4, int arg5, int arg6, int arg7);

    /// <summary>
    /// Unlike the other string parameters, this one has no MarshalAs attribute, so it uses the
    /// default delegate string marshalling instead of LPWStr.
    /// </summary>
    internal delegate int IntCall_ISPII(int instance, string arg1, IntPtr arg2, int arg3, int arg4);

    internal delegate int IntCall_ISSS(int instance, [MarshalAs(UnmanagedType.LPWStr)] string arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3);

    internal delegate int IntCall_IDIP(int instance, double arg1, int arg2, IntPtr arg3);

    internal delegate int IntCall_IISSI(int instance, int arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, int arg4);

    internal delegate int IntCall_IISI(int instance, int arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, int arg3);

    internal delegate int IntCall_IDDDSS(int instance, double arg1, double arg2, double arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5);

    internal delegate int IntCall_IDDDDSSI(int instance, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, int arg7);

    internal delegate int IntCall_IDDDDISSDDDI(int instance, double arg1, double arg2, double arg3, double arg4, int arg5, [MarshalAs(UnmanagedType.LPWStr)] string arg6, [MarshalAs(UnmanagedType.LPWStr)] string arg7, double arg8, double arg9, double arg10, int arg11);

    internal delegate int IntCall_IISD(int instance, int arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, double arg3);

    internal delegate int IntCall_IIIIIIDDDD(int instance, int arg1, int arg2, int arg3, int arg4, int arg5, double arg6, double arg7, double arg8, double arg9);

    internal delegate int IntCall_ISSSI(int instance, [MarshalAs(UnmanagedType.LPWStr)] string arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, int arg4);

    internal delegate int IntCall_IDDDDDDSI(int instance, double arg1, double arg2, double arg3, double arg4, double arg5, double arg6, [MarshalAs(UnmanagedType.LPWStr)] string arg7, int arg8);

    internal delegate IntPtr PtrCall_IDDDDS(int instance, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5);

    /// <summary>
    /// Type of ReleaseInstance: it takes only an instance id and returns an int.
    /// </summary>
    internal delegate int IntCall_I(int instance);

    internal delegate int IntCall_ISSSSI(int instance, [MarshalAs(UnmanagedType.LPWStr)] string arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4, int arg5);

    internal delegate int IntCall_IDDSI(int instance, double arg1, double arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, int arg4);

    internal delegate int IntCall_IIDDDDD(int instance, int arg1, double arg2, double arg3, double arg4, double arg5, double arg6);

    internal delegate int IntCall_IIP(int instance, int arg1, IntPtr arg2);

    internal delegate int IntCall_IDDDDD(int instance, double arg1, double arg2, double arg3, double arg4, double arg5);

    internal delegate int IntCall_ISIS(int instance, [MarshalAs(UnmanagedType.LPWStr)] string arg1, int arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3);

    internal delegate int IntCall_IIIS(int instance, int arg1, int arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3);

    internal delegate int IntCall_IIIIDS(int instance, int arg1, int arg2, int arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5);

    internal delegate int IntCall_IID(int instance, int arg1, double arg2);

    internal delegate int IntCall_IIIIIDDDD(int instance, int arg1, int arg2, int arg3, int arg4, double arg5, double arg6, double arg7, double arg8);

    internal delegate int IntCall_IIII(int instance, int arg1, int arg2, int arg3);

    internal delegate int IntCall_IDDDS(int instance, double arg1, double arg2, double arg3, [MarshalAs(UnmanagedType.LPWStr)] string arg4);

    internal delegate int IntCall_IPS(int instance, IntPtr arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2);

    internal delegate int IntCall_IDDSIDDDDDD(int instance, double arg1, double arg2, [MarshalAs(UnmanagedType.LPWStr)] string arg3, int arg4, double arg5, double arg6, double arg7, double arg8, double arg9, double arg10);

    internal delegate int IntCall_IIIIIIIDDDD(int instance, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, double arg7, double arg8, double arg9, double arg10);

    internal delegate int IntCall_IDDDDDI(int instance, double arg1, double arg2, double arg3, double arg4, double arg5, int arg6);

    internal delegate int IntCall_ISDDDDI(int instance, [MarshalAs(UnmanagedType.LPWStr)] string arg1, double arg2, double arg3, double arg4, double arg5, int arg6);

    internal delegate int IntCall_IDDDDDD(int instance, double arg1, double arg2, double arg3, double arg4, double arg5, double arg6);

    internal delegate int IntCall_IDDDDSIDII(int instance, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5, int arg6, double arg7, int arg8, int arg9);

    internal delegate int IntCall_IIIIIIIII(int instance, int arg1, int arg2, int arg3, int arg4, int arg5, int arg6, int arg7, int arg8);

    internal delegate int IntCall_IP(int instance, IntPtr arg1);

    internal delegate int IntCall_IIIIII(int instance, int arg1, int arg2, int arg3, int arg4, int arg5);

    internal delegate int IntCall_IIIDDD(int instance, int arg1, int arg2, double arg3, double arg4, double arg5);

    internal delegate int IntCall_IIIII(int instance, int arg1, int arg2, int arg3, int arg4);

    /// <summary>
    /// Has the same parameter list and return type as PtrCall_IIII. The _B suffix only keeps the
    /// two names distinct, and as separate delegate types they cannot be assigned to each other.
    /// </summary>
    internal delegate IntPtr PtrCall_IIII_B(int instance, int arg1, int arg2, int arg3);

    internal delegate IntPtr PtrCall_ISSI(int instance, [MarshalAs(UnmanagedType.LPWStr)] string arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, int arg3);

    internal delegate int IntCall_IIIID(int instance, int arg1, int arg2, int arg3, double arg4);

    internal delegate int IntCall_IDSIIS(int instance, double arg1, [MarshalAs(UnmanagedType.LPWStr)] string arg2, int arg3, int arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5);

    /// <summary>
    /// None of these delegates carries a calling-convention attribute, so the platform default for
    /// unmanaged function pointers applies to every one of them.
    /// </summary>
    internal delegate int IntCall_IDDDDSIII(int instance, double arg1, double arg2, double arg3, double arg4, [MarshalAs(UnmanagedType.LPWStr)] string arg5, int arg6, int arg7, int arg8);
}
