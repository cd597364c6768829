/*
 * COM interface that reads Text (the default member, under DispId 0) and Caption, and can activate
 * the object.
 */
using System.Reflection;
using System.Runtime.InteropServices;

[ComImport, Guid("91493442-5A91-11CF-8700-00AA0060263B")]
[DefaultMember("Text")]
public interface IComTextHolder
{
    [DispId(0)]
    string Text { [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(2014)]
    string Caption { [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(2021)]
    void Activate();
}
