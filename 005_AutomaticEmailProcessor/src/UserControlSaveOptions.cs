/*
 * A Windows Forms user control that edits the per-task save settings of a profile: a program to
 * run after the task, attachment replacement, file copy options and what to do with an email when
 * its destination folder did not exist. The caller sets the task type through SetTaskType, then
 * SetControlValues copies the matching task section of the profile into the controls, and
 * GetControlValues writes the controls back into that same section. The task type must be
 * SaveAttachments, SaveEmails or Download, because the shared assignments after each branch use
 * the options objects that the branch picked. IsValid is the gate before saving: it rejects option
 * combinations that cannot work together. IsInitialized holds back the visibility and
 * enabled-state updates until the first load has finished.
 */
using System;
using System.Linq;
using System.Windows.Forms;

public sealed class UserControlSaveOptions : UserControl, CysaVik.IProfileSettingsView {

    #region Fields

    /// <summary>
    /// Selects which of the profile's three task sections is read and written; until SetTaskType is
    /// called it holds the enum's zero value.
    /// </summary>
    private CysaVik.Task.Types mTaskType;

    /// <summary>
    /// Created in the Load handler, where it fills contextMenuStrip1 and is given the parameter
    /// text box as its target.
    /// </summary>
    private UserControlExecution UserControlExecution = null;

    private System.ComponentModel.IContainer components;
    private Label labelDescription;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem toolStripMenuItemEmailStoreDir;
    private ToolStripMenuItem toolStripMenuItemEmailDestination;
    private CheckBox checkBoxHideWindow;
    private CheckBox checkProgramRun;
    private TextBox textBoxProgramParameter;
    private TableLayoutPanel tableLayoutPanelProgramParameter;
    private Label labelProgramParameter;
    private LinkLabel linkLabelCleverParam;
    private TableLayoutPanel tableLayoutPanelProgramFilename;
    private TextBox textBoxProgramFilename;
    private Button buttonSelectProgram;
    private TableLayoutPanel tableLayoutPanelExecutionOptions;
    private Label labelSelectProgramIntroduction;
    private CheckBox checkBoxReplaceExtractedAttachments;
    private FlowLayoutPanel flowLayoutPanelReplacementOptions;
    private CheckBox checkBoxReplacementDelay;
    private NumericUpDown numericUpDownReplacementDelay;
    private Label labelReplacementDelayDays;
    private TableLayoutPanel tableLayoutPanelProgram;
    private CheckBox checkBoxSaveOnce;
    private TableLayoutPanel tableLayoutPanelErrorOptions;
    private CheckBox checkBoxOutlook;
    private CheckBox checkBoxFileSystem;
    private TableLayoutPanel tableLayoutPanelOutlook;
    private TextBox textBoxOutlookEmailDestinationFolder;
    private Button buttonBrowseOutlookEmailDestinationFolder;
    private Label labelOutlookEmailDestinationFolder;
    private TableLayoutPanel tableLayoutPanelFileSystem;
    private TextBox textBoxFileSystemEmailDestinationFolder;
    private Button buttonBrowseFileSystemEmailDestinationFolder;
    private Label labelFileSystemEmailDestinationFolder;
    private Label labelFileSystemEmailDestinationFolderPrefix;
    private TextBox textBoxFileSystemEmailDestinationFolderPrefix;
    private TabControl tabControlExecutionOptions;
    private TabPage tabPageExecutionOptions;
    private TabPage tabPageErrorOptions;
    private Panel panelSaveOption;
    private FileCopyOptionsEditor OutputSelectionControl;
    private ToolStripMenuItem toolStripMenuItemEmailDestinationFileSystem;

    /// <summary>
    /// Replaced by the profile's preview data in SetControlValues and passed on to the file copy
    /// options editor.
    /// </summary>
    private CysaVik.PreviewMailData PreviewMailData = new CysaVik.PreviewMailData();

    /// <summary>
    /// Stays true until the first SetControlValues finishes, so the CheckedChanged events raised
    /// while that call fills the controls return early from the Adjust methods.
    /// </summary>
    private bool IsInitialized = true;

    #endregion Fields

    #region Constructors

    public UserControlSaveOptions() {
        InitializeComponent();
    }

    #endregion Constructors

    #region Methods

    public CysaVik.Task.Types GetTaskType() {
        return mTaskType;
    }

    public void SetTaskType(CysaVik.Task.Types aTaskType) {
        mTaskType = aTaskType;
    }

    private void UserControlSaveOptions_Load(object sender, EventArgs e) {

        // Runs when the control first loads, which is after InitializeComponent has created
        // contextMenuStrip1 and textBoxProgramParameter.
        UserControlExecution = new UserControlExecution(contextMenuStrip1, textBoxProgramParameter);
        UserControlExecution.BuildMenu(true);
        // Passes the script, rules, HTML, body and text task names from the resources to
        // HideItems.
        UserControlExecution.HideItems(new string[] {
            CysaVik.Resource1.ScriptTaskName,
            CysaVik.Resource1.RulesTaskName,
            CysaVik.Resource1.HtmlTaskName,
            CysaVik.Resource1.BodyTaskName,
            CysaVik.Resource1.TextTaskName
        });
    }

