partial class FileCopyOptionsEditor
{
  /// <summary> 
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.IContainer components = null;

  /// <summary> 
  /// Clean up any resources being used.
  /// </summary>
  /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
    this.components = new System.ComponentModel.Container();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileCopyOptionsEditor));
    this._tableLayout = new System.Windows.Forms.TableLayoutPanel();
    this._saveCopiesTo = new System.Windows.Forms.CheckBox();
    this._saveCopiesTo_layout = new System.Windows.Forms.TableLayoutPanel();
    this._fileExistsOptions = new System.Windows.Forms.ComboBox();
    this.FileCopyEditor_ForWhenAFileExists = new System.Windows.Forms.Label();
    this._previewDestination = new System.Windows.Forms.RichTextBox();
    this.FileCopyEditor_Preview = new System.Windows.Forms.Label();
    this._destinationsContainer = new System.Windows.Forms.Panel();
    this._actions = new System.Windows.Forms.FlowLayoutPanel();
    this.FileCopyEditor_IfAnOutputFolderMissing = new System.Windows.Forms.Label();
    this._missingFolderOptions = new System.Windows.Forms.LinkLabel();
    this._exceptionsTemplate = new System.Windows.Forms.Button();
    this._missingFolderOptionsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
    this._cancelHandlingOption = new System.Windows.Forms.ToolStripMenuItem();
    this._skipHandlingOption = new System.Windows.Forms.ToolStripMenuItem();
    this._createFolderToggl = new System.Windows.Forms.ToolStripMenuItem();
    this._createNetworkPathToggl = new System.Windows.Forms.ToolStripMenuItem();
    this._tableLayout.SuspendLayout();
    this._saveCopiesTo_layout.SuspendLayout();
    this._actions.SuspendLayout();
    this._missingFolderOptionsMenu.SuspendLayout();
    this.SuspendLayout();
    // 
    // _tableLayout
    // 
    resources.ApplyResources(this._tableLayout, "_tableLayout");
    this._tableLayout.Controls.Add(this._saveCopiesTo, 0, 0);
    this._tableLayout.Controls.Add(this._saveCopiesTo_layout, 0, 1);
    this._tableLayout.Name = "_tableLayout";
    // 
    // _saveCopiesTo
    // 
    resources.ApplyResources(this._saveCopiesTo, "_saveCopiesTo");
    this._saveCopiesTo.Name = "_saveCopiesTo";
    this._saveCopiesTo.UseVisualStyleBackColor = true;
    this._saveCopiesTo.CheckedChanged += new System.EventHandler(this._saveCopiesTo_CheckedChanged);
    // 
    // _saveCopiesTo_layout
    // 
    resources.ApplyResources(this._saveCopiesTo_layout, "_saveCopiesTo_layout");
    this._saveCopiesTo_layout.Controls.Add(this._fileExistsOptions, 0, 5);
    this._saveCopiesTo_layout.Controls.Add(this.FileCopyEditor_ForWhenAFileExists, 0, 4);
    this._saveCopiesTo_layout.Controls.Add(this._previewDestination, 0, 2);
    this._saveCopiesTo_layout.Controls.Add(this.FileCopyEditor_Preview, 0, 1);
    this._saveCopiesTo_layout.Controls.Add(this._destinationsContainer, 0, 0);
    this._saveCopiesTo_layout.Controls.Add(this._actions, 0, 3);
    this._saveCopiesTo_layout.Controls.Add(this._exceptionsTemplate, 0, 6);
    this._saveCopiesTo_layout.Name = "_saveCopiesTo_layout";
    // 
    // _fileExistsOptions
    // 
    this._fileExistsOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this._fileExistsOptions.FormattingEnabled = true;
    resources.ApplyResources(this._fileExistsOptions, "_fileExistsOptions");
    this._fileExistsOptions.Name = "_fileExistsOptions";
    // 
    // FileCopyEditor_ForWhenAFileExists
    // 
    resources.ApplyResources(this.FileCopyEditor_ForWhenAFileExists, "FileCopyEditor_ForWhenAFileExists");
    this.FileCopyEditor_ForWhenAFileExists.Name = "FileCopyEditor_ForWhenAFileExists";
    // 
    // _previewDestination
    // 
    this._previewDestination.BackColor = System.Drawing.SystemColors.Window;
    this._previewDestination.BorderStyle = System.Windows.Forms.BorderStyle.None;
    this._previewDestination.DetectUrls = false;
    resources.ApplyResources(this._previewDestination, "_previewDestination");
    this._previewDestination.HideSelection = false;
    this._previewDestination.Name = "_previewDestination";
    this._previewDestination.ReadOnly = true;
    // 
    // FileCopyEditor_Preview
    // 
    resources.ApplyResources(this.FileCopyEditor_Preview, "FileCopyEditor_Preview");
    this.FileCopyEditor_Preview.Name = "FileCopyEditor_Preview";
    // 
    // _destinationsContainer
    // 
    resources.ApplyResources(this._destinationsContainer, "_destinationsContainer");
    this._destinationsContainer.Name = "_destinationsContainer";
    // 
    // _actions
    // 
    resources.ApplyResources(this._actions, "_actions");
    this._actions.Controls.Add(this.FileCopyEditor_IfAnOutputFolderMissing);
    this._actions.Controls.Add(this._missingFolderOptions);
    this._actions.Name = "_actions";
    // 
    // FileCopyEditor_IfAnOutputFolderMissing
    // 
    resources.ApplyResources(this.FileCopyEditor_IfAnOutputFolderMissing, "FileCopyEditor_IfAnOutputFolderMissing");
    this.FileCopyEditor_IfAnOutputFolderMissing.Name = "FileCopyEditor_IfAnOutputFolderMissing";
    // 
    // _missingFolderOptions
    // 
    resources.ApplyResources(this._missingFolderOptions, "_missingFolderOptions");
    this._missingFolderOptions.LinkColor = System.Drawing.SystemColors.ControlText;
    this._missingFolderOptions.Name = "_missingFolderOptions";
    this._missingFolderOptions.TabStop = true;
    this._missingFolderOptions.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
    this._missingFolderOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._missingFolderOptions_Click);
    // 
    // _exceptionsTemplate
    // 
    resources.ApplyResources(this._exceptionsTemplate, "_exceptionsTemplate");
    this._exceptionsTemplate.Name = "_exceptionsTemplate";
    this._exceptionsTemplate.UseVisualStyleBackColor = true;
    this._exceptionsTemplate.Click += new System.EventHandler(this._exceptionsTemplate_Click);
    // 
    // _missingFolderOptionsMenu
    // 
    this._missingFolderOptionsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
          this._cancelHandlingOption,
          this._skipHandlingOption,
          this._createFolderToggl,
          this._createNetworkPathToggl});
    this._missingFolderOptionsMenu.Name = "_missingFolderOptionsMenu";
    resources.ApplyResources(this._missingFolderOptionsMenu, "_missingFolderOptionsMenu");
    this._missingFolderOptionsMenu.Opening += new System.ComponentModel.CancelEventHandler(this._missingFolderOptionsMenu_Opening);
    // 
    // _cancelHandlingOption
    // 
    this._cancelHandlingOption.Checked = true;
    this._cancelHandlingOption.CheckOnClick = true;
    this._cancelHandlingOption.CheckState = System.Windows.Forms.CheckState.Checked;
    this._cancelHandlingOption.Name = "_cancelHandlingOption";
    resources.ApplyResources(this._cancelHandlingOption, "_cancelHandlingOption");
    this._cancelHandlingOption.Click += new System.EventHandler(this._cancelHandlingOption_Click);
    // 
    // _skipHandlingOption
    // 
    this._skipHandlingOption.Name = "_skipHandlingOption";
    resources.ApplyResources(this._skipHandlingOption, "_skipHandlingOption");
    this._skipHandlingOption.Click += new System.EventHandler(this._skipHandlingOption_Click);
    // 
    // _createFolderToggl
    // 
    this._createFolderToggl.CheckOnClick = true;
    this._createFolderToggl.Name = "_createFolderToggl";
    resources.ApplyResources(this._createFolderToggl, "_createFolderToggl");
    this._createFolderToggl.Click += new System.EventHandler(this._createFolderToggl_Click);
    // 
    // _createNetworkPathToggl
    // 
    this._createNetworkPathToggl.Name = "_createNetworkPathToggl";
    resources.ApplyResources(this._createNetworkPathToggl, "_createNetworkPathToggl");
    this._createNetworkPathToggl.Click += new System.EventHandler(this._createNetworkPathToggl_Click);
    // 
    // FileCopyEditor
    // 
    resources.ApplyResources(this, "$this");
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this._tableLayout);
    this.DoubleBuffered = true;
    this.Name = "FileCopyEditor";
    this._tableLayout.ResumeLayout(false);
    this._tableLayout.PerformLayout();
    this._saveCopiesTo_layout.ResumeLayout(false);
    this._saveCopiesTo_layout.PerformLayout();
    this._actions.ResumeLayout(false);
    this._actions.PerformLayout();
    this._missingFolderOptionsMenu.ResumeLayout(false);
    this.ResumeLayout(false);
    this.PerformLayout();

  }

  #endregion

  private System.Windows.Forms.TableLayoutPanel _tableLayout;
  private System.Windows.Forms.TableLayoutPanel _saveCopiesTo_layout;
  private System.Windows.Forms.ComboBox _fileExistsOptions;
  private System.Windows.Forms.Label FileCopyEditor_ForWhenAFileExists;
  private System.Windows.Forms.RichTextBox _previewDestination;
  private System.Windows.Forms.Label FileCopyEditor_Preview;
  private System.Windows.Forms.Panel _destinationsContainer;
  private System.Windows.Forms.CheckBox _saveCopiesTo;
  private System.Windows.Forms.FlowLayoutPanel _actions;
  private System.Windows.Forms.LinkLabel _missingFolderOptions;
  private System.Windows.Forms.ContextMenuStrip _missingFolderOptionsMenu;
  private System.Windows.Forms.ToolStripMenuItem _cancelHandlingOption;
  private System.Windows.Forms.ToolStripMenuItem _skipHandlingOption;
  private System.Windows.Forms.ToolStripMenuItem _createFolderToggl;
  private System.Windows.Forms.ToolStripMenuItem _createNetworkPathToggl;
  private System.Windows.Forms.Label FileCopyEditor_IfAnOutputFolderMissing;
  private System.Windows.Forms.Button _exceptionsTemplate;
}
