/*
 * Edits the output format of the save-messages task. A combo of allowed file types decides which
 * panel shows: PDF options for PDF, or a retain-encryption checkbox for MSG, MSG_Unicode and MIME.
 * The profile stores the encrypted variants as their own file types, so SetControlValues splits
 * such a type into its plain type plus a checked box, and GetControlValues joins them back. The
 * paper size, orientation and encryption combos are bound to lists of anonymous Id/Label items in
 * SetControlValues, which therefore has to run before GetControlValues reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using CysaVik;
using AEPShared.Interfaces;

namespace AutomaticEmailProcessor.UserControls.Profile
{
	public partial class ucProfileMessageFileType : UserControl, IProfileSettingsView
	{
		//══════════════════════════════════════╗ 
		////   Konstruktoren und Destruktor   ////		
		//══════════════════════════════════════╝
		#region Ctor

		public ucProfileMessageFileType()
		{
			InitializeComponent();

			// Each encryption combo is enabled only while its embed checkbox is checked;
			// CheckedChanged fires only when Checked actually changes, so a value set to what it
			// already was leaves the combo as it is.
			chkEmbedEmail.CheckedChanged += delegate (object s, EventArgs e) { cbEmailEncryption.Enabled = chkEmbedEmail.Checked; };
			chkEmbedEmbeddedEmails.CheckedChanged += delegate (object s, EventArgs e) { cbEmbeddedEmailEncryption.Enabled = chkEmbedEmbeddedEmails.Checked; };

			// UpdateCtrlVisibility unboxes cbFileFormat.SelectedValue, so the combo has to be
			// bound first; binding a non-empty list selects its first entry.
			FillCbFileTypes();
			UpdateCtrlVisibility();
		}

		#endregion Ctor


		//══════════════════════════════════════╗ 
		////   Methoden                       ////		
		//══════════════════════════════════════╝

		#region Profile Settings View methods

		public void GetControlValues(CysaVik.Profile profile)
		{
			TaskSaveEmails.FileTypes selectedFileType = (TaskSaveEmails.FileTypes)cbFileFormat.SelectedValue;

			// Wenn die verschlüsselten Formate ausgewählt werden, und die Option für Verschlüsselungs-Erhalt aktiv ist, dann Dateityp entsprechend setzen
			if (selectedFileType == TaskSaveEmails.FileTypes.MSG && chkRetainEncryption.Checked) selectedFileType = TaskSaveEmails.FileTypes.EncryptedMSGRSA;
			else if (selectedFileType == TaskSaveEmails.FileTypes.MSG_Unicode && chkRetainEncryption.Checked) selectedFileType = TaskSaveEmails.FileTypes.EncryptedMSGRSA_Unicode;
			else if (selectedFileType == TaskSaveEmails.FileTypes.MIME && chkRetainEncryption.Checked) selectedFileType = TaskSaveEmails.FileTypes.MIMER;

			// The retain-encryption box counts only for MSG, MSG_Unicode and MIME; with any other
			// type, such as PDF, it is ignored even if it was left checked.
			profile.TaskSaveEmails.FileType = selectedFileType;

			// The PDF options are written whatever file type is chosen, so values on a hidden PDF
			// panel are still saved.
			PDFOptions pdfOptions = profile.TaskSaveEmails.PDFOptions;

			// The unboxing needs the combos bound by SetControlValues; an unbound combo with no
			// selection returns null, and the cast throws.
			pdfOptions.PaperSize = (int)cbPaperSizes.SelectedValue;
			pdfOptions.Orientation = (int)cbOrientations.SelectedValue;

			pdfOptions.EmbedEmail = chkEmbedEmail.Checked;
			pdfOptions.EmailEncryption = (PDFOptions.Encryptions)cbEmailEncryption.SelectedValue;

			pdfOptions.EmbedEmbeddedEmails = chkEmbedEmbeddedEmails.Checked;
			pdfOptions.EmbeddedEmailEncryption = (PDFOptions.Encryptions)cbEmbeddedEmailEncryption.SelectedValue;

			pdfOptions.EmbedAttachments = chkEmbedAttachments.Checked;
		}

		public void SetControlValues(CysaVik.Profile profile)
		{
			lblTaskType.Text = Task.GetTaskTypeAsString(Task.Types.SaveMessages);

			TaskSaveEmails.FileTypes selectedFileType = profile.TaskSaveEmails.FileType;
			// Wenn die verschlüsselten Formate ausgewählt sind, dann das entsprechende normale Format auswählen und das Verschlüsselungserhalt CheckBox anhaken
			if (selectedFileType == TaskSaveEmails.FileTypes.EncryptedMSGRSA)
			{ selectedFileType = TaskSaveEmails.FileTypes.MSG; chkRetainEncryption.Checked = true; }
			else if (selectedFileType == TaskSaveEmails.FileTypes.EncryptedMSGRSA_Unicode)
			{ selectedFileType = TaskSaveEmails.FileTypes.MSG_Unicode; chkRetainEncryption.Checked = true; }
			else if (selectedFileType == TaskSaveEmails.FileTypes.MIMER)
			{ selectedFileType = TaskSaveEmails.FileTypes.MIME; chkRetainEncryption.Checked = true; }
			else chkRetainEncryption.Checked = false;

			// A changed selection raises SelectedIndexChanged, which runs UpdateCtrlVisibility and
			// shows the panel for the restored type.
			cbFileFormat.SelectedValue = selectedFileType;

			PDFOptions pdfOptions = profile.TaskSaveEmails.PDFOptions;

			// These name the Id and Label properties of the anonymous items bound below, so the
			// combos show Label and return Id as SelectedValue.
			cbPaperSizes.DisplayMember =
				cbOrientations.DisplayMember =
				cbEmailEncryption.DisplayMember =
				cbEmbeddedEmailEncryption.DisplayMember =
				"Label";
			cbPaperSizes.ValueMember =
				cbOrientations.ValueMember =
				cbEmailEncryption.ValueMember =
				cbEmbeddedEmailEncryption.ValueMember =
				"Id";

			cbPaperSizes.DataSource = (from p in PDFOptions.GetAvailablePaperSizes() select new { Id = p, Label = PDFOptions.GetPaperSizeName(p) }).ToList();
			// Set after DataSource, because the selection is found by matching Id in the bound
			// list.
			cbPaperSizes.SelectedValue = pdfOptions.PaperSize;

			cbOrientations.DataSource = (from p in PDFOptions.GetAvailableOrientations() select new { Id = p, Label = PDFOptions.GetOrientationName(p) }).ToList();
			cbOrientations.SelectedValue = pdfOptions.Orientation;


			chkEmbedEmail.Checked = pdfOptions.EmbedEmail;
			// Each encryption combo gets its own list instance; binding one shared list would give
			// both combos one currency position, so their selections would move together.
			cbEmailEncryption.DataSource = (from p in Enum.GetValues(typeof(PDFOptions.Encryptions)).Cast<PDFOptions.Encryptions>() select new { Id = p, Label = PDFOptions.GetEncryptionName(p) }).ToList();
			cbEmailEncryption.SelectedValue = pdfOptions.EmailEncryption;

			chkEmbedEmbeddedEmails.Checked = pdfOptions.EmbedEmbeddedEmails;
			cbEmbeddedEmailEncryption.DataSource = (from p in Enum.GetValues(typeof(PDFOptions.Encryptions)).Cast<PDFOptions.Encryptions>() select new { Id = p, Label = PDFOptions.GetEncryptionName(p) }).ToList();
			cbEmbeddedEmailEncryption.SelectedValue = pdfOptions.EmbeddedEmailEncryption;
			
			chkEmbedAttachments.Checked = pdfOptions.EmbedAttachments;
		}

		public bool IsValid(CysaVik.Profile profile)
		{
			// This page has no constraint to check, so it is always valid.
			return true;
		}

		public string GetFormattedCaption(string caption)
		{
			// No count or value is inserted; the caption is returned unchanged.
			return caption;
		}

		#endregion Profile Settings View methods

		private void FillCbFileTypes()
		{
			// Items serves only as a staging area: its caption/type pairs are copied into a new
			// list that becomes the DataSource, shown through Key and returned through Value.
			cbFileFormat.Items.Clear();

			foreach (TaskSaveEmails.FileTypes filetype in TaskSaveEmails.AllowedFileTypes)
			{
				cbFileFormat.Items.Add(new KeyValuePair<string, TaskSaveEmails.FileTypes>(TaskSaveEmails.GetFileTypeCaption(filetype), filetype));
			}

			cbFileFormat.DisplayMember = "Key";
			cbFileFormat.ValueMember = "Value";

			cbFileFormat.DataSource = cbFileFormat.Items.Cast<KeyValuePair<string, TaskSaveEmails.FileTypes>>().ToList();
		}

		private void cbFileFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateCtrlVisibility();
		}

		private void UpdateCtrlVisibility()
		{
			// Exactly one panel or none is visible: PDF shows the PDF options, the three types
			// that have an encrypted variant show the checkbox, and every other type hides both.
			tpnlPDF.Visible = ((TaskSaveEmails.FileTypes)cbFileFormat.SelectedValue == TaskSaveEmails.FileTypes.PDF);
			tpnlMSG.Visible = ((TaskSaveEmails.FileTypes)cbFileFormat.SelectedValue == TaskSaveEmails.FileTypes.MSG
				|| (TaskSaveEmails.FileTypes)cbFileFormat.SelectedValue == TaskSaveEmails.FileTypes.MSG_Unicode
				|| (TaskSaveEmails.FileTypes)cbFileFormat.SelectedValue == TaskSaveEmails.FileTypes.MIME);
		}
	}
}
