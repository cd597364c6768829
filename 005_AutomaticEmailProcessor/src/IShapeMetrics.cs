using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable 1591

[Guid("000630E3-0000-0000-C000-000000000046")]
[ComImport]
[TypeIdentifier]
public interface IShapeMetrics
{
	[DispId(8450)]
	string Label
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8450)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
		// In-only BSTR setter; the string is marshalled into the COM call and not read back.
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		[DispId(8450)]
		[param: MarshalAs(UnmanagedType.BStr)]
		set;
	}

	/// <summary>
	/// Segment values are unsigned 32-bit, so they can never be negative; subtracting from them in
	/// unchecked code wraps instead of giving a negative.
	/// </summary>
	[DispId(64539)]
	uint SegmentCount
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(64539)]
		get;
	}

	[DispId(64540)]
	uint SegmentIndex
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(64540)]
		get;
	}

	[DispId(64541)]
	uint SegmentLength
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(64541)]
		get;
	}
}
