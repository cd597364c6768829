using System.ComponentModel;
using System.Windows.Forms;

partial class ZipOptionsSettingsControl
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;
    private Label captionLabel;
    private TableLayoutPanel mainTableLayoutPanel;
    private CheckBox printZipArchivesCheckBox;
    private TableLayoutPanel zipOptionsTableLayoutPanel;
    private TextBox passwordTextBox;
    private Label passwordLabel;
    private GroupBox filterGroupBox;
    private TableLayoutPanel filterTableLayoutPanel;
    private CheckBox evaluateSpacesCheckBox;
    private FilterControl filenameFilterControl;
    private Label footerLabel;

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
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(ZipOptionsSettingsControl));
        this.captionLabel = new System.Windows.Forms.Label();
        this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.printZipArchivesCheckBox = new System.Windows.Forms.CheckBox();
        this.zipOptionsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.passwordTextBox = new System.Windows.Forms.TextBox();
        this.passwordLabel = new System.Windows.Forms.Label();
        this.filterGroupBox = new System.Windows.Forms.GroupBox();
        this.filterTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.evaluateSpacesCheckBox = new System.Windows.Forms.CheckBox();
        this.filenameFilterControl = new FilterControl();
        this.footerLabel = new System.Windows.Forms.Label();
        this.mainTableLayoutPanel.SuspendLayout();
        this.zipOptionsTableLayoutPanel.SuspendLayout();
        this.filterGroupBox.SuspendLayout();
        this.filterTableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // captionLabel
        // 
        this.captionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        resources.ApplyResources(this.captionLabel, StringResourceDecoder.GetString(-1819888371));
        this.captionLabel.ForeColor = System.Drawing.Color.DimGray;
        this.captionLabel.Name = StringResourceDecoder.GetString(-1819888371);
        // 
        // mainTableLayoutPanel
        // 
        resources.ApplyResources(this.mainTableLayoutPanel, StringResourceDecoder.GetString(-1819879408));
        this.mainTableLayoutPanel.Controls.Add(this.printZipArchivesCheckBox, 0, 0);
        this.mainTableLayoutPanel.Controls.Add(this.zipOptionsTableLayoutPanel, 0, 1);
        this.mainTableLayoutPanel.Name = StringResourceDecoder.GetString(-1819879408);
        // 
        // printZipArchivesCheckBox
        // 
        resources.ApplyResources(this.printZipArchivesCheckBox, StringResourceDecoder.GetString(-1819906771));
        this.printZipArchivesCheckBox.Name = StringResourceDecoder.GetString(-1819906771);
        this.printZipArchivesCheckBox.UseVisualStyleBackColor = true;
        // 
        // zipOptionsTableLayoutPanel
        // 
        resources.ApplyResources(this.zipOptionsTableLayoutPanel, StringResourceDecoder.GetString(-1819906749));
        this.zipOptionsTableLayoutPanel.Controls.Add(this.passwordTextBox, 0, 1);
        this.zipOptionsTableLayoutPanel.Controls.Add(this.passwordLabel, 0, 0);
        this.zipOptionsTableLayoutPanel.Controls.Add(this.filterGroupBox, 0, 2);
        this.zipOptionsTableLayoutPanel.Name = StringResourceDecoder.GetString(-1819906749);
        // 
        // passwordTextBox
        // 
        resources.ApplyResources(this.passwordTextBox, StringResourceDecoder.GetString(-1819894175));
        this.passwordTextBox.Name = StringResourceDecoder.GetString(-1819894175);
        // 
        // passwordLabel
        // 
        resources.ApplyResources(this.passwordLabel, StringResourceDecoder.GetString(-1819882497));
        this.passwordLabel.Name = StringResourceDecoder.GetString(-1819882497);
        // 
        // filterGroupBox
        // 
        this.filterGroupBox.Controls.Add(this.filterTableLayoutPanel);
        resources.ApplyResources(this.filterGroupBox, StringResourceDecoder.GetString(-1819906699));
        this.filterGroupBox.Name = StringResourceDecoder.GetString(-1819906699);
        this.filterGroupBox.TabStop = false;
        // 
        // filterTableLayoutPanel
        // 
        resources.ApplyResources(this.filterTableLayoutPanel, StringResourceDecoder.GetString(-1819906716));
        this.filterTableLayoutPanel.Controls.Add(this.evaluateSpacesCheckBox, 0, 1);
        this.filterTableLayoutPanel.Controls.Add(this.filenameFilterControl, 0, 0);
        this.filterTableLayoutPanel.Name = StringResourceDecoder.GetString(-1819906716);
        // 
        // evaluateSpacesCheckBox
        // 
        resources.ApplyResources(this.evaluateSpacesCheckBox, StringResourceDecoder.GetString(-1819906923));
        this.evaluateSpacesCheckBox.Name = StringResourceDecoder.GetString(-1819906923);
        this.evaluateSpacesCheckBox.UseVisualStyleBackColor = true;
        // 
        // filenameFilterControl
        // 
        resources.ApplyResources(this.filenameFilterControl, StringResourceDecoder.GetString(-1819906906));
        this.filenameFilterControl.SetSecondaryValue(string.Empty);
        this.filenameFilterControl.SetPrimaryValue(string.Empty);
        this.filenameFilterControl.Name = StringResourceDecoder.GetString(-1819906906);
        this.filenameFilterControl.SetFilterChangedHandler(null);
        // 
        // footerLabel
        // 
        this.footerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.footerLabel, StringResourceDecoder.GetString(-1819896066));
        this.footerLabel.ForeColor = System.Drawing.Color.DimGray;
        this.footerLabel.Name = StringResourceDecoder.GetString(-1819896066);
        // 
        // ZipOptionsSettingsControl
        // 
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainTableLayoutPanel);
        this.Controls.Add(this.captionLabel);
        this.Controls.Add(this.footerLabel);
        this.DoubleBuffered = true;
        this.Name = StringResourceDecoder.GetString(-1819906850);
        this.mainTableLayoutPanel.ResumeLayout(false);
        this.mainTableLayoutPanel.PerformLayout();
        this.zipOptionsTableLayoutPanel.ResumeLayout(false);
        this.zipOptionsTableLayoutPanel.PerformLayout();
        this.filterGroupBox.ResumeLayout(false);
        this.filterTableLayoutPanel.ResumeLayout(false);
        this.filterTableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion
}
