using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable 1591

/// <summary>
/// Only ActiveWindow is declared; it shares DispId 64421 with IAppContainer.Window.
/// </summary>
[Guid("000630C7-0000-0000-C000-000000000046")]
[ComImport]
[TypeIdentifier]
public interface IWindowHost
{
	[DispId(64421)]
	IWindowView ActiveWindow
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(64421)]
		get;
	}
}
