namespace CysaVik;

/// <summary>
/// Implemented by records that support field-scoped and global text search.
/// </summary>
public interface ILogSearchRecord
{
    /// <summary>
    /// Returns the text to match for one field; All covers the global search.
    /// </summary>
    string GetSearchText(LogSearchField field);
}
