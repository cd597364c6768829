namespace AutomaticEmailProcessor.UserControls.ProgramOptions
{
    partial class ucProgramOptionsReportPerMail
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProgramOptionsReportPerMail));
            this.label2 = new System.Windows.Forms.Label();
            this.tpnlSettings = new System.Windows.Forms.TableLayoutPanel();
            this.rbtnStandardAccount = new System.Windows.Forms.RadioButton();
            this.rbtnNotificationAccount = new System.Windows.Forms.RadioButton();
            this.fpnlInterval = new System.Windows.Forms.FlowLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.cbIntervals = new System.Windows.Forms.ComboBox();
            this.fpnlDateDetails = new System.Windows.Forms.FlowLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.cbWeekdays = new System.Windows.Forms.ComboBox();
            this.cbDaysOfMonth = new System.Windows.Forms.ComboBox();
            this.fpnlTimeDetails = new System.Windows.Forms.FlowLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tbRecipients = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbPeriods = new System.Windows.Forms.ComboBox();
            this.fpnlPeriodDays = new System.Windows.Forms.FlowLayoutPanel();
            this.udPeriodDays = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.chkSendReport = new System.Windows.Forms.CheckBox();
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.tpnlSettings.SuspendLayout();
            this.fpnlInterval.SuspendLayout();
            this.fpnlDateDetails.SuspendLayout();
            this.fpnlTimeDetails.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.fpnlPeriodDays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPeriodDays)).BeginInit();
            this.tpnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tpnlSettings
            // 
            resources.ApplyResources(this.tpnlSettings, "tpnlSettings");
            this.tpnlSettings.Controls.Add(this.rbtnStandardAccount, 0, 5);
            this.tpnlSettings.Controls.Add(this.rbtnNotificationAccount, 0, 6);
            this.tpnlSettings.Controls.Add(this.label2, 0, 4);
            this.tpnlSettings.Controls.Add(this.fpnlInterval, 0, 0);
            this.tpnlSettings.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tpnlSettings.Controls.Add(this.flowLayoutPanel1, 0, 2);
            this.tpnlSettings.Name = "tpnlSettings";
            // 
            // rbtnStandardAccount
            // 
            resources.ApplyResources(this.rbtnStandardAccount, "rbtnStandardAccount");
            this.rbtnStandardAccount.Name = "rbtnStandardAccount";
            this.rbtnStandardAccount.TabStop = true;
            this.rbtnStandardAccount.UseVisualStyleBackColor = true;
            // 
            // rbtnNotificationAccount
            // 
            resources.ApplyResources(this.rbtnNotificationAccount, "rbtnNotificationAccount");
            this.rbtnNotificationAccount.Name = "rbtnNotificationAccount";
            this.rbtnNotificationAccount.TabStop = true;
            this.rbtnNotificationAccount.UseVisualStyleBackColor = true;
            // 
            // fpnlInterval
            // 
            resources.ApplyResources(this.fpnlInterval, "fpnlInterval");
            this.fpnlInterval.Controls.Add(this.label3);
            this.fpnlInterval.Controls.Add(this.cbIntervals);
            this.fpnlInterval.Controls.Add(this.fpnlDateDetails);
            this.fpnlInterval.Controls.Add(this.fpnlTimeDetails);
            this.fpnlInterval.Name = "fpnlInterval";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbIntervals
            // 
            this.cbIntervals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIntervals.FormattingEnabled = true;
            resources.ApplyResources(this.cbIntervals, "cbIntervals");
            this.cbIntervals.Name = "cbIntervals";
            this.cbIntervals.SelectedIndexChanged += new System.EventHandler(this.cbIntervals_SelectedIndexChanged);
            // 
            // fpnlDateDetails
            // 
            resources.ApplyResources(this.fpnlDateDetails, "fpnlDateDetails");
            this.fpnlDateDetails.Controls.Add(this.label4);
            this.fpnlDateDetails.Controls.Add(this.cbWeekdays);
            this.fpnlDateDetails.Controls.Add(this.cbDaysOfMonth);
            this.fpnlDateDetails.Name = "fpnlDateDetails";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbWeekdays
            // 
            this.cbWeekdays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWeekdays.FormattingEnabled = true;
            resources.ApplyResources(this.cbWeekdays, "cbWeekdays");
            this.cbWeekdays.Name = "cbWeekdays";
            // 
            // cbDaysOfMonth
            // 
            this.cbDaysOfMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDaysOfMonth.FormattingEnabled = true;
            resources.ApplyResources(this.cbDaysOfMonth, "cbDaysOfMonth");
            this.cbDaysOfMonth.Name = "cbDaysOfMonth";
            // 
            // fpnlTimeDetails
            // 
            resources.ApplyResources(this.fpnlTimeDetails, "fpnlTimeDetails");
            this.fpnlTimeDetails.Controls.Add(this.label5);
            this.fpnlTimeDetails.Controls.Add(this.dtpTime);
            this.fpnlTimeDetails.Name = "fpnlTimeDetails";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // dtpTime
            // 
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.dtpTime, "dtpTime");
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.tbRecipients, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label8, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.label7, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tbRecipients
            // 
            resources.ApplyResources(this.tbRecipients, "tbRecipients");
            this.tbRecipients.Name = "tbRecipients";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.Gray;
            this.label7.Name = "label7";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.cbPeriods);
            this.flowLayoutPanel1.Controls.Add(this.fpnlPeriodDays);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbPeriods
            // 
            this.cbPeriods.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPeriods.FormattingEnabled = true;
            resources.ApplyResources(this.cbPeriods, "cbPeriods");
            this.cbPeriods.Name = "cbPeriods";
            this.cbPeriods.SelectedIndexChanged += new System.EventHandler(this.cbPeriods_SelectedIndexChanged);
            // 
            // fpnlPeriodDays
            // 
            resources.ApplyResources(this.fpnlPeriodDays, "fpnlPeriodDays");
            this.fpnlPeriodDays.Controls.Add(this.udPeriodDays);
            this.fpnlPeriodDays.Controls.Add(this.label9);
            this.fpnlPeriodDays.Name = "fpnlPeriodDays";
            // 
            // udPeriodDays
            // 
            resources.ApplyResources(this.udPeriodDays, "udPeriodDays");
            this.udPeriodDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udPeriodDays.Name = "udPeriodDays";
            this.udPeriodDays.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Name = "label15";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // chkSendReport
            // 
            resources.ApplyResources(this.chkSendReport, "chkSendReport");
            this.chkSendReport.Name = "chkSendReport";
            this.chkSendReport.UseVisualStyleBackColor = true;
            this.chkSendReport.CheckedChanged += new System.EventHandler(this.chkSendReport_CheckedChanged);
            // 
            // tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.chkSendReport, 0, 0);
            this.tpnlMain.Controls.Add(this.tpnlSettings, 0, 1);
            this.tpnlMain.Name = "tpnlMain";
            // 
            // ucProgramOptionsReportPerMail
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tpnlMain);
            this.Controls.Add(this.label15);
            this.DoubleBuffered = true;
            this.Name = "ucProgramOptionsReportPerMail";
            this.Load += new System.EventHandler(this.ucProgramOptionsReportPerMail_Load);
            this.tpnlSettings.ResumeLayout(false);
            this.tpnlSettings.PerformLayout();
            this.fpnlInterval.ResumeLayout(false);
            this.fpnlInterval.PerformLayout();
            this.fpnlDateDetails.ResumeLayout(false);
            this.fpnlDateDetails.PerformLayout();
            this.fpnlTimeDetails.ResumeLayout(false);
            this.fpnlTimeDetails.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.fpnlPeriodDays.ResumeLayout(false);
            this.fpnlPeriodDays.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udPeriodDays)).EndInit();
            this.tpnlMain.ResumeLayout(false);
            this.tpnlMain.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tpnlSettings;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.RadioButton rbtnStandardAccount;
        private System.Windows.Forms.RadioButton rbtnNotificationAccount;
        private System.Windows.Forms.FlowLayoutPanel fpnlInterval;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbIntervals;
        private System.Windows.Forms.FlowLayoutPanel fpnlDateDetails;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbWeekdays;
        private System.Windows.Forms.ComboBox cbDaysOfMonth;
        private System.Windows.Forms.FlowLayoutPanel fpnlTimeDetails;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtpTime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TextBox tbRecipients;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkSendReport;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbPeriods;
        private System.Windows.Forms.FlowLayoutPanel fpnlPeriodDays;
        private System.Windows.Forms.NumericUpDown udPeriodDays;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TableLayoutPanel tpnlMain;
    }
}
