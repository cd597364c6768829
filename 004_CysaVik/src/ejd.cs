/// <summary>
/// Declares cursor contracts: collections hand out cursors that advance, return the current item
/// and rewind, and typed cursors that can also be released.
/// </summary>
internal interface ICursor
{
	bool Advance();
	object GetCurrent();
	void Rewind();
}

internal interface ITypedCursor<T> : ICursor, IReleasable
{
	T Current { get; }
}
;

internal interface IItemSequence<T> : IItemCollection
{
	ITypedCursor<T> GetEnumerator();
}
;

internal interface IReleasable
{
	void Release();
}

internal interface IItemCollection
{
	ICursor GetCursor();
}
