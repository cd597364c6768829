/*
 * Provides the editor dialog for a lookup table. From a NachschlagetabelleEditViewModel taken from
 * DataContext, it builds four things in code: match-column cards, a result-column selector, a
 * DataGrid of rows and live preview fields. Setting DataContext fills the basic fields at once and
 * posts the heavier build to the dispatcher, which reads and imports an existing file before
 * building all panels. Every handler checks the shared _isBuilding flag, so values set while
 * controls are created are not written back to the view model; _closed stops late dispatcher work
 * and focus handlers after cleanup. OK validates the name and file path before closing with true.
 */
using System;
using System.IO;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Platform.Storage;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Threading;
using Avalonia.VisualTree;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.ViewModels;

namespace AutomaticEmailProcessor.Views.Options;

public partial class NachschlagetabelleEditWindow : Window
{
    /// <summary>
    /// View model taken from DataContext. It is null before a compatible DataContext arrives and
    /// again after CleanupBeforeClose, so nearly every method returns early when it is null.
    /// </summary>
    private NachschlagetabelleEditViewModel? _vm;
    /// <summary>
    /// True while controls are created or filled programmatically. Handlers check it so that
    /// SelectionChanged, TextChanged and ValueChanged raised by initial values are not pushed into
    /// the view model and do not trigger rebuilds.
    /// </summary>
    private bool _isBuilding = false;
    /// <summary>
    /// Set once by CleanupBeforeClose. After that, dispatcher callbacks, ColumnsChanged and cell
    /// LostFocus handlers do nothing.
    /// </summary>
    private bool _closed = false;

    public NachschlagetabelleEditWindow()
    {
        InitializeComponent();

        // Cleanup DataGrid vor Window-Schliessung
        Closing += (_, _) => CleanupBeforeClose();

        // Duplicate and Remove act on the selected row, so they are enabled only while
        // SelectedIndex is 0 or more; -1 means no selection.
        DataGrid.SelectionChanged += (_, _) => UpdateRowButtonsEnabled();
    }

    private void UpdateRowButtonsEnabled()
    {
        bool hasSelection = DataGrid.SelectedIndex >= 0;
        DuplicateRowButton.IsEnabled = hasSelection;
        RemoveRowButton.IsEnabled = hasSelection;
    }

    /// <summary>
    /// Baut das UI auf, nachdem der DataContext gesetzt wurde.
    /// Basis-Controls werden sofort gesetzt, der Rest wird
    /// ueber den Dispatcher verzoegert aufgebaut.
    /// </summary>
    protected override void OnDataContextChanged(EventArgs e)
    {
        base.OnDataContextChanged(e);
        // A DataContext of any other type leaves _vm null and builds nothing.
        _vm = DataContext as NachschlagetabelleEditViewModel;
        if (_vm == null) return;

        // Sofort Basis-Controls setzen (immer verfuegbar)
        _isBuilding = true;
        // _isBuilding stays true after this method returns. Only the Render-priority callback in
        // DoDelayedInit, or its catch, clears it, so handlers stay quiet until the whole UI has
        // been built. Exceptions here are swallowed.
        try
        {
            // CleanupBeforeClose removes this subscription.
            _vm.ColumnsChanged += OnColumnsChanged;

            NameBox.Text = _vm.Name;
            FilePathBox.Text = _vm.FilePath;

            EncodingCombo.ItemsSource = _vm.EncodingOptions;

            // The CSV options panel is shown only when the view model marks the file as CSV.
            UpdateCsvOptionsVisibility();
            // These handlers are attached after the initial values are set. Encoding, separator
            // (on leaving the box) and header flag all lead to a re-read of the file columns.
            EncodingCombo.SelectionChanged += OnFileSettingChanged;
            SeparatorBox.LostFocus += OnFileSettingChanged;
            HeaderRowCheck.IsCheckedChanged += OnFileSettingChanged;

            // UI komplett verzoegert bauen - erst nach Fenster-Render
            Dispatcher.UIThread.Post(DoDelayedInit, DispatcherPriority.Loaded);
        }
        catch { }
    }

