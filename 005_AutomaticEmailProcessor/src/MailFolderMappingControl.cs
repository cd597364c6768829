/*
 * A WinForms user control for editing a mail destination folder setting: the user types or picks a
 * path, inserts mapping entries from a context menu, toggles an option checkbox and chooses a
 * process status. Each change to the path text or checkbox, and each return from the mail preview
 * dialog, runs DisplayDirectory. That method resolves the path against the shared sample mail and
 * shows the result, or an error, in a read-only preview box. Callers read and write the setting
 * through the Get/Set pairs, which convert mapping names in the text box to IDs and back.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Decryption;
using CysaVik;


public sealed class MailFolderMappingControl : UserControl
{
    #region フィールド

    /// <summary>
    /// Sample mail shared by the preview dialog and the path preview; SetMailObject replaces it
    /// without refreshing the preview.
    /// </summary>
    PreviewMailData previewMailData = new PreviewMailData();
    /// <summary>
    /// Binds the destination context menu to the destination text box; created in the constructor.
    /// </summary>
    TextBoxPlaceholder TextBoxPlaceholderDestDir;

    #endregion

    #region コントロールのイベントハンドラ

    public MailFolderMappingControl()
    {
        InitializeComponent();

        // This must come after InitializeComponent, because the menu and text box fields are null
        // until then.
        this.TextBoxPlaceholderDestDir = new TextBoxPlaceholder(this.ContextMenuStripDestDir, this.TextBoxDestDir);
        this.TextBoxPlaceholderDestDir.BuildMenu(false);
        // Hides one entry, named by a resource-decoded string, from the destination menu.
        this.TextBoxPlaceholderDestDir.HideItems(new string[] { StringResourceDecoder.GetString(-1819882935) });
    }

    #endregion

    #region イベント実行メソッド

    private void ButtonSearch_Click(object sender, EventArgs e)
    {
        // The finally block restores the default cursor even if the picker throws.
        Cursor.Current = Cursors.WaitCursor;
        try
        {
            using (var form = new FolderPickerForm())
            {
                form.ShowDialog();
                // A blank or whitespace result, such as from a cancelled picker, leaves the text
                // box unchanged.
                if (!string.IsNullOrWhiteSpace(form.GetResultPath()))
                    MappingMenuHelper.SetSelectedText(this.TextBoxDestDir, form.GetResultPath());
            }
        }
        finally
        {
            Cursor.Current = Cursors.Default;
        }
    }

    private void textBoxDestDir_TextChanged(object sender, EventArgs e)
    {
        this.DisplayDirectory();
    }

    private void LinkLabelDestDir_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // The mapping menus are rebuilt on each click, so the menu reflects the current mappings
        // before it is shown.
        this.TextBoxPlaceholderDestDir.RefreshMappingMenus();

        // A Y offset of Height + 1 opens the menu just below the link label.
        this.ContextMenuStripDestDir.Show(this.LinkLabelDestDir, 0, this.LinkLabelDestDir.Height + 1);
    }

    private void textBoxDestDir_MouseUp(object sender, MouseEventArgs e)
    {
        this.TextBoxDestDir.Focus();
    }

    private void LinkLabelMailProc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        using (var form = new MailPreviewDialog())
        {
            // The dialog edits the same shared mail object, and changes are applied only on OK.
            // The preview below is redrawn either way.
            form.LoadPreview(this.GetPreviewMail());
            if(form.ShowDialog() == DialogResult.OK)
                form.ApplyChanges(this.GetPreviewMail());
        }
        this.DisplayDirectory();
    }

    private void checkBoxDateFolder_CheckedChanged(object sender, EventArgs e)
    {
        this.DisplayDirectory();
    }

    private void linkLabelProcessStatus_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        this.ContextMenuStripProcessStatus.Show(this.linkLabelProcessStatus, 0, this.linkLabelProcessStatus.Height + 1);
    }

    private void menucontextChecked_Click(object sender, EventArgs e)
    {
        this.linkLabelProcessStatus.Tag = TaskData.TaskProcessStatus.Checked;
        this.SetProcessStatusText();
    }

    private void menucontextUnChecked_Click(object sender, EventArgs e)
    {
        this.linkLabelProcessStatus.Tag = TaskData.TaskProcessStatus.Unchecked;
        this.SetProcessStatusText();
    }

    private void SetProcessStatusText()
    {
        // The pattern match skips the update when Tag holds no status. The label shows the status
        // text wrapped in double quotes.
        if (this.linkLabelProcessStatus.Tag is TaskData.TaskProcessStatus value)
            this.linkLabelProcessStatus.Text = "\"" + TaskData.GetProcessStatusText(value) + "\"";
    }

    private void contextMenuStripProcessStatus_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Unboxes Tag directly, so SetProcessStatus must have run before this menu opens.
        var value = (TaskData.TaskProcessStatus)this.linkLabelProcessStatus.Tag;
        this.menucontextChecked.Checked = value == TaskData.TaskProcessStatus.Checked;
        this.menucontextUnChecked.Checked = value == TaskData.TaskProcessStatus.Unchecked;
    }

    #endregion

    #region メソッド

    public string GetMappingIds()
    {
        // The text is trimmed, then mapping names are converted to IDs; SetMappingNames does the
        // reverse for display.
        return PlaceholderReplacer.GetMappingNamesReplacedWithId(this.TextBoxDestDir.Text.Trim());
    }

    public void SetMappingNames(string value)
    {
        // Assigning Text raises TextChanged when the value differs, which redraws the preview.
        this.TextBoxDestDir.Text = PlaceholderReplacer.GetMappingIdsReplacedWithName(value);
    }

    public bool GetIncludeSubfolders()
    {
        return this.checkBoxDateFolder.Checked;
    }

    public void SetIncludeSubfolders(bool check)
    {
        this.checkBoxDateFolder.Checked = check;
    }

    public TaskData.TaskProcessStatus GetStatus()
    {
        // In the designer, Tag is never set, so a fixed Unchecked value is returned instead of
        // unboxing.
        if (!this.DesignMode)
            return (TaskData.TaskProcessStatus)this.linkLabelProcessStatus.Tag;

        return TaskData.TaskProcessStatus.Unchecked;
    }

    public void SetProcessStatus(TaskData.TaskProcessStatus value)
    {
        this.linkLabelProcessStatus.Tag = value;
        this.SetProcessStatusText();
    }

    /// <summary>
    /// メールオブジェクト取得
    /// </summary>
    /// <returns>メールオブジェクト</returns>
    public PreviewMailData GetPreviewMail()
    {
        return this.previewMailData;
    }

    /// <summary>
    /// フォーム間受け渡し用メールオブジェクト設定
    /// </summary>
    /// <param name="value">メールオブジェクト</param>
    public void SetMailObject(PreviewMailData value)
    {
        this.previewMailData = value;
    }

    #endregion

    #region プレビュー処理

    void DisplayDirectory()
    {
        try
        {
            var mail = new MailWrapper(this.GetPreviewMail());
            // The preview is computed with the Unchecked status regardless of the status link's
            // selection.
            var dir = EmailStorageManager.GetFolderPath(PlaceholderReplacer.GetMappingNamesReplacedWithId(this.TextBoxDestDir.Text.Trim()), mail, this.checkBoxDateFolder.Checked, TaskData.TaskProcessStatus.Unchecked);
            this.richTextBoxDispPreview.Text = dir;
            // Selecting the whole text lets SelectionBackColor tint it light gray. The selection
            // is then collapsed to 0, because HideSelection is false and a full selection would
            // stay highlighted.
            this.richTextBoxDispPreview.Select(0, this.richTextBoxDispPreview.Text.Length);
            this.richTextBoxDispPreview.SelectionBackColor = Color.FromArgb(232, 232, 232);
            this.richTextBoxDispPreview.Select(0, 0);
        }
        catch (NoMatchDestDirNotFoundException ex)
        {
            // The two destination-not-found exceptions get a prefixed message and are not logged.
            // Any other exception is shown and also added to the error log. The inner exception's
            // message is preferred when present.
            this.SetErrorMessage(ResourceText.DisplaySendDir() + StringResourceDecoder.GetString(-1819876971) + (ex.InnerException ?? ex).Message);
        }
        catch (ErrorDestDirNotFoundException ex)
        {
            this.SetErrorMessage(ResourceText.DisplaySendDir() + StringResourceDecoder.GetString(-1819876971) + (ex.InnerException ?? ex).Message);
        }
        catch (Exception ex)
        {
            this.SetErrorMessage((ex.InnerException ?? ex).Message);
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    void SetErrorMessage(string message)
    {
        this.richTextBoxDispPreview.Text = message;
        this.richTextBoxDispPreview.Select(0, this.richTextBoxDispPreview.Text.Length);
        // This uses the same select-tint-collapse steps as a successful preview, but with a
        // slightly red tint to mark an error.
        this.richTextBoxDispPreview.SelectionBackColor = Color.FromArgb(243, 232, 232);
        this.richTextBoxDispPreview.Select(0, 0);
    }

    #endregion

    #region デザイナ

    private System.ComponentModel.IContainer components;
    private TableLayoutPanel tableLayoutPanelMain;
    private LinkLabel LinkLabelMailProc;
    private Button ButtonSearch;
    private TextBox TextBoxDestDir;
    private TableLayoutPanel tableLayoutPanelDestDir;
    private LinkLabel LinkLabelDestDir;
    private Label labelDestDir;
    private ContextMenuStrip ContextMenuStripDestDir;
    private RichTextBox richTextBoxDispPreview;
    private FlowLayoutPanel flowLayoutPanelOptions;
    private CheckBox checkBoxDateFolder;
    private LinkLabel linkLabelProcessStatus;
    private ContextMenuStrip ContextMenuStripProcessStatus;
    private ToolStripMenuItem menucontextChecked;
    private ToolStripMenuItem menucontextUnChecked;

    protected override void Dispose(bool disposing)
    {
        // The components container owns both context menus, so disposing it releases them.
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The main table holds, by row: the label and link, the text box with the search button, the
    /// options panel, the mail preview link and the preview box. The status link's Tag is not set
    /// here.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailFolderMappingControl));
        this.tableLayoutPanelMain = new TableLayoutPanel();
        this.flowLayoutPanelOptions = new FlowLayoutPanel();
        this.checkBoxDateFolder = new CheckBox();
        this.linkLabelProcessStatus = new LinkLabel();
        this.richTextBoxDispPreview = new RichTextBox();
        this.LinkLabelMailProc = new LinkLabel();
        this.TextBoxDestDir = new TextBox();
        this.tableLayoutPanelDestDir = new TableLayoutPanel();
        this.LinkLabelDestDir = new LinkLabel();
        this.labelDestDir = new Label();
        this.ButtonSearch = new Button();
        this.ContextMenuStripDestDir = new ContextMenuStrip(this.components);
        this.ContextMenuStripProcessStatus = new ContextMenuStrip(this.components);
        this.menucontextChecked = new ToolStripMenuItem();
        this.menucontextUnChecked = new ToolStripMenuItem();
        this.tableLayoutPanelMain.SuspendLayout();
        this.flowLayoutPanelOptions.SuspendLayout();
        this.tableLayoutPanelDestDir.SuspendLayout();
        this.ContextMenuStripProcessStatus.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        resources.ApplyResources(this.tableLayoutPanelMain, StringResourceDecoder.GetString(-1819895197));
        this.tableLayoutPanelMain.Controls.Add(this.flowLayoutPanelOptions, 0, 2);
        this.tableLayoutPanelMain.Controls.Add(this.richTextBoxDispPreview, 0, 4);
        this.tableLayoutPanelMain.Controls.Add(this.LinkLabelMailProc, 0, 3);
        this.tableLayoutPanelMain.Controls.Add(this.TextBoxDestDir, 0, 1);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelDestDir, 0, 0);
        this.tableLayoutPanelMain.Controls.Add(this.ButtonSearch, 1, 1);
        this.tableLayoutPanelMain.Name = StringResourceDecoder.GetString(-1819895197);
        // 
        // flowLayoutPanelOptions
        // 
        resources.ApplyResources(this.flowLayoutPanelOptions, StringResourceDecoder.GetString(-1819895538));
        this.flowLayoutPanelOptions.Controls.Add(this.checkBoxDateFolder);
        this.flowLayoutPanelOptions.Controls.Add(this.linkLabelProcessStatus);
        this.flowLayoutPanelOptions.Name = StringResourceDecoder.GetString(-1819895538);
        // 
        // checkBoxDateFolder
        // 
        resources.ApplyResources(this.checkBoxDateFolder, StringResourceDecoder.GetString(-1819895514));
        this.checkBoxDateFolder.Name = StringResourceDecoder.GetString(-1819895514);
        this.checkBoxDateFolder.UseVisualStyleBackColor = true;
        this.checkBoxDateFolder.CheckedChanged += new EventHandler(this.checkBoxDateFolder_CheckedChanged);
        // 
        // linkLabelProcessStatus
        // 
        resources.ApplyResources(this.linkLabelProcessStatus, StringResourceDecoder.GetString(-1819900036));
        this.linkLabelProcessStatus.LinkColor = SystemColors.ControlText;
        this.linkLabelProcessStatus.Name = StringResourceDecoder.GetString(-1819900036);
        this.linkLabelProcessStatus.TabStop = true;
        this.linkLabelProcessStatus.VisitedLinkColor = SystemColors.ControlText;
        this.linkLabelProcessStatus.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelProcessStatus_LinkClicked);
        // 
        // richTextBoxDispPreview
        // 
        this.richTextBoxDispPreview.BackColor = SystemColors.Window;
        this.richTextBoxDispPreview.BorderStyle = BorderStyle.None;
        this.richTextBoxDispPreview.DetectUrls = false;
        resources.ApplyResources(this.richTextBoxDispPreview, StringResourceDecoder.GetString(-1819900077));
        this.richTextBoxDispPreview.HideSelection = false;
        this.richTextBoxDispPreview.Name = StringResourceDecoder.GetString(-1819900077);
        this.richTextBoxDispPreview.ReadOnly = true;
        // 
        // LinkLabelMailProc
        // 
        resources.ApplyResources(this.LinkLabelMailProc, StringResourceDecoder.GetString(-1819895486));
        this.LinkLabelMailProc.Name = StringResourceDecoder.GetString(-1819895486);
        this.LinkLabelMailProc.TabStop = true;
        this.LinkLabelMailProc.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabelMailProc_LinkClicked);
        // 
        // TextBoxDestDir
        // 
        resources.ApplyResources(this.TextBoxDestDir, StringResourceDecoder.GetString(-1819895450));
        this.TextBoxDestDir.HideSelection = false;
        this.TextBoxDestDir.Name = StringResourceDecoder.GetString(-1819895450);
        this.TextBoxDestDir.TextChanged += new EventHandler(this.textBoxDestDir_TextChanged);
        // 
        // tableLayoutPanelDestDir
        // 
        resources.ApplyResources(this.tableLayoutPanelDestDir, StringResourceDecoder.GetString(-1819884464));
        this.tableLayoutPanelDestDir.Controls.Add(this.LinkLabelDestDir, 1, 0);
        this.tableLayoutPanelDestDir.Controls.Add(this.labelDestDir, 0, 0);
        this.tableLayoutPanelDestDir.Name = StringResourceDecoder.GetString(-1819884464);
        // 
        // LinkLabelDestDir
        // 
        resources.ApplyResources(this.LinkLabelDestDir, StringResourceDecoder.GetString(-1819885634));
        this.LinkLabelDestDir.Name = StringResourceDecoder.GetString(-1819885634);
        this.LinkLabelDestDir.TabStop = true;
        this.LinkLabelDestDir.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabelDestDir_LinkClicked);
        this.LinkLabelDestDir.MouseUp += new MouseEventHandler(this.textBoxDestDir_MouseUp);
        // 
        // labelDestDir
        // 
        resources.ApplyResources(this.labelDestDir, StringResourceDecoder.GetString(-1819879265));
        this.labelDestDir.Name = StringResourceDecoder.GetString(-1819879265);
        // 
        // ButtonSearch
        // 
        resources.ApplyResources(this.ButtonSearch, StringResourceDecoder.GetString(-1819895445));
        this.ButtonSearch.Name = StringResourceDecoder.GetString(-1819895445);
        this.ButtonSearch.UseVisualStyleBackColor = true;
        this.ButtonSearch.Click += new EventHandler(this.ButtonSearch_Click);
        // 
        // ContextMenuStripDestDir
        // 
        this.ContextMenuStripDestDir.ImageScalingSize = new Size(18, 18);
        this.ContextMenuStripDestDir.Name = StringResourceDecoder.GetString(-1819878220);
        resources.ApplyResources(this.ContextMenuStripDestDir, StringResourceDecoder.GetString(-1819878220));
        this.ContextMenuStripDestDir.Tag = StringResourceDecoder.GetString(-1819878188);
        // 
        // ContextMenuStripProcessStatus
        // 
        this.ContextMenuStripProcessStatus.Items.AddRange(new ToolStripItem[] { this.menucontextChecked, this.menucontextUnChecked });
        this.ContextMenuStripProcessStatus.Name = StringResourceDecoder.GetString(-1819900285);
        resources.ApplyResources(this.ContextMenuStripProcessStatus, StringResourceDecoder.GetString(-1819900285));
        this.ContextMenuStripProcessStatus.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripProcessStatus_Opening);
        // 
        // menucontextChecked
        // 
        this.menucontextChecked.Checked = true;
        this.menucontextChecked.CheckOnClick = true;
        this.menucontextChecked.CheckState = CheckState.Checked;
        this.menucontextChecked.Name = StringResourceDecoder.GetString(-1819895666);
        resources.ApplyResources(this.menucontextChecked, StringResourceDecoder.GetString(-1819895666));
        this.menucontextChecked.Click += new EventHandler(this.menucontextChecked_Click);
        // 
        // menucontextUnChecked
        // 
        this.menucontextUnChecked.CheckOnClick = true;
        this.menucontextUnChecked.Name = StringResourceDecoder.GetString(-1819895648);
        resources.ApplyResources(this.menucontextUnChecked, StringResourceDecoder.GetString(-1819895648));
        this.menucontextUnChecked.Click += new EventHandler(this.menucontextUnChecked_Click);
        // 
        // MailFolderMappingControl
        // 
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanelMain);
        this.Name = StringResourceDecoder.GetString(-1819895612);
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelMain.PerformLayout();
        this.flowLayoutPanelOptions.ResumeLayout(false);
        this.flowLayoutPanelOptions.PerformLayout();
        this.tableLayoutPanelDestDir.ResumeLayout(false);
        this.tableLayoutPanelDestDir.PerformLayout();
        this.ContextMenuStripProcessStatus.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
