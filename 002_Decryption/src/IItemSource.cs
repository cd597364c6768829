/// <summary>
/// Declares a source whose GetCursor hands out an ICursor for walking its items.
/// </summary>
internal interface IItemSource
{
    ICursor GetCursor();
}
