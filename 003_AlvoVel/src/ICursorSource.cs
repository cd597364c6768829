/// <summary>
/// Provides a non-generic ISequenceCursor through its single GetCursor method.
/// </summary>
internal interface ICursorSource
{
    ISequenceCursor GetCursor();
}
