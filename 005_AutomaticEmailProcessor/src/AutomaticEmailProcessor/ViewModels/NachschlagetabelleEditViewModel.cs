/*
 * Backs an editor for a lookup table whose rows hold one value per match column followed by a
 * single result value. Each match column compares one email property against its cell, and
 * TestValues runs parallel to MatchColumns by index. AddColumnInternal, RemoveColumn and
 * CreateEmptyRow keep every row at MatchColumns.Count + 1 values. Rows come from manual edits,
 * pasted clipboard text, or a CSV/XLSX file: ReadFileColumns fills the file column choices and
 * ImportFromFile copies the data. UpdatePreview scans the rows with the current test values to
 * show which result would be found. BuildResult turns the state into a ManagedList and CSVMapping
 * pair, LoadFrom does the reverse, and ColumnsChanged tells listeners that the column set was
 * rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using static CysaVik.CSVFilterMapping;

namespace AutomaticEmailProcessor.ViewModels
{
    public partial class NachschlagetabelleEditViewModel : ViewModelBase
    {
        // Globale Optionen
        [ObservableProperty]
        private string _name = string.Empty;

        /// <summary>
        /// Set only by UpdatePreview: None when every test value is empty, Match on a hit, Fallback
        /// when the replacement text is shown, NoMatch otherwise.
        /// </summary>
        [ObservableProperty]
        private PreviewResultState _previewResultState = PreviewResultState.None;

        [ObservableProperty]
        private string _previewResult = string.Empty;

        /// <summary>
        /// Used for the ordinal comparisons and regex options in the preview, and copied into the
        /// mapping options by BuildResult.
        /// </summary>
        [ObservableProperty]
        private bool _ignoreCaseOfFilterValues = true;

        /// <summary>
        /// In the preview, a matching row whose result is empty counts as a hit only when this is
        /// true; otherwise scanning moves on to the next row.
        /// </summary>
        [ObservableProperty]
        private bool _determinedValueMayBeEmpty;

        /// <summary>
        /// When true, the preview shows EmptyValueReplacement both for a matching row with an empty
        /// result and when no row matches at all.
        /// </summary>
        [ObservableProperty]
        private bool _replaceEmptyValue;

        [ObservableProperty]
        private string _emptyValueReplacement = string.Empty;

        [ObservableProperty]
        private bool _removePrefixesFromSubject;

        /// <summary>
        /// Pipe-separated prefix list handed to MappingReplacer.RemoveSubjectPrefixes; LoadFrom
        /// restores this same default when the stored value is null.
        /// </summary>
        [ObservableProperty]
        private string _unwantedSubjectPrefixes = "AW|RE|FW|FWD";

        /// <summary>
        /// Translated by BuildResult into ResultingStatusIfValueIsNotContained: true gives Error,
        /// false gives NoMatch, and LoadFrom maps it back.
        /// </summary>
        [ObservableProperty]
        private bool _statusIsError = true;

        // Dateiquelle
        [ObservableProperty]
        private string _filePath = string.Empty;

        /// <summary>
        /// Overwritten by ReadFileColumns from the file extension, so any extension other than
        /// .xlsx or .xlsm, including none, counts as CSV.
        /// </summary>
        [ObservableProperty]
        private bool _fileIsCSV = true;

        /// <summary>
        /// When empty, both CSV readers fall back to a semicolon.
        /// </summary>
        [ObservableProperty]
        private string _csvSeparator = ";";

        /// <summary>
        /// Index into EncodingValues and EncodingOptions; an out-of-range value means UTF-8 when
        /// reading and code page 65001 in BuildResult.
        /// </summary>
        [ObservableProperty]
        private int _selectedEncodingIndex;

        /// <summary>
        /// Skips the first file row on import and supplies the column labels in FileColumnOptions.
        /// </summary>
        [ObservableProperty]
        private bool _firstRowIsHeader;

        // Import-Status
        [ObservableProperty]
        private string _importStatus = string.Empty;

        // Collections
        public ObservableCollection<MatchColumnDefinition> MatchColumns { get; } = new();
        /// <summary>
        /// Its value sits at position MatchColumns.Count in every row, after all match values.
        /// </summary>
        public ResultColumnDefinition ResultColumn { get; } = new();
        /// <summary>
        /// Each row's Values follow the column layout: one entry per match column, then the result.
        /// </summary>
        public ObservableCollection<NachschlagetabelleRow> Rows { get; } = new();
        public ObservableCollection<string> TestValues { get; } = new();

        // Optionen fuer ComboBoxen
        public List<EmailPropertyOption> EmailPropertyOptions { get; } = new();
        public List<string> DataSourceOptions { get; } = new();
        public List<string> ResultDataSourceOptions { get; } = new();
        /// <summary>
        /// Filled in lockstep with EncodingValues by the constructor, so equal indices describe the
        /// same encoding.
        /// </summary>
        public List<string> EncodingOptions { get; } = new();
        public List<System.Text.Encoding> EncodingValues { get; } = new();
        /// <summary>
        /// The label at list position i reads i + 1, optionally with the header text, while
        /// ImportFromFile uses FileColumnIndex as a zero-based index into the file row.
        /// </summary>
        public ObservableCollection<string> FileColumnOptions { get; } = new();

        /// <summary>
        /// Guid.Empty marks a new entry; BuildResult then draws a fresh Guid, and because that id
        /// is not written back here, each such call yields a different one.
        /// </summary>
        public Guid ExistingManagedListId { get; set; } = Guid.Empty;
        public Guid ExistingCSVMappingId { get; set; } = Guid.Empty;

        /// <summary>
        /// Raised by AddColumnInternal, RemoveColumn and LoadFrom after the column set has changed.
        /// </summary>
        public event Action? ColumnsChanged;

        /// <summary>
        /// The order of EmailPropertyOptions matters because SelectedEmailPropertyIndex indexes
        /// into it, and index 0 is the default property for every new column.
        /// </summary>
        public NachschlagetabelleEditViewModel()
        {
            // Init Email-Optionen
            EmailPropertyOptions.Add(new() { Value = EmailProperties.SenderAddress, DisplayName = UIStrings.NT_EP_SenderAddress });
            EmailPropertyOptions.Add(new() { Value = EmailProperties.SenderDomain, DisplayName = UIStrings.NT_EP_SenderDomain });
            EmailPropertyOptions.Add(new() { Value = EmailProperties.SenderAddressOrDomain, DisplayName = UIStrings.NT_EP_SenderAddressOrDomain });
            EmailPropertyOptions.Add(new() { Value = EmailProperties.RecipientAddress, DisplayName = UIStrings.NT_EP_RecipientAddress });
            EmailPropertyOptions.Add(new() { Value = EmailProperties.RecipientDomain, DisplayName = UIStrings.NT_EP_RecipientDomain });
            EmailPropertyOptions.Add(new() { Value = EmailProperties.RecipientAddressOrDomain, DisplayName = UIStrings.NT_EP_RecipientAddressOrDomain });
            EmailPropertyOptions.Add(new() { Value = EmailProperties.Subject, DisplayName = UIStrings.NT_EP_Subject });
            EmailPropertyOptions.Add(new() { Value = EmailProperties.SubjectPart, DisplayName = UIStrings.NT_EP_SubjectPart });
            EmailPropertyOptions.Add(new() { Value = EmailProperties.SubjectRegex, DisplayName = UIStrings.NT_EP_SubjectRegex });
            EmailPropertyOptions.Add(new() { Value = EmailProperties.BodyPart, DisplayName = UIStrings.NT_EP_BodyPart });
            EmailPropertyOptions.Add(new() { Value = EmailProperties.BodyRegex, DisplayName = UIStrings.NT_EP_BodyRegex });
            EmailPropertyOptions.Add(new() { Value = EmailProperties.ParentFolderNameOfLevel, DisplayName = UIStrings.NT_EP_ParentFolderNameOfLevel });

            // Init Datenquelle-Optionen fuer Filter-Spalten
            DataSourceOptions.Add(UIStrings.NT_VariablerWert);
            DataSourceOptions.Add(UIStrings.NT_FesterWert);
            DataSourceOptions.Add(UIStrings.NT_SpalteAusDatei);

            // Init Datenquelle-Optionen fuer Ergebnis-Spalte (nur Variabel und Datei)
            ResultDataSourceOptions.Add(UIStrings.NT_VariablerWert);
            ResultDataSourceOptions.Add(UIStrings.NT_SpalteAusDatei);

            // Init Encoding-Optionen
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            // Registering CodePagesEncodingProvider above lets GetEncoding resolve the Windows
            // code pages. A code page that still fails is skipped, so EncodingValues may end up
            // with fewer entries than this array, but it always stays aligned with
            // EncodingOptions.
            int[] codePages = { 65001, 1252, 1200, 28591, 20127 };
            foreach (int cp in codePages)
            {
                try
                {
                    System.Text.Encoding enc = System.Text.Encoding.GetEncoding(cp);
                    EncodingValues.Add(enc);
                    // The label combines the encoding's display name with its code page number.
                    EncodingOptions.Add($"{enc.EncodingName} ({enc.CodePage})");
                }
                catch
                {
                    // Encoding nicht verfuegbar
                }
            }

            // Standard: erste Spalte anlegen
            AddColumnInternal(0);
        }

        /// <summary>
        /// Liefert die Indizes aller Spalten mit variablem Wert.
        /// </summary>
        public List<int> GetVariableColumnIndices()
        {
            // The positions returned are also positions in each row's Values and in TestValues;
            // the list is empty when no column uses the Variable source.
            List<int> indices = new();
            for(int i = 0; i < MatchColumns.Count; i++)
            {
                if(MatchColumns[i].DataSource == ColumnDataSource.Variable)
                {
                    indices.Add(i);
                }
            }
            return indices;
        }

        /// <summary>
        /// The RelayCommand attribute generates AddColumnCommand for binding. The new column gets
        /// property index 0 and is placed after the existing match values but before each row's
        /// result.
        /// </summary>
        [RelayCommand]
        public void AddColumn()
        {
            AddColumnInternal(0);
        }

        /// <summary>
        /// Refuses to remove the last remaining column and ignores out-of-range indices. Otherwise
        /// it drops the cell at the same position in every row, so the result slides down and stays
        /// at index MatchColumns.Count.
        /// </summary>
        public void RemoveColumn(int index)
        {
            if(MatchColumns.Count <= 1 || index < 0 || index >= MatchColumns.Count)
            {
                return;
            }

            MatchColumns.RemoveAt(index);

            // Zellen entfernen
            foreach(NachschlagetabelleRow row in Rows)
            {
                // Rows too short to contain that position are left unchanged.
                if(index < row.Values.Count)
                {
                    row.Values.RemoveAt(index);
                }
            }

            // Testwert entfernen
            if(index < TestValues.Count)
            {
                TestValues.RemoveAt(index);
            }

            // Listeners rebuild the grid first; the preview is then recomputed, because the
            // removed column may have been the one that rejected or accepted a row.
            ColumnsChanged?.Invoke();
            UpdatePreview();
        }

        /// <summary>
        /// The new row is appended with fixed-value columns already filled in.
        /// </summary>
        [RelayCommand]
        public void AddRow()
        {
            Rows.Add(CreateEmptyRow());
        }

        /// <summary>
        /// An out-of-range index is ignored. The preview is refreshed because the removed row may
        /// have been the one that produced the hit.
        /// </summary>
        public void RemoveRow(int index)
        {
            if(index >= 0 && index < Rows.Count)
            {
                Rows.RemoveAt(index);
                UpdatePreview();
            }
        }

        /// <summary>
        /// The index is clamped to the range 0 to Rows.Count. For example, -1 becomes 0, and 10
        /// with three rows becomes 3, which appends the row.
        /// </summary>
        public void InsertRowAbove(int index)
        {
            if(index < 0)
            {
                index = 0;
            }
            if(index > Rows.Count)
            {
                index = Rows.Count;
            }
            Rows.Insert(index, CreateEmptyRow());
        }

        /// <summary>
        /// Inserts after index, clamped to 0 to Rows.Count. For example, index 2 with three rows
        /// inserts at 3, which appends, and -5 becomes -4 and then 0.
        /// </summary>
        public void InsertRowBelow(int index)
        {
            int insertIndex = index + 1;
            if(insertIndex > Rows.Count)
            {
                insertIndex = Rows.Count;
            }
            if(insertIndex < 0)
            {
                insertIndex = 0;
            }
            Rows.Insert(insertIndex, CreateEmptyRow());
        }

        /// <summary>
        /// Copies the value strings into a new row placed directly below the source. Since index +
        /// 1 is at most Rows.Count, the Insert is always valid.
        /// </summary>
        public void DuplicateRow(int index)
        {
            if(index < 0 || index >= Rows.Count)
            {
                return;
            }
            NachschlagetabelleRow source = Rows[index];
            NachschlagetabelleRow copy = new NachschlagetabelleRow();
            foreach(string val in source.Values)
            {
                copy.Values.Add(val);
            }
            Rows.Insert(index + 1, copy);
        }

        /// <summary>
        /// Fuegt Zeilen aus clipboardText ab Zeile insertAfterIndex+1 ein.
        /// Gibt Anzahl der eingefuegten Zeilen zurueck.
        /// </summary>
        public int PasteRows(string clipboardText, int insertAfterIndex)
        {
            // Null or empty clipboard text inserts nothing and returns 0.
            if(string.IsNullOrEmpty(clipboardText))
            {
                return 0;
            }

            // Zeilen trennen
            string[] lines = clipboardText.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);

            // Einfuegeposition bestimmen
            int insertIndex = insertAfterIndex + 1;
            // The clipboard text was split on CRLF before LF or CR, so Windows line ends do not
            // create extra lines, and blank lines are dropped. The insert position is clamped, so
            // insertAfterIndex -1 pastes at the top.
            if(insertIndex < 0)
            {
                insertIndex = 0;
            }
            if(insertIndex > Rows.Count)
            {
                insertIndex = Rows.Count;
            }

            // Erwartete Spaltenanzahl (MatchColumns + Ergebnis)
            int expectedColumns = MatchColumns.Count + 1;
            // The running count also offsets the insert position, so pasted lines keep their
            // clipboard order.
            int inserted = 0;

            // Trenner erkennen: Tab, Semikolon oder Komma
            char separator = DetectPasteSeparator(lines, expectedColumns);

            // Every line becomes exactly expectedColumns values: surplus parts are dropped and
            // missing ones become empty. For example, with two match columns, "a;b" gives a, b and
            // an empty result.
            foreach(string line in lines)
            {
                // A plain character split, so a separator inside a quoted field still splits it.
                string[] parts = line.Split(separator);
                NachschlagetabelleRow newRow = new NachschlagetabelleRow();

                for(int i = 0; i < expectedColumns; i++)
                {
                    // Feste Spalten behalten ihren festen Wert
                    if(i < MatchColumns.Count && MatchColumns[i].DataSource == ColumnDataSource.FixedValue)
                    {
                        // Parts are matched by position, so a fixed column discards the pasted
                        // part at its own index instead of shifting the later parts left.
                        newRow.Values.Add(MatchColumns[i].FixedValue ?? string.Empty);
                    }
                    else if(i < parts.Length)
                    {
                        newRow.Values.Add(parts[i]);
                    }
                    else
                    {
                        newRow.Values.Add(string.Empty);
                    }
                }

                Rows.Insert(insertIndex + inserted, newRow);
                inserted++;
            }

            // Equals the number of non-blank clipboard lines.
            return inserted;
        }

        /// <summary>
        /// Erkennt das wahrscheinliche Trennzeichen in Clipboard-Daten.
        /// </summary>
        private static char DetectPasteSeparator(string[] lines, int expectedColumns)
        {
            // Only the first line is inspected, and with no lines a tab is assumed.
            if(lines.Length == 0)
            {
                return '\t';
            }

            string firstLine = lines[0];

            // Tab zaehlen
            int tabCount = firstLine.Count(c => c == '\t');
            // Tab, semicolon and comma are tried in that order, and the first one that yields at
            // least expectedColumns fields on the first line wins. For example, with
            // expectedColumns 3, "a;b,c;d" has no tabs but two semicolons, giving three fields, so
            // ';' is chosen.
            if(tabCount > 0 && tabCount + 1 >= expectedColumns)
            {
                return '\t';
            }

            // Semikolon zaehlen
            int semiCount = firstLine.Count(c => c == ';');
            if(semiCount > 0 && semiCount + 1 >= expectedColumns)
            {
                return ';';
            }

            // Komma zaehlen
            int commaCount = firstLine.Count(c => c == ',');
            if(commaCount > 0 && commaCount + 1 >= expectedColumns)
            {
                return ',';
            }

            // Fallback: Tab verwenden
            return '\t';
        }

        /// <summary>
        /// The FileColumnIndex of every match column and of the result column is captured before
        /// FileColumnOptions is cleared and written back afterwards, so stored choices survive the
        /// refill even when the new file has fewer columns.
        /// </summary>
        public void ReadFileColumns()
        {
            // Zuordnungen sichern
            List<int> matchColSelections = MatchColumns.Select(c => c.FileColumnIndex).ToList();
            int resultColSelection = ResultColumn.FileColumnIndex;

            FileColumnOptions.Clear();

            // With no file, the options stay empty and the column selections are left untouched.
            if(string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath))
            {
                return;
            }

            try
            {
                string ext = Path.GetExtension(FilePath).ToLowerInvariant();
                // FileIsCSV is updated as a side effect, so the chosen reader follows the current
                // extension.
                FileIsCSV = ext != ".xlsx" && ext != ".xlsm";

                if(FileIsCSV)
                {
                    ReadCsvColumns();
                }
                else
                {
                    // A read error is swallowed below, keeping whatever options were added before
                    // it occurred.
                    ReadXlsxColumns();
                }
            }
            catch
            {
                // Lesefehler
            }

            // Zuordnungen wiederherstellen
            for(int i = 0; i < matchColSelections.Count && i < MatchColumns.Count; i++)
            {
                MatchColumns[i].FileColumnIndex = matchColSelections[i];
            }
            ResultColumn.FileColumnIndex = resultColSelection;
        }

        /// <summary>
        /// Replaces all rows with the file's data and returns the row count. A missing file, an
        /// empty result or a read failure leaves the existing rows in place, because Rows is
        /// cleared only after the data has been read.
        /// </summary>
        public int ImportFromFile()
        {
            if(string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath))
            {
                return 0;
            }

            try
            {
                string ext = Path.GetExtension(FilePath).ToLowerInvariant();
                List<string[]> allRows;

                // The format is chosen from the extension again here, independent of the current
                // FileIsCSV value.
                if(ext == ".xlsx" || ext == ".xlsm")
                {
                    allRows = ReadXlsxData();
                }
                else
                {
                    allRows = ReadCsvData();
                }

                if(allRows == null || allRows.Count == 0)
                {
                    return 0;
                }

                Rows.Clear();

                foreach(string[] fileRow in allRows)
                {
                    NachschlagetabelleRow row = new NachschlagetabelleRow();

                    // For each column, a FileColumn source with an in-range index takes that cell
                    // and FixedValue takes the definition's value. Variable columns and
                    // out-of-range indices get an empty value; for example, FileColumnIndex 4 on a
                    // three-cell row yields an empty value.
                    for(int c = 0; c < MatchColumns.Count; c++)
                    {
                        MatchColumnDefinition col = MatchColumns[c];
                        if(col.DataSource == ColumnDataSource.FileColumn && col.FileColumnIndex >= 0 && col.FileColumnIndex < fileRow.Length)
                        {
                            row.Values.Add(fileRow[col.FileColumnIndex]);
                        }
                        else if(col.DataSource == ColumnDataSource.FixedValue)
                        {
                            row.Values.Add(col.FixedValue ?? string.Empty);
                        }
                        else
                        {
                            row.Values.Add(string.Empty);
                        }
                    }

                    // Ergebniswert
                    if(ResultColumn.DataSource == ColumnDataSource.FileColumn && ResultColumn.FileColumnIndex >= 0 && ResultColumn.FileColumnIndex < fileRow.Length)
                    {
                        // The result goes last, which keeps each row at MatchColumns.Count + 1
                        // values.
                        row.Values.Add(fileRow[ResultColumn.FileColumnIndex]);
                    }
                    else
                    {
                        row.Values.Add(string.Empty);
                    }

                    Rows.Add(row);
                }

                // CSV import has already skipped blank lines, whereas XLSX import keeps empty
                // sheet rows, so the count can differ for the same data.
                int count = Rows.Count;
                ImportStatus = string.Format(UIStrings.NT_ImportErgebnis, count);
                return count;
            }
            catch(Exception ex)
            {
                ImportStatus = ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// If every test value is empty, the preview is cleared. Otherwise the first row in which
        /// every column with a non-empty test value matches wins, and columns with an empty test
        /// value are ignored for that row.
        /// </summary>
        public void UpdatePreview()
        {
            bool allTestValuesEmpty = true;
            for(int i = 0; i < MatchColumns.Count; i++)
            {
                if(!string.IsNullOrEmpty(GetEffectiveTestValue(i)))
                {
                    allTestValuesEmpty = false;
                    break;
                }
            }

            if(allTestValuesEmpty)
            {
                PreviewResult = string.Empty;
                PreviewResultState = PreviewResultState.None;
                return;
            }

            int resultColIndex = MatchColumns.Count;
            foreach(NachschlagetabelleRow row in Rows)
            {
                bool matches = true;
                for(int i = 0; i < MatchColumns.Count; i++)
                {
                    string testValue = GetEffectiveTestValue(i);
                    if(string.IsNullOrEmpty(testValue))
                    {
                        continue;
                    }

                    // Fixed columns are compared against the definition's value, not the cell
                    // text.
                    string cellValue = GetEffectiveCellValue(i, row);

                    // Prefixe entfernen fuer Betreff-Eigenschaften
                    if(RemovePrefixesFromSubject && MappingReplacer.IsSubjectProperty(EmailPropertyOptions[MatchColumns[i].SelectedEmailPropertyIndex].Value))
                    {
                        // Prefixes are stripped only from the test value, not from the cell, and
                        // only for properties that IsSubjectProperty accepts.
                        testValue = MappingReplacer.RemoveSubjectPrefixes(testValue, UnwantedSubjectPrefixes);
                    }

                    // Matching je nach EmailProperty-Typ:
                    // Adresse/Domain/Subject/Ordner: exakter Vergleich
                    // SubjectPart/BodyPart: Contains
                    // SubjectRegex/BodyRegex: Regex
                    EmailProperties emailProp = EmailPropertyOptions[MatchColumns[i].SelectedEmailPropertyIndex].Value;
                    // One failing column rejects the row and skips its remaining columns.
                    if(!MatchesPreview(testValue, cellValue, emailProp, IgnoreCaseOfFilterValues))
                    {
                        matches = false;
                        break;
                    }
                }

                if(matches)
                {
                    // A row without a result cell is treated as having an empty result.
                    string result = resultColIndex < row.Values.Count ? row.Values[resultColIndex] : string.Empty;

                    // A matching row with an empty result ends the search with the fallback even
                    // if a later row has a value. Without ReplaceEmptyValue and
                    // DeterminedValueMayBeEmpty, the search moves on. For example, rows x→"" and
                    // x→"B" with test "x" give "B"; if DeterminedValueMayBeEmpty is set, they give
                    // "".
                    if(string.IsNullOrEmpty(result) && ReplaceEmptyValue)
                    {
                        PreviewResult = string.Format(UIStrings.NT_VorschauErsatzwert, EmptyValueReplacement);
                        PreviewResultState = PreviewResultState.Fallback;
                        return;
                    }
                    if(!string.IsNullOrEmpty(result) || DeterminedValueMayBeEmpty)
                    {
                        PreviewResult = result;
                        PreviewResultState = PreviewResultState.Match;
                        return;
                    }
                }
            }

            // Kein Treffer gefunden
            if(ReplaceEmptyValue)
            {
                // No row qualified, so the same replacement text as above is shown when enabled.
                PreviewResult = string.Format(UIStrings.NT_VorschauErsatzwert, EmptyValueReplacement);
                PreviewResultState = PreviewResultState.Fallback;
            }
            else
            {
                PreviewResult = UIStrings.NT_VorschauKeinTreffer;
                PreviewResultState = PreviewResultState.NoMatch;
            }
        }

        /// <summary>
        /// Baut das ManagedList + CSVMapping-Paar aus dem aktuellen Zustand.
        /// </summary>
        public (ManagedList List, CSVMapping Mapping) BuildResult()
        {
            // Spalten aufbauen: MatchColumns + ResultColumn
            List<ManagedListColumn> columns = new();
            // Each match column is named by its property's display name, so two columns with the
            // same property share a name; the filter mappings below refer to them through
            // columns[c].Id instead.
            for(int c = 0; c < MatchColumns.Count; c++)
            {
                MatchColumnDefinition col = MatchColumns[c];
                // SelectedEmailPropertyIndex must be a valid index into EmailPropertyOptions, or
                // the indexer throws.
                EmailPropertyOption propOption = EmailPropertyOptions[col.SelectedEmailPropertyIndex];
                columns.Add(new()
                {
                    Name = propOption.DisplayName,
                    DataSource = (int)col.DataSource,
                    FixedValue = col.FixedValue ?? string.Empty,
                    FileColumnIndex = col.FileColumnIndex
                });
            }
            // Ergebnis-Spalte
            ManagedListColumn resultCol = new()
            {
                Name = UIStrings.NT_Ergebnis,
                DataSource = (int)ResultColumn.DataSource,
                FileColumnIndex = ResultColumn.FileColumnIndex
            };
            // Adding the result last puts it at index MatchColumns.Count, the same position it has
            // in each view row.
            columns.Add(resultCol);

            // Zeilen aufbauen
            // Mit Datei und ohne Variable-Spalten werden keine Zeilen gespeichert —
            // die Tabelle liest dann direkt aus der Datei.
            List<string[]> rows = new();
            // A file path is set and no column is Variable, so no rows are stored. For example, a
            // FileColumn filter plus a Fixed filter and a FileColumn result with a path stores
            // zero rows. Only the path string is checked, not whether the file exists.
            bool isVirtualList = !string.IsNullOrEmpty(FilePath)
                && MatchColumns.All(c => c.DataSource != ColumnDataSource.Variable)
                && ResultColumn.DataSource != ColumnDataSource.Variable;
            if(!isVirtualList)
            {
                foreach(NachschlagetabelleRow viewRow in Rows)
                {
                    // Fixed columns take the definition's value rather than the cell, and a null
                    // or missing cell becomes empty.
                    string[] values = new string[columns.Count];
                    for(int c = 0; c < MatchColumns.Count; c++)
                    {
                        values[c] = MatchColumns[c].DataSource == ColumnDataSource.FixedValue
                            ? (MatchColumns[c].FixedValue ?? string.Empty)
                            : (c < viewRow.Values.Count ? viewRow.Values[c] ?? string.Empty : string.Empty);
                    }
                    int resultIdx = MatchColumns.Count;
                    values[resultIdx] = resultIdx < viewRow.Values.Count
                        ? viewRow.Values[resultIdx] ?? string.Empty
                        : string.Empty;
                    rows.Add(values);
                }
            }

            // Encoding
            int codePage = 65001;
            // Falls back to code page 65001 when the encoding selection is out of range.
            if(SelectedEncodingIndex >= 0 && SelectedEncodingIndex < EncodingValues.Count)
            {
                codePage = EncodingValues[SelectedEncodingIndex].CodePage;
            }

            // Existing ids are reused so that saving an edited table replaces the same entries.
            ManagedList list = new()
            {
                Id = ExistingManagedListId != Guid.Empty ? ExistingManagedListId : Guid.NewGuid(),
                Name = Name,
                Columns = columns,
                Rows = rows,
                FilePath = FilePath ?? string.Empty,
                FileIsCSV = FileIsCSV,
                CsvSeparator = CsvSeparator ?? ";",
                CsvEncodingCodePage = codePage,
                FirstRowIsHeader = FirstRowIsHeader
            };

            // Filter-Mappings: eine pro MatchColumn
            List<CSVFilterMapping> filterMappings = new();
            // Exactly one filter mapping is made per match column, linked by position c.
            // LevelDirectionIndex 0 means FromTheTop, and any other value means FromTheBottom.
            for(int c = 0; c < MatchColumns.Count; c++)
            {
                EmailPropertyOption propOption = EmailPropertyOptions[MatchColumns[c].SelectedEmailPropertyIndex];
                MatchColumnDefinition colDef = MatchColumns[c];
                filterMappings.Add(new()
                {
                    ColumnId = columns[c].Id,
                    EmailProperty = propOption.Value,
                    ParentFolderNameLevel = colDef.FolderLevel,
                    LevelDirection = colDef.LevelDirectionIndex == 0
                        ? CSVFilterMapping.LevelDirections.FromTheTop
                        : CSVFilterMapping.LevelDirections.FromTheBottom
                });
            }

            // The mapping refers to the list through ManagedListId and to the result column
            // through its Id.
            CSVMapping mapping = new()
            {
                Id = ExistingCSVMappingId != Guid.Empty ? ExistingCSVMappingId : Guid.NewGuid(),
                Name = Name,
                ManagedListId = list.Id,
                ResultColumnId = resultCol.Id,
                FilterMappings = filterMappings,
                Options = new()
                {
                    IgnoreCaseOfFilterValues = IgnoreCaseOfFilterValues,
                    DeterminedValueMayBeEmpty = DeterminedValueMayBeEmpty,
                    ReplaceEmptyValue = ReplaceEmptyValue,
                    EmptyValueReplacement = EmptyValueReplacement,
                    RemovePrefixesFromSubject = RemovePrefixesFromSubject,
                    UnwantedSubjectPrefixes = UnwantedSubjectPrefixes,
                    ResultingStatusIfValueIsNotContained = StatusIsError
                        ? TaskProcessStatus.Error
                        : TaskProcessStatus.NoMatch
                }
            };

            return (list, mapping);
        }

        /// <summary>
        /// Laedt ein bestehendes ManagedList+CSVMapping-Paar in den View-Zustand.
        /// </summary>
        public void LoadFrom(ManagedList list, CSVMapping mapping)
        {
            // Keeping both ids lets a later BuildResult reuse them instead of creating new ones.
            ExistingManagedListId = list.Id;
            ExistingCSVMappingId = mapping.Id;

            Name = mapping.Name;
            IgnoreCaseOfFilterValues = mapping.Options.IgnoreCaseOfFilterValues;
            DeterminedValueMayBeEmpty = mapping.Options.DeterminedValueMayBeEmpty;
            ReplaceEmptyValue = mapping.Options.ReplaceEmptyValue;
            EmptyValueReplacement = mapping.Options.EmptyValueReplacement ?? string.Empty;
            RemovePrefixesFromSubject = mapping.Options.RemovePrefixesFromSubject;
            UnwantedSubjectPrefixes = mapping.Options.UnwantedSubjectPrefixes ?? "AW|RE|FW|FWD";
            StatusIsError = mapping.Options.ResultingStatusIfValueIsNotContained == TaskProcessStatus.Error;

            FilePath = list.FilePath ?? string.Empty;
            FileIsCSV = list.FileIsCSV;
            CsvSeparator = list.CsvSeparator ?? ";";
            FirstRowIsHeader = list.FirstRowIsHeader;

            // A stored code page missing from EncodingValues selects index 0, the first available
            // encoding.
            int encIdx = EncodingValues.FindIndex(e => e.CodePage == list.CsvEncodingCodePage);
            SelectedEncodingIndex = encIdx >= 0 ? encIdx : 0;

            // Spalten laden: MatchColumns aus FilterMappings, ResultColumn aus ResultColumnId
            MatchColumns.Clear();
            // TestValues is cleared along with the columns to stay aligned; LoadTestValues must
            // run after this method, because it fills only slots that already exist.
            TestValues.Clear();

            // A negative or out-of-range index is treated as "no result column" both here and when
            // rows are loaded.
            int resultColIdx = list.GetColumnIndex(mapping.ResultColumnId);

            foreach(CSVFilterMapping filter in mapping.FilterMappings)
            {
                // A stored property missing from the options falls back to index 0.
                int propIdx = EmailPropertyOptions.FindIndex(o => o.Value == filter.EmailProperty);
                if(propIdx < 0)
                {
                    propIdx = 0;
                }

                MatchColumnDefinition colDef = new()
                {
                    SelectedEmailPropertyIndex = propIdx,
                    FolderLevel = filter.ParentFolderNameLevel,
                    LevelDirectionIndex = filter.LevelDirection == CSVFilterMapping.LevelDirections.FromTheTop ? 0 : 1
                };

                // Datenquelle aus Spalten-Liste holen
                int colListIdx = list.GetColumnIndex(filter.ColumnId);
                // If the filter's column is not found, the definition keeps
                // MatchColumnDefinition's own defaults for source, fixed value and file index.
                if(colListIdx >= 0 && colListIdx < list.Columns.Count)
                {
                    ManagedListColumn listCol = list.Columns[colListIdx];
                    colDef.DataSource = (ColumnDataSource)listCol.DataSource;
                    colDef.FixedValue = listCol.FixedValue ?? string.Empty;
                    colDef.FileColumnIndex = listCol.FileColumnIndex;
                }

                // Match columns follow the order of FilterMappings, not the order of list.Columns.
                MatchColumns.Add(colDef);
                TestValues.Add(string.Empty);
            }

            // ResultColumn aus Spalten-Liste
            if(resultColIdx >= 0 && resultColIdx < list.Columns.Count)
            {
                ManagedListColumn resultCol = list.Columns[resultColIdx];
                ResultColumn.DataSource = (ColumnDataSource)resultCol.DataSource;
                ResultColumn.FileColumnIndex = resultCol.FileColumnIndex;
            }

            // A mapping without filters still yields one column, as the editor expects at least
            // one.
            if(MatchColumns.Count == 0)
            {
                AddColumnInternal(0);
            }

            // Zeilen laden: Werte der Filter-Spalten + Ergebnis
            Rows.Clear();
            foreach(string[] fileRow in list.Rows)
            {
                NachschlagetabelleRow viewRow = new();
                // Spaltenwerte aus Filter-Mappings holen
                for(int i = 0; i < mapping.FilterMappings.Count; i++)
                {
                    // Stored values are rearranged into view order by looking up each filter's
                    // ColumnId, and a missing column gives an empty value. A list stored without
                    // rows leaves Rows empty.
                    int colIdx = list.GetColumnIndex(mapping.FilterMappings[i].ColumnId);
                    string val = colIdx >= 0 && colIdx < fileRow.Length ? fileRow[colIdx] : string.Empty;
                    viewRow.Values.Add(val);
                }
                // Ergebnis
                string resultVal = resultColIdx >= 0 && resultColIdx < fileRow.Length ? fileRow[resultColIdx] : string.Empty;
                viewRow.Values.Add(resultVal);
                Rows.Add(viewRow);
            }

            // Raised once at the end, after columns and rows are both in place.
            ColumnsChanged?.Invoke();
        }

        /// <summary>
        /// Setzt den festen Wert einer Spalte in alle vorhandenen Zeilen.
        /// Wird aufgerufen wenn eine Spalte auf "Fester Wert" umgeschaltet wird.
        /// </summary>
        public void ApplyFixedValueToRows(int colIdx)
        {
            // Short rows are padded with empty values up to colIdx before the fixed value is
            // written. For example, colIdx 2 on a one-value row adds two empties and then sets
            // position 2.
            if(colIdx < 0 || colIdx >= MatchColumns.Count)
            {
                return;
            }

            string fixedVal = MatchColumns[colIdx].FixedValue ?? string.Empty;
            foreach(NachschlagetabelleRow row in Rows)
            {
                while(row.Values.Count <= colIdx)
                {
                    row.Values.Add(string.Empty);
                }
                row.Values[colIdx] = fixedVal;
            }
        }

        /// <summary>
        /// Laedt gespeicherte Testwerte fuer dieses Mapping aus den Settings.
        /// </summary>
        public void LoadTestValues()
        {
            // Nothing is loaded for a new mapping. Saved values are keyed by the mapping id's
            // string form; extra saved values are ignored, and slots without a saved value keep
            // their current text.
            if(ExistingCSVMappingId == Guid.Empty)
            {
                return;
            }
            string key = ExistingCSVMappingId.ToString();
            if(Settings.Instance.LookupTableTestValues.TryGetValue(key, out string[]? values))
            {
                for(int i = 0; i < values.Length && i < TestValues.Count; i++)
                {
                    TestValues[i] = values[i] ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// Speichert aktuelle Testwerte fuer dieses Mapping in den Settings.
        /// </summary>
        public void SaveTestValues(Guid mappingId)
        {
            // The id is passed in because a new mapping's id only exists after BuildResult;
            // Settings.Save persists the values immediately.
            if(mappingId == Guid.Empty)
            {
                return;
            }
            string key = mappingId.ToString();
            Settings.Instance.LookupTableTestValues[key] = TestValues.ToArray();
            Settings.Instance.Save();
        }

        public string GetEmailPropertyDisplayName(EmailProperties prop)
        {
            // Falls back to the enum name for a property with no option.
            EmailPropertyOption? opt = EmailPropertyOptions.FirstOrDefault(o => o.Value == prop);
            return opt?.DisplayName ?? prop.ToString();
        }

        /// <summary>
        /// Testwert der Spalte fuer Vorschau-Matching.
        /// </summary>
        private string GetEffectiveTestValue(int colIdx)
        {
            // Missing test values count as empty, which UpdatePreview treats as "do not filter on
            // this column".
            if(colIdx >= TestValues.Count)
            {
                return string.Empty;
            }
            return TestValues[colIdx];
        }

        /// <summary>
        /// Wert aus Zelle fuer Vorschau-Matching: bei festem Wert der fixe Wert, sonst der Zelleninhalt.
        /// </summary>
        private string GetEffectiveCellValue(int colIdx, NachschlagetabelleRow row)
        {
            // For a fixed column, the row's own cell is not consulted at all.
            if(colIdx < MatchColumns.Count && MatchColumns[colIdx].DataSource == ColumnDataSource.FixedValue)
            {
                return MatchColumns[colIdx].FixedValue ?? string.Empty;
            }
            if(colIdx >= row.Values.Count)
            {
                return string.Empty;
            }
            return row.Values[colIdx];
        }

        /// <summary>
        /// New columns are placed before each row's result. A row that already holds the result,
        /// with at least MatchColumns.Count values after the add, gets an empty value inserted at
        /// the new index, while a shorter row gets one appended. For example, [a, r] becomes [a,
        /// "", r], and [a] becomes [a, ""]. The preview is not recomputed here.
        /// </summary>
        private void AddColumnInternal(int emailPropertyIndex)
        {
            MatchColumnDefinition col = new()
            {
                SelectedEmailPropertyIndex = emailPropertyIndex
            };
            MatchColumns.Add(col);

            int newColIdx = MatchColumns.Count - 1;
            foreach(NachschlagetabelleRow row in Rows)
            {
                // Ergebniswert (letzte Spalte) muss ganz am Ende bleiben
                if(row.Values.Count >= MatchColumns.Count)
                {
                    row.Values.Insert(newColIdx, string.Empty);
                }
                else
                {
                    row.Values.Add(string.Empty);
                }
            }
            TestValues.Add(string.Empty);

            ColumnsChanged?.Invoke();
        }

        /// <summary>
        /// Erstellt eine neue leere Zeile. Feste Spalten erhalten ihren festen Wert.
        /// </summary>
        private NachschlagetabelleRow CreateEmptyRow()
        {
            // Gives the same layout as every other row, with fixed columns prefilled so they agree
            // with what the preview and BuildResult use.
            int totalCols = MatchColumns.Count + 1; // +1 fuer Ergebnis
            NachschlagetabelleRow row = new NachschlagetabelleRow();
            for(int i = 0; i < totalCols; i++)
            {
                if(i < MatchColumns.Count && MatchColumns[i].DataSource == ColumnDataSource.FixedValue)
                {
                    row.Values.Add(MatchColumns[i].FixedValue ?? string.Empty);
                }
                else
                {
                    row.Values.Add(string.Empty);
                }
            }

            return row;
        }

        /// <summary>
        /// Only the first line is read, so the number of columns offered comes from that line
        /// alone. Labels are one-based, and a header name is added only when FirstRowIsHeader is
        /// set and the field is not blank; for example, "Name;Domain" gives "1 (Name)" and "2
        /// (Domain)". An empty first line adds no options.
        /// </summary>
        private void ReadCsvColumns()
        {
            System.Text.Encoding enc = SelectedEncodingIndex >= 0 && SelectedEncodingIndex < EncodingValues.Count
                ? EncodingValues[SelectedEncodingIndex]
                : System.Text.Encoding.UTF8;

            string separator = string.IsNullOrEmpty(CsvSeparator) ? ";" : CsvSeparator;

            using StreamReader reader = new(FilePath, enc);
            string? firstLine = reader.ReadLine();
            if(string.IsNullOrEmpty(firstLine))
            {
                return;
            }

            string[] parts = MappingReplacer.ParseCsvLine(firstLine, separator);

            for(int i = 0; i < parts.Length; i++)
            {
                string colLetter = parts[i].Trim();
                FileColumnOptions.Add(FirstRowIsHeader && !string.IsNullOrEmpty(colLetter)
                    ? $"{i + 1} ({colLetter})"
                    : $"{i + 1}");
            }
        }

        private void ReadXlsxColumns()
        {
            // FlexCel numbers sheets, rows and columns from 1, so this opens the first sheet and
            // reads header names from row 1.
            FlexCel.XlsAdapter.XlsFile xls = new(FilePath, false);
            xls.ActiveSheet = 1;
            int maxCol = xls.ColCount;

            for(int c = 1; c <= maxCol; c++)
            {
                string name = FirstRowIsHeader
                    ? xls.GetCellValue(1, c)?.ToString()?.Trim() ?? string.Empty
                    : string.Empty;
                FileColumnOptions.Add(!string.IsNullOrEmpty(name) ? $"{c} ({name})" : $"{c}");
            }
        }

        /// <summary>
        /// Falls back to UTF-8 and a semicolon like ReadCsvColumns. With FirstRowIsHeader only the
        /// first physical line is skipped, even when blank, and later whitespace-only lines are
        /// skipped. Rows may differ in length, which the importer handles with bounds checks.
        /// </summary>
        private List<string[]> ReadCsvData()
        {
            System.Text.Encoding enc = SelectedEncodingIndex >= 0 && SelectedEncodingIndex < EncodingValues.Count
                ? EncodingValues[SelectedEncodingIndex]
                : System.Text.Encoding.UTF8;

            string separator = string.IsNullOrEmpty(CsvSeparator) ? ";" : CsvSeparator;

            List<string[]> rows = new();
            using StreamReader reader = new(FilePath, enc);
            bool isFirst = true;
            string? line;
            while((line = reader.ReadLine()) != null)
            {
                if(isFirst && FirstRowIsHeader)
                {
                    isFirst = false;
                    continue;
                }
                isFirst = false;
                if(string.IsNullOrWhiteSpace(line))
                {
                    continue;
                }
                rows.Add(MappingReplacer.ParseCsvLine(line, separator));
            }
            return rows;
        }

        /// <summary>
        /// Every row has ColCount entries, with null cells turned into empty values. Rows with no
        /// content are kept, unlike in CSV reading, and the import starts at row 2 when the first
        /// row is a header.
        /// </summary>
        private List<string[]> ReadXlsxData()
        {
            FlexCel.XlsAdapter.XlsFile xls = new(FilePath, false);
            xls.ActiveSheet = 1;
            int maxRow = xls.RowCount;
            int maxCol = xls.ColCount;
            int startRow = FirstRowIsHeader ? 2 : 1;

            List<string[]> rows = new();
            for(int r = startRow; r <= maxRow; r++)
            {
                string[] row = new string[maxCol];
                for(int c = 1; c <= maxCol; c++)
                {
                    row[c - 1] = xls.GetCellValue(r, c)?.ToString() ?? string.Empty;
                }
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>
        /// An empty cell never matches, so a row with a blank cell in any column that has a test
        /// value cannot be the preview hit. Comparisons are ordinal, with case ignored when the
        /// option is set.
        /// </summary>
        private static bool MatchesPreview(string testValue, string cellValue, EmailProperties emailProp, bool ignoreCase)
        {
            if(string.IsNullOrEmpty(cellValue))
            {
                return false;
            }

            StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;

            switch(emailProp)
            {
                case EmailProperties.SenderAddress:
                case EmailProperties.SenderDomain:
                case EmailProperties.RecipientAddress:
                case EmailProperties.RecipientDomain:
                case EmailProperties.Subject:
                case EmailProperties.ParentFolderNameOfLevel:
                    // Exakter Vergleich
                    return string.Equals(testValue, cellValue, comparison);

                // Matches when the cell holds the whole test value or just the part after its
                // first '@'. For example, a test value of the form local@domain matches a cell
                // containing only that domain.
                case EmailProperties.SenderAddressOrDomain:
                case EmailProperties.RecipientAddressOrDomain:
                    // Adresse oder Domain extrahieren (nach @)
                    string addressPart = testValue.Contains('@') ? testValue.Substring(testValue.IndexOf('@') + 1) : testValue;
                    return string.Equals(testValue, cellValue, comparison) || string.Equals(addressPart, cellValue, comparison);

                // The cell text must occur inside the test value, not the other way round. For
                // example, test "Invoice 42 due" with cell "42" matches.
                case EmailProperties.SubjectPart:
                case EmailProperties.BodyPart:
                    // Contains
                    return testValue.IndexOf(cellValue, comparison) >= 0;

                // The cell is the pattern and the test value is the input; an invalid pattern
                // counts as no match instead of throwing.
                case EmailProperties.SubjectRegex:
                case EmailProperties.BodyRegex:
                    // Regex
                    try
                    {
                        return System.Text.RegularExpressions.Regex.IsMatch(testValue, cellValue, ignoreCase ? System.Text.RegularExpressions.RegexOptions.IgnoreCase : System.Text.RegularExpressions.RegexOptions.None);
                    }
                    catch
                    {
                        return false;
                    }

                // Properties not handled above never match in the preview.
                default:
                    return false;
            }
        }
    }
}
