partial class ProfileSettingsControl
{
  /// <summary> 
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.IContainer components = null;

  /// <summary> 
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  #region Component Designer generated code

  /// <summary> 
  /// Required method for Designer support - do not modify 
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileSettingsControl));
    this.itemOptionsGroupBox = new System.Windows.Forms.Label();
    this.taskNameLabel = new System.Windows.Forms.Label();
    this.headerPanel = new System.Windows.Forms.Panel();
    this.embedTabPage = new System.Windows.Forms.TabPage();
    this.appendAttachmentsFilterControl = new AttachmentFilterPanel();
    this.appendAttachmentsTab = new System.Windows.Forms.TabPage();
    this.embeddingAttachmentsFilterControl = new AttachmentFilterPanel();
    this.tabControl = new System.Windows.Forms.TabControl();
    this.embedTabPage.SuspendLayout();
    this.appendAttachmentsTab.SuspendLayout();
    this.tabControl.SuspendLayout();
    this.SuspendLayout();
    // 
    // itemOptionsGroupBox
    // 
    this.itemOptionsGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
    resources.ApplyResources(this.itemOptionsGroupBox, "itemOptionsGroupBox");
    this.itemOptionsGroupBox.ForeColor = System.Drawing.Color.DimGray;
    this.itemOptionsGroupBox.Name = "itemOptionsGroupBox";
    // 
    // taskNameLabel
    // 
    this.taskNameLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
    resources.ApplyResources(this.taskNameLabel, "taskNameLabel");
    this.taskNameLabel.ForeColor = System.Drawing.Color.DimGray;
    this.taskNameLabel.Name = "taskNameLabel";
    // 
    // headerPanel
    // 
    resources.ApplyResources(this.headerPanel, "headerPanel");
    this.headerPanel.Name = "headerPanel";
    // 
    // embedTabPage
    // 
    this.embedTabPage.Controls.Add(this.appendAttachmentsFilterControl);
    resources.ApplyResources(this.embedTabPage, "embedTabPage");
    this.embedTabPage.Name = "embedTabPage";
    this.embedTabPage.UseVisualStyleBackColor = true;
    // 
    // appendAttachmentsFilterControl
    // 
    this.appendAttachmentsFilterControl.BackColor = System.Drawing.SystemColors.Window;
    resources.ApplyResources(this.appendAttachmentsFilterControl, "appendAttachmentsFilterControl");
    this.appendAttachmentsFilterControl.Name = "appendAttachmentsFilterControl";
    // 
    // appendAttachmentsTab
    // 
    this.appendAttachmentsTab.Controls.Add(this.embeddingAttachmentsFilterControl);
    resources.ApplyResources(this.appendAttachmentsTab, "appendAttachmentsTab");
    this.appendAttachmentsTab.Name = "appendAttachmentsTab";
    this.appendAttachmentsTab.UseVisualStyleBackColor = true;
    // 
    // embeddingAttachmentsFilterControl
    // 
    this.embeddingAttachmentsFilterControl.BackColor = System.Drawing.SystemColors.Window;
    resources.ApplyResources(this.embeddingAttachmentsFilterControl, "embeddingAttachmentsFilterControl");
    this.embeddingAttachmentsFilterControl.Name = "embeddingAttachmentsFilterControl";
    // 
    // tabControl
    // 
    this.tabControl.Controls.Add(this.appendAttachmentsTab);
    this.tabControl.Controls.Add(this.embedTabPage);
    resources.ApplyResources(this.tabControl, "tabControl");
    this.tabControl.Name = "tabControl";
    this.tabControl.SelectedIndex = 0;
    // 
    // ProfileSettingsControl
    // 
    resources.ApplyResources(this, "$this");
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.BackColor = System.Drawing.SystemColors.Window;
    this.Controls.Add(this.tabControl);
    this.Controls.Add(this.headerPanel);
    this.Controls.Add(this.itemOptionsGroupBox);
    this.Controls.Add(this.taskNameLabel);
    this.Name = "TaskSaveEmailsSearchConfigurationUserControl";
    this.embedTabPage.ResumeLayout(false);
    this.appendAttachmentsTab.ResumeLayout(false);
    this.tabControl.ResumeLayout(false);
    this.ResumeLayout(false);

  }

  #endregion
  private System.Windows.Forms.Label itemOptionsGroupBox;
  private System.Windows.Forms.Label taskNameLabel;
  private System.Windows.Forms.Panel headerPanel;
  private AttachmentFilterPanel embeddingAttachmentsFilterControl;
  private System.Windows.Forms.TabPage embedTabPage;
  private AttachmentFilterPanel appendAttachmentsFilterControl;
  private System.Windows.Forms.TabPage appendAttachmentsTab;
  private System.Windows.Forms.TabControl tabControl;
}
