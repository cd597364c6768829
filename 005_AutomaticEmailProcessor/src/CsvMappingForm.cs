/*
 * Edits a CSVMapping in a dialog. LoadMapping copies a mapping and the managed-list options into
 * the controls, and ApplyFormToMapping copies the control state back into any CSVMapping. The
 * ignoreEvents flag starts true, so handlers raised while the controls are built or loaded do
 * nothing until LoadMapping clears it; LoadManagedLists sets it again while it rebinds. A change
 * of list reloads the result-column choices, updates every filter editor and rebuilds the preview
 * grid, from the list's stored rows or from its Excel file. LoadMapping must run before list
 * events or OK, since managedLists is dereferenced with the null-forgiving operator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CysaVik;
using AEPShared.TaskData;

#nullable enable

// ReSharper disable InconsistentNaming

public sealed class CsvMappingForm : Form
{
    /// <summary>
    /// Invoked with this form as sender when the manage-lists link is clicked; while null, the
    /// click does nothing.
    /// </summary>
    private EventHandler? acceptedHandler;

    /// <summary>
    /// Set by LoadMapping or LoadManagedLists and read by every list lookup below.
    /// </summary>
    private OptionsManagedLists? managedLists;
    private IContainer components = null!;
    private TableLayoutPanel mainPanel = null!; // All panel.
    private FlowLayoutPanel buttonPanel = null!; // Panel with the buttons.
    private Button cancelButton = null!;
    private Button okButton = null!;
    private TableLayoutPanel generalPanel = null!;
    private TextBox nameTextBox = null!; // Name.
    private Label nameLabel = null!; // Name label.
    private GroupBox generalGroupBox = null!;
    private DpiScaledToolStrip previewToolStrip = null!;
    private OpenFileDialog openFileDialog = null!;
    private TabControl mainTabControl = null!;
    private TabPage mappingTabPage = null!; // Mapping tab.
    private TabPage optionsTabPage = null!; // Options tab.
    private TableLayoutPanel optionsPanel = null!; // Options tab panel.
    private CheckBox removePrefixesCheckBox = null!; // Remove prefixes.
    private TextBox prefixesTextBox = null!; // Prefixes.
    private CheckBox mayBeEmptyCheckBox = null!; // May be empty.
    private RadioButton failedRadioButton = null!;
    private Label statusLabel = null!;
    private RadioButton invalidRadioButton = null!;
    private TabControl listTabControl = null!; // Mapping/Managed List tabcontrol.
    private TabPage managedListTabPage = null!; // Managed list tab.
    private TabPage filtersTabPage = null!; // Filters tab.
    private TableLayoutPanel managedListPanel = null!; // Managed list tab panel.
    private Label filterCountLabel = null!;
    private Label resultColumnLabel = null!;
    private NumericUpDown filterCountUpDown = null!;
    private FlowLayoutPanel filtersPanel = null!; // Filters panel.
    private CsvFilterMappingEditor placeholderFilterEditor = null!;
    private ComboBox listComboBox = null!;
    private Label listLabel = null!; // List label.
    private ComboBox resultColumnComboBox = null!;
    private LinkLabel manageListsLinkLabel = null!;
    private DataGridView previewGridView = null!;
    private DataGridViewTextBoxColumn previewColumn1 = null!;
    private DataGridViewTextBoxColumn previewColumn2 = null!;
    private DataGridViewTextBoxColumn previewColumn3 = null!;
    private ToolStripLabel previewLabel = null!;
    private FlowLayoutPanel emptyValuePanel = null!;
    private CheckBox replaceEmptyCheckBox = null!;
    private TextBox emptyReplacementTextBox = null!;
    private CheckBox ignoreCaseCheckBox = null!;
    /// <summary>
    /// True until LoadMapping finishes, so that assignments made during construction and loading do
    /// not trigger preview rebuilds or filter-editor changes.
    /// </summary>
    private bool ignoreEvents = true; // Ignore events.

    public CsvMappingForm()
    {
        InitializeComponent();
    }

    public EventHandler? GetAcceptedHandler()
    {
        return acceptedHandler;
    }

    public void SetAcceptedHandler(EventHandler handler)
    {
        acceptedHandler = handler;
    }

    /// <summary>
    /// An unselected combo writes Guid.Empty. Filter mappings follow the editors' panel order, and
    /// the cast requires every control in filtersPanel to be a CsvFilterMappingEditor. The status
    /// is Invalid only when that radio is checked; otherwise, including when neither radio is
    /// checked, it is Failed.
    /// </summary>
    public void ApplyFormToMapping(CSVMapping mapping)
    {
        mapping.Name = nameTextBox.Text.Trim();
        mapping.List.ManagedListId = listComboBox.SelectedValue is Guid guidList ? guidList : Guid.Empty;
        mapping.ResultColumnId = resultColumnComboBox.SelectedValue is Guid guidColumn ? guidColumn : Guid.Empty;
        mapping.FilterMappings = filtersPanel.Controls
                                             .Cast<CsvFilterMappingEditor>()
                                             .Select(editor => editor.BuildMapping())
                                             .ToList();
        mapping.Options.RemovePrefixesFromSubject = removePrefixesCheckBox.Checked;
        mapping.Options.UnwantedSubjectPrefixes = prefixesTextBox.Text;
        mapping.Options.DeterminedValueMayBeEmpty = mayBeEmptyCheckBox.Checked;
        mapping.Options.ReplaceEmptyValue = replaceEmptyCheckBox.Checked;
        mapping.Options.EmptyValueReplacement = emptyReplacementTextBox.Text;
        mapping.Options.ResultingStatusIfValueIsNotContained = invalidRadioButton.Checked ? TaskProcessStatus.Invalid : TaskProcessStatus.Failed;
        mapping.Options.IgnoreCaseOfFilterValues = ignoreCaseCheckBox.Checked;
    }

    /// <summary>
    /// Falls back to the first managed list when the stored id is not found, for example Guid.Empty
    /// on a new mapping; with no lists at all, list stays null and the column combo stays unbound.
    /// </summary>
    public void LoadMapping(CSVMapping mapping, OptionsManagedLists managedListOptions)
    {
        managedLists = managedListOptions;
        ManagedList? list = managedLists.Items.FirstOrDefault(item => item.Id == mapping.List.ManagedListId) ??
                            managedLists.Items.FirstOrDefault();
        // Binding happens while ignoreEvents is true, so the selection handler does nothing; this
        // is why LoadColumns is called explicitly below.
        BindLists();
        if (list != null)
        {
            listComboBox.SelectedValue = list.Id;
            LoadColumns();
            // The stored result column is restored only if it belongs to the chosen list;
            // otherwise the selection left by the binding stays.
            if (list.Columns.Any(column => column.Id == mapping.ResultColumnId))
            {
                resultColumnComboBox.SelectedValue = mapping.ResultColumnId;
            }
        }

        nameTextBox.Text = mapping.Name.Trim();
        filtersPanel.Controls.Clear();
        // An empty filter list still yields one blank editor, matching filterCountUpDown's Minimum
        // of 1.
        List<CSVFilterMapping> filters = !mapping.FilterMappings.Any() ? new List<CSVFilterMapping> { new() } : mapping.FilterMappings;
        foreach (CSVFilterMapping filter in filters)
        {
            var control = new CsvFilterMappingEditor();
            control.LoadMapping(list, filter);
            // Editors are titled by position, starting at 1.
            control.UpdateGroupTitle(filtersPanel.Controls.Count + 1);
            filtersPanel.Controls.Add(control);
        }

        // Set while events are still ignored, so FilterCountUpDown_ValueChanged does not add or
        // remove editors a second time.
        filterCountUpDown.Value = filters.Count;
        removePrefixesCheckBox.Checked = mapping.Options.RemovePrefixesFromSubject;
        prefixesTextBox.Text = mapping.Options.UnwantedSubjectPrefixes;
        mayBeEmptyCheckBox.Checked = mapping.Options.DeterminedValueMayBeEmpty;
        replaceEmptyCheckBox.Checked = mapping.Options.ReplaceEmptyValue;
        emptyReplacementTextBox.Text = mapping.Options.EmptyValueReplacement;
        // If the stored status is neither Invalid nor Failed, both radios end up unchecked and
        // ApplyFormToMapping later writes Failed.
        invalidRadioButton.Checked = mapping.Options.ResultingStatusIfValueIsNotContained == TaskProcessStatus.Invalid;
        failedRadioButton.Checked = mapping.Options.ResultingStatusIfValueIsNotContained == TaskProcessStatus.Failed;
        ignoreCaseCheckBox.Checked = mapping.Options.IgnoreCaseOfFilterValues;
        // The flag is cleared only after every control holds its value, so enabled state and
        // preview are computed once, from complete data.
        ignoreEvents = false;
        UpdateEnabledState();
        RefreshPreview();
    }

    /// <summary>
    /// Rebinds the list combo after the lists were edited and keeps the previous selection when its
    /// id still exists. It relies on DisplayMember and ValueMember set earlier by BindLists.
    /// </summary>
    public void LoadManagedLists(OptionsManagedLists managedListOptions)
    {
        ignoreEvents = true;
        managedLists = managedListOptions;
        // Read before DataSource is replaced, because rebinding changes the selection.
        var selectedListId = listComboBox.SelectedValue is Guid guid ? guid : Guid.Empty;
        listComboBox.DataSource = managedLists.Items.Select(list => new IdLabelPair<Guid, string>(list.Id, list.Name)).ToList();
        if (managedLists.Items.Any(list => list.Id == selectedListId))
        {
            listComboBox.SelectedValue = selectedListId;
        }

        ignoreEvents = false;
        OnListSelectionChanged();
    }

    /// <summary>
    /// Clearing first means an unselected or unknown list leaves the column combo empty, not
    /// showing columns of the previous list.
    /// </summary>
    private void LoadColumns()
    {
        resultColumnComboBox.DataSource = null;
        var selectedId = listComboBox.SelectedValue is Guid guid ? guid : Guid.Empty;
        if (selectedId == Guid.Empty)
        {
            return;
        }

        ManagedList? list = managedLists!.Items.FirstOrDefault(item => item.Id == selectedId);
        if (list == null)
        {
            return;
        }

        // Members are set before DataSource so that the new binding uses them.
        resultColumnComboBox.DisplayMember = StringResourceDecoder.GetString(-1819877829);
        resultColumnComboBox.ValueMember = StringResourceDecoder.GetString(-1819883158);
        resultColumnComboBox.DataSource = list.Columns.Select(column => new IdLabelPair<Guid, string>(column.Id, column.Name)).ToList();
    }

    private void BindLists()
    {
        listComboBox.DisplayMember = StringResourceDecoder.GetString(-1819877829);
        listComboBox.ValueMember = StringResourceDecoder.GetString(-1819883158);
        listComboBox.DataSource = managedLists!.Items.Select(list => new IdLabelPair<Guid, string>(list.Id, list.Name)).ToList();
    }

    /// <summary>
    /// Rebuilds the grid from scratch. It shows one column per managed column; with no list
    /// selected it stays empty.
    /// </summary>
    private void RefreshPreview()
    {
        var filterMapping = new CSVMapping();
        ApplyFormToMapping(filterMapping);
        previewGridView.Rows.Clear();
        previewGridView.Columns.Clear();
        if (listComboBox.SelectedValue is Guid listId)
        {
            ManagedList? list = managedLists!.Items.FirstOrDefault(item => item.Id == listId);
            if (list != null)
            {
                foreach (ManagedColumn column in list.Columns)
                {
                    AddPreviewColumn(column);
                }

                // For Excel-managed lists, the rows just filled from the stored columns are
                // replaced by the file's contents.
                if (list.ManageWithExcel)
                {
                    LoadExcelValues(list);
                }
            }
        }

        previewGridView.AutoResizeRows();
        previewGridView.Invalidate();
    }

    /// <summary>
    /// Appends the column at the current column count and grows the grid so it always has one row
    /// more than the column's values. Example: values a, b, c fill rows 0–2 of a grid with at least
    /// 4 rows; shorter columns leave later cells empty.
    /// </summary>
    private void AddPreviewColumn(ManagedColumn column)
    {
        int index = previewGridView.ColumnCount;
        DataGridViewColumn dataGridViewColumn = CreateColumn(column, index);
        previewGridView.Columns.Add(dataGridViewColumn);
        while (previewGridView.RowCount < column.Rows.Count + 1)
        {
            previewGridView.Rows.Add();
        }

        for (var i = 0; i < column.Rows.Count; i++)
        {
            previewGridView.Rows[i].Cells[index].Value = column.Rows[i];
        }
    }

    /// <summary>
    /// columnRows holds one list per column, indexed as columnRows[c][r]. The row count comes from
    /// the first column, so every column used must have at least that many entries.
    /// </summary>
    private void LoadExcelValues(ManagedList list)
    {
        previewGridView.Rows.Clear();
        if (!ExcelFileReader.TryGetValuesFromFile(list.PathToExcelFile, out var columnRows, out string message))
        {
            // On failure the message is shown and the grid keeps its headers but has no rows,
            // since they were already cleared.
            MessageBox.Show(ResourceText.ExcelFileCouldNotBeRead() + StringResourceDecoder.GetString(-1819876971) + message);
            return;
        }

        // Example: a file with 5 columns and a list with 3 fills 3 grid columns; a file with 2
        // leaves the third grid column empty.
        var columnCount = Math.Min(columnRows.Count, previewGridView.ColumnCount);
        if (columnCount == 0)
        {
            return;
        }

        List<string> firstColumn = columnRows[0];

        while (previewGridView.RowCount < firstColumn.Count + 1)
        {
            previewGridView.Rows.Add();
        }

        for (var r = 0; r < firstColumn.Count; r++)
        {
            for (var c = 0; c < columnCount; c++)
            {
                previewGridView.Rows[r].Cells[c].Value = columnRows[c][r];
            }
        }
    }

    /// <summary>
    /// Not sortable, so grid rows keep the list's order.
    /// </summary>
    private DataGridViewColumn CreateColumn(ManagedColumn column, int displayIndex)
    {
        return new DataGridViewTextBoxColumn
        {
            AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
            HeaderText = column.Name,
            SortMode = DataGridViewColumnSortMode.NotSortable,
            Width = 90,
            DisplayIndex = displayIndex,
        };
    }

    /// <summary>
    /// DialogResult is set only when validation passes, so an invalid mapping keeps the dialog
    /// open.
    /// </summary>
    private void OkButton_Click(object? sender, EventArgs e)
    {
        if (ValidateMapping())
        {
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Checks run on a scratch mapping built from the form: empty name, then list resolution, then
    /// forbidden characters. Only the first failure is reported.
    /// </summary>
    private bool ValidateMapping()
    {
        var filterMapping = new CSVMapping();
        ApplyFormToMapping(filterMapping);
        if (string.IsNullOrWhiteSpace(filterMapping.Name))
        {
            MessageBox.Show(ResourceText.NameMustNotBeEmpty());
            return false;
        }

        // The reader's own message is shown unchanged when the list, column or filters of the
        // mapping cannot be resolved.
        if (!ListReader.TryGetListFromCSVMapping(filterMapping, out _, out var message, managedLists!.Items))
        {
            MessageBox.Show(message);
            return false;
        }

        // Example: a name such as A{1} is rejected.
        var invalidCharacters = new[] { '{', '}', '<', '>' };
        if (invalidCharacters.Any(character => filterMapping.Name.Contains(character)))
        {
            MessageBox.Show(ResourceText.NameContainsInvalidCharacters() + StringResourceDecoder.GetString(-1819876971) + string.Join(StringResourceDecoder.GetString(-1819878167), invalidCharacters));
            return false;
        }

        return true;
    }

    private void RemovePrefixesCheckBox_CheckedChanged(object? sender, EventArgs e)
    {
        UpdateEnabledState();
    }

    /// <summary>
    /// emptyValuePanel holds both the replace checkbox and its text box, so clearing mayBeEmpty
    /// disables both whatever the replace checkbox says.
    /// </summary>
    private void UpdateEnabledState()
    {
        if (ignoreEvents)
        {
            return;
        }

        prefixesTextBox.Enabled = removePrefixesCheckBox.Checked;
        emptyValuePanel.Enabled = mayBeEmptyCheckBox.Checked;
        emptyReplacementTextBox.Enabled = replaceEmptyCheckBox.Checked;
    }

    /// <summary>
    /// Editors are removed from the end or blank ones are appended, so the remaining editors keep
    /// their state. Example: going from 3 to 1 drops editors 3 and 2.
    /// </summary>
    private void FilterCountUpDown_ValueChanged(object? sender, EventArgs e)
    {
        if (ignoreEvents)
        {
            return;
        }

        ManagedList? list = listComboBox.SelectedValue is Guid selectedId ? managedLists!.Items.FirstOrDefault(item => item.Id == selectedId) : null;

        while (filtersPanel.Controls.Count > filterCountUpDown.Value)
        {
            filtersPanel.Controls.RemoveAt(filtersPanel.Controls.Count - 1);
        }

        while (filtersPanel.Controls.Count < filterCountUpDown.Value)
        {
            var filterUserControl = new CsvFilterMappingEditor();
            filterUserControl.LoadMapping(list, new CSVFilterMapping());
            filterUserControl.UpdateGroupTitle(filtersPanel.Controls.Count + 1);
            filtersPanel.Controls.Add(filterUserControl);
        }
    }

    private void ListComboBox_SelectedIndexChanged(object? sender, EventArgs e)
    {
        OnListSelectionChanged();
        if (!ignoreEvents)
        {
            RefreshPreview();
        }
    }

    /// <summary>
    /// The current result column is read before LoadColumns clears the combo, and is reselected
    /// only if the new list has a column with that id.
    /// </summary>
    private void OnListSelectionChanged()
    {
        if (ignoreEvents)
        {
            return;
        }

        var resultColumnId = resultColumnComboBox.SelectedValue is Guid guidColumn ? guidColumn : Guid.Empty;
        LoadColumns();
        ManagedList? list = listComboBox.SelectedValue is Guid selectedListId ? managedLists!.Items.FirstOrDefault(item => item.Id == selectedListId) : null;
        if (list != null && list.Columns.Any(column => column.Id == resultColumnId))
        {
            resultColumnComboBox.SelectedValue = resultColumnId;
        }

        // Each editor re-checks its column choice against the new list, which is null when none is
        // selected.
        filtersPanel.Controls.Cast<CsvFilterMappingEditor>().ToList().ForEach(editor => editor.RefreshColumnSelection(list));
        RefreshPreview();
    }

    private void ManageListsLinkLabel_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
    {
        GetAcceptedHandler()?.Invoke(this, EventArgs.Empty);
    }

    private void MayBeEmptyCheckBox_CheckedChanged(object? sender, EventArgs e)
    {
        UpdateEnabledState();
    }

    private void ReplaceEmptyCheckBox_CheckedChanged(object? sender, EventArgs e)
    {
        UpdateEnabledState();
    }

    /// <summary>
    /// Releases the designer component container along with the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and wires the handlers. Events raised here run while ignoreEvents is still
    /// true. The placeholder filter editor is later cleared by LoadMapping.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(CsvMappingForm));
        var dataGridViewCellStyle1 = new DataGridViewCellStyle();
        var dataGridViewCellStyle2 = new DataGridViewCellStyle();
        mainPanel = new TableLayoutPanel();
        previewGridView = new DataGridView();
        previewColumn1 = new DataGridViewTextBoxColumn();
        previewColumn2 = new DataGridViewTextBoxColumn();
        previewColumn3 = new DataGridViewTextBoxColumn();
        generalGroupBox = new GroupBox();
        generalPanel = new TableLayoutPanel();
        listComboBox = new ComboBox();
        listLabel = new Label();
        nameTextBox = new TextBox();
        nameLabel = new Label();
        manageListsLinkLabel = new LinkLabel();
        previewToolStrip = new DpiScaledToolStrip();
        previewLabel = new ToolStripLabel();
        listTabControl = new TabControl();
        managedListTabPage = new TabPage();
        managedListPanel = new TableLayoutPanel();
        filterCountUpDown = new NumericUpDown();
        resultColumnComboBox = new ComboBox();
        filterCountLabel = new Label();
        resultColumnLabel = new Label();
        filtersTabPage = new TabPage();
        filtersPanel = new FlowLayoutPanel();
        placeholderFilterEditor = new CsvFilterMappingEditor();
        buttonPanel = new FlowLayoutPanel();
        cancelButton = new Button();
        okButton = new Button();
        openFileDialog = new OpenFileDialog();
        mainTabControl = new TabControl();
        mappingTabPage = new TabPage();
        optionsTabPage = new TabPage();
        optionsPanel = new TableLayoutPanel();
        failedRadioButton = new RadioButton();
        mayBeEmptyCheckBox = new CheckBox();
        prefixesTextBox = new TextBox();
        removePrefixesCheckBox = new CheckBox();
        statusLabel = new Label();
        invalidRadioButton = new RadioButton();
        emptyValuePanel = new FlowLayoutPanel();
        replaceEmptyCheckBox = new CheckBox();
        emptyReplacementTextBox = new TextBox();
        ignoreCaseCheckBox = new CheckBox();
        mainPanel.SuspendLayout();
        ((ISupportInitialize)previewGridView).BeginInit();
        generalGroupBox.SuspendLayout();
        generalPanel.SuspendLayout();
        previewToolStrip.SuspendLayout();
        listTabControl.SuspendLayout();
        managedListTabPage.SuspendLayout();
        managedListPanel.SuspendLayout();
        ((ISupportInitialize)filterCountUpDown).BeginInit();
        filtersTabPage.SuspendLayout();
        filtersPanel.SuspendLayout();
        buttonPanel.SuspendLayout();
        mainTabControl.SuspendLayout();
        mappingTabPage.SuspendLayout();
        optionsTabPage.SuspendLayout();
        optionsPanel.SuspendLayout();
        emptyValuePanel.SuspendLayout();
        SuspendLayout();
        mainPanel.BackColor = Color.Transparent;
        resources.ApplyResources(mainPanel, StringResourceDecoder.GetString(-1819879408));
        mainPanel.Controls.Add(previewGridView, 0, 2);
        mainPanel.Controls.Add(generalGroupBox, 0, 0);
        mainPanel.Controls.Add(previewToolStrip, 0, 1);
        mainPanel.Controls.Add(listTabControl, 1, 0);
        mainPanel.Name = StringResourceDecoder.GetString(-1819879408);
        previewGridView.AllowUserToResizeColumns = false;
        previewGridView.AllowUserToResizeRows = false;
        previewGridView.BackgroundColor = Color.LightGray;
        previewGridView.BorderStyle = BorderStyle.None;
        previewGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = Color.Gainsboro;
        dataGridViewCellStyle1.Font = new Font(StringResourceDecoder.GetString(-1819884437), 9F);
        dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = Color.WhiteSmoke;
        dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
        previewGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        previewGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        previewGridView.Columns.AddRange(previewColumn1, previewColumn2, previewColumn3);
        mainPanel.SetColumnSpan(previewGridView, 2);
        dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = Color.WhiteSmoke;
        dataGridViewCellStyle2.Font = new Font(StringResourceDecoder.GetString(-1819884437), 9F);
        dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
        dataGridViewCellStyle2.SelectionBackColor = Color.DarkGray;
        dataGridViewCellStyle2.SelectionForeColor = Color.WhiteSmoke;
        dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
        previewGridView.DefaultCellStyle = dataGridViewCellStyle2;
        resources.ApplyResources(previewGridView, StringResourceDecoder.GetString(-1819878383));
        previewGridView.EditMode = DataGridViewEditMode.EditOnEnter;
        previewGridView.EnableHeadersVisualStyles = false;
        previewGridView.Name = StringResourceDecoder.GetString(-1819878383);
        previewGridView.ReadOnly = true;
        previewGridView.RowHeadersVisible = false;
        previewColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        resources.ApplyResources(previewColumn1, StringResourceDecoder.GetString(-1819878397));
        previewColumn1.Name = StringResourceDecoder.GetString(-1819878397);
        previewColumn1.ReadOnly = true;
        previewColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
        previewColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        resources.ApplyResources(previewColumn2, StringResourceDecoder.GetString(-1819878368));
        previewColumn2.Name = StringResourceDecoder.GetString(-1819878368);
        previewColumn2.ReadOnly = true;
        previewColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
        previewColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        resources.ApplyResources(previewColumn3, StringResourceDecoder.GetString(-1819878335));
        previewColumn3.Name = StringResourceDecoder.GetString(-1819878335);
        previewColumn3.ReadOnly = true;
        previewColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
        resources.ApplyResources(generalGroupBox, StringResourceDecoder.GetString(-1819878285));
        generalGroupBox.BackColor = Color.Transparent;
        generalGroupBox.Controls.Add(generalPanel);
        generalGroupBox.Name = StringResourceDecoder.GetString(-1819878285);
        generalGroupBox.TabStop = false;
        resources.ApplyResources(generalPanel, StringResourceDecoder.GetString(-1819878292));
        generalPanel.Controls.Add(listComboBox, 1, 1);
        generalPanel.Controls.Add(listLabel, 0, 1);
        generalPanel.Controls.Add(nameTextBox, 1, 0);
        generalPanel.Controls.Add(nameLabel, 0, 0);
        generalPanel.Controls.Add(manageListsLinkLabel, 1, 2);
        generalPanel.Name = StringResourceDecoder.GetString(-1819878292);
        listComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        listComboBox.FormattingEnabled = true;
        resources.ApplyResources(listComboBox, StringResourceDecoder.GetString(-1819892857));
        listComboBox.Name = StringResourceDecoder.GetString(-1819892857);
        listComboBox.SelectedIndexChanged += ListComboBox_SelectedIndexChanged;
        resources.ApplyResources(listLabel, StringResourceDecoder.GetString(-1819892816));
        listLabel.Name = StringResourceDecoder.GetString(-1819892816);
        resources.ApplyResources(nameTextBox, StringResourceDecoder.GetString(-1819892819));
        nameTextBox.Name = StringResourceDecoder.GetString(-1819892819);
        resources.ApplyResources(nameLabel, StringResourceDecoder.GetString(-1819882497));
        nameLabel.Name = StringResourceDecoder.GetString(-1819882497);
        resources.ApplyResources(manageListsLinkLabel, StringResourceDecoder.GetString(-1819892770));
        manageListsLinkLabel.LinkColor = Color.SteelBlue;
        manageListsLinkLabel.Name = StringResourceDecoder.GetString(-1819892770);
        manageListsLinkLabel.TabStop = true;
        manageListsLinkLabel.LinkClicked += ManageListsLinkLabel_LinkClicked;
        mainPanel.SetColumnSpan(previewToolStrip, 2);
        previewToolStrip.GripStyle = ToolStripGripStyle.Hidden;
        previewToolStrip.Items.AddRange(new ToolStripItem[] { previewLabel });
        resources.ApplyResources(previewToolStrip, StringResourceDecoder.GetString(-1819892748));
        previewToolStrip.Name = StringResourceDecoder.GetString(-1819892748);
        previewLabel.ForeColor = Color.DimGray;
        previewLabel.Name = StringResourceDecoder.GetString(-1819892763);
        resources.ApplyResources(previewLabel, StringResourceDecoder.GetString(-1819892763));
        listTabControl.Controls.Add(managedListTabPage);
        listTabControl.Controls.Add(filtersTabPage);
        resources.ApplyResources(listTabControl, StringResourceDecoder.GetString(-1819892973));
        listTabControl.Name = StringResourceDecoder.GetString(-1819892973);
        listTabControl.SelectedIndex = 0;
        managedListTabPage.BackColor = SystemColors.Control;
        managedListTabPage.Controls.Add(managedListPanel);
        resources.ApplyResources(managedListTabPage, StringResourceDecoder.GetString(-1819892992));
        managedListTabPage.Name = StringResourceDecoder.GetString(-1819892992);
        resources.ApplyResources(managedListPanel, StringResourceDecoder.GetString(-1819884464));
        managedListPanel.Controls.Add(filterCountUpDown, 1, 1);
        managedListPanel.Controls.Add(resultColumnComboBox, 1, 0);
        managedListPanel.Controls.Add(filterCountLabel, 0, 1);
        managedListPanel.Controls.Add(resultColumnLabel, 0, 0);
        managedListPanel.Name = StringResourceDecoder.GetString(-1819884464);
        resources.ApplyResources(filterCountUpDown, StringResourceDecoder.GetString(-1819892944));
        filterCountUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        filterCountUpDown.Name = StringResourceDecoder.GetString(-1819892944);
        filterCountUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
        filterCountUpDown.ValueChanged += FilterCountUpDown_ValueChanged;
        resultColumnComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        resultColumnComboBox.FormattingEnabled = true;
        resources.ApplyResources(resultColumnComboBox, StringResourceDecoder.GetString(-1819892948));
        resultColumnComboBox.Name = StringResourceDecoder.GetString(-1819892948);
        resources.ApplyResources(filterCountLabel, StringResourceDecoder.GetString(-1819892925));
        filterCountLabel.Name = StringResourceDecoder.GetString(-1819892925);
        resources.ApplyResources(resultColumnLabel, StringResourceDecoder.GetString(-1819892876));
        resultColumnLabel.Name = StringResourceDecoder.GetString(-1819892876);
        filtersTabPage.BackColor = SystemColors.Control;
        filtersTabPage.Controls.Add(filtersPanel);
        resources.ApplyResources(filtersTabPage, StringResourceDecoder.GetString(-1819892871));
        filtersTabPage.Name = StringResourceDecoder.GetString(-1819892871);
        resources.ApplyResources(filtersPanel, StringResourceDecoder.GetString(-1819892887));
        filtersPanel.Controls.Add(placeholderFilterEditor);
        filtersPanel.Name = StringResourceDecoder.GetString(-1819892887);
        resources.ApplyResources(placeholderFilterEditor, StringResourceDecoder.GetString(-1819893106));
        placeholderFilterEditor.BackColor = SystemColors.Control;
        placeholderFilterEditor.Name = StringResourceDecoder.GetString(-1819893106);
        resources.ApplyResources(buttonPanel, StringResourceDecoder.GetString(-1819877576));
        buttonPanel.BackColor = SystemColors.Control;
        buttonPanel.Controls.Add(cancelButton);
        buttonPanel.Controls.Add(okButton);
        buttonPanel.Name = StringResourceDecoder.GetString(-1819877576);
        resources.ApplyResources(cancelButton, StringResourceDecoder.GetString(-1819877841));
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Name = StringResourceDecoder.GetString(-1819877841);
        cancelButton.UseVisualStyleBackColor = true;
        resources.ApplyResources(okButton, StringResourceDecoder.GetString(-1819877635));
        okButton.Name = StringResourceDecoder.GetString(-1819877635);
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += OkButton_Click;
        mainTabControl.Controls.Add(mappingTabPage);
        mainTabControl.Controls.Add(optionsTabPage);
        resources.ApplyResources(mainTabControl, StringResourceDecoder.GetString(-1819879003));
        mainTabControl.Name = StringResourceDecoder.GetString(-1819879003);
        mainTabControl.SelectedIndex = 0;
        mappingTabPage.BackColor = SystemColors.Control;
        mappingTabPage.Controls.Add(mainPanel);
        resources.ApplyResources(mappingTabPage, StringResourceDecoder.GetString(-1819893084));
        mappingTabPage.Name = StringResourceDecoder.GetString(-1819893084);
        optionsTabPage.BackColor = SystemColors.Window;
        optionsTabPage.Controls.Add(optionsPanel);
        resources.ApplyResources(optionsTabPage, StringResourceDecoder.GetString(-1819893035));
        optionsTabPage.Name = StringResourceDecoder.GetString(-1819893035);
        resources.ApplyResources(optionsPanel, StringResourceDecoder.GetString(-1819882870));
        optionsPanel.Controls.Add(failedRadioButton, 0, 6);
        optionsPanel.Controls.Add(mayBeEmptyCheckBox, 0, 2);
        optionsPanel.Controls.Add(prefixesTextBox, 0, 1);
        optionsPanel.Controls.Add(removePrefixesCheckBox, 0, 0);
        optionsPanel.Controls.Add(statusLabel, 0, 4);
        optionsPanel.Controls.Add(invalidRadioButton, 0, 5);
        optionsPanel.Controls.Add(emptyValuePanel, 0, 3);
        optionsPanel.Controls.Add(ignoreCaseCheckBox, 0, 7);
        optionsPanel.Name = StringResourceDecoder.GetString(-1819882870);
        resources.ApplyResources(failedRadioButton, StringResourceDecoder.GetString(-1819893053));
        failedRadioButton.Name = StringResourceDecoder.GetString(-1819893053);
        failedRadioButton.TabStop = true;
        failedRadioButton.UseVisualStyleBackColor = true;
        resources.ApplyResources(mayBeEmptyCheckBox, StringResourceDecoder.GetString(-1819893005));
        mayBeEmptyCheckBox.Name = StringResourceDecoder.GetString(-1819893005);
        mayBeEmptyCheckBox.UseVisualStyleBackColor = true;
        mayBeEmptyCheckBox.CheckedChanged += MayBeEmptyCheckBox_CheckedChanged;
        resources.ApplyResources(prefixesTextBox, StringResourceDecoder.GetString(-1819893218));
        prefixesTextBox.Name = StringResourceDecoder.GetString(-1819893218);
        resources.ApplyResources(removePrefixesCheckBox, StringResourceDecoder.GetString(-1819893186));
        removePrefixesCheckBox.Name = StringResourceDecoder.GetString(-1819893186);
        removePrefixesCheckBox.UseVisualStyleBackColor = true;
        removePrefixesCheckBox.CheckedChanged += RemovePrefixesCheckBox_CheckedChanged;
        resources.ApplyResources(statusLabel, StringResourceDecoder.GetString(-1819879307));
        statusLabel.Name = StringResourceDecoder.GetString(-1819879307);
        resources.ApplyResources(invalidRadioButton, StringResourceDecoder.GetString(-1819893167));
        invalidRadioButton.Name = StringResourceDecoder.GetString(-1819893167);
        invalidRadioButton.TabStop = true;
        invalidRadioButton.UseVisualStyleBackColor = true;
        resources.ApplyResources(emptyValuePanel, StringResourceDecoder.GetString(-1819893169));
        emptyValuePanel.Controls.Add(replaceEmptyCheckBox);
        emptyValuePanel.Controls.Add(emptyReplacementTextBox);
        emptyValuePanel.Name = StringResourceDecoder.GetString(-1819893169);
        resources.ApplyResources(replaceEmptyCheckBox, StringResourceDecoder.GetString(-1819893146));
        replaceEmptyCheckBox.Name = StringResourceDecoder.GetString(-1819893146);
        replaceEmptyCheckBox.UseVisualStyleBackColor = true;
        replaceEmptyCheckBox.CheckedChanged += ReplaceEmptyCheckBox_CheckedChanged;
        resources.ApplyResources(emptyReplacementTextBox, StringResourceDecoder.GetString(-1819893347));
        emptyReplacementTextBox.Name = StringResourceDecoder.GetString(-1819893347);
        resources.ApplyResources(ignoreCaseCheckBox, StringResourceDecoder.GetString(-1819893313));
        ignoreCaseCheckBox.Name = StringResourceDecoder.GetString(-1819893313);
        ignoreCaseCheckBox.UseVisualStyleBackColor = true;
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Control;
        Controls.Add(mainTabControl);
        Controls.Add(buttonPanel);
        DoubleBuffered = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringResourceDecoder.GetString(-1819893283);
        ShowIcon = false;
        ShowInTaskbar = false;
        mainPanel.ResumeLayout(false);
        mainPanel.PerformLayout();
        ((ISupportInitialize)previewGridView).EndInit();
        generalGroupBox.ResumeLayout(false);
        generalGroupBox.PerformLayout();
        generalPanel.ResumeLayout(false);
        generalPanel.PerformLayout();
        previewToolStrip.ResumeLayout(false);
        previewToolStrip.PerformLayout();
        listTabControl.ResumeLayout(false);
        managedListTabPage.ResumeLayout(false);
        managedListTabPage.PerformLayout();
        managedListPanel.ResumeLayout(false);
        managedListPanel.PerformLayout();
        ((ISupportInitialize)filterCountUpDown).EndInit();
        filtersTabPage.ResumeLayout(false);
        filtersPanel.ResumeLayout(false);
        filtersPanel.PerformLayout();
        buttonPanel.ResumeLayout(false);
        mainTabControl.ResumeLayout(false);
        mappingTabPage.ResumeLayout(false);
        optionsTabPage.ResumeLayout(false);
        optionsPanel.ResumeLayout(false);
        optionsPanel.PerformLayout();
        emptyValuePanel.ResumeLayout(false);
        emptyValuePanel.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