    /// <summary>
    /// Copies the controls into the profile, choosing the target objects by task type. Only
    /// SaveAttachments writes the attachment replacement options.
    /// </summary>
    public void GetControlValues(CysaVik.Profile aProfile) {

        CysaVik.ExecutionOptions eo = null;
        CysaVik.ErrorOptionsFolderDidNotExist eoe = null;
        if (GetTaskType() == CysaVik.Task.Types.SaveAttachments) {
            // Refreshes the intro label with the task name, using an empty string when
            // GetTaskTypeAsString returns null.
            labelSelectProgramIntroduction.Text = CysaVik.Task.GetTaskTypeAsString(CysaVik.Task.Types.SaveAttachments) ?? string.Empty;
            eo = aProfile.TaskSaveAttachments.ExecutionOptions;
            eoe = aProfile.TaskSaveAttachments.ErrorOptionsFolderDidNotExist;

            aProfile.EmailOptions.AttachmentReplacementOptions.ReplaceExtractedAttachments = checkBoxReplaceExtractedAttachments.Checked;
            // Zero stands for no delay. Example: delay checked with 14 stores 14, delay unchecked
            // stores 0 whatever the spinner shows.
            aProfile.EmailOptions.AttachmentReplacementOptions.ReplacementPostponementDays = checkBoxReplacementDelay.Checked ? (int)numericUpDownReplacementDelay.Value : 0;

            aProfile.TaskSaveAttachments.FileCopyOptions = OutputSelectionControl.GetCopyOptions();
        }
        else if (GetTaskType() == CysaVik.Task.Types.SaveEmails) {
            labelSelectProgramIntroduction.Text = CysaVik.Task.GetTaskTypeAsString(CysaVik.Task.Types.SaveEmails) ?? string.Empty;
            eo = aProfile.TaskSaveEmails.ExecutionOptions;
            eoe = aProfile.TaskSaveEmails.ErrorOptionsFolderDidNotExist;

            aProfile.TaskSaveEmails.FileCopyOptions = OutputSelectionControl.GetCopyOptions();
        }
        else if (GetTaskType() == CysaVik.Task.Types.Download) {
            labelSelectProgramIntroduction.Text = CysaVik.Task.GetTaskTypeAsString(CysaVik.Task.Types.Download) ?? string.Empty;
            eo = aProfile.TaskDownload.ExecutionOptions;
            eoe = aProfile.TaskDownload.ErrorOptionsFolderDidNotExist;

            aProfile.TaskDownload.FileCopyOptions = OutputSelectionControl.GetCopyOptions();
        }

        // These fields are shared by all three task types and go into whichever task's objects the
        // branch above selected.
        eo.RunProgram = checkProgramRun.Checked;
        eo.ProgramFilename = textBoxProgramFilename.Text;
        eo.ProgramParameter = textBoxProgramParameter.Text;
        eo.RunHidden = checkBoxHideWindow.Checked;
        eo.RunOnlyOnce = checkBoxSaveOnce.Checked;

        eoe.MoveEmail = checkBoxOutlook.Checked;
        eoe.EmailDestinationFolderOutlook = textBoxOutlookEmailDestinationFolder.Text;
        eoe.SaveEmail = checkBoxFileSystem.Checked;
        eoe.EmailDestinationFolderFileSystem = textBoxFileSystemEmailDestinationFolder.Text;
        eoe.EmailDestinationPrefixFileSystem = textBoxFileSystemEmailDestinationFolderPrefix.Text;
    }

    public void SetControlValues(CysaVik.Profile aProfile) {
        // Kept so that the editor's LoadSettings calls below receive the profile's own preview
        // data.
        PreviewMailData = aProfile.PreviewMailData;

        CysaVik.ExecutionOptions eo = null;
        CysaVik.ErrorOptionsFolderDidNotExist eoe = null;
        if (GetTaskType() == CysaVik.Task.Types.SaveAttachments) {
            labelSelectProgramIntroduction.Text = CysaVik.Task.GetTaskTypeAsString(CysaVik.Task.Types.SaveAttachments) ?? string.Empty;
            eo = aProfile.TaskSaveAttachments.ExecutionOptions;
            eoe = aProfile.TaskSaveAttachments.ErrorOptionsFolderDidNotExist;

            // The chained assignment enables the delay panel exactly when replacement is on.
            checkBoxReplaceExtractedAttachments.Checked = flowLayoutPanelReplacementOptions.Enabled = aProfile.EmailOptions.AttachmentReplacementOptions.ReplaceExtractedAttachments;
            // A stored value of 0 or less means the delay is off, which SetControlValues shows as
            // an unchecked box.
            checkBoxReplacementDelay.Checked = aProfile.EmailOptions.AttachmentReplacementOptions.ReplacementPostponementDays > 0;

            // NumericUpDown.Value throws outside Minimum to Maximum (1 to 730, set in
            // InitializeComponent), so values out of range fall back to 1. Example: 0 shows 1,
            // 1000 shows 1, 30 shows 30.
            numericUpDownReplacementDelay.Value = (aProfile.EmailOptions.AttachmentReplacementOptions.ReplacementPostponementDays >= numericUpDownReplacementDelay.Minimum && aProfile.EmailOptions.AttachmentReplacementOptions.ReplacementPostponementDays <= numericUpDownReplacementDelay.Maximum) ? aProfile.EmailOptions.AttachmentReplacementOptions.ReplacementPostponementDays : numericUpDownReplacementDelay.Minimum;

            OutputSelectionControl.LoadSettings(aProfile.TaskSaveAttachments.FileCopyOptions, PreviewMailData, GetTaskType());
        }
        else if (GetTaskType() == CysaVik.Task.Types.SaveEmails) {
            labelSelectProgramIntroduction.Text = CysaVik.Task.GetTaskTypeAsString(CysaVik.Task.Types.SaveEmails) ?? string.Empty;
            eo = aProfile.TaskSaveEmails.ExecutionOptions;
            eoe = aProfile.TaskSaveEmails.ErrorOptionsFolderDidNotExist;

            OutputSelectionControl.LoadSettings(aProfile.TaskSaveEmails.FileCopyOptions, PreviewMailData, GetTaskType());
        }
        else if (GetTaskType() == CysaVik.Task.Types.Download) {
            labelSelectProgramIntroduction.Text = CysaVik.Task.GetTaskTypeAsString(CysaVik.Task.Types.Download) ?? string.Empty;
            eo = aProfile.TaskDownload.ExecutionOptions;
            eoe = aProfile.TaskDownload.ErrorOptionsFolderDidNotExist;

            OutputSelectionControl.LoadSettings(aProfile.TaskDownload.FileCopyOptions, PreviewMailData, GetTaskType());
        }

        // The program panel is enabled together with the checkbox, so it is correct even on the
        // first load, when AdjustControlEnabled still returns early.
        checkProgramRun.Checked = tableLayoutPanelProgram.Enabled = eo.RunProgram;
        textBoxProgramFilename.Text = eo.ProgramFilename;
        textBoxProgramParameter.Text = eo.ProgramParameter;
        checkBoxHideWindow.Checked = eo.RunHidden;
        checkBoxSaveOnce.Checked = eo.RunOnlyOnce;

        checkBoxOutlook.Checked = eoe.MoveEmail;
        textBoxOutlookEmailDestinationFolder.Text = eoe.EmailDestinationFolderOutlook;
        checkBoxFileSystem.Checked = eoe.SaveEmail;
        textBoxFileSystemEmailDestinationFolder.Text = eoe.EmailDestinationFolderFileSystem;
        textBoxFileSystemEmailDestinationFolderPrefix.Text = eoe.EmailDestinationPrefixFileSystem;

        // Cleared before the two calls below, because both return immediately while the flag is
        // true.
        IsInitialized = false;

        AdjustControlVisibility();
        AdjustControlEnabled();
    }

