/*
 * Exposes only the Parent of a COM object, using the same DispId as IComObjectModel.Parent.
 */
using System.Runtime.InteropServices;

[ComImport, Guid("000630C7-0000-0000-C000-000000000046")]
public interface IComParentHolder
{
    [DispId(64421)]
    ParentObject Parent { [return: MarshalAs(UnmanagedType.Interface)] get; }
}
