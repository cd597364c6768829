/*
 * Registry contract for adding and removing LogFilterItem entries.
 */
using AutomaticEmailProcessor;

internal interface ILogFilterRegistry
{
    void AddFilter(LogFilterItem item);
    void RemoveFilter(LogFilterItem item);
}
