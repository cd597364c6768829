/*
 * Shows the criteria of one FilterSet in a DataGrid and lets the user add, edit, remove, reorder,
 * activate or deactivate and split them, changing the set's Criteria list in place. Assigning
 * FilterSet or AndOnly, and every handler that changes the list, runs RefreshGrid. RefreshGrid
 * normalizes connectors in AND-only mode, rebuilds the rows through FilterDisplayHelper, then
 * updates the buttons, the group warning and the plain-text preview. Changing handlers then call
 * RaiseChanged so that CriteriaChanged subscribers can persist the set. The _refreshing flag keeps
 * connector callbacks that arrive during a rebuild from starting a nested refresh.
 */
using System;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Media;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Styling;
using Avalonia.Threading;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.ProfileSettings
{
    /// <summary>
    /// Wiederverwendbares Datagrid für FilterSet-Kriterien.
    /// Kapselt Grid, Warnung und Editieren/Aktivieren/Entfernen.
    ///
    /// Anzeige-Modi:
    ///  - AndOnly = true: alle Kriterien UND
    ///  - AndOnly = false: volle UND/ODER-Struktur
    /// </summary>
    public partial class FilterCriteriaListView : UserControl
    {
        /// <summary>
        /// The set being edited in place; while it is null the grid is empty and every edit handler
        /// returns without doing anything.
        /// </summary>
        private FilterSet? _filterSet;
        /// <summary>
        /// True only while RefreshGrid rebuilds the rows; OnConnectorChangedCallback ignores
        /// callbacks while it is set.
        /// </summary>
        private bool _refreshing;
        private bool _andOnly;

        // Orientierungshöhe des Live-Panels: Anteil an der Host-Höhe mit Unter- und Obergrenze.
        public const double cPlainTextHeightShare = 0.25;
        public const double cPlainTextMinHeight = 60;
        public const double cPlainTextMaxHeight = 240;

        public FilterCriteriaListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Group backgrounds alternate by the parity of GroupIndex; the light or dark pair is
        /// picked from the application theme each time a row loads.
        /// </summary>
        private static readonly Avalonia.Media.SolidColorBrush GroupALight = new(Avalonia.Media.Color.Parse("#FFFFFF"));
        private static readonly Avalonia.Media.SolidColorBrush GroupBLight = new(Avalonia.Media.Color.Parse("#F0F0F0"));
        private static readonly Avalonia.Media.SolidColorBrush GroupADark = new(Avalonia.Media.Color.Parse("#2D2D2D"));
        private static readonly Avalonia.Media.SolidColorBrush GroupBDark = new(Avalonia.Media.Color.Parse("#353535"));

        /// <summary>
        /// true = AND-only-Modus (keine Connector-Spalte, kein Split-Button,
        /// alle Verknüpfungen werden auf UND gesetzt)
        /// </summary>
        public bool AndOnly
        {
            get => _andOnly;
            set
            {
                _andOnly = value;
                // Column 0 is hidden when AndOnly is true and shown again when it is false; the
                // rebuild then applies NormalizeToAndOnly.
                if (CriteriaGrid?.Columns is { Count: > 0 } cols) cols[0].IsVisible = !value;
                RefreshGrid();
            }
        }

        /// <summary>
        /// Acts only in AND-only mode with a set that has a Criteria list. It writes And into the
        /// set's Logic and into every non-null criterion's connector, so the model itself changes.
        /// Turning AndOnly off later does not restore the earlier connectors.
        /// </summary>
        private void NormalizeToAndOnly()
        {
            if (!_andOnly || _filterSet?.Criteria == null) return;
            _filterSet.Logic = FilterSet.LogicMode.And;
            foreach (var c in _filterSet.Criteria)
                if (c != null) c.Connector = FilterLogicConnector.And;
        }

        /// <summary>
        /// Wird ausgelöst wenn Kriterien hinzugefügt/bearbeitet/entfernt/verschoben/Aktiv umgeschaltet werden.
        /// Der Konsument muss danach seine eigene Speicher-Logik ausführen.
        /// </summary>
        public event EventHandler? CriteriaChanged;

        /// <summary>
        /// Wird ausgelöst wenn der "Importieren"-Button geklickt wird.
        /// </summary>
        public event EventHandler? ImportRequested;

        /// <summary>
        /// Maps directly onto the import button's visibility; clicking the button only raises
        /// ImportRequested.
        /// </summary>
        public bool ShowImportButton
        {
            get => ImportButton.IsVisible;
            set => ImportButton.IsVisible = value;
        }

        private void OnImportRequested(object? sender, RoutedEventArgs e)
        {
            ImportRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// FilterSet im Grid anzeigen.
        /// </summary>
        public FilterSet? FilterSet
        {
            get => _filterSet;
            set
            {
                _filterSet = value;
                // Migration runs on every assignment, before the first rebuild reads the set.
                if (_filterSet != null) FilterDisplayHelper.MigrateLogicMode(_filterSet);
                RefreshGrid();
            }
        }

        /// <summary>
        /// Grid von außen neu aufbauen (z.B. nach externem Edit).
        /// </summary>
        public void RefreshGrid()
        {
            // The flag is cleared in finally, so an exception thrown while building rows cannot
            // leave connector callbacks blocked.
            _refreshing = true;
            try
            {
                if (_filterSet == null)
                {
                    // Grid leeren
                    CriteriaGrid.ItemsSource = null;
                }
                else
                {
                    NormalizeToAndOnly();
                    // Alle Zeilen neu aufbauen
                    var rows = FilterDisplayHelper.BuildRows(_filterSet);
                    // Wire callback to each row
                    foreach (var row in rows)
                        row.OnConnectorChanged = OnConnectorChangedCallback;

                    // Erst Grid leeren, dann neu setzen
                    CriteriaGrid.ItemsSource = null;
                    CriteriaGrid.ItemsSource = rows;
                }
            }
            finally
            {
                _refreshing = false;
            }

            // These updates run after the flag is cleared. The split button is forced hidden in
            // AND-only mode after UpdateSplitButton has set it, and OnSelectionChanged uses the
            // same order.
            UpdateToggleActiveButton();
            UpdateSplitButton();
            if (_andOnly) SplitButton.IsVisible = false;
            UpdateNegativeGroupWarning();
            UpdatePlainText();
        }

        /// <summary>
        /// Live-Vorschau direkt aus dem FilterSet, von jedem RefreshGrid (und damit auch von
        /// jeder Kriterien- oder Connector-Änderung) angestoßen.
        /// </summary>
        private void UpdatePlainText()
        {
            // Returns when the named preview parts are not available.
            if (PlainTextPanel == null || PlainTextLines == null) return;
            // The panel is shown exactly when a set exists, and the old lines are cleared on every
            // call before new ones are added.
            PlainTextPanel.IsVisible = _filterSet != null;

            PlainTextLines.Children.Clear();
            if (_filterSet == null) return;

            foreach (var line in FilterPlainTextBuilder.BuildLines(_filterSet))
            {
                PlainTextLines.Children.Add(new TextBlock
                {
                    Text = line.Text,
                    TextWrapping = TextWrapping.Wrap,
                    FontSize = 12,
                    // Gruppen-Zeilen und Trennzeilen ohne Einrückung, Kriterien darunter eingerückt
                    Margin = new Avalonia.Thickness(line.Indented ? 20 : 0, 0, 0, 0),
                });
            }
        }

        /// <summary>
        /// The full preview text from FilterPlainTextBuilder.Build, independent of whether the
        /// panel is shown; it is an empty string when no set is assigned.
        /// </summary>
        public string PlainText =>
            _filterSet != null ? FilterPlainTextBuilder.Build(_filterSet) : string.Empty;

        /// <summary>
        /// Begrenzt das aufklappbare Live-Panel auf einen Bruchteil der vom Host tatsächlich
        /// freigegebenen Höhe, damit es nie das Grid überdeckt.
        /// </summary>
        /// <param name="hostHeight">Vom Aufrufer gemessene oder hergeleitete verfügbare
        /// Gesamthöhe; NaN oder nicht positiv lassen die Begrenzung unangetastet.</param>
        public void ApplyHeightBudget(double hostHeight)
        {
            if (PlainTextScroll == null || double.IsNaN(hostHeight) || hostHeight <= 0) return;

            // Example: a host height of 400 gives 100; 100 gives 25, which is raised to 60; 2000
            // gives 500, which is capped at 240.
            PlainTextScroll.MaxHeight = System.Math.Clamp(
                hostHeight * cPlainTextHeightShare, cPlainTextMinHeight, cPlainTextMaxHeight);
        }

        private void OnTogglePlainText(object? sender, RoutedEventArgs e)
        {
            // Each click flips the border's visibility; the chevron shows ▲ while the panel is
            // open and ▼ while it is closed.
            bool show = !PlainTextBorder.IsVisible;
            PlainTextBorder.IsVisible = show;
            PlainTextChevron.Text = show ? "▲" : "▼";
        }

        /// <summary>
        /// Builds up to two localized hints, each filled with the affected start row numbers joined
        /// by ", ". When both hints apply they are separated by a newline. Example: negative-only
        /// starts [2, 5] and no generic-only starts produce one line containing "2, 5". The text
        /// block is hidden when both lists are null or empty.
        /// </summary>
        private void UpdateNegativeGroupWarning()
        {
            var warningText = string.Empty;
            // Gruppen-Starts mit ausschließlich negativen Kriterien
            var startRows = FilterSetAnalyzer.FindNegativeOnlyOrGroupStartRows(_filterSet);
            if (startRows != null && startRows.Count > 0)
            {
                warningText = string.Format(UIStrings.PS_NegativeOderGruppeHinweis,
                    string.Join(", ", startRows));
            }

            // Allgemein-only Gruppen-Starts: eigener Hinweis statt Negations-Warnung.
            var genericRows = FilterSetAnalyzer.FindGenericOnlyOrGroupStartRows(_filterSet);
            if (genericRows != null && genericRows.Count > 0)
            {
                warningText = warningText + (warningText.Length > 0 ? Environment.NewLine : string.Empty) +
                    string.Format(UIStrings.PS_AllgemeineOderGruppeHinweis, string.Join(", ", genericRows));
            }

            NegativeGroupWarning.IsVisible = warningText.Length > 0;
            NegativeGroupWarning.Text = warningText;
        }

        private void OnConnectorChangedCallback()
        {
            // Ignores callbacks that arrive during a rebuild; otherwise it rebuilds the grid and
            // notifies subscribers.
            if (_refreshing) return;
            RefreshGrid();
            RaiseChanged();
        }

        /// <summary>
        /// Refreshes the warning and the preview, then raises CriteriaChanged; every handler that
        /// changes the list calls this after RefreshGrid.
        /// </summary>
        private void RaiseChanged()
        {
            UpdateNegativeGroupWarning();
            UpdatePlainText();
            CriteriaChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Inactive rows get half opacity and the FilterRowInactive class. The class is added only
        /// if absent and removed for active rows, because a loaded row container can carry the
        /// class from an earlier item.
        /// </summary>
        private void OnLoadingRow(object? sender, DataGridRowEventArgs e)
        {
            if (e.Row.DataContext is not FilterCriteriaRow row) return;
            if (_filterSet == null) return;
            e.Row.Opacity = row.Active ? 1.0 : 0.5;

            if (row.Active)
                e.Row.Classes.Remove("FilterRowInactive");
            else if (!e.Row.Classes.Contains("FilterRowInactive"))
                e.Row.Classes.Add("FilterRowInactive");

            // Bei höchstens einer Gruppe gibt es keine Gruppen-Hintergründe.
            if (FilterDisplayHelper.GetVisualGroupCount(_filterSet.Criteria) <= 1)
            {
                e.Row.Background = null;
                return;
            }

            bool isDark = Avalonia.Application.Current?.ActualThemeVariant == Avalonia.Styling.ThemeVariant.Dark;
            // Example: GroupIndex 0 and 2 use the A brush and 1 and 3 use the B brush; in the dark
            // theme these are #2D2D2D and #353535.
            e.Row.Background = ((row.GroupIndex % 2) == 0)
                ? (isDark ? GroupADark : GroupALight)
                : (isDark ? GroupBDark : GroupBLight);
        }

        // ========== Event-Handler ==========

        /// <summary>
        /// Optional — wird an den Bearbeiten-Dialog weitergegeben.
        /// Wird in RefreshGrid() nicht zurückgesetzt — wird von außen gepflegt.
        /// </summary>
        public CysaVik.Profile? Profile { get; set; }

        /// <summary>
        /// Async void event handler. Without a registered WindowService it returns silently. A null
        /// criterion opens the dialog for a new entry. The grid is rebuilt and CriteriaChanged
        /// raised only when ApplyTo returns true.
        /// </summary>
        private async void OnAddCriteria(object? sender, RoutedEventArgs e)
        {
            if (_filterSet == null) return;
            if (!Services.ServiceLocator.TryGet<Services.WindowService>(out var ws)) return;

            var dialog = new FilterCriteriaEditWindow(null, Profile);
            // In AND-only mode the dialog hides its evaluate-after-delay option; the edit handler
            // does the same.
            if (_andOnly) dialog.HideEvaluateAfterDelayOption();
            await ws.ShowDialogAsync(dialog);

            if (dialog.ApplyTo(_filterSet, null))
            {
                RefreshGrid();
                RaiseChanged();
            }
        }

        private async void OnEditCriteria(object? sender, RoutedEventArgs e)
        {
            if (_filterSet == null) return;
            // The selected row's Source criterion is passed to the dialog and to ApplyTo as the
            // criterion to replace or update.
            if (CriteriaGrid.SelectedItem is not FilterCriteriaRow item) return;
            if (!Services.ServiceLocator.TryGet<Services.WindowService>(out var ws)) return;

            var dialog = new FilterCriteriaEditWindow(item.Source, Profile);
            if (_andOnly) dialog.HideEvaluateAfterDelayOption();
            await ws.ShowDialogAsync(dialog);

            if (dialog.ApplyTo(_filterSet, item.Source))
            {
                RefreshGrid();
                RaiseChanged();
            }
        }

        private void OnRemoveCriteria(object? sender, RoutedEventArgs e)
        {
            if (_filterSet == null) return;
            if (CriteriaGrid.SelectedItem is not FilterCriteriaRow row) return;
            // Removes the model object by reference; the rebuild then drops its row.
            _filterSet.Criteria.Remove(row.Source);
            RefreshGrid();
            RaiseChanged();
        }

        private void OnMoveUp(object? sender, RoutedEventArgs e)
        {
            if (_filterSet == null) return;
            if (CriteriaGrid.SelectedItem is not FilterCriteriaRow row) return;
            var idx = _filterSet.Criteria.IndexOf(row.Source);
            // idx <= 0 covers both the first entry and -1, when the source is not in the list.
            if (idx <= 0) return;

            (_filterSet.Criteria[idx], _filterSet.Criteria[idx - 1]) =
                (_filterSet.Criteria[idx - 1], _filterSet.Criteria[idx]);

            RefreshGrid();
            // Selects index idx - 1 in the rebuilt grid; example: moving index 3 swaps it with 2
            // and selects 2.
            CriteriaGrid.SelectedIndex = idx - 1;
            RaiseChanged();
        }

        private void OnMoveDown(object? sender, RoutedEventArgs e)
        {
            if (_filterSet == null) return;
            if (CriteriaGrid.SelectedItem is not FilterCriteriaRow row) return;
            var idx = _filterSet.Criteria.IndexOf(row.Source);
            // Returns for -1 and for the last entry; example: with Count 4, idx 3 is a no-op.
            if (idx < 0 || idx >= _filterSet.Criteria.Count - 1) return;

            (_filterSet.Criteria[idx], _filterSet.Criteria[idx + 1]) =
                (_filterSet.Criteria[idx + 1], _filterSet.Criteria[idx]);

            RefreshGrid();
            CriteriaGrid.SelectedIndex = idx + 1;
            RaiseChanged();
        }

        private void OnToggleActive(object? sender, RoutedEventArgs e)
        {
            if (_filterSet == null) return;
            if (CriteriaGrid.SelectedItem is not FilterCriteriaRow row) return;
            // Flips Active on the model itself; OnLoadingRow then dims or restores the row during
            // the rebuild.
            row.Source.Active = !row.Source.Active;
            RefreshGrid();
            UpdateToggleActiveButton();
            RaiseChanged();
        }

        private async void OnSplitCriteria(object? sender, RoutedEventArgs e)
        {
            if (_filterSet == null) return;
            if (CriteriaGrid.SelectedItem is not FilterCriteriaRow row) return;

            // A null result means the text cannot be split, so no preview is shown.
            var split = FilterTextSplitter.TrySplit(row.Source.TextValue, row.Source.Operator);
            if (split == null) return;

            var dialog = new FilterSplitPreviewWindow();
            dialog.SetPreview(row.Source, split);

            // The preview runs modally over the hosting Window; if the control is not inside a
            // Window the split is abandoned.
            if (VisualRoot is not Window vw) return;
            bool ok = await dialog.ShowDialog<bool>(vw);
            if (!ok) return;

            // The split is applied to the set using the source criterion; the grid is rebuilt and
            // CriteriaChanged raised only when this returns true.
            if (FilterTextSplitter.ApplyToFilterSet(_filterSet, row.Source))
            {
                RefreshGrid();
                RaiseChanged();
            }
        }

        /// <summary>
        /// Recomputes all selection-dependent buttons, again hiding the split button after
        /// UpdateSplitButton in AND-only mode.
        /// </summary>
        private void OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
        {
            UpdateToggleActiveButton();
            UpdateSplitButton();
            if (_andOnly) SplitButton.IsVisible = false;
            UpdateSelectionDependentButtons();
        }

        /// <summary>
        /// "Bearbeiten"/"Aktivieren"/"Entfernen"/"Nach oben/unten" sind nur mit ausgewählter
        /// Zeile anklickbar, da ihre Click-Handler ohne Auswahl ohnehin nichts tun.
        /// </summary>
        private void UpdateSelectionDependentButtons()
        {
            bool selected = CriteriaGrid.SelectedItem is FilterCriteriaRow;
            EditButton.IsEnabled = selected;
            RemoveButton.IsEnabled = selected;
            ToggleActiveButton.IsEnabled = selected;
            MoveUpButton.IsEnabled = selected;
            MoveDownButton.IsEnabled = selected;
        }

        /// <summary>
        /// Without a selection the caption falls back to the activate text.
        /// </summary>
        private void UpdateToggleActiveButton()
        {
            if (CriteriaGrid.SelectedItem is FilterCriteriaRow row)
                ToggleActiveButton.Content = row.Source.Active ? UIStrings.Deaktivieren : UIStrings.Aktivieren;
            else
                ToggleActiveButton.Content = UIStrings.Aktivieren;
        }

        private void UpdateSplitButton()
        {
            // Split is offered only when a row is selected and TrySplit finds a split, so
            // visibility and enabled state always match.
            bool canSplit = CriteriaGrid.SelectedItem is FilterCriteriaRow row &&
                FilterTextSplitter.TrySplit(row.Source.TextValue, row.Source.Operator) != null;
            SplitButton.IsVisible = canSplit;
            SplitButton.IsEnabled = canSplit;
        }

        /// <summary>
        /// Reuses the edit handler with new RoutedEventArgs, so double-tapping behaves exactly like
        /// clicking the edit button.
        /// </summary>
        private void OnGridDoubleTapped(object? sender, TappedEventArgs e)
        {
            // Doppelklick mit ausgewählter Zeile öffnet Bearbeiten
            if (CriteriaGrid.SelectedItem is FilterCriteriaRow)
                OnEditCriteria(sender, new RoutedEventArgs());
        }
    }
}
