using System.Drawing;

sealed partial class GeneralOptionsPage
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label labelSaveLogEntriesForXDays;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLog;
    private System.Windows.Forms.Label labelLog;
    private System.Windows.Forms.ColorDialog colorDialogHoverBorder;
    private System.Windows.Forms.NumericUpDown numericUpDownRecordKeepingPeriod;
    private System.Windows.Forms.Label labelMaxNumberOfLogEntries;
    private System.Windows.Forms.NumericUpDown numericUpDownMaxNumberOfLogEntries;
    private System.Windows.Forms.CheckBox checkBoxShowRecipient;
    private System.Windows.Forms.CheckBox checkBoxShortenSubject;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralOptionsPage));
        this.labelSaveLogEntriesForXDays = new System.Windows.Forms.Label();
        this.tableLayoutPanelLog = new System.Windows.Forms.TableLayoutPanel();
        this.numericUpDownMaxNumberOfLogEntries = new System.Windows.Forms.NumericUpDown();
        this.labelMaxNumberOfLogEntries = new System.Windows.Forms.Label();
        this.numericUpDownRecordKeepingPeriod = new System.Windows.Forms.NumericUpDown();
        this.checkBoxShowRecipient = new System.Windows.Forms.CheckBox();
        this.checkBoxShortenSubject = new System.Windows.Forms.CheckBox();
        this.labelLog = new System.Windows.Forms.Label();
        this.colorDialogHoverBorder = new System.Windows.Forms.ColorDialog();
        this.tableLayoutPanelLog.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxNumberOfLogEntries)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRecordKeepingPeriod)).BeginInit();
        this.SuspendLayout();
        // 
        // labelSaveLogEntriesForXDays
        // 
        resources.ApplyResources(this.labelSaveLogEntriesForXDays, "labelSaveLogEntriesForXDays");
        this.labelSaveLogEntriesForXDays.Name = "labelSaveLogEntriesForXDays";
        // 
        // tableLayoutPanelLog
        // 
        resources.ApplyResources(this.tableLayoutPanelLog, "tableLayoutPanelLog");
        this.tableLayoutPanelLog.Controls.Add(this.numericUpDownMaxNumberOfLogEntries, 0, 3);
        this.tableLayoutPanelLog.Controls.Add(this.labelMaxNumberOfLogEntries, 0, 2);
        this.tableLayoutPanelLog.Controls.Add(this.numericUpDownRecordKeepingPeriod, 0, 1);
        this.tableLayoutPanelLog.Controls.Add(this.labelSaveLogEntriesForXDays, 0, 0);
        this.tableLayoutPanelLog.Controls.Add(this.checkBoxShowRecipient, 0, 4);
        this.tableLayoutPanelLog.Controls.Add(this.checkBoxShortenSubject, 0, 5);
        this.tableLayoutPanelLog.Name = "tableLayoutPanelLog";
        // 
        // numericUpDownMaxNumberOfLogEntries
        // 
        this.numericUpDownMaxNumberOfLogEntries.Increment = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        resources.ApplyResources(this.numericUpDownMaxNumberOfLogEntries, "numericUpDownMaxNumberOfLogEntries");
        this.numericUpDownMaxNumberOfLogEntries.Maximum = new decimal(new int[] {
        1000000,
        0,
        0,
        0});
        this.numericUpDownMaxNumberOfLogEntries.Minimum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.numericUpDownMaxNumberOfLogEntries.Name = "numericUpDownMaxNumberOfLogEntries";
        this.numericUpDownMaxNumberOfLogEntries.Value = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        // 
        // labelMaxNumberOfLogEntries
        // 
        resources.ApplyResources(this.labelMaxNumberOfLogEntries, "labelMaxNumberOfLogEntries");
        this.labelMaxNumberOfLogEntries.Name = "labelMaxNumberOfLogEntries";
        // 
        // numericUpDownRecordKeepingPeriod
        // 
        resources.ApplyResources(this.numericUpDownRecordKeepingPeriod, "numericUpDownRecordKeepingPeriod");
        this.numericUpDownRecordKeepingPeriod.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.numericUpDownRecordKeepingPeriod.Minimum = new decimal(new int[] {
        30,
        0,
        0,
        0});
        this.numericUpDownRecordKeepingPeriod.Name = "numericUpDownRecordKeepingPeriod";
        this.numericUpDownRecordKeepingPeriod.Value = new decimal(new int[] {
        30,
        0,
        0,
        0});
        // 
        // checkBoxShowRecipient
        // 
        resources.ApplyResources(this.checkBoxShowRecipient, "checkBoxShowRecipient");
        this.checkBoxShowRecipient.Name = "checkBoxShowRecipient";
        this.checkBoxShowRecipient.UseVisualStyleBackColor = true;
        // 
        // checkBoxShortenSubject
        // 
        resources.ApplyResources(this.checkBoxShortenSubject, "checkBoxShortenSubject");
        this.checkBoxShortenSubject.Name = "checkBoxShortenSubject";
        this.checkBoxShortenSubject.UseVisualStyleBackColor = true;
        // 
        // labelLog
        // 
        this.labelLog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.labelLog, "labelLog");
        this.labelLog.ForeColor = System.Drawing.Color.DimGray;
        this.labelLog.Name = "labelLog";
        // 
        // GeneralOptionsPage
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanelLog);
        this.Controls.Add(this.labelLog);
        this.Name = "GeneralOptionsPage";
        this.tableLayoutPanelLog.ResumeLayout(false);
        this.tableLayoutPanelLog.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxNumberOfLogEntries)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRecordKeepingPeriod)).EndInit();
        this.ResumeLayout(false);
    }
}
