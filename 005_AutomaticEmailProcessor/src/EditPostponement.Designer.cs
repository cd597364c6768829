partial class EditPostponement : System.Windows.Forms.UserControl, CysaVik.IProfileSettingsView {
    private System.EventHandler m_editor_value_changed;
    private CysaVik.Profile profile;
    private System.ComponentModel.IContainer components;
    private DpiScaledToolStrip toolStrip_postponement;
    private System.Windows.Forms.ToolStripButton btnRemovePostponement;
    private System.Windows.Forms.ToolStripButton toolStripButton2;
    private System.Windows.Forms.ListView lvPostponements;
    private System.Windows.Forms.ColumnHeader header_received;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.ColumnHeader columnHeader4;
    private System.Windows.Forms.ColumnHeader columnHeader5;
    private System.Windows.Forms.ColumnHeader columnHeader6;
    private System.Windows.Forms.ToolStripButton tsbRule;
    private bool bInit = true;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditPostponement));
        this.toolStrip_postponement = new DpiScaledToolStrip();
        this.lvPostponements = new System.Windows.Forms.ListView();
        this.header_received = new System.Windows.Forms.ColumnHeader();
        this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
        this.btnRemovePostponement = new System.Windows.Forms.ToolStripButton();
        this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
        this.tsbRule = new System.Windows.Forms.ToolStripButton();
        this.toolStrip_postponement.SuspendLayout();
        this.SuspendLayout();
        // 
        // toolStrip_postponement
        // 
        this.toolStrip_postponement.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip_postponement.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRemovePostponement,
            this.toolStripButton2,
            this.tsbRule});
        resources.ApplyResources(this.toolStrip_postponement, "toolStrip_postponement");
        this.toolStrip_postponement.Name = "toolStrip_postponement";
        // 
        // lvPostponements
        // 
        this.lvPostponements.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.header_received,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
        resources.ApplyResources(this.lvPostponements, "lvPostponements");
        this.lvPostponements.FullRowSelect = true;
        this.lvPostponements.HideSelection = false;
        this.lvPostponements.Name = "lvPostponements";
        this.lvPostponements.UseCompatibleStateImageBehavior = false;
        this.lvPostponements.View = System.Windows.Forms.View.Details;
        this.lvPostponements.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lvPostponements_ColumnWidthChanged);
        this.lvPostponements.SelectedIndexChanged += new System.EventHandler(this.lvPostponements_SelectedIndexChanged);
        // 
        // header_received
        // 
        resources.ApplyResources(this.header_received, "header_received");
        // 
        // columnHeader2
        // 
        resources.ApplyResources(this.columnHeader2, "columnHeader2");
        // 
        // columnHeader3
        // 
        resources.ApplyResources(this.columnHeader3, "columnHeader3");
        // 
        // columnHeader4
        // 
        resources.ApplyResources(this.columnHeader4, "columnHeader4");
        // 
        // columnHeader5
        // 
        resources.ApplyResources(this.columnHeader5, "columnHeader5");
        // 
        // columnHeader6
        // 
        resources.ApplyResources(this.columnHeader6, "columnHeader6");
        // 
        // btnRemovePostponement
        // 
        this.btnRemovePostponement.Image = (System.Drawing.Image)ImageResources.Image35();
        resources.ApplyResources(this.btnRemovePostponement, "btnRemovePostponement");
        this.btnRemovePostponement.Name = "btnRemovePostponement";
        this.btnRemovePostponement.Click += new System.EventHandler(this.btnRemovePostponement_Click);
        // 
        // toolStripButton2
        // 
        this.toolStripButton2.Image = (System.Drawing.Image)ImageResources.Image32();
        resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
        this.toolStripButton2.Name = "toolStripButton2";
        this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
        // 
        // tsbRule
        // 
        this.tsbRule.Image = (System.Drawing.Image)ImageResources.Image53();
        resources.ApplyResources(this.tsbRule, "tsbRule");
        this.tsbRule.Name = "tsbRule";
        this.tsbRule.Click += new System.EventHandler(this.tsbRule_Click);
        // 
        // EditPostponement
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.lvPostponements);
        this.Controls.Add(this.toolStrip_postponement);
        this.Name = "EditPostponement";
        this.Load += new System.EventHandler(this.EditPostponement_Load);
        this.toolStrip_postponement.ResumeLayout(false);
        this.toolStrip_postponement.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
}
