using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable 1591

/// <summary>
/// Pure IDispatch interface, so every call is late-bound through its DispId.
/// </summary>
[Guid("7BF80981-BF32-101A-8BBB-00AA00300CAB")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[TypeIdentifier]
[DefaultMember("Identifier")]
[ComImport]
public interface IPictureHandle
{
	/// <summary>
	/// Identifier is the default member (DispId 0), returned as a 32-bit int.
	/// </summary>
	[DispId(0)]
	int Identifier
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0)]
		get;
	}
}
