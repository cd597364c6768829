/*
 * Edits one link-editing rule in a modal dialog and then starts the run. On Load, a newly
 * constructed LinkEditingInfo fills the data-source, filter, period and path controls. The
 * Link/Unlink choice comes from the task passed to SetTask, so SetTask must be called before the
 * form loads. _allFolders is the working folder list shared by Load, the add and remove buttons,
 * RefreshFolders and GetLinkEditingInfo. OK and Preview both go through EditString, which reads
 * every control back into a new LinkEditingInfo, saves it, checks that the old and new path parts
 * end alike, and then shows LinkEditingStatusForm modally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CysaVik;
using CysaVik.Classes._Filter;

public sealed class RuleEditorForm : Form
{
    /// <summary>
    /// Holds the value given to SetTask; LinkEditor_Load turns it into radio-button state, and
    /// nothing writes it back when the user switches between Link and Unlink.
    /// </summary>
    private LinkEditingInfo.Tasks _task;

    /// <summary>
    /// Raw folder paths, which may still contain whatever RefreshFolders converts for display; the
    /// add handler keeps entries unique, and GetLinkEditingInfo copies the list into the saved
    /// rule.
    /// </summary>
    private List<string> _allFolders = new List<string>();

    /// <summary>
    /// Constructor.
    /// </summary>
    public RuleEditorForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Returns the task.
    /// </summary>
    public LinkEditingInfo.Tasks GetTask()
    {
        // Returns only what SetTask stored; EditString reads the Link/Unlink radio buttons
        // directly, so a user's change on the Task tab is not reflected here.
        return _task;
    }

    /// <summary>
    /// Sets the task.
    /// </summary>
    public void SetTask(LinkEditingInfo.Tasks task)
    {
        // Has a visible effect only if called before the form's Load event, because
        // LinkEditor_Load is where the task is applied to the radio buttons.
        _task = task;
    }

    /// <summary>
    /// Loads the form.
    /// </summary>
    private void LinkEditor_Load(object sender, EventArgs e)
    {
        // string.Equals is ordinal and case-sensitive, so the control shows only for exactly "it";
        // its filter is still loaded and saved when hidden.
        _tbProcessFiles.Visible = Options.Instance.General.Language.Equals("it");
        // No list item is selected yet, so removal starts disabled;
        // _lvMyFolders_SelectedIndexChanged enables it later.
        _buRemoveSelectedDataFolder.Enabled = false;

        #region Data Source

        LinkEditingInfo linkEditingInfo = new LinkEditingInfo();
        // Setting Checked raises _rbFolder_CheckedChanged only when the value actually changes, so
        // _tlpFolders follows the source only when it differs from the designer state.
        _rbMailbox.Checked = linkEditingInfo.FolderSource.Source == FolderSource.Sources.Mailbox;
        _rbFolders.Checked = linkEditingInfo.FolderSource.Source == FolderSource.Sources.Folders;
        _chkIncludeSubFolders.Checked = linkEditingInfo.FolderSource.IncludeSubFolders;
        // ToList makes a separate list, so adding or removing folders does not alter the loaded
        // instance's collection.
        _allFolders = linkEditingInfo.FolderSource.Folders.ToList();
        RefreshFolders();

        #endregion

        #region Filter

        // For every text FilterControl the secondary value maps to the plain property and the
        // primary value to its DNC twin; GetLinkEditingInfo uses the same pairing, so both places
        // must change together.
        _tbFilterCategory.SetSecondaryValue(linkEditingInfo.Filter.SenderName);
        _tbFilterCategory.SetPrimaryValue(linkEditingInfo.Filter.SenderNameDNC);
        _tbFilterRecipientCategory.SetSecondaryValue(linkEditingInfo.Filter.SenderAddress);
        _tbFilterRecipientCategory.SetPrimaryValue(linkEditingInfo.Filter.SenderAddressDNC);
        _tbFilterRecipientCategory1.SetSecondaryValue(linkEditingInfo.Filter.RecipientName);
        _tbFilterRecipientCategory1.SetPrimaryValue(linkEditingInfo.Filter.RecipientNameDNC);
        _tbFilterRecipientCategory2.SetSecondaryValue(linkEditingInfo.Filter.RecipientAddress);
        _tbFilterRecipientCategory2.SetPrimaryValue(linkEditingInfo.Filter.RecipientAddressDNC);
        _tbFilterCategory1.SetSecondaryValue(linkEditingInfo.Filter.Subject);
        _tbFilterCategory1.SetPrimaryValue(linkEditingInfo.Filter.SubjectDNC);
        _tbFilterCategory2.SetSecondaryValue(linkEditingInfo.Filter.AttachmentName);
        _tbFilterCategory2.SetPrimaryValue(linkEditingInfo.Filter.AttachmentNameDNC);
        _tbFilterCategory3.SetSecondaryValue(linkEditingInfo.Filter.Body);
        _tbFilterCategory3.SetPrimaryValue(linkEditingInfo.Filter.BodyDNC);
        _tbFilterCategory4.SetSecondaryValue(linkEditingInfo.Filter.MessageHeader);
        _tbFilterCategory4.SetPrimaryValue(linkEditingInfo.Filter.MessageHeaderDNC);
        _tbMatchCategory.SetSecondaryValue(linkEditingInfo.Filter.EmailPath);
        _tbMatchCategory.SetPrimaryValue(linkEditingInfo.Filter.EmailPathDNC);
        // The typed controls take whole filter objects; the sender-type control uses
        // SetSenderFilter/GetSenderFilter instead of SetFilter/GetFilter.
        _tbFilterCategory6.SetFilter(linkEditingInfo.Filter.FileSize);
        _tbFilterCategory7.SetFilter(linkEditingInfo.Filter.AttachmentCount);
        _tbFilterCategory9.SetFilter(linkEditingInfo.Filter.Date);
        _tbFilterCategory11.SetSenderFilter(linkEditingInfo.Filter.SenderEmailType);
        _tbFilterCategory12.SetFilter(linkEditingInfo.Filter.EmailReadStatus);
        _tbFilterCategory13.SetFilter(linkEditingInfo.Filter.HasRepliedStatus);
        _tbFilterCategory14.SetFilter(linkEditingInfo.Filter.TaskStatus);
        _tbFilterRecipientCategory4.SetFilter(linkEditingInfo.Filter.RecipientType);
        // Category panels are loaded with SetFilter but read back with BuildFilter in
        // GetLinkEditingInfo.
        _tbFilterCategory15.SetFilter(linkEditingInfo.Filter.CategoryC);
        _tbFilterCategory16.SetFilter(linkEditingInfo.Filter.CategoryDNC);
        _tbProcessFiles.SetFilter(linkEditingInfo.Filter.EInvoiceType);
        _chkEvaluateLeadingAndTrailingSpaces.Checked = linkEditingInfo.Filter.EvaluateLeadingAndTrailingSpaces;

        #endregion

        #region Period

        _chkLimitPeriod.Checked = linkEditingInfo.Period.LimitPeriod;
        // Both dates start at the stored period.
        _dtpDateFrom.Value = linkEditingInfo.Period.DateFrom;
        // DateTimePicker.Value throws ArgumentOutOfRangeException when a stored date lies outside
        // the picker's MinDate..MaxDate range.
        _dtpDateTo.Value = linkEditingInfo.Period.DateTo;

        #endregion

        #region Task

        // If _task is neither Link nor Unlink, both buttons stay unchecked and GetLinkEditingInfo
        // falls back to Link.
        _rbLink.Checked = GetTask() == LinkEditingInfo.Tasks.Link;
        _rbUnlink.Checked = GetTask() == LinkEditingInfo.Tasks.Unlink;
        _tbOldPathPart.Text = linkEditingInfo.OldPathPart;
        _tbNewPathPart.Text = linkEditingInfo.NewPathPart;
        _chkReplacePathOnlyIfFileExists.Checked = linkEditingInfo.AdjustPathOnlyIfFileExists;

        #endregion
    }

    /// <summary>
    /// Handles the button Preview click event.
    /// </summary>
    private void _buPreview_Click(object sender, EventArgs e)
    {
        // Preview has no DialogResult, so the rule form stays open after the status dialog closes.
        EditString(true);
    }

    /// <summary>
    /// Handles the button OK click event.
    /// </summary>
    private void _buOK_Click(object sender, EventArgs e)
    {
        // _buOK carries DialogResult.OK, so the form closes once this handler returns, including
        // when EditString returns early at the separator warning.
        EditString(false);
    }

    /// <summary>
    /// Returns LinkEditingInfo.
    /// </summary>
    private LinkEditingInfo GetLinkEditingInfo()
    {
        // The nested member initializers (FolderSource = { ... }) set properties on the
        // sub-objects the LinkEditingInfo constructor already created rather than replacing them.
        // IncludeSubFolders is forced true for Mailbox: Mailbox checked with the box unchecked
        // still gives true. Task is Unlink only when _rbUnlink is checked; otherwise it is Link.
        return new LinkEditingInfo
        {
            FolderSource =
            {
                Source = _rbMailbox.Checked ? FolderSource.Sources.Mailbox : FolderSource.Sources.Folders,
                IncludeSubFolders = _chkIncludeSubFolders.Checked || _rbMailbox.Checked,
                Folders = _allFolders.ToList()
            },

            Filter =
            {
                SenderName = _tbFilterCategory.GetSecondaryValue(),
                SenderNameDNC = _tbFilterCategory.GetPrimaryValue(),
                SenderAddress = _tbFilterRecipientCategory.GetSecondaryValue(),
                SenderAddressDNC = _tbFilterRecipientCategory.GetPrimaryValue(),
                RecipientName = _tbFilterRecipientCategory1.GetSecondaryValue(),
                RecipientNameDNC = _tbFilterRecipientCategory1.GetPrimaryValue(),
                RecipientAddress = _tbFilterRecipientCategory2.GetSecondaryValue(),
                RecipientAddressDNC = _tbFilterRecipientCategory2.GetPrimaryValue(),
                Subject = _tbFilterCategory1.GetSecondaryValue(),
                SubjectDNC = _tbFilterCategory1.GetPrimaryValue(),
                AttachmentName = _tbFilterCategory2.GetSecondaryValue(),
                AttachmentNameDNC = _tbFilterCategory2.GetPrimaryValue(),
                Body = _tbFilterCategory3.GetSecondaryValue(),
                BodyDNC = _tbFilterCategory3.GetPrimaryValue(),
                MessageHeader = _tbFilterCategory4.GetSecondaryValue(),
                MessageHeaderDNC = _tbFilterCategory4.GetPrimaryValue(),
                EmailPath = _tbMatchCategory.GetSecondaryValue(),
                EmailPathDNC = _tbMatchCategory.GetPrimaryValue(),
                FileSize = _tbFilterCategory6.GetFilter(),
                AttachmentCount = _tbFilterCategory7.GetFilter(),
                Date = _tbFilterCategory9.GetFilter(),
                SenderEmailType = _tbFilterCategory11.GetSenderFilter(),
                EmailReadStatus = _tbFilterCategory12.GetFilter(),
                HasRepliedStatus = _tbFilterCategory13.GetFilter(),
                TaskStatus = _tbFilterCategory14.GetFilter(),
                RecipientType = _tbFilterRecipientCategory4.GetFilter(),
                CategoryC = _tbFilterCategory15.BuildFilter(),
                CategoryDNC = _tbFilterCategory16.BuildFilter(),
                EInvoiceType = _tbProcessFiles.GetFilter(),
                EvaluateLeadingAndTrailingSpaces = _chkEvaluateLeadingAndTrailingSpaces.Checked
            },

            Period =
            {
                LimitPeriod = _chkLimitPeriod.Checked,
                DateFrom = _dtpDateFrom.Value,
                DateTo = _dtpDateTo.Value
            },

            Task = _rbUnlink.Checked ? LinkEditingInfo.Tasks.Unlink : LinkEditingInfo.Tasks.Link,
            OldPathPart = _tbOldPathPart.Text,
            NewPathPart = _tbNewPathPart.Text,
            AdjustPathOnlyIfFileExists = _chkReplacePathOnlyIfFileExists.Checked
        };
    }

    /// <summary>
    /// Saves the settings and runs the link editing.
    /// </summary>
    /// <param name="preview">Create preview.</param>
    private void EditString(bool preview)
    {
        // The rule is built from the controls, not from _task, so Task here reflects the radio
        // buttons at click time.
        var linkEditingInfo = GetLinkEditingInfo();
        linkEditingInfo.StatusInfos.Clear();
        linkEditingInfo.Preview = preview;
        // Save runs before the separator check, so the settings persist even when the user stops
        // at the warning below.
        linkEditingInfo.Save();

        // Because && binds tighter than ||, the parts count as consistent when both end with "\",
        // both end with "/", or neither ends with a separator. Example: Old "C:\Data\" with New
        // "D:\Archive" is inconsistent; the message box appears, Yes returns without running, and
        // No continues. Unlink skips the check, and short-circuiting shows the box only for
        // inconsistent Link rules.
        if (linkEditingInfo.Task == LinkEditingInfo.Tasks.Link && 
            !(
              (linkEditingInfo.OldPathPart.EndsWith("\\") && linkEditingInfo.NewPathPart.EndsWith("\\")) ||
              (linkEditingInfo.OldPathPart.EndsWith("/") && linkEditingInfo.NewPathPart.EndsWith("/")) ||

              !(linkEditingInfo.OldPathPart.EndsWith("\\") || linkEditingInfo.OldPathPart.EndsWith("/")) &&
              !(linkEditingInfo.NewPathPart.EndsWith("\\") || linkEditingInfo.NewPathPart.EndsWith("/"))
            ) 
            && MessageBox.Show(ResourceText.WrongLinkMessage(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.YesNo) == DialogResult.Yes
           )
        {
            return;
        }

        // The status form gets the preview flag and the task from the saved rule, and is
        // configured before ShowDialog; using disposes it after the dialog closes.
        var linkEditingStatusForm = new LinkEditingStatusForm();
        linkEditingStatusForm.SetRunningInBackground(preview);
        linkEditingStatusForm.SetCurrentTask(linkEditingInfo.Task);
        using (linkEditingStatusForm)
        {
            linkEditingStatusForm.ShowDialog();
        }
    }
 
    /// <summary>
    /// Handles the MyFolders button Click event.
    /// </summary>
    private void _buSelectDataFolder_Click(object sender, EventArgs e)
    {
        // The finally block restores the cursor even if the picker throws.
        Cursor = Cursors.WaitCursor;
        try
        {
            using (var folderPickerForm = new FolderPickerForm())
            {
                // Adds only on OK and only if the path is not already listed; List.Contains uses
                // ordinal, case-sensitive string equality, so paths differing only in case are
                // both kept.
                if (folderPickerForm.ShowDialog() == DialogResult.OK && !_allFolders.Contains(folderPickerForm.GetResultPath()))
                {
                    _allFolders.Add(folderPickerForm.GetResultPath());
                    RefreshFolders();
                }
            }
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Refreshes the folders.
    /// </summary>
    private void RefreshFolders()
    {
        // Rebuilds the whole list from _allFolders. Blank or whitespace entries stay in the list
        // but are not shown. Each item displays the converted text while its Tag keeps the raw
        // path that the remove handler relies on.
        _lvMyFolders.Items.Clear();
        foreach (var folder in _allFolders.Where(folder => !string.IsNullOrWhiteSpace(folder)))
        {
            _lvMyFolders.Items.Add(new ListViewItem(SubFolderHelper.ReplaceEntitiesWithSlashes(folder))
            {
                Tag = folder
            });
        }
        // After the rebuild no item is selected, so removal is disabled until the user selects
        // one.
        _buRemoveSelectedDataFolder.Enabled = false;
    }

    /// <summary>
    /// Handles the MyFolders remove button Click event.
    /// </summary>
    private void _buRemoveSelectedDataFolder_Click(object sender, EventArgs e)
    {
        // The item's Tag holds the raw path, so the folder is removed from _allFolders by value;
        // RefreshFolders skips blank entries, so indexes need not match.
        // The path is read before the item is removed.
        _allFolders.Remove((string)_lvMyFolders.SelectedItems[0].Tag);
        // Only the first selected item is removed; the button is enabled only while a selection
        // exists, so SelectedItems[0] is present here.
        _lvMyFolders.Items.Remove(_lvMyFolders.SelectedItems[0]);
        // With several items selected, the others remain selected and the button stays enabled for
        // them.
        _buRemoveSelectedDataFolder.Enabled = _lvMyFolders.SelectedItems.Count > 0;
    }

    /// <summary>
    /// Handles the MyFolders list SelectedIndexChanged event.
    /// </summary>
    private void _lvMyFolders_SelectedIndexChanged(object sender, EventArgs e)
    {
        _buRemoveSelectedDataFolder.Enabled = _lvMyFolders.SelectedItems.Count > 0;
    }

    /// <summary>
    /// Handles the radiobutton folder CheckedChanged event.
    /// </summary>
    private void _rbFolder_CheckedChanged(object sender, EventArgs e)
    {
        // Wired to both data-source radio buttons, so the folder panel follows _rbFolders
        // whichever button changed.
        _tlpFolders.Enabled = _rbFolders.Checked;
    }

    /// <summary>
    /// Hanldes the date checkbox CheckedChanged event.
    /// </summary>
    private void _chkLimitPeriod_CheckedChanged(object sender, EventArgs e)
    {
        // The date pickers are editable only while the period limit is checked; their values are
        // saved either way.
        _tlpDates.Enabled = _chkLimitPeriod.Checked;
    }

    /// <summary>
    /// Handles the task radiobutton CheckedChanged event.
    /// </summary>
    private void _rbLink_CheckedChanged(object sender, EventArgs e)
    {
        // Wired to both task radio buttons; the old/new path fields and the file-exists option are
        // editable only for Link, though GetLinkEditingInfo saves them in both modes.
        _tlReplace.Enabled = _rbLink.Checked;
    }

    /// <summary>
    /// Disposes the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // InitializeComponent never assigns components, so it remains null and only the base
        // disposal runs.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private IContainer components = null;
    private TableLayoutPanel _tlpMain;
    private FlowLayoutPanel _flpButtons;
    private Button _buCancel;
    private Button _buOK;
    private TabControl _tcMain;
    private TabPage _tpDataSource;
    private TableLayoutPanel _tlpDataSource;
    private RadioButton _rbFolders;
    private RadioButton _rbMailbox;
    private Label _lbDataSource;
    private TabPage _tpFilter;
    private TabPage _tpPeriod;
    private TabPage _tpTask;
    private TableLayoutPanel _tlpFolders;
    private ListView _lvMyFolders;
    private ColumnHeader _chFolder;
    private Button _buRemoveSelectedDataFolder;
    private Button _buSelectDataFolder;
    private CheckBox _chkIncludeSubFolders;
    private GroupBox _gbFilter;
    private CheckBox _chkEvaluateLeadingAndTrailingSpaces;
    private Panel _pnFilter;
    private FileSizeFilterControl _tbFilterCategory6;
    private FilterControl _tbFilterCategory4;
    private FilterControl _tbFilterCategory3;
    private FilterControl _tbFilterCategory2;
    private FilterControl _tbFilterCategory1;
    private FilterControl _tbFilterRecipientCategory2;
    private FilterControl _tbFilterRecipientCategory1;
    private FilterControl _tbFilterRecipientCategory;
    private FilterControl _tbFilterCategory;
    private Button _buPreview;
    private TableLayoutPanel _tlpPeriod;
    private CheckBox _chkLimitPeriod;
    private TableLayoutPanel _tlpDates;
    private Label _lbDateFrom;
    private DateTimePicker _dtpDateFrom;
    private Label _lbDateTo;
    private DateTimePicker _dtpDateTo;
    private TableLayoutPanel _tlpTask;
    private RadioButton _rbLink;
    private RadioButton _rbUnlink;
    private TableLayoutPanel _tlReplace;
    private Label _lbNewPathPart;
    private Label _lbOldPathPart;
    private TextBox _tbOldPathPart;
    private TextBox _tbNewPathPart;
    private CheckBox _chkReplacePathOnlyIfFileExists;
    private FilterControl _tbMatchCategory;
    private NumberFilterControl _tbFilterCategory7;
    private DateFilterControl _tbFilterCategory9;
    private SenderEmailTypeFilterControl _tbFilterCategory11;
    private ReadStatusFilterControl _tbFilterCategory12;
    /// <summary>
    /// _tbFilterCategory15 feeds CategoryC and _tbFilterCategory16 feeds CategoryDNC.
    /// </summary>
    private CategoryFilterPanel _tbFilterCategory15;
    private CategoryFilterPanel _tbFilterCategory16;
    private HasRepliedFilterControl _tbFilterCategory13;
    private RecipientTypePanel _tbFilterRecipientCategory4;
    private TaskStatusFilterControl _tbFilterCategory14;
    /// <summary>
    /// The EInvoiceType filter control; LinkEditor_Load shows it only when the language option is
    /// "it".
    /// </summary>
    private EInvoiceTypeFilterControl _tbProcessFiles;

    /// <summary>
    /// Creates and lays out the controls, gives each filter control a default filter (statuses All,
    /// operators None, recipient type Originator only), and wires the event handlers, including
    /// Load. LinkEditor_Load then overwrites every filter with stored values. _buCancel's
    /// DialogResult.Cancel closes the form without calling EditString.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(RuleEditorForm));
        CategoryFilter categoryFilter1 = new CategoryFilter();
        CategoryFilter categoryFilter2 = new CategoryFilter();
        RecipientTypeFilter recipientTypeFilter1 = new RecipientTypeFilter();
        TaskStatusFilter taskStatusFilter1 = new TaskStatusFilter();
        HasRepliedStatusFilter hasRepliedStatusFilter1 = new HasRepliedStatusFilter();
        EmailReadStatusFilter emailReadStatusFilter1 = new EmailReadStatusFilter();
        SenderEmailTypeFilter senderEmailTypeFilter1 = new SenderEmailTypeFilter();
        DateFilter dateFilter1 = new DateFilter();
        NumberFilter numberFilter1 = new NumberFilter();
        FileSizeFilter fileSizeFilter1 = new FileSizeFilter();
        FileSizeValue fileSizeValue1 = new FileSizeValue();
        FileSizeValue fileSizeValue2 = new FileSizeValue();
        EInvoiceTypeFilter eInvoiceTypeFilter1 = new EInvoiceTypeFilter();
        _tlpMain = new TableLayoutPanel();
        _flpButtons = new FlowLayoutPanel();
        _buCancel = new Button();
        _buOK = new Button();
        _buPreview = new Button();
        _tcMain = new TabControl();
        _tpDataSource = new TabPage();
        _tlpDataSource = new TableLayoutPanel();
        _rbFolders = new RadioButton();
        _rbMailbox = new RadioButton();
        _lbDataSource = new Label();
        _tlpFolders = new TableLayoutPanel();
        _lvMyFolders = new ListView();
        _chFolder = new ColumnHeader();
        _buRemoveSelectedDataFolder = new Button();
        _buSelectDataFolder = new Button();
        _chkIncludeSubFolders = new CheckBox();
        _tpFilter = new TabPage();
        _gbFilter = new GroupBox();
        _chkEvaluateLeadingAndTrailingSpaces = new CheckBox();
        _pnFilter = new Panel();
        _tbFilterCategory16 = new CategoryFilterPanel();
        _tbFilterCategory15 = new CategoryFilterPanel();
        _tbFilterRecipientCategory4 = new RecipientTypePanel();
        _tbFilterCategory14 = new TaskStatusFilterControl();
        _tbFilterCategory13 = new HasRepliedFilterControl();
        _tbFilterCategory12 = new ReadStatusFilterControl();
        _tbFilterCategory11 = new SenderEmailTypeFilterControl();
        _tbFilterCategory9 = new DateFilterControl();
        _tbFilterCategory7 = new NumberFilterControl();
        _tbFilterCategory6 = new FileSizeFilterControl();
        _tbFilterCategory2 = new FilterControl();
        _tbMatchCategory = new FilterControl();
        _tbFilterCategory4 = new FilterControl();
        _tbFilterCategory3 = new FilterControl();
        _tbFilterCategory1 = new FilterControl();
        _tbFilterRecipientCategory1 = new FilterControl();
        _tbFilterRecipientCategory2 = new FilterControl();
        _tbFilterCategory = new FilterControl();
        _tbFilterRecipientCategory = new FilterControl();
        _tpPeriod = new TabPage();
        _tlpPeriod = new TableLayoutPanel();
        _chkLimitPeriod = new CheckBox();
        _tlpDates = new TableLayoutPanel();
        _lbDateTo = new Label();
        _lbDateFrom = new Label();
        _dtpDateFrom = new DateTimePicker();
        _dtpDateTo = new DateTimePicker();
        _tpTask = new TabPage();
        _tlpTask = new TableLayoutPanel();
        _rbLink = new RadioButton();
        _rbUnlink = new RadioButton();
        _tlReplace = new TableLayoutPanel();
        _lbNewPathPart = new Label();
        _lbOldPathPart = new Label();
        _tbOldPathPart = new TextBox();
        _tbNewPathPart = new TextBox();
        _chkReplacePathOnlyIfFileExists = new CheckBox();
        _tbProcessFiles = new EInvoiceTypeFilterControl();
        _tlpMain.SuspendLayout();
        _flpButtons.SuspendLayout();
        _tcMain.SuspendLayout();
        _tpDataSource.SuspendLayout();
        _tlpDataSource.SuspendLayout();
        _tlpFolders.SuspendLayout();
        _tpFilter.SuspendLayout();
        _gbFilter.SuspendLayout();
        _tpPeriod.SuspendLayout();
        _tlpPeriod.SuspendLayout();
        _tlpDates.SuspendLayout();
        _tpTask.SuspendLayout();
        _tlpTask.SuspendLayout();
        _tlReplace.SuspendLayout();
        SuspendLayout();
        // 
        // _tlpMain
        // 
        resources.ApplyResources(_tlpMain, StringResourceDecoder.GetString(-1819884464));
        _tlpMain.Controls.Add(_flpButtons, 0, 1);
        _tlpMain.Controls.Add(_tcMain, 0, 0);
        _tlpMain.Name = StringResourceDecoder.GetString(-1819884464);
        // 
        // _flpButtons
        // 
        resources.ApplyResources(_flpButtons, StringResourceDecoder.GetString(-1819877576));
        _flpButtons.BackColor = SystemColors.Control;
        _flpButtons.Controls.Add(_buCancel);
        _flpButtons.Controls.Add(_buOK);
        _flpButtons.Controls.Add(_buPreview);
        _flpButtons.Name = StringResourceDecoder.GetString(-1819877576);
        // 
        // _buCancel
        // 
        resources.ApplyResources(_buCancel, StringResourceDecoder.GetString(-1819877841));
        _buCancel.DialogResult = DialogResult.Cancel;
        _buCancel.Name = StringResourceDecoder.GetString(-1819877841);
        _buCancel.UseVisualStyleBackColor = true;
        // 
        // _buOK
        // 
        resources.ApplyResources(_buOK, StringResourceDecoder.GetString(-1819892705));
        _buOK.DialogResult = DialogResult.OK;
        _buOK.Name = StringResourceDecoder.GetString(-1819892705);
        _buOK.UseVisualStyleBackColor = true;
        _buOK.Click += new EventHandler(_buOK_Click);
        // 
        // _buPreview
        // 
        resources.ApplyResources(_buPreview, StringResourceDecoder.GetString(-1819892724));
        _buPreview.Name = StringResourceDecoder.GetString(-1819892724);
        _buPreview.UseVisualStyleBackColor = true;
        _buPreview.Click += new EventHandler(_buPreview_Click);
        // 
        // _tcMain
        // 
        _tcMain.Controls.Add(_tpDataSource);
        _tcMain.Controls.Add(_tpFilter);
        _tcMain.Controls.Add(_tpPeriod);
        _tcMain.Controls.Add(_tpTask);
        resources.ApplyResources(_tcMain, StringResourceDecoder.GetString(-1819879003));
        _tcMain.Name = StringResourceDecoder.GetString(-1819879003);
        _tcMain.SelectedIndex = 0;
        // 
        // _tpDataSource
        // 
        _tpDataSource.Controls.Add(_tlpDataSource);
        resources.ApplyResources(_tpDataSource, StringResourceDecoder.GetString(-1819892675));
        _tpDataSource.Name = StringResourceDecoder.GetString(-1819892675);
        _tpDataSource.UseVisualStyleBackColor = true;
        // 
        // _tlpDataSource
        // 
        resources.ApplyResources(_tlpDataSource, StringResourceDecoder.GetString(-1819892694));
        _tlpDataSource.Controls.Add(_rbFolders, 0, 2);
        _tlpDataSource.Controls.Add(_rbMailbox, 0, 1);
        _tlpDataSource.Controls.Add(_lbDataSource, 0, 0);
        _tlpDataSource.Controls.Add(_tlpFolders, 0, 3);
        _tlpDataSource.Name = StringResourceDecoder.GetString(-1819892694);
        // 
        // _rbFolders
        // 
        resources.ApplyResources(_rbFolders, StringResourceDecoder.GetString(-1819892648));
        _rbFolders.Name = StringResourceDecoder.GetString(-1819892648);
        _rbFolders.TabStop = true;
        _rbFolders.UseVisualStyleBackColor = true;
        _rbFolders.CheckedChanged += new EventHandler(_rbFolder_CheckedChanged);
        // 
        // _rbMailbox
        // 
        resources.ApplyResources(_rbMailbox, StringResourceDecoder.GetString(-1819892622));
        _rbMailbox.Name = StringResourceDecoder.GetString(-1819892622);
        _rbMailbox.TabStop = true;
        _rbMailbox.UseVisualStyleBackColor = true;
        _rbMailbox.CheckedChanged += new EventHandler(_rbFolder_CheckedChanged);
        // 
        // _lbDataSource
        // 
        resources.ApplyResources(_lbDataSource, StringResourceDecoder.GetString(-1819882497));
        _lbDataSource.Name = StringResourceDecoder.GetString(-1819882497);
        // 
        // _tlpFolders
        // 
        resources.ApplyResources(_tlpFolders, StringResourceDecoder.GetString(-1819892625));
        _tlpFolders.Controls.Add(_lvMyFolders, 0, 0);
        _tlpFolders.Controls.Add(_buRemoveSelectedDataFolder, 2, 1);
        _tlpFolders.Controls.Add(_buSelectDataFolder, 1, 1);
        _tlpFolders.Controls.Add(_chkIncludeSubFolders, 0, 1);
        _tlpFolders.Name = StringResourceDecoder.GetString(-1819892625);
        // 
        // _lvMyFolders
        // 
        resources.ApplyResources(_lvMyFolders, StringResourceDecoder.GetString(-1819890811));
        _lvMyFolders.Columns.AddRange(new ColumnHeader[] { _chFolder });
        _tlpFolders.SetColumnSpan(_lvMyFolders, 3);
        _lvMyFolders.HeaderStyle = ColumnHeaderStyle.None;
        _lvMyFolders.HideSelection = false;
        _lvMyFolders.Name = StringResourceDecoder.GetString(-1819890811);
        _lvMyFolders.UseCompatibleStateImageBehavior = false;
        _lvMyFolders.View = View.Details;
        _lvMyFolders.SelectedIndexChanged += new EventHandler(_lvMyFolders_SelectedIndexChanged);
        // 
        // _chFolder
        // 
        resources.ApplyResources(_chFolder, StringResourceDecoder.GetString(-1819879100));
        // 
        // _buRemoveSelectedDataFolder
        // 
        resources.ApplyResources(_buRemoveSelectedDataFolder, StringResourceDecoder.GetString(-1819890763));
        _buRemoveSelectedDataFolder.Image = ImageResources.Image17();
        _buRemoveSelectedDataFolder.Name = StringResourceDecoder.GetString(-1819890763);
        _buRemoveSelectedDataFolder.UseVisualStyleBackColor = true;
        _buRemoveSelectedDataFolder.Click += new EventHandler(_buRemoveSelectedDataFolder_Click);
        // 
        // _buSelectDataFolder
        // 
        resources.ApplyResources(_buSelectDataFolder, StringResourceDecoder.GetString(-1819890769));
        _buSelectDataFolder.Image = ImageResources.Image01();
        _buSelectDataFolder.Name = StringResourceDecoder.GetString(-1819890769);
        _buSelectDataFolder.UseVisualStyleBackColor = true;
        _buSelectDataFolder.Click += new EventHandler(_buSelectDataFolder_Click);
        // 
        // _chkIncludeSubFolders
        // 
        resources.ApplyResources(_chkIncludeSubFolders, StringResourceDecoder.GetString(-1819890727));
        _chkIncludeSubFolders.Name = StringResourceDecoder.GetString(-1819890727);
        _chkIncludeSubFolders.UseVisualStyleBackColor = true;
        // 
        // _tpFilter
        // 
        resources.ApplyResources(_tpFilter, StringResourceDecoder.GetString(-1819892871));
        _tpFilter.Controls.Add(_gbFilter);
        _tpFilter.Name = StringResourceDecoder.GetString(-1819892871);
        _tpFilter.UseVisualStyleBackColor = true;
        // 
        // _gbFilter
        // 
        _gbFilter.Controls.Add(_chkEvaluateLeadingAndTrailingSpaces);
        _gbFilter.Controls.Add(_pnFilter);
        _gbFilter.Controls.Add(_tbProcessFiles);
        _gbFilter.Controls.Add(_tbFilterCategory16);
        _gbFilter.Controls.Add(_tbFilterCategory15);
        _gbFilter.Controls.Add(_tbFilterRecipientCategory4);
        _gbFilter.Controls.Add(_tbFilterCategory14);
        _gbFilter.Controls.Add(_tbFilterCategory13);
        _gbFilter.Controls.Add(_tbFilterCategory12);
        _gbFilter.Controls.Add(_tbFilterCategory11);
        _gbFilter.Controls.Add(_tbFilterCategory9);
        _gbFilter.Controls.Add(_tbFilterCategory7);
        _gbFilter.Controls.Add(_tbFilterCategory6);
        _gbFilter.Controls.Add(_tbFilterCategory2);
        _gbFilter.Controls.Add(_tbMatchCategory);
        _gbFilter.Controls.Add(_tbFilterCategory4);
        _gbFilter.Controls.Add(_tbFilterCategory3);
        _gbFilter.Controls.Add(_tbFilterCategory1);
        _gbFilter.Controls.Add(_tbFilterRecipientCategory1);
        _gbFilter.Controls.Add(_tbFilterRecipientCategory2);
        _gbFilter.Controls.Add(_tbFilterCategory);
        _gbFilter.Controls.Add(_tbFilterRecipientCategory);
        resources.ApplyResources(_gbFilter, StringResourceDecoder.GetString(-1819890695));
        _gbFilter.Name = StringResourceDecoder.GetString(-1819890695);
        _gbFilter.TabStop = false;
        // 
        // _chkEvaluateLeadingAndTrailingSpaces
        // 
        resources.ApplyResources(_chkEvaluateLeadingAndTrailingSpaces, StringResourceDecoder.GetString(-1819893641));
        _chkEvaluateLeadingAndTrailingSpaces.Name = StringResourceDecoder.GetString(-1819893641);
        _chkEvaluateLeadingAndTrailingSpaces.UseVisualStyleBackColor = true;
        // 
        // _pnFilter
        // 
        resources.ApplyResources(_pnFilter, StringResourceDecoder.GetString(-1819890711));
        _pnFilter.Name = StringResourceDecoder.GetString(-1819890711);
        // 
        // _tbFilterCategory16
        // 
        categoryFilter1.CheckedCategories = (List<string>)resources.GetObject(StringResourceDecoder.GetString(-1819891828));
        _tbFilterCategory16.SetFilter(categoryFilter1);
        resources.ApplyResources(_tbFilterCategory16, StringResourceDecoder.GetString(-1819891756));
        _tbFilterCategory16.Name = StringResourceDecoder.GetString(-1819891756);
        // 
        // _tbFilterCategory15
        // 
        categoryFilter2.CheckedCategories = (List<string>)resources.GetObject(StringResourceDecoder.GetString(-1819891766));
        _tbFilterCategory15.SetFilter(categoryFilter2);
        resources.ApplyResources(_tbFilterCategory15, StringResourceDecoder.GetString(-1819891950));
        _tbFilterCategory15.Name = StringResourceDecoder.GetString(-1819891950);
        // 
        // _tbFilterRecipientCategory4
        // 
        resources.ApplyResources(_tbFilterRecipientCategory4, StringResourceDecoder.GetString(-1819891958));
        _tbFilterRecipientCategory4.Name = StringResourceDecoder.GetString(-1819891958);
        recipientTypeFilter1.BCC = false;
        recipientTypeFilter1.CC = false;
        recipientTypeFilter1.Originator = true;
        recipientTypeFilter1.To = false;
        _tbFilterRecipientCategory4.SetFilter(recipientTypeFilter1);
        // 
        // _tbFilterCategory14
        // 
        resources.ApplyResources(_tbFilterCategory14, StringResourceDecoder.GetString(-1819891932));
        _tbFilterCategory14.Name = StringResourceDecoder.GetString(-1819891932);
        taskStatusFilter1.StatusType = TaskStatusFilter.StatusTypes.All;
        _tbFilterCategory14.SetFilter(taskStatusFilter1);
        // 
        // _tbFilterCategory13
        // 
        resources.ApplyResources(_tbFilterCategory13, StringResourceDecoder.GetString(-1819890918));
        hasRepliedStatusFilter1.StatusType = HasRepliedStatusFilter.StatusTypes.All;
        _tbFilterCategory13.SetFilter(hasRepliedStatusFilter1);
        _tbFilterCategory13.Name = StringResourceDecoder.GetString(-1819890918);
        // 
        // _tbFilterCategory12
        // 
        resources.ApplyResources(_tbFilterCategory12, StringResourceDecoder.GetString(-1819891896));
        emailReadStatusFilter1.StatusType = EmailReadStatusFilter.StatusTypes.All;
        _tbFilterCategory12.SetFilter(emailReadStatusFilter1);
        _tbFilterCategory12.Name = StringResourceDecoder.GetString(-1819891896);
        // 
        // _tbFilterCategory11
        // 
        resources.ApplyResources(_tbFilterCategory11, StringResourceDecoder.GetString(-1819891862));
        _tbFilterCategory11.Name = StringResourceDecoder.GetString(-1819891862);
        senderEmailTypeFilter1.FilterType = SenderEmailTypeFilter.FilterTypes.All;
        _tbFilterCategory11.SetSenderFilter(senderEmailTypeFilter1);
        // 
        // _tbFilterCategory9
        // 
        dateFilter1.DateFrom = new DateTime(2020, 1, 1, 0, 0, 0, 0);
        dateFilter1.DateTo = new DateTime(2020, 12, 31, 0, 0, 0, 0);
        dateFilter1.Operator = DateFilter.ComparisonOperators.None;
        dateFilter1.Period = DateFilter.Periods.Days;
        dateFilter1.Value = 1;
        _tbFilterCategory9.SetFilter(dateFilter1);
        resources.ApplyResources(_tbFilterCategory9, StringResourceDecoder.GetString(-1819892084));
        _tbFilterCategory9.Name = StringResourceDecoder.GetString(-1819892084);
        // 
        // _tbFilterCategory7
        // 
        resources.ApplyResources(_tbFilterCategory7, StringResourceDecoder.GetString(-1819892037));
        _tbFilterCategory7.Name = StringResourceDecoder.GetString(-1819892037);
        numberFilter1.Operator = NumberFilter.ComparisonOperators.None;
        numberFilter1.Value1 = 0;
        numberFilter1.Value2 = 2;
        _tbFilterCategory7.SetFilter(numberFilter1);
        // 
        // _tbFilterCategory6
        // 
        resources.ApplyResources(_tbFilterCategory6, StringResourceDecoder.GetString(-1819890935));
        fileSizeFilter1.Operator = FileSizeFilter.ComparisonOperators.None;
        fileSizeValue1.Unit = FileSizeValue.Units.Bytes;
        fileSizeValue1.Value = 0;
        fileSizeFilter1.Value1 = fileSizeValue1;
        fileSizeValue2.Unit = FileSizeValue.Units.Bytes;
        fileSizeValue2.Value = 0;
        fileSizeFilter1.Value2 = fileSizeValue2;
        _tbFilterCategory6.SetFilter(fileSizeFilter1);
        _tbFilterCategory6.Name = StringResourceDecoder.GetString(-1819890935);
        // 
        // _tbFilterCategory2
        // 
        resources.ApplyResources(_tbFilterCategory2, StringResourceDecoder.GetString(-1819890912));
        _tbFilterCategory2.SetSecondaryValue(string.Empty);
        _tbFilterCategory2.SetPrimaryValue(string.Empty);
        _tbFilterCategory2.Name = StringResourceDecoder.GetString(-1819890912);
        _tbFilterCategory2.SetFilterChangedHandler(null);
        // 
        // _tbMatchCategory
        // 
        resources.ApplyResources(_tbMatchCategory, StringResourceDecoder.GetString(-1819890875));
        _tbMatchCategory.SetSecondaryValue(string.Empty);
        _tbMatchCategory.SetPrimaryValue(string.Empty);
        _tbMatchCategory.Name = StringResourceDecoder.GetString(-1819890875);
        _tbMatchCategory.SetFilterChangedHandler(null);
        // 
        // _tbFilterCategory4
        // 
        resources.ApplyResources(_tbFilterCategory4, StringResourceDecoder.GetString(-1819890841));
        _tbFilterCategory4.SetSecondaryValue(string.Empty);
        _tbFilterCategory4.SetPrimaryValue(string.Empty);
        _tbFilterCategory4.Name = StringResourceDecoder.GetString(-1819890841);
        _tbFilterCategory4.SetFilterChangedHandler(null);
        // 
        // _tbFilterCategory3
        // 
        resources.ApplyResources(_tbFilterCategory3, StringResourceDecoder.GetString(-1819891045));
        _tbFilterCategory3.SetSecondaryValue(string.Empty);
        _tbFilterCategory3.SetPrimaryValue(string.Empty);
        _tbFilterCategory3.Name = StringResourceDecoder.GetString(-1819891045);
        _tbFilterCategory3.SetFilterChangedHandler(null);
        // 
        // _tbFilterCategory1
        // 
        resources.ApplyResources(_tbFilterCategory1, StringResourceDecoder.GetString(-1819891018));
        _tbFilterCategory1.SetSecondaryValue(string.Empty);
        _tbFilterCategory1.SetPrimaryValue(string.Empty);
        _tbFilterCategory1.Name = StringResourceDecoder.GetString(-1819891018);
        _tbFilterCategory1.SetFilterChangedHandler(null);
        // 
        // _tbFilterRecipientCategory1
        // 
        resources.ApplyResources(_tbFilterRecipientCategory1, StringResourceDecoder.GetString(-1819891040));
        _tbFilterRecipientCategory1.SetSecondaryValue(string.Empty);
        _tbFilterRecipientCategory1.SetPrimaryValue(string.Empty);
        _tbFilterRecipientCategory1.Name = StringResourceDecoder.GetString(-1819891040);
        _tbFilterRecipientCategory1.SetFilterChangedHandler(null);
        // 
        // _tbFilterRecipientCategory2
        // 
        resources.ApplyResources(_tbFilterRecipientCategory2, StringResourceDecoder.GetString(-1819891004));
        _tbFilterRecipientCategory2.SetSecondaryValue(string.Empty);
        _tbFilterRecipientCategory2.SetPrimaryValue(string.Empty);
        _tbFilterRecipientCategory2.Name = StringResourceDecoder.GetString(-1819891004);
        _tbFilterRecipientCategory2.SetFilterChangedHandler(null);
        // 
        // _tbFilterCategory
        // 
        resources.ApplyResources(_tbFilterCategory, StringResourceDecoder.GetString(-1819890969));
        _tbFilterCategory.SetSecondaryValue(string.Empty);
        _tbFilterCategory.SetPrimaryValue(string.Empty);
        _tbFilterCategory.Name = StringResourceDecoder.GetString(-1819890969);
        _tbFilterCategory.SetFilterChangedHandler(null);
        // 
        // _tbFilterRecipientCategory
        // 
        resources.ApplyResources(_tbFilterRecipientCategory, StringResourceDecoder.GetString(-1819891172));
        _tbFilterRecipientCategory.SetSecondaryValue(string.Empty);
        _tbFilterRecipientCategory.SetPrimaryValue(string.Empty);
        _tbFilterRecipientCategory.Name = StringResourceDecoder.GetString(-1819891172);
        _tbFilterRecipientCategory.SetFilterChangedHandler(null);
        // 
        // _tpPeriod
        // 
        _tpPeriod.Controls.Add(_tlpPeriod);
        resources.ApplyResources(_tpPeriod, StringResourceDecoder.GetString(-1819891152));
        _tpPeriod.Name = StringResourceDecoder.GetString(-1819891152);
        _tpPeriod.UseVisualStyleBackColor = true;
        // 
        // _tlpPeriod
        // 
        resources.ApplyResources(_tlpPeriod, StringResourceDecoder.GetString(-1819891168));
        _tlpPeriod.Controls.Add(_chkLimitPeriod, 0, 0);
        _tlpPeriod.Controls.Add(_tlpDates, 0, 1);
        _tlpPeriod.Name = StringResourceDecoder.GetString(-1819891168);
        // 
        // _chkLimitPeriod
        // 
        resources.ApplyResources(_chkLimitPeriod, StringResourceDecoder.GetString(-1819893627));
        _chkLimitPeriod.Name = StringResourceDecoder.GetString(-1819893627);
        _chkLimitPeriod.UseVisualStyleBackColor = true;
        _chkLimitPeriod.CheckedChanged += new EventHandler(_chkLimitPeriod_CheckedChanged);
        // 
        // _tlpDates
        // 
        resources.ApplyResources(_tlpDates, StringResourceDecoder.GetString(-1819891119));
        _tlpDates.Controls.Add(_lbDateTo, 0, 1);
        _tlpDates.Controls.Add(_lbDateFrom, 0, 0);
        _tlpDates.Controls.Add(_dtpDateFrom, 1, 0);
        _tlpDates.Controls.Add(_dtpDateTo, 1, 1);
        _tlpDates.Name = StringResourceDecoder.GetString(-1819891119);
        // 
        // _lbDateTo
        // 
        resources.ApplyResources(_lbDateTo, StringResourceDecoder.GetString(-1819891082));
        _lbDateTo.Name = StringResourceDecoder.GetString(-1819891082);
        // 
        // _lbDateFrom
        // 
        resources.ApplyResources(_lbDateFrom, StringResourceDecoder.GetString(-1819891080));
        _lbDateFrom.Name = StringResourceDecoder.GetString(-1819891080);
        // 
        // _dtpDateFrom
        // 
        _dtpDateFrom.Format = DateTimePickerFormat.Short;
        resources.ApplyResources(_dtpDateFrom, StringResourceDecoder.GetString(-1819882547));
        _dtpDateFrom.Name = StringResourceDecoder.GetString(-1819882547);
        // 
        // _dtpDateTo
        // 
        _dtpDateTo.Format = DateTimePickerFormat.Short;
        resources.ApplyResources(_dtpDateTo, StringResourceDecoder.GetString(-1819882736));
        _dtpDateTo.Name = StringResourceDecoder.GetString(-1819882736);
        // 
        // _tpTask
        // 
        _tpTask.Controls.Add(_tlpTask);
        resources.ApplyResources(_tpTask, StringResourceDecoder.GetString(-1819891094));
        _tpTask.Name = StringResourceDecoder.GetString(-1819891094);
        _tpTask.UseVisualStyleBackColor = true;
        // 
        // _tlpTask
        // 
        resources.ApplyResources(_tlpTask, StringResourceDecoder.GetString(-1819891300));
        _tlpTask.Controls.Add(_rbLink, 0, 1);
        _tlpTask.Controls.Add(_rbUnlink, 0, 0);
        _tlpTask.Controls.Add(_tlReplace, 0, 2);
        _tlpTask.Name = StringResourceDecoder.GetString(-1819891300);
        // 
        // _rbLink
        // 
        resources.ApplyResources(_rbLink, StringResourceDecoder.GetString(-1819891313));
        _rbLink.Name = StringResourceDecoder.GetString(-1819891313);
        _rbLink.UseVisualStyleBackColor = true;
        _rbLink.CheckedChanged += new EventHandler(_rbLink_CheckedChanged);
        // 
        // _rbUnlink
        // 
        resources.ApplyResources(_rbUnlink, StringResourceDecoder.GetString(-1819891272));
        _rbUnlink.Name = StringResourceDecoder.GetString(-1819891272);
        _rbUnlink.UseVisualStyleBackColor = true;
        _rbUnlink.CheckedChanged += new EventHandler(_rbLink_CheckedChanged);
        // 
        // _tlReplace
        // 
        resources.ApplyResources(_tlReplace, StringResourceDecoder.GetString(-1819891242));
        _tlReplace.Controls.Add(_lbNewPathPart, 0, 1);
        _tlReplace.Controls.Add(_lbOldPathPart, 0, 0);
        _tlReplace.Controls.Add(_tbOldPathPart, 1, 0);
        _tlReplace.Controls.Add(_tbNewPathPart, 1, 1);
        _tlReplace.Controls.Add(_chkReplacePathOnlyIfFileExists, 0, 2);
        _tlReplace.Name = StringResourceDecoder.GetString(-1819891242);
        // 
        // _lbNewPathPart
        // 
        resources.ApplyResources(_lbNewPathPart, StringResourceDecoder.GetString(-1819879307));
        _lbNewPathPart.Name = StringResourceDecoder.GetString(-1819879307);
        // 
        // _lbOldPathPart
        // 
        resources.ApplyResources(_lbOldPathPart, StringResourceDecoder.GetString(-1819879265));
        _lbOldPathPart.Name = StringResourceDecoder.GetString(-1819879265);
        // 
        // _tbOldPathPart
        // 
        resources.ApplyResources(_tbOldPathPart, StringResourceDecoder.GetString(-1819891258));
        _tbOldPathPart.Name = StringResourceDecoder.GetString(-1819891258);
        // 
        // _tbNewPathPart
        // 
        resources.ApplyResources(_tbNewPathPart, StringResourceDecoder.GetString(-1819891214));
        _tbNewPathPart.Name = StringResourceDecoder.GetString(-1819891214);
        // 
        // _chkReplacePathOnlyIfFileExists
        // 
        resources.ApplyResources(_chkReplacePathOnlyIfFileExists, StringResourceDecoder.GetString(-1819891218));
        _tlReplace.SetColumnSpan(_chkReplacePathOnlyIfFileExists, 2);
        _chkReplacePathOnlyIfFileExists.Name = StringResourceDecoder.GetString(-1819891218);
        _chkReplacePathOnlyIfFileExists.UseVisualStyleBackColor = true;
        // 
        // _tbProcessFiles
        // 
        resources.ApplyResources(_tbProcessFiles, StringResourceDecoder.GetString(-1819892101));
        eInvoiceTypeFilter1.EInvoiceType = EInvoiceTypeFilter.EInvoiceTypes.All;
        _tbProcessFiles.SetFilter(eInvoiceTypeFilter1);
        _tbProcessFiles.Name = StringResourceDecoder.GetString(-1819892101);
        // 
        // RuleEditorForm
        // 
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(_tlpMain);
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        Name = StringResourceDecoder.GetString(-1819891446);
        ShowInTaskbar = false;
        Load += new EventHandler(LinkEditor_Load);
        _tlpMain.ResumeLayout(false);
        _tlpMain.PerformLayout();
        _flpButtons.ResumeLayout(false);
        _tcMain.ResumeLayout(false);
        _tpDataSource.ResumeLayout(false);
        _tlpDataSource.ResumeLayout(false);
        _tlpDataSource.PerformLayout();
        _tlpFolders.ResumeLayout(false);
        _tlpFolders.PerformLayout();
        _tpFilter.ResumeLayout(false);
        _gbFilter.ResumeLayout(false);
        _gbFilter.PerformLayout();
        _tpPeriod.ResumeLayout(false);
        _tlpPeriod.ResumeLayout(false);
        _tlpPeriod.PerformLayout();
        _tlpDates.ResumeLayout(false);
        _tlpDates.PerformLayout();
        _tpTask.ResumeLayout(false);
        _tlpTask.ResumeLayout(false);
        _tlpTask.PerformLayout();
        _tlReplace.ResumeLayout(false);
        _tlReplace.PerformLayout();
        ResumeLayout(false);
    }

    #endregion
}
