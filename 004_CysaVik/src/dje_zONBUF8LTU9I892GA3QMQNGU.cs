/*
 * Declares enumeration contracts: a sequence returns an enumerator with MoveNext, GetCurrent and
 * Reset, and typed versions hide these with typed members and add Release.
 */
namespace CysaVik
{
    internal interface ISequence<T> : ISequence
    {
        new ISequenceEnumerator<T> GetEnumerator();
    }

    internal interface ISequenceEnumerator<T> : ISequenceEnumerator, IReleasable
    {
        new T GetCurrent();
    }

    internal interface ISequenceEnumerator
    {
        bool MoveNext();
        object GetCurrent();
        void Reset();
    }

    internal interface ISequence
    {
        ISequenceEnumerator GetEnumerator();
    }

    internal interface IReleasable
    {
        void Release();
    }
}
