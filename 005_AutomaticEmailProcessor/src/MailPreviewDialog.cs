/*
 * Shows one mail preview in editable text boxes and writes the user's edits back into the same
 * object. LoadPreview copies sender, recipient, subject, message, attachment name and folder names
 * into the boxes. ApplyChanges copies the box contents back and then raises the preview's
 * OnChanged callback. ApplyChanges reads whatever the boxes hold, so it is meant to follow a
 * LoadPreview call on the same preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

public sealed partial class MailPreviewDialog : Form
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.TableLayoutPanel tbl_Control;
	private System.Windows.Forms.FlowLayoutPanel flp_ButtonSection;
	private System.Windows.Forms.Button btn_Cancel;
	private System.Windows.Forms.Button btn_Ok;
	private System.Windows.Forms.GroupBox grb_Content;
	private System.Windows.Forms.TableLayoutPanel tbl_FolderStructure;
	private System.Windows.Forms.TextBox txt_SenderAddress;
	private System.Windows.Forms.Label lbl_SenderAddress;
	private System.Windows.Forms.Label lbl_SenderName;
	private System.Windows.Forms.TextBox txt_SenderName;
	private System.Windows.Forms.TextBox txt_RecipientName;
	private System.Windows.Forms.Label lbl_RecipientName;
	private System.Windows.Forms.TextBox txt_RecipientAddress;
	private System.Windows.Forms.Label lbl_RecipientAddress;
	private System.Windows.Forms.Label lbl_Message;
	private System.Windows.Forms.TextBox txt_Subject;
	private System.Windows.Forms.Label lbl_Subject;
	private System.Windows.Forms.TextBox txt_Message;
	private System.Windows.Forms.TextBox txt_Attachment;
	private System.Windows.Forms.Label lbl_Attachment;
	private System.Windows.Forms.TextBox txt_Folders;
	private System.Windows.Forms.Label lbl_Folders;

	public MailPreviewDialog()
	{
		this.InitializeComponent();
	}

	public void LoadPreview(PreviewMailData Preview)
	{
		this.txt_SenderName.Text = Preview.Sender.Name;
		this.txt_SenderAddress.Text = Preview.Sender.Address;
		this.txt_RecipientName.Text = Preview.Recipient.Name;
		this.txt_RecipientAddress.Text = Preview.Recipient.Address;
		this.txt_Subject.Text = Preview.Subject;
		this.txt_Message.Text = Preview.MessageText;
		this.txt_Attachment.Text = Preview.AttachmentName;
		List<string> folders;
		// An empty folder list is shown as two default names from ResourceText, attachments folder
		// first and unprocessed-mail folder second. ApplyChanges later keeps these as real
		// entries.
		if (!Preview.ParentFolderNames.Any<string>())
		{
			List<string> defaultFolders = new List<string>()
			{
				ResourceText.AttachmentsFolder(),
				ResourceText.UnprocessedMailFolder()
			};
			folders = defaultFolders;
		}
		else
		{
			folders = Preview.ParentFolderNames;
		}
		List<string> folderLines = folders;
		this.txt_Folders.Lines = folderLines.ToArray();
	}

	public void ApplyChanges(PreviewMailData Preview)
	{
		Preview.Sender.Name = this.txt_SenderName.Text;
		Preview.Sender.Address = this.txt_SenderAddress.Text;
		Preview.Recipient.Name = this.txt_RecipientName.Text;
		Preview.Recipient.Address = this.txt_RecipientAddress.Text;
		Preview.Subject = this.txt_Subject.Text;
		Preview.MessageText = this.txt_Message.Text;
		Preview.AttachmentName = this.txt_Attachment.Text;
		// Blank or whitespace-only lines are dropped, so the lines "A", "", "B" become the list
		// ["A", "B"].
		Preview.ParentFolderNames = this.txt_Folders.Lines.Where<string>((string line) => !string.IsNullOrWhiteSpace(line)).ToList<string>();
		// Raised only after every field is assigned, so handlers see the complete update. It is
		// skipped when no handler is set.
		Preview.OnChanged?.Invoke(Preview, EventArgs.Empty);
	}
}
