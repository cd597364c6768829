/// <summary>
/// Declares subscribing, unsubscribing and dispatching EventEntry values, plus a parameterless
/// Subscribe overload.
/// </summary>
public interface IEventRegistry
{
    void Subscribe();

    void Subscribe(EventEntry entry);

    void Unsubscribe(EventEntry entry);

    void Dispatch(EventEntry entry);
}
