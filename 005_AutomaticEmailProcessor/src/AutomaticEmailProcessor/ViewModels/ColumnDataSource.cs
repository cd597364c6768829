namespace AutomaticEmailProcessor.ViewModels;

/// <summary>
/// Where a lookup-table column takes its value from; the order is the order of the choices in
/// the edit window and the number stored in ManagedListColumn.DataSource.
/// </summary>
public enum ColumnDataSource
{
    /// <summary>Entered per row by the user.</summary>
    Variable,
    FixedValue,
    FileColumn
}
