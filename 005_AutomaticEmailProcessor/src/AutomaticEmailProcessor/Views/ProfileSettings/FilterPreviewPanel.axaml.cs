using System;
using System.Collections.Generic;
using System.ComponentModel;
using AutomaticEmailProcessor.Localization;
using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CysaVik;
using Avalonia.Media;

namespace AutomaticEmailProcessor.Views.ProfileSettings
{
    public partial class FilterPreviewPanel : UserControl
    {
        private Profile? _profile;
        private FilterSet? _filterSet;

        /// <summary>Anteil der Panel-Höhe, die die Vorschau-Tabelle bekommt.</summary>
        public const double cPreviewHeightShare = 0.25;

        /// <summary>Mindesthöhe der Vorschau-Tabelle, auch bei sehr niedriger Panel-Höhe.</summary>
        public const double cPreviewMinHeight = 80f;

        /// <summary>Maximale Höhe der Vorschau-Tabelle, auch bei sehr großer Panel-Höhe.</summary>
        public const double cPreviewMaxHeight = 260f;

        public FilterPreviewPanel()
        {
            InitializeComponent();
            // Recomputes whenever the panel is shown again, so edits made while it was detached
            // appear without pressing the button.
            AttachedToVisualTree += (_, _) => Refresh();
        }

        /// <summary>
        /// Übernimmt das aktuell bearbeitete Profil und das bearbeitete FilterSet.
        /// </summary>
        public void Configure(Profile profile, FilterSet filterSet)
        {
            _profile = profile;
            _filterSet = filterSet;
            Refresh();
        }

        /// <summary>Berechnet die Vorschau neu und aktualisiert die Tabelle.</summary>
        public void Refresh()
        {
            // With no profile, no filter set or no sample files there is nothing to preview, so
            // the whole panel is hidden instead of showing an empty grid.
            if (_profile == null || _filterSet == null || _profile.ExampleFiles == null || _profile.ExampleFiles.Count == 0)
            {
                RootBorder.IsVisible = false;
                return;
            }

            RootBorder.IsVisible = true;
            // A missing General or Postponement section counts as no postponement; the same flag
            // is passed to the evaluation so the results match the note shown.
            bool postpone = _profile.General?.Postponement?.PostponeProcessing ?? false;
            PostponementNote.IsVisible = postpone;

            // A new evaluator is built on each refresh, so current filter options are always used.
            FilterEvaluator evaluator = new FilterEvaluator(new OptionsFilterListProvider());
            List<FilterPreviewResult> results = FilterPreviewHelper.Evaluate(_profile.ExampleFiles, _filterSet, evaluator, postpone);
            // Setting null first makes the grid drop its old rows even when the new list would be
            // taken as the same source, so every refresh rebuilds the display.
            PreviewGrid.ItemsSource = null;
            PreviewGrid.ItemsSource = FilterPreviewHelper.ToDisplayRows(results);
        }

        private void OnRefreshClick(object? sender, RoutedEventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Legt das DataGrid auf einen festen Anteil der übergebenen Panel-Höhe
        /// (<see cref="cPreviewHeightShare"/>), geklemmt auf Min/Max. So profitiert die
        /// Vorschau-Tabelle direkt von der Bildschirmhöhe (dynamische Panel-Höhe),
        /// statt an einer fixen Tabellen-Höhe zu kleben.
        /// </summary>
        public void ApplyHeightBudget(double hostHeight)
        {
            // Called with the host's current height, which can be NaN or 0 before layout; those
            // are ignored so the grid keeps its previous MaxHeight (200 from the XAML until the
            // first valid call).
            if (PreviewGrid == null || double.IsNaN(hostHeight) || hostHeight <= 0) return;
            // Example: a 600 px host gives 150; a 200 px host gives 50, raised to 80; a 2000 px
            // host gives 500, capped at 260.
            PreviewGrid.MaxHeight = Math.Clamp(hostHeight * cPreviewHeightShare, cPreviewMinHeight, cPreviewMaxHeight);
        }
    }

    /// <summary>
    /// Ergebnis der Filterprüfung für eine Beispieldatei.
    /// </summary>
    public class FilterPreviewResult
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public bool Matches { get; set; }
        public FilterEvaluationReport Report { get; set; }
        public bool FileMissing { get; set; }
        public string FailureReason { get; set; } = string.Empty;
        public string ErrorMessage { get; set; } = string.Empty;
    }

    /// <summary>
    /// Eine Zeile im Vorschau-Ergebnis: Dateiname + Ergebnis (Text + Farbe).
    /// </summary>
    public class FilterPreviewRow
    {
        public string FileName { get; set; }
        public string ResultText { get; set; }
        public IBrush? ResultBrush { get; set; }
    }

    /// <summary>
    /// Eine Zeile im Mailordner-Editor: Mailkonto + Ordner + Unterordner-Flag.
    /// </summary>
    public class MonitoredFolderRow
    {
        public string AccountName { get; set; }
        public string FoldersText { get; set; }
        public bool IncludingSubFolders { get; set; }
        public MonitoredAccount? Account { get; set; }
        public MonitoredFolder? Folder { get; set; }
    }

}