    private void DoDelayedInit()
    {
        // The window may close before this Loaded-priority callback runs; then nothing is built.
        if (_vm == null || _closed) return;

        try
        {
            // Datei einlesen falls Pfad vorhanden
            if (!string.IsNullOrEmpty(_vm.FilePath) && File.Exists(_vm.FilePath))
            {
                // Columns are read before importing so that FileColumnOptions exist when the cards
                // below are built. A missing path or absent file skips both steps and keeps the
                // rows already in the view model.
                _vm.ReadFileColumns();
                _vm.ImportFromFile();
            }

            // Order matters: cards and result panel first, then the grid columns (which copy fixed
            // values into rows), then the grid data, then the preview fields filled from
            // TestValues.
            RebuildColumnCards();
            RebuildResultColumnPanel();
            RebuildDataGridColumns();
            RefreshDataGrid();
            RebuildPreviewFields();

            // Render abwarten, dann Preview berechnen (braucht TestValues aus RebuildPreviewFields)
            Dispatcher.UIThread.Post(() =>
            {
                // Cleared only after rendering, so the whole delayed build ran with handlers
                // suppressed.
                _isBuilding = false;
                // Runs after RebuildPreviewFields so the TestValues shown in the preview boxes are
                // the ones evaluated.
                _vm?.UpdatePreview();
                UpdatePreviewResultDisplay();
            }, DispatcherPriority.Render);
        }
        catch
        {
            // On failure, handlers are enabled again so the window stays editable.
            _isBuilding = false;
        }
    }

    private void OnColumnsChanged()
    {
        // Ignored during builds and after close. Otherwise it does the same full rebuild as the
        // delayed init, without reading the file.
        if (_isBuilding || _closed) return;
        RebuildColumnCards();
        RebuildResultColumnPanel();
        RebuildDataGridColumns();
        RefreshDataGrid();
        RebuildPreviewFields();
    }

    // ==================== Spalten-Cards aufbauen ====================

