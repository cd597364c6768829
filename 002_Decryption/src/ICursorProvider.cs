/// <summary>
/// Hands out an untyped ICursor; ISequence extends this interface, so every sequence also offers
/// GetCursor.
/// </summary>
internal interface ICursorProvider
{
	ICursor GetCursor();
}
