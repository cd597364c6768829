/*
 * Reads a COM object's Count through IDispatch; DispId 0 makes Count its default member.
 */
using System.Reflection;
using System.Runtime.InteropServices;

[ComImport, Guid("7BF80981-BF32-101A-8BBB-00AA00300CAB")]
[DefaultMember("Count"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface IComCounter
{
    [DispId(0)]
    int Count { get; }
}