    private void RebuildColumnCards()
    {
        if (_vm == null) return;
        // The previous value is restored instead of cleared, so a call from DoDelayedInit leaves
        // the outer build still suppressed.
        bool wasBuilding = _isBuilding;
        _isBuilding = true;
        try
        {
            // Cards are recreated from scratch each time, and earlier controls and their handlers
            // are discarded with them.
            ColumnsWrapPanel.Children.Clear();

            var epNames = _vm.EmailPropertyOptions.Select(o => o.DisplayName).ToList();
            var dsOptions = _vm.DataSourceOptions;

            for (int i = 0; i < _vm.MatchColumns.Count; i++)
            {
                // A copy, so each closure captures this card's index rather than the loop variable
                // shared by all iterations.
                int colIdx = i;
                var match = _vm.MatchColumns[i];

                var card = new Border
                {
                    BorderBrush = new SolidColorBrush(Color.FromRgb(160, 160, 160)),
                    BorderThickness = new Thickness(1),
                    CornerRadius = new CornerRadius(4),
                    Padding = new Thickness(8),
                    Margin = new Thickness(0, 0, 8, 8),
                    MinWidth = 200
                };

                var cardStack = new StackPanel { Spacing = 4 };

                var topRow = new DockPanel();

                // The remove button is disabled when only one match column is left, so this button
                // cannot remove the last match column.
                var removeBtn = new Button
                {
                    Content = "✕",
                    Width = 24, Height = 24,
                    Padding = new Thickness(0),
                    HorizontalContentAlignment = Avalonia.Layout.HorizontalAlignment.Center,
                    VerticalContentAlignment = Avalonia.Layout.VerticalAlignment.Center,
                    IsEnabled = _vm.MatchColumns.Count > 1
                };
                // No rebuild happens here; cards change only when the view model raises
                // ColumnsChanged.
                removeBtn.Click += (_, _) => _vm.RemoveColumn(colIdx);
                DockPanel.SetDock(removeBtn, Dock.Right);
                topRow.Children.Add(removeBtn);

                var epCombo = new ComboBox
                {
                    ItemsSource = epNames,
                    SelectedIndex = match.SelectedEmailPropertyIndex,
                    HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Stretch,
                    Margin = new Thickness(0, 0, 4, 0)
                };

                // Ordner-auswaehlen Controls (immer als Substack, Visibility per EP-Auswahl)
                bool isFolder = match.SelectedEmailPropertyIndex < _vm.EmailPropertyOptions.Count &&
                                _vm.EmailPropertyOptions[match.SelectedEmailPropertyIndex].Value == CSVFilterMapping.EmailProperties.ParentFolderNameOfLevel;
                // isFolder checks the index against the option count first. An out-of-range
                // SelectedEmailPropertyIndex therefore hides the folder panel instead of throwing.
                var folderPanel = new StackPanel
                {
                    Orientation = Avalonia.Layout.Orientation.Horizontal,
                    Spacing = 4,
                    IsVisible = isFolder,
                    Margin = new Thickness(0, 4, 0, 0)
                };
                // Folder level is limited to 1–20 and shown as a whole number; a null Value is
                // stored as 1.
                var levelBox = new NumericUpDown
                {
                    Value = match.FolderLevel,
                    Minimum = 1,
                    Maximum = 20,
                    Width = 70,
                    FormatString = "0"
                };
                levelBox.ValueChanged += (_, _) =>
                {
                    // Every card handler uses the same guard: skip during builds, and skip when
                    // the captured index no longer exists because columns were removed.
                    if (_isBuilding || colIdx >= _vm.MatchColumns.Count) return;
                    _vm.MatchColumns[colIdx].FolderLevel = (int)(levelBox.Value ?? 1);
                };
                // LevelDirectionIndex is the position in this two-item list, so the list order
                // defines what stored values mean.
                var dirCombo = new ComboBox
                {
                    ItemsSource = new[] { UIStrings.NT_VonUnten, UIStrings.NT_VonOben },
                    SelectedIndex = match.LevelDirectionIndex,
                    Width = 110
                };
                dirCombo.SelectionChanged += (_, _) =>
                {
                    if (_isBuilding || colIdx >= _vm.MatchColumns.Count) return;
                    _vm.MatchColumns[colIdx].LevelDirectionIndex = dirCombo.SelectedIndex;
                };
                folderPanel.Children.Add(levelBox);
                folderPanel.Children.Add(dirCombo);

                epCombo.SelectionChanged += (_, _) =>
                {
                    // Updates the model and renames the matching grid column in place instead of
                    // rebuilding the grid. It then toggles the folder panel and rebuilds the
                    // preview fields, because their labels and multiline mode depend on the
                    // property.
                    if (_isBuilding || colIdx >= _vm.MatchColumns.Count) return;
                    _vm.MatchColumns[colIdx].SelectedEmailPropertyIndex = epCombo.SelectedIndex;
                    // Grid columns share indexes with match columns; the check covers a grid that
                    // has not been built yet.
                    if (colIdx < DataGrid.Columns.Count)
                        DataGrid.Columns[colIdx].Header = _vm.EmailPropertyOptions[epCombo.SelectedIndex].DisplayName;
                    var selectedEp = _vm.EmailPropertyOptions[epCombo.SelectedIndex].Value;
                    folderPanel.IsVisible = selectedEp == CSVFilterMapping.EmailProperties.ParentFolderNameOfLevel;
                    RebuildPreviewFields();
                    _vm.UpdatePreview();
                };
                topRow.Children.Add(epCombo);

                cardStack.Children.Add(topRow);
                cardStack.Children.Add(folderPanel);

                // Datenquelle + Wert-Zeile
                var dsLabel = new TextBlock
                {
                    Text = UIStrings.NT_Datenquelle + ":",
                    FontSize = 11,
                    Opacity = 0.7,
                    Margin = new Thickness(0, 4, 0, 0)
                };
                cardStack.Children.Add(dsLabel);

                // The combo index is the ColumnDataSource value cast to int, so DataSourceOptions
                // must follow the enum order.
                var dsCombo = new ComboBox
                {
                    ItemsSource = dsOptions,
                    SelectedIndex = (int)match.DataSource,
                    HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Stretch
                };

                // Wert-Panel (sichtbar bei FixedValue)
                var fixedPanel = new StackPanel { Spacing = 2, IsVisible = match.DataSource == ColumnDataSource.FixedValue };
                fixedPanel.Children.Add(new TextBlock { Text = UIStrings.NT_Wert + ":", FontSize = 11, Opacity = 0.7 });
                var fixedBox = new TextBox
                {
                    Text = match.FixedValue,
                    FontSize = 12
                };
                // Each keystroke writes the fixed value into every row of this column, refreshes
                // the grid and recomputes the preview.
                fixedBox.TextChanged += (_, _) =>
                {
                    if (_isBuilding || colIdx >= _vm.MatchColumns.Count) return;
                    _vm.MatchColumns[colIdx].FixedValue = fixedBox.Text ?? "";
                    _vm.ApplyFixedValueToRows(colIdx);
                    RefreshDataGrid();
                    _vm.UpdatePreview();
                    UpdatePreviewResultDisplay();
                };
                fixedPanel.Children.Add(fixedBox);

                // Dateispalten-Panel (sichtbar bei FileColumn)
                var filePanel = new StackPanel { Spacing = 2, IsVisible = match.DataSource == ColumnDataSource.FileColumn };
                filePanel.Children.Add(new TextBlock { Text = UIStrings.NT_Spaltenindex + ":", FontSize = 11, Opacity = 0.7 });
                // A stored index beyond the current file columns (for example 5 when the file has
                // 3 columns) shows no selection instead of failing.
                var fileCombo = new ComboBox
                {
                    ItemsSource = _vm.FileColumnOptions,
                    SelectedIndex = match.FileColumnIndex < _vm.FileColumnOptions.Count ? match.FileColumnIndex : -1,
                    HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Stretch
                };
                fileCombo.SelectionChanged += (_, _) =>
                {
                    // A selection of -1 is never written back, so the stored index survives until
                    // the user picks a column.
                    if (_isBuilding || colIdx >= _vm.MatchColumns.Count || fileCombo.SelectedIndex < 0) return;
                    _vm.MatchColumns[colIdx].FileColumnIndex = fileCombo.SelectedIndex;
                };
                filePanel.Children.Add(fileCombo);

                dsCombo.SelectionChanged += (_, _) =>
                {
                    if (_isBuilding || colIdx >= _vm.MatchColumns.Count) return;
                    // The combo index is cast back to the enum.
                    _vm.MatchColumns[colIdx].DataSource = (ColumnDataSource)dsCombo.SelectedIndex;
                    fixedPanel.IsVisible = dsCombo.SelectedIndex == (int)ColumnDataSource.FixedValue;
                    filePanel.IsVisible = dsCombo.SelectedIndex == (int)ColumnDataSource.FileColumn;
                    if (_vm.MatchColumns[colIdx].DataSource == ColumnDataSource.FixedValue)
                        _vm.ApplyFixedValueToRows(colIdx);
                    if (colIdx < DataGrid.Columns.Count)
                    {
                        // Only Variable columns can be edited in the grid; FixedValue and
                        // FileColumn cells are read-only.
                        bool isRO = (int)_vm.MatchColumns[colIdx].DataSource != (int)ColumnDataSource.Variable;
                        var ep = _vm.EmailPropertyOptions[_vm.MatchColumns[colIdx].SelectedEmailPropertyIndex];
                        // The read-only flag is baked into the cell template, so the column is
                        // replaced rather than changed, keeping the old width.
                        var newCol = CreateColumn(ep.DisplayName, colIdx, isRO);
                        newCol.Width = DataGrid.Columns[colIdx].Width;
                        DataGrid.Columns[colIdx] = newCol;
                        // Rebinding forces cells to be recreated from the new template.
                        RefreshDataGrid();
                    }
                    RebuildPreviewFields();
                    _vm.UpdatePreview();
                    UpdatePreviewResultDisplay();
                };
                cardStack.Children.Add(dsCombo);
                cardStack.Children.Add(fixedPanel);
                cardStack.Children.Add(filePanel);

                card.Child = cardStack;
                ColumnsWrapPanel.Children.Add(card);
            }

            // + Button
            var addBtn = new Button
            {
                Content = UIStrings.NT_SpalteHinzufuegen,
                Padding = new Thickness(8, 4),
                VerticalAlignment = Avalonia.Layout.VerticalAlignment.Top,
                Margin = new Thickness(0, 0, 0, 8)
            };
            // _vm is null after CleanupBeforeClose, hence the null check.
            addBtn.Click += (_, _) => _vm?.AddColumn();
            ColumnsWrapPanel.Children.Add(addBtn);
        }
        finally { _isBuilding = wasBuilding; }
    }

