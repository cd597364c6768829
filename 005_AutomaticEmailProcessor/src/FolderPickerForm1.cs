/*
 * Designer half of FolderPickerForm: InitializeComponent creates the controls and stacks them in
 * one table column (tree, check box, link, text box, buttons). It applies resource layouts and
 * wires events to handlers in the other half. The four context menu items share one click handler
 * and carry their insertion text in Tag.
 */
using System.Windows.Forms;

public sealed partial class FolderPickerForm : Form
{
    /// <summary>
    /// Owns the context menu strip, so disposing it releases the menu.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TreeView treeView;
    private System.Windows.Forms.Button buttonOk;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelBottom;
    private System.Windows.Forms.TextBox textBoxPath;
    private System.Windows.Forms.CheckBox checkBoxPathSelectionManual;
    private System.Windows.Forms.LinkLabel linkLabelMoveToPath;
    /// <summary>
    /// Opened by the link label; its items are given example text on first open.
    /// </summary>
    private System.Windows.Forms.ContextMenuStrip contextMenuStripTags;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTagEmailAddress;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTagFirstNameLastName;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCurrentFirstLast;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCurrentEmailAddress;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Owned components are released only on explicit disposal, not from a finalizer.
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
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderPickerForm));
        this.treeView = new System.Windows.Forms.TreeView();
        this.buttonOk = new System.Windows.Forms.Button();
        this.buttonCancel = new System.Windows.Forms.Button();
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.flowLayoutPanelBottom = new System.Windows.Forms.FlowLayoutPanel();
        this.textBoxPath = new System.Windows.Forms.TextBox();
        this.checkBoxPathSelectionManual = new System.Windows.Forms.CheckBox();
        this.linkLabelMoveToPath = new System.Windows.Forms.LinkLabel();
        this.contextMenuStripTags = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.toolStripMenuItemTagEmailAddress = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItemTagFirstNameLastName = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItemCurrentFirstLast = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItemCurrentEmailAddress = new System.Windows.Forms.ToolStripMenuItem();
        this.tableLayoutPanel.SuspendLayout();
        this.flowLayoutPanelBottom.SuspendLayout();
        this.contextMenuStripTags.SuspendLayout();
        this.SuspendLayout();
        // 
        // treeView
        // 
        resources.ApplyResources(this.treeView, StringResourceDecoder.GetString(-1819887495));
        this.treeView.HideSelection = false;
        this.treeView.Name = StringResourceDecoder.GetString(-1819887495);
        this.treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
        this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
        // 
        // buttonOk
        // 
        resources.ApplyResources(this.buttonOk, StringResourceDecoder.GetString(-1819877635));
        this.buttonOk.Name = StringResourceDecoder.GetString(-1819877635);
        this.buttonOk.UseVisualStyleBackColor = true;
        this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
        // 
        // buttonCancel
        // 
        resources.ApplyResources(this.buttonCancel, StringResourceDecoder.GetString(-1819877841));
        this.buttonCancel.Name = StringResourceDecoder.GetString(-1819877841);
        this.buttonCancel.UseVisualStyleBackColor = true;
        this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(this.tableLayoutPanel, StringResourceDecoder.GetString(-1819884464));
        this.tableLayoutPanel.Controls.Add(this.treeView, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.flowLayoutPanelBottom, 0, 4);
        this.tableLayoutPanel.Controls.Add(this.textBoxPath, 0, 3);
        this.tableLayoutPanel.Controls.Add(this.checkBoxPathSelectionManual, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.linkLabelMoveToPath, 0, 2);
        this.tableLayoutPanel.Name = StringResourceDecoder.GetString(-1819884464);
        // 
        // flowLayoutPanelBottom
        // 
        resources.ApplyResources(this.flowLayoutPanelBottom, StringResourceDecoder.GetString(-1819877576));
        this.flowLayoutPanelBottom.Controls.Add(this.buttonCancel);
        this.flowLayoutPanelBottom.Controls.Add(this.buttonOk);
        this.flowLayoutPanelBottom.Name = StringResourceDecoder.GetString(-1819877576);
        // 
        // textBoxPath
        // 
        resources.ApplyResources(this.textBoxPath, StringResourceDecoder.GetString(-1819887511));
        this.textBoxPath.Name = StringResourceDecoder.GetString(-1819887511);
        // 
        // checkBoxPathSelectionManual
        // 
        resources.ApplyResources(this.checkBoxPathSelectionManual, StringResourceDecoder.GetString(-1819885691));
        this.checkBoxPathSelectionManual.Name = StringResourceDecoder.GetString(-1819885691);
        this.checkBoxPathSelectionManual.UseVisualStyleBackColor = true;
        this.checkBoxPathSelectionManual.CheckedChanged += new System.EventHandler(this.checkBoxPathSelectionManual_CheckedChanged);
        // 
        // linkLabelMoveToPath
        // 
        resources.ApplyResources(this.linkLabelMoveToPath, StringResourceDecoder.GetString(-1819885634));
        this.linkLabelMoveToPath.Name = StringResourceDecoder.GetString(-1819885634);
        this.linkLabelMoveToPath.TabStop = true;
        this.linkLabelMoveToPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMoveToPath_LinkClicked);
        // 
        // contextMenuStripTags
        // 
        this.contextMenuStripTags.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemTagEmailAddress,
            this.toolStripMenuItemTagFirstNameLastName,
            this.toolStripMenuItemCurrentFirstLast,
            this.toolStripMenuItemCurrentEmailAddress});
        this.contextMenuStripTags.Name = StringResourceDecoder.GetString(-1819885656);
        resources.ApplyResources(this.contextMenuStripTags, StringResourceDecoder.GetString(-1819885656));
        // 
        // toolStripMenuItemTagEmailAddress
        // 
        this.toolStripMenuItemTagEmailAddress.Name = StringResourceDecoder.GetString(-1819885630);
        resources.ApplyResources(this.toolStripMenuItemTagEmailAddress, StringResourceDecoder.GetString(-1819885630));
        this.toolStripMenuItemTagEmailAddress.Tag = StringResourceDecoder.GetString(-1819885593);
        this.toolStripMenuItemTagEmailAddress.Click += new System.EventHandler(this.toolStripMenuItemTag_Click);
        // 
        // toolStripMenuItemTagFirstNameLastName
        // 
        this.toolStripMenuItemTagFirstNameLastName.Name = StringResourceDecoder.GetString(-1819885797);
        resources.ApplyResources(this.toolStripMenuItemTagFirstNameLastName, StringResourceDecoder.GetString(-1819885797));
        this.toolStripMenuItemTagFirstNameLastName.Tag = StringResourceDecoder.GetString(-1819885815);
        this.toolStripMenuItemTagFirstNameLastName.Click += new System.EventHandler(this.toolStripMenuItemTag_Click);
        // 
        // toolStripMenuItemCurrentFirstLast
        // 
        this.toolStripMenuItemCurrentFirstLast.Name = StringResourceDecoder.GetString(-1819885786);
        resources.ApplyResources(this.toolStripMenuItemCurrentFirstLast, StringResourceDecoder.GetString(-1819885786));
        this.toolStripMenuItemCurrentFirstLast.Tag = StringResourceDecoder.GetString(-1819885741);
        this.toolStripMenuItemCurrentFirstLast.Click += new System.EventHandler(this.toolStripMenuItemTag_Click);
        // 
        // toolStripMenuItemCurrentEmailAddress
        // 
        this.toolStripMenuItemCurrentEmailAddress.Name = StringResourceDecoder.GetString(-1819885745);
        resources.ApplyResources(this.toolStripMenuItemCurrentEmailAddress, StringResourceDecoder.GetString(-1819885745));
        this.toolStripMenuItemCurrentEmailAddress.Tag = StringResourceDecoder.GetString(-1819885728);
        this.toolStripMenuItemCurrentEmailAddress.Click += new System.EventHandler(this.toolStripMenuItemTag_Click);
        // 
        // FolderPickerForm
        // 
        resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.Name = StringResourceDecoder.GetString(-1819885948);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Load += new System.EventHandler(this.FolderPickerForm_Load);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.flowLayoutPanelBottom.ResumeLayout(false);
        this.contextMenuStripTags.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion
}
