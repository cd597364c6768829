/*
 * Edits a managed list: its name, separator, optional spreadsheet path and a set of columns. Each
 * column has a control in a flow panel and a matching grid column whose Tag points back to that
 * control. LoadFromManagedList fills the controls and grid from a ManagedList, and
 * BuildManagedList reads them back, taking each column's rows from the grid. The
 * suspendLayoutEvents flag stays true until loading finishes, so change handlers do nothing during
 * setup. A combo box offers values from the current column's data source, a row toolbar inserts,
 * moves, duplicates, deletes and pastes rows, and spreadsheet mode makes the grid read-only and
 * reloads it from the file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CysaVik;
using CsvHelper;
using CsvHelper.Configuration;

/// <summary>
/// Outside code uses LoadFromManagedList, BuildManagedList, SelectDataSource, ValidateName and the
/// two handler get/set pairs; everything else reacts to UI events.
/// </summary>
public sealed class ManagedListEditor : UserControl
{
    public ManagedListEditor()
    {
        InitializeComponent();
        // The combo box Tag holds the id of the data source its items came from; UpdateComboBox
        // sets it and buttonOpenSelect_Click reads it back.
        comboBoxValues.Tag = Guid.Empty;
        // Saves the designer width so UpdateComboBox can reset to it before sizing to the longest
        // value.
        initialCbWidth = comboBoxValues.Width;
    }

    /// <summary>
    /// Invoked with the trimmed name text when the name or separator box changes after loading;
    /// kept in a plain delegate field behind get/set methods.
    /// </summary>
    private EventHandler<StringEventArgs> eventTextOfColumnOneChanged;
    /// <summary>
    /// Invoked when any column control reports a refresh, through ColumnControl_Refreshed.
    /// </summary>
    private EventHandler eventColumnManagementToTopChanged;

    public EventHandler<StringEventArgs> GetValueChangedHandler()
    {
        return eventTextOfColumnOneChanged;
    }

    /// <summary>
    /// Replaces any handler already set; to add one, combine it with the result of
    /// GetValueChangedHandler first, as AddiColumnControl does for the column controls.
    /// </summary>
    public void SetValueChangedHandler(EventHandler<StringEventArgs> value)
    {
        eventTextOfColumnOneChanged = value;
    }

    public EventHandler GetChangedHandler()
    {
        return eventColumnManagementToTopChanged;
    }

    public void SetChangedHandler(EventHandler value)
    {
        eventColumnManagementToTopChanged = value;
    }

    /// <summary>
    /// True from construction until LoadFromManagedList has built the columns; while true, the
    /// column count, name, path and combo box handlers return early, so values set during load add
    /// no columns, raise no events and read no file.
    /// </summary>
    private bool suspendLayoutEvents = true;
    /// <summary>
    /// Id of the loaded list, passed through unchanged into BuildManagedList.
    /// </summary>
    private Guid id = Guid.Empty;
    /// <summary>
    /// Overwritten in the constructor with the combo box width that InitializeComponent produced.
    /// </summary>
    private int initialCbWidth = 121;
    /// <summary>
    /// Data sources a column can point at; UpdateComboBox and buttonOpenSelect_Click look up the
    /// current column's source here by id.
    /// </summary>
    private OptionsManagedColumnDataSources optionsColumnDataSource;
    /// <summary>
    /// Called for the current set of lists whenever a data source must produce rows or the
    /// selection dialog opens; set in LoadFromManagedList.
    /// </summary>
    private Func<List<ManagedList>> accessAllOtherLists;

    private void ManagedListEditor_Load(object sender, EventArgs e)
    {
    }

    public ManagedList BuildManagedList()
    {
        // Commits any value still in an open cell editor so it is included in the rows read below.
        dataGridViewMain.EndEdit();
        // Pairs each control, in panel order, with its grid column and a new ManagedColumn built
        // by the control; controls with no grid column are dropped, and the resulting column order
        // follows the panel.
        var columnReferences = flowLayoutPanelManageColumns.Controls
            .Cast<UserControlManageColumn>()
            .Select(item => new { GridColumn = GetMatchingDataGridViewColumn(item), Item = item.CreateColumn() })
            .Where(item => item.GridColumn != null)
            .ToList();
        columnReferences.ForEach(
            item =>
            {
                // GetRows reads from row 0 and leaves out the last grid row, the new-row
                // placeholder.
                item.Item.Rows = GetRows(item.GridColumn.Index, 0);
            });
        // Name and separator are trimmed; the spreadsheet path is stored as typed.
        return new ManagedList
        {
            Id = id,
            Name = textBoxName.Text.Trim(),
            ManageWithExcel = checkBoxManageExcel.Checked,
            PathToExcelFile = textBoxExcelPath.Text,
            Separator = textBox_separator.Text.Trim(),
            Columns = columnReferences.Select(item => item.Item).ToList()
        };
    }

    public void LoadFromManagedList(ManagedList source, OptionsManagedColumnDataSources optionsDatasource, Func<List<ManagedList>> accessAllOtherLists)
    {
        this.accessAllOtherLists = accessAllOtherLists;
        // Must be stored before AddiColumnControl runs below, since each new column control
        // receives these options.
        this.optionsColumnDataSource = optionsDatasource;
        this.id = source.Id;
        textBoxName.Text = source.Name.Trim();
        checkBoxManageExcel.Checked = source.ManageWithExcel;
        textBoxExcelPath.Text = source.PathToExcelFile;
        textBox_separator.Text = source.Separator.Trim();
        // Removes the designer's sample column control before the model's columns are added.
        flowLayoutPanelManageColumns.Controls.Clear();
        List<ManagedColumn> columns;
        // A list with no columns is replaced by two default columns.
        if (source.Columns.Count == 0)
        {
            columns = new List<ManagedColumn>
            {
                new ManagedColumn { Name = ResourceText.TextOfColumn() + StringResourceDecoder.GetString(-1819897563) },
                new ManagedColumn { Name = ResourceText.TextOfColumn() + StringResourceDecoder.GetString(-1819897558) }
            };
        }
        else
        {
            columns = source.Columns;
        }
        // Maps each new control to the model column it was built from, so SetupColumns can give
        // each grid column that column's name and rows.
        var dictionary = new Dictionary<UserControlManageColumn, ManagedColumn>();
        foreach (var item in columns)
        {
            dictionary.Add(AddiColumnControl(item), item);
        }
        // Set while suspendLayoutEvents is still true, so the ValueChanged handler does not add or
        // remove columns; columns has at least one entry here, matching the control's minimum of
        // 1.
        numericUpDown_ColumnCount.Value = columns.Count;
        SetupColumns(dictionary);
        // From here on, edits to the name, path and column count take effect.
        suspendLayoutEvents = false;
        // Sets button and grid states, including read-only in spreadsheet mode, before
        // ReadExcelFileData replaces the model rows with file content if that mode is checked.
        RefreshColumnManagment();
        ReadExcelFileData();
    }

    public void SelectDataSource(OptionsManagedColumnDataSources optionsDatasource)
    {
        // Later column controls and lookups use the new options, and every existing column control
        // is switched to them.
        optionsColumnDataSource = optionsDatasource;
        flowLayoutPanelManageColumns.Controls.Cast<UserControlManageColumn>().ToList().ForEach(item => item.SelectDataSource(optionsDatasource));
    }

    public bool ValidateName()
    {
        // Builds the whole list only to read its trimmed name; an empty or whitespace name shows a
        // message and yields false.
        if (string.IsNullOrWhiteSpace(BuildManagedList().Name))
        {
            MessageBox.Show(ResourceText.TextInvalidPrintSettingName(), ResourceText.NotConfiguredCaption(),
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Copies a column control's committed text into the header of the grid column tagged with that
    /// control.
    /// </summary>
    private void ColumnControl_TextOfColumnSomeCharChanged(object sender, StringEventArgs e)
    {
        var ucmc = (UserControlManageColumn)sender;
        var matchingGridColumn = GetMatchingDataGridViewColumn(ucmc);
        if (matchingGridColumn != null)
        {
            matchingGridColumn.HeaderText = e.Value;
        }
        dataGridViewMain.Invalidate();
    }

    /// <summary>
    /// Moves the control one place left unless it is already first, renumbers all titles, and gives
    /// its grid column the new panel index as DisplayIndex; at index 0 the index stays 0.
    /// </summary>
    private void ColumnControl_SwapWithPreviousColumn(object sender, EventArgs e)
    {
        var ucmc = (UserControlManageColumn)sender;
        var indexAtControl = flowLayoutPanelManageColumns.Controls.IndexOf(ucmc);
        if (indexAtControl > 0)
        {
            flowLayoutPanelManageColumns.Controls.SetChildIndex(ucmc, --indexAtControl);
        }
        SwapDataGridViewColumns(ucmc, indexAtControl);
    }

    /// <summary>
    /// Same as the previous-column handler but one place right; at the last position the index
    /// stays unchanged.
    /// </summary>
    private void ColumnControl_SwapWithNextColumn(object sender, EventArgs e)
    {
        var ucmc = (UserControlManageColumn)sender;
        var indexAtControl = flowLayoutPanelManageColumns.Controls.IndexOf(ucmc);
        if (indexAtControl < flowLayoutPanelManageColumns.Controls.Count - 1)
        {
            flowLayoutPanelManageColumns.Controls.SetChildIndex(ucmc, ++indexAtControl);
        }
        SwapDataGridViewColumns(ucmc, indexAtControl);
    }

    /// <summary>
    /// newDisplayIndex is the control's panel index, so the moved grid column lines up with its
    /// control; the grid shifts the other columns' display indexes to make room.
    /// </summary>
    private void SwapDataGridViewColumns(UserControlManageColumn changedOne, int newDisplayIndex)
    {
        SortColumnsAndFlowLayout();
        var matchingGridColumn = GetMatchingDataGridViewColumn(changedOne);
        if (matchingGridColumn != null)
        {
            matchingGridColumn.DisplayIndex = newDisplayIndex;
        }
        dataGridViewMain.Invalidate();
    }

    /// <summary>
    /// Grid columns are linked to controls by reference in Tag; returns null when no column carries
    /// this control.
    /// </summary>
    private DataGridViewTextBoxColumn GetMatchingDataGridViewColumn(UserControlManageColumn item)
    {
        return dataGridViewMain.Columns
            .Cast<DataGridViewTextBoxColumn>()
            .FirstOrDefault(x => x.Tag == item);
    }

    private void SortColumnsAndFlowLayout()
    {
        var index = 1;
        // Numbers titles 1, 2, 3 in current panel order; the lambda increments the captured
        // counter once per control.
        flowLayoutPanelManageColumns.Controls.Cast<UserControlManageColumn>().ToList().ForEach(item => item.UpdateTitle(index++));
    }

    /// <summary>
    /// Clears rows before columns, then adds one grid column per control in panel order; every
    /// control in the panel needs an entry in the dictionary, or the lookup throws.
    /// </summary>
    private void SetupColumns(Dictionary<UserControlManageColumn, ManagedColumn> dictionaryControlToModelItem)
    {
        var controls = flowLayoutPanelManageColumns.Controls.Cast<UserControlManageColumn>();
        dataGridViewMain.Rows.Clear();
        dataGridViewMain.Columns.Clear();
        foreach (var control in controls)
        {
            AddDataGridViewColumn(control, dictionaryControlToModelItem[control]);
        }
        dataGridViewMain.AutoResizeRows();
        dataGridViewMain.Invalidate();
    }

    private void ReadExcelFileData()
    {
        // Only acts in spreadsheet mode. Existing rows are cleared before reading, so after a
        // failed read the grid stays empty behind the error message.
        if (checkBoxManageExcel.Checked)
        {
            dataGridViewMain.Rows.Clear();
            List<List<string>> values;
            string error;
            if (!ExcelFileReader.TryGetValuesFromFile(textBoxExcelPath.Text, out values, out error))
            {
                MessageBox.Show(ResourceText.ErrorWhileReadingExcelFile() + StringResourceDecoder.GetString(-1819876971) + error);
                return;
            }
            // The reader returns a list of columns; extra file columns are ignored and extra grid
            // columns stay empty. Example: 3 file columns and 2 grid columns fill 2.
            var columnCount = Math.Min(values.Count, dataGridViewMain.ColumnCount);
            if (columnCount == 0)
            {
                return;
            }
            // The row count is taken from the first file column and used for every column; the
            // grid keeps one row more than the data so the last stays the new-row placeholder.
            var firstColumn = values[0];
            while (dataGridViewMain.RowCount < firstColumn.Count + 1)
            {
                dataGridViewMain.Rows.Add();
            }
            for (var y = 0; y < firstColumn.Count; y++)
            {
                for (var x = 0; x < columnCount; x++)
                {
                    dataGridViewMain.Rows[y].Cells[x].Value = values[x][y];
                }
            }
        }
    }

    /// <summary>
    /// Appends a grid column, tags it with its control and grows the grid so all model rows fit
    /// above the placeholder. Example: a column with 3 rows needs RowCount 4; rows already beyond
    /// that are kept, and their cells in this column stay empty.
    /// </summary>
    private void AddDataGridViewColumn(UserControlManageColumn control, ManagedColumn item)
    {
        var columnIndex = dataGridViewMain.ColumnCount;
        var gridColumn = CreateBaseColumn(item, columnIndex);
        gridColumn.Tag = control;
        dataGridViewMain.Columns.Add(gridColumn);
        while (dataGridViewMain.RowCount < item.Rows.Count + 1)
        {
            dataGridViewMain.Rows.Add();
        }
        for (var y = 0; y < item.Rows.Count; y++)
        {
            dataGridViewMain.Rows[y].Cells[columnIndex].Value = item.Rows[y];
        }
    }

    private void RemoveControlAndDataGridViewColumn(UserControlManageColumn control)
    {
        var matchingGridColumn = GetMatchingDataGridViewColumn(control);
        if (matchingGridColumn != null)
        {
            // Only the grid column is removed here; the caller removes the control from the panel.
            dataGridViewMain.Columns.Remove(matchingGridColumn);
        }
    }

    /// <summary>
    /// The display index passed in is the current column count, so a new column is shown at the
    /// end.
    /// </summary>
    private DataGridViewColumn CreateBaseColumn(ManagedColumn item, int displayIndex)
    {
        return new DataGridViewTextBoxColumn
        {
            AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
            HeaderText = item.Name,
            SortMode = DataGridViewColumnSortMode.NotSortable,
            Width = 90,
            DisplayIndex = displayIndex
        };
    }

    /// <summary>
    /// Does nothing during load; otherwise it brings the number of controls and grid columns to the
    /// chosen count.
    /// </summary>
    private void numericUpDown_ColumnCount_ValueChanged(object sender, EventArgs e)
    {
        if (suspendLayoutEvents)
        {
            return;
        }
        // Shrinks from the end: the last control's grid column goes first, then the control
        // itself.
        while (flowLayoutPanelManageColumns.Controls.Count > numericUpDown_ColumnCount.Value)
        {
            var lastControl = (UserControlManageColumn)flowLayoutPanelManageColumns.Controls[flowLayoutPanelManageColumns.Controls.Count - 1];
            RemoveControlAndDataGridViewColumn(lastControl);
            flowLayoutPanelManageColumns.Controls.Remove(lastControl);
        }
        // Grows at the end; the new column's name joins the column text, a fixed resource string
        // and its 1-based position, e.g. going from 2 to 4 adds positions 3 and 4.
        while (flowLayoutPanelManageColumns.Controls.Count < numericUpDown_ColumnCount.Value)
        {
            var newOne = new ManagedColumn
            {
                Name = ResourceText.TextOfColumn() + StringResourceDecoder.GetString(-1819878167) + (flowLayoutPanelManageColumns.Controls.Count + 1).ToString()
            };
            var newControl = AddiColumnControl(newOne);
            AddDataGridViewColumn(newControl, newOne);
        }
        // Reloads file content so newly added grid columns get their spreadsheet values too.
        ReadExcelFileData();
    }

    /// <summary>
    /// Builds a column control, titles it with its future 1-based panel position (count before
    /// adding plus one), and adds this editor's handlers to any already on it. The accepted handler
    /// moves the column left and the cancelled handler moves it right.
    /// </summary>
    private UserControlManageColumn AddiColumnControl(ManagedColumn item)
    {
        var itemControl = new UserControlManageColumn();
        itemControl.LoadColumn(item, optionsColumnDataSource);
        itemControl.UpdateTitle(flowLayoutPanelManageColumns.Controls.Count + 1);
        itemControl.SetTextCommittedHandler(itemControl.GetTextCommittedHandler() + new EventHandler<StringEventArgs>(ColumnControl_TextOfColumnSomeCharChanged));
        itemControl.SetDataSourceChangedHandler(itemControl.GetDataSourceChangedHandler() + new EventHandler(ColumnControl_DataSourceChanged));
        itemControl.SetRefreshedHandler(itemControl.GetRefreshedHandler() + new EventHandler(ColumnControl_Refreshed));
        itemControl.SetAcceptedHandler(itemControl.GetAcceptedHandler() + new EventHandler(ColumnControl_SwapWithPreviousColumn));
        itemControl.SetCancelledHandler(itemControl.GetCancelledHandler() + new EventHandler(ColumnControl_SwapWithNextColumn));
        flowLayoutPanelManageColumns.Controls.Add(itemControl);
        return itemControl;
    }

    private void ColumnControl_DataSourceChanged(object sender, EventArgs e)
    {
        // A column's data source change reloads the combo box values for the current cell.
        UpdateComboBox();
    }

    private void ColumnControl_Refreshed(object sender, EventArgs e)
    {
        // Forwards a column control's refresh to the changed handler; nothing happens when none is
        // set.
        GetChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    private void textBoxName_TextChanged(object sender, EventArgs e)
    {
        // The separator box also uses this handler, and in both cases the trimmed name is sent,
        // not the separator.
        if (!suspendLayoutEvents)
        {
            GetValueChangedHandler()?.Invoke(this, new StringEventArgs { Value = textBoxName.Text.Trim() });
        }
    }

    private void dataGridViewMain_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
        // Reloads the combo box for the entered cell's column first, because the button states
        // computed next depend on its item count.
        UpdateComboBox();
        RefreshColumnManagment();
    }

    /// <summary>
    /// Value buttons need a current cell and at least one value; previous and next depend on the
    /// selected index; moving up needs a row above and a non-placeholder row; delete is off on the
    /// placeholder row.
    /// </summary>
    private void RefreshColumnManagment()
    {
        var currentCell = dataGridViewMain.CurrentCell;
        var hasCell = currentCell != null;
        var hasValues = comboBoxValues.Items.Count > 0;
        toolStripButtonOpenSelect.Enabled = hasCell & hasValues;
        toolStripButtonApplyValue.Enabled = hasCell & hasValues;
        toolStripButtonPreviousValue.Enabled = hasValues && comboBoxValues.SelectedIndex > 0;
        toolStripButtonNextValue.Enabled = hasValues && comboBoxValues.SelectedIndex < comboBoxValues.Items.Count - 1;
        toolStripButtonInsertRow.Enabled = hasCell;
        toolStripButtonInsertRowBelow.Enabled = hasCell;
        toolStripButtonDuplicateRow.Enabled = hasCell;
        toolStripButtonShortcutPaste.Enabled = hasCell;
        toolStripButtonRowUp.Enabled = hasCell && currentCell.RowIndex > 0 && !currentCell.OwningRow.IsNewRow;
        toolStripButtonRowDown.Enabled = hasCell && currentCell.RowIndex < dataGridViewMain.RowCount && !currentCell.OwningRow.IsNewRow;
        toolStripButtonDeleteRow.Enabled = hasCell && !dataGridViewMain.CurrentRow.IsNewRow;
        // Spreadsheet mode makes the grid read-only, disables both toolbars and enables only the
        // path box and browse button.
        var manageWithExcel = checkBoxManageExcel.Checked;
        dataGridViewMain.ReadOnly = manageWithExcel;
        buttonOpenFile.Enabled = manageWithExcel;
        textBoxExcelPath.Enabled = manageWithExcel;
        toolStripValues.Enabled = !manageWithExcel;
        toolStripRows.Enabled = !manageWithExcel;
    }

    private void UpdateComboBox()
    {
        // Resets the width first, so even the early returns below leave the initial width.
        comboBoxValues.Width = initialCbWidth;
        if (suspendLayoutEvents || dataGridViewMain.CurrentCell == null)
        {
            return;
        }
        // Index and count from before the reload, used below to keep the selected position when
        // the new list has the same length.
        var selectedIndex = comboBoxValues.SelectedIndex;
        var previousItemCount = comboBoxValues.Items.Count;
        var columnIndex = dataGridViewMain.CurrentCell.ColumnIndex;
        // A column index of -1 clears the values and the source id.
        if (columnIndex == -1)
        {
            comboBoxValues.Text = string.Empty;
            comboBoxValues.Items.Clear();
            comboBoxValues.Tag = Guid.Empty;
            return;
        }
        var columnControl = (UserControlManageColumn)dataGridViewMain.Columns[columnIndex].Tag;
        // The column's data source id comes from a new ManagedColumn built by the column control.
        var dataSourceId = columnControl.CreateColumn().DataSourceId;
        var source = optionsColumnDataSource.Items.FirstOrDefault(z => z.Id == dataSourceId);
        if (source == null)
        {
            comboBoxValues.Text = string.Empty;
            comboBoxValues.Items.Clear();
            comboBoxValues.Tag = Guid.Empty;
            return;
        }
        string[] rows;
        string error;
        // When the source cannot produce rows, its error text becomes the only item, so the
        // message appears in the list.
        if (!source.TryGetRows(accessAllOtherLists(), out rows, out error))
        {
            rows = new[] { error };
        }
        // Width fits the longest value plus two scroll bar widths, capped at half the toolbar
        // width; example: toolbar 600, text 200, scroll bar 17 gives min(300, 234) = 234.
        // All-blank values keep the initial width.
        if (rows.Any(row => !string.IsNullOrWhiteSpace(row)))
        {
            var longestFirst = rows.OrderByDescending(row => (row ?? string.Empty).Length).ToArray();
            comboBoxValues.Width = Math.Min(toolStripValues.Width / 2, TextRenderer.MeasureText(longestFirst.First(), this.Font).Width + SystemInformation.VerticalScrollBarWidth * 2);
        }
        comboBoxValues.Items.Clear();
        comboBoxValues.Items.AddRange(rows);
        // Records which source the items came from, for buttonOpenSelect_Click.
        comboBoxValues.Tag = dataSourceId;
        // Keeps the previous index only when the item count is unchanged; otherwise the first item
        // is selected, and an empty list leaves no selection.
        if (comboBoxValues.Items.Count > 0 && comboBoxValues.Items.Count == previousItemCount && selectedIndex != -1)
        {
            comboBoxValues.SelectedIndex = selectedIndex;
            return;
        }
        if (comboBoxValues.Items.Count > 0)
        {
            comboBoxValues.SelectedIndex = 0;
        }
    }

    private void toolStripButtonApplyValue_Click(object sender, EventArgs e)
    {
        // Commits any open edit and marks the cell read-only; if it sits on the placeholder row, a
        // real row is added above and the cell moves onto it.
        dataGridViewMain_AllowedToAccessReadOnlyCell();
        dataGridViewMain_EndOfNewRowRowLeft();
        // A selected list item takes precedence over typed text; a blank or whitespace value
        // leaves the cell unchanged.
        var selectedValue = comboBoxValues.SelectedItem as string;
        if (!string.IsNullOrWhiteSpace(selectedValue))
        {
            dataGridViewMain.CurrentCell.Value = selectedValue;
        }
        else
        {
            var enteredText = comboBoxValues.Text;
            if (!string.IsNullOrWhiteSpace(enteredText))
            {
                dataGridViewMain.CurrentCell.Value = enteredText;
            }
        }
        dataGridViewMain_SelectCurrentCell();
    }

    private void toolStripButtonPreviousValue_Click(object sender, EventArgs e)
    {
        // Stops at the first item; states are recomputed afterwards because the new index may have
        // reached an end.
        if (comboBoxValues.SelectedIndex > 0)
        {
            comboBoxValues.SelectedIndex -= 1;
        }
        RefreshColumnManagment();
    }

    private void toolStripButtonNextValue_Click(object sender, EventArgs e)
    {
        // Stops at the last item, then recomputes the previous and next button states.
        if (comboBoxValues.SelectedIndex < comboBoxValues.Items.Count - 1)
        {
            comboBoxValues.SelectedIndex += 1;
        }
        RefreshColumnManagment();
    }

    private void toolStripButtonRowUp_Click(object sender, EventArgs e)
    {
        // A cell on the placeholder row is first given a real row, so the swap moves that new row
        // up.
        dataGridViewMain_EndOfNewRowRowLeft();
        SwapRowWithNeighbour(-1);
    }

    private void toolStripButtonRowDown_Click(object sender, EventArgs e)
    {
        // A placeholder row below is turned into a real row inside SwapRowWithNeighbour before the
        // swap.
        SwapRowWithNeighbour(1);
    }

    private void toolStripButtonDeleteRow_Click(object sender, EventArgs e)
    {
        // The button is disabled on the placeholder row, so this runs for real rows when clicked.
        dataGridViewMain.Rows.RemoveAt(dataGridViewMain.CurrentRow.Index);
    }

    private void toolStripButtonInsertRow_Click(object sender, EventArgs e)
    {
        // Guards calls made in code rather than by a click, such as from the duplicate action.
        if (!toolStripButtonInsertRow.Enabled)
        {
            return;
        }
        // Inserting at the current index pushes the current row down one, so CurrentRow.Index - 1
        // is the inserted blank row, selected in the same column.
        dataGridViewMain.Rows.Insert(dataGridViewMain.CurrentRow.Index);
        dataGridViewMain.CurrentCell = dataGridViewMain.Rows[dataGridViewMain.CurrentRow.Index - 1].Cells[dataGridViewMain.CurrentCell.ColumnIndex];
    }

    private void toolStripButtonInsertRowBelow_Click(object sender, EventArgs e)
    {
        if (!toolStripButtonInsertRowBelow.Enabled)
        {
            return;
        }
        // Inserts a blank row above as InsertRow does, then swaps it with the row below; the blank
        // row ends up below the original row and stays current.
        dataGridViewMain.Rows.Insert(dataGridViewMain.CurrentRow.Index);
        dataGridViewMain.CurrentCell = dataGridViewMain.Rows[dataGridViewMain.CurrentRow.Index - 1].Cells[dataGridViewMain.CurrentCell.ColumnIndex];
        SwapRowWithNeighbour(1);
    }

    private void toolStripButtonDuplicateRow_Click(object sender, EventArgs e)
    {
        // After insert-below the current row is the new blank row and the row above holds the
        // original, so copying from index - 1 duplicates it column by column.
        toolStripButtonInsertRowBelow_Click(this, EventArgs.Empty);
        dataGridViewMain_AllowedToAccessReadOnlyCell();
        for (var x = 0; x < dataGridViewMain.ColumnCount; x++)
        {
            dataGridViewMain.Rows[dataGridViewMain.CurrentRow.Index].Cells[x].Value = dataGridViewMain.Rows[dataGridViewMain.CurrentRow.Index - 1].Cells[x].Value;
        }
        dataGridViewMain_SelectCurrentCell();
    }

    /// <summary>
    /// On the placeholder row, one row per pasted line is appended and writing starts at the first
    /// appended row. Elsewhere count - 1 blank rows go above the current row, and the lines fill
    /// them and then the current row. Example: 3 lines at row 5 insert rows 5 and 6, push the
    /// current row to 7, and write rows 5, 6 and 7.
    /// </summary>
    private void InsertRowsAsBulk(List<List<string>> rows)
    {
        var rowIndex = dataGridViewMain.CurrentRow.IsNewRow ? dataGridViewMain.RowCount - 1 : dataGridViewMain.CurrentRow.Index;
        if (dataGridViewMain.CurrentRow.IsNewRow)
        {
            for (var i = 0; i < rows.Count; i++)
            {
                dataGridViewMain.Rows.Add();
            }
        }
        else
        {
            for (var i = 0; i < rows.Count - 1; i++)
            {
                dataGridViewMain.Rows.Insert(dataGridViewMain.CurrentRow.Index);
            }
        }
        // Moves the current cell to the first target row, column 0, before the values are written.
        dataGridViewMain.CurrentCell = dataGridViewMain.Rows[rowIndex].Cells[0];
        foreach (var row in rows)
        {
            for (var x = 0; x < dataGridViewMain.ColumnCount; x++)
            {
                // Each pasted line holds exactly one field per grid column, as built by
                // buttonShortcutPaste_Click.
                dataGridViewMain.Rows[rowIndex].Cells[x].Value = row[x];
            }
            rowIndex++;
        }
        dataGridViewMain_SelectCurrentCell();
    }

    /// <summary>
    /// Offset is -1 for up and 1 for down. The current cell is marked read-only first, and a
    /// placeholder target becomes a real row before the values are swapped across all columns.
    /// </summary>
    private void SwapRowWithNeighbour(int offset)
    {
        dataGridViewMain_AllowedToAccessReadOnlyCell();
        var currentCell = dataGridViewMain.CurrentCell;
        var targetCell = dataGridViewMain.Rows[currentCell.RowIndex + offset].Cells[currentCell.ColumnIndex];
        var targetWasNewRow = targetCell.OwningRow.IsNewRow;
        dataGridViewMain_DuplicateAddNewCells(targetCell);
        for (var x = 0; x < dataGridViewMain.ColumnCount; x++)
        {
            var sourceCell = dataGridViewMain.Rows[currentCell.RowIndex].Cells[x];
            var otherCell = dataGridViewMain.Rows[currentCell.RowIndex + offset].Cells[x];
            // Values are read as strings, so a non-string cell value is swapped as null.
            var otherValue = otherCell.Value as string;
            var sourceValue = sourceCell.Value as string;
            otherCell.Value = sourceValue;
            sourceCell.Value = otherValue;
        }
        // In both branches the current cell follows the moved values to the neighbour row, and
        // ReadOnly is cleared on the cell it leaves.
        if (targetWasNewRow)
        {
            dataGridViewMain.CurrentCell.ReadOnly = false;
            dataGridViewMain.CurrentCell = dataGridViewMain.Rows[currentCell.RowIndex + 1].Cells[currentCell.ColumnIndex];
        }
        else
        {
            currentCell.ReadOnly = false;
            dataGridViewMain.CurrentCell = targetCell;
        }
        dataGridViewMain_SelectCurrentCell();
    }

    private List<string> GetRows(int columnIndex, int rowStart)
    {
        // Takes RowCount - 1 - rowStart rows, leaving out the last row, the placeholder. Example:
        // 4 grid rows with rowStart 0 give indices 0, 1 and 2.
        return Enumerable.Range(rowStart, dataGridViewMain.RowCount - 1 - rowStart)
            .Select(index => (string)dataGridViewMain.Rows[index].Cells[columnIndex].Value)
            .ToList();
    }

    /// <summary>
    /// Commits the pending edit, then marks the current cell read-only;
    /// dataGridViewMain_SelectCurrentCell or SwapRowWithNeighbour clears the flag after the value
    /// is written.
    /// </summary>
    private void dataGridViewMain_AllowedToAccessReadOnlyCell()
    {
        dataGridViewMain.EndEdit();
        dataGridViewMain.CurrentCell.ReadOnly = true;
    }

    /// <summary>
    /// On the placeholder row: adds a real row just above it, clears ReadOnly on the cell left
    /// behind, moves to the same column of the added row and marks that cell read-only.
    /// </summary>
    private void dataGridViewMain_EndOfNewRowRowLeft()
    {
        if (dataGridViewMain.CurrentRow.IsNewRow)
        {
            dataGridViewMain.Rows.Add();
            dataGridViewMain.CurrentCell.ReadOnly = false;
            dataGridViewMain.CurrentCell =
                dataGridViewMain.Rows[dataGridViewMain.CurrentCell.RowIndex - 1]
                    .Cells[dataGridViewMain.CurrentCell.ColumnIndex];
            dataGridViewMain_AllowedToAccessReadOnlyCell();
        }
    }

    /// <summary>
    /// Turns a placeholder neighbour into a real row; the read-only marking applies to the current
    /// cell, not to the cell passed in.
    /// </summary>
    private void dataGridViewMain_DuplicateAddNewCells(DataGridViewCell cell)
    {
        if (cell.OwningRow.IsNewRow)
        {
            dataGridViewMain.Rows.Add();
            dataGridViewMain_AllowedToAccessReadOnlyCell();
        }
    }

    private void dataGridViewMain_SelectCurrentCell()
    {
        dataGridViewMain.Focus();
        dataGridViewMain.CurrentCell.ReadOnly = false;

        var action = dataGridViewMain.CurrentCell;
        // Clearing and resetting CurrentCell leaves and re-enters the cell, so CellEnter runs
        // again and refreshes the combo box and button states.
        dataGridViewMain.CurrentCell = null;
        dataGridViewMain.CurrentCell = action;
    }

    private void comboBoxValues_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
        {
            // Enter applies the value only when some text in the combo box's edit field is
            // selected.
            if (!string.IsNullOrWhiteSpace(comboBoxValues.SelectedText))
            {
                toolStripButtonApplyValue_Click(this, EventArgs.Empty);
            }
        }
    }


    private void buttonOpenSelect_Click(object sender, EventArgs e)
    {
        // Finds the source the combo box was last filled from; when no source matches, nothing
        // opens. The dialog gets the current lists, the separator and the cell text, and on OK the
        // cell receives the checked items joined with the separator.
        var id = (Guid)comboBoxValues.Tag;
        if (dataGridViewMain.CurrentCell != null)
        {
            var source = optionsColumnDataSource.Items.FirstOrDefault(z => z.Id == id);
            if (source != null)
            {
                using (var frmSource = new SelectionDialog())
                {
                    frmSource.SetManagedLists(accessAllOtherLists());
                    frmSource.LoadItems(source, textBox_separator.Text, dataGridViewMain.CurrentCell.Value as string);
                    if (frmSource.ShowDialog() == DialogResult.OK)
                    {
                        dataGridViewMain_AllowedToAccessReadOnlyCell();
                        dataGridViewMain.CurrentCell.Value = frmSource.JoinCheckedItems(textBox_separator.Text);
                        dataGridViewMain_SelectCurrentCell();
                    }
                }
            }
        }
    }

    private void buttonShortcutPaste_Click(object sender, EventArgs e)
    {
        // Runs only when the clipboard holds comma-separated data, which is read as a stream.
        var dataObject = Clipboard.GetDataObject();

        if (dataObject.GetDataPresent(DataFormats.CommaSeparatedValue))
        {
            using (var textReader = new StreamReader((Stream)dataObject.GetData(DataFormats.CommaSeparatedValue)))
            {
                var reader = textReader;
                // Fields are split by the current culture's list separator; records that are empty
                // or whose first field equals a fixed resource string are skipped.
                var configCsvHelper = new Configuration
                {
                    CultureInfo = System.Globalization.CultureInfo.CurrentCulture,
                    Delimiter = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator,
                    ShouldSkipRecord = row => row.Length == 0 || row[0] == StringResourceDecoder.GetString(-1819897539)
                };
                using (var csv = new CsvReader(reader, configCsvHelper))
                {
                    try
                    {
                        // Each record is read into exactly one field per grid column; rows are
                        // collected first and inserted only after the whole text has been read.
                        var allRows = new List<List<string>>();
                        while (csv.Read())
                        {
                            var line = new List<string>();
                            for (var i = 0; i <= dataGridViewMain.Columns.Count - 1; i++)
                            {
                                line.Add(csv.GetField(i));
                            }
                            allRows.Add(line);
                        }
                        InsertRowsAsBulk(allRows);
                    }
                    catch (Exception exc)
                    {
                        // Shows the inner exception's message when there is one, else the
                        // exception's own.
                        MessageBox.Show(ResourceText.ErrorWhileParsingSeparatedData() + StringResourceDecoder.GetString(-1819876971) + (exc.InnerException ?? exc).Message);
                    }
                }
            }
        }
    }

    private void buttonOpenFile_Click(object sender, EventArgs e)
    {
        openFileDialog_ExcelFile.Filter = ResourceText.FilterForAttachedExcelFile();
        // Starts the dialog at the current path; choosing a file changes the path text, whose
        // TextChanged handler reloads the grid when the file exists.
        openFileDialog_ExcelFile.FileName = textBoxExcelPath.Text;
        if (openFileDialog_ExcelFile.ShowDialog() == DialogResult.OK)
        {
            textBoxExcelPath.Text = openFileDialog_ExcelFile.FileName;
        }
    }

    private void checkBoxManageExcel_Click(object sender, EventArgs e)
    {
        // AutoCheck is off, so the check state changes only here. Turning the mode on asks first
        // when any row after the first holds text; turning it off needs no question. Both paths
        // then refresh states and reload from the file if the box is checked.
        if (!checkBoxManageExcel.Checked)
        {
            if (!DataGridViewContainsEnteredNonHeaderContent() ||
                MessageBox.Show(ResourceText.TextReallyDiscardEnteredContent(), ResourceText.AttentionCaption(), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                checkBoxManageExcel.Checked = true;
            }
        }
        else
        {
            checkBoxManageExcel.Checked = false;
        }
        RefreshColumnManagment();
        ReadExcelFileData();
    }

    private bool DataGridViewContainsEnteredNonHeaderContent()
    {
        // Starts at row 1, so text in the first row alone does not trigger the question.
        for (var y = 1; y < dataGridViewMain.RowCount; y++)
        {
            for (var x = 0; x < dataGridViewMain.ColumnCount; x++)
            {
                if (!string.IsNullOrEmpty(dataGridViewMain.Rows[y].Cells[x].Value as string))
                {
                    return true;
                }
            }
        }
        return false;
    }

    private void textBoxExcelPath_TextChanged(object sender, EventArgs e)
    {
        // Reloads on each path change once loading is done, and only while the text names an
        // existing file.
        if (!suspendLayoutEvents && File.Exists(textBoxExcelPath.Text))
        {
            ReadExcelFileData();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            components?.Dispose();
        }
        base.Dispose(disposing);
    }

    private IContainer components;
    private TableLayoutPanel tableLayoutPanelGrid;
    private Label labelName;
    private TextBox textBoxName;
    private DataGridView dataGridViewMain;
    private Label labelColumnCount;
    private NumericUpDown numericUpDown_ColumnCount;
    private FlowLayoutPanel flowLayoutPanelManageColumns;
    /// <summary>
    /// Designer sample column control; LoadFromManagedList clears it from the panel.
    /// </summary>
    private UserControlManageColumn userControlManageColumn1;
    private DataGridViewTextBoxColumn column1;
    private DataGridViewTextBoxColumn column2;
    private DataGridViewTextBoxColumn column3;
    private DpiScaledToolStrip toolStripRows;
    private ToolStripButton toolStripButtonDeleteRow;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripButton toolStripButtonRowUp;
    private ToolStripButton toolStripButtonRowDown;
    private ToolStripSeparator toolStripSeparator2;
    private Panel panelSeparatorLine;
    private DpiScaledToolStrip toolStripValues;
    private ToolStripLabel toolStripLabelValues;
    private ToolStripComboBox comboBoxValues;
    private ToolStripButton toolStripButtonPreviousValue;
    private ToolStripButton toolStripButtonNextValue;
    private TableLayoutPanel tableLayoutPanelHeader;
    private ToolStripButton toolStripButtonApplyValue;
    private ToolStripButton toolStripButtonInsertRow;
    private ToolStripButton toolStripButtonInsertRowBelow;
    private ToolStripButton toolStripButtonDuplicateRow;
    private Label labelSeparator;
    private FlowLayoutPanel flowLayoutPanelSeparator;
    private TextBox textBox_separator;
    private Label labelSeparatorHint1;
    private ToolStripSeparator toolStripSeparator1;
    private Label labelSeparatorHint2;
    private ToolStripSeparator toolStripSeparatorValues;
    private ToolStripButton toolStripButtonOpenSelect;
    private ToolStripButton toolStripButtonShortcutPaste;
    private TableLayoutPanel tableLayoutPanelExcelPath;
    private TextBox textBoxExcelPath;
    private Button buttonOpenFile;
    private CheckBox checkBoxManageExcel;
    private OpenFileDialog openFileDialog_ExcelFile;

    /// <summary>
    /// Builds and lays out the child controls and wires their events. The column count has a
    /// minimum of 1, the grid enters edit mode on cell entry, the spreadsheet check box has
    /// AutoCheck off, and the separator box shares the name box's TextChanged handler.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(ManagedListEditor));
        var dataGridViewCellStyle1 = new DataGridViewCellStyle();
        tableLayoutPanelGrid = new TableLayoutPanel();
        panelSeparatorLine = new Panel();
        toolStripValues = new DpiScaledToolStrip();
        toolStripLabelValues = new ToolStripLabel();
        toolStripButtonPreviousValue = new ToolStripButton();
        toolStripButtonNextValue = new ToolStripButton();
        comboBoxValues = new ToolStripComboBox();
        toolStripButtonApplyValue = new ToolStripButton();
        toolStripSeparatorValues = new ToolStripSeparator();
        toolStripButtonOpenSelect = new ToolStripButton();
        toolStripRows = new DpiScaledToolStrip();
        toolStripButtonInsertRow = new ToolStripButton();
        toolStripButtonInsertRowBelow = new ToolStripButton();
        toolStripButtonShortcutPaste = new ToolStripButton();
        toolStripSeparator1 = new ToolStripSeparator();
        toolStripButtonDuplicateRow = new ToolStripButton();
        toolStripSeparator2 = new ToolStripSeparator();
        toolStripButtonDeleteRow = new ToolStripButton();
        toolStripSeparator3 = new ToolStripSeparator();
        toolStripButtonRowUp = new ToolStripButton();
        toolStripButtonRowDown = new ToolStripButton();
        dataGridViewMain = new DataGridView();
        column1 = new DataGridViewTextBoxColumn();
        column2 = new DataGridViewTextBoxColumn();
        column3 = new DataGridViewTextBoxColumn();
        labelName = new Label();
        textBoxName = new TextBox();
        labelColumnCount = new Label();
        numericUpDown_ColumnCount = new NumericUpDown();
        flowLayoutPanelManageColumns = new FlowLayoutPanel();
        userControlManageColumn1 = new UserControlManageColumn();
        tableLayoutPanelHeader = new TableLayoutPanel();
        tableLayoutPanelExcelPath = new TableLayoutPanel();
        buttonOpenFile = new Button();
        textBoxExcelPath = new TextBox();
        checkBoxManageExcel = new CheckBox();
        labelSeparator = new Label();
        flowLayoutPanelSeparator = new FlowLayoutPanel();
        textBox_separator = new TextBox();
        labelSeparatorHint1 = new Label();
        labelSeparatorHint2 = new Label();
        openFileDialog_ExcelFile = new OpenFileDialog();
        tableLayoutPanelGrid.SuspendLayout();
        toolStripValues.SuspendLayout();
        toolStripRows.SuspendLayout();
        ((ISupportInitialize)dataGridViewMain).BeginInit();
        ((ISupportInitialize)numericUpDown_ColumnCount).BeginInit();
        flowLayoutPanelManageColumns.SuspendLayout();
        tableLayoutPanelHeader.SuspendLayout();
        tableLayoutPanelExcelPath.SuspendLayout();
        flowLayoutPanelSeparator.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanelGrid
        // 
        resources.ApplyResources(tableLayoutPanelGrid, StringResourceDecoder.GetString(-1819879408));
        tableLayoutPanelGrid.Controls.Add(panelSeparatorLine, 0, 0);
        tableLayoutPanelGrid.Controls.Add(toolStripValues, 0, 2);
        tableLayoutPanelGrid.Controls.Add(toolStripRows, 0, 1);
        tableLayoutPanelGrid.Controls.Add(dataGridViewMain, 0, 3);
        tableLayoutPanelGrid.Name = StringResourceDecoder.GetString(-1819879408);
        // 
        // panelSeparatorLine
        // 
        resources.ApplyResources(panelSeparatorLine, StringResourceDecoder.GetString(-1819888107));
        panelSeparatorLine.BackColor = Color.Gray;
        panelSeparatorLine.Name = StringResourceDecoder.GetString(-1819888107);
        // 
        // toolStripValues
        // 
        resources.ApplyResources(toolStripValues, StringResourceDecoder.GetString(-1819897517));
        toolStripValues.GripStyle = ToolStripGripStyle.Hidden;
        toolStripValues.Items.AddRange(new ToolStripItem[] { toolStripLabelValues, toolStripButtonPreviousValue, toolStripButtonNextValue, comboBoxValues, toolStripButtonApplyValue, toolStripSeparatorValues, toolStripButtonOpenSelect });
        toolStripValues.Name = StringResourceDecoder.GetString(-1819897517);
        // 
        // toolStripLabelValues
        // 
        resources.ApplyResources(toolStripLabelValues, StringResourceDecoder.GetString(-1819888978));
        toolStripLabelValues.Name = StringResourceDecoder.GetString(-1819888978);
        // 
        // toolStripButtonPreviousValue
        // 
        resources.ApplyResources(toolStripButtonPreviousValue, StringResourceDecoder.GetString(-1819897536));
        toolStripButtonPreviousValue.DisplayStyle = ToolStripItemDisplayStyle.Image;
        toolStripButtonPreviousValue.Image = ImageResources.Image37();
        toolStripButtonPreviousValue.Name = StringResourceDecoder.GetString(-1819897536);
        toolStripButtonPreviousValue.Click += new EventHandler(toolStripButtonPreviousValue_Click);
        // 
        // toolStripButtonNextValue
        // 
        resources.ApplyResources(toolStripButtonNextValue, StringResourceDecoder.GetString(-1819897473));
        toolStripButtonNextValue.DisplayStyle = ToolStripItemDisplayStyle.Image;
        toolStripButtonNextValue.Image = ImageResources.Image38();
        toolStripButtonNextValue.Name = StringResourceDecoder.GetString(-1819897473);
        toolStripButtonNextValue.Click += new EventHandler(toolStripButtonNextValue_Click);
        // 
        // comboBoxValues
        // 
        resources.ApplyResources(comboBoxValues, StringResourceDecoder.GetString(-1819897494));
        comboBoxValues.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        comboBoxValues.AutoCompleteSource = AutoCompleteSource.ListItems;
        comboBoxValues.Name = StringResourceDecoder.GetString(-1819897494);
        comboBoxValues.KeyUp += new KeyEventHandler(comboBoxValues_KeyUp);
        // 
        // toolStripButtonApplyValue
        // 
        resources.ApplyResources(toolStripButtonApplyValue, StringResourceDecoder.GetString(-1819897721));
        toolStripButtonApplyValue.Image = ImageResources.ImageResourceApplyValue();
        toolStripButtonApplyValue.Margin = new Padding(3, 1, 0, 2);
        toolStripButtonApplyValue.Name = StringResourceDecoder.GetString(-1819897721);
        toolStripButtonApplyValue.Click += new EventHandler(toolStripButtonApplyValue_Click);
        // 
        // toolStripSeparatorValues
        // 
        resources.ApplyResources(toolStripSeparatorValues, StringResourceDecoder.GetString(-1819890466));
        toolStripSeparatorValues.Margin = new Padding(1, 0, 7, 0);
        toolStripSeparatorValues.Name = StringResourceDecoder.GetString(-1819890466);
        // 
        // toolStripButtonOpenSelect
        // 
        resources.ApplyResources(toolStripButtonOpenSelect, StringResourceDecoder.GetString(-1819897680));
        toolStripButtonOpenSelect.Image = ImageResources.Image42();
        toolStripButtonOpenSelect.Name = StringResourceDecoder.GetString(-1819897680);
        toolStripButtonOpenSelect.Click += new EventHandler(buttonOpenSelect_Click);
        // 
        // toolStripRows
        // 
        resources.ApplyResources(toolStripRows, StringResourceDecoder.GetString(-1819892748));
        toolStripRows.GripStyle = ToolStripGripStyle.Hidden;
        toolStripRows.Items.AddRange(new ToolStripItem[] { toolStripButtonInsertRow, toolStripButtonInsertRowBelow, toolStripButtonShortcutPaste, toolStripSeparator1, toolStripButtonDuplicateRow, toolStripSeparator2, toolStripButtonDeleteRow, toolStripSeparator3, toolStripButtonRowUp, toolStripButtonRowDown });
        toolStripRows.Name = StringResourceDecoder.GetString(-1819892748);
        // 
        // toolStripButtonInsertRow
        // 
        resources.ApplyResources(toolStripButtonInsertRow, StringResourceDecoder.GetString(-1819897683));
        toolStripButtonInsertRow.Image = ImageResources.Image49();
        toolStripButtonInsertRow.Name = StringResourceDecoder.GetString(-1819897683);
        toolStripButtonInsertRow.Click += new EventHandler(toolStripButtonInsertRow_Click);
        // 
        // toolStripButtonInsertRowBelow
        // 
        resources.ApplyResources(toolStripButtonInsertRowBelow, StringResourceDecoder.GetString(-1819897662));
        toolStripButtonInsertRowBelow.Image = ImageResources.Image49();
        toolStripButtonInsertRowBelow.Name = StringResourceDecoder.GetString(-1819897662);
        toolStripButtonInsertRowBelow.Click += new EventHandler(toolStripButtonInsertRowBelow_Click);
        // 
        // toolStripButtonShortcutPaste
        // 
        resources.ApplyResources(toolStripButtonShortcutPaste, StringResourceDecoder.GetString(-1819897605));
        toolStripButtonShortcutPaste.Image = ImageResources.Image48();
        toolStripButtonShortcutPaste.Name = StringResourceDecoder.GetString(-1819897605);
        toolStripButtonShortcutPaste.Click += new EventHandler(buttonShortcutPaste_Click);
        // 
        // toolStripSeparator1
        // 
        resources.ApplyResources(toolStripSeparator1, StringResourceDecoder.GetString(-1819890663));
        toolStripSeparator1.Margin = new Padding(1, 0, 7, 0);
        toolStripSeparator1.Name = StringResourceDecoder.GetString(-1819890663);
        // 
        // toolStripButtonDuplicateRow
        // 
        resources.ApplyResources(toolStripButtonDuplicateRow, StringResourceDecoder.GetString(-1819897839));
        toolStripButtonDuplicateRow.Image = ImageResources.Image51();
        toolStripButtonDuplicateRow.Name = StringResourceDecoder.GetString(-1819897839);
        toolStripButtonDuplicateRow.Click += new EventHandler(toolStripButtonDuplicateRow_Click);
        // 
        // toolStripSeparator2
        // 
        resources.ApplyResources(toolStripSeparator2, StringResourceDecoder.GetString(-1819888823));
        toolStripSeparator2.Margin = new Padding(1, 0, 7, 0);
        toolStripSeparator2.Name = StringResourceDecoder.GetString(-1819888823);
        // 
        // toolStripButtonDeleteRow
        // 
        resources.ApplyResources(toolStripButtonDeleteRow, StringResourceDecoder.GetString(-1819897848));
        toolStripButtonDeleteRow.Image = ImageResources.ImageResourceDeleteRow();
        toolStripButtonDeleteRow.Name = StringResourceDecoder.GetString(-1819897848);
        toolStripButtonDeleteRow.Click += new EventHandler(toolStripButtonDeleteRow_Click);
        // 
        // toolStripSeparator3
        // 
        resources.ApplyResources(toolStripSeparator3, StringResourceDecoder.GetString(-1819897820));
        toolStripSeparator3.Margin = new Padding(1, 0, 7, 0);
        toolStripSeparator3.Name = StringResourceDecoder.GetString(-1819897820);
        // 
        // toolStripButtonRowUp
        // 
        resources.ApplyResources(toolStripButtonRowUp, StringResourceDecoder.GetString(-1819897766));
        toolStripButtonRowUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
        toolStripButtonRowUp.Image = ImageResources.Image09();
        toolStripButtonRowUp.Name = StringResourceDecoder.GetString(-1819897766);
        toolStripButtonRowUp.Click += new EventHandler(toolStripButtonRowUp_Click);
        // 
        // toolStripButtonRowDown
        // 
        resources.ApplyResources(toolStripButtonRowDown, StringResourceDecoder.GetString(-1819897738));
        toolStripButtonRowDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
        toolStripButtonRowDown.Image = ImageResources.Image06();
        toolStripButtonRowDown.Name = StringResourceDecoder.GetString(-1819897738);
        toolStripButtonRowDown.Click += new EventHandler(toolStripButtonRowDown_Click);
        // 
        // dataGridViewMain
        // 
        resources.ApplyResources(dataGridViewMain, StringResourceDecoder.GetString(-1819878383));
        dataGridViewMain.AllowUserToResizeColumns = false;
        dataGridViewMain.AllowUserToResizeRows = false;
        dataGridViewMain.BackgroundColor = Color.White;
        dataGridViewMain.BorderStyle = BorderStyle.None;
        dataGridViewMain.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = SystemColors.Control;
        dataGridViewCellStyle1.Font = new Font(StringResourceDecoder.GetString(-1819884437), 9f);
        dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
        dataGridViewMain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        dataGridViewMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridViewMain.Columns.AddRange(new DataGridViewColumn[] { column1, column2, column3 });
        dataGridViewMain.EditMode = DataGridViewEditMode.EditOnEnter;
        dataGridViewMain.Name = StringResourceDecoder.GetString(-1819878383);
        dataGridViewMain.CellEnter += new DataGridViewCellEventHandler(dataGridViewMain_CellEnter);
        // 
        // column1
        // 
        column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        resources.ApplyResources(column1, StringResourceDecoder.GetString(-1819878397));
        column1.Name = StringResourceDecoder.GetString(-1819878397);
        column1.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // column2
        // 
        column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        resources.ApplyResources(column2, StringResourceDecoder.GetString(-1819878368));
        column2.Name = StringResourceDecoder.GetString(-1819878368);
        column2.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // column3
        // 
        column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        resources.ApplyResources(column3, StringResourceDecoder.GetString(-1819878335));
        column3.Name = StringResourceDecoder.GetString(-1819878335);
        column3.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // labelName
        // 
        resources.ApplyResources(labelName, StringResourceDecoder.GetString(-1819882497));
        labelName.Name = StringResourceDecoder.GetString(-1819882497);
        // 
        // textBoxName
        // 
        resources.ApplyResources(textBoxName, StringResourceDecoder.GetString(-1819892819));
        textBoxName.Name = StringResourceDecoder.GetString(-1819892819);
        textBoxName.TextChanged += new EventHandler(textBoxName_TextChanged);
        // 
        // labelColumnCount
        // 
        resources.ApplyResources(labelColumnCount, StringResourceDecoder.GetString(-1819882563));
        labelColumnCount.Name = StringResourceDecoder.GetString(-1819882563);
        // 
        // numericUpDown_ColumnCount
        // 
        resources.ApplyResources(numericUpDown_ColumnCount, StringResourceDecoder.GetString(-1819897760));
        numericUpDown_ColumnCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numericUpDown_ColumnCount.Name = StringResourceDecoder.GetString(-1819897760);
        numericUpDown_ColumnCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
        numericUpDown_ColumnCount.ValueChanged += new EventHandler(numericUpDown_ColumnCount_ValueChanged);
        // 
        // flowLayoutPanelManageColumns
        // 
        resources.ApplyResources(flowLayoutPanelManageColumns, StringResourceDecoder.GetString(-1819895907));
        tableLayoutPanelHeader.SetColumnSpan(flowLayoutPanelManageColumns, 3);
        flowLayoutPanelManageColumns.Controls.Add(userControlManageColumn1);
        flowLayoutPanelManageColumns.Name = StringResourceDecoder.GetString(-1819895907);
        // 
        // userControlManageColumn1
        // 
        resources.ApplyResources(userControlManageColumn1, StringResourceDecoder.GetString(-1819895925));
        userControlManageColumn1.BackColor = SystemColors.Control;
        userControlManageColumn1.Name = StringResourceDecoder.GetString(-1819895925);
        userControlManageColumn1.SetDataSourceChangedHandler(null);
        userControlManageColumn1.SetAcceptedHandler(null);
        userControlManageColumn1.SetCancelledHandler(null);
        userControlManageColumn1.SetTextCommittedHandler(null);
        userControlManageColumn1.SetRefreshedHandler(null);
        // 
        // tableLayoutPanelHeader
        // 
        resources.ApplyResources(tableLayoutPanelHeader, StringResourceDecoder.GetString(-1819895902));
        tableLayoutPanelHeader.Controls.Add(textBoxName, 1, 0);
        tableLayoutPanelHeader.Controls.Add(labelName, 0, 0);
        tableLayoutPanelHeader.Controls.Add(flowLayoutPanelManageColumns, 0, 4);
        tableLayoutPanelHeader.Controls.Add(tableLayoutPanelExcelPath, 1, 1);
        tableLayoutPanelHeader.Controls.Add(checkBoxManageExcel, 0, 1);
        tableLayoutPanelHeader.Controls.Add(labelColumnCount, 0, 3);
        tableLayoutPanelHeader.Controls.Add(labelSeparator, 0, 2);
        tableLayoutPanelHeader.Controls.Add(numericUpDown_ColumnCount, 1, 3);
        tableLayoutPanelHeader.Controls.Add(flowLayoutPanelSeparator, 1, 2);
        tableLayoutPanelHeader.Name = StringResourceDecoder.GetString(-1819895902);
        // 
        // tableLayoutPanelExcelPath
        // 
        resources.ApplyResources(tableLayoutPanelExcelPath, StringResourceDecoder.GetString(-1819895856));
        tableLayoutPanelExcelPath.Controls.Add(buttonOpenFile, 0, 0);
        tableLayoutPanelExcelPath.Controls.Add(textBoxExcelPath, 0, 0);
        tableLayoutPanelExcelPath.Name = StringResourceDecoder.GetString(-1819895856);
        // 
        // buttonOpenFile
        // 
        resources.ApplyResources(buttonOpenFile, StringResourceDecoder.GetString(-1819895869));
        buttonOpenFile.Name = StringResourceDecoder.GetString(-1819895869);
        buttonOpenFile.UseVisualStyleBackColor = true;
        buttonOpenFile.Click += new EventHandler(buttonOpenFile_Click);
        // 
        // textBoxExcelPath
        // 
        resources.ApplyResources(textBoxExcelPath, StringResourceDecoder.GetString(-1819895838));
        textBoxExcelPath.HideSelection = false;
        textBoxExcelPath.Name = StringResourceDecoder.GetString(-1819895838);
        textBoxExcelPath.TextChanged += new EventHandler(textBoxExcelPath_TextChanged);
        // 
        // checkBoxManageExcel
        // 
        resources.ApplyResources(checkBoxManageExcel, StringResourceDecoder.GetString(-1819896038));
        checkBoxManageExcel.AutoCheck = false;
        checkBoxManageExcel.Name = StringResourceDecoder.GetString(-1819896038);
        checkBoxManageExcel.UseVisualStyleBackColor = true;
        checkBoxManageExcel.Click += new EventHandler(checkBoxManageExcel_Click);
        // 
        // labelSeparator
        // 
        resources.ApplyResources(labelSeparator, StringResourceDecoder.GetString(-1819879265));
        labelSeparator.Name = StringResourceDecoder.GetString(-1819879265);
        // 
        // flowLayoutPanelSeparator
        // 
        resources.ApplyResources(flowLayoutPanelSeparator, StringResourceDecoder.GetString(-1819877576));
        flowLayoutPanelSeparator.Controls.Add(textBox_separator);
        flowLayoutPanelSeparator.Controls.Add(labelSeparatorHint1);
        flowLayoutPanelSeparator.Controls.Add(labelSeparatorHint2);
        flowLayoutPanelSeparator.Name = StringResourceDecoder.GetString(-1819877576);
        // 
        // textBox_separator
        // 
        resources.ApplyResources(textBox_separator, StringResourceDecoder.GetString(-1819896013));
        textBox_separator.Name = StringResourceDecoder.GetString(-1819896013);
        textBox_separator.TextChanged += new EventHandler(textBoxName_TextChanged);
        // 
        // labelSeparatorHint1
        // 
        resources.ApplyResources(labelSeparatorHint1, StringResourceDecoder.GetString(-1819879307));
        labelSeparatorHint1.Name = StringResourceDecoder.GetString(-1819879307);
        // 
        // labelSeparatorHint2
        // 
        resources.ApplyResources(labelSeparatorHint2, StringResourceDecoder.GetString(-1819886651));
        labelSeparatorHint2.Name = StringResourceDecoder.GetString(-1819886651);
        // 
        // openFileDialog_ExcelFile
        // 
        openFileDialog_ExcelFile.FileName = StringResourceDecoder.GetString(-1819896031);
        resources.ApplyResources(openFileDialog_ExcelFile, StringResourceDecoder.GetString(-1819895973));
        // 
        // ManagedListEditor
        // 
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Control;
        this.Controls.Add(tableLayoutPanelGrid);
        this.Controls.Add(tableLayoutPanelHeader);
        this.Name = StringResourceDecoder.GetString(-1819895945);
        this.Load += new EventHandler(ManagedListEditor_Load);
        tableLayoutPanelGrid.ResumeLayout(false);
        tableLayoutPanelGrid.PerformLayout();
        toolStripValues.ResumeLayout(false);
        toolStripValues.PerformLayout();
        toolStripRows.ResumeLayout(false);
        toolStripRows.PerformLayout();
        ((ISupportInitialize)dataGridViewMain).EndInit();
        ((ISupportInitialize)numericUpDown_ColumnCount).EndInit();
        flowLayoutPanelManageColumns.ResumeLayout(false);
        flowLayoutPanelManageColumns.PerformLayout();
        tableLayoutPanelHeader.ResumeLayout(false);
        tableLayoutPanelHeader.PerformLayout();
        tableLayoutPanelExcelPath.ResumeLayout(false);
        tableLayoutPanelExcelPath.PerformLayout();
        flowLayoutPanelSeparator.ResumeLayout(false);
        flowLayoutPanelSeparator.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