    // ==================== Ergebnis-Spalte ====================

    private void RebuildResultColumnPanel()
    {
        if (_vm == null) return;
        // Saves and restores _isBuilding in the same way as RebuildColumnCards.
        bool wasBuilding = _isBuilding; _isBuilding = true;
        try
        {
            ResultColumnPanel.Children.Clear();
            ResultColumnPanel.Children.Add(new TextBlock
            {
                Text = UIStrings.NT_Datenquelle + ":",
                VerticalAlignment = Avalonia.Layout.VerticalAlignment.Center
            });

            // Two entries: index 1 maps to FileColumn and any other index to Variable. A stored
            // source other than FileColumn shows as index 0.
            var dsCombo = new ComboBox
            {
                ItemsSource = _vm.ResultDataSourceOptions,
                SelectedIndex = _vm.ResultColumn.DataSource == ColumnDataSource.FileColumn ? 1 : 0,
                Width = 180
            };
            var fileCombo = new ComboBox
            {
                ItemsSource = _vm.FileColumnOptions,
                SelectedIndex = _vm.ResultColumn.FileColumnIndex < _vm.FileColumnOptions.Count ? _vm.ResultColumn.FileColumnIndex : -1,
                Width = 180,
                IsVisible = _vm.ResultColumn.DataSource == ColumnDataSource.FileColumn,
                Margin = new Thickness(8, 0, 0, 0)
            };

            fileCombo.SelectionChanged += (_, _) =>
            {
                // -1 is ignored so a cleared selection does not overwrite the stored index.
                if (_isBuilding || fileCombo.SelectedIndex < 0) return;
                _vm.ResultColumn.FileColumnIndex = fileCombo.SelectedIndex;
            };

            dsCombo.SelectionChanged += (_, _) =>
            {
                if (_isBuilding) return;
                // The result column has only two choices: index 1 is FileColumn, any other index
                // is Variable.
                _vm.ResultColumn.DataSource = dsCombo.SelectedIndex == 1 ? ColumnDataSource.FileColumn : ColumnDataSource.Variable;
                fileCombo.IsVisible = dsCombo.SelectedIndex == 1;

                // Ergebnis-Spalte im DataGrid ein-/ausschalten
                int lastIdx = DataGrid.Columns.Count - 1;
                // The result column is the last grid column, after one per match column. It is
                // replaced to change its read-only state.
                if (lastIdx >= 0)
                {
                    bool isRO = _vm.ResultColumn.DataSource == ColumnDataSource.FileColumn;
                    // Result values live at index MatchColumns.Count in each row; with 2 match
                    // columns that is index 2.
                    var newCol = CreateColumn("↳ " + UIStrings.NT_Ergebnis, _vm.MatchColumns.Count, isRO);
                    newCol.Width = DataGrid.Columns[lastIdx].Width;
                    DataGrid.Columns[lastIdx] = newCol;
                    RefreshDataGrid();
                }
            };

            ResultColumnPanel.Children.Add(dsCombo);
            ResultColumnPanel.Children.Add(fileCombo);
        }
        finally { _isBuilding = wasBuilding; }
    }

