using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class OutlookOptionsPanel : UserControl, IOptionsStore {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel mainLayoutPanel;
    private System.Windows.Forms.Label headerLabel;
    private System.Windows.Forms.ColorDialog colorDialog;
    private System.Windows.Forms.TableLayoutPanel accessModeLayoutPanel;
    private System.Windows.Forms.RadioButton objectModelRadioButton;
    private System.Windows.Forms.Label accessModeLabel;
    private System.Windows.Forms.RadioButton redemptionRadioButton;
    private System.Windows.Forms.CheckBox autoModusCheckBox;
    private System.Windows.Forms.Label autoModusLabel;
    private System.Windows.Forms.FlowLayoutPanel intervalPanel;
    private System.Windows.Forms.Label intervalLabel;
    private System.Windows.Forms.NumericUpDown intervalNumericUpDown;

    public OutlookOptionsPanel() {
        InitializeComponent();
    }

    private void OutlookOptionsPanel_Load(object sender, EventArgs e) {
        intervalPanel.Enabled = false;
    }

    public void SaveOptions(CysaVik.Options options) {
        options.Outlook.UseRedemption = redemptionRadioButton.Checked;
        options.Outlook.UseAutoModus = autoModusCheckBox.Checked;
        options.Outlook.AutoModusSendReceiveInterval = (int)intervalNumericUpDown.Value;
    }

    public void LoadOptions(CysaVik.Options options) {
        redemptionRadioButton.Checked = options.Outlook.UseRedemption;
        objectModelRadioButton.Checked = !options.Outlook.UseRedemption;
        autoModusCheckBox.Checked = options.Outlook.UseAutoModus;
        intervalNumericUpDown.Value = options.Outlook.AutoModusSendReceiveInterval;
        intervalPanel.Enabled = options.Outlook.UseAutoModus;
    }

    public bool ValidateMappings() {
        return true;
    }

    private void autoModusCheckBox_CheckedChanged(object sender, EventArgs e) {
        intervalPanel.Enabled = autoModusCheckBox.Checked;
    }

    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(OutlookOptionsPanel));
        this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.accessModeLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.objectModelRadioButton = new System.Windows.Forms.RadioButton();
        this.accessModeLabel = new System.Windows.Forms.Label();
        this.redemptionRadioButton = new System.Windows.Forms.RadioButton();
        this.autoModusCheckBox = new System.Windows.Forms.CheckBox();
        this.autoModusLabel = new System.Windows.Forms.Label();
        this.intervalPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.intervalLabel = new System.Windows.Forms.Label();
        this.intervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
        this.headerLabel = new System.Windows.Forms.Label();
        this.colorDialog = new System.Windows.Forms.ColorDialog();
        this.mainLayoutPanel.SuspendLayout();
        this.accessModeLayoutPanel.SuspendLayout();
        this.intervalPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.intervalNumericUpDown)).BeginInit();
        this.SuspendLayout();
        // 
        // mainLayoutPanel
        // 
        resources.ApplyResources(this.mainLayoutPanel, StringResourceDecoder.GetString(-1819884464));
        this.mainLayoutPanel.Controls.Add(this.accessModeLayoutPanel, 0, 0);
        this.mainLayoutPanel.Controls.Add(this.autoModusCheckBox, 0, 2);
        this.mainLayoutPanel.Controls.Add(this.autoModusLabel, 0, 1);
        this.mainLayoutPanel.Controls.Add(this.intervalPanel, 0, 3);
        this.mainLayoutPanel.Name = StringResourceDecoder.GetString(-1819884464);
        // 
        // accessModeLayoutPanel
        // 
        resources.ApplyResources(this.accessModeLayoutPanel, StringResourceDecoder.GetString(-1819882870));
        this.accessModeLayoutPanel.Controls.Add(this.objectModelRadioButton, 0, 2);
        this.accessModeLayoutPanel.Controls.Add(this.accessModeLabel, 0, 0);
        this.accessModeLayoutPanel.Controls.Add(this.redemptionRadioButton, 0, 1);
        this.accessModeLayoutPanel.Name = StringResourceDecoder.GetString(-1819882870);
        // 
        // objectModelRadioButton
        // 
        resources.ApplyResources(this.objectModelRadioButton, StringResourceDecoder.GetString(-1819903369));
        this.objectModelRadioButton.Name = StringResourceDecoder.GetString(-1819903369);
        this.objectModelRadioButton.UseVisualStyleBackColor = true;
        // 
        // accessModeLabel
        // 
        resources.ApplyResources(this.accessModeLabel, StringResourceDecoder.GetString(-1819879307));
        this.accessModeLabel.Name = StringResourceDecoder.GetString(-1819879307);
        // 
        // redemptionRadioButton
        // 
        resources.ApplyResources(this.redemptionRadioButton, StringResourceDecoder.GetString(-1819903388));
        this.redemptionRadioButton.Checked = true;
        this.redemptionRadioButton.Name = StringResourceDecoder.GetString(-1819903388);
        this.redemptionRadioButton.TabStop = true;
        this.redemptionRadioButton.UseVisualStyleBackColor = true;
        // 
        // autoModusCheckBox
        // 
        resources.ApplyResources(this.autoModusCheckBox, StringResourceDecoder.GetString(-1819903596));
        this.autoModusCheckBox.Name = StringResourceDecoder.GetString(-1819903596);
        this.autoModusCheckBox.UseVisualStyleBackColor = true;
        this.autoModusCheckBox.CheckedChanged += new System.EventHandler(this.autoModusCheckBox_CheckedChanged);
        // 
        // autoModusLabel
        // 
        resources.ApplyResources(this.autoModusLabel, StringResourceDecoder.GetString(-1819882497));
        this.autoModusLabel.Name = StringResourceDecoder.GetString(-1819882497);
        // 
        // intervalPanel
        // 
        resources.ApplyResources(this.intervalPanel, StringResourceDecoder.GetString(-1819905042));
        this.intervalPanel.Controls.Add(this.intervalLabel);
        this.intervalPanel.Controls.Add(this.intervalNumericUpDown);
        this.intervalPanel.Name = StringResourceDecoder.GetString(-1819905042);
        // 
        // intervalLabel
        // 
        resources.ApplyResources(this.intervalLabel, StringResourceDecoder.GetString(-1819892876));
        this.intervalLabel.Name = StringResourceDecoder.GetString(-1819892876);
        // 
        // intervalNumericUpDown
        // 
        resources.ApplyResources(this.intervalNumericUpDown, StringResourceDecoder.GetString(-1819903602));
        this.intervalNumericUpDown.Maximum = new decimal(new int[] {
            480,
            0,
            0,
            0});
        this.intervalNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.intervalNumericUpDown.Name = StringResourceDecoder.GetString(-1819903602);
        this.intervalNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
        // 
        // headerLabel
        // 
        this.headerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.headerLabel, StringResourceDecoder.GetString(-1819888371));
        this.headerLabel.ForeColor = System.Drawing.Color.DimGray;
        this.headerLabel.Name = StringResourceDecoder.GetString(-1819888371);
        // 
        // this
        // 
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayoutPanel);
        this.Controls.Add(this.headerLabel);
        this.Name = StringResourceDecoder.GetString(-1819903582);
        this.Load += new System.EventHandler(this.OutlookOptionsPanel_Load);
        this.mainLayoutPanel.ResumeLayout(false);
        this.mainLayoutPanel.PerformLayout();
        this.accessModeLayoutPanel.ResumeLayout(false);
        this.accessModeLayoutPanel.PerformLayout();
        this.intervalPanel.ResumeLayout(false);
        this.intervalPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.intervalNumericUpDown)).EndInit();
        this.ResumeLayout(false);
    }
}
