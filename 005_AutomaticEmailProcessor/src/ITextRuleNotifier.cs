/*
 * Contract that applies a TextExtractionRule and gets or replaces its EventHandler.
 */
using System;
using CysaVik;

public interface ITextRuleNotifier
{
    void ApplyRule(TextExtractionRule rule);
    EventHandler GetHandler();
    void SetHandler(EventHandler handler);
}
