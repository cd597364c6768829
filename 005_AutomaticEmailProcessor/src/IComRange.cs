/*
 * COM interface for a named range with an unsigned start index, end index and length; Name is the
 * only member with a setter.
 */
using System.Runtime.InteropServices;

[ComImport, Guid("000630E3-0000-0000-C000-000000000046")]
public interface IComRange
{
    [DispId(8450)]
    string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(64539)]
    uint StartIndex { get; }

    [DispId(64540)]
    uint EndIndex { get; }

    [DispId(64541)]
    uint Length { get; }
}