    // ==================== DataGrid ====================

    private DataGridTemplateColumn CreateColumn(string header, int valuesIndex, bool isReadOnly)
    {
        // Star width shares space evenly. Cells are TextBoxes filled by hand from
        // row.Values[valuesIndex], with no binding: text is read when the cell is created and
        // written back only on LostFocus.
        var col = new DataGridTemplateColumn
        {
            Header = header,
            Width = new DataGridLength(1, DataGridLengthUnitType.Star),
            MinWidth = 60,
            CellTemplate = new Avalonia.Controls.Templates.FuncDataTemplate<NachschlagetabelleRow>((row, _) =>
            {
                // A row with too few values shows an empty cell, e.g. index 3 of a row holding 2
                // values. Tag keeps the value index so CommitFocusedCell knows where to write.
                var tb = new TextBox
                {
                    BorderThickness = new Thickness(0),
                    Background = Brushes.Transparent,
                    Padding = new Thickness(6, 8),
                    MinHeight = 0,
                    FontSize = 13,
                    Tag = valuesIndex,
                    IsReadOnly = isReadOnly,
                    Opacity = isReadOnly ? 0.6 : 1,
                    Text = valuesIndex < row.Values.Count ? row.Values[valuesIndex] : ""
                };
                tb.GotFocus += (_, _) =>
                {
                    // Focusing a cell selects its row, so the row buttons act on the row being
                    // edited.
                    int idx = _vm?.Rows.IndexOf(row) ?? -1;
                    if (idx >= 0) DataGrid.SelectedIndex = idx;
                };
                if (!isReadOnly)
                {
                    tb.LostFocus += (_, _) =>
                    {
                        // Skipped while building or after close. Otherwise the values list is
                        // padded with empty strings first: typing into index 3 of a 2-value row
                        // adds indexes 2 and 3 before writing.
                        if (_isBuilding || _closed) return;
                        while (row.Values.Count <= valuesIndex) row.Values.Add("");
                        row.Values[valuesIndex] = tb.Text ?? "";
                    };
                }
                return tb;
            })
        };
        return col;
    }

