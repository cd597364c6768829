/*
 * Edits a TaskSettingsSaveToDatabase object bound as DataContext: choosing a saved database
 * connection, picking or creating a database and table, turning message fields on or off as
 * columns, and setting the attachment and inline-image filters. Whenever a new DataContext
 * arrives, the constructor fills every control from the settings while _suppressEvents is set, so
 * the change handlers that write back into the settings ignore those changes made by code.
 * Selecting a database or table, or creating a table, rebinds the same settings object by setting
 * DataContext to null and then back, which runs that fill again. Any text, selection, number or
 * checkbox change that bubbles up posts a refresh of the tab headers, which show counts of enabled
 * fields and active filters.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskSaveToDatabasePage : UserControl {
    /// <summary>
    /// True while code populates controls. Every handler that writes into the settings, and
    /// UpdateTabHeaders too, returns early while it is set, so loaded values are not written back
    /// or counted mid-fill.
    /// </summary>
    bool _suppressEvents;
    /// <summary>
    /// Connection list from the last load. RefreshConnectionCombo always replaces it;
    /// OnNewConnection loads it only while it is still null.
    /// </summary>
    DatabaseConnections? _connections;
    /// <summary>
    /// Accepts 2 to 50 ASCII letters, digits or underscores; for example "Mail_2" matches, while
    /// "a" and "my table" do not.
    /// </summary>
    static readonly Regex TableNamePattern = new(@"^[A-Za-z0-9_]{2,50}$", RegexOptions.Compiled);

    public PS_TaskSaveToDatabasePage() {
        InitializeComponent();

        // Handle TextChanged, SelectionChanged, and NumericUpDown value changes to update tab headers
        AddHandler(TextBox.TextChangedEvent, (_, _) => Avalonia.Threading.Dispatcher.UIThread.Post(UpdateTabHeaders), Avalonia.Interactivity.RoutingStrategies.Bubble);
        // All four handlers post UpdateTabHeaders through the dispatcher, so the recount runs
        // after the triggering event has been handled rather than inside it.
        AddHandler(SelectingItemsControl.SelectionChangedEvent, (_, _) => Avalonia.Threading.Dispatcher.UIThread.Post(UpdateTabHeaders), Avalonia.Interactivity.RoutingStrategies.Bubble);
        AddHandler(NumericUpDown.ValueChangedEvent, (_, _) => Avalonia.Threading.Dispatcher.UIThread.Post(UpdateTabHeaders), Avalonia.Interactivity.RoutingStrategies.Bubble);
        AddHandler(ToggleButton.IsCheckedChangedEvent, (_, _) => Avalonia.Threading.Dispatcher.UIThread.Post(UpdateTabHeaders), Avalonia.Interactivity.RoutingStrategies.Bubble);

        // Counts are also drawn once the control is loaded, covering a DataContext that was set
        // before loading.
        Loaded += (_, _) => UpdateTabHeaders();

        // Runs on every DataContext change, including the null-then-db rebinding done by the
        // select and create handlers; the null step fails the type check and does nothing.
        DataContextChanged += (s, e) => {
            if (DataContext is TaskSettingsSaveToDatabase db) {
                _suppressEvents = true;
                try {
                    RefreshConnectionCombo(db);
                    // Stored option 0 selects the first item and any other value the second;
                    // OnEntryExistsChanged maps back through the item Tag.
                    EntryExistsCombo.SelectedIndex = db.EntryExistsOption == 0 ? 0 : 1;
                    InlineFilterTab.IsVisible = db.ProcessInlineAttachments;
                    BuildFieldList(db);
                    UpdatePrimaryAttachmentOptionalVisibility(db);

                    // Init attachment filter combos
                    AttachmentFilterUiHelper.InitFileSizeFilter(db.AttachmentFilter.FilterFileSize, FileSizeOperatorCombo, FileSizeValue1, FileSizeUnit1, FileSizeBisLabel, FileSizeValue2, FileSizeUnit2);
                    AttachmentFilterUiHelper.InitEInvoiceFilter(db.AttachmentFilter.FilterEInvoiceType, EInvoiceOperatorCombo, EInvoiceTypeCombo);
                    AttachmentFilterUiHelper.InitFileSizeFilter(db.InlineAttachmentFilter.FilterFileSize, InlineFileSizeOperatorCombo, InlineFileSizeValue1, InlineFileSizeUnit1, InlineFileSizeBisLabel, InlineFileSizeValue2, InlineFileSizeUnit2);
                    AttachmentFilterUiHelper.InitNumberFilter(db.InlineAttachmentFilter.FilterImageWidth, InlineImageWidthOperatorCombo, InlineImageWidthValue1, InlineImageWidthValue2, InlineImageWidthBisLabel);
                    AttachmentFilterUiHelper.InitNumberFilter(db.InlineAttachmentFilter.FilterImageHeight, InlineImageHeightOperatorCombo, InlineImageHeightValue1, InlineImageHeightValue2, InlineImageHeightBisLabel);
                } finally {
                    // Clearing the flag in finally keeps one failing fill step from leaving every
                    // handler silenced.
                    _suppressEvents = false;
                }

                // Called only after the flag is cleared, because UpdateTabHeaders returns
                // immediately while suppression is on.
                UpdateTabHeaders();
            }
        };
    }

    void UpdateTabHeaders() {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsSaveToDatabase db) return;
        // Counts only enabled columns; a missing settings object or table yields 0.
        int fieldCount = db.SQLServerSettings?.MessageDataTable?.GetColumns().Count(c => c.Enabled) ?? 0;
        TabHeaderHelper.SetHeaderWithCount(FelderTab, UIStrings.DB_Felder, fieldCount);
        var attachFilter = db.AttachmentFilter;
        // The main filter passes null for image width and height, and the inline filter further
        // down passes null for the e-invoice type, so each count covers only the filters that tab
        // shows.
        int attachCount = attachFilter == null ? 0 : TabHeaderHelper.CountAttachmentFilters(
            attachFilter.FilterAttachmentName, attachFilter.FilterAttachmentNameExclude,
            attachFilter.FilterFileExtension, attachFilter.FilterFileExtensionExclude,
            attachFilter.FilterFileSize, null, null, attachFilter.FilterEInvoiceType);
        TabHeaderHelper.SetHeaderWithCount(AnlagenfilterTab, UIStrings.SA_Anlagenfilter, attachCount);
        var inlineFilter = db.InlineAttachmentFilter;
        int inlineCount = inlineFilter == null ? 0 : TabHeaderHelper.CountAttachmentFilters(
            inlineFilter.FilterAttachmentName, inlineFilter.FilterAttachmentNameExclude,
            inlineFilter.FilterFileExtension, inlineFilter.FilterFileExtensionExclude,
            inlineFilter.FilterFileSize, inlineFilter.FilterImageWidth, inlineFilter.FilterImageHeight, null);
        TabHeaderHelper.SetHeaderWithCount(InlineFilterTab, UIStrings.TP_EingebetteteBilder, inlineCount);
    }

    void RefreshConnectionCombo(TaskSettingsSaveToDatabase db) {
        // Always reload connections to get latest from disk
        _connections = DatabaseConnections.Load();

        ConnectionCombo.Items.Clear();
        // Index 0 is always the "no connection" entry, tagged Guid.Empty.
        ConnectionCombo.Items.Add(new ComboBoxItem { Content = UIStrings.DB_KeineVerbindung, Tag = Guid.Empty });

        foreach (var conn in _connections.Connections) {
            // The shown name falls back from DisplayName to the server's display name and finally
            // to the connection Id.
            var displayName = !string.IsNullOrWhiteSpace(conn.DisplayName)
                ? conn.DisplayName
                : conn.ServerInfo?.GetFullNameForDisplay() ?? conn.Id.ToString();
            ConnectionCombo.Items.Add(new ComboBoxItem { Content = displayName, Tag = conn.Id });
        }

        // Select the matching connection
        {
            var selectedConnectionId = db.SQLServerSettings.DatabaseConnectionId;
            int selectedIndex = 0;
            // Guid.Empty counts as already found at index 0, so "no connection" never triggers the
            // placeholder.
            bool found = selectedConnectionId == Guid.Empty;
            // Starts at 1 to skip the Guid.Empty entry.
            for (int i = 1; i < ConnectionCombo.Items.Count; i++) {
                if (ConnectionCombo.Items[i] is ComboBoxItem item && item.Tag is Guid g && g == selectedConnectionId) {
                    selectedIndex = i;
                    found = true;
                    break;
                }
            }

            // If the connection was deleted, add a placeholder
            if (!found) {
                // The stored id refers to no loaded connection; for example with three
                // connections, items 0 to 3 exist and the placeholder becomes item 4 and is
                // selected. Its Tag keeps the stored id, so reselecting it writes the same id back
                // instead of clearing the setting.
                ConnectionCombo.Items.Add(new ComboBoxItem {
                    Content = UIStrings.DB_VerbindungNichtMehrVerfuegbar,
                    Tag = selectedConnectionId
                });
                selectedIndex = ConnectionCombo.Items.Count - 1;
            }

            // Callers set _suppressEvents first, so this selection does not reach
            // OnConnectionChanged and write back.
            ConnectionCombo.SelectedIndex = selectedIndex;
        }
    }

    /// <summary>
    /// No selection or a non-Guid Tag gives Guid.Empty, which means no connection.
    /// </summary>
    Guid GetSelectedConnectionId()
        => (ConnectionCombo.SelectedItem as ComboBoxItem)?.Tag is Guid g ? g : Guid.Empty;

    void OnConnectionChanged(object? sender, SelectionChangedEventArgs e) {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase db) return;
        db.SQLServerSettings.DatabaseConnectionId = GetSelectedConnectionId();
    }

    async void OnNewConnection(object? sender, RoutedEventArgs e) {
        if (DataContext is not TaskSettingsSaveToDatabase db) return;

        var newConnection = new DatabaseConnection { Id = Guid.NewGuid() };
        // The Id is generated before the dialog, so it is already fixed when the connection is
        // saved and selected.
        var win = new DatabaseConnectionEditWindow(newConnection, isNew: true);
        var parentWindow = TopLevel.GetTopLevel(this) as Window;
        var result = await win.ShowDialog<bool?>(parentWindow!);

        // Only an explicit true result keeps the connection; false or a closed dialog (null)
        // discards it.
        if (result == true) {
            // Load connections if not yet loaded
            _connections ??= DatabaseConnections.Load();

            // Saved to disk before the refresh, because RefreshConnectionCombo reloads from disk
            // and must find the new entry to select it.
            _connections.Add(newConnection);
            _connections.Save();

            // Select the new connection
            db.SQLServerSettings.DatabaseConnectionId = newConnection.Id;
            // Suppression keeps the SelectedIndex change inside the refresh from writing the id
            // back again.
            _suppressEvents = true;
            RefreshConnectionCombo(db);
            _suppressEvents = false;
        }
    }

    void OnEntryExistsChanged(object? sender, SelectionChangedEventArgs e) {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase db) return;
        if (EntryExistsCombo.SelectedItem is ComboBoxItem item) {
            // Tag 0 maps to Overwrite, any other number to Cancel; a Tag that does not parse
            // leaves the setting unchanged.
            if (int.TryParse(item.Tag?.ToString(), out int val)) {
                db.EntryExistsOption = val == 0 ? TaskSettingsSaveToDatabase.EntryExistsOptions.Overwrite : TaskSettingsSaveToDatabase.EntryExistsOptions.Cancel;
            }
        }
    }

    void OnInlineCheckChanged(object? sender, RoutedEventArgs e) {
        // Only toggles the tab; it is not gated by _suppressEvents, so it also reacts while the
        // page is being filled.
        if (InlineCheckBox != null && InlineFilterTab != null)
            InlineFilterTab.IsVisible = InlineCheckBox.IsChecked == true;
    }

    async void OnSelectDatabase(object? sender, RoutedEventArgs e) {
        if (DataContext is not TaskSettingsSaveToDatabase db) return;

        // Step 1: Load databases
        var (databases, error) = await SQLServerInfo.GetDatabasesAsync(db.SQLServerSettings);
        // An empty list ends the handler without opening the selection window.
        if (databases.Count == 0) return;

        // Step 2: Show selection window
        var win = new SelectItemWindow(UIStrings.DB_DatenbankWaehlen, databases);
        var parentWindow = TopLevel.GetTopLevel(this) as Window;
        // The window returns null when closed without a choice.
        var selected = await win.ShowDialog<string?>(parentWindow!);

        if (selected != null) {
            db.SQLServerSettings.DatabaseName = selected;
            // Force refresh DataContext
            DataContext = null;
            DataContext = db;

        }
    }

    async void OnSelectTable(object? sender, RoutedEventArgs e) {
        if (DataContext is not TaskSettingsSaveToDatabase db) return;

        var (tables, error) = await SQLServerInfo.GetTablesAsync(db.SQLServerSettings);
        // An empty list ends the handler without opening the selection window.
        if (tables.Count == 0) return;

        var win = new SelectItemWindow(UIStrings.DB_TabelleWaehlen, tables);
        var parentWindow = TopLevel.GetTopLevel(this) as Window;
        var selected = await win.ShowDialog<string?>(parentWindow!);

        if (selected != null) {
            db.SQLServerSettings.TableName = selected;
            // Same null-then-db rebinding as for the database, refreshing the page for the chosen
            // table.
            DataContext = null;
            DataContext = db;

        }
    }

    /// <summary>
    /// Blocks a second OnCreateTable while one is still awaiting the existence check, the
    /// confirmation or the creation.
    /// </summary>
    bool _isCreatingTable;

    async void OnCreateTable(object? sender, RoutedEventArgs e) {
        if (DataContext is not TaskSettingsSaveToDatabase db) return;
        if (_isCreatingTable) return;

        // A table can only be created once a connection and a database name are set; otherwise a
        // warning is shown and nothing changes.
        if (db.SQLServerSettings.DatabaseConnectionId == Guid.Empty || string.IsNullOrWhiteSpace(db.SQLServerSettings.DatabaseName)) {
            UINotificationItems.Instance.AddWarning(UIStrings.DB_VerbindungUndDatenbankNoetig, string.Empty, "TaskSaveToDatabasePage");
            return;
        }

        var parentWindow = TopLevel.GetTopLevel(this) as Window;
        // Prefilled with the current table name; an empty or whitespace answer cancels.
        var inputWin = new TextInputWindow(UIStrings.DB_NeueTabelleTitel, UIStrings.DB_NeueTabelleNamePrompt, db.SQLServerSettings.TableName);
        var tableName = await inputWin.ShowDialog<string?>(parentWindow!);
        if (string.IsNullOrWhiteSpace(tableName)) return;

        string trimmedName = tableName.Trim();

        // Validate table name to prevent SQL injection
        if (!TableNamePattern.IsMatch(trimmedName)) {
            UINotificationItems.Instance.AddWarning(UIStrings.DB_TabellennameUngueltig, string.Empty, "TaskSaveToDatabasePage");
            return;
        }

        // Save previous name for rollback on failure
        string previousName = db.SQLServerSettings.TableName;
        // TryCreateNewTable receives only the settings object, so the new name must be stored
        // there first; previousName restores it when the user declines or creation fails.
        db.SQLServerSettings.TableName = trimmedName;

        _isCreatingTable = true;
        try {
            // Check if table already exists (async)
            var (exists, _) = await SQLServerInfo.TableExistsAsync(db.SQLServerSettings, trimmedName);
            if (exists) {
                bool useExisting = false;
                // Without a registered DialogService, useExisting stays false and an existing
                // table reverts the name.
                if (ServiceLocator.TryGet<DialogService>(out var dialogService)) {
                    var parentWin = TopLevel.GetTopLevel(this) as Window;
                    useExisting = await dialogService.ShowConfirmAsync(
                        UIStrings.DB_TabelleExistiertBereitsTitel,
                        string.Format(UIStrings.DB_TabelleExistiertBereitsFrage, trimmedName, db.SQLServerSettings.DatabaseName),
                        UIStrings.DB_Verwenden, UIStrings.Abbrechen, parentWin);
                }

                if (useExisting) {
                    // Use existing table - refresh DataContext for bindings
                    DataContext = null;
                    DataContext = db;
                } else {
                    // Revert to previous name
                    db.SQLServerSettings.TableName = previousName;
                }
                // Returning here still runs the finally block, which clears _isCreatingTable.
                return;
            }

            // Create table on background thread
            var (success, error) = await Task.Run(() => {
                bool ok = SQLServerTableManager.TryCreateNewTable(db.SQLServerSettings, out string? err);
                return (ok, err);
            });
            if (success) {
                UINotificationItems.Instance.AddInfo(string.Format(UIStrings.DB_TabelleAngelegt, trimmedName), string.Empty, "TaskSaveToDatabasePage");
                // Refresh DataContext so MessageFieldsEditor rebuilds with the new table's columns
                DataContext = null;
                DataContext = db;
            } else {
                // On failure the error text is shown as a notification before the name is rolled
                // back.
                UINotificationItems.Instance.AddError(error!, string.Empty, "TaskSaveToDatabasePage");
                // Revert to previous name on failure
                db.SQLServerSettings.TableName = previousName;
            }
        } finally {
            _isCreatingTable = false;
        }
    }

    // ========== Feldliste ==========

    void BuildFieldList(TaskSettingsSaveToDatabase db) {
        // Called on every rebind, so old checkboxes are removed before new ones are added.
        FieldListPanel.Children.Clear();
        var table = db.SQLServerSettings.MessageDataTable;
        
        // Dictionary mit Identifier -> Name Mapping für frische Übersetzungen
        var messageTable = new MessageDataTable();
        // A fresh MessageDataTable supplies the current names keyed by Identifier; a stored column
        // whose identifier is not in it keeps its saved Name.
        var identifierToName = messageTable.GetColumns().ToDictionary(c => c.Identifier, c => c.Name);

        // MessageId is mandatory — always enabled, cannot be disabled
        static bool isMessageIdIdentifier(string id)
            => id == "46ccd604-4c60-4308-b529-2e2485f08a9a";

        foreach (var column in table.GetColumns()) {
            // Übersetzen: Identifier -> aktuelle Name (zur Laufzeit)
            string displayName = identifierToName.TryGetValue(column.Identifier, out var translated)
                ? translated
                : column.Name;

            // The MessageId field cannot be switched off by the user
            {
                var isMessageId = isMessageIdIdentifier(column.Identifier);
                // The column matching the fixed identifier is forced on at every build, even if
                // stored as off, and its checkbox is disabled.
                if (isMessageId) column.Enabled = true;

                var cb = new CheckBox {
                    Content = displayName,
                    IsChecked = column.Enabled,
                    Tag = column,
                    Margin = new Avalonia.Thickness(0, 1),
                    IsEnabled = !isMessageId
                };
                // The Tag holds the column itself, so toggling writes Enabled straight into the
                // settings; the tab count updates through the bubbling IsCheckedChanged handler.
                cb.IsCheckedChanged += (s, e) => {
                    if (cb.Tag is DBColumn col) col.Enabled = cb.IsChecked == true;
                    // Update PrimaryAttachmentOptional visibility when fields change
                    UpdatePrimaryAttachmentOptionalVisibility(db);
                };
                FieldListPanel.Children.Add(cb);
            }
        }
    }

    void UpdatePrimaryAttachmentOptionalVisibility(TaskSettingsSaveToDatabase db) {
        var mdt = db?.SQLServerSettings?.MessageDataTable;
        if (mdt == null || PrimaryAttachmentOptionalPanel == null) return;
        // Visible when any of the three attachment columns is enabled; for example, only
        // AttachmentsAsZIPFile enabled still shows the panel.
        PrimaryAttachmentOptionalPanel.IsVisible = mdt.PrimaryAttachment.Enabled
            || mdt.NameOfPrimaryAttachment.Enabled
            || mdt.AttachmentsAsZIPFile.Enabled;
    }

    // ========== Attachment Filter Handlers ==========

    void OnFileSizeOperatorChanged(object? sender, SelectionChangedEventArgs e) {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase db) return;
        // The helper writes the chosen operator into the filter and adjusts the value, unit and
        // second-range controls to match.
        AttachmentFilterUiHelper.UpdateFileSizeOperator(db.AttachmentFilter.FilterFileSize,
            FileSizeOperatorCombo, FileSizeValue1, FileSizeUnit1, FileSizeBisLabel, FileSizeValue2, FileSizeUnit2);
    }
    void OnFileSizeValue1Changed(object? sender, NumericUpDownValueChangedEventArgs e) {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase db) return;
        // A cleared NumericUpDown (null) is stored as 0.
        db.AttachmentFilter.FilterFileSize.Value1 = (double)(FileSizeValue1.Value ?? 0);
    }
    void OnFileSizeValue2Changed(object? sender, NumericUpDownValueChangedEventArgs e) {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase db) return;
        db.AttachmentFilter.FilterFileSize.Value2 = (double)(FileSizeValue2.Value ?? 0);
    }
    void OnFileSizeUnit1Changed(object? sender, SelectionChangedEventArgs e) {
        if (_suppressEvents || DataContext is not TaskSettingsSaveToDatabase db) return;
        // The unit is read from the combo's current selection.
        db.AttachmentFilter.FilterFileSize.Unit1 = AttachmentFilterUiHelper.ParseFileSizeUnit(FileSizeUnit1);
    }
}
