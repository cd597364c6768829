public interface IResettable {
    void Reset();
}

internal interface IItemSequenceBase {
    IItemSource CreateItemSource();
}

/// <summary>
/// Adds a typed cursor factory to the inherited item-source factory.
/// </summary>
internal interface ISequence<T> : IItemSequenceBase {
    ISequenceCursor<T> GetEnumerator();
}