    private void RebuildDataGridColumns()
    {
        if (_vm == null) return;
        // Clears and re-adds every column; FixedValue columns get their value copied into all rows
        // before the callers refresh the grid.
        DataGrid.Columns.Clear();

        for (int i = 0; i < _vm.MatchColumns.Count; i++)
        {
            var match = _vm.MatchColumns[i];
            var ep = _vm.EmailPropertyOptions[match.SelectedEmailPropertyIndex];
            bool isReadOnly = (int)match.DataSource != (int)ColumnDataSource.Variable;

            if (match.DataSource == ColumnDataSource.FixedValue)
                _vm.ApplyFixedValueToRows(i);

            var col = CreateColumn(ep.DisplayName, i, isReadOnly);
            col.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
            DataGrid.Columns.Add(col);
        }

        // Ergebnis-Spalte
        int resultValueIdx = _vm.MatchColumns.Count;
        // The result column is read-only when its values come from the file.
        bool resultIsReadOnly = _vm.ResultColumn.DataSource == ColumnDataSource.FileColumn;
        var resultCol = CreateColumn("↳ " + UIStrings.NT_Ergebnis, resultValueIdx, resultIsReadOnly);
        resultCol.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
        DataGrid.Columns.Add(resultCol);
    }

    /// <summary>
    /// Sichert den Wert der aktuell fokussierten DataGrid-Zelle.
    /// </summary>
    private void CommitFocusedCell()
    {
        // Cell edits are written only on LostFocus. Row buttons and OK call this first so text in
        // a still-focused cell is stored before rows change or the dialog closes.
        var focused = TopLevel.GetTopLevel(this)?.FocusManager?.GetFocusedElement();
        if (focused is not TextBox tb) return;
        // Ignores text boxes outside this grid, such as the name or preview boxes.
        if (tb.FindAncestorOfType<DataGrid>() != DataGrid) return;
        if (tb.DataContext is not NachschlagetabelleRow row) return;
        // Only cell boxes carry an int Tag, the value index.
        if (tb.Tag is int idx)
        {
            while (row.Values.Count <= idx) row.Values.Add("");
            row.Values[idx] = tb.Text ?? "";
        }
    }

    private void OnInsertRowAbove(object? sender, RoutedEventArgs e)
    {
        if (_vm == null) return;
        CommitFocusedCell();
        var selected = DataGrid.SelectedIndex;
        // With no selection the new row is inserted above index 0.
        if (selected < 0) selected = 0;
        _vm.InsertRowAbove(selected);
        RefreshDataGrid();
        DataGrid.SelectedIndex = selected;
    }

    private void OnInsertRowBelow(object? sender, RoutedEventArgs e)
    {
        if (_vm == null) return;
        CommitFocusedCell();
        var selected = DataGrid.SelectedIndex;
        // With no selection, -1 is passed on unchanged, and the selection becomes -1 + 1 = 0
        // afterwards.
        _vm.InsertRowBelow(selected);
        RefreshDataGrid();
        DataGrid.SelectedIndex = selected + 1;
    }

    private async void OnPasteRows(object? sender, RoutedEventArgs e)
    {
        if (_vm == null) return;
        CommitFocusedCell();
        var clipboard = TopLevel.GetTopLevel(this)?.Clipboard;
        if (clipboard == null) return;
        // The clipboard is read asynchronously; empty or missing text ends the handler.
        var text = await clipboard.GetTextAsync();
        if (string.IsNullOrEmpty(text)) return;

        var selected = DataGrid.SelectedIndex;
        // PasteRows returns the number of rows added. The grid is refreshed and the row after the
        // old selection is selected only when that number is positive.
        var added = _vm.PasteRows(text, selected);
        if (added > 0)
        {
            RefreshDataGrid();
            DataGrid.SelectedIndex = selected + 1;
        }
    }

    private void OnDuplicateRow(object? sender, RoutedEventArgs e)
    {
        if (_vm == null || DataGrid.SelectedIndex < 0) return;
        CommitFocusedCell();
        var selected = DataGrid.SelectedIndex;
        _vm.DuplicateRow(selected);
        RefreshDataGrid();
        // Selects the copy, which the selection index suggests sits right after the original.
        DataGrid.SelectedIndex = selected + 1;
    }

    private void OnRemoveRow(object? sender, RoutedEventArgs e)
    {
        if (_vm == null || DataGrid.SelectedIndex < 0) return;
        CommitFocusedCell();
        var selected = DataGrid.SelectedIndex;
        _vm.RemoveRow(selected);
        RefreshDataGrid();
        // Keeps the same index when possible; removing the last of 5 rows (index 4) selects index
        // 3, and with no rows left nothing is selected.
        if (selected < _vm.Rows.Count)
            DataGrid.SelectedIndex = selected;
        else if (_vm.Rows.Count > 0)
            DataGrid.SelectedIndex = _vm.Rows.Count - 1;
    }

