// The one copy of ISequenceCursor<T> (moved from 003_AlvoVel/src/CRTP.cs): decryption.cs here and
// CRTP.cs in AlvoVel both name it, so it is public, with its bases IIterator and IResettable.
public interface ISequenceCursor<T> :
    IIterator,
    IResettable
{

    /// <summary>
    /// Hides the object-returning Current so typed callers get T.
    /// </summary>
    new T Current();

}
