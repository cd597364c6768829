partial class BusinessHoursPanel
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BusinessHoursPanel));
        this.tcProjectSettingsTabs = new System.Windows.Forms.TabControl();
        this.tabHolidays = new System.Windows.Forms.TabPage();
        this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
        this.PerferedProcessingDays = new BusinessDaysEditor();
        this.cbBusinessHoursLimit = new System.Windows.Forms.CheckBox();
        this.tabPage4 = new System.Windows.Forms.TabPage();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.PerferedBusinessDays = new BusinessDaysEditor();
        this.checkBox1 = new System.Windows.Forms.CheckBox();
        this.tabHolidayTemplate = new System.Windows.Forms.TabPage();
        this.PublicHolidays = new HolidayListEditor();
        this.tabPage5 = new System.Windows.Forms.TabPage();
        this.holidays1 = new HolidayListEditor();
        this.tabPage7 = new System.Windows.Forms.TabPage();
        this.holidays2 = new HolidayListEditor();
        this.tabPage9 = new System.Windows.Forms.TabPage();
        this.holidays3 = new HolidayListEditor();
        this.label1 = new System.Windows.Forms.Label();
        this.panelControl5 = new System.Windows.Forms.Panel();
        this.tcProjectSettingsTabs.SuspendLayout();
        this.tabHolidays.SuspendLayout();
        this.tableLayoutPanel5.SuspendLayout();
        this.tabPage4.SuspendLayout();
        this.tableLayoutPanel1.SuspendLayout();
        this.tabHolidayTemplate.SuspendLayout();
        this.tabPage5.SuspendLayout();
        this.tabPage7.SuspendLayout();
        this.tabPage9.SuspendLayout();
        this.SuspendLayout();
        // 
        // tcProjectSettingsTabs
        // 
        resources.ApplyResources(this.tcProjectSettingsTabs, "tcProjectSettingsTabs");
        this.tcProjectSettingsTabs.Controls.Add(this.tabHolidays);
        this.tcProjectSettingsTabs.Controls.Add(this.tabPage4);
        this.tcProjectSettingsTabs.Controls.Add(this.tabHolidayTemplate);
        this.tcProjectSettingsTabs.Controls.Add(this.tabPage5);
        this.tcProjectSettingsTabs.Controls.Add(this.tabPage7);
        this.tcProjectSettingsTabs.Controls.Add(this.tabPage9);
        this.tcProjectSettingsTabs.Name = "tcProjectSettingsTabs";
        this.tcProjectSettingsTabs.SelectedIndex = 0;
        // 
        // tabHolidays
        // 
        resources.ApplyResources(this.tabHolidays, "tabHolidays");
        this.tabHolidays.Controls.Add(this.tableLayoutPanel5);
        this.tabHolidays.Name = "tabHolidays";
        this.tabHolidays.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanel5
        // 
        resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
        this.tableLayoutPanel5.Controls.Add(this.PerferedProcessingDays, 0, 1);
        this.tableLayoutPanel5.Controls.Add(this.cbBusinessHoursLimit, 0, 0);
        this.tableLayoutPanel5.Name = "tableLayoutPanel5";
        // 
        // PerferedProcessingDays
        // 
        resources.ApplyResources(this.PerferedProcessingDays, StringResourceDecoder.GetString(-1819905369));
        this.PerferedProcessingDays.BackColor = System.Drawing.SystemColors.Window;
        this.PerferedProcessingDays.Name = StringResourceDecoder.GetString(-1819905369);
        // 
        // cbBusinessHoursLimit
        // 
        resources.ApplyResources(this.cbBusinessHoursLimit, "cbBusinessHoursLimit");
        this.cbBusinessHoursLimit.Name = "cbBusinessHoursLimit";
        this.cbBusinessHoursLimit.UseVisualStyleBackColor = true;
        // 
        // tabPage4
        // 
        resources.ApplyResources(this.tabPage4, "tabPage4");
        this.tabPage4.Controls.Add(this.tableLayoutPanel1);
        this.tabPage4.Name = "tabPage4";
        this.tabPage4.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.Controls.Add(this.PerferedBusinessDays, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.checkBox1, 0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // PerferedBusinessDays
        // 
        resources.ApplyResources(this.PerferedBusinessDays, StringResourceDecoder.GetString(-1819878038));
        this.PerferedBusinessDays.BackColor = System.Drawing.SystemColors.Window;
        this.PerferedBusinessDays.Name = StringResourceDecoder.GetString(-1819878038);
        // 
        // checkBox1
        // 
        resources.ApplyResources(this.checkBox1, "checkBox1");
        this.checkBox1.Name = "checkBox1";
        this.checkBox1.UseVisualStyleBackColor = true;
        // 
        // tabHolidayTemplate
        // 
        resources.ApplyResources(this.tabHolidayTemplate, StringResourceDecoder.GetString(-1819905499));
        this.tabHolidayTemplate.Controls.Add(this.PublicHolidays);
        this.tabHolidayTemplate.Name = StringResourceDecoder.GetString(-1819905499);
        this.tabHolidayTemplate.UseVisualStyleBackColor = true;
        // 
        // PublicHolidays
        // 
        resources.ApplyResources(this.PublicHolidays, StringResourceDecoder.GetString(-1819905453));
        this.PublicHolidays.BackColor = System.Drawing.SystemColors.Window;
        this.PublicHolidays.Name = StringResourceDecoder.GetString(-1819905453);
        this.PublicHolidays.SetHolidayChangedHandler(null);
        this.PublicHolidays.SetHolidayAddedHandler(null);
        this.PublicHolidays.SetHolidayRemovedHandler(null);
        // 
        // tabPage5
        // 
        resources.ApplyResources(this.tabPage5, StringResourceDecoder.GetString(-1819905464));
        this.tabPage5.Controls.Add(this.holidays1);
        this.tabPage5.Name = StringResourceDecoder.GetString(-1819905464);
        this.tabPage5.UseVisualStyleBackColor = true;
        // 
        // holidays1
        // 
        resources.ApplyResources(this.holidays1, StringResourceDecoder.GetString(-1819905439));
        this.holidays1.BackColor = System.Drawing.SystemColors.Window;
        this.holidays1.Name = StringResourceDecoder.GetString(-1819905439);
        this.holidays1.SetHolidayChangedHandler(null);
        this.holidays1.SetHolidayAddedHandler(null);
        this.holidays1.SetHolidayRemovedHandler(null);
        // 
        // tabPage7
        // 
        resources.ApplyResources(this.tabPage7, StringResourceDecoder.GetString(-1819905659));
        this.tabPage7.Controls.Add(this.holidays2);
        this.tabPage7.Name = StringResourceDecoder.GetString(-1819905659);
        this.tabPage7.UseVisualStyleBackColor = true;
        // 
        // holidays2
        // 
        resources.ApplyResources(this.holidays2, StringResourceDecoder.GetString(-1819905606));
        this.holidays2.BackColor = System.Drawing.SystemColors.Window;
        this.holidays2.Name = StringResourceDecoder.GetString(-1819905606);
        this.holidays2.SetHolidayChangedHandler(null);
        this.holidays2.SetHolidayAddedHandler(null);
        this.holidays2.SetHolidayRemovedHandler(null);
        // 
        // tabPage9
        // 
        resources.ApplyResources(this.tabPage9, StringResourceDecoder.GetString(-1819905581));
        this.tabPage9.Controls.Add(this.holidays3);
        this.tabPage9.Name = StringResourceDecoder.GetString(-1819905581);
        this.tabPage9.UseVisualStyleBackColor = true;
        // 
        // holidays3
        // 
        resources.ApplyResources(this.holidays3, StringResourceDecoder.GetString(-1819905592));
        this.holidays3.BackColor = System.Drawing.SystemColors.Window;
        this.holidays3.Name = StringResourceDecoder.GetString(-1819905592);
        this.holidays3.SetHolidayChangedHandler(null);
        this.holidays3.SetHolidayAddedHandler(null);
        this.holidays3.SetHolidayRemovedHandler(null);
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        this.label1.ForeColor = System.Drawing.Color.DimGray;
        this.label1.Name = "label1";
        // 
        // panelControl5
        // 
        resources.ApplyResources(this.panelControl5, StringResourceDecoder.GetString(-1819905558));
        this.panelControl5.Name = StringResourceDecoder.GetString(-1819905558);
        // 
        // BusinessHoursPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tcProjectSettingsTabs);
        this.Controls.Add(this.panelControl5);
        this.Controls.Add(this.label1);
        this.DoubleBuffered = true;
        this.Name = "ProjectSettingsForm";
        this.tcProjectSettingsTabs.ResumeLayout(false);
        this.tabHolidays.ResumeLayout(false);
        this.tableLayoutPanel5.ResumeLayout(false);
        this.tableLayoutPanel5.PerformLayout();
        this.tabPage4.ResumeLayout(false);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.tabHolidayTemplate.ResumeLayout(false);
        this.tabPage5.ResumeLayout(false);
        this.tabPage7.ResumeLayout(false);
        this.tabPage9.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion
    private System.Windows.Forms.TabControl tcProjectSettingsTabs;
    private System.Windows.Forms.TabPage tabPage4;
    private System.Windows.Forms.TabPage tabPage5;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Panel panelControl5;
    private System.Windows.Forms.TabPage tabPage7;
    private System.Windows.Forms.TabPage tabPage9;
    private System.Windows.Forms.TabPage tabHolidayTemplate;
    private HolidayListEditor PublicHolidays;
    private HolidayListEditor holidays1;
    private HolidayListEditor holidays2;
    private HolidayListEditor holidays3;
    private System.Windows.Forms.TabPage tabHolidays;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
    private System.Windows.Forms.CheckBox cbBusinessHoursLimit;
    private BusinessDaysEditor PerferedProcessingDays;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private BusinessDaysEditor PerferedBusinessDays;
    private System.Windows.Forms.CheckBox checkBox1;
}
