using System;
using CysaVik;

#pragma warning disable 1591

/// <summary>
/// Applies extraction rules; completion is reported through an event handler that can be read and
/// replaced.
/// </summary>
public interface ITextExtractionSink
{
	void ApplyRule(TextExtractionRule rule);

	EventHandler GetCompletedHandler();

	void SetCompletedHandler(EventHandler handler);
}
