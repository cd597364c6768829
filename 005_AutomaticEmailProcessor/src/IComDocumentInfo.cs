/*
 * COM interface for reading a document's Title and Description and closing it, with every member
 * bound by its DispId.
 */
using System.Reflection;
using System.Runtime.InteropServices;

[ComImport, Guid("000208D5-0000-0000-C000-000000000046")]
[DefaultMember("Title")]
public interface IComDocumentInfo
{
    [DispId(0)]
    string Title { [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(302)]
    void Close();

    /// <summary>
    /// LCIDConversion(0) makes the marshaler supply a locale identifier as the first unmanaged
    /// argument of this getter.
    /// </summary>
    [DispId(392)]
    string Description { [LCIDConversion(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
}
