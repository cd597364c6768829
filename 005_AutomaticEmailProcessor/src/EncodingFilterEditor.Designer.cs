#pragma warning disable 1591

partial class EncodingFilterEditor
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EncodingFilterEditor));
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.comboBoxCodePage = new System.Windows.Forms.ComboBox();
        this.LabelCodePage = new System.Windows.Forms.Label();
        this.comboBoxEncoding = new System.Windows.Forms.ComboBox();
        this.LabelEncoding = new System.Windows.Forms.Label();
        this.textBoxListSep = new System.Windows.Forms.TextBox();
        this.LabelCSVDelimiter = new System.Windows.Forms.Label();
        this.LabelPath = new System.Windows.Forms.Label();
        this.LabelName = new System.Windows.Forms.Label();
        this.textBoxName = new System.Windows.Forms.TextBox();
        this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        this.textBoxPath = new System.Windows.Forms.TextBox();
        this.ButtonSelectFolder = new System.Windows.Forms.Button();
        this.LinkLabelDelete = new System.Windows.Forms.LinkLabel();
        this.leftBorder = new System.Windows.Forms.Panel();
        this.ListSetFolderDialog = new System.Windows.Forms.OpenFileDialog();
        this.tableLayoutPanel1.SuspendLayout();
        this.tableLayoutPanel2.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.Controls.Add(this.comboBoxCodePage, 1, 4);
        this.tableLayoutPanel1.Controls.Add(this.LabelCodePage, 0, 4);
        this.tableLayoutPanel1.Controls.Add(this.comboBoxEncoding, 1, 3);
        this.tableLayoutPanel1.Controls.Add(this.LabelEncoding, 0, 3);
        this.tableLayoutPanel1.Controls.Add(this.textBoxListSep, 1, 2);
        this.tableLayoutPanel1.Controls.Add(this.LabelCSVDelimiter, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.LabelPath, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.LabelName, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.textBoxName, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 1);
        this.tableLayoutPanel1.Controls.Add(this.LinkLabelDelete, 0, 5);
        this.tableLayoutPanel1.Controls.Add(this.leftBorder, 0, 6);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // comboBoxCodePage
        // 
        resources.ApplyResources(this.comboBoxCodePage, "comboBoxCodePage");
        this.comboBoxCodePage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxCodePage.FormattingEnabled = true;
        this.comboBoxCodePage.Name = "comboBoxCodePage";
        // 
        // LabelCodePage
        // 
        resources.ApplyResources(this.LabelCodePage, "LabelCodePage");
        this.LabelCodePage.Name = "LabelCodePage";
        // 
        // comboBoxEncoding
        // 
        resources.ApplyResources(this.comboBoxEncoding, "comboBoxEncoding");
        this.comboBoxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxEncoding.FormattingEnabled = true;
        this.comboBoxEncoding.Name = "comboBoxEncoding";
        this.comboBoxEncoding.SelectedIndexChanged += new System.EventHandler(this.comboBoxEncoding_SelectedIndexChanged);
        // 
        // LabelEncoding
        // 
        resources.ApplyResources(this.LabelEncoding, "LabelEncoding");
        this.LabelEncoding.Name = "LabelEncoding";
        // 
        // textBoxListSep
        // 
        resources.ApplyResources(this.textBoxListSep, "textBoxListSep");
        this.textBoxListSep.Name = "textBoxListSep";
        // 
        // LabelCSVDelimiter
        // 
        resources.ApplyResources(this.LabelCSVDelimiter, "LabelCSVDelimiter");
        this.LabelCSVDelimiter.Name = "LabelCSVDelimiter";
        // 
        // LabelPath
        // 
        resources.ApplyResources(this.LabelPath, "LabelPath");
        this.LabelPath.Name = "LabelPath";
        // 
        // LabelName
        // 
        resources.ApplyResources(this.LabelName, "LabelName");
        this.LabelName.Name = "LabelName";
        // 
        // textBoxName
        // 
        resources.ApplyResources(this.textBoxName, "textBoxName");
        this.textBoxName.Name = "textBoxName";
        // 
        // tableLayoutPanel2
        // 
        resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
        this.tableLayoutPanel2.Controls.Add(this.textBoxPath, 0, 0);
        this.tableLayoutPanel2.Controls.Add(this.ButtonSelectFolder, 1, 0);
        this.tableLayoutPanel2.Name = "tableLayoutPanel2";
        // 
        // textBoxPath
        // 
        resources.ApplyResources(this.textBoxPath, "textBoxPath");
        this.textBoxPath.Name = "textBoxPath";
        // 
        // ButtonSelectFolder
        // 
        resources.ApplyResources(this.ButtonSelectFolder, "ButtonSelectFolder");
        this.ButtonSelectFolder.Name = "ButtonSelectFolder";
        this.ButtonSelectFolder.UseVisualStyleBackColor = true;
        this.ButtonSelectFolder.Click += new System.EventHandler(this.ButtonSelectFolder_Click);
        // 
        // LinkLabelDelete
        // 
        resources.ApplyResources(this.LinkLabelDelete, "LinkLabelDelete");
        this.LinkLabelDelete.Name = "LinkLabelDelete";
        this.LinkLabelDelete.TabStop = true;
        this.LinkLabelDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelDelete_LinkClicked);
        // 
        // leftBorder
        // 
        resources.ApplyResources(this.leftBorder, "leftBorder");
        this.leftBorder.BackColor = System.Drawing.Color.Gainsboro;
        this.tableLayoutPanel1.SetColumnSpan(this.leftBorder, 2);
        this.leftBorder.Name = "leftBorder";
        // 
        // ListSetFolderDialog
        // 
        resources.ApplyResources(this.ListSetFolderDialog, "ListSetFolderDialog");
        // 
        // EncodingFilterEditor
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel1);
        this.Name = "InboundSourceConfigurationItem";
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.tableLayoutPanel2.ResumeLayout(false);
        this.tableLayoutPanel2.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TextBox textBoxListSep;
    private System.Windows.Forms.Label LabelCSVDelimiter;
    private System.Windows.Forms.Label LabelPath;
    private System.Windows.Forms.Label LabelName;
    private System.Windows.Forms.TextBox textBoxName;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.TextBox textBoxPath;
    private System.Windows.Forms.Button ButtonSelectFolder;
    private System.Windows.Forms.LinkLabel LinkLabelDelete;
    private System.Windows.Forms.OpenFileDialog ListSetFolderDialog;
    private System.Windows.Forms.Panel leftBorder;
    private System.Windows.Forms.Label LabelEncoding;
    private System.Windows.Forms.ComboBox comboBoxEncoding;
    private System.Windows.Forms.Label LabelCodePage;
    private System.Windows.Forms.ComboBox comboBoxCodePage;
}
#pragma warning restore 1591
