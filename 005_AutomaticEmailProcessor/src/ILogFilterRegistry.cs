using AutomaticEmailProcessor;

#pragma warning disable 1591

/// <summary>
/// Adds and removes log filters.
/// </summary>
internal interface ILogFilterRegistry
{
	void AddFilter(LogFilterItem filter);

	void RemoveFilter(LogFilterItem filter);
}
