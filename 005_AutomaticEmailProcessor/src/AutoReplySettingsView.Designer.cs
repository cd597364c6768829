partial class AutoReplySettingsView
{
	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	private System.Windows.Forms.Button changeBtn;
	private System.Windows.Forms.CheckBox sendReplyWhenSucceedCheckBox;
	private System.Windows.Forms.CheckBox enableAttachmentCount;
	private System.Windows.Forms.Button changeBtnAttachmentCount;
	private System.Windows.Forms.ToolStripMenuItem logSettingsToolStripMenuItem;
	private System.Windows.Forms.ToolStripMenuItem enterExpressionToolStripMenuItem;
	private System.Windows.Forms.ContextMenuStrip textboxContextMenu;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
	private System.Windows.Forms.ComboBox cboAttachmentCountReplyFilterOperator;
	private System.Windows.Forms.NumericUpDown numAttachmentCountReplyFilterOperatorValue;

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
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
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoReplySettingsView));
		this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		this.changeBtn = new System.Windows.Forms.Button();
		this.sendReplyWhenSucceedCheckBox = new System.Windows.Forms.CheckBox();
		this.changeBtnAttachmentCount = new System.Windows.Forms.Button();
		this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
		this.enableAttachmentCount = new System.Windows.Forms.CheckBox();
		this.cboAttachmentCountReplyFilterOperator = new System.Windows.Forms.ComboBox();
		this.numAttachmentCountReplyFilterOperatorValue = new System.Windows.Forms.NumericUpDown();
		this.logSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.enterExpressionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.textboxContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.label1 = new System.Windows.Forms.Label();
		this.tableLayoutPanel1.SuspendLayout();
		this.tableLayoutPanel2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.numAttachmentCountReplyFilterOperatorValue)).BeginInit();
		this.textboxContextMenu.SuspendLayout();
		this.SuspendLayout();
		// 
		// tableLayoutPanel1
		// 
		resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
		this.tableLayoutPanel1.Controls.Add(this.changeBtn, 0, 3);
		this.tableLayoutPanel1.Controls.Add(this.sendReplyWhenSucceedCheckBox, 0, 2);
		this.tableLayoutPanel1.Controls.Add(this.changeBtnAttachmentCount, 0, 1);
		this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
		this.tableLayoutPanel1.Name = "tableLayoutPanel1";
		// 
		// changeBtn
		// 
		resources.ApplyResources(this.changeBtn, "changeBtn");
		this.changeBtn.Name = "changeBtn";
		this.changeBtn.UseVisualStyleBackColor = true;
		this.changeBtn.Click += new System.EventHandler(this.changeBtn_Click);
		// 
		// sendReplyWhenSucceedCheckBox
		// 
		resources.ApplyResources(this.sendReplyWhenSucceedCheckBox, "sendReplyWhenSucceedCheckBox");
		this.sendReplyWhenSucceedCheckBox.Name = "sendReplyWhenSucceedCheckBox";
		this.sendReplyWhenSucceedCheckBox.UseVisualStyleBackColor = true;
		this.sendReplyWhenSucceedCheckBox.CheckedChanged += new System.EventHandler(this.sendReplyWhenSucceedCheckBox_CheckedChanged);
		// 
		// changeBtnAttachmentCount
		// 
		resources.ApplyResources(this.changeBtnAttachmentCount, "sendReplyWhenSucceedbutton");
		this.changeBtnAttachmentCount.Name = "sendReplyWhenSucceedbutton";
		this.changeBtnAttachmentCount.UseVisualStyleBackColor = true;
		this.changeBtnAttachmentCount.Click += new System.EventHandler(this.changeBtnAttachmentCount_Click);
		// 
		// tableLayoutPanel2
		// 
		resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
		this.tableLayoutPanel2.Controls.Add(this.enableAttachmentCount, 0, 0);
		this.tableLayoutPanel2.Controls.Add(this.cboAttachmentCountReplyFilterOperator, 1, 0);
		this.tableLayoutPanel2.Controls.Add(this.numAttachmentCountReplyFilterOperatorValue, 3, 0);
		this.tableLayoutPanel2.Name = "tableLayoutPanel2";
		// 
		// enableAttachmentCount
		// 
		resources.ApplyResources(this.enableAttachmentCount, "enableAttachmentCount");
		this.enableAttachmentCount.Name = "enableAttachmentCount";
		this.enableAttachmentCount.UseVisualStyleBackColor = true;
		this.enableAttachmentCount.CheckedChanged += new System.EventHandler(this.enableAttachmentCount_CheckedChanged);
		// 
		// cboAttachmentCountReplyFilterOperator
		// 
		this.cboAttachmentCountReplyFilterOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cboAttachmentCountReplyFilterOperator.FormattingEnabled = true;
		resources.ApplyResources(this.cboAttachmentCountReplyFilterOperator, "cboAttachmentCountReplyFilterOperator");
		this.cboAttachmentCountReplyFilterOperator.Name = "cboAttachmentCountReplyFilterOperator";
		// 
		// numAttachmentCountReplyFilterOperatorValue
		// 
		resources.ApplyResources(this.numAttachmentCountReplyFilterOperatorValue, "numAttachmentCountReplyFilterOperatorValue");
		this.numAttachmentCountReplyFilterOperatorValue.Name = "numAttachmentCountReplyFilterOperatorValue";
		// 
		// logSettingsToolStripMenuItem
		// 
		this.logSettingsToolStripMenuItem.Name = "logSettingsToolStripMenuItem";
		resources.ApplyResources(this.logSettingsToolStripMenuItem, "logSettingsToolStripMenuItem");
		// 
		// enterExpressionToolStripMenuItem
		// 
		this.enterExpressionToolStripMenuItem.Name = "enterExpressionToolStripMenuItem";
		resources.ApplyResources(this.enterExpressionToolStripMenuItem, "enterExpressionToolStripMenuItem");
		// 
		// textboxContextMenu
		// 
		this.textboxContextMenu.ImageScalingSize = new System.Drawing.Size(18, 18);
		this.textboxContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.enterExpressionToolStripMenuItem,
        this.logSettingsToolStripMenuItem});
		this.textboxContextMenu.Name = "contextMenuStrip1";
		resources.ApplyResources(this.textboxContextMenu, "textboxContextMenu");
		// 
		// label1
		// 
		this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
		resources.ApplyResources(this.label1, "label1");
		this.label1.ForeColor = System.Drawing.Color.DimGray;
		this.label1.Name = "label1";
		// 
		// AutoReplySettingsView
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.tableLayoutPanel1);
		this.Controls.Add(this.label1);
		this.Name = "AttachmentCount";
		this.tableLayoutPanel1.ResumeLayout(false);
		this.tableLayoutPanel1.PerformLayout();
		this.tableLayoutPanel2.ResumeLayout(false);
		this.tableLayoutPanel2.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.numAttachmentCountReplyFilterOperatorValue)).EndInit();
		this.textboxContextMenu.ResumeLayout(false);
		this.ResumeLayout(false);
	}

	#endregion
}
