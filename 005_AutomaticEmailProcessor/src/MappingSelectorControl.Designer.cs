using System.Drawing;

sealed partial class MappingSelectorControl
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCSVImport;
    private System.Windows.Forms.Label labelName;
    private System.Windows.Forms.LinkLabel linkLabelEditMapping;
    private System.Windows.Forms.LinkLabel linkLabelDeleteMapping;
    private System.Windows.Forms.Panel panelCSVImport;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MappingSelectorControl));
        this.tableLayoutPanelCSVImport = new System.Windows.Forms.TableLayoutPanel();
        this.labelName = new System.Windows.Forms.Label();
        this.linkLabelEditMapping = new System.Windows.Forms.LinkLabel();
        this.linkLabelDeleteMapping = new System.Windows.Forms.LinkLabel();
        this.panelCSVImport = new System.Windows.Forms.Panel();
        this.tableLayoutPanelCSVImport.SuspendLayout();
        this.panelCSVImport.SuspendLayout();
        this.SuspendLayout();
        resources.ApplyResources(this.tableLayoutPanelCSVImport, "tableLayoutPanelCSVImport");
        this.tableLayoutPanelCSVImport.BackColor = System.Drawing.SystemColors.Control;
        this.tableLayoutPanelCSVImport.Controls.Add(this.labelName, 0, 0);
        this.tableLayoutPanelCSVImport.Controls.Add(this.linkLabelEditMapping, 1, 0);
        this.tableLayoutPanelCSVImport.Controls.Add(this.linkLabelDeleteMapping, 2, 0);
        this.tableLayoutPanelCSVImport.Name = "tableLayoutPanelCSVImport";
        resources.ApplyResources(this.labelName, "labelName");
        this.labelName.Name = "labelName";
        resources.ApplyResources(this.linkLabelEditMapping, "linkLabelEditMapping");
        this.linkLabelEditMapping.Name = "linkLabelEditMapping";
        this.linkLabelEditMapping.TabStop = true;
        this.linkLabelEditMapping.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AEPToolStrip_LinkClickEditMapping);
        resources.ApplyResources(this.linkLabelDeleteMapping, "linkLabelDeleteMapping");
        this.linkLabelDeleteMapping.Name = "linkLabelDeleteMapping";
        this.linkLabelDeleteMapping.TabStop = true;
        this.linkLabelDeleteMapping.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AEPToolStrip_LinkClickDeleteMapping);
        resources.ApplyResources(this.panelCSVImport, "panelCSVImport");
        this.panelCSVImport.BackColor = System.Drawing.Color.Silver;
        this.panelCSVImport.Controls.Add(this.tableLayoutPanelCSVImport);
        this.panelCSVImport.Name = "panelCSVImport";
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panelCSVImport);
        this.Name = "MappingOptionsPage";
        this.tableLayoutPanelCSVImport.ResumeLayout(false);
        this.tableLayoutPanelCSVImport.PerformLayout();
        this.panelCSVImport.ResumeLayout(false);
        this.panelCSVImport.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
