/*
 * Lets a caller send each LogFilterItem to either Accept or Reject.
 */
using AutomaticEmailProcessor;

internal interface ILogFilterSink
{
    void Accept(LogFilterItem item);

    void Reject(LogFilterItem item);
}
