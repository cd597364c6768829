partial class DateRangeFilterControl
{
    #region Win Forms Designer

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.Label dateFromLabel;
    private System.Windows.Forms.DateTimePicker dateFromPicker;
    private System.Windows.Forms.Label dateToLabel;
    private System.Windows.Forms.DateTimePicker dateToPicker;

    private void InitializeComponent()
    {
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.dateFromLabel = new System.Windows.Forms.Label();
        this.dateFromPicker = new System.Windows.Forms.DateTimePicker();
        this.dateToLabel = new System.Windows.Forms.Label();
        this.dateToPicker = new System.Windows.Forms.DateTimePicker();
        this.tableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        this.tableLayoutPanel.AutoSize = true;
        this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanel.ColumnCount = 4;
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanel.Controls.Add(this.dateFromLabel, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.dateFromPicker, 1, 0);
        this.tableLayoutPanel.Controls.Add(this.dateToLabel, 2, 0);
        this.tableLayoutPanel.Controls.Add(this.dateToPicker, 3, 0);
        this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanel.Name = "dje_z7EDNDH64CHRE3CZ_ejd";
        this.tableLayoutPanel.RowCount = 1;
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel.Size = new System.Drawing.Size(333, 27);
        this.tableLayoutPanel.TabIndex = 1;
        // 
        // dateFromLabel
        // 
        this.dateFromLabel.AutoSize = true;
        this.dateFromLabel.Dock = System.Windows.Forms.DockStyle.Left;
        this.dateFromLabel.ForeColor = System.Drawing.SystemColors.GrayText;
        this.dateFromLabel.Location = new System.Drawing.Point(3, 0);
        this.dateFromLabel.Name = "dje_z6A293SCK_ejd";
        this.dateFromLabel.Size = new System.Drawing.Size(61, 27);
        this.dateFromLabel.TabIndex = 3;
        this.dateFromLabel.Text = "Date from";
        this.dateFromLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // dateFromPicker
        // 
        this.dateFromPicker.CustomFormat = "dd/MM/yyyy hh:mm:ss";
        this.dateFromPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dateFromPicker.Location = new System.Drawing.Point(70, 3);
        this.dateFromPicker.Name = "dje_zWHX7YRR5H3URAQ2_ejd";
        this.dateFromPicker.Size = new System.Drawing.Size(95, 20);
        this.dateFromPicker.TabIndex = 6;
        this.dateFromPicker.Value = new System.DateTime(2016, 2, 25, 12, 57, 10, 0);
        this.dateFromPicker.ValueChanged += new System.EventHandler(this.dateFromPicker_ValueChanged);
        // 
        // dateToLabel
        // 
        this.dateToLabel.AutoSize = true;
        this.dateToLabel.Dock = System.Windows.Forms.DockStyle.Left;
        this.dateToLabel.ForeColor = System.Drawing.SystemColors.GrayText;
        this.dateToLabel.Location = new System.Drawing.Point(171, 0);
        this.dateToLabel.Name = "dje_zBM2T4W94_ejd";
        this.dateToLabel.Size = new System.Drawing.Size(58, 27);
        this.dateToLabel.TabIndex = 7;
        this.dateToLabel.Text = "Date to";
        this.dateToLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // dateToPicker
        // 
        this.dateToPicker.CustomFormat = "dd/MM/yyyy hh:mm:ss";
        this.dateToPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dateToPicker.Location = new System.Drawing.Point(235, 3);
        this.dateToPicker.Name = "dje_zNM7WTBBUZLWC5V2_ejd";
        this.dateToPicker.Size = new System.Drawing.Size(95, 20);
        this.dateToPicker.TabIndex = 8;
        this.dateToPicker.Value = new System.DateTime(2016, 2, 25, 12, 57, 10, 0);
        this.dateToPicker.ValueChanged += new System.EventHandler(this.dateToPicker_ValueChanged);
        // 
        // DateFilterBox
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "DateFilterBox";
        this.Size = new System.Drawing.Size(784, 27);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