    // ==================== Vorschau ====================

    private void RebuildPreviewFields()
    {
        if (_vm == null) return;
        PreviewFieldsPanel.Children.Clear();

        for (int i = 0; i < _vm.MatchColumns.Count; i++)
        {
            var match = _vm.MatchColumns[i];
            // Each match column gets a label and a test box. BodyPart and BodyRegex get a 60-pixel
            // multiline box; other properties get a single line of automatic height (NaN).
            var ep = _vm.EmailPropertyOptions[match.SelectedEmailPropertyIndex];
            int colIdx = i;

            var label = new TextBlock { Text = ep.DisplayName + ":", FontSize = 12, Opacity = 0.7 };
            PreviewFieldsPanel.Children.Add(label);

            bool isMultiline = ep.Value == CSVFilterMapping.EmailProperties.BodyPart ||
                               ep.Value == CSVFilterMapping.EmailProperties.BodyRegex;
            var textBox = new TextBox
            {
                Watermark = ep.DisplayName,
                FontSize = 12,
                AcceptsReturn = isMultiline,
                TextWrapping = isMultiline ? TextWrapping.Wrap : TextWrapping.NoWrap,
                Height = isMultiline ? 60 : double.NaN
            };
            PreviewFieldsPanel.Children.Add(textBox);

            // Text is set before TextChanged is attached, so filling the box does not trigger a
            // preview update.
            textBox.Text = colIdx < _vm.TestValues.Count ? _vm.TestValues[colIdx] : "";

            textBox.TextChanged += (_, _) =>
            {
                // Values at indexes beyond TestValues.Count are not stored, but the preview is
                // still recomputed.
                if (colIdx < _vm.TestValues.Count)
                    _vm.TestValues[colIdx] = textBox.Text ?? "";
                _vm.UpdatePreview();
                UpdatePreviewResultDisplay();
            };
        }
        // The result display is refreshed even when there are no match columns.
        UpdatePreviewResultDisplay();
    }

    private void UpdatePreviewResultDisplay()
    {
        if (_vm == null) return;
        PreviewResultText.Text = _vm.PreviewResult;
        // The text brush reflects PreviewResultState; unlisted states fall back to grey.
        PreviewResultText.Foreground = _vm.PreviewResultState switch
        {
            PreviewResultState.Match => new SolidColorBrush(Color.FromRgb(34, 139, 34)),
            PreviewResultState.Fallback => new SolidColorBrush(Color.FromRgb(205, 133, 0)),
            PreviewResultState.NoMatch => new SolidColorBrush(Color.FromRgb(205, 51, 51)),
            _ => new SolidColorBrush(Color.FromRgb(128, 128, 128))
        };
    }

    // ==================== Datei-Buttons ====================

