/*
 * Observable pairing of a result column's data source with a file column index.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace AutomaticEmailProcessor.ViewModels;

public partial class ResultColumnDefinition : ObservableObject
{
    [ObservableProperty]
    private ColumnDataSource _dataSource;

    [ObservableProperty]
    private int _fileColumnIndex;
}
