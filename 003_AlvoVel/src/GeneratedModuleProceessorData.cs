/// <summary>
/// A source hands out cursors, typed or untyped, which step through items with MoveNext, read the
/// current item, and Reset.
/// </summary>
internal interface ISource
{
	ICursor2 GetCursor();
}
internal interface ICursor<T> : ICursor2, IReleasable
{
	[System.Runtime.CompilerServices.SpecialName]
	T GetCurrent();
}
internal interface ISource2<T> : ISource
{
	ICursor<T> GetEnumerator();
}
internal interface ICursor2
{
	bool MoveNext();

	/// <summary>
	/// Untyped read of the current item; ICursor&lt;T&gt; adds a typed GetCurrent beside it.
	/// </summary>
	object GetCurrent();

	void Reset();
}