    private async void OnBrowseFile(object? sender, RoutedEventArgs e)
    {
        var files = await StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions
        {
            Title = UIStrings.NT_Dateipfad,
            AllowMultiple = false,
            FileTypeFilter = new[]
            {
                new FilePickerFileType(UIStrings.GD_FileType_TextEtc) { Patterns = new[] { "*.xlsx", "*.xls", "*.csv", "*.txt" } },
                new FilePickerFileType(UIStrings.OB_FileType_AlleDateien) { Patterns = new[] { "*.*" } }
            }
        });
        // Cancelling the picker returns an empty list and changes nothing.
        if (files.Count > 0 && _vm != null)
        {
            _vm.FilePath = files[0].Path.LocalPath;
            FilePathBox.Text = _vm.FilePath;

            // CSV-Optionen automatisch setzen basierend auf Dateityp
            var ext = System.IO.Path.GetExtension(_vm.FilePath).ToLowerInvariant();
            // Anything other than .xlsx or .xls counts as CSV, including .txt and names without an
            // extension.
            _vm.FileIsCSV = ext != ".xlsx" && ext != ".xls";
            UpdateCsvOptionsVisibility();

            // Spalten einlesen
            _vm.ReadFileColumns();

            // Karten und Ergebnis-Spalte neu aufbauen (Dateispalten-Combos aktualisieren)
            RebuildColumnCards();
            // Only the column lists are refreshed here; rows are imported only by the Import
            // button.
            RebuildResultColumnPanel();
        }
    }

    private void OnImport(object? sender, RoutedEventArgs e)
    {
        if (_vm == null) return;
        // Columns are re-read before importing so the current path and CSV settings apply. The
        // status text is shown whatever the count.
        _vm.ReadFileColumns();
        var count = _vm.ImportFromFile();
        ImportStatusText.Text = _vm.ImportStatus;
        if (count > 0) RefreshDataGrid();
    }

    // ==================== CSV-Optionen ====================

    private void UpdateCsvOptionsVisibility()
    {
        // With no view model the panel is shown.
        CsvOptionsPanel.IsVisible = _vm?.FileIsCSV ?? true;
    }

    private void OnFileSettingChanged(object? sender, EventArgs e)
    {
        // The separator box raises this on every LostFocus, even without a change, so the file is
        // re-read each time focus leaves the box.
        if (_isBuilding || _closed || _vm == null) return;
        // Dateispalten-Combos aktualisieren (CSV-Einstellungen geaendert)
        if (!string.IsNullOrEmpty(_vm.FilePath) && File.Exists(_vm.FilePath))
        {
            _vm.ReadFileColumns();
            RebuildColumnCards();
            RebuildResultColumnPanel();
        }
    }

    // ==================== Refresh ====================

    private void RefreshDataGrid()
    {
        // Setting null first forces the grid to rebind even though Rows is the same collection, so
        // in-place row changes appear.
        DataGrid.ItemsSource = null;
        DataGrid.ItemsSource = _vm?.Rows;
    }

    private void CleanupBeforeClose()
    {
        // Runs only once, although both Closing and the OK/Cancel handlers call it.
        if (_closed) return;
        _closed = true;
        // Setting _isBuilding also silences handlers raised while controls are cleared.
        _isBuilding = true;

        try
        {
            DataGrid.Columns.Clear();
            DataGrid.ItemsSource = null;
            ColumnsWrapPanel.Children.Clear();
            ResultColumnPanel.Children.Clear();
            PreviewFieldsPanel.Children.Clear();
        }
        catch { }

        if (_vm != null)
        {
            // Unsubscribes so the view model no longer calls back into this window.
            _vm.ColumnsChanged -= OnColumnsChanged;
            _vm = null;
        }
    }

    private void OnCancelClick(object? sender, RoutedEventArgs e)
    {
        CleanupBeforeClose();
        // A false dialog result reports cancellation to the caller.
        Close(false);
    }

    private void OnOkClick(object? sender, RoutedEventArgs e)
    {
        if (_vm == null) return;

        // The focused cell is committed first so its text is kept.
        CommitFocusedCell();
        _vm.Name = NameBox.Text?.Trim() ?? "";

        if (string.IsNullOrWhiteSpace(_vm.Name))
        {
            NameBox.Focus();
            return;
        }

        // Validation errors are shown by replacing the window title, and the dialog stays open.
        if (_vm.Name.IndexOfAny(new[] { '{', '}', '<', '>' }) >= 0)
        {
            NameBox.Focus();
            Title = "Name darf keine geschweiften Klammern {}, <> enthalten.";
            return;
        }

        var allCSVMappings = CysaVik.Options.Instance?.CSVMappings?.Items;
        var allSimpleMappings = CysaVik.Options.Instance?.SimpleMappings?.Items;
        bool isDuplicate = false;

        // Names must be unique, ignoring case. Among CSV mappings, the mapping being edited
        // (ExistingCSVMappingId) is excluded; simple mappings have no exclusion.
        if (allCSVMappings != null)
            isDuplicate = allCSVMappings.Any(m => m.Id != _vm.ExistingCSVMappingId &&
                                                  string.Equals(m.Name, _vm.Name, StringComparison.OrdinalIgnoreCase));
        if (!isDuplicate && allSimpleMappings != null)
            isDuplicate = allSimpleMappings.Any(m => string.Equals(m.Name, _vm.Name, StringComparison.OrdinalIgnoreCase));

        if (isDuplicate)
        {
            NameBox.Focus();
            Title = string.Format(UIStrings.NT_NameBereitsVergeben, _vm.Name);
            return;
        }

        var filePath = _vm.FilePath?.Trim() ?? "";
        // An empty path is allowed; a non-empty path must name an existing file.
        if (!string.IsNullOrEmpty(filePath) && !File.Exists(filePath))
        {
            Title = UIStrings.Val_DateiNichtGefunden;
            return;
        }

        // Cleanup runs before Close; the Closing event then finds _closed set and does nothing.
        CleanupBeforeClose();
        Close(true);
    }
}
