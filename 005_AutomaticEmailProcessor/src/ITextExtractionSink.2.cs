/*
 * Declares applying a TextExtractionRule and a paired getter and setter for an EventHandler.
 */
using System;
using CysaVik;

public interface ITextExtractionSink
{
    void Extract(TextExtractionRule rule);

    EventHandler GetHandler();

    void SetHandler(EventHandler handler);
}
