/// <summary>
/// Joins ICursor and IReleasable and hides ReadCurrent with a version that returns T instead of
/// object.
/// </summary>
internal interface ITypedCursor<T> : ICursor, IReleasable
{
	new T ReadCurrent();
}
