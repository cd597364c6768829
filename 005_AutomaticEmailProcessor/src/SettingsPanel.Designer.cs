partial class SettingsPanel
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label lblLanguage;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label Label1;
    private System.Windows.Forms.ComboBox ddLanguage;
    private System.Windows.Forms.CheckBox chkStartWithWindows;
    private System.Windows.Forms.CheckBox chkStartToTray;
    private System.Windows.Forms.CheckBox chkMinimizeToTray;
    private System.Windows.Forms.CheckBox chkCloseToTray;
    private System.Windows.Forms.Label lblDataDir;
    private System.Windows.Forms.TableLayoutPanel panel7;
    private System.Windows.Forms.TextBox txtProfilePath;
    private System.Windows.Forms.Button butProfilePath;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.TableLayoutPanel panel5;
    private System.Windows.Forms.TextBox txtDataDir;
    private System.Windows.Forms.Button butDataDir;
    private System.Windows.Forms.Label lblProfile;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogCentrallyManaged;
    private System.Windows.Forms.CheckBox chkAllowEdit;
    private System.Windows.Forms.Button butCreate;
    private System.Windows.Forms.SaveFileDialog saveFileDialogCentrallyManaged;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPanel));
        this.lblLanguage = new System.Windows.Forms.Label();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.panel5 = new System.Windows.Forms.TableLayoutPanel();
        this.txtDataDir = new System.Windows.Forms.TextBox();
        this.butDataDir = new System.Windows.Forms.Button();
        this.lblProfile = new System.Windows.Forms.Label();
        this.panel7 = new System.Windows.Forms.TableLayoutPanel();
        this.txtProfilePath = new System.Windows.Forms.TextBox();
        this.butProfilePath = new System.Windows.Forms.Button();
        this.chkCloseToTray = new System.Windows.Forms.CheckBox();
        this.ddLanguage = new System.Windows.Forms.ComboBox();
        this.chkStartWithWindows = new System.Windows.Forms.CheckBox();
        this.chkStartToTray = new System.Windows.Forms.CheckBox();
        this.chkMinimizeToTray = new System.Windows.Forms.CheckBox();
        this.lblDataDir = new System.Windows.Forms.Label();
        this.chkAllowEdit = new System.Windows.Forms.CheckBox();
        this.butCreate = new System.Windows.Forms.Button();
        this.Label1 = new System.Windows.Forms.Label();
        this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
        this.folderBrowserDialogCentrallyManaged = new System.Windows.Forms.FolderBrowserDialog();
        this.saveFileDialogCentrallyManaged = new System.Windows.Forms.SaveFileDialog();
        this.tableLayoutPanel1.SuspendLayout();
        this.panel5.SuspendLayout();
        this.panel7.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblLanguage
        // 
        resources.ApplyResources(this.lblLanguage, "lblLanguage");
        this.lblLanguage.Name = "lblLanguage";
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.Controls.Add(this.panel5, 0, 8);
        this.tableLayoutPanel1.Controls.Add(this.lblProfile, 0, 9);
        this.tableLayoutPanel1.Controls.Add(this.panel7, 0, 10);
        this.tableLayoutPanel1.Controls.Add(this.chkCloseToTray, 0, 5);
        this.tableLayoutPanel1.Controls.Add(this.lblLanguage, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.ddLanguage, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.chkStartWithWindows, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.chkStartToTray, 0, 3);
        this.tableLayoutPanel1.Controls.Add(this.chkMinimizeToTray, 0, 4);
        this.tableLayoutPanel1.Controls.Add(this.lblDataDir, 0, 6);
        this.tableLayoutPanel1.Controls.Add(this.chkAllowEdit, 0, 11);
        this.tableLayoutPanel1.Controls.Add(this.butCreate, 0, 12);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // panel5
        // 
        resources.ApplyResources(this.panel5, "panel5");
        this.panel5.Controls.Add(this.txtDataDir, 0, 0);
        this.panel5.Controls.Add(this.butDataDir, 1, 0);
        this.panel5.Name = "panel5";
        // 
        // txtDataDir
        // 
        resources.ApplyResources(this.txtDataDir, "txtDataDir");
        this.txtDataDir.Name = "txtDataDir";
        // 
        // butDataDir
        // 
        resources.ApplyResources(this.butDataDir, "butDataDir");
        this.butDataDir.Name = "butDataDir";
        this.butDataDir.UseVisualStyleBackColor = true;
        this.butDataDir.Click += new System.EventHandler(this.butDataDir_Click);
        // 
        // lblProfile
        // 
        resources.ApplyResources(this.lblProfile, "lblProfile");
        this.lblProfile.Name = "lblProfile";
        // 
        // panel7
        // 
        resources.ApplyResources(this.panel7, "panel7");
        this.panel7.Controls.Add(this.txtProfilePath, 0, 0);
        this.panel7.Controls.Add(this.butProfilePath, 1, 0);
        this.panel7.Name = "panel7";
        // 
        // txtProfilePath
        // 
        resources.ApplyResources(this.txtProfilePath, "txtProfilePath");
        this.txtProfilePath.Name = "txtProfilePath";
        // 
        // butProfilePath
        // 
        resources.ApplyResources(this.butProfilePath, "butProfilePath");
        this.butProfilePath.Name = "butProfilePath";
        this.butProfilePath.UseVisualStyleBackColor = true;
        this.butProfilePath.Click += new System.EventHandler(this.butProfilePath_Click);
        // 
        // chkCloseToTray
        // 
        resources.ApplyResources(this.chkCloseToTray, "chkCloseToTray");
        this.chkCloseToTray.Name = "chkCloseToTray";
        this.chkCloseToTray.UseVisualStyleBackColor = true;
        // 
        // ddLanguage
        // 
        resources.ApplyResources(this.ddLanguage, "ddLanguage");
        this.ddLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ddLanguage.FormattingEnabled = true;
        this.ddLanguage.Items.AddRange(new object[] {
        resources.GetString("ddLanguage.Items"),
        resources.GetString("ddLanguage.Items1")});
        this.ddLanguage.Name = "ddLanguage";
        // 
        // chkStartWithWindows
        // 
        resources.ApplyResources(this.chkStartWithWindows, "chkStartWithWindows");
        this.chkStartWithWindows.Name = "chkStartWithWindows";
        this.chkStartWithWindows.UseVisualStyleBackColor = true;
        // 
        // chkStartToTray
        // 
        resources.ApplyResources(this.chkStartToTray, "chkStartToTray");
        this.chkStartToTray.Name = "chkStartToTray";
        this.chkStartToTray.UseVisualStyleBackColor = true;
        // 
        // chkMinimizeToTray
        // 
        resources.ApplyResources(this.chkMinimizeToTray, "chkMinimizeToTray");
        this.chkMinimizeToTray.Name = "chkMinimizeToTray";
        this.chkMinimizeToTray.UseVisualStyleBackColor = true;
        // 
        // lblDataDir
        // 
        resources.ApplyResources(this.lblDataDir, "lblDataDir");
        this.lblDataDir.Name = "lblDataDir";
        // 
        // chkAllowEdit
        // 
        resources.ApplyResources(this.chkAllowEdit, "chkAllowEdit");
        this.chkAllowEdit.Name = "chkAllowEdit";
        this.chkAllowEdit.UseVisualStyleBackColor = true;
        // 
        // butCreate
        // 
        resources.ApplyResources(this.butCreate, "butCreate");
        this.butCreate.Name = "butCreate";
        this.butCreate.UseVisualStyleBackColor = true;
        this.butCreate.Click += new System.EventHandler(this.butCreate_Click);
        // 
        // Label1
        // 
        resources.ApplyResources(this.Label1, "Label1");
        this.Label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        this.Label1.ForeColor = System.Drawing.Color.DimGray;
        this.Label1.Name = "Label1";
        // 
        // openFileDialog1
        // 
        this.openFileDialog1.FileName = "openFileDialog1";
        resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
        // 
        // folderBrowserDialogCentrallyManaged
        // 
        resources.ApplyResources(this.folderBrowserDialogCentrallyManaged, "folderBrowserDialogCentrallyManaged");
        // 
        // saveFileDialogCentrallyManaged
        // 
        this.saveFileDialogCentrallyManaged.DefaultExt = "dcso";
        resources.ApplyResources(this.saveFileDialogCentrallyManaged, "saveFileDialogCentrallyManaged");
        // 
        // ucGeneral
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel1);
        this.Controls.Add(this.Label1);
        this.Name = "ucGeneral";
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.panel5.ResumeLayout(false);
        this.panel5.PerformLayout();
        this.panel7.ResumeLayout(false);
        this.panel7.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion
}
