using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable 1591

/// <summary>
/// Embedded COM interop type; the GUID and every DispId must match the registered type library, or
/// late-bound calls reach the wrong member.
/// </summary>
[Guid("00063002-0000-0000-C000-000000000046")]
[ComImport]
[TypeIdentifier]
public interface IAppContainer
{
	[DispId(64216)]
	IDocumentView Document
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(64216)]
		get;
	}

	[DispId(64421)]
	IWindowView Window
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(64421)]
		get;
	}
}
