/*
 * Edits the save-emails part of a profile: SetControlValues copies the profile's file type and PDF
 * options into the controls, and GetControlValues writes the controls back. A saved type that
 * pairs a message format with PDF (MsgAndPdf, EmlAndPdf, MhtAndPdf) is split into a base type in
 * the file-type combo plus the chkHardCodedPDF box, and GetSelectedFileType joins the two again. A
 * single stored handler is told the combined file type once at the end of loading and on each
 * later change of the file-type combo, while the isLoading flag keeps it silent during loading.
 * The PDF options panel shows only for Pdf, and the PDF checkbox panel only for Msg, Eml or Mht.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CysaVik;

namespace AutomaticEmailProcessor.ViewSettings
{
    public sealed partial class v_SaveEmails : UserControl, IProfileSettingsView
    {
        /// <summary>
        /// The one subscriber for file-type changes. Setting it replaces any earlier one, and null
        /// stops notifications because every call site uses ?.Invoke.
        /// </summary>
        private EventHandler<TaskSaveEmails.MessageFileTypeEventArgs> fileTypeChangedHandler;
        /// <summary>
        /// Starts true so that selection changes raised while the constructor binds the file-type
        /// combo do not call the handler. Only SetControlValues sets it false.
        /// </summary>
        private bool isLoading = true;

        public v_SaveEmails()
        {
            InitializeComponent();
            // Each change of these boxes sets the matching encryption combo's Enabled to the box's
            // Checked value.
            chkEmbedEmail.CheckedChanged += new EventHandler(chkEmbedEmail_CheckedChanged);
            chkEmbedEmbeddedEmails.CheckedChanged += new EventHandler(chkEmbedEmbeddedEmails_CheckedChanged);
            // The file-type list must be bound before UpdateOptionsVisibility reads its
            // SelectedValue.
            LoadFileTypes();
            UpdateOptionsVisibility();
        }

        /// <summary>
        /// The handler is read at each notification point rather than captured, so a handler set
        /// after construction is still used.
        /// </summary>
        public EventHandler<TaskSaveEmails.MessageFileTypeEventArgs> GetFileTypeChangedHandler()
        {
            return fileTypeChangedHandler;
        }

        public void SetFileTypeChangedHandler(EventHandler<TaskSaveEmails.MessageFileTypeEventArgs> handler)
        {
            fileTypeChangedHandler = handler;
        }

        /// <summary>
        /// Writes every PDF setting whatever file type is chosen, so hidden PDF options still reach
        /// the profile. The combo values are cast back to the types that SetControlValues bound.
        /// </summary>
        public void GetControlValues(Profile profile)
        {
            profile.TaskSaveEmails.FileType = GetSelectedFileType();
            CysaVik.PDFOptions pdfOptions = profile.TaskSaveEmails.PDFOptions;
            pdfOptions.PaperSize = (int)PDFPaperSize.SelectedValue;
            pdfOptions.Orientation = (int)PDFOrientation.SelectedValue;
            pdfOptions.EmbedEmail = chkEmbedEmail.Checked;
            pdfOptions.EmailEncryption = (CysaVik.PDFOptions.Encryptions)cboEmailEncryption.SelectedValue;
            pdfOptions.EmbedEmbeddedEmails = chkEmbedEmbeddedEmails.Checked;
            pdfOptions.EmbeddedEmailEncryption = (CysaVik.PDFOptions.Encryptions)cboEmbeddedEmailEncryption.SelectedValue;
            pdfOptions.EmbedAttachments = EmbedAttachments.Checked;
            pdfOptions.EmbedInlineAttachments = EmbedInlineAttachments.Checked;
            pdfOptions.AppendAttachmentsAsPages = AppendAttachments.Checked;
            pdfOptions.AppendInlineAttachmentsAsPages = AppendInlineAttachments.Checked;
        }

        /// <summary>
        /// Joins the base type with chkHardCodedPDF: Eml with a checked box gives EmlAndPdf. Pdf,
        /// or any type other than Msg, Eml or Mht, passes through unchanged even if the box is
        /// still checked from an earlier choice.
        /// </summary>
        private TaskSaveEmails.FileTypes GetSelectedFileType()
        {
            TaskSaveEmails.FileTypes fileType = (TaskSaveEmails.FileTypes)cboMessageFiletype.SelectedValue;
            if (fileType == TaskSaveEmails.FileTypes.Msg && chkHardCodedPDF.Checked)
            {
                fileType = TaskSaveEmails.FileTypes.MsgAndPdf;
            }
            else if (fileType == TaskSaveEmails.FileTypes.Eml && chkHardCodedPDF.Checked)
            {
                fileType = TaskSaveEmails.FileTypes.EmlAndPdf;
            }
            else if (fileType == TaskSaveEmails.FileTypes.Mht && chkHardCodedPDF.Checked)
            {
                fileType = TaskSaveEmails.FileTypes.MhtAndPdf;
            }
            return fileType;
        }

        /// <summary>
        /// Fills the controls from the profile, then notifies the handler once with the combined
        /// file type.
        /// </summary>
        public void SetControlValues(Profile profile)
        {
            lblTaskType.Text = Task.GetTaskTypeAsString(Task.Types.SaveEmails) ?? string.Empty;
            // Suppresses the handler call from cboMessageFiletype_SelectedIndexChanged while the
            // selection below is set.
            isLoading = true;

            // Splits a paired type: a saved MhtAndPdf selects Mht and checks the box, and an
            // unpaired type such as Pdf clears the box. GetSelectedFileType therefore rebuilds the
            // same value.
            TaskSaveEmails.FileTypes fileType = profile.TaskSaveEmails.FileType;
            if (fileType == TaskSaveEmails.FileTypes.MsgAndPdf)
            {
                fileType = TaskSaveEmails.FileTypes.Msg;
                chkHardCodedPDF.Checked = true;
            }
            else if (fileType == TaskSaveEmails.FileTypes.EmlAndPdf)
            {
                fileType = TaskSaveEmails.FileTypes.Eml;
                chkHardCodedPDF.Checked = true;
            }
            else if (fileType == TaskSaveEmails.FileTypes.MhtAndPdf)
            {
                fileType = TaskSaveEmails.FileTypes.Mht;
                chkHardCodedPDF.Checked = true;
            }
            else
            {
                chkHardCodedPDF.Checked = false;
            }
            cboMessageFiletype.SelectedValue = fileType;

            CysaVik.PDFOptions pdfOptions = profile.TaskSaveEmails.PDFOptions;

            // The property names that the bound items expose for label and value come from
            // StringResourceDecoder. They are set before DataSource so that the bound lists use
            // them.
            string displayMember = StringResourceDecoder.GetString(-1819877829);
            cboEmbeddedEmailEncryption.DisplayMember = displayMember;
            cboEmailEncryption.DisplayMember = displayMember;
            PDFOrientation.DisplayMember = displayMember;
            PDFPaperSize.DisplayMember = displayMember;

            string valueMember = StringResourceDecoder.GetString(-1819883158);
            cboEmbeddedEmailEncryption.ValueMember = valueMember;
            cboEmailEncryption.ValueMember = valueMember;
            PDFOrientation.ValueMember = valueMember;
            PDFPaperSize.ValueMember = valueMember;

            PDFPaperSize.DataSource = CysaVik.PDFOptions.GetAvailablePaperSizes()
                .Select(paperSize => new IdLabelPair<int, string>(paperSize, CysaVik.PDFOptions.GetPaperSizeName(paperSize)))
                .ToList();
            // This is set after DataSource because SelectedValue is matched against the values of
            // the bound items.
            PDFPaperSize.SelectedValue = pdfOptions.PaperSize;

            PDFOrientation.DataSource = CysaVik.PDFOptions.GetAvailableOrientations()
                .Select(orientation => new IdLabelPair<int, string>(orientation, CysaVik.PDFOptions.GetOrientationName(orientation)))
                .ToList();
            PDFOrientation.SelectedValue = pdfOptions.Orientation;

            // Setting Checked raises CheckedChanged when the value changes, which updates the
            // encryption combo's Enabled.
            chkEmbedEmail.Checked = pdfOptions.EmbedEmail;
            // Each encryption combo gets its own list. Sharing one list object would give both
            // combos the same currency manager and tie their selections together.
            cboEmailEncryption.DataSource = Enum.GetValues(typeof(CysaVik.PDFOptions.Encryptions))
                .Cast<CysaVik.PDFOptions.Encryptions>()
                .Select(encryption => new IdLabelPair<CysaVik.PDFOptions.Encryptions, string>(encryption, CysaVik.PDFOptions.GetEncryptionName(encryption)))
                .ToList();
            cboEmailEncryption.SelectedValue = pdfOptions.EmailEncryption;

            chkEmbedEmbeddedEmails.Checked = pdfOptions.EmbedEmbeddedEmails;
            cboEmbeddedEmailEncryption.DataSource = Enum.GetValues(typeof(CysaVik.PDFOptions.Encryptions))
                .Cast<CysaVik.PDFOptions.Encryptions>()
                .Select(encryption => new IdLabelPair<CysaVik.PDFOptions.Encryptions, string>(encryption, CysaVik.PDFOptions.GetEncryptionName(encryption)))
                .ToList();
            cboEmbeddedEmailEncryption.SelectedValue = pdfOptions.EmbeddedEmailEncryption;

            EmbedAttachments.Checked = pdfOptions.EmbedAttachments;
            EmbedInlineAttachments.Checked = pdfOptions.EmbedInlineAttachments;
            AppendAttachments.Checked = pdfOptions.AppendAttachmentsAsPages;
            AppendInlineAttachments.Checked = pdfOptions.AppendInlineAttachmentsAsPages;

            // Loading is done, so later selections in the file-type combo notify the handler.
            isLoading = false;
            GetFileTypeChangedHandler()?.Invoke(this, new TaskSaveEmails.MessageFileTypeEventArgs { FileType = GetSelectedFileType() });
        }

        /// <summary>
        /// Accepts every profile; nothing is checked here.
        /// </summary>
        public bool IsValid(Profile profile)
        {
            return true;
        }

        /// <summary>
        /// Returns the caption unchanged.
        /// </summary>
        public string GetFormattedCaption(string caption)
        {
            return caption;
        }

        /// <summary>
        /// DataSource must be cleared before Items is modified, because a bound combo box rejects
        /// direct changes to Items. The combo box is then bound to a separate list of the file types.
        /// </summary>
        private void LoadFileTypes()
        {
            cboMessageFiletype.DataSource = null;
            cboMessageFiletype.Items.Clear();
            // Key holds the caption shown and Value the file type, in the order of
            // AllowedFileTypes.
            List<KeyValuePair<string, TaskSaveEmails.FileTypes>> fileTypes = new List<KeyValuePair<string, TaskSaveEmails.FileTypes>>();
            foreach (TaskSaveEmails.FileTypes fileType in TaskSaveEmails.AllowedFileTypes)
            {
                fileTypes.Add(new KeyValuePair<string, TaskSaveEmails.FileTypes>(TaskSaveEmails.GetFileTypeCaption(fileType), fileType));
            }
            // The members are set before DataSource, so the binding uses them at once.
            cboMessageFiletype.DisplayMember = StringResourceDecoder.GetString(-1819884506);
            cboMessageFiletype.ValueMember = StringResourceDecoder.GetString(-1819884500);
            cboMessageFiletype.DataSource = fileTypes;
        }

        /// <summary>
        /// Visibility is updated on every selection change, during loading or not. The handler only
        /// hears of changes made after loading.
        /// </summary>
        private void cboMessageFiletype_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateOptionsVisibility();
            if (!isLoading)
            {
                GetFileTypeChangedHandler()?.Invoke(this, new TaskSaveEmails.MessageFileTypeEventArgs { FileType = GetSelectedFileType() });
            }
        }

        /// <summary>
        /// Pdf shows the PDF options and hides the checkbox panel, and Msg, Eml and Mht do the
        /// reverse. Any other type hides both.
        /// </summary>
        private void UpdateOptionsVisibility()
        {
            TaskSaveEmails.FileTypes selectedFileType = (TaskSaveEmails.FileTypes)cboMessageFiletype.SelectedValue;
            PDFOptions.Visible = selectedFileType == TaskSaveEmails.FileTypes.Pdf;
            pnlHardCoded.Visible = selectedFileType == TaskSaveEmails.FileTypes.Msg
                || selectedFileType == TaskSaveEmails.FileTypes.Eml
                || selectedFileType == TaskSaveEmails.FileTypes.Mht;
        }

        /// <summary>
        /// Enables the email encryption combo when the box becomes checked and disables it when the
        /// box is cleared.
        /// </summary>
        private void chkEmbedEmail_CheckedChanged(object sender, EventArgs e)
        {
            cboEmailEncryption.Enabled = chkEmbedEmail.Checked;
        }

        /// <summary>
        /// Does the same for the embedded-email encryption combo and its box.
        /// </summary>
        private void chkEmbedEmbeddedEmails_CheckedChanged(object sender, EventArgs e)
        {
            cboEmbeddedEmailEncryption.Enabled = chkEmbedEmbeddedEmails.Checked;
        }
    }
}
