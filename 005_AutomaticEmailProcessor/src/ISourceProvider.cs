#pragma warning disable 1591

/// <summary>
/// Opens an untyped, stateful sequence over the source.
/// </summary>
internal interface ISourceProvider
{
	IStateful OpenSequence();
}
