/*
 * Event source contract: exposes its EventHandler, accepts subscribers, and takes a name and an
 * enabled flag.
 */
using System;

public interface INotifier
{
    EventHandler GetHandler();
    void AddSubscriber(EventHandler handler);
    void SetName(string name);
    void SetEnabled(bool enabled);
}
