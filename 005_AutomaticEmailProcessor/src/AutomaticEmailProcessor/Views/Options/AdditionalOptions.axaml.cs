/*
 * Provides a dialog for creating or editing a FilterList entry: a name, a file path and how to
 * read it (separator, column, header row, encoding, code page). Two private lists are filled once
 * at construction in the same order as the encoding and code page combo boxes, so a combo's
 * selected index maps directly to the stored value. Edits to the path or separator re-run update
 * helpers that hide or disable controls depending on whether the path ends in .xlsx or .xlsm.
 * LoadFilterList pre-fills the controls for editing. OnOK validates the input, builds Result and
 * closes with true, while OnCancel closes with false and leaves Result null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using AutomaticEmailProcessor.Localization;
using CysaVik;

namespace AutomaticEmailProcessor.Views.Options
{
    public partial class FilterListEditWindow : Window
    {
        /// <summary>
        /// Parallel to EncodingCombo's items: index i here holds the enum value behind description
        /// i.
        /// </summary>
        private readonly List<EncodingUtils.EncodingTypes> _encodingValues = new();
        /// <summary>
        /// Parallel to CodepageCombo's items, sorted by ascending code page number.
        /// </summary>
        private readonly List<int> _codepageValues = new();

        public FilterListEditWindow()
        {
            // The combos must be filled before any update helper runs, because those helpers index
            // into the parallel lists by SelectedIndex.
            InitializeComponent();
            FillEncodingCombo();
            FillCodepageCombo();

            // Reagiert live auf Eingaben im Separator-Feld.
            SeparatorBox.TextChanged += (_, _) =>
            {
                UpdateColumnIndexEnabled();
            };
            PathBox.TextChanged += (_, _) =>
            {
                UpdateFormatDependentVisibility();
            };

            // An initial pass so the controls match the empty path and separator before any
            // typing.
            UpdateColumnIndexEnabled();
            UpdateFormatDependentVisibility();
        }

        /// <summary>Gesetzt nach erfolgreichem Dialog.</summary>
        public FilterList? Result { get; private set; }

        public void LoadFilterList(FilterList fl)
        {
            NameBox.Text = fl.Name;
            PathBox.Text = fl.Path;
            SeparatorBox.Text = fl.ListSeparator;
            // Stored indexes below 1 are shown as 1, so a stored 0 appears as column 1.
            ColumnIndexBox.Value = fl.ColumnIndex < 1 ? 1 : fl.ColumnIndex;
            HeaderRowCheck.IsChecked = fl.FirstRowIsHeader;

            int idx = _encodingValues.IndexOf(fl.EncodingType);
            // An encoding not found in the list falls back to the first entry.
            EncodingCombo.SelectedIndex = idx >= 0 ? idx : 0;

            // A code page of 0, or one this system does not offer, leaves the current selection,
            // which is the lowest code page after FillCodepageCombo.
            if (fl.Codepage != 0)
            {
                int cpIdx = _codepageValues.IndexOf(fl.Codepage);
                if (cpIdx >= 0) CodepageCombo.SelectedIndex = cpIdx;
            }

            // These refreshes run explicitly because visibility depends on both the restored
            // encoding and the restored path.
            UpdateCodepageVisibility();
            UpdateColumnIndexEnabled();
            UpdateFormatDependentVisibility();
        }

        // ---------------------------------------------------------------------
        // Init Helpers
        // ---------------------------------------------------------------------

        private void FillEncodingCombo()
        {
            var descriptions = new List<string>();
            foreach (EncodingUtils.EncodingTypes et in Enum.GetValues(typeof(EncodingUtils.EncodingTypes)))
            {
                _encodingValues.Add(et);
                descriptions.Add(EncodingUtils.GetEncodingDescription(et));
            }
            EncodingCombo.ItemsSource = descriptions;
            EncodingCombo.SelectedIndex = 0;
        }

        private void FillCodepageCombo()
        {
            var items = new List<string>();
            // Lists every encoding the runtime reports, sorted by number. An entry for code page
            // 1252 reads as the number, an en dash, then the encoding's display name.
            foreach (var info in System.Text.Encoding.GetEncodings().OrderBy(e => e.CodePage))
            {
                _codepageValues.Add(info.CodePage);
                items.Add($"{info.CodePage} \u2013 {info.DisplayName}");
            }
            CodepageCombo.ItemsSource = items;
            if (items.Count > 0) CodepageCombo.SelectedIndex = 0;
        }

        // ---------------------------------------------------------------------
        // Event Handler
        // ---------------------------------------------------------------------

        private void OnEncodingChanged(object? sender, SelectionChangedEventArgs e)
        {
            UpdateCodepageVisibility();
        }

        /// <summary>
        /// Codepage-Auswahl nur zeigen, wenn Encoding = UTF-8 und Datei keine XLSX.
        /// </summary>
        private void UpdateCodepageVisibility()
        {
            bool isXlsx = IsXlsxPath();
            // A SelectedIndex of -1 (no selection) hides the code page controls instead of
            // indexing the list.
            bool show = EncodingCombo.SelectedIndex >= 0
                     && _encodingValues[EncodingCombo.SelectedIndex]
                         == EncodingUtils.EncodingTypes.UTF8
                     && !isXlsx;
            CodepageLabel.IsVisible = show;
            CodepageCombo.IsVisible = show;
        }

        /// <summary>
        /// Separator-Feld bei XLSX deaktivieren. Spaltenindex und
        /// FirstRowIsHeader nur aktiv wenn XLSX oder Separator vorhanden.
        /// </summary>
        private void UpdateColumnIndexEnabled()
        {
            bool isXlsx = IsXlsxPath();
            bool hasSep = !string.IsNullOrEmpty(SeparatorBox.Text);
            // With an empty separator and a non-spreadsheet path, both controls are disabled.
            // Typing any character into the separator enables them.
            ColumnIndexBox.IsEnabled = isXlsx || hasSep;
            HeaderRowCheck.IsEnabled = isXlsx || hasSep;
            SeparatorBox.IsEnabled = !isXlsx;
        }

        /// <summary>
        /// Encoding ausblenden bei XLSX. Separator-Feld ausblenden bei XLSX.
        /// </summary>
        private void UpdateFormatDependentVisibility()
        {
            bool isXlsx = IsXlsxPath();

            EncodingLabel.IsVisible = !isXlsx;
            EncodingCombo.IsVisible = !isXlsx;

            // Separator-Zeile nur bei CSV/TXT sichtbar
            SeparatorLabel.IsVisible = !isXlsx;
            SeparatorBox.IsVisible = !isXlsx;

            UpdateCodepageVisibility();
            UpdateColumnIndexEnabled();
        }

        private bool IsXlsxPath()
        {
            // PathBox is accessed null-conditionally, and surrounding whitespace is trimmed before
            // the extension check.
            string p = PathBox?.Text?.Trim() ?? string.Empty;
            if (string.IsNullOrEmpty(p)) return false;
            // The comparison is case-insensitive, so "Liste.XLSM" yields ".xlsm" and counts as a
            // spreadsheet. Any other extension, or none, returns false.
            string ext = Path.GetExtension(p).ToLowerInvariant();
            return ext == ".xlsx" || ext == ".xlsm";
        }

        private async void OnBrowsePath(object? sender, RoutedEventArgs e)
        {
            var picker = StorageProvider;
            var opts = new Avalonia.Platform.Storage.FilePickerOpenOptions
            {
                Title = UIStrings.FL_Pfad,
                AllowMultiple = false,
                FileTypeFilter = new[]
                {
                    new Avalonia.Platform.Storage.FilePickerFileType("Tabellen-Dateien")
                    {
                        Patterns = new[] { "*.csv", "*.tsv", "*.xlsx", "*.xlsm", "*.txt" }
                    },
                    new Avalonia.Platform.Storage.FilePickerFileType(UIStrings.OB_FileType_AlleDateien)
                    {
                        Patterns = new[] { "*.*" }
                    }
                }
            };

            var files = await picker.OpenFilePickerAsync(opts);
            // If no file is chosen, the path and control states stay unchanged.
            if (files.Count > 0)
            {
                // Only the first file is taken. LocalPath turns the file URI into a plain file
                // system path for PathBox.
                PathBox.Text = files[0].Path.LocalPath;
                UpdateFormatDependentVisibility();
            }
        }

        private void OnCancel(object? sender, RoutedEventArgs e) => Close(false);

        private void OnOK(object? sender, RoutedEventArgs e)
        {
            string name = NameBox.Text?.Trim() ?? string.Empty;
            string path = PathBox.Text?.Trim() ?? string.Empty;

            // Checks run in the order name, path, file existence. The first failure focuses its
            // field and returns without setting Result, which keeps the dialog open.
            if (string.IsNullOrWhiteSpace(name))
            {
                NameBox.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(path))
            {
                PathBox.Focus();
                return;
            }
            if (!File.Exists(path))
            {
                PathBox.Focus();
                // The missing-file message is shown in the window title rather than in a separate
                // message box.
                Title = UIStrings.Val_DateiNichtGefunden;
                return;
            }

            // With no encoding selected, the value defaults to ANSI.
            var encoding = EncodingCombo.SelectedIndex >= 0
                ? _encodingValues[EncodingCombo.SelectedIndex]
                : EncodingUtils.EncodingTypes.ANSI;

            // A code page is stored only for UTF-8. For every other encoding it stays 0, even if a
            // code page entry is still selected in the hidden combo.
            int cp = 0;
            if (encoding == EncodingUtils.EncodingTypes.UTF8
                && CodepageCombo.SelectedIndex >= 0)
                cp = _codepageValues[CodepageCombo.SelectedIndex];

            // The nullable numeric value is cast to int, which truncates, so 2.7 becomes 2. Null
            // becomes 1, and anything below 1 is raised to 1.
            int colIdx = (int)(ColumnIndexBox.Value ?? 1);
            if (colIdx < 1) colIdx = 1;

            // Separator, column and header values are saved as entered, even when their controls
            // are hidden or disabled for a spreadsheet path.
            Result = new FilterList
            {
                Name = name,
                Path = path,
                ListSeparator = SeparatorBox.Text ?? string.Empty,
                EncodingType = encoding,
                Codepage = cp,
                ColumnIndex = colIdx,
                FirstRowIsHeader = HeaderRowCheck.IsChecked ?? false
            };
            // Closing with true only after Result is set lets the caller of ShowDialog tell a
            // confirmed dialog apart from OnCancel's false.
            Close(true);
        }
    }
}
