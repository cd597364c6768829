using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable 1591

[Guid("00020970-0000-0000-C000-000000000046")]
[TypeIdentifier]
[DefaultMember("Name")]
[ComImport]
public interface IAutomationDocument
{
	[DispId(0)]
	string Name
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(0)]
		get;
	}

	[DispId(23)]
	bool IsEnabled
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		[DispId(23)]
		set;
	}

	[DispId(24)]
	string Title
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(24)]
		get;
	}

	/// <summary>
	/// Sheets is read-write; setting it replaces the collection on the COM object.
	/// </summary>
	[DispId(94)]
	ISheetCollection Sheets
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(94)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[param: In]
		[DispId(94)]
		set;
	}

	/// <summary>
	/// Each argument is an optional VARIANT passed by ref; omitted ones are sent as missing values,
	/// so callers pass only the arguments they need.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1105)]
	void RunCommand([In][Optional][MarshalAs(UnmanagedType.Struct)] ref object argument1, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object argument2, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object argument3);
}
