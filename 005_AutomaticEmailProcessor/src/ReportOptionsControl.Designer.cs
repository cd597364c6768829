partial class ReportOptionsControl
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportOptionsControl));
        this.accountLabel = new System.Windows.Forms.Label();
        this.reportSettingsPanel = new System.Windows.Forms.TableLayoutPanel();
        this.readonlyAccountRadioButton = new System.Windows.Forms.RadioButton();
        this.sentAccountRadioButton = new System.Windows.Forms.RadioButton();
        this.intervalPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.intervalLabel = new System.Windows.Forms.Label();
        this.intervalComboBox = new System.Windows.Forms.ComboBox();
        this.intervalDayPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.intervalDayLabel = new System.Windows.Forms.Label();
        this.dayOfWeekComboBox = new System.Windows.Forms.ComboBox();
        this.dayOfMonthComboBox = new System.Windows.Forms.ComboBox();
        this.intervalTimePanel = new System.Windows.Forms.FlowLayoutPanel();
        this.intervalTimeLabel = new System.Windows.Forms.Label();
        this.intervalTimePicker = new System.Windows.Forms.DateTimePicker();
        this.recipientsPanel = new System.Windows.Forms.TableLayoutPanel();
        this.recipientsTextBox = new System.Windows.Forms.TextBox();
        this.recipientsLabel = new System.Windows.Forms.Label();
        this.recipientsHintLabel = new System.Windows.Forms.Label();
        this.periodPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.periodLabel = new System.Windows.Forms.Label();
        this.periodComboBox = new System.Windows.Forms.ComboBox();
        this.periodDaysNumericUpDown = new System.Windows.Forms.NumericUpDown();
        this.periodDaysLabel = new System.Windows.Forms.Label();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.sendReportCheckBox = new System.Windows.Forms.CheckBox();
        this.mainPanel = new System.Windows.Forms.TableLayoutPanel();
        this.reportSettingsPanel.SuspendLayout();
        this.intervalPanel.SuspendLayout();
        this.intervalDayPanel.SuspendLayout();
        this.intervalTimePanel.SuspendLayout();
        this.recipientsPanel.SuspendLayout();
        this.periodPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.periodDaysNumericUpDown)).BeginInit();
        this.mainPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // accountLabel
        // 
        resources.ApplyResources(this.accountLabel, StringResourceDecoder.GetString(-1819879265));
        this.accountLabel.Name = StringResourceDecoder.GetString(-1819879265);
        // 
        // reportSettingsPanel
        // 
        resources.ApplyResources(this.reportSettingsPanel, StringResourceDecoder.GetString(-1819901897));
        this.reportSettingsPanel.Controls.Add(this.readonlyAccountRadioButton, 0, 5);
        this.reportSettingsPanel.Controls.Add(this.sentAccountRadioButton, 0, 6);
        this.reportSettingsPanel.Controls.Add(this.accountLabel, 0, 4);
        this.reportSettingsPanel.Controls.Add(this.intervalPanel, 0, 0);
        this.reportSettingsPanel.Controls.Add(this.recipientsPanel, 0, 1);
        this.reportSettingsPanel.Controls.Add(this.periodPanel, 0, 2);
        this.reportSettingsPanel.Name = StringResourceDecoder.GetString(-1819901897);
        // 
        // readonlyAccountRadioButton
        // 
        resources.ApplyResources(this.readonlyAccountRadioButton, StringResourceDecoder.GetString(-1819902411));
        this.readonlyAccountRadioButton.Name = StringResourceDecoder.GetString(-1819902411);
        this.readonlyAccountRadioButton.TabStop = true;
        this.readonlyAccountRadioButton.UseVisualStyleBackColor = true;
        // 
        // sentAccountRadioButton
        // 
        resources.ApplyResources(this.sentAccountRadioButton, StringResourceDecoder.GetString(-1819902421));
        this.sentAccountRadioButton.Name = StringResourceDecoder.GetString(-1819902421);
        this.sentAccountRadioButton.TabStop = true;
        this.sentAccountRadioButton.UseVisualStyleBackColor = true;
        // 
        // intervalPanel
        // 
        resources.ApplyResources(this.intervalPanel, StringResourceDecoder.GetString(-1819905042));
        this.intervalPanel.Controls.Add(this.intervalLabel);
        this.intervalPanel.Controls.Add(this.intervalComboBox);
        this.intervalPanel.Controls.Add(this.intervalDayPanel);
        this.intervalPanel.Controls.Add(this.intervalTimePanel);
        this.intervalPanel.Name = StringResourceDecoder.GetString(-1819905042);
        // 
        // intervalLabel
        // 
        resources.ApplyResources(this.intervalLabel, StringResourceDecoder.GetString(-1819879307));
        this.intervalLabel.Name = StringResourceDecoder.GetString(-1819879307);
        // 
        // intervalComboBox
        // 
        this.intervalComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.intervalComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.intervalComboBox, StringResourceDecoder.GetString(-1819902387));
        this.intervalComboBox.Name = StringResourceDecoder.GetString(-1819902387);
        this.intervalComboBox.SelectedIndexChanged += new System.EventHandler(this.intervalComboBox_SelectedIndexChanged);
        // 
        // intervalDayPanel
        // 
        resources.ApplyResources(this.intervalDayPanel, StringResourceDecoder.GetString(-1819902341));
        this.intervalDayPanel.Controls.Add(this.intervalDayLabel);
        this.intervalDayPanel.Controls.Add(this.dayOfWeekComboBox);
        this.intervalDayPanel.Controls.Add(this.dayOfMonthComboBox);
        this.intervalDayPanel.Name = StringResourceDecoder.GetString(-1819902341);
        // 
        // intervalDayLabel
        // 
        resources.ApplyResources(this.intervalDayLabel, StringResourceDecoder.GetString(-1819882563));
        this.intervalDayLabel.Name = StringResourceDecoder.GetString(-1819882563);
        // 
        // dayOfWeekComboBox
        // 
        this.dayOfWeekComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.dayOfWeekComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.dayOfWeekComboBox, StringResourceDecoder.GetString(-1819902571));
        this.dayOfWeekComboBox.Name = StringResourceDecoder.GetString(-1819902571);
        // 
        // dayOfMonthComboBox
        // 
        this.dayOfMonthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.dayOfMonthComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.dayOfMonthComboBox, StringResourceDecoder.GetString(-1819902590));
        this.dayOfMonthComboBox.Name = StringResourceDecoder.GetString(-1819902590);
        // 
        // intervalTimePanel
        // 
        resources.ApplyResources(this.intervalTimePanel, StringResourceDecoder.GetString(-1819902530));
        this.intervalTimePanel.Controls.Add(this.intervalTimeLabel);
        this.intervalTimePanel.Controls.Add(this.intervalTimePicker);
        this.intervalTimePanel.Name = StringResourceDecoder.GetString(-1819902530);
        // 
        // intervalTimeLabel
        // 
        resources.ApplyResources(this.intervalTimeLabel, StringResourceDecoder.GetString(-1819886651));
        this.intervalTimeLabel.Name = StringResourceDecoder.GetString(-1819886651);
        // 
        // intervalTimePicker
        // 
        this.intervalTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
        resources.ApplyResources(this.intervalTimePicker, StringResourceDecoder.GetString(-1819902552));
        this.intervalTimePicker.Name = StringResourceDecoder.GetString(-1819902552);
        this.intervalTimePicker.ShowUpDown = true;
        // 
        // recipientsPanel
        // 
        resources.ApplyResources(this.recipientsPanel, StringResourceDecoder.GetString(-1819882870));
        this.recipientsPanel.Controls.Add(this.recipientsTextBox, 1, 1);
        this.recipientsPanel.Controls.Add(this.recipientsLabel, 0, 1);
        this.recipientsPanel.Controls.Add(this.recipientsHintLabel, 1, 0);
        this.recipientsPanel.Name = StringResourceDecoder.GetString(-1819882870);
        // 
        // recipientsTextBox
        // 
        resources.ApplyResources(this.recipientsTextBox, StringResourceDecoder.GetString(-1819894485));
        this.recipientsTextBox.Name = StringResourceDecoder.GetString(-1819894485);
        // 
        // recipientsLabel
        // 
        resources.ApplyResources(this.recipientsLabel, StringResourceDecoder.GetString(-1819888560));
        this.recipientsLabel.Name = StringResourceDecoder.GetString(-1819888560);
        // 
        // recipientsHintLabel
        // 
        resources.ApplyResources(this.recipientsHintLabel, StringResourceDecoder.GetString(-1819892876));
        this.recipientsHintLabel.ForeColor = System.Drawing.Color.Gray;
        this.recipientsHintLabel.Name = StringResourceDecoder.GetString(-1819892876);
        // 
        // periodPanel
        // 
        resources.ApplyResources(this.periodPanel, StringResourceDecoder.GetString(-1819877576));
        this.periodPanel.Controls.Add(this.periodLabel);
        this.periodPanel.Controls.Add(this.periodComboBox);
        this.periodPanel.Controls.Add(this.periodDaysNumericUpDown);
        this.periodPanel.Controls.Add(this.periodDaysLabel);
        this.periodPanel.Name = StringResourceDecoder.GetString(-1819877576);
        // 
        // periodLabel
        // 
        resources.ApplyResources(this.periodLabel, StringResourceDecoder.GetString(-1819882497));
        this.periodLabel.Name = StringResourceDecoder.GetString(-1819882497);
        // 
        // periodComboBox
        // 
        this.periodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.periodComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.periodComboBox, StringResourceDecoder.GetString(-1819887245));
        this.periodComboBox.Name = StringResourceDecoder.GetString(-1819887245);
        this.periodComboBox.SelectedIndexChanged += new System.EventHandler(this.periodComboBox_SelectedIndexChanged);
        // 
        // periodDaysNumericUpDown
        // 
        resources.ApplyResources(this.periodDaysNumericUpDown, StringResourceDecoder.GetString(-1819902502));
        this.periodDaysNumericUpDown.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.periodDaysNumericUpDown.Name = StringResourceDecoder.GetString(-1819902502);
        this.periodDaysNumericUpDown.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        // 
        // periodDaysLabel
        // 
        resources.ApplyResources(this.periodDaysLabel, StringResourceDecoder.GetString(-1819902519));
        this.periodDaysLabel.Name = StringResourceDecoder.GetString(-1819902519);
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.descriptionLabel, StringResourceDecoder.GetString(-1819888371));
        this.descriptionLabel.ForeColor = System.Drawing.Color.DimGray;
        this.descriptionLabel.Name = StringResourceDecoder.GetString(-1819888371);
        // 
        // openFileDialog
        // 
        this.openFileDialog.FileName = StringResourceDecoder.GetString(-1819896031);
        // 
        // sendReportCheckBox
        // 
        resources.ApplyResources(this.sendReportCheckBox, StringResourceDecoder.GetString(-1819902491));
        this.sendReportCheckBox.Name = StringResourceDecoder.GetString(-1819902491);
        this.sendReportCheckBox.UseVisualStyleBackColor = true;
        this.sendReportCheckBox.CheckedChanged += new System.EventHandler(this.sendReportCheckBox_CheckedChanged);
        // 
        // mainPanel
        // 
        resources.ApplyResources(this.mainPanel, StringResourceDecoder.GetString(-1819879408));
        this.mainPanel.Controls.Add(this.sendReportCheckBox, 0, 0);
        this.mainPanel.Controls.Add(this.reportSettingsPanel, 0, 1);
        this.mainPanel.Name = StringResourceDecoder.GetString(-1819879408);
        // 
        // ReportOptionsControl
        // 
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainPanel);
        this.Controls.Add(this.descriptionLabel);
        this.DoubleBuffered = true;
        this.Name = StringResourceDecoder.GetString(-1819902703);
        this.Load += new System.EventHandler(this.ReportOptionsControl_Load);
        this.reportSettingsPanel.ResumeLayout(false);
        this.reportSettingsPanel.PerformLayout();
        this.intervalPanel.ResumeLayout(false);
        this.intervalPanel.PerformLayout();
        this.intervalDayPanel.ResumeLayout(false);
        this.intervalDayPanel.PerformLayout();
        this.intervalTimePanel.ResumeLayout(false);
        this.intervalTimePanel.PerformLayout();
        this.recipientsPanel.ResumeLayout(false);
        this.recipientsPanel.PerformLayout();
        this.periodPanel.ResumeLayout(false);
        this.periodPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.periodDaysNumericUpDown)).EndInit();
        this.mainPanel.ResumeLayout(false);
        this.mainPanel.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Label accountLabel;
    private System.Windows.Forms.TableLayoutPanel reportSettingsPanel;
    private System.Windows.Forms.Label descriptionLabel;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private System.Windows.Forms.RadioButton readonlyAccountRadioButton;
    private System.Windows.Forms.RadioButton sentAccountRadioButton;
    private System.Windows.Forms.FlowLayoutPanel intervalPanel;
    private System.Windows.Forms.Label intervalLabel;
    private System.Windows.Forms.ComboBox intervalComboBox;
    private System.Windows.Forms.FlowLayoutPanel intervalDayPanel;
    private System.Windows.Forms.Label intervalDayLabel;
    private System.Windows.Forms.ComboBox dayOfWeekComboBox;
    private System.Windows.Forms.ComboBox dayOfMonthComboBox;
    private System.Windows.Forms.FlowLayoutPanel intervalTimePanel;
    private System.Windows.Forms.Label intervalTimeLabel;
    private System.Windows.Forms.DateTimePicker intervalTimePicker;
    private System.Windows.Forms.TableLayoutPanel recipientsPanel;
    private System.Windows.Forms.TextBox recipientsTextBox;
    private System.Windows.Forms.Label recipientsLabel;
    private System.Windows.Forms.Label recipientsHintLabel;
    private System.Windows.Forms.CheckBox sendReportCheckBox;
    private System.Windows.Forms.FlowLayoutPanel periodPanel;
    private System.Windows.Forms.Label periodLabel;
    private System.Windows.Forms.ComboBox periodComboBox;
    private System.Windows.Forms.NumericUpDown periodDaysNumericUpDown;
    private System.Windows.Forms.Label periodDaysLabel;
    private System.Windows.Forms.TableLayoutPanel mainPanel;
}