    /// <summary>
    /// Checks three rules in order; the first one that fails shows an information box and returns
    /// false. The zip flags are always read from TaskSaveAttachments, but the first rule also
    /// requires the SaveAttachments task type.
    /// </summary>
    public bool IsValid(CysaVik.Profile aProfile) {
        bool isZipOptionStorZipArchive = aProfile.TaskSaveAttachments.ZipOptions.UnpackZipArchives && !aProfile.TaskSaveAttachments.ZipOptions.StoreZipArchive;
        if ((GetTaskType() == CysaVik.Task.Types.SaveAttachments) && checkBoxReplaceExtractedAttachments.Checked && isZipOptionStorZipArchive) {
            MessageBox.Show(ResourceText.SaveOptionsValidReplacementNotPossible1(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        // Plain case-sensitive substring test. Example: "$(SaveEmails)" and "SaveEmailsX" both
        // match, and "saveemails" does not.
        bool isScriptTypeSet = (textBoxProgramParameter.Text.Contains("Download") || textBoxProgramParameter.Text.Contains("SaveAttachments") || textBoxProgramParameter.Text.Contains("SaveEmails"));
        if (checkBoxHideWindow.Checked && isScriptTypeSet) {
            MessageBox.Show(ResourceText.SaveOptionsValidHideWindowAndScriptTriggerNotPossible1(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        // This rule does not check the task type; it uses the Checked state of the replacement box
        // even when that box is hidden.
        if (aProfile.TaskSaveAttachments.StorageOptions.PDFConversionOptions.CheckedFileTypes.Any() && checkBoxReplaceExtractedAttachments.Checked) {
            MessageBox.Show(ResourceText.SaveOptionsValidReplacementNotPossible3(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns the caption with every "{0}" removed. Example: "Save {0} options" becomes "Save
    /// options"; a caption without "{0}" is returned unchanged.
    /// </summary>
    public string GetFormattedCaption(string aUnformattedCaption) {
        _ = OutputSelectionControl.GetCopyOptions().SaveCopies;
        _ = new[] { checkProgramRun, checkBoxReplaceExtractedAttachments, checkBoxOutlook, checkBoxFileSystem }.Count(checkBox => checkBox.Visible && checkBox.Checked);

        var formattedString = aUnformattedCaption.Replace("{0}", string.Empty);

        return formattedString;
    }

    private void ButtonSelectProgram_Click(object sender, EventArgs e) {
        // The dialog opens with the current file name filled in, and only OK changes the text box.
        // The using block disposes the dialog.
        using (var openFileDialog = new OpenFileDialog()) {
            openFileDialog.FileName = textBoxProgramFilename.Text;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK) {
                textBoxProgramFilename.Text = openFileDialog.FileName;
            }
        }
    }

    /// <summary>
    /// Shared Click handler for the three menu items. It picks the placeholder by comparing the
    /// sender's Name, and falls back to EmailDestinationFileSystem when no name matches.
    /// </summary>
    private void ToolStripMenuItemInsert_Click(object sender, EventArgs e) {
        var senderMenuItem = (ToolStripMenuItem)sender;
        var programParamProperty = CysaVik.ExecutionOptions.ProgramParamProperty.EmailDestinationFileSystem;
        if (senderMenuItem.Name == toolStripMenuItemEmailStoreDir.Name) {
            programParamProperty = CysaVik.ExecutionOptions.ProgramParamProperty.EmailStoreDir;
        }
        else if (senderMenuItem.Name == toolStripMenuItemEmailDestination.Name) {
            programParamProperty = CysaVik.ExecutionOptions.ProgramParamProperty.EmailDestination;
        }
        else if (senderMenuItem.Name == toolStripMenuItemEmailDestinationFileSystem.Name) {
            programParamProperty = CysaVik.ExecutionOptions.ProgramParamProperty.EmailDestinationFileSystem;
        }

        // Builds a placeholder such as "$(EmailStoreDir)" from the enum member name.
        string insertText = "$(" + programParamProperty.ToString() + ")";
        // Setting Text moves the caret, so the old position is saved and the caret is put just
        // after the inserted text. Example: caret at 4, inserting "$(EmailStoreDir)" (16
        // characters) leaves the caret at 20.
        int prevSelectionStart = textBoxProgramParameter.SelectionStart;
        textBoxProgramParameter.Text = textBoxProgramParameter.Text.Insert(textBoxProgramParameter.SelectionStart, insertText);
        textBoxProgramParameter.SelectionStart = prevSelectionStart + insertText.Length;
    }

    private void LinkLabelCleverParam_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
        // Opens the placeholder menu directly below the link label, one pixel under its bottom
        // edge.
        contextMenuStrip1.Show(linkLabelCleverParam, 0, linkLabelCleverParam.Height + 1);
    }

    private void LinkLabelCleverParam_MouseUp(object sender, MouseEventArgs e) {
        // Moves focus back to the parameter box after the mouse button is released on the link.
        textBoxProgramParameter.Focus();
    }

    /// <summary>
    /// Each of these checkbox handlers only recomputes which option panels are enabled.
    /// </summary>
    private void CheckBoxOutlook_CheckedChanged(object sender, EventArgs e) {
        AdjustControlEnabled();
    }

    private void CheckBoxFileSystem_CheckedChanged(object sender, EventArgs e) {
        AdjustControlEnabled();
    }

    private void CheckProgramRun_CheckedChanged(object sender, EventArgs e) {
        AdjustControlEnabled();
    }

    private void CheckBoxReplaceExtractedAttachments_CheckedChanged(object sender, EventArgs e) {
        AdjustControlEnabled();
    }

    private void ButtonBrowseOutlookEmailDestinationFolder_Click(object sender, EventArgs e) {
        // The wait cursor is shown while the picker is open; the finally block restores the
        // default cursor even if the picker throws.
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        try {
            using (var destinationFolderSelector = new FolderPickerForm()) {
                destinationFolderSelector.ShowDialog();
                // An empty or whitespace result leaves the current folder text unchanged.
                if (!string.IsNullOrWhiteSpace(destinationFolderSelector.GetResultPath())) {
                    textBoxOutlookEmailDestinationFolder.Text = destinationFolderSelector.GetResultPath();
                }
            }
        }
        finally {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
    }

    private void ButtonBrowseFileSystemEmailDestinationFolder_Click(object sender, EventArgs e) {
        // The dialog starts at the current folder text, and SelectedPath is copied back without
        // checking the dialog result.
        var folderBrowserDialog = new FolderBrowserDialog() { SelectedPath = textBoxFileSystemEmailDestinationFolder.Text };
        folderBrowserDialog.ShowDialog(this);
        textBoxFileSystemEmailDestinationFolder.Text = folderBrowserDialog.SelectedPath;
    }

    private void TableLayoutPanelExecutionOptions_SizeChanged(object sender, EventArgs e) {

        // Set the tab control to the size needed by the execution options panel.
        this.tabControlExecutionOptions.Height = this.tableLayoutPanelExecutionOptions.Height + this.tabControlExecutionOptions.ItemSize.Height + this.tabControlExecutionOptions.Margin.Top * 4;

        // Set the UserControl to its needed size.
        this.Height = this.tabControlExecutionOptions.Height + this.labelDescription.Height + this.labelSelectProgramIntroduction.Height + this.panelSaveOption.Height * 2;
    }

    /// <summary>
    /// Shows the replacement controls only for SaveAttachments and the file-system error option
    /// only for SaveEmails; the Outlook error option stays visible for every task type.
    /// </summary>
    private void AdjustControlVisibility() {
        if (IsInitialized) {
            return;
        }

        // Depending on the task type.
        checkBoxReplaceExtractedAttachments.Visible = flowLayoutPanelReplacementOptions.Visible = (GetTaskType() == CysaVik.Task.Types.SaveAttachments);

        checkBoxFileSystem.Visible = tableLayoutPanelFileSystem.Visible = (GetTaskType() == CysaVik.Task.Types.SaveEmails);
    }

    /// <summary>
    /// Enables each option panel to match its checkbox. It does nothing until the first
    /// SetControlValues has cleared IsInitialized.
    /// </summary>
    private void AdjustControlEnabled() {
        if (IsInitialized) {
            return;
        }

        // On/Off slider settings.
        tableLayoutPanelProgram.Enabled = checkProgramRun.Checked;
        flowLayoutPanelReplacementOptions.Enabled = checkBoxReplaceExtractedAttachments.Checked;
        tableLayoutPanelOutlook.Enabled = checkBoxOutlook.Checked;
        tableLayoutPanelFileSystem.Enabled = checkBoxFileSystem.Checked;
    }

    protected override void Dispose(bool disposing) {
        // components owns contextMenuStrip1, which was created with it, so disposing the container
        // releases the menu.
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the control tree, applies sizes and texts from the resource file by control name,
    /// sets the replacement delay range to 1 through 730, and wires every event handler. Layout
    /// stays suspended until all children are added.
    /// </summary>
    private void InitializeComponent() {
        components = new System.ComponentModel.Container();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlSaveOptions));
        labelDescription = new Label();
        contextMenuStrip1 = new ContextMenuStrip(components);
        toolStripMenuItemEmailStoreDir = new ToolStripMenuItem();
        toolStripMenuItemEmailDestination = new ToolStripMenuItem();
        toolStripMenuItemEmailDestinationFileSystem = new ToolStripMenuItem();
        checkBoxHideWindow = new CheckBox();
        checkProgramRun = new CheckBox();
        textBoxProgramParameter = new TextBox();
        tableLayoutPanelProgramParameter = new TableLayoutPanel();
        labelProgramParameter = new Label();
        linkLabelCleverParam = new LinkLabel();
        tableLayoutPanelProgramFilename = new TableLayoutPanel();
        textBoxProgramFilename = new TextBox();
        buttonSelectProgram = new Button();
        tableLayoutPanelExecutionOptions = new TableLayoutPanel();
        OutputSelectionControl = new FileCopyOptionsEditor();
        flowLayoutPanelReplacementOptions = new FlowLayoutPanel();
        checkBoxReplacementDelay = new CheckBox();
        numericUpDownReplacementDelay = new NumericUpDown();
        labelReplacementDelayDays = new Label();
        checkBoxReplaceExtractedAttachments = new CheckBox();
        tableLayoutPanelProgram = new TableLayoutPanel();
        checkBoxSaveOnce = new CheckBox();
        labelSelectProgramIntroduction = new Label();
        tableLayoutPanelErrorOptions = new TableLayoutPanel();
        tableLayoutPanelFileSystem = new TableLayoutPanel();
        labelFileSystemEmailDestinationFolderPrefix = new Label();
        textBoxFileSystemEmailDestinationFolder = new TextBox();
        buttonBrowseFileSystemEmailDestinationFolder = new Button();
        textBoxFileSystemEmailDestinationFolderPrefix = new TextBox();
        labelFileSystemEmailDestinationFolder = new Label();
        checkBoxFileSystem = new CheckBox();
        tableLayoutPanelOutlook = new TableLayoutPanel();
        textBoxOutlookEmailDestinationFolder = new TextBox();
        buttonBrowseOutlookEmailDestinationFolder = new Button();
        labelOutlookEmailDestinationFolder = new Label();
        checkBoxOutlook = new CheckBox();
        tabControlExecutionOptions = new TabControl();
        tabPageExecutionOptions = new TabPage();
        tabPageErrorOptions = new TabPage();
        panelSaveOption = new Panel();
        contextMenuStrip1.SuspendLayout();
        tableLayoutPanelProgramParameter.SuspendLayout();
        tableLayoutPanelProgramFilename.SuspendLayout();
        tableLayoutPanelExecutionOptions.SuspendLayout();
        flowLayoutPanelReplacementOptions.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownReplacementDelay).BeginInit();
        tableLayoutPanelProgram.SuspendLayout();
        tableLayoutPanelErrorOptions.SuspendLayout();
        tableLayoutPanelFileSystem.SuspendLayout();
        tableLayoutPanelOutlook.SuspendLayout();
        tabControlExecutionOptions.SuspendLayout();
        tabPageExecutionOptions.SuspendLayout();
        tabPageErrorOptions.SuspendLayout();
        this.SuspendLayout();
        //
        // labelDescription
        //
        labelDescription.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
        resources.ApplyResources(labelDescription, nameof(labelDescription));
        labelDescription.ForeColor = System.Drawing.Color.DimGray;
        labelDescription.Name = nameof(labelDescription);
        //
        // contextMenuStrip1
        //
        contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(18, 18);
        contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            toolStripMenuItemEmailStoreDir,
            toolStripMenuItemEmailDestination,
            toolStripMenuItemEmailDestinationFileSystem});
        contextMenuStrip1.Name = nameof(contextMenuStrip1);
        resources.ApplyResources(contextMenuStrip1, nameof(contextMenuStrip1));
        //
        // toolStripMenuItemEmailStoreDir
        //
        toolStripMenuItemEmailStoreDir.Name = nameof(toolStripMenuItemEmailStoreDir);
        resources.ApplyResources(toolStripMenuItemEmailStoreDir, nameof(toolStripMenuItemEmailStoreDir));
        toolStripMenuItemEmailStoreDir.Click += new EventHandler(ToolStripMenuItemInsert_Click);
        //
        // toolStripMenuItemEmailDestination
        //
        toolStripMenuItemEmailDestination.Name = nameof(toolStripMenuItemEmailDestination);
        resources.ApplyResources(toolStripMenuItemEmailDestination, nameof(toolStripMenuItemEmailDestination));
        toolStripMenuItemEmailDestination.Click += new EventHandler(ToolStripMenuItemInsert_Click);
        //
        // toolStripMenuItemEmailDestinationFileSystem
        //
        toolStripMenuItemEmailDestinationFileSystem.Name = nameof(toolStripMenuItemEmailDestinationFileSystem);
        resources.ApplyResources(toolStripMenuItemEmailDestinationFileSystem, nameof(toolStripMenuItemEmailDestinationFileSystem));
        toolStripMenuItemEmailDestinationFileSystem.Click += new EventHandler(ToolStripMenuItemInsert_Click);
        //
        // checkBoxHideWindow
        //
        resources.ApplyResources(checkBoxHideWindow, nameof(checkBoxHideWindow));
        checkBoxHideWindow.Name = nameof(checkBoxHideWindow);
        checkBoxHideWindow.UseVisualStyleBackColor = true;
        //
        // checkProgramRun
        //
        resources.ApplyResources(checkProgramRun, nameof(checkProgramRun));
        checkProgramRun.Name = nameof(checkProgramRun);
        checkProgramRun.UseVisualStyleBackColor = true;
        checkProgramRun.CheckedChanged += new EventHandler(CheckProgramRun_CheckedChanged);
        //
        // textBoxProgramParameter
        //
        resources.ApplyResources(textBoxProgramParameter, nameof(textBoxProgramParameter));
        textBoxProgramParameter.Name = nameof(textBoxProgramParameter);
        //
        // tableLayoutPanelProgramParameter
        //
        resources.ApplyResources(tableLayoutPanelProgramParameter, nameof(tableLayoutPanelProgramParameter));
        tableLayoutPanelProgramParameter.Controls.Add(labelProgramParameter, 0, 0);
        tableLayoutPanelProgramParameter.Controls.Add(linkLabelCleverParam, 1, 0);
        tableLayoutPanelProgramParameter.Name = nameof(tableLayoutPanelProgramParameter);
        //
        // labelProgramParameter
        //
        resources.ApplyResources(labelProgramParameter, nameof(labelProgramParameter));
        labelProgramParameter.Name = nameof(labelProgramParameter);
        //
        // linkLabelCleverParam
        //
        resources.ApplyResources(linkLabelCleverParam, nameof(linkLabelCleverParam));
        linkLabelCleverParam.Name = nameof(linkLabelCleverParam);
        linkLabelCleverParam.TabStop = true;
        linkLabelCleverParam.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkLabelCleverParam_LinkClicked);
        linkLabelCleverParam.MouseUp += new MouseEventHandler(LinkLabelCleverParam_MouseUp);
        //
        // tableLayoutPanelProgramFilename
        //
        resources.ApplyResources(tableLayoutPanelProgramFilename, nameof(tableLayoutPanelProgramFilename));
        tableLayoutPanelProgramFilename.Controls.Add(textBoxProgramFilename, 0, 0);
        tableLayoutPanelProgramFilename.Controls.Add(buttonSelectProgram, 1, 0);
        tableLayoutPanelProgramFilename.Name = nameof(tableLayoutPanelProgramFilename);
        //
        // textBoxProgramFilename
        //
        resources.ApplyResources(textBoxProgramFilename, nameof(textBoxProgramFilename));
        textBoxProgramFilename.Name = nameof(textBoxProgramFilename);
        //
        // buttonSelectProgram
        //
        resources.ApplyResources(buttonSelectProgram, nameof(buttonSelectProgram));
        buttonSelectProgram.Name = nameof(buttonSelectProgram);
        buttonSelectProgram.UseVisualStyleBackColor = true;
        buttonSelectProgram.Click += new EventHandler(ButtonSelectProgram_Click);
        //
        // tableLayoutPanelExecutionOptions
        //
        resources.ApplyResources(tableLayoutPanelExecutionOptions, nameof(tableLayoutPanelExecutionOptions));
        tableLayoutPanelExecutionOptions.Controls.Add(OutputSelectionControl, 0, 5);
        tableLayoutPanelExecutionOptions.Controls.Add(flowLayoutPanelReplacementOptions, 0, 3);
        tableLayoutPanelExecutionOptions.Controls.Add(checkBoxReplaceExtractedAttachments, 0, 2);
        tableLayoutPanelExecutionOptions.Controls.Add(checkProgramRun, 0, 0);
        tableLayoutPanelExecutionOptions.Controls.Add(tableLayoutPanelProgram, 0, 1);
        tableLayoutPanelExecutionOptions.Name = nameof(tableLayoutPanelExecutionOptions);
        tableLayoutPanelExecutionOptions.SizeChanged += new EventHandler(TableLayoutPanelExecutionOptions_SizeChanged);
        //
        // OutputSelectionControl
        //
        resources.ApplyResources(OutputSelectionControl, nameof(OutputSelectionControl));
        OutputSelectionControl.Name = nameof(OutputSelectionControl);
        //
        // flowLayoutPanelReplacementOptions
        //
        resources.ApplyResources(flowLayoutPanelReplacementOptions, nameof(flowLayoutPanelReplacementOptions));
        flowLayoutPanelReplacementOptions.Controls.Add(checkBoxReplacementDelay);
        flowLayoutPanelReplacementOptions.Controls.Add(numericUpDownReplacementDelay);
        flowLayoutPanelReplacementOptions.Controls.Add(labelReplacementDelayDays);
        flowLayoutPanelReplacementOptions.Name = nameof(flowLayoutPanelReplacementOptions);
        //
        // checkBoxReplacementDelay
        //
        resources.ApplyResources(checkBoxReplacementDelay, nameof(checkBoxReplacementDelay));
        checkBoxReplacementDelay.Name = nameof(checkBoxReplacementDelay);
        checkBoxReplacementDelay.UseVisualStyleBackColor = true;
        //
        // numericUpDownReplacementDelay
        //
        resources.ApplyResources(numericUpDownReplacementDelay, nameof(numericUpDownReplacementDelay));
        numericUpDownReplacementDelay.Maximum = new decimal(new int[] { 730, 0, 0, 0 });
        numericUpDownReplacementDelay.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numericUpDownReplacementDelay.Name = nameof(numericUpDownReplacementDelay);
        numericUpDownReplacementDelay.Value = new decimal(new int[] { 1, 0, 0, 0 });
        //
        // labelReplacementDelayDays
        //
        resources.ApplyResources(labelReplacementDelayDays, nameof(labelReplacementDelayDays));
        labelReplacementDelayDays.Name = nameof(labelReplacementDelayDays);
        //
        // checkBoxReplaceExtractedAttachments
        //
        resources.ApplyResources(checkBoxReplaceExtractedAttachments, nameof(checkBoxReplaceExtractedAttachments));
        checkBoxReplaceExtractedAttachments.Name = nameof(checkBoxReplaceExtractedAttachments);
        checkBoxReplaceExtractedAttachments.UseVisualStyleBackColor = true;
        checkBoxReplaceExtractedAttachments.CheckedChanged += new EventHandler(CheckBoxReplaceExtractedAttachments_CheckedChanged);
        //
        // tableLayoutPanelProgram
        //
        resources.ApplyResources(tableLayoutPanelProgram, nameof(tableLayoutPanelProgram));
        tableLayoutPanelProgram.Controls.Add(checkBoxSaveOnce, 0, 4);
        tableLayoutPanelProgram.Controls.Add(tableLayoutPanelProgramFilename, 0, 0);
        tableLayoutPanelProgram.Controls.Add(tableLayoutPanelProgramParameter, 0, 1);
        tableLayoutPanelProgram.Controls.Add(textBoxProgramParameter, 0, 2);
        tableLayoutPanelProgram.Controls.Add(checkBoxHideWindow, 0, 3);
        tableLayoutPanelProgram.Name = nameof(tableLayoutPanelProgram);
        //
        // checkBoxSaveOnce
        //
        resources.ApplyResources(checkBoxSaveOnce, nameof(checkBoxSaveOnce));
        checkBoxSaveOnce.Name = nameof(checkBoxSaveOnce);
        checkBoxSaveOnce.UseVisualStyleBackColor = true;
        //
        // labelSelectProgramIntroduction
        //
        labelSelectProgramIntroduction.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        resources.ApplyResources(labelSelectProgramIntroduction, nameof(labelSelectProgramIntroduction));
        labelSelectProgramIntroduction.ForeColor = System.Drawing.Color.DimGray;
        labelSelectProgramIntroduction.Name = nameof(labelSelectProgramIntroduction);
        //
        // tableLayoutPanelErrorOptions
        //
        resources.ApplyResources(tableLayoutPanelErrorOptions, nameof(tableLayoutPanelErrorOptions));
        tableLayoutPanelErrorOptions.Controls.Add(tableLayoutPanelFileSystem, 0, 3);
        tableLayoutPanelErrorOptions.Controls.Add(checkBoxFileSystem, 0, 2);
        tableLayoutPanelErrorOptions.Controls.Add(tableLayoutPanelOutlook, 0, 1);
        tableLayoutPanelErrorOptions.Controls.Add(checkBoxOutlook, 0, 0);
        tableLayoutPanelErrorOptions.Name = nameof(tableLayoutPanelErrorOptions);
        //
        // tableLayoutPanelFileSystem
        //
        resources.ApplyResources(tableLayoutPanelFileSystem, nameof(tableLayoutPanelFileSystem));
        tableLayoutPanelFileSystem.Controls.Add(labelFileSystemEmailDestinationFolderPrefix, 0, 2);
        tableLayoutPanelFileSystem.Controls.Add(textBoxFileSystemEmailDestinationFolder, 0, 1);
        tableLayoutPanelFileSystem.Controls.Add(buttonBrowseFileSystemEmailDestinationFolder, 1, 1);
        tableLayoutPanelFileSystem.Controls.Add(textBoxFileSystemEmailDestinationFolderPrefix, 0, 3);
        tableLayoutPanelFileSystem.Controls.Add(labelFileSystemEmailDestinationFolder, 0, 0);
        tableLayoutPanelFileSystem.Name = nameof(tableLayoutPanelFileSystem);
        //
        // labelFileSystemEmailDestinationFolderPrefix
        //
        resources.ApplyResources(labelFileSystemEmailDestinationFolderPrefix, nameof(labelFileSystemEmailDestinationFolderPrefix));
        labelFileSystemEmailDestinationFolderPrefix.Name = nameof(labelFileSystemEmailDestinationFolderPrefix);
        //
        // textBoxFileSystemEmailDestinationFolder
        //
        resources.ApplyResources(textBoxFileSystemEmailDestinationFolder, nameof(textBoxFileSystemEmailDestinationFolder));
        textBoxFileSystemEmailDestinationFolder.Name = nameof(textBoxFileSystemEmailDestinationFolder);
        //
        // buttonBrowseFileSystemEmailDestinationFolder
        //
        resources.ApplyResources(buttonBrowseFileSystemEmailDestinationFolder, nameof(buttonBrowseFileSystemEmailDestinationFolder));
        buttonBrowseFileSystemEmailDestinationFolder.Name = nameof(buttonBrowseFileSystemEmailDestinationFolder);
        buttonBrowseFileSystemEmailDestinationFolder.UseVisualStyleBackColor = true;
        buttonBrowseFileSystemEmailDestinationFolder.Click += new EventHandler(ButtonBrowseFileSystemEmailDestinationFolder_Click);
        //
        // textBoxFileSystemEmailDestinationFolderPrefix
        //
        resources.ApplyResources(textBoxFileSystemEmailDestinationFolderPrefix, nameof(textBoxFileSystemEmailDestinationFolderPrefix));
        textBoxFileSystemEmailDestinationFolderPrefix.Name = nameof(textBoxFileSystemEmailDestinationFolderPrefix);
        //
        // labelFileSystemEmailDestinationFolder
        //
        resources.ApplyResources(labelFileSystemEmailDestinationFolder, nameof(labelFileSystemEmailDestinationFolder));
        labelFileSystemEmailDestinationFolder.Name = nameof(labelFileSystemEmailDestinationFolder);
        //
        // checkBoxFileSystem
        //
        resources.ApplyResources(checkBoxFileSystem, nameof(checkBoxFileSystem));
        checkBoxFileSystem.Name = nameof(checkBoxFileSystem);
        checkBoxFileSystem.UseVisualStyleBackColor = true;
        checkBoxFileSystem.CheckedChanged += new EventHandler(CheckBoxFileSystem_CheckedChanged);
        //
        // tableLayoutPanelOutlook
        //
        resources.ApplyResources(tableLayoutPanelOutlook, nameof(tableLayoutPanelOutlook));
        tableLayoutPanelOutlook.Controls.Add(textBoxOutlookEmailDestinationFolder, 0, 1);
        tableLayoutPanelOutlook.Controls.Add(buttonBrowseOutlookEmailDestinationFolder, 1, 1);
        tableLayoutPanelOutlook.Controls.Add(labelOutlookEmailDestinationFolder, 0, 0);
        tableLayoutPanelOutlook.Name = nameof(tableLayoutPanelOutlook);
        //
        // textBoxOutlookEmailDestinationFolder
        //
        resources.ApplyResources(textBoxOutlookEmailDestinationFolder, nameof(textBoxOutlookEmailDestinationFolder));
        textBoxOutlookEmailDestinationFolder.Name = nameof(textBoxOutlookEmailDestinationFolder);
        //
        // buttonBrowseOutlookEmailDestinationFolder
        //
        resources.ApplyResources(buttonBrowseOutlookEmailDestinationFolder, nameof(buttonBrowseOutlookEmailDestinationFolder));
        buttonBrowseOutlookEmailDestinationFolder.Name = nameof(buttonBrowseOutlookEmailDestinationFolder);
        buttonBrowseOutlookEmailDestinationFolder.UseVisualStyleBackColor = true;
        buttonBrowseOutlookEmailDestinationFolder.Click += new EventHandler(ButtonBrowseOutlookEmailDestinationFolder_Click);
        //
        // labelOutlookEmailDestinationFolder
        //
        resources.ApplyResources(labelOutlookEmailDestinationFolder, nameof(labelOutlookEmailDestinationFolder));
        labelOutlookEmailDestinationFolder.Name = nameof(labelOutlookEmailDestinationFolder);
        //
        // checkBoxOutlook
        //
        resources.ApplyResources(checkBoxOutlook, nameof(checkBoxOutlook));
        checkBoxOutlook.Name = nameof(checkBoxOutlook);
        checkBoxOutlook.UseVisualStyleBackColor = true;
        checkBoxOutlook.CheckedChanged += new EventHandler(CheckBoxOutlook_CheckedChanged);
        //
        // tabControlExecutionOptions
        //
        tabControlExecutionOptions.Controls.Add(tabPageExecutionOptions);
        tabControlExecutionOptions.Controls.Add(tabPageErrorOptions);
        resources.ApplyResources(tabControlExecutionOptions, nameof(tabControlExecutionOptions));
        tabControlExecutionOptions.Name = nameof(tabControlExecutionOptions);
        tabControlExecutionOptions.SelectedIndex = 0;
        //
        // tabPageExecutionOptions
        //
        tabPageExecutionOptions.BackColor = System.Drawing.SystemColors.Window;
        tabPageExecutionOptions.Controls.Add(tableLayoutPanelExecutionOptions);
        resources.ApplyResources(tabPageExecutionOptions, nameof(tabPageExecutionOptions));
        tabPageExecutionOptions.Name = nameof(tabPageExecutionOptions);
        //
        // tabPageErrorOptions
        //
        tabPageErrorOptions.BackColor = System.Drawing.SystemColors.Window;
        tabPageErrorOptions.Controls.Add(tableLayoutPanelErrorOptions);
        resources.ApplyResources(tabPageErrorOptions, nameof(tabPageErrorOptions));
        tabPageErrorOptions.Name = nameof(tabPageErrorOptions);
        //
        // panelSaveOption
        //
        resources.ApplyResources(panelSaveOption, nameof(panelSaveOption));
        panelSaveOption.Name = nameof(panelSaveOption);
        //
        // UserControlSaveOptions
        //
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(tabControlExecutionOptions);
        this.Controls.Add(panelSaveOption);
        this.Controls.Add(labelDescription);
        this.Controls.Add(labelSelectProgramIntroduction);
        this.DoubleBuffered = true;
        this.Name = nameof(UserControlSaveOptions);
        this.Load += new EventHandler(UserControlSaveOptions_Load);
        contextMenuStrip1.ResumeLayout(false);
        tableLayoutPanelProgramParameter.ResumeLayout(false);
        tableLayoutPanelProgramParameter.PerformLayout();
        tableLayoutPanelProgramFilename.ResumeLayout(false);
        tableLayoutPanelProgramFilename.PerformLayout();
        tableLayoutPanelExecutionOptions.ResumeLayout(false);
        tableLayoutPanelExecutionOptions.PerformLayout();
        flowLayoutPanelReplacementOptions.ResumeLayout(false);
        flowLayoutPanelReplacementOptions.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDownReplacementDelay).EndInit();
        tableLayoutPanelProgram.ResumeLayout(false);
        tableLayoutPanelProgram.PerformLayout();
        tableLayoutPanelErrorOptions.ResumeLayout(false);
        tableLayoutPanelErrorOptions.PerformLayout();
        tableLayoutPanelFileSystem.ResumeLayout(false);
        tableLayoutPanelFileSystem.PerformLayout();
        tableLayoutPanelOutlook.ResumeLayout(false);
        tableLayoutPanelOutlook.PerformLayout();
        tabControlExecutionOptions.ResumeLayout(false);
        tabPageExecutionOptions.ResumeLayout(false);
        tabPageExecutionOptions.PerformLayout();
        tabPageErrorOptions.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion Methods
}
