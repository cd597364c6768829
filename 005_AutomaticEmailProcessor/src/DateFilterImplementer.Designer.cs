partial class DateFilterImplementer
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateFilterImplementer));
            this.grpDateFilter = new System.Windows.Forms.GroupBox();
            this.tlpDateFilter = new System.Windows.Forms.TableLayoutPanel();
            this.dtpDateTo = new System.Windows.Forms.DateTimePicker();
            this.cboOperator = new System.Windows.Forms.ComboBox();
            this.lblAnd = new System.Windows.Forms.Label();
            this.nudValue = new System.Windows.Forms.NumericUpDown();
            this.cboPeriod = new System.Windows.Forms.ComboBox();
            this.dtpDateFrom = new System.Windows.Forms.DateTimePicker();
            this.grpDateFilter.SuspendLayout();
            this.tlpDateFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudValue)).BeginInit();
            this.SuspendLayout();
            // 
            // grpDateFilter
            // 
            this.grpDateFilter.Controls.Add(this.tlpDateFilter);
            resources.ApplyResources(this.grpDateFilter, "grpDateFilter");
            this.grpDateFilter.Name = "grpDateFilter";
            this.grpDateFilter.TabStop = false;
            // 
            // tlpDateFilter
            // 
            resources.ApplyResources(this.tlpDateFilter, "tlpDateFilter");
            this.tlpDateFilter.Controls.Add(this.dtpDateTo, 3, 0);
            this.tlpDateFilter.Controls.Add(this.cboOperator, 0, 0);
            this.tlpDateFilter.Controls.Add(this.lblAnd, 2, 0);
            this.tlpDateFilter.Controls.Add(this.nudValue, 4, 0);
            this.tlpDateFilter.Controls.Add(this.cboPeriod, 5, 0);
            this.tlpDateFilter.Controls.Add(this.dtpDateFrom, 1, 0);
            this.tlpDateFilter.Name = "tlpDateFilter";
            // 
            // dtpDateTo
            // 
            this.dtpDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpDateTo, "dtpDateTo");
            this.dtpDateTo.Name = "dtpDateTo";
            // 
            // cboOperator
            // 
            this.cboOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOperator.FormattingEnabled = true;
            resources.ApplyResources(this.cboOperator, "cboOperator");
            this.cboOperator.Name = "cboOperator";
            this.cboOperator.SelectedIndexChanged += new System.EventHandler(this.cboOperator_SelectedIndexChanged);
            // 
            // lblAnd
            // 
            resources.ApplyResources(this.lblAnd, "lblAnd");
            this.lblAnd.Name = "lblAnd";
            // 
            // nudValue
            // 
            resources.ApplyResources(this.nudValue, "nudValue");
            this.nudValue.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.nudValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudValue.Name = "nudValue";
            this.nudValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cboPeriod
            // 
            this.cboPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPeriod.FormattingEnabled = true;
            resources.ApplyResources(this.cboPeriod, "cboPeriod");
            this.cboPeriod.Name = "cboPeriod";
            // 
            // dtpDateFrom
            // 
            this.dtpDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpDateFrom, "dtpDateFrom");
            this.dtpDateFrom.Name = "dtpDateFrom";
            // 
            // DateFilterImplementer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpDateFilter);
            this.DoubleBuffered = true;
            this.Name = "DateFilterImplementer";
            this.grpDateFilter.ResumeLayout(false);
            this.tlpDateFilter.ResumeLayout(false);
            this.tlpDateFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudValue)).EndInit();
            this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.GroupBox grpDateFilter;
    private System.Windows.Forms.TableLayoutPanel tlpDateFilter;
    private System.Windows.Forms.DateTimePicker dtpDateTo;
    private System.Windows.Forms.ComboBox cboOperator;
    private System.Windows.Forms.Label lblAnd;
    private System.Windows.Forms.NumericUpDown nudValue;
    private System.Windows.Forms.ComboBox cboPeriod;
    private System.Windows.Forms.DateTimePicker dtpDateFrom;
}
