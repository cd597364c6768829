/*
 * Reads a BSTR Label from a COM object, bound to dispatch ID 284.
 */
using System.Runtime.InteropServices;

[ComImport, Guid("00063001-0000-0000-C000-000000000046")]
public interface IComNamed
{
    [DispId(284)]
    string Label { [return: MarshalAs(UnmanagedType.BStr)] get; }
}
