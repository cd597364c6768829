using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable 1591

/// <summary>
/// COM interop type bound by GUID; Code is a read-only string returned as a BSTR.
/// </summary>
[Guid("00063001-0000-0000-C000-000000000046")]
[ComImport]
[TypeIdentifier]
public interface IRecordCode
{
	[DispId(284)]
	string Code
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(284)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
	}
}
