using System.ComponentModel;
using System.Windows.Forms;

public partial class MailPreviewDialog
{
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(MailPreviewDialog));
		this.tbl_Control = new TableLayoutPanel();
		this.flp_ButtonSection = new FlowLayoutPanel();
		this.btn_Cancel = new Button();
		this.btn_Ok = new Button();
		this.grb_Content = new GroupBox();
		this.tbl_FolderStructure = new TableLayoutPanel();
		this.txt_Folders = new TextBox();
		this.lbl_Folders = new Label();
		this.txt_Attachment = new TextBox();
		this.lbl_Attachment = new Label();
		this.txt_Message = new TextBox();
		this.lbl_Message = new Label();
		this.txt_Subject = new TextBox();
		this.lbl_Subject = new Label();
		this.txt_RecipientAddress = new TextBox();
		this.lbl_RecipientAddress = new Label();
		this.txt_RecipientName = new TextBox();
		this.lbl_RecipientName = new Label();
		this.txt_SenderAddress = new TextBox();
		this.lbl_SenderAddress = new Label();
		this.lbl_SenderName = new Label();
		this.txt_SenderName = new TextBox();
		this.tbl_Control.SuspendLayout();
		this.flp_ButtonSection.SuspendLayout();
		this.grb_Content.SuspendLayout();
		this.tbl_FolderStructure.SuspendLayout();
		base.SuspendLayout();
		resources.ApplyResources(this.tbl_Control, "tbl_Control");
		this.tbl_Control.Controls.Add(this.flp_ButtonSection, 0, 1);
		this.tbl_Control.Controls.Add(this.grb_Content, 0, 0);
		this.tbl_Control.Name = "tbl_Control";
		resources.ApplyResources(this.flp_ButtonSection, "flp_ButtonSection");
		this.flp_ButtonSection.BackColor = System.Drawing.SystemColors.Control;
		this.flp_ButtonSection.Controls.Add(this.btn_Cancel);
		this.flp_ButtonSection.Controls.Add(this.btn_Ok);
		this.flp_ButtonSection.Name = "flp_ButtonSection";
		resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
		this.btn_Cancel.DialogResult = DialogResult.Cancel;
		this.btn_Cancel.Name = "btn_Cancel";
		this.btn_Cancel.UseVisualStyleBackColor = true;
		resources.ApplyResources(this.btn_Ok, "btn_Ok");
		this.btn_Ok.DialogResult = DialogResult.OK;
		this.btn_Ok.Name = "btn_Ok";
		this.btn_Ok.UseVisualStyleBackColor = true;
		resources.ApplyResources(this.grb_Content, "grb_Content");
		this.grb_Content.Controls.Add(this.tbl_FolderStructure);
		this.grb_Content.Name = "grb_Content";
		this.grb_Content.TabStop = false;
		resources.ApplyResources(this.tbl_FolderStructure, "tbl_FolderStructure");
		this.tbl_FolderStructure.Controls.Add(this.txt_Folders, 0, 15);
		this.tbl_FolderStructure.Controls.Add(this.lbl_Folders, 0, 14);
		this.tbl_FolderStructure.Controls.Add(this.txt_Attachment, 0, 13);
		this.tbl_FolderStructure.Controls.Add(this.lbl_Attachment, 0, 12);
		this.tbl_FolderStructure.Controls.Add(this.txt_Message, 0, 11);
		this.tbl_FolderStructure.Controls.Add(this.lbl_Message, 0, 10);
		this.tbl_FolderStructure.Controls.Add(this.txt_Subject, 0, 9);
		this.tbl_FolderStructure.Controls.Add(this.lbl_Subject, 0, 8);
		this.tbl_FolderStructure.Controls.Add(this.txt_RecipientAddress, 0, 7);
		this.tbl_FolderStructure.Controls.Add(this.lbl_RecipientAddress, 0, 6);
		this.tbl_FolderStructure.Controls.Add(this.txt_RecipientName, 0, 5);
		this.tbl_FolderStructure.Controls.Add(this.lbl_RecipientName, 0, 4);
		this.tbl_FolderStructure.Controls.Add(this.txt_SenderAddress, 0, 3);
		this.tbl_FolderStructure.Controls.Add(this.lbl_SenderAddress, 0, 2);
		this.tbl_FolderStructure.Controls.Add(this.lbl_SenderName, 0, 0);
		this.tbl_FolderStructure.Controls.Add(this.txt_SenderName, 0, 1);
		this.tbl_FolderStructure.Name = "tbl_FolderStructure";
		resources.ApplyResources(this.txt_Folders, "txt_Folders");
		this.txt_Folders.Name = "txt_Folders";
		resources.ApplyResources(this.lbl_Folders, "lbl_Folders");
		this.lbl_Folders.Name = "lbl_Folders";
		resources.ApplyResources(this.txt_Attachment, "txt_Attachment");
		this.txt_Attachment.Name = "txt_Attachment";
		resources.ApplyResources(this.lbl_Attachment, "lbl_Attachment");
		this.lbl_Attachment.Name = "lbl_Attachment";
		resources.ApplyResources(this.txt_Message, "txt_Message");
		this.txt_Message.Name = "txt_Message";
		resources.ApplyResources(this.lbl_Message, "lbl_Message");
		this.lbl_Message.Name = "lbl_Message";
		resources.ApplyResources(this.txt_Subject, "txt_Subject");
		this.txt_Subject.Name = "txt_Subject";
		resources.ApplyResources(this.lbl_Subject, "lbl_Subject");
		this.lbl_Subject.Name = "lbl_Subject";
		resources.ApplyResources(this.txt_RecipientAddress, "txt_RecipientAddress");
		this.txt_RecipientAddress.Name = "txt_RecipientAddress";
		resources.ApplyResources(this.lbl_RecipientAddress, "lbl_RecipientAddress");
		this.lbl_RecipientAddress.Name = "lbl_RecipientAddress";
		resources.ApplyResources(this.txt_RecipientName, "txt_RecipientName");
		this.txt_RecipientName.Name = "txt_RecipientName";
		resources.ApplyResources(this.lbl_RecipientName, "lbl_RecipientName");
		this.lbl_RecipientName.Name = "lbl_RecipientName";
		resources.ApplyResources(this.txt_SenderAddress, "txt_SenderAddress");
		this.txt_SenderAddress.Name = "txt_SenderAddress";
		resources.ApplyResources(this.lbl_SenderAddress, "lbl_SenderAddress");
		this.lbl_SenderAddress.Name = "lbl_SenderAddress";
		resources.ApplyResources(this.lbl_SenderName, "lbl_SenderName");
		this.lbl_SenderName.Name = "lbl_SenderName";
		resources.ApplyResources(this.txt_SenderName, "txt_SenderName");
		this.txt_SenderName.Name = "txt_SenderName";
		resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(this.tbl_Control);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "FolderAssignmentPreview";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		this.tbl_Control.ResumeLayout(false);
		this.tbl_Control.PerformLayout();
		this.flp_ButtonSection.ResumeLayout(false);
		this.grb_Content.ResumeLayout(false);
		this.grb_Content.PerformLayout();
		this.tbl_FolderStructure.ResumeLayout(false);
		this.tbl_FolderStructure.PerformLayout();
		base.ResumeLayout(false);
	}
}
