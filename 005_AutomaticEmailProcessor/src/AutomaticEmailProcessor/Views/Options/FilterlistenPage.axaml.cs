/*
 * Lets the user add, edit and remove entries in the filter-list collection taken from the page's
 * DataContext, using a modal edit dialog for adding and editing. After each change the grid is
 * rebuilt. The collection is re-read whenever the DataContext changes. If the DataContext is not
 * an OptionsFilterLists, edits and removals are skipped and an added result is discarded. An edit
 * puts the dialog's result in place of the old entry.
 */
using Avalonia.Controls;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.Options;

/// <summary>
/// Options page for managing external filter lists (Filterlisten).
/// </summary>
public partial class FilterlistenPage : UserControl
{
    /// <summary>
    /// Null until the DataContext is an OptionsFilterLists.
    /// </summary>
    private OptionsFilterLists? _filterLists;

    public FilterlistenPage()
    {
        InitializeComponent();
        DataContextChanged += (_, _) =>
        {
            _filterLists = DataContext as OptionsFilterLists;
            RefreshGrid();
        };
    }

    private async void OnAdd(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        var win = new FilterListEditWindow();
        win.Title = UIStrings.FL_Hinzufuegen_Title;

        if (await win.ShowDialog<bool?>(GetParentWindow()) == true && win.Result != null && _filterLists != null)
        {
            _filterLists.Items.Add(win.Result);
            RefreshGrid();
        }
    }

    private async void OnEdit(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        await EditSelectedItem();
    }

    private async void OnGridDoubleTapped(object? sender, Avalonia.Input.TappedEventArgs e)
    {
        await EditSelectedItem();
    }

    private async System.Threading.Tasks.Task EditSelectedItem()
    {
        if (_filterLists == null || FilterGrid.SelectedItem is not FilterList selected)
            return;

        // The index is taken before the dialog opens so the result can replace the same slot; an
        // entry not in the list aborts the edit.
        var idx = _filterLists.Items.IndexOf(selected);
        if (idx < 0) return;

        var win = new FilterListEditWindow();
        win.Title = UIStrings.FL_Bearbeiten_Title;
        win.LoadFilterList(selected);

        if (await win.ShowDialog<bool?>(GetParentWindow()) == true && win.Result != null)
        {
            _filterLists.Items[idx] = win.Result;
            RefreshGrid();
        }
    }

    private void OnRemove(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        if (_filterLists == null || FilterGrid.SelectedItem is not FilterList selected)
            return;

        _filterLists.Items.Remove(selected);
        RefreshGrid();
    }

    private void RefreshGrid()
    {
        // Setting null first makes the next assignment a real property change, so the grid reloads
        // even though the collection is the same instance.
        FilterGrid.ItemsSource = null;
        FilterGrid.ItemsSource = _filterLists?.Items;
    }

    /// <summary>
    /// Null when the page's visual root is not a Window.
    /// </summary>
    private Window? GetParentWindow() => VisualRoot as Window;
}
