partial class LogFilterForm
{
    #region Win Forms Designer
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.FlowLayoutPanel buttonPanel;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.GroupBox filterGroupBox;
    private System.Windows.Forms.Panel filterPanel;
    private LogFilterPanel logFilterPanel;

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogFilterForm));
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.cancelButton = new System.Windows.Forms.Button();
        this.okButton = new System.Windows.Forms.Button();
        this.filterGroupBox = new System.Windows.Forms.GroupBox();
        this.filterPanel = new System.Windows.Forms.Panel();
        this.logFilterPanel = new LogFilterPanel();
        this.tableLayoutPanel.SuspendLayout();
        this.buttonPanel.SuspendLayout();
        this.filterGroupBox.SuspendLayout();
        this.filterPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(this.tableLayoutPanel, "dje_z7EDNDH64CHRE3CZ_ejd");
        this.tableLayoutPanel.Controls.Add(this.buttonPanel, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.filterGroupBox, 0, 0);
        this.tableLayoutPanel.Name = "dje_z7EDNDH64CHRE3CZ_ejd";
        // 
        // buttonPanel
        // 
        resources.ApplyResources(this.buttonPanel, "dje_zGJKB85V5FWADUVZ_ejd");
        this.buttonPanel.BackColor = System.Drawing.SystemColors.Control;
        this.buttonPanel.Controls.Add(this.cancelButton);
        this.buttonPanel.Controls.Add(this.okButton);
        this.buttonPanel.Name = "dje_zGJKB85V5FWADUVZ_ejd";
        // 
        // cancelButton
        // 
        resources.ApplyResources(this.cancelButton, "dje_z2SBEZ2X2SCZXFCZ_ejd");
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Name = "dje_z2SBEZ2X2SCZXFCZ_ejd";
        this.cancelButton.UseVisualStyleBackColor = true;
        // 
        // okButton
        // 
        resources.ApplyResources(this.okButton, "dje_zW3NHZU4J86T2YG2_ejd");
        this.okButton.Name = "dje_zW3NHZU4J86T2YG2_ejd";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        // 
        // filterGroupBox
        // 
        this.filterGroupBox.Controls.Add(this.filterPanel);
        resources.ApplyResources(this.filterGroupBox, "dje_zNJ3VC4QGM6HQU2Q_ejd");
        this.filterGroupBox.Name = "dje_zNJ3VC4QGM6HQU2Q_ejd";
        this.filterGroupBox.TabStop = false;
        // 
        // filterPanel
        // 
        this.filterPanel.Controls.Add(this.logFilterPanel);
        resources.ApplyResources(this.filterPanel, "dje_zETEKGXWY_ejd");
        this.filterPanel.Name = "dje_zETEKGXWY_ejd";
        // 
        // logFilterPanel
        // 
        resources.ApplyResources(this.logFilterPanel, "dje_zGX4CKDT7VPKCN6Q_ejd");
        this.logFilterPanel.BackColor = System.Drawing.SystemColors.Control;
        this.logFilterPanel.Name = "dje_zGX4CKDT7VPKCN6Q_ejd";
        // 
        // ExactLogFilerForm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel);
        this.DoubleBuffered = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ExactLogFilerForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LogFilterForm_FormClosed);
        this.Load += new System.EventHandler(this.LogFilterForm_Load);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.buttonPanel.ResumeLayout(false);
        this.filterGroupBox.ResumeLayout(false);
        this.filterPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion
}
