partial class SqlProfileSettingsControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label taskDescriptionLabel;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.Label taskCaptionLabel;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
    private System.Windows.Forms.Label lblServerNameCaption;
    private System.Windows.Forms.Label lblServerName;
    private System.Windows.Forms.LinkLabel tvwServerName;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
    private System.Windows.Forms.Label lblDatabaseNameCaption;
    private System.Windows.Forms.Label lblDatabaseName;
    private System.Windows.Forms.LinkLabel tvwDatabaseName;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
    private System.Windows.Forms.Label lblTableNameCaption;
    private System.Windows.Forms.Label lblTableName;
    private System.Windows.Forms.LinkLabel tvwTableName;
    private System.Windows.Forms.ListView lstMessageColumns;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private DpiScaledToolStrip secureListControl1;
    private System.Windows.Forms.ToolStripButton cmdUpdateDBTableColumns;
    private System.Windows.Forms.GroupBox fraPrimaryAttachmentOptions;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
    private System.Windows.Forms.CheckBox chkSaveMessageMediaToDB;
    private System.Windows.Forms.CheckBox chkRemoveHeaderFromMessageText;
    private System.Windows.Forms.CheckBox chkPrimaryAttachmentIsOptional;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.ComboBox cboEntryExists;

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
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(SqlProfileSettingsControl));
        this.taskDescriptionLabel = new System.Windows.Forms.Label();
        this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
        this.lblServerNameCaption = new System.Windows.Forms.Label();
        this.lblServerName = new System.Windows.Forms.Label();
        this.tvwServerName = new System.Windows.Forms.LinkLabel();
        this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
        this.lblDatabaseNameCaption = new System.Windows.Forms.Label();
        this.lblDatabaseName = new System.Windows.Forms.Label();
        this.tvwDatabaseName = new System.Windows.Forms.LinkLabel();
        this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
        this.lblTableNameCaption = new System.Windows.Forms.Label();
        this.lblTableName = new System.Windows.Forms.Label();
        this.tvwTableName = new System.Windows.Forms.LinkLabel();
        this.lstMessageColumns = new System.Windows.Forms.ListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.secureListControl1 = new DpiScaledToolStrip();
        this.cmdUpdateDBTableColumns = new System.Windows.Forms.ToolStripButton();
        this.fraPrimaryAttachmentOptions = new System.Windows.Forms.GroupBox();
        this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
        this.chkSaveMessageMediaToDB = new System.Windows.Forms.CheckBox();
        this.chkRemoveHeaderFromMessageText = new System.Windows.Forms.CheckBox();
        this.chkPrimaryAttachmentIsOptional = new System.Windows.Forms.CheckBox();
        this.label6 = new System.Windows.Forms.Label();
        this.cboEntryExists = new System.Windows.Forms.ComboBox();
        this.taskCaptionLabel = new System.Windows.Forms.Label();
        this.tableLayoutPanel2.SuspendLayout();
        this.flowLayoutPanel5.SuspendLayout();
        this.flowLayoutPanel4.SuspendLayout();
        this.flowLayoutPanel3.SuspendLayout();
        this.secureListControl1.SuspendLayout();
        this.fraPrimaryAttachmentOptions.SuspendLayout();
        this.flowLayoutPanel2.SuspendLayout();
        this.SuspendLayout();
        // 
        // taskDescriptionLabel
        // 
        resources.ApplyResources(this.taskDescriptionLabel, "taskDescriptionLabel");
        this.taskDescriptionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        this.taskDescriptionLabel.ForeColor = System.Drawing.Color.DimGray;
        this.taskDescriptionLabel.Name = "taskDescriptionLabel";
        // 
        // tableLayoutPanel2
        // 
        resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
        this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel5, 0, 0);
        this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel4, 0, 1);
        this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel3, 0, 2);
        this.tableLayoutPanel2.Controls.Add(this.lstMessageColumns, 0, 4);
        this.tableLayoutPanel2.Controls.Add(this.secureListControl1, 0, 3);
        this.tableLayoutPanel2.Controls.Add(this.fraPrimaryAttachmentOptions, 0, 6);
        this.tableLayoutPanel2.Name = "tableLayoutPanel2";
        // 
        // flowLayoutPanel5
        // 
        resources.ApplyResources(this.flowLayoutPanel5, "flowLayoutPanel5");
        this.flowLayoutPanel5.Controls.Add(this.lblServerNameCaption);
        this.flowLayoutPanel5.Controls.Add(this.lblServerName);
        this.flowLayoutPanel5.Controls.Add(this.tvwServerName);
        this.flowLayoutPanel5.Name = "flowLayoutPanel5";
        // 
        // lblServerNameCaption
        // 
        resources.ApplyResources(this.lblServerNameCaption, "lblServerNameCaption");
        this.lblServerNameCaption.Name = "lblServerNameCaption";
        // 
        // lblServerName
        // 
        resources.ApplyResources(this.lblServerName, "lblServerName");
        this.lblServerName.Name = "lblServerName";
        // 
        // tvwServerName
        // 
        resources.ApplyResources(this.tvwServerName, "tvwServerName");
        this.tvwServerName.Name = "tvwServerName";
        this.tvwServerName.TabStop = true;
        this.tvwServerName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.tvwServerName_LinkClicked);
        // 
        // flowLayoutPanel4
        // 
        resources.ApplyResources(this.flowLayoutPanel4, "flowLayoutPanel4");
        this.flowLayoutPanel4.Controls.Add(this.lblDatabaseNameCaption);
        this.flowLayoutPanel4.Controls.Add(this.lblDatabaseName);
        this.flowLayoutPanel4.Controls.Add(this.tvwDatabaseName);
        this.flowLayoutPanel4.Name = "flowLayoutPanel4";
        // 
        // lblDatabaseNameCaption
        // 
        resources.ApplyResources(this.lblDatabaseNameCaption, "lblDatabaseNameCaption");
        this.lblDatabaseNameCaption.Name = "lblDatabaseNameCaption";
        // 
        // lblDatabaseName
        // 
        resources.ApplyResources(this.lblDatabaseName, "lblDatabaseName");
        this.lblDatabaseName.Name = "lblDatabaseName";
        // 
        // tvwDatabaseName
        // 
        resources.ApplyResources(this.tvwDatabaseName, "tvwDatabaseName");
        this.tvwDatabaseName.Name = "tvwDatabaseName";
        this.tvwDatabaseName.TabStop = true;
        this.tvwDatabaseName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.tvwDatabaseName_LinkClicked);
        // 
        // flowLayoutPanel3
        // 
        resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
        this.flowLayoutPanel3.Controls.Add(this.lblTableNameCaption);
        this.flowLayoutPanel3.Controls.Add(this.lblTableName);
        this.flowLayoutPanel3.Controls.Add(this.tvwTableName);
        this.flowLayoutPanel3.Name = "flowLayoutPanel3";
        // 
        // lblTableNameCaption
        // 
        resources.ApplyResources(this.lblTableNameCaption, "lblTableNameCaption");
        this.lblTableNameCaption.Name = "lblTableNameCaption";
        // 
        // lblTableName
        // 
        resources.ApplyResources(this.lblTableName, "lblTableName");
        this.lblTableName.Name = "lblTableName";
        // 
        // tvwTableName
        // 
        resources.ApplyResources(this.tvwTableName, "tvwTableName");
        this.tvwTableName.Name = "tvwTableName";
        this.tvwTableName.TabStop = true;
        this.tvwTableName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.tvwTableName_LinkClicked);
        // 
        // lstMessageColumns
        // 
        resources.ApplyResources(this.lstMessageColumns, "lstMessageColumns");
        this.lstMessageColumns.CheckBoxes = true;
        this.lstMessageColumns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader1});
        this.lstMessageColumns.HideSelection = false;
        this.lstMessageColumns.MultiSelect = false;
        this.lstMessageColumns.Name = "lstMessageColumns";
        this.lstMessageColumns.UseCompatibleStateImageBehavior = false;
        this.lstMessageColumns.View = System.Windows.Forms.View.Details;
        // 
        // columnHeader1
        // 
        resources.ApplyResources(this.columnHeader1, "columnHeader1");
        // 
        // secureListControl1
        // 
        resources.ApplyResources(this.secureListControl1, "secureListControl1");
        this.secureListControl1.SetImageScaling(true);
        this.secureListControl1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.secureListControl1.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.secureListControl1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.cmdUpdateDBTableColumns});
        this.secureListControl1.Name = "secureListControl1";
        // 
        // cmdUpdateDBTableColumns
        // 
        resources.ApplyResources(this.cmdUpdateDBTableColumns, "cmdUpdateDBTableColumns");
        this.cmdUpdateDBTableColumns.Image = (System.Drawing.Image)ImageResources.Image15();
        this.cmdUpdateDBTableColumns.Name = "cmdUpdateDBTableColumns";
        this.cmdUpdateDBTableColumns.Click += new System.EventHandler(this.cmdUpdateDBTableColumns_Click);
        // 
        // fraPrimaryAttachmentOptions
        // 
        resources.ApplyResources(this.fraPrimaryAttachmentOptions, "fraPrimaryAttachmentOptions");
        this.fraPrimaryAttachmentOptions.Controls.Add(this.flowLayoutPanel2);
        this.fraPrimaryAttachmentOptions.Name = "fraPrimaryAttachmentOptions";
        this.fraPrimaryAttachmentOptions.TabStop = false;
        // 
        // flowLayoutPanel2
        // 
        resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
        this.flowLayoutPanel2.Controls.Add(this.chkSaveMessageMediaToDB);
        this.flowLayoutPanel2.Controls.Add(this.chkRemoveHeaderFromMessageText);
        this.flowLayoutPanel2.Controls.Add(this.chkPrimaryAttachmentIsOptional);
        this.flowLayoutPanel2.Controls.Add(this.label6);
        this.flowLayoutPanel2.Controls.Add(this.cboEntryExists);
        this.flowLayoutPanel2.Name = "flowLayoutPanel2";
        // 
        // chkSaveMessageMediaToDB
        // 
        resources.ApplyResources(this.chkSaveMessageMediaToDB, "chkSaveMessageMediaToDB");
        this.chkSaveMessageMediaToDB.Name = "chkSaveMessageMediaToDB";
        this.chkSaveMessageMediaToDB.UseVisualStyleBackColor = true;
        // 
        // chkRemoveHeaderFromMessageText
        // 
        resources.ApplyResources(this.chkRemoveHeaderFromMessageText, "chkRemoveHeaderFromMessageText");
        this.chkRemoveHeaderFromMessageText.Name = "chkRemoveHeaderFromMessageText";
        this.chkRemoveHeaderFromMessageText.UseVisualStyleBackColor = true;
        // 
        // chkPrimaryAttachmentIsOptional
        // 
        resources.ApplyResources(this.chkPrimaryAttachmentIsOptional, "chkPrimaryAttachmentIsOptional");
        this.chkPrimaryAttachmentIsOptional.Name = "chkPrimaryAttachmentIsOptional";
        this.chkPrimaryAttachmentIsOptional.UseVisualStyleBackColor = true;
        // 
        // label6
        // 
        resources.ApplyResources(this.label6, "label6");
        this.label6.Name = "label6";
        // 
        // cboEntryExists
        // 
        resources.ApplyResources(this.cboEntryExists, "cboEntryExists");
        this.cboEntryExists.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboEntryExists.FormattingEnabled = true;
        this.cboEntryExists.Name = "cboEntryExists";
        // 
        // taskCaptionLabel
        // 
        resources.ApplyResources(this.taskCaptionLabel, "taskCaptionLabel");
        this.taskCaptionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        this.taskCaptionLabel.ForeColor = System.Drawing.Color.DimGray;
        this.taskCaptionLabel.Name = "taskCaptionLabel";
        // 
        // SqlProfileSettingsControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel2);
        this.Controls.Add(this.taskCaptionLabel);
        this.Controls.Add(this.taskDescriptionLabel);
        this.DoubleBuffered = true;
        this.Name = "SaveToDBSettingsView";
        this.Load += new System.EventHandler(this.SqlProfileSettingsControl_Load);
        this.tableLayoutPanel2.ResumeLayout(false);
        this.tableLayoutPanel2.PerformLayout();
        this.flowLayoutPanel5.ResumeLayout(false);
        this.flowLayoutPanel5.PerformLayout();
        this.flowLayoutPanel4.ResumeLayout(false);
        this.flowLayoutPanel4.PerformLayout();
        this.flowLayoutPanel3.ResumeLayout(false);
        this.flowLayoutPanel3.PerformLayout();
        this.secureListControl1.ResumeLayout(false);
        this.secureListControl1.PerformLayout();
        this.fraPrimaryAttachmentOptions.ResumeLayout(false);
        this.flowLayoutPanel2.ResumeLayout(false);
        this.flowLayoutPanel2.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
}
