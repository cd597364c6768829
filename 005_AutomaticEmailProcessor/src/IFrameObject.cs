using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable 1591

[Guid("91493442-5A91-11CF-8700-00AA0060263B")]
[TypeIdentifier]
[DefaultMember("Name")]
[ComImport]
public interface IFrameObject
{
	/// <summary>
	/// DispId 0 is the IDispatch default member, which is why DefaultMember names Name.
	/// </summary>
	[DispId(0)]
	string Name
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(0)]
		get;
	}

	[DispId(2014)]
	string Caption
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(2014)]
		get;
	}

	/// <summary>
	/// Activate goes through COM dispatch; any failure comes back from the COM object, not from
	/// managed code.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(2021)]
	void Activate();
}
