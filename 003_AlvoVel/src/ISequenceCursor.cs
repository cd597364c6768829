/// <summary>
/// Advance returns a bool, Peek gives the item untyped, Reset restarts.
/// </summary>
internal interface ISequenceCursor
{
    bool Advance();

    object Peek();

    void Reset();
}
