/*
 * Shows a tabbed dialog where the user picks mail folders, filter rules, a date period and a
 * link-editing task, then runs that task. On load, OnFormLoaded fills the controls from a new
 * CysaVik.LinkEditingInfo and from the task given to SetTask. The Preview and OK buttons both go
 * through OpenFilterPreview, which has BuildLinkEditingInfo read every control back into a fresh
 * LinkEditingInfo, saves it and opens a TaskExecutionForm. The folders list is the state behind
 * the folder tab: the add and remove handlers change it and LoadFolderList redraws the list view
 * from it. Checked-changed handlers enable each tab's dependent panel only while its option is
 * chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

public sealed class LinkEditingForm : Form {
    /// <summary>
    /// Holds the task passed to SetTask; until then it is the enum's default value. OnFormLoaded
    /// reads it through GetTask to check a task radio button, so SetTask must run before the form
    /// loads for the choice to show.
    /// </summary>
    private CysaVik.LinkEditingInfo.Tasks task;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
    private System.Windows.Forms.FlowLayoutPanel buttonsFlowLayoutPanel;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage foldersTabPage;
    private System.Windows.Forms.TableLayoutPanel foldersTableLayoutPanel;
    private System.Windows.Forms.RadioButton selectedFoldersRadioButton;
    private System.Windows.Forms.RadioButton currentSelectionRadioButton;
    private System.Windows.Forms.Label folderSourceLabel;
    private System.Windows.Forms.TabPage filterTabPage;
    private System.Windows.Forms.TabPage periodTabPage;
    private System.Windows.Forms.TabPage taskTabPage;
    private System.Windows.Forms.TableLayoutPanel folderListTableLayoutPanel;
    private System.Windows.Forms.ListView foldersListView;
    private System.Windows.Forms.ColumnHeader folderColumnHeader;
    private System.Windows.Forms.Button removeFolderButton;
    private System.Windows.Forms.Button addFolderButton;
    private System.Windows.Forms.CheckBox includeSubFoldersCheckBox;
    private System.Windows.Forms.GroupBox filterGroupBox;
    private System.Windows.Forms.CheckBox evaluateSpacesCheckBox;
    private System.Windows.Forms.Panel filterPanel;
    private FileSizeFilterControl fileSizeFilterControl;
    private TextFilterControl messageHeaderFilterControl;
    private TextFilterControl bodyFilterControl;
    private TextFilterControl attachmentNameFilterControl;
    private TextFilterControl subjectFilterControl;
    private TextFilterControl recipientAddressFilterControl;
    private TextFilterControl recipientNameFilterControl;
    private TextFilterControl senderAddressFilterControl;
    private TextFilterControl senderNameFilterControl;
    private System.Windows.Forms.Button previewButton;
    private System.Windows.Forms.TableLayoutPanel periodTableLayoutPanel;
    private System.Windows.Forms.CheckBox limitPeriodCheckBox;
    private System.Windows.Forms.TableLayoutPanel periodDatesTableLayoutPanel;
    private System.Windows.Forms.Label dateFromLabel;
    private System.Windows.Forms.DateTimePicker dateFromPicker;
    private System.Windows.Forms.Label dateToLabel;
    private System.Windows.Forms.DateTimePicker dateToPicker;
    private System.Windows.Forms.TableLayoutPanel taskTableLayoutPanel;
    private System.Windows.Forms.RadioButton replacePathRadioButton;
    private System.Windows.Forms.RadioButton moveEmailRadioButton;
    private System.Windows.Forms.TableLayoutPanel pathPartsTableLayoutPanel;
    private System.Windows.Forms.Label newPathPartLabel;
    private System.Windows.Forms.Label oldPathPartLabel;
    private System.Windows.Forms.TextBox oldPathPartTextBox;
    private System.Windows.Forms.TextBox newPathPartTextBox;
    private System.Windows.Forms.CheckBox adjustOnlyIfFileExistsCheckBox;
    private TextFilterControl emailPathFilterControl;
    private AttachmentCountFilterControl attachmentCountFilterControl;
    private DateFilterControl dateFilterControl;
    private SenderEmailTypeFilterControl senderEmailTypeFilterControl;
    private EmailReadStatusFilterControl emailReadStatusFilterControl;
    private CategoryFilterControl categoryContainsFilterControl;
    private CategoryFilterControl categoryDoesNotContainFilterControl;
    private HasRepliedStatusFilterControl hasRepliedStatusFilterControl;
    private RecipientTypeFilterControl recipientTypeFilterControl;
    private TaskStatusFilterControl taskStatusFilterControl;
    private EInvoiceTypeFilterControl eInvoiceTypeFilterControl;
    /// <summary>
    /// Holds the folder entries the user has added, in add order and without duplicates.
    /// BuildLinkEditingInfo reads from this list, not from foldersListView, which only displays it.
    /// </summary>
    private List<string> folders = new List<string>();
    public LinkEditingForm() {
        InitializeComponent();
    }
    public CysaVik.LinkEditingInfo.Tasks GetTask() => task;
    public void SetTask(CysaVik.LinkEditingInfo.Tasks task) {
        this.task = task;
    }
    private void OnFormLoaded(object sender, EventArgs e) {
        // The e-invoice filter is shown only when the general language option equals one resource
        // string. It is still set from and read into the filter either way.
        eInvoiceTypeFilterControl.Visible = CysaVik.Options.Instance.General.Language.Equals(StringResources.GetString(88500771));
        removeFolderButton.Enabled = false;
        CysaVik.LinkEditingInfo editingInfo = new CysaVik.LinkEditingInfo();
        // Both radio buttons are set from the same Source value. If Source is neither listed
        // value, neither button is checked, and BuildLinkEditingInfo would then treat that as
        // SelectedFolders.
        currentSelectionRadioButton.Checked = editingInfo.FolderSource.Source == CysaVik.FolderSource.Sources.CurrentSelection;
        selectedFoldersRadioButton.Checked = editingInfo.FolderSource.Source == CysaVik.FolderSource.Sources.SelectedFolders;
        includeSubFoldersCheckBox.Checked = editingInfo.FolderSource.IncludeSubFolders;
        // Each text filter control gets its contains and does-not-contain values as a pair.
        // BuildLinkEditingInfo reads them back in matching pairs, so a filter added here also
        // needs a line there.
        senderNameFilterControl.SetContains(editingInfo.Filter.SenderName);
        senderNameFilterControl.SetDoesNotContain(editingInfo.Filter.SenderNameDNC);
        senderAddressFilterControl.SetContains(editingInfo.Filter.SenderAddress);
        senderAddressFilterControl.SetDoesNotContain(editingInfo.Filter.SenderAddressDNC);
        recipientNameFilterControl.SetContains(editingInfo.Filter.RecipientName);
        recipientNameFilterControl.SetDoesNotContain(editingInfo.Filter.RecipientNameDNC);
        recipientAddressFilterControl.SetContains(editingInfo.Filter.RecipientAddress);
        recipientAddressFilterControl.SetDoesNotContain(editingInfo.Filter.RecipientAddressDNC);
        subjectFilterControl.SetContains(editingInfo.Filter.Subject);
        subjectFilterControl.SetDoesNotContain(editingInfo.Filter.SubjectDNC);
        attachmentNameFilterControl.SetContains(editingInfo.Filter.AttachmentName);
        attachmentNameFilterControl.SetDoesNotContain(editingInfo.Filter.AttachmentNameDNC);
        bodyFilterControl.SetContains(editingInfo.Filter.Body);
        bodyFilterControl.SetDoesNotContain(editingInfo.Filter.BodyDNC);
        messageHeaderFilterControl.SetContains(editingInfo.Filter.MessageHeader);
        messageHeaderFilterControl.SetDoesNotContain(editingInfo.Filter.MessageHeaderDNC);
        emailPathFilterControl.SetContains(editingInfo.Filter.EmailPath);
        emailPathFilterControl.SetDoesNotContain(editingInfo.Filter.EmailPathDNC);
        fileSizeFilterControl.SetFilter(editingInfo.Filter.FileSize);
        attachmentCountFilterControl.SetFilter(editingInfo.Filter.AttachmentCount);
        dateFilterControl.SetFilter(editingInfo.Filter.Date);
        senderEmailTypeFilterControl.SetFilter(editingInfo.Filter.SenderEmailType);
        emailReadStatusFilterControl.SetFilter(editingInfo.Filter.EmailReadStatus);
        hasRepliedStatusFilterControl.SetFilter(editingInfo.Filter.HasRepliedStatus);
        taskStatusFilterControl.SetFilter(editingInfo.Filter.TaskStatus);
        recipientTypeFilterControl.SetFilter(editingInfo.Filter.RecipientType);
        categoryContainsFilterControl.SetFilter(editingInfo.Filter.CategoryC);
        categoryDoesNotContainFilterControl.SetFilter(editingInfo.Filter.CategoryDNC);
        eInvoiceTypeFilterControl.SetFilter(editingInfo.Filter.EInvoiceType);
        evaluateSpacesCheckBox.Checked = editingInfo.Filter.EvaluateLeadingAndTrailingSpaces;
        limitPeriodCheckBox.Checked = editingInfo.Period.LimitPeriod;
        // Both period pickers start at the current time rather than at the dates stored in
        // editingInfo.Period.
        dateFromPicker.Value = DateTime.Now;
        dateToPicker.Value = DateTime.Now;
        // The task choice comes from the field set by SetTask, not from editingInfo. If the field
        // holds neither value, neither button is checked.
        moveEmailRadioButton.Checked = GetTask() == CysaVik.LinkEditingInfo.Tasks.MoveEmail;
        replacePathRadioButton.Checked = GetTask() == CysaVik.LinkEditingInfo.Tasks.ReplacePath;
        oldPathPartTextBox.Text = editingInfo.OldPathPart;
        newPathPartTextBox.Text = editingInfo.NewPathPart;
        adjustOnlyIfFileExistsCheckBox.Checked = editingInfo.AdjustPathOnlyIfFileExists;
    }
    private void PreviewButtonClick(object sender, EventArgs e) {
        OpenFilterPreview(true);
    }
    /// <summary>
    /// okButton also has DialogResult.OK. When the form is shown as a dialog, it closes after this
    /// handler returns, including when OpenFilterPreview returns early.
    /// </summary>
    private void OkButtonClick(object sender, EventArgs e) {
        OpenFilterPreview(false);
    }
    /// <summary>
    /// Settings are saved before the path-part check. This means a run the user cancels at the
    /// warning still keeps the edited values. The preview flag is passed both into the saved info
    /// and to the execution window.
    /// </summary>
    private void OpenFilterPreview(bool preview) {
        CysaVik.LinkEditingInfo info = BuildLinkEditingInfo();
        info.StatusInfos.Clear();
        info.Preview = preview;
        info.Save();
        // Only ReplacePath checks that the old and new path parts end consistently: both with the
        // first suffix, both with the second, or neither with either. For example, an old part
        // ending in the first suffix with a new part ending in neither makes all three flags
        // false, so the warning appears.
        if (info.Task == CysaVik.LinkEditingInfo.Tasks.ReplacePath) {
            bool num = info.OldPathPart.EndsWith(StringResources.GetString(88480804)) && info.NewPathPart.EndsWith(StringResources.GetString(88480804));
            bool num2 = info.OldPathPart.EndsWith(StringResources.GetString(88503433)) && info.NewPathPart.EndsWith(StringResources.GetString(88503433));
            bool flag = !info.OldPathPart.EndsWith(StringResources.GetString(88480804)) && !info.OldPathPart.EndsWith(StringResources.GetString(88503433)) && !info.NewPathPart.EndsWith(StringResources.GetString(88480804)) && !info.NewPathPart.EndsWith(StringResources.GetString(88503433));
            // Answering Yes stops here without running the task. Answering No falls through and
            // runs it despite the mismatch.
            if (!(num || num2 || flag) && MessageBox.Show(ResourceStrings.GetPathPartsWarning(), ResourceStrings.GetPathPartsWarningCaption(), MessageBoxButtons.YesNo) == DialogResult.Yes) {
                return;
            }
        }
        // The execution window is modal. This method and the button click do not return until the
        // window closes, and the using block disposes it afterwards.
        using (TaskExecutionForm taskExecutionForm = new TaskExecutionForm()) {
            taskExecutionForm.SetPreview(preview);
            taskExecutionForm.SetTask(info.Task);
            taskExecutionForm.ShowDialog();
        }
    }
    /// <summary>
    /// Nested initializers such as FolderSource = { ... } set properties on the objects the
    /// LinkEditingInfo constructor already created, so those objects must not be null.
    /// IncludeSubFolders is forced true when the current selection is the source. Folders gets a
    /// copy of the list, so later edits in this form do not change it. Task is MoveEmail only when
    /// that button is checked; otherwise it is ReplacePath.
    /// </summary>
    private CysaVik.LinkEditingInfo BuildLinkEditingInfo() => new CysaVik.LinkEditingInfo {
        FolderSource = {
            Source = currentSelectionRadioButton.Checked ? CysaVik.FolderSource.Sources.CurrentSelection : CysaVik.FolderSource.Sources.SelectedFolders,
            IncludeSubFolders = includeSubFoldersCheckBox.Checked || currentSelectionRadioButton.Checked,
            Folders = folders.ToList()
        },
        Filter = {
            SenderName = senderNameFilterControl.GetContains(),
            SenderNameDNC = senderNameFilterControl.GetDoesNotContain(),
            SenderAddress = senderAddressFilterControl.GetContains(),
            SenderAddressDNC = senderAddressFilterControl.GetDoesNotContain(),
            RecipientName = recipientNameFilterControl.GetContains(),
            RecipientNameDNC = recipientNameFilterControl.GetDoesNotContain(),
            RecipientAddress = recipientAddressFilterControl.GetContains(),
            RecipientAddressDNC = recipientAddressFilterControl.GetDoesNotContain(),
            Subject = subjectFilterControl.GetContains(),
            SubjectDNC = subjectFilterControl.GetDoesNotContain(),
            AttachmentName = attachmentNameFilterControl.GetContains(),
            AttachmentNameDNC = attachmentNameFilterControl.GetDoesNotContain(),
            Body = bodyFilterControl.GetContains(),
            BodyDNC = bodyFilterControl.GetDoesNotContain(),
            MessageHeader = messageHeaderFilterControl.GetContains(),
            MessageHeaderDNC = messageHeaderFilterControl.GetDoesNotContain(),
            EmailPath = emailPathFilterControl.GetContains(),
            EmailPathDNC = emailPathFilterControl.GetDoesNotContain(),
            FileSize = fileSizeFilterControl.GetFilter(),
            AttachmentCount = attachmentCountFilterControl.GetFilter(),
            Date = dateFilterControl.GetFilter(),
            SenderEmailType = senderEmailTypeFilterControl.GetFilter(),
            EmailReadStatus = emailReadStatusFilterControl.GetFilter(),
            HasRepliedStatus = hasRepliedStatusFilterControl.GetFilter(),
            TaskStatus = taskStatusFilterControl.GetFilter(),
            RecipientType = recipientTypeFilterControl.GetFilter(),
            CategoryC = categoryContainsFilterControl.GetFilter(),
            CategoryDNC = categoryDoesNotContainFilterControl.GetFilter(),
            EInvoiceType = eInvoiceTypeFilterControl.GetFilter(),
            EvaluateLeadingAndTrailingSpaces = evaluateSpacesCheckBox.Checked
        },
        Period = {
            LimitPeriod = limitPeriodCheckBox.Checked,
            DateFrom = dateFromPicker.Value,
            DateTo = dateToPicker.Value
        },
        Task = moveEmailRadioButton.Checked ? CysaVik.LinkEditingInfo.Tasks.MoveEmail : CysaVik.LinkEditingInfo.Tasks.ReplacePath,
        OldPathPart = oldPathPartTextBox.Text,
        NewPathPart = newPathPartTextBox.Text,
        AdjustPathOnlyIfFileExists = adjustOnlyIfFileExistsCheckBox.Checked
    };
    /// <summary>
    /// The wait cursor covers opening the folder picker. The finally block restores it on every
    /// exit path, including the return inside the using block and an exception.
    /// </summary>
    private void AddFolderButtonClick(object sender, EventArgs e) {
        this.Cursor = Cursors.WaitCursor;
        try {
            using (FolderPickerForm folderPickerForm = new FolderPickerForm()) {
                // A folder is added only when the picker ends with OK and the folder is not
                // already in the list. Choosing the same folder twice leaves the list and view
                // unchanged.
                if (folderPickerForm.ShowDialog() == DialogResult.OK && !folders.Contains(folderPickerForm.GetSelectedFolder())) {
                    folders.Add(folderPickerForm.GetSelectedFolder());
                    LoadFolderList();
                }
                return;
            }
        } finally {
            this.Cursor = Cursors.Default;
        }
    }
    /// <summary>
    /// Rebuilds the whole view from folders instead of adding single items. Each item shows the
    /// entry after SubFolderHelper.ReplaceEntitiesWithSlashes.
    /// </summary>
    private void LoadFolderList() {
        foldersListView.Items.Clear();
        // Blank or whitespace-only folder entries are not shown; Tag keeps the stored entry, by
        // which removing a folder finds it.
        foreach (string item in folders.Where(folder => !string.IsNullOrWhiteSpace(folder))) {
            foldersListView.Items.Add(new ListViewItem(CysaVik.SubFolderHelper.ReplaceEntitiesWithSlashes(item)) {
                Tag = item
            });
        }
        // Clearing the items drops any selection, so the remove button is disabled to match.
        removeFolderButton.Enabled = false;
    }
    /// <summary>
    /// Runs only when an item is selected, because the button is enabled only while SelectedItems
    /// is non-empty.
    /// </summary>
    private void RemoveFolderButtonClick(object sender, EventArgs e) {
        // The folder is removed from folders by the item's Tag, since blank entries are not
        // shown and indexes need not match. It must run before the item is removed from the view,
        // because after that SelectedItems[0] would be a different item or none.
        folders.Remove((string)foldersListView.SelectedItems[0].Tag);
        foldersListView.Items.Remove(foldersListView.SelectedItems[0]);
        // Once the removed item is gone, the button stays enabled only if another item is still
        // selected.
        removeFolderButton.Enabled = foldersListView.SelectedItems.Count > 0;
    }
    private void FoldersListViewSelectedIndexChanged(object sender, EventArgs e) {
        removeFolderButton.Enabled = foldersListView.SelectedItems.Count > 0;
    }
    /// <summary>
    /// Wired to both folder-source radio buttons. The folder list, add and remove buttons and
    /// subfolder checkbox are usable only for SelectedFolders.
    /// </summary>
    private void FolderSourceCheckedChanged(object sender, EventArgs e) {
        folderListTableLayoutPanel.Enabled = selectedFoldersRadioButton.Checked;
    }
    /// <summary>
    /// The from and to pickers are editable only while the period limit is checked.
    /// BuildLinkEditingInfo still reads their values either way.
    /// </summary>
    private void LimitPeriodCheckedChanged(object sender, EventArgs e) {
        periodDatesTableLayoutPanel.Enabled = limitPeriodCheckBox.Checked;
    }
    /// <summary>
    /// Wired to both task radio buttons. The old and new path parts and the file-exists option
    /// apply only to ReplacePath.
    /// </summary>
    private void TaskCheckedChanged(object sender, EventArgs e) {
        pathPartsTableLayoutPanel.Enabled = replacePathRadioButton.Checked;
    }
    /// <summary>
    /// Disposes the components container when it exists, then lets Form dispose the child controls.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Creates every control, sets control names and resources from string resources, and places
    /// controls in table cells by column and row. Layout is suspended first and resumed at the end
    /// so the many changes are laid out once. Each filter control gets a starting filter object,
    /// for example a recipient type with only Originator set, Any status types, None comparison
    /// operators and zero byte sizes. OnFormLoaded later replaces these with values from
    /// LinkEditingInfo. The Load event is wired here, so OnFormLoaded runs only after this method
    /// has built the controls.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinkEditingForm));
        CysaVik.CategoryFilter dncFilter = new CysaVik.CategoryFilter();
        CysaVik.CategoryFilter cFilter = new CysaVik.CategoryFilter();
        CysaVik.RecipientTypeFilter rFilter = new CysaVik.RecipientTypeFilter();
        CysaVik.TaskStatusFilter tFilter = new CysaVik.TaskStatusFilter();
        CysaVik.HasRepliedStatusFilter hReplFilter = new CysaVik.HasRepliedStatusFilter();
        CysaVik.EmailReadStatusFilter readFilter = new CysaVik.EmailReadStatusFilter();
        CysaVik.SenderEmailTypeFilter eFilter = new CysaVik.SenderEmailTypeFilter();
        CysaVik.DateFilter dFilter = new CysaVik.DateFilter();
        CysaVik.NumberFilter nFilter = new CysaVik.NumberFilter();
        CysaVik.FileSizeFilter fFilter = new CysaVik.FileSizeFilter();
        CysaVik.FileSizeValue fromSizeValue = new CysaVik.FileSizeValue();
        CysaVik.FileSizeValue toSizeValue = new CysaVik.FileSizeValue();
        CysaVik.Classes._Filter.EInvoiceTypeFilter eInvoiceFilter = new CysaVik.Classes._Filter.EInvoiceTypeFilter();
        mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        buttonsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        cancelButton = new System.Windows.Forms.Button();
        okButton = new System.Windows.Forms.Button();
        previewButton = new System.Windows.Forms.Button();
        tabControl = new System.Windows.Forms.TabControl();
        foldersTabPage = new System.Windows.Forms.TabPage();
        foldersTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        selectedFoldersRadioButton = new System.Windows.Forms.RadioButton();
        currentSelectionRadioButton = new System.Windows.Forms.RadioButton();
        folderSourceLabel = new System.Windows.Forms.Label();
        folderListTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        foldersListView = new System.Windows.Forms.ListView();
        folderColumnHeader = new System.Windows.Forms.ColumnHeader();
        removeFolderButton = new System.Windows.Forms.Button();
        addFolderButton = new System.Windows.Forms.Button();
        includeSubFoldersCheckBox = new System.Windows.Forms.CheckBox();
        filterTabPage = new System.Windows.Forms.TabPage();
        filterGroupBox = new System.Windows.Forms.GroupBox();
        evaluateSpacesCheckBox = new System.Windows.Forms.CheckBox();
        filterPanel = new System.Windows.Forms.Panel();
        categoryDoesNotContainFilterControl = new CategoryFilterControl();
        categoryContainsFilterControl = new CategoryFilterControl();
        recipientTypeFilterControl = new RecipientTypeFilterControl();
        taskStatusFilterControl = new TaskStatusFilterControl();
        hasRepliedStatusFilterControl = new HasRepliedStatusFilterControl();
        emailReadStatusFilterControl = new EmailReadStatusFilterControl();
        senderEmailTypeFilterControl = new SenderEmailTypeFilterControl();
        dateFilterControl = new DateFilterControl();
        attachmentCountFilterControl = new AttachmentCountFilterControl();
        fileSizeFilterControl = new FileSizeFilterControl();
        attachmentNameFilterControl = new TextFilterControl();
        emailPathFilterControl = new TextFilterControl();
        messageHeaderFilterControl = new TextFilterControl();
        bodyFilterControl = new TextFilterControl();
        subjectFilterControl = new TextFilterControl();
        recipientNameFilterControl = new TextFilterControl();
        recipientAddressFilterControl = new TextFilterControl();
        senderNameFilterControl = new TextFilterControl();
        senderAddressFilterControl = new TextFilterControl();
        periodTabPage = new System.Windows.Forms.TabPage();
        periodTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        limitPeriodCheckBox = new System.Windows.Forms.CheckBox();
        periodDatesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        dateToLabel = new System.Windows.Forms.Label();
        dateFromLabel = new System.Windows.Forms.Label();
        dateFromPicker = new System.Windows.Forms.DateTimePicker();
        dateToPicker = new System.Windows.Forms.DateTimePicker();
        taskTabPage = new System.Windows.Forms.TabPage();
        taskTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        replacePathRadioButton = new System.Windows.Forms.RadioButton();
        moveEmailRadioButton = new System.Windows.Forms.RadioButton();
        pathPartsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        newPathPartLabel = new System.Windows.Forms.Label();
        oldPathPartLabel = new System.Windows.Forms.Label();
        oldPathPartTextBox = new System.Windows.Forms.TextBox();
        newPathPartTextBox = new System.Windows.Forms.TextBox();
        adjustOnlyIfFileExistsCheckBox = new System.Windows.Forms.CheckBox();
        eInvoiceTypeFilterControl = new EInvoiceTypeFilterControl();
        mainTableLayoutPanel.SuspendLayout();
        buttonsFlowLayoutPanel.SuspendLayout();
        tabControl.SuspendLayout();
        foldersTabPage.SuspendLayout();
        foldersTableLayoutPanel.SuspendLayout();
        folderListTableLayoutPanel.SuspendLayout();
        filterTabPage.SuspendLayout();
        filterGroupBox.SuspendLayout();
        periodTabPage.SuspendLayout();
        periodTableLayoutPanel.SuspendLayout();
        periodDatesTableLayoutPanel.SuspendLayout();
        taskTabPage.SuspendLayout();
        taskTableLayoutPanel.SuspendLayout();
        pathPartsTableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        resources.ApplyResources(mainTableLayoutPanel, StringResources.GetString(88505443));
        mainTableLayoutPanel.Controls.Add(buttonsFlowLayoutPanel, 0, 1);
        mainTableLayoutPanel.Controls.Add(tabControl, 0, 0);
        mainTableLayoutPanel.Name = StringResources.GetString(88505443);
        resources.ApplyResources(buttonsFlowLayoutPanel, StringResources.GetString(88499979));
        buttonsFlowLayoutPanel.BackColor = System.Drawing.SystemColors.Control;
        buttonsFlowLayoutPanel.Controls.Add(cancelButton);
        buttonsFlowLayoutPanel.Controls.Add(okButton);
        buttonsFlowLayoutPanel.Controls.Add(previewButton);
        buttonsFlowLayoutPanel.Name = StringResources.GetString(88499979);
        resources.ApplyResources(cancelButton, StringResources.GetString(88499740));
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Name = StringResources.GetString(88499740);
        cancelButton.UseVisualStyleBackColor = true;
        resources.ApplyResources(okButton, StringResources.GetString(88480812));
        okButton.DialogResult = DialogResult.OK;
        okButton.Name = StringResources.GetString(88480812);
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new System.EventHandler(OkButtonClick);
        resources.ApplyResources(previewButton, StringResources.GetString(88480831));
        previewButton.Name = StringResources.GetString(88480831);
        previewButton.UseVisualStyleBackColor = true;
        previewButton.Click += new System.EventHandler(PreviewButtonClick);
        tabControl.Controls.Add(foldersTabPage);
        tabControl.Controls.Add(filterTabPage);
        tabControl.Controls.Add(periodTabPage);
        tabControl.Controls.Add(taskTabPage);
        resources.ApplyResources(tabControl, StringResources.GetString(88498582));
        tabControl.Name = StringResources.GetString(88498582);
        tabControl.SelectedIndex = 0;
        foldersTabPage.Controls.Add(foldersTableLayoutPanel);
        resources.ApplyResources(foldersTabPage, StringResources.GetString(88480782));
        foldersTabPage.Name = StringResources.GetString(88480782);
        foldersTabPage.UseVisualStyleBackColor = true;
        resources.ApplyResources(foldersTableLayoutPanel, StringResources.GetString(88480793));
        foldersTableLayoutPanel.Controls.Add(selectedFoldersRadioButton, 0, 2);
        foldersTableLayoutPanel.Controls.Add(currentSelectionRadioButton, 0, 1);
        foldersTableLayoutPanel.Controls.Add(folderSourceLabel, 0, 0);
        foldersTableLayoutPanel.Controls.Add(folderListTableLayoutPanel, 0, 3);
        foldersTableLayoutPanel.Name = StringResources.GetString(88480793);
        resources.ApplyResources(selectedFoldersRadioButton, StringResources.GetString(88480875));
        selectedFoldersRadioButton.Name = StringResources.GetString(88480875);
        selectedFoldersRadioButton.TabStop = true;
        selectedFoldersRadioButton.UseVisualStyleBackColor = true;
        selectedFoldersRadioButton.CheckedChanged += new System.EventHandler(FolderSourceCheckedChanged);
        resources.ApplyResources(currentSelectionRadioButton, StringResources.GetString(88480833));
        currentSelectionRadioButton.Name = StringResources.GetString(88480833);
        currentSelectionRadioButton.TabStop = true;
        currentSelectionRadioButton.UseVisualStyleBackColor = true;
        currentSelectionRadioButton.CheckedChanged += new System.EventHandler(FolderSourceCheckedChanged);
        resources.ApplyResources(folderSourceLabel, StringResources.GetString(88503244));
        folderSourceLabel.Name = StringResources.GetString(88503244);
        resources.ApplyResources(folderListTableLayoutPanel, StringResources.GetString(88480860));
        folderListTableLayoutPanel.Controls.Add(foldersListView, 0, 0);
        folderListTableLayoutPanel.Controls.Add(removeFolderButton, 2, 1);
        folderListTableLayoutPanel.Controls.Add(addFolderButton, 1, 1);
        folderListTableLayoutPanel.Controls.Add(includeSubFoldersCheckBox, 0, 1);
        folderListTableLayoutPanel.Name = StringResources.GetString(88480860);
        resources.ApplyResources(foldersListView, StringResources.GetString(88478646));
        foldersListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { folderColumnHeader });
        folderListTableLayoutPanel.SetColumnSpan(foldersListView, 3);
        foldersListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        foldersListView.HideSelection = false;
        foldersListView.Name = StringResources.GetString(88478646);
        foldersListView.UseCompatibleStateImageBehavior = false;
        foldersListView.View = System.Windows.Forms.View.Details;
        foldersListView.SelectedIndexChanged += new System.EventHandler(FoldersListViewSelectedIndexChanged);
        resources.ApplyResources(folderColumnHeader, StringResources.GetString(88498551));
        resources.ApplyResources(removeFolderButton, StringResources.GetString(88478598));
        removeFolderButton.Image = ImageResources.GetRemoveImage();
        removeFolderButton.Name = StringResources.GetString(88478598);
        removeFolderButton.UseVisualStyleBackColor = true;
        removeFolderButton.Click += new System.EventHandler(RemoveFolderButtonClick);
        resources.ApplyResources(addFolderButton, StringResources.GetString(88478620));
        addFolderButton.Image = ImageResources.GetAddImage();
        addFolderButton.Name = StringResources.GetString(88478620);
        addFolderButton.UseVisualStyleBackColor = true;
        addFolderButton.Click += new System.EventHandler(AddFolderButtonClick);
        resources.ApplyResources(includeSubFoldersCheckBox, StringResources.GetString(88478698));
        includeSubFoldersCheckBox.Name = StringResources.GetString(88478698);
        includeSubFoldersCheckBox.UseVisualStyleBackColor = true;
        resources.ApplyResources(filterTabPage, StringResources.GetString(88480586));
        filterTabPage.Controls.Add(filterGroupBox);
        filterTabPage.Name = StringResources.GetString(88480586);
        filterTabPage.UseVisualStyleBackColor = true;
        filterGroupBox.Controls.Add(evaluateSpacesCheckBox);
        filterGroupBox.Controls.Add(filterPanel);
        filterGroupBox.Controls.Add(eInvoiceTypeFilterControl);
        filterGroupBox.Controls.Add(categoryDoesNotContainFilterControl);
        filterGroupBox.Controls.Add(categoryContainsFilterControl);
        filterGroupBox.Controls.Add(recipientTypeFilterControl);
        filterGroupBox.Controls.Add(taskStatusFilterControl);
        filterGroupBox.Controls.Add(hasRepliedStatusFilterControl);
        filterGroupBox.Controls.Add(emailReadStatusFilterControl);
        filterGroupBox.Controls.Add(senderEmailTypeFilterControl);
        filterGroupBox.Controls.Add(dateFilterControl);
        filterGroupBox.Controls.Add(attachmentCountFilterControl);
        filterGroupBox.Controls.Add(fileSizeFilterControl);
        filterGroupBox.Controls.Add(attachmentNameFilterControl);
        filterGroupBox.Controls.Add(emailPathFilterControl);
        filterGroupBox.Controls.Add(messageHeaderFilterControl);
        filterGroupBox.Controls.Add(bodyFilterControl);
        filterGroupBox.Controls.Add(subjectFilterControl);
        filterGroupBox.Controls.Add(recipientNameFilterControl);
        filterGroupBox.Controls.Add(recipientAddressFilterControl);
        filterGroupBox.Controls.Add(senderNameFilterControl);
        filterGroupBox.Controls.Add(senderAddressFilterControl);
        resources.ApplyResources(filterGroupBox, StringResources.GetString(88478666));
        filterGroupBox.Name = StringResources.GetString(88478666);
        filterGroupBox.TabStop = false;
        resources.ApplyResources(evaluateSpacesCheckBox, StringResources.GetString(88479812));
        evaluateSpacesCheckBox.Name = StringResources.GetString(88479812);
        evaluateSpacesCheckBox.UseVisualStyleBackColor = true;
        resources.ApplyResources(filterPanel, StringResources.GetString(88478682));
        filterPanel.Name = StringResources.GetString(88478682);
        dncFilter.CheckedCategories = (List<string>)resources.GetObject(StringResources.GetString(88481727));
        categoryDoesNotContainFilterControl.SetFilter(dncFilter);
        resources.ApplyResources(categoryDoesNotContainFilterControl, StringResources.GetString(88481767));
        categoryDoesNotContainFilterControl.Name = StringResources.GetString(88481767);
        cFilter.CheckedCategories = (List<string>)resources.GetObject(StringResources.GetString(88481785));
        categoryContainsFilterControl.SetFilter(cFilter);
        resources.ApplyResources(categoryContainsFilterControl, StringResources.GetString(88481569));
        categoryContainsFilterControl.Name = StringResources.GetString(88481569);
        resources.ApplyResources(recipientTypeFilterControl, StringResources.GetString(88481593));
        recipientTypeFilterControl.Name = StringResources.GetString(88481593);
        rFilter.BCC = false;
        rFilter.CC = false;
        rFilter.Originator = true;
        rFilter.To = false;
        recipientTypeFilterControl.SetFilter(rFilter);
        resources.ApplyResources(taskStatusFilterControl, StringResources.GetString(88481559));
        taskStatusFilterControl.Name = StringResources.GetString(88481559);
        tFilter.StatusType = CysaVik.TaskStatusFilter.StatusTypes.Any;
        taskStatusFilterControl.SetFilter(tFilter);
        resources.ApplyResources(hasRepliedStatusFilterControl, StringResources.GetString(88478505));
        hReplFilter.StatusType = CysaVik.HasRepliedStatusFilter.StatusTypes.Any;
        hasRepliedStatusFilterControl.SetFilter(hReplFilter);
        hasRepliedStatusFilterControl.Name = StringResources.GetString(88478505);
        resources.ApplyResources(emailReadStatusFilterControl, StringResources.GetString(88481659));
        readFilter.StatusType = CysaVik.EmailReadStatusFilter.StatusTypes.Any;
        emailReadStatusFilterControl.SetFilter(readFilter);
        emailReadStatusFilterControl.Name = StringResources.GetString(88481659);
        resources.ApplyResources(senderEmailTypeFilterControl, StringResources.GetString(88481625));
        senderEmailTypeFilterControl.Name = StringResources.GetString(88481625);
        eFilter.FilterType = CysaVik.SenderEmailTypeFilter.FilterTypes.Any;
        senderEmailTypeFilterControl.SetFilter(eFilter);
        dFilter.DateFrom = new DateTime(2020, 1, 1, 0, 0, 0, 0);
        dFilter.DateTo = new DateTime(2020, 12, 31, 0, 0, 0, 0);
        dFilter.Operator = CysaVik.DateFilter.ComparisonOperators.None;
        dFilter.Period = CysaVik.DateFilter.Periods.Days;
        dFilter.Value = 1;
        dateFilterControl.SetFilter(dFilter);
        resources.ApplyResources(dateFilterControl, StringResources.GetString(88481471));
        dateFilterControl.Name = StringResources.GetString(88481471);
        resources.ApplyResources(attachmentCountFilterControl, StringResources.GetString(88481416));
        attachmentCountFilterControl.Name = StringResources.GetString(88481416);
        nFilter.Operator = CysaVik.NumberFilter.ComparisonOperators.None;
        nFilter.Value1 = 0;
        nFilter.Value2 = 2;
        attachmentCountFilterControl.SetFilter(nFilter);
        resources.ApplyResources(fileSizeFilterControl, StringResources.GetString(88478522));
        fFilter.Operator = CysaVik.FileSizeFilter.ComparisonOperators.None;
        fromSizeValue.Unit = CysaVik.FileSizeValue.Units.Bytes;
        fromSizeValue.Value = 0;
        fFilter.Value1 = fromSizeValue;
        toSizeValue.Unit = CysaVik.FileSizeValue.Units.Bytes;
        toSizeValue.Value = 0;
        fFilter.Value2 = toSizeValue;
        fileSizeFilterControl.SetFilter(fFilter);
        fileSizeFilterControl.Name = StringResources.GetString(88478522);
        resources.ApplyResources(attachmentNameFilterControl, StringResources.GetString(88478483));
        attachmentNameFilterControl.SetContains(string.Empty);
        attachmentNameFilterControl.SetDoesNotContain(string.Empty);
        attachmentNameFilterControl.Name = StringResources.GetString(88478483);
        attachmentNameFilterControl.SetTooltip(null);
        resources.ApplyResources(emailPathFilterControl, StringResources.GetString(88478582));
        emailPathFilterControl.SetContains(string.Empty);
        emailPathFilterControl.SetDoesNotContain(string.Empty);
        emailPathFilterControl.Name = StringResources.GetString(88478582);
        emailPathFilterControl.SetTooltip(null);
        resources.ApplyResources(messageHeaderFilterControl, StringResources.GetString(88478548));
        messageHeaderFilterControl.SetContains(string.Empty);
        messageHeaderFilterControl.SetDoesNotContain(string.Empty);
        messageHeaderFilterControl.Name = StringResources.GetString(88478548);
        messageHeaderFilterControl.SetTooltip(null);
        resources.ApplyResources(bodyFilterControl, StringResources.GetString(88478376));
        bodyFilterControl.SetContains(string.Empty);
        bodyFilterControl.SetDoesNotContain(string.Empty);
        bodyFilterControl.Name = StringResources.GetString(88478376);
        bodyFilterControl.SetTooltip(null);
        resources.ApplyResources(subjectFilterControl, StringResources.GetString(88478341));
        subjectFilterControl.SetContains(string.Empty);
        subjectFilterControl.SetDoesNotContain(string.Empty);
        subjectFilterControl.Name = StringResources.GetString(88478341);
        subjectFilterControl.SetTooltip(null);
        resources.ApplyResources(recipientNameFilterControl, StringResources.GetString(88478355));
        recipientNameFilterControl.SetContains(string.Empty);
        recipientNameFilterControl.SetDoesNotContain(string.Empty);
        recipientNameFilterControl.Name = StringResources.GetString(88478355);
        recipientNameFilterControl.SetTooltip(null);
        resources.ApplyResources(recipientAddressFilterControl, StringResources.GetString(88478455));
        recipientAddressFilterControl.SetContains(string.Empty);
        recipientAddressFilterControl.SetDoesNotContain(string.Empty);
        recipientAddressFilterControl.Name = StringResources.GetString(88478455);
        recipientAddressFilterControl.SetTooltip(null);
        resources.ApplyResources(senderNameFilterControl, StringResources.GetString(88478420));
        senderNameFilterControl.SetContains(string.Empty);
        senderNameFilterControl.SetDoesNotContain(string.Empty);
        senderNameFilterControl.Name = StringResources.GetString(88478420);
        senderNameFilterControl.SetTooltip(null);
        resources.ApplyResources(senderAddressFilterControl, StringResources.GetString(88478255));
        senderAddressFilterControl.SetContains(string.Empty);
        senderAddressFilterControl.SetDoesNotContain(string.Empty);
        senderAddressFilterControl.Name = StringResources.GetString(88478255);
        senderAddressFilterControl.SetTooltip(null);
        periodTabPage.Controls.Add(periodTableLayoutPanel);
        resources.ApplyResources(periodTabPage, StringResources.GetString(88478211));
        periodTabPage.Name = StringResources.GetString(88478211);
        periodTabPage.UseVisualStyleBackColor = true;
        resources.ApplyResources(periodTableLayoutPanel, StringResources.GetString(88478227));
        periodTableLayoutPanel.Controls.Add(limitPeriodCheckBox, 0, 0);
        periodTableLayoutPanel.Controls.Add(periodDatesTableLayoutPanel, 0, 1);
        periodTableLayoutPanel.Name = StringResources.GetString(88478227);
        resources.ApplyResources(limitPeriodCheckBox, StringResources.GetString(88479926));
        limitPeriodCheckBox.Name = StringResources.GetString(88479926);
        limitPeriodCheckBox.UseVisualStyleBackColor = true;
        limitPeriodCheckBox.CheckedChanged += new System.EventHandler(LimitPeriodCheckedChanged);
        resources.ApplyResources(periodDatesTableLayoutPanel, StringResources.GetString(88478306));
        periodDatesTableLayoutPanel.Controls.Add(dateToLabel, 0, 1);
        periodDatesTableLayoutPanel.Controls.Add(dateFromLabel, 0, 0);
        periodDatesTableLayoutPanel.Controls.Add(dateFromPicker, 1, 0);
        periodDatesTableLayoutPanel.Controls.Add(dateToPicker, 1, 1);
        periodDatesTableLayoutPanel.Name = StringResources.GetString(88478306);
        resources.ApplyResources(dateToLabel, StringResources.GetString(88478277));
        dateToLabel.Name = StringResources.GetString(88478277);
        resources.ApplyResources(dateFromLabel, StringResources.GetString(88478283));
        dateFromLabel.Name = StringResources.GetString(88478283);
        dateFromPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        resources.ApplyResources(dateFromPicker, StringResources.GetString(88503294));
        dateFromPicker.Name = StringResources.GetString(88503294);
        dateToPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        resources.ApplyResources(dateToPicker, StringResources.GetString(88503075));
        dateToPicker.Name = StringResources.GetString(88503075);
        taskTabPage.Controls.Add(taskTableLayoutPanel);
        resources.ApplyResources(taskTabPage, StringResources.GetString(88478297));
        taskTabPage.Name = StringResources.GetString(88478297);
        taskTabPage.UseVisualStyleBackColor = true;
        resources.ApplyResources(taskTableLayoutPanel, StringResources.GetString(88478127));
        taskTableLayoutPanel.Controls.Add(replacePathRadioButton, 0, 1);
        taskTableLayoutPanel.Controls.Add(moveEmailRadioButton, 0, 0);
        taskTableLayoutPanel.Controls.Add(pathPartsTableLayoutPanel, 0, 2);
        taskTableLayoutPanel.Name = StringResources.GetString(88478127);
        resources.ApplyResources(replacePathRadioButton, StringResources.GetString(88478140));
        replacePathRadioButton.Name = StringResources.GetString(88478140);
        replacePathRadioButton.UseVisualStyleBackColor = true;
        replacePathRadioButton.CheckedChanged += new System.EventHandler(TaskCheckedChanged);
        resources.ApplyResources(moveEmailRadioButton, StringResources.GetString(88478091));
        moveEmailRadioButton.Name = StringResources.GetString(88478091);
        moveEmailRadioButton.UseVisualStyleBackColor = true;
        moveEmailRadioButton.CheckedChanged += new System.EventHandler(TaskCheckedChanged);
        resources.ApplyResources(pathPartsTableLayoutPanel, StringResources.GetString(88478181));
        pathPartsTableLayoutPanel.Controls.Add(newPathPartLabel, 0, 1);
        pathPartsTableLayoutPanel.Controls.Add(oldPathPartLabel, 0, 0);
        pathPartsTableLayoutPanel.Controls.Add(oldPathPartTextBox, 1, 0);
        pathPartsTableLayoutPanel.Controls.Add(newPathPartTextBox, 1, 1);
        pathPartsTableLayoutPanel.Controls.Add(adjustOnlyIfFileExistsCheckBox, 0, 2);
        pathPartsTableLayoutPanel.Name = StringResources.GetString(88478181);
        resources.ApplyResources(newPathPartLabel, StringResources.GetString(88498246));
        newPathPartLabel.Name = StringResources.GetString(88498246);
        resources.ApplyResources(oldPathPartLabel, StringResources.GetString(88498348));
        oldPathPartLabel.Name = StringResources.GetString(88498348);
        resources.ApplyResources(oldPathPartTextBox, StringResources.GetString(88478197));
        oldPathPartTextBox.Name = StringResources.GetString(88478197);
        resources.ApplyResources(newPathPartTextBox, StringResources.GetString(88478145));
        newPathPartTextBox.Name = StringResources.GetString(88478145);
        resources.ApplyResources(adjustOnlyIfFileExistsCheckBox, StringResources.GetString(88478173));
        pathPartsTableLayoutPanel.SetColumnSpan(adjustOnlyIfFileExistsCheckBox, 2);
        adjustOnlyIfFileExistsCheckBox.Name = StringResources.GetString(88478173);
        adjustOnlyIfFileExistsCheckBox.UseVisualStyleBackColor = true;
        resources.ApplyResources(eInvoiceTypeFilterControl, StringResources.GetString(88481352));
        eInvoiceFilter.EInvoiceType = CysaVik.Classes._Filter.EInvoiceTypeFilter.EInvoiceTypes.Any;
        eInvoiceTypeFilterControl.SetFilter(eInvoiceFilter);
        eInvoiceTypeFilterControl.Name = StringResources.GetString(88481352);
        resources.ApplyResources(this, StringResources.GetString(88498473));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(mainTableLayoutPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.Name = StringResources.GetString(88478009);
        this.ShowInTaskbar = false;
        this.Load += new System.EventHandler(OnFormLoaded);
        mainTableLayoutPanel.ResumeLayout(false);
        mainTableLayoutPanel.PerformLayout();
        buttonsFlowLayoutPanel.ResumeLayout(false);
        tabControl.ResumeLayout(false);
        foldersTabPage.ResumeLayout(false);
        foldersTableLayoutPanel.ResumeLayout(false);
        foldersTableLayoutPanel.PerformLayout();
        folderListTableLayoutPanel.ResumeLayout(false);
        folderListTableLayoutPanel.PerformLayout();
        filterTabPage.ResumeLayout(false);
        filterGroupBox.ResumeLayout(false);
        filterGroupBox.PerformLayout();
        periodTabPage.ResumeLayout(false);
        periodTableLayoutPanel.ResumeLayout(false);
        periodTableLayoutPanel.PerformLayout();
        periodDatesTableLayoutPanel.ResumeLayout(false);
        periodDatesTableLayoutPanel.PerformLayout();
        taskTabPage.ResumeLayout(false);
        taskTableLayoutPanel.ResumeLayout(false);
        taskTableLayoutPanel.PerformLayout();
        pathPartsTableLayoutPanel.ResumeLayout(false);
        pathPartsTableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
    }
}
