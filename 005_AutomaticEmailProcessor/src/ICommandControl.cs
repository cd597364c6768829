/*
 * Drives a COM command control: it reads Text and Caption, gets and sets IsEnabled and Style, and
 * runs the control through Execute.
 */
using System.Reflection;
using System.Runtime.InteropServices;

[ComImport, Guid("00020970-0000-0000-C000-000000000046")]
[DefaultMember("Text")]
public interface ICommandControl
{
    [DispId(0)]
    string Text { [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(23)]
    bool IsEnabled { get; [param: In] set; }

    [DispId(24)]
    string Caption { [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(94)]
    ControlStyle Style { get; [param: In] set; }

    /// <summary>
    /// Each of the three arguments is optional and is marshaled as a VARIANT passed by reference,
    /// so the callee may write back into it.
    /// </summary>
    [DispId(1105)]
    void Execute([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object first, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object second, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object third);
}
