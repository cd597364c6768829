/*
 * Edits one CSV filter mapping. LoadMapping fills the controls from a CSVFilterMapping and binds
 * cbFields to the columns of a ManagedList, and BuildMapping reads the current selections back
 * into a new CSVFilterMapping. The selected email property decides which extra panel is shown: the
 * subject regex panel or the folder level panel. The constructor binds the enum combo boxes first,
 * and panel visibility stays off until LoadMapping has set every control.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

public sealed partial class CsvFilterMappingEditor : UserControl
{
    /// <summary>
    /// Starts true so that SelectedIndexChanged events raised while data sources are bound, and
    /// while LoadMapping assigns values, do not toggle panels. Only the end of LoadMapping clears
    /// it.
    /// </summary>
    private bool suppressVisibilityUpdate = true;

    public CsvFilterMappingEditor()
    {
        InitializeComponent();
        if (!DesignMode)
            InitializeSettings();
    }

    /// <summary>
    /// With no column selected, the column id falls back to Guid.Empty. The enum casts unbox
    /// SelectedValue, so both enum combo boxes need a selection.
    /// </summary>
    public CSVFilterMapping BuildMapping()
    {
        return new CSVFilterMapping()
        {
            ColumnIdEmailProperty = (cbFields.SelectedValue as Guid?) ?? Guid.Empty,
            EmailProperty = (CSVMappingEmailProperties.EmailProperties)cbEmailProperty.SelectedValue,
            SubjectRegex = txtSubjectRegex.Text,
            ParentFolderNameLevel = (int)numFolderLevel.Value,
            LevelDirection = (CSVFilterMapping.LevelDirections)cbLevelDirection.SelectedValue
        };
    }

    public void LoadMapping(ManagedList list, CSVFilterMapping data)
    {
        lFieldsList = list;

        SetFields(list);

        // The saved column is reselected only if the list still has a column with that id.
        // Otherwise cbFields keeps whatever selection the rebinding left.
        if (list?.Columns.Any(col => col.Id == data.ColumnIdEmailProperty) == true)
        {
            cbFields.SelectedValue = (Guid)data.ColumnIdEmailProperty;
        }

        cbEmailProperty.SelectedValue = (CSVMappingEmailProperties.EmailProperties)data.EmailProperty;

        txtSubjectRegex.Text = data.SubjectRegex;
        // The designer sets numFolderLevel's Minimum to 1, so NumericUpDown rejects a stored level
        // below 1.
        numFolderLevel.Value = (int)data.ParentFolderNameLevel;
        cbLevelDirection.SelectedValue = (CSVFilterMapping.LevelDirections)data.LevelDirection;

        // Visibility is switched on only after every control holds loaded values. It is then
        // applied once, because selection changes made earlier were ignored.
        suppressVisibilityUpdate = false;

        UpdateVisibleDataMappings();
    }

    public void UpdateGroupTitle(int i)
    {
        gbMapping.Text = ResourceText.LabelSettingCSVFilterGroup().Trim() + StringResourceDecoder.GetString(-1819878167) + i.ToString();
    }

    public void RefreshColumnSelection(ManagedList list)
    {
        // The selection is captured before SetFields replaces the data source, then restored only
        // if that id is still among the new columns.
        Guid columnId = (cbFields.SelectedValue as Guid?) ?? Guid.Empty;

        SetFields(list);

        if (list?.Columns.Any(col => col.Id == columnId) == true)
        {
            cbFields.SelectedValue = columnId;
        }
    }

    /// <summary>
    /// Both enum combo boxes bind to IdLabelPair lists built from every enum value with its
    /// description. All three combo boxes use the same decoded member names.
    /// </summary>
    private void InitializeSettings()
    {
        cbEmailProperty.DisplayMember = StringResourceDecoder.GetString(-1819877829);
        cbEmailProperty.ValueMember = StringResourceDecoder.GetString(-1819883158);
        cbEmailProperty.DataSource = Enum.GetValues(typeof(CSVMappingEmailProperties.EmailProperties))
            .Cast<CSVMappingEmailProperties.EmailProperties>()
            .Select(x => new IdLabelPair<CSVMappingEmailProperties.EmailProperties, string>(x, CSVMappingEmailProperties.GetPropertyDescription(x)))
            .ToList();


        cbLevelDirection.DisplayMember = StringResourceDecoder.GetString(-1819877829);
        cbLevelDirection.ValueMember = StringResourceDecoder.GetString(-1819883158);
        cbLevelDirection.DataSource = Enum.GetValues(typeof(CSVFilterMapping.LevelDirections))
            .Cast<CSVFilterMapping.LevelDirections>()
            .Select(x => new IdLabelPair<CSVFilterMapping.LevelDirections, string>(x, CSVFilterMapping.GetDirectionDescription(x)))
            .ToList();
    }

    private void CbEmailProperty_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateVisibleDataMappings();
    }

    private void UpdateVisibleDataMappings()
    {
        if (suppressVisibilityUpdate)
            return;

        CSVMappingEmailProperties.EmailProperties emailProperty = (CSVMappingEmailProperties.EmailProperties)cbEmailProperty.SelectedValue;

        // Subject and Body share the regex panel. Any other property hides it.
        pSubject.Visible = (emailProperty == CSVMappingEmailProperties.EmailProperties.Subject || emailProperty == CSVMappingEmailProperties.EmailProperties.Body);

        pFolderName.Visible = (emailProperty == CSVMappingEmailProperties.EmailProperties.ParentFolderName);
    }

    private void SetFields(ManagedList list)
    {
        if (list == null)
            return;

        // USE ONLY THIS COMPOSITION TO SET DATASOURCE
        cbFields.DataSource = null;
        // The DataSource is cleared first because Items cannot be changed while bound. The members
        // are set before the new DataSource so that the binding uses them.
        cbFields.Items.Clear();
        cbFields.DisplayMember = StringResourceDecoder.GetString(-1819877829);
        cbFields.ValueMember = StringResourceDecoder.GetString(-1819883158);
        cbFields.DataSource = list.Columns.Select(x => new IdLabelPair<Guid, string>(x.Id, x.Name)).ToList();
    }
}
