/*
 * Declares three contracts that each expose SetVisible: a label with text, a clearable flag, and a
 * notifier with an EventHandler callback.
 */
using System;

public interface IToggleLabel
{
    string GetText();

    void SetVisible(bool visible);
}

public interface IClearableFlag
{
    void Clear();

    void SetVisible(bool visible);
}

public interface IEventNotifier
{
    EventHandler GetCallback();

    void SetCallback(EventHandler callback);

    /// <summary>
    /// The interface itself does not link Notify to the callback.
    /// </summary>
    void Notify(string message);

    void SetVisible(bool visible);
}
