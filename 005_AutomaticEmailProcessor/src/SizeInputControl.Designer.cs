using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class SizeInputControl : UserControl
{
    private IContainer components;
    private TableLayoutPanel SizeBody_TableLayout;
    private ContextMenuStrip NumericUpDowmShortCut_ContextMenuStrip;
    private ToolStripMenuItem umericUpDown_ContextMenuStrip_Cut_ToolStripMenuItem;
    private ToolStripMenuItem umericUpDown_ContextMenuStrip_Delete_ToolStripMenuItem;
    private NumericUpDown NumericUpDown;
    private ComboBox ComboBox;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SizeInputControl));
        this.SizeBody_TableLayout = new System.Windows.Forms.TableLayoutPanel();
        this.ComboBox = new System.Windows.Forms.ComboBox();
        this.NumericUpDown = new System.Windows.Forms.NumericUpDown();
        this.NumericUpDowmShortCut_ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.umericUpDown_ContextMenuStrip_Cut_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.umericUpDown_ContextMenuStrip_Delete_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.SizeBody_TableLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown)).BeginInit();
        this.SuspendLayout();
        // 
        // SizeBody_TableLayout
        // 
        resources.ApplyResources(this.SizeBody_TableLayout, "SizeBody_TableLayout");
        this.SizeBody_TableLayout.Controls.Add(this.ComboBox, 0, 0);
        this.SizeBody_TableLayout.Controls.Add(this.NumericUpDown, 0, 0);
        this.SizeBody_TableLayout.Name = "SizeBody_TableLayout";
        // 
        // ComboBox
        // 
        this.ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.ComboBox, "ComboBox");
        this.ComboBox.Name = "ComboBox";
        // 
        // NumericUpDown
        // 
        resources.ApplyResources(this.NumericUpDown, "NumericUpDown");
        this.NumericUpDown.Maximum = new decimal(new int[] {
        1000000,
        0,
        0,
        0});
        this.NumericUpDown.Name = "NumericUpDown";
        // 
        // NumericUpDowmShortCut_ContextMenuStrip
        // 
        this.NumericUpDowmShortCut_ContextMenuStrip.Name = "NumericUpDowmShortCut_ContextMenuStrip";
        resources.ApplyResources(this.NumericUpDowmShortCut_ContextMenuStrip, "NumericUpDowmShortCut_ContextMenuStrip");
        // 
        // umericUpDown_ContextMenuStrip_Cut_ToolStripMenuItem
        // 
        this.umericUpDown_ContextMenuStrip_Cut_ToolStripMenuItem.Name = "umericUpDown_ContextMenuStrip_Cut_ToolStripMenuItem";
        resources.ApplyResources(this.umericUpDown_ContextMenuStrip_Cut_ToolStripMenuItem, "umericUpDown_ContextMenuStrip_Cut_ToolStripMenuItem");
        // 
        // umericUpDown_ContextMenuStrip_Delete_ToolStripMenuItem
        // 
        this.umericUpDown_ContextMenuStrip_Delete_ToolStripMenuItem.Name = "umericUpDown_ContextMenuStrip_Delete_ToolStripMenuItem";
        resources.ApplyResources(this.umericUpDown_ContextMenuStrip_Delete_ToolStripMenuItem, "umericUpDown_ContextMenuStrip_Delete_ToolStripMenuItem");
        // 
        // SizeInputControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.SizeBody_TableLayout);
        this.DoubleBuffered = true;
        this.Name = "BodyContentFilterInputSize";
        this.SizeBody_TableLayout.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
