/// <summary>
/// Untyped cursor: MoveNext advances, ReadCurrent returns the current item as object, and Restart
/// resets it.
/// </summary>
internal interface ICursor
{
	bool MoveNext();

	object ReadCurrent();

	void Restart();
}
