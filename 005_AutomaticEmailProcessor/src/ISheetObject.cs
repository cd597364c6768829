using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable 1591

[Guid("000208D5-0000-0000-C000-000000000046")]
[TypeIdentifier]
[DefaultMember("Name")]
[ComImport]
public interface ISheetObject
{
	/// <summary>
	/// DispId 0 makes Name the default member; the DispIds here differ from IFrameObject's, so the
	/// two interfaces cannot be swapped.
	/// </summary>
	[DispId(0)]
	string Name
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(0)]
		get;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(302)]
	void Activate();

	[DispId(392)]
	string Caption
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[LCIDConversion(0)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(392)]
		get;
	}
}
