/*
 * Code-behind for an options page that edits a list of name mappings in a DataGrid, taken from an
 * OptionsSimpleMappings data context. The add and remove handlers change that list directly and
 * then rebind the grid, while a commit hook strips brace and angle characters from the first
 * column.
 */
using System;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CysaVik;

namespace AutomaticEmailProcessor.Views.Options;

public partial class EinzelzuordnungenPage : UserControl
{
    public EinzelzuordnungenPage()
    {
        InitializeComponent();
        DataContextChanged += (s, e) =>
        {
            if (DataContext is OptionsSimpleMappings m)
            {
                // The grid is bound here and in the add/remove handlers; a DataContext of another
                // type leaves the earlier ItemsSource in place.
                MappingGrid.ItemsSource = m.Items;
            }
        };

        // Disallow curly and angle brackets in the Name column
        MappingGrid.CellEditEnding += (s, e) =>
        {
            if (e.EditAction != DataGridEditAction.Commit) return;
            if (e.Column.DisplayIndex != 0) return; // Name column
            if (e.EditingElement is TextBox tb)
            {
                var current = tb.Text?.Trim() ?? string.Empty;
                if (current.IndexOfAny(new[] { '{', '}', '<', '>' }) >= 0)
                {
                    // The commit is cancelled and the editor gets the trimmed, cleaned text, e.g.
                    // " {Kunde} " becomes "Kunde".
                    e.Cancel = true; // revert edit
                    tb.Text = current
                        .Replace("{", string.Empty)
                        .Replace("}", string.Empty)
                        .Replace("<", string.Empty)
                        .Replace(">", string.Empty);
                }
            }
        };
    }

    private void OnAdd(object? sender, RoutedEventArgs e)
    {
        if (DataContext is OptionsSimpleMappings m)
        {
            string name = "Neuer Punkt";
            // The first suffix tried is 2. Local names compare case-sensitively, but CSV column
            // names ignore case.
            int i = 1;
            // Skip names that already exist, also those that exist as CSV Column Names
            while (m.Items.Any(x => x.Name == name)
                   || CysaVik.Options.Instance?.CSVMappings?.Items?.Any(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase)) == true)
                name = $"Neuer Punkt {++i}";

            m.Items.Add(new SimpleMapping { Name = name });
            // Refresh DataGrid to ensure new row is visible
            MappingGrid.ItemsSource = null;
            MappingGrid.ItemsSource = m.Items;
        }
    }

    private void OnRemove(object? sender, RoutedEventArgs e)
    {
        if (DataContext is OptionsSimpleMappings m)
        {
            // With no SimpleMapping selected, nothing is removed or rebound.
            if (MappingGrid.SelectedItem is SimpleMapping sel)
            {
                m.Items.Remove(sel);
                MappingGrid.ItemsSource = null;
                MappingGrid.ItemsSource = m.Items;
            }
        }
    }
}
