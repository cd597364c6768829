/// <summary>
/// Das Fenster für die Optionen.
/// </summary>
sealed partial class OptionsForm {
    /// <summary>
    /// Initialisiert die Formularkomponenten.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof (OptionsForm));
        this.contentPanel = new System.Windows.Forms.Panel();
        this.separatorPanel = new System.Windows.Forms.Panel();
        this.headerPictureBox = new System.Windows.Forms.PictureBox();
        this.navigationTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.sectionListView = new System.Windows.Forms.ListView();
        this.sectionColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.navigationLabel = new System.Windows.Forms.Label();
        this.secondContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.firstContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.mainGroupBox = new System.Windows.Forms.GroupBox();
        this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.rootTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.buttonFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.applyButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        this.okButton = new System.Windows.Forms.Button();
        this.headerLabel = new System.Windows.Forms.Label();
        this.sectionContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        ((System.ComponentModel.ISupportInitialize) (this.headerPictureBox)).BeginInit();
        this.navigationTableLayoutPanel.SuspendLayout();
        this.mainGroupBox.SuspendLayout();
        this.mainTableLayoutPanel.SuspendLayout();
        this.rootTableLayoutPanel.SuspendLayout();
        this.buttonFlowLayoutPanel.SuspendLayout();
        this.sectionContextMenuStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // contentPanel
        // 
        resources.ApplyResources(this.contentPanel, StringResourceDecoder.GetString(-1819888192));
        this.contentPanel.Name = StringResourceDecoder.GetString(-1819888192);
        // 
        // separatorPanel
        // 
        resources.ApplyResources(this.separatorPanel, StringResourceDecoder.GetString(-1819890711));
        this.separatorPanel.BackColor = System.Drawing.Color.FromArgb( ((int) (((byte) (234)))), ((int) (((byte) (234)))), ((int) (((byte) (234)))));
        this.separatorPanel.Name = StringResourceDecoder.GetString(-1819890711);
        // 
        // headerPictureBox
        // 
        resources.ApplyResources(this.headerPictureBox, StringResourceDecoder.GetString(-1819877663));
        this.headerPictureBox.Name = StringResourceDecoder.GetString(-1819877663);
        this.headerPictureBox.TabStop = false;
        // 
        // navigationTableLayoutPanel
        // 
        this.navigationTableLayoutPanel.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(this.navigationTableLayoutPanel, StringResourceDecoder.GetString(-1819888141));
        this.navigationTableLayoutPanel.Controls.Add(this.sectionListView, 0, 1);
        this.navigationTableLayoutPanel.Controls.Add(this.navigationLabel, 0, 0);
        this.navigationTableLayoutPanel.Name = StringResourceDecoder.GetString(-1819888141);
        // 
        // sectionListView
        // 
        this.sectionListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.sectionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.sectionColumnHeader});
        resources.ApplyResources(this.sectionListView, StringResourceDecoder.GetString(-1819888148));
        this.sectionListView.FullRowSelect = true;
        this.sectionListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.sectionListView.HideSelection = false;
        this.sectionListView.MultiSelect = false;
        this.sectionListView.Name = StringResourceDecoder.GetString(-1819888148);
        this.sectionListView.Scrollable = false;
        this.sectionListView.UseCompatibleStateImageBehavior = false;
        this.sectionListView.View = System.Windows.Forms.View.Details;
        this.sectionListView.SelectedIndexChanged += this.sectionListView_SelectedIndexChanged;
        // 
        // sectionColumnHeader
        // 
        resources.ApplyResources(this.sectionColumnHeader, StringResourceDecoder.GetString(-1819888356));
        // 
        // navigationLabel
        // 
        this.navigationLabel.BackColor = System.Drawing.Color.FromArgb( ((int) (((byte) (240)))), ((int) (((byte) (240)))), ((int) (((byte) (240)))));
        resources.ApplyResources(this.navigationLabel, StringResourceDecoder.GetString(-1819888371));
        this.navigationLabel.ForeColor = System.Drawing.Color.DimGray;
        this.navigationLabel.Name = StringResourceDecoder.GetString(-1819888371);
        // 
        // secondContextMenuItem
        // 
        this.secondContextMenuItem.Name = StringResourceDecoder.GetString(-1819888321);
        resources.ApplyResources(this.secondContextMenuItem, StringResourceDecoder.GetString(-1819888321));
        // 
        // firstContextMenuItem
        // 
        this.firstContextMenuItem.Name = StringResourceDecoder.GetString(-1819888291);
        resources.ApplyResources(this.firstContextMenuItem, StringResourceDecoder.GetString(-1819888291));
        // 
        // mainGroupBox
        // 
        this.mainGroupBox.BackColor = System.Drawing.SystemColors.Window;
        this.rootTableLayoutPanel.SetColumnSpan(this.mainGroupBox, 2);
        this.mainGroupBox.Controls.Add(this.mainTableLayoutPanel);
        resources.ApplyResources(this.mainGroupBox, StringResourceDecoder.GetString(-1819888272));
        this.mainGroupBox.Name = StringResourceDecoder.GetString(-1819888272);
        this.mainGroupBox.TabStop = false;
        // 
        // mainTableLayoutPanel
        // 
        resources.ApplyResources(this.mainTableLayoutPanel, StringResourceDecoder.GetString(-1819888288));
        this.mainTableLayoutPanel.Controls.Add(this.navigationTableLayoutPanel, 0, 0);
        this.mainTableLayoutPanel.Controls.Add(this.contentPanel, 2, 0);
        this.mainTableLayoutPanel.Controls.Add(this.separatorPanel, 1, 0);
        this.mainTableLayoutPanel.Name = StringResourceDecoder.GetString(-1819888288);
        // 
        // rootTableLayoutPanel
        // 
        resources.ApplyResources(this.rootTableLayoutPanel, StringResourceDecoder.GetString(-1819882870));
        this.rootTableLayoutPanel.BackColor = System.Drawing.SystemColors.Window;
        this.rootTableLayoutPanel.Controls.Add(this.headerPictureBox, 0, 0);
        this.rootTableLayoutPanel.Controls.Add(this.buttonFlowLayoutPanel, 2, 2);
        this.rootTableLayoutPanel.Controls.Add(this.mainGroupBox, 0, 1);
        this.rootTableLayoutPanel.Controls.Add(this.headerLabel, 1, 0);
        this.rootTableLayoutPanel.Name = StringResourceDecoder.GetString(-1819882870);
        // 
        // buttonFlowLayoutPanel
        // 
        resources.ApplyResources(this.buttonFlowLayoutPanel, StringResourceDecoder.GetString(-1819877576));
        this.buttonFlowLayoutPanel.BackColor = System.Drawing.SystemColors.Window;
        this.buttonFlowLayoutPanel.Controls.Add(this.applyButton);
        this.buttonFlowLayoutPanel.Controls.Add(this.cancelButton);
        this.buttonFlowLayoutPanel.Controls.Add(this.okButton);
        this.buttonFlowLayoutPanel.Name = StringResourceDecoder.GetString(-1819877576);
        // 
        // applyButton
        // 
        resources.ApplyResources(this.applyButton, StringResourceDecoder.GetString(-1819888482));
        this.applyButton.Name = StringResourceDecoder.GetString(-1819888482);
        this.applyButton.UseVisualStyleBackColor = true;
        this.applyButton.Click += this.applyButton_Click;
        // 
        // cancelButton
        // 
        resources.ApplyResources(this.cancelButton, StringResourceDecoder.GetString(-1819877841));
        this.cancelButton.Name = StringResourceDecoder.GetString(-1819877841);
        this.cancelButton.UseVisualStyleBackColor = true;
        this.cancelButton.Click += this.cancelButton_Click;
        // 
        // okButton
        // 
        resources.ApplyResources(this.okButton, StringResourceDecoder.GetString(-1819877635));
        this.okButton.Name = StringResourceDecoder.GetString(-1819877635);
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += this.okButton_Click;
        // 
        // headerLabel
        // 
        resources.ApplyResources(this.headerLabel, StringResourceDecoder.GetString(-1819888511));
        this.headerLabel.Name = StringResourceDecoder.GetString(-1819888511);
        // 
        // sectionContextMenuStrip
        // 
        this.sectionContextMenuStrip.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.sectionContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.firstContextMenuItem,
        this.secondContextMenuItem});
        this.sectionContextMenuStrip.Name = StringResourceDecoder.GetString(-1819888461);
        resources.ApplyResources(this.sectionContextMenuStrip, StringResourceDecoder.GetString(-1819888461));
        // 
        // OptionsForm
        // 
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.rootTableLayoutPanel);
        this.DoubleBuffered = true;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResourceDecoder.GetString(-1819888466);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Load += this.OptionsForm_Load;
        this.Shown += this.OptionsForm_Shown;
        ((System.ComponentModel.ISupportInitialize) (this.headerPictureBox)).EndInit();
        this.navigationTableLayoutPanel.ResumeLayout(false);
        this.mainGroupBox.ResumeLayout(false);
        this.mainTableLayoutPanel.ResumeLayout(false);
        this.rootTableLayoutPanel.ResumeLayout(false);
        this.rootTableLayoutPanel.PerformLayout();
        this.buttonFlowLayoutPanel.ResumeLayout(false);
        this.sectionContextMenuStrip.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel contentPanel;
    private System.Windows.Forms.Panel separatorPanel;
    private System.Windows.Forms.PictureBox headerPictureBox;
    private System.Windows.Forms.TableLayoutPanel navigationTableLayoutPanel;
    private System.Windows.Forms.ListView sectionListView;
    private System.Windows.Forms.ColumnHeader sectionColumnHeader;
    private System.Windows.Forms.Label navigationLabel;
    private System.Windows.Forms.ToolStripMenuItem secondContextMenuItem;
    private System.Windows.Forms.ToolStripMenuItem firstContextMenuItem;
    private System.Windows.Forms.GroupBox mainGroupBox;
    private System.Windows.Forms.TableLayoutPanel rootTableLayoutPanel;
    private System.Windows.Forms.FlowLayoutPanel buttonFlowLayoutPanel;
    private System.Windows.Forms.Button applyButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Label headerLabel;
    private System.Windows.Forms.ContextMenuStrip sectionContextMenuStrip;
    private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
}
