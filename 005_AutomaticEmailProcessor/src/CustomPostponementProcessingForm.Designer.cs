partial class CustomPostponementProcessingForm
{
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomPostponementProcessingForm));
        this.splitProfile_Postponements = new System.Windows.Forms.SplitContainer();
        this.profiles_postponements_lstbox = new System.Windows.Forms.ListView();
        this.ProfileName_columnHeader = new System.Windows.Forms.ColumnHeader();
        this.toolStrip1 = new DpiScaledToolStrip();
        this.toolStripBtnBrowser = new System.Windows.Forms.ToolStripButton();
        this.ucPostponementsViewer = new CustomPostponementProcessingControl();
        this.flowLayoutPanelForButtons = new System.Windows.Forms.FlowLayoutPanel();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnOK = new System.Windows.Forms.Button();

        ((System.ComponentModel.ISupportInitialize)(this.splitProfile_Postponements)).BeginInit();
        this.splitProfile_Postponements.Panel1.SuspendLayout();
        this.splitProfile_Postponements.Panel2.SuspendLayout();
        this.splitProfile_Postponements.SuspendLayout();
        this.toolStrip1.SuspendLayout();
        this.flowLayoutPanelForButtons.SuspendLayout();

        this.SuspendLayout();

        // 
        // splitProfile_Postponements
        // 
        resources.ApplyResources(this.splitProfile_Postponements, "splitProfile_Postponements");
        this.splitProfile_Postponements.Name = "splitProfile_Postponements";
        this.splitProfile_Postponements.Panel1.Controls.Add(this.profiles_postponements_lstbox);
        this.splitProfile_Postponements.Panel1.Controls.Add(this.toolStrip1);
        this.splitProfile_Postponements.Panel2.Controls.Add(this.ucPostponementsViewer);

        this.splitProfile_Postponements.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.SplitContainer1_SplitterMoved);

        // 
        // profiles_postponements_lstbox
        // 
        this.profiles_postponements_lstbox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.ProfileName_columnHeader});
        resources.ApplyResources(this.profiles_postponements_lstbox, "profiles_postponements_lstbox");
        this.profiles_postponements_lstbox.FullRowSelect = true;
        this.profiles_postponements_lstbox.HideSelection = false;
        this.profiles_postponements_lstbox.Name = "profiles_postponements_lstbox";
        this.profiles_postponements_lstbox.UseCompatibleStateImageBehavior = false;
        this.profiles_postponements_lstbox.View = System.Windows.Forms.View.Details;
        this.profiles_postponements_lstbox.SelectedIndexChanged += new System.EventHandler(this.ProfilesPostponements_lstbox_SelectedIndexChanged);
        this.profiles_postponements_lstbox.SizeChanged += new System.EventHandler(this.CustomPostponementProcessingForm_Resize);
        // 
        // ProfileName_columnHeader
        // 
        resources.ApplyResources(this.ProfileName_columnHeader, "ProfileName_columnHeader");
        // 
        // toolStrip1
        // 
        this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripBtnBrowser});
        this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
        resources.ApplyResources(this.toolStrip1, "toolStrip1");
        this.toolStrip1.Name = "toolStrip1";

        // 
        // toolStripBtnBrowser
        // 
        this.toolStripBtnBrowser.Image = ImageResources.Image35();
        resources.ApplyResources(this.toolStripBtnBrowser, "toolStripBtnBrowser");
        this.toolStripBtnBrowser.Name = "toolStripBtnBrowser";
        this.toolStripBtnBrowser.Click += new System.EventHandler(this.ToolStripBtnBrowser_Click);

        // 
        // CustomPostponementProcessingControl
        // 
        resources.ApplyResources(this.ucPostponementsViewer, "CustomPostponementProcessingControl");
        this.ucPostponementsViewer.SetChangedHandler(null);
        this.ucPostponementsViewer.Name = "CustomPostponementProcessingControl";

        // 
        // flowLayoutPanelForButtons
        // 
        resources.ApplyResources(this.flowLayoutPanelForButtons, "flowLayoutPanelForButtons");
        this.flowLayoutPanelForButtons.BackColor = System.Drawing.SystemColors.Control;
        this.flowLayoutPanelForButtons.Controls.Add(this.btnCancel);
        this.flowLayoutPanelForButtons.Controls.Add(this.btnOK);
        this.flowLayoutPanelForButtons.Name = "flowLayoutPanelForButtons";
        // 
        // btnCancel
        // 
        resources.ApplyResources(this.btnCancel, "btnCancel");
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // btnOK
        // 
        resources.ApplyResources(this.btnOK, "btnOK");
        this.btnOK.Name = "btnOK";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new System.EventHandler(this.BtnApply_Click);
        // 
        // CustomPostponementProcessingForm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.splitProfile_Postponements);
        this.Controls.Add(this.flowLayoutPanelForButtons);
        this.MinimizeBox = false;
        this.Name = "CustomPostponementProcessingForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomPostponementProcessingForm_FormClosing);
        this.Load += new System.EventHandler(this.CustomPostponementProcessingForm_Load);
        this.SizeChanged += new System.EventHandler(this.CustomPostponementProcessingForm_SizeChanged);
        this.splitProfile_Postponements.Panel1.ResumeLayout(false);
        this.splitProfile_Postponements.Panel1.PerformLayout();
        this.splitProfile_Postponements.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitProfile_Postponements)).EndInit();
        this.splitProfile_Postponements.ResumeLayout(false);
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        this.flowLayoutPanelForButtons.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    CustomPostponementProcessingControl ucPostponementsViewer;
    private System.Windows.Forms.SplitContainer splitProfile_Postponements;
    private System.Windows.Forms.ListView profiles_postponements_lstbox;
    private System.Windows.Forms.ColumnHeader ProfileName_columnHeader;
    private DpiScaledToolStrip toolStrip1;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelForButtons;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.ToolStripButton toolStripBtnBrowser;
}
