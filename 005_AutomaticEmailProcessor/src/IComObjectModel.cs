/*
 * COM interface giving an object's Items collection and its Parent, both returned marshaled as COM
 * interfaces.
 */
using System.Runtime.InteropServices;

[ComImport, Guid("00063002-0000-0000-C000-000000000046")]
public interface IComObjectModel
{
    [DispId(64216)]
    ComItemCollection Items { [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(64421)]
    ParentObject Parent { [return: MarshalAs(UnmanagedType.Interface)] get; }
}
