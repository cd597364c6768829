/*
 * Code-behind for a view with four log DataGrids (success, error, no match, postponed) that share
 * column settings. When each grid loads, the header separators and borders of the caption columns
 * are hidden. SaveColumnWidths records rendered widths from the success grid only, and
 * LoadColumnWidths applies that one list to all four grids, so the grids are expected to share one
 * column layout. A context-request handler selects the row under the pointer before its menu
 * opens. Every public method and handler swallows its exceptions.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Shapes;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Media;
using Avalonia.Threading;
using Avalonia.VisualTree;
using CysaVik;
using AutomaticEmailProcessor.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutomaticEmailProcessor.Views
{
    public partial class LogView : UserControl
    {
        public LogView()
        {
            InitializeComponent();

            // One handler serves all four grids; it runs on Loaded because the header visuals it
            // searches for exist only once the visual tree is built.
            this.LogGridSuccess.Loaded += OnDataGridLoaded;
            this.LogGridError.Loaded += OnDataGridLoaded;
            this.LogGridNoMatch.Loaded += OnDataGridLoaded;
            this.LogGridPostponed.Loaded += OnDataGridLoaded;
        }

        // Caption columns whose header separators are hidden.
        private static readonly HashSet<int> _captionColumnIndices = new HashSet<int> { 0, 2, 4, 6, 8 };

        private void OnDataGridLoaded(object? sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is not DataGrid grid) return;

                var headersPresenter = grid.GetVisualDescendants()
                    .OfType<DataGridColumnHeadersPresenter>().FirstOrDefault();
                if (headersPresenter == null) return;

                var headers = headersPresenter.GetVisualChildren()
                    .OfType<DataGridColumnHeader>().ToList();

                // Both counts bound the loop, so a header list longer or shorter than the column
                // list never indexes out of range.
                for (int i = 0; i < headers.Count && i < grid.Columns.Count; i++)
                {
                    if (_captionColumnIndices.Contains(i))
                    {
                        // The first Rectangle inside a header is taken to be its separator line.
                        var separator = headers[i].GetVisualDescendants()
                            .OfType<Rectangle>().FirstOrDefault();
                        if (separator != null)
                            separator.IsVisible = false;

                        headers[i].BorderThickness = new Thickness(0);
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        public void LoadColumnWidths()
        {
            try
            {
                List<double>? widths = Settings.Instance.LogColumns;
                // A null or empty list means nothing was saved, so the grids keep their XAML
                // widths.
                if (widths == null || widths.Count == 0) return;

                ApplyColumnWidths(LogGridSuccess, widths);
                ApplyColumnWidths(LogGridError, widths);
                ApplyColumnWidths(LogGridNoMatch, widths);
                ApplyColumnWidths(LogGridPostponed, widths);
            }
            catch
            {
                // ignored
            }
        }

        private void ApplyColumnWidths(DataGrid grid, List<double> widths)
        {
            // The last column is excluded from persistence. For example, a grid with 6 columns
            // expects exactly 5 saved widths, and any other count leaves that grid unchanged.
            int dataColumnCount = grid.Columns.Count - 1;
            if (widths.Count != dataColumnCount) return;

            for (int i = 0; i < dataColumnCount; i++)
            {
                // The double-only constructor gives a pixel width, matching the ActualWidth values
                // saved below.
                grid.Columns[i].Width = new DataGridLength(widths[i]);
            }
        }

        private void OnLogGridContextRequested(object? sender, ContextRequestedEventArgs e)
        {
            try
            {
                if (sender is not DataGrid grid) return;

                var source = e.Source as Avalonia.Visual;
                if (source == null) return;

                // Passing true includes the source itself, so a hit directly on a row also counts.
                var row = source.FindAncestorOfType<DataGridRow>(true);
                if (row?.DataContext is LogEntryViewModel item)
                {
                    grid.SelectedItem = item;
                }
                else
                {
                    // Marking the request handled stops the menu from opening on headers or empty
                    // space, where there is no log entry.
                    e.Handled = true;
                }
            }
            catch
            {
                // ignored
            }
        }

        public void SaveColumnWidths(Settings settings)
        {
            try
            {
                // The list is rebuilt in place from the success grid alone.
                settings.LogColumns.Clear();
                var columns = LogGridSuccess.Columns;
                int dataColumnCount = columns.Count - 1;
                for (int i = 0; i < dataColumnCount; i++)
                {
                    settings.LogColumns.Add(columns[i].ActualWidth);
                }
            }
            catch
            {
                // ignored
            }
        }
    }
}
