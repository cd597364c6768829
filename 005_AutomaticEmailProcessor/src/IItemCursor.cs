using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Security;

#pragma warning disable 1591

/// <summary>
/// Typed cursor; CurrentItem hides any base member of the same name.
/// </summary>
internal interface IItemCursor<EntryClass> : IStateful, IInitializable
{
	[SpecialName]
	new EntryClass CurrentItem();
}
