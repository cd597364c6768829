/*
 * Edits one task's storage settings inside a profile: the destination folder path, the filename,
 * what to do when a file already exists or the folder is missing, the parent folder cutoff, the
 * text extraction rules and the PDF conversion. It handles one of three task types, which
 * SetTaskType selects. The host sets the type first, then calls SetControlValues, which keeps the
 * profile and fills the controls; later, IsValid checks the entries and GetControlValues writes
 * them back. The text boxes show mapping names while the profile stores mapping ids, so
 * PlaceholderReplacer converts in each direction. Most edits rebuild a preview path from the
 * current, unsaved control values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed class ProfileSettingsControl2 : UserControl, CysaVik.IProfileSettingsView
{
	/// <summary>
	/// Chooses which of the profile's task sections every read, write and visibility rule uses, so
	/// it must be set before SetControlValues runs.
	/// </summary>
	private CysaVik.Task.Types m_Type;
	/// <summary>
	/// Profile last passed to SetControlValues; the extraction-rules editor, the preview and the
	/// placeholder menus read and change it directly, so it must be set before any of them is used.
	/// </summary>
	private CysaVik.Profile m_Profile;
	/// <summary>
	/// Wraps the folder path menu and text box so that picking a mapping from the menu edits that
	/// box.
	/// </summary>
	private MappingMenuButton m_CtxMboxWetransferFolderPath;
	private MappingMenuButton m_CtxMboxWetransferFilename;

	/// <summary>
	/// Container that owns the context menus created in InitializeComponent, so Dispose releases
	/// them with the control.
	/// </summary>
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.TableLayoutPanel m_TablePnl;
	private System.Windows.Forms.Label m_ExistsOptionLbl;
	private System.Windows.Forms.ComboBox m_ExistsOptionCbx;
	private System.Windows.Forms.TextBox m_FolderPathTxt;
	private System.Windows.Forms.Button m_FolderPathBrowseBtn;
	private System.Windows.Forms.LinkLabel m_PreviewDataLnk;
	private System.Windows.Forms.Label m_HintLbl;
	private System.Windows.Forms.ContextMenuStrip m_FolderPathCtx;
	private System.Windows.Forms.Label m_TaskTypeLbl;
	private System.Windows.Forms.Label m_ParentFolderNameLbl;
	private System.Windows.Forms.TextBox m_ParentFolderNameTxt;
	private System.Windows.Forms.Button m_ParentFolderBrowseBtn;
	private System.Windows.Forms.CheckBox m_ExtractionRulesChk;
	private System.Windows.Forms.Button m_ExtractionRulesBtn;
	private System.Windows.Forms.TextBox m_FilenameTxt;
	private System.Windows.Forms.LinkLabel m_FilenamePlaceholdersLnk;
	private System.Windows.Forms.Label m_FilenameLbl;
	private System.Windows.Forms.LinkLabel m_FolderPathPlaceholdersLnk;
	private System.Windows.Forms.Label m_FolderPathLbl;
	private System.Windows.Forms.FlowLayoutPanel m_DestinationFolderPnl;
	private System.Windows.Forms.CheckBox m_DestinationFolderMustExistChk;
	private System.Windows.Forms.LinkLabel m_ProcessStatusLnk;
	private System.Windows.Forms.ContextMenuStrip m_ProcessStatusCtx;
	private System.Windows.Forms.ToolStripMenuItem m_StatusSuccessItem;
	private System.Windows.Forms.ToolStripMenuItem m_StatusFailedItem;
	private System.Windows.Forms.ContextMenuStrip m_FilenameCtx;
	private System.Windows.Forms.CheckBox m_InlineAttachmentsChk;
	private System.Windows.Forms.RichTextBox m_PreviewPathRtb;
	private System.Windows.Forms.Label m_PdfConversionLbl;
	private System.Windows.Forms.FlowLayoutPanel m_OtherTypesPnl;
	private System.Windows.Forms.CheckBox m_AcChk;
	private System.Windows.Forms.CheckBox m_CsnChk;
	private System.Windows.Forms.FlowLayoutPanel m_ImageTypesPnl1;
	private System.Windows.Forms.CheckBox m_GifChk;
	private System.Windows.Forms.CheckBox m_JpgChk;
	private System.Windows.Forms.FlowLayoutPanel m_ImageTypesPnl2;
	private System.Windows.Forms.CheckBox m_PngChk;
	private System.Windows.Forms.CheckBox m_TifChk;
	private System.Windows.Forms.FlowLayoutPanel m_DocumentTypesPnl;
	private System.Windows.Forms.CheckBox m_TxtChk;
	private System.Windows.Forms.CheckBox m_DocChk;
	private System.Windows.Forms.CheckBox m_DocxChk;
	private System.Windows.Forms.CheckBox m_RtfChk;
	private System.Windows.Forms.CheckBox m_PptChk;
	private System.Windows.Forms.ComboBox m_ErrorHandlingCbx;
	private System.Windows.Forms.Label m_ErrorHandlingLbl;
	private System.Windows.Forms.Label m_ConverterLbl;
	private System.Windows.Forms.ComboBox m_ConverterCbx;

	public ProfileSettingsControl2()
	{
		// Controls must exist before the combo boxes are filled and the menus are wrapped, so this
		// call comes first.
		InitializeComponent();
		InitializeLists();

		// Builds the placeholder menu once here; the link handlers only refresh it and add or hide
		// single items on each click.
		m_CtxMboxWetransferFolderPath = new MappingMenuButton(m_FolderPathCtx, m_FolderPathTxt);
		m_CtxMboxWetransferFolderPath.BuildMenu(false);
		m_CtxMboxWetransferFolderPath.HideItems(new[] {
			StringResourceDecoder.GetString(-1819882935)
		});

		m_CtxMboxWetransferFilename = new MappingMenuButton(m_FilenameCtx, m_FilenameTxt);
		m_CtxMboxWetransferFilename.BuildMenu(false);
		m_CtxMboxWetransferFilename.HideItems(new[] {
			StringResourceDecoder.GetString(-1819883063)
		});

		// Tags each file type checkbox with its enum value; the Get and Set methods cast Tag back,
		// so this must run before either is called.
		InitializeFileTypeTags();
	}

	public CysaVik.Task.Types GetTaskType() {
		return this.m_Type;
	}

	public void SetTaskType(CysaVik.Task.Types value) {
		this.m_Type = value;
	}

	public void GetControlValues(CysaVik.Profile dest) {
		// Picks the storage options of the section that matches the task type; dest may be a
		// different object than m_Profile.
		var storageOptions = this.GetTaskType() == CysaVik.Task.Types.SaveAttachments ? dest.TaskSaveAttachments.StorageOptions : this.GetTaskType() == CysaVik.Task.Types.SaveEmails ? dest.TaskSaveEmails.StorageOptions : this.GetTaskType() == CysaVik.Task.Types.DownloadWebsite ? dest.TaskDownload.StorageOptions : null;

		// Trims the text and turns mapping names back into ids, reversing what SetControlValues
		// did when filling the box.
		storageOptions.FolderPath = CysaVik.PlaceholderReplacer.GetMappingNamesReplacedWithId(m_FolderPathTxt.Text.Trim());
		storageOptions.Filename = CysaVik.PlaceholderReplacer.GetMappingNamesReplacedWithId(m_FilenameTxt.Text.Trim());
		storageOptions.DestinationFolderMustExist = m_DestinationFolderMustExistChk.Checked;
		// Tag holds the status chosen in the process status menu or loaded by SetControlValues, so
		// the cast assumes one of those ran first.
		storageOptions.ProcessStatusIfDestinationFolderNotExists = (CysaVik.TaskData.TaskProcessStatus)m_ProcessStatusLnk.Tag;
		storageOptions.ExistsOption = (CysaVik.StorageOptions.FileExistsOption)m_ExistsOptionCbx.SelectedValue;
		// Trims whitespace first, then backslashes, so " \Inbox\ " is stored as "Inbox".
		storageOptions.ParentFolderNameToStopAt = m_ParentFolderNameTxt.Text.Trim().Trim('\\');
		// This is only true for SaveAttachments, the only task type for which UpdateVisibility
		// shows the checkbox. For the other task types, a checked box that stays hidden still stores
		// false.
		storageOptions.FileContentExtractionRules.Active = this.GetTaskType() == CysaVik.Task.Types.SaveAttachments && m_ExtractionRulesChk.Checked;

		if (this.GetTaskType() == CysaVik.Task.Types.SaveAttachments) {
			// Rules edited through ExtractionRulesBtn_Click live on m_Profile, so they are copied
			// from there into dest.
			storageOptions.FileContentExtractionRules.Items = this.m_Profile.TaskSaveAttachments.StorageOptions.FileContentExtractionRules.Items;
			dest.TaskSaveAttachments.ProcessInlineAttachments = m_InlineAttachmentsChk.Checked;

			var pdfOptions = storageOptions.PDFConversionOptions;

			// Keeps the Tag of each checked box in GetFileTypeCheckBoxes order; with JPG and DOCX
			// checked the list is [JPG, DOCX].
			pdfOptions.CheckedFileTypes = GetFileTypeCheckBoxes()
					.Where(checkbox => checkbox.Checked)
					.Select(checkbox => (CysaVik.PDFConversionOptions.FileTypes)checkbox.Tag)
					.ToList();

			pdfOptions.Converter = (CysaVik.PDFConversionOptions.Converters)m_ConverterCbx.SelectedValue;
			pdfOptions.ErrorHandling = (CysaVik.PDFConversionOptions.ErrorHandlings)m_ErrorHandlingCbx.SelectedValue;
		}

		// DownloadWebsite stores the same PDF options as SaveAttachments but has no inline
		// attachments or extraction rule items; SaveEmails writes no PDF options at all.
		if (this.GetTaskType() == CysaVik.Task.Types.DownloadWebsite) {
			var pdfOptions = storageOptions.PDFConversionOptions;

			pdfOptions.CheckedFileTypes = GetFileTypeCheckBoxes()
					.Where(checkbox => checkbox.Checked)
					.Select(checkbox => (CysaVik.PDFConversionOptions.FileTypes)checkbox.Tag)
					.ToList();

			pdfOptions.Converter = (CysaVik.PDFConversionOptions.Converters)m_ConverterCbx.SelectedValue;
			pdfOptions.ErrorHandling = (CysaVik.PDFConversionOptions.ErrorHandlings)m_ErrorHandlingCbx.SelectedValue;
		}
	}

	public void SetControlValues(CysaVik.Profile source) {
		// Stored before any control is set, because setting the text boxes below fires
		// TextChanged, and the preview it rebuilds reads m_Profile.
		this.m_Profile = source;

		CysaVik.StorageOptions so = null;

		if (this.GetTaskType() == CysaVik.Task.Types.SaveAttachments) {
			m_TaskTypeLbl.Text = CysaVik.Task.GetTaskTypeAsString(CysaVik.Task.Types.SaveAttachments) ?? string.Empty;
			m_InlineAttachmentsChk.Checked = source.TaskSaveAttachments.ProcessInlineAttachments;
			so = source.TaskSaveAttachments.StorageOptions;

			var pdfOptions = so.PDFConversionOptions;

			// A box is checked only when its tagged type is in the stored list, so types missing
			// from the list leave their box cleared.
			foreach (CheckBox checkBox in GetFileTypeCheckBoxes()) {
				checkBox.Checked = pdfOptions.CheckedFileTypes.Contains((CysaVik.PDFConversionOptions.FileTypes)checkBox.Tag);
			}

			// The combo boxes are data bound, so setting SelectedValue selects the entry whose
			// enum value matches.
			m_ConverterCbx.SelectedValue = pdfOptions.Converter;
			m_ErrorHandlingCbx.SelectedValue = pdfOptions.ErrorHandling;
		} else if (this.GetTaskType() == CysaVik.Task.Types.SaveEmails) {
			// For SaveEmails and DownloadWebsite the filename caption gets extra text appended;
			// SaveAttachments keeps the caption from the resources.
			m_FilenameLbl.Text = ResourceText.FilenameCaption() + StringResourceDecoder.GetString(-1819908494);
			m_TaskTypeLbl.Text = CysaVik.Task.GetTaskTypeAsString(CysaVik.Task.Types.SaveEmails) ?? string.Empty;
			so = source.TaskSaveEmails.StorageOptions;
		}
		else if (this.GetTaskType() == CysaVik.Task.Types.DownloadWebsite) {
            m_FilenameLbl.Text = ResourceText.FilenameCaption() + StringResourceDecoder.GetString(-1819908494);
            m_TaskTypeLbl.Text = CysaVik.Task.GetTaskTypeAsString(CysaVik.Task.Types.DownloadWebsite) ?? string.Empty;
			so = source.TaskDownload.StorageOptions;

			var pdfOptions = so.PDFConversionOptions;

			foreach (CheckBox checkBox in GetFileTypeCheckBoxes()) {
				checkBox.Checked = pdfOptions.CheckedFileTypes.Contains((CysaVik.PDFConversionOptions.FileTypes)checkBox.Tag);
			}

			m_ConverterCbx.SelectedValue = pdfOptions.Converter;
			m_ErrorHandlingCbx.SelectedValue = pdfOptions.ErrorHandling;
		}

		// Ids in the stored path are shown as readable mapping names; GetControlValues converts
		// them back.
		m_FolderPathTxt.Text = CysaVik.PlaceholderReplacer.GetMappingIdsReplacedWithName(so.FolderPath);
		m_FilenameTxt.Text = CysaVik.PlaceholderReplacer.GetMappingIdsReplacedWithName(so.Filename);
		m_DestinationFolderMustExistChk.Checked = so.DestinationFolderMustExist;
		m_ProcessStatusLnk.Tag = so.ProcessStatusIfDestinationFolderNotExists;
		m_ExistsOptionCbx.SelectedValue = so.ExistsOption;
		m_ParentFolderNameTxt.Text = so.ParentFolderNameToStopAt;
		m_ExtractionRulesChk.Checked = so.FileContentExtractionRules.Active;

		// These run after every field is set, since they read the converter selection, the
		// checkbox state, the text boxes and the status Tag.
		UpdateVisibility();
		UpdateExtractionRulesEnabled();
		UpdatePreviewPath();
		UpdateProcessStatusText();
	}

	/// <summary>
	/// Returns true without any check when the task of this control's type is not active in dest.
	/// </summary>
	public bool IsValid(CysaVik.Profile dest) {
		var valid = true;

		if (
			(this.GetTaskType() == CysaVik.Task.Types.SaveAttachments && dest.TaskSaveAttachments.Active) ||
			(this.GetTaskType() == CysaVik.Task.Types.SaveEmails && dest.TaskSaveEmails.Active) ||
			(this.GetTaskType() == CysaVik.Task.Types.DownloadWebsite && dest.TaskDownload.Active)
		) {
			// Each of the first three checks runs only while valid is still true, so at most one
			// of them shows a message.
			if (valid && string.IsNullOrWhiteSpace(m_FolderPathTxt.Text))
			{
				valid = false;
				MessageBox.Show(ResourceText.FolderPathRequiredMessage(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}

			// Splits on a separator string; more than two parts means the separator occurs more
			// than once, e.g. "a", separator, "b", separator, "c" gives three parts and fails.
			if (valid && !string.IsNullOrWhiteSpace(m_FolderPathTxt.Text) && m_FolderPathTxt.Text.Split(new[] { StringResourceDecoder.GetString(-1819908486) }, StringSplitOptions.None).Count() > 2)
            {
				valid = false;
                MessageBox.Show(ResourceText.FolderPathSeparatorMessage(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

			if (valid && this.GetTaskType() == CysaVik.Task.Types.SaveEmails && string.IsNullOrWhiteSpace(m_FilenameTxt.Text))
			{
				valid = false;
				MessageBox.Show(ResourceText.FilenameRequiredMessage(), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}

			// The placeholder checks do not look at valid, so they can show further messages after
			// an earlier failure. Both compare against the extraction rules in dest's
			// SaveAttachments section, whatever the task type.
			if (!string.IsNullOrWhiteSpace(m_FolderPathTxt.Text))
			{
				var orphanedPlaceHolders = CysaVik.TextExtractionRules.GetOrphanedPlaceHolders(m_FolderPathTxt.Text, dest.TaskSaveAttachments.StorageOptions.FileContentExtractionRules.Items, CysaVik.TextExtractionRule.ContentTypes.None);

                if (orphanedPlaceHolders != null && orphanedPlaceHolders.Any()) { 
					valid = false;
		            MessageBox.Show(ResourceText.OrphanedPlaceholdersMessage() + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, orphanedPlaceHolders), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}

			// Runs even when the filename is empty; only a non-empty result of orphaned
			// placeholders fails validation.
			var orphanedFilenamePlaceHolders = CysaVik.TextExtractionRules.GetOrphanedPlaceHolders(m_FilenameTxt.Text, dest.TaskSaveAttachments.StorageOptions.FileContentExtractionRules.Items, CysaVik.TextExtractionRule.ContentTypes.None);
		
			if (orphanedFilenamePlaceHolders != null && orphanedFilenamePlaceHolders.Any())
            {
                valid = false;
                MessageBox.Show(ResourceText.OrphanedPlaceholdersMessage() + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, orphanedFilenamePlaceHolders), ResourceText.NotConfiguredCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

		return valid;
	}

	/// <summary>
	/// Returns the caption unchanged.
	/// </summary>
	public string GetFormattedCaption(string s) {
		return s;
	}

	private void InitializeFileTypeTags() {
		m_AcChk.Tag = CysaVik.PDFConversionOptions.FileTypes.AC;
		m_CsnChk.Tag = CysaVik.PDFConversionOptions.FileTypes.CSN;
		m_GifChk.Tag = CysaVik.PDFConversionOptions.FileTypes.GIF;
		m_JpgChk.Tag = CysaVik.PDFConversionOptions.FileTypes.JPG;
		m_PngChk.Tag = CysaVik.PDFConversionOptions.FileTypes.PNG;
		m_TifChk.Tag = CysaVik.PDFConversionOptions.FileTypes.TIF;
		m_TxtChk.Tag = CysaVik.PDFConversionOptions.FileTypes.TXT;
		m_DocChk.Tag = CysaVik.PDFConversionOptions.FileTypes.DOC;
		m_DocxChk.Tag = CysaVik.PDFConversionOptions.FileTypes.DOCX;
		m_RtfChk.Tag = CysaVik.PDFConversionOptions.FileTypes.RTF;
		m_PptChk.Tag = CysaVik.PDFConversionOptions.FileTypes.PPT;
	}

	/// <summary>
	/// Builds a new list of the eleven file type checkboxes on each call; its order sets the order
	/// of the stored CheckedFileTypes.
	/// </summary>
	private System.Collections.Generic.List<CheckBox> GetFileTypeCheckBoxes() {
		return new System.Collections.Generic.List<CheckBox> 
		{
			m_AcChk,
			m_CsnChk,
			m_GifChk,
			m_JpgChk,
			m_PngChk,
			m_TifChk,
			m_TxtChk,
			m_DocChk,
			m_DocxChk,
			m_RtfChk,
			m_PptChk		
		};
	}

	private void InitializeLists() {
		// Five choices, each pairing display text with a FileExistsOption.
		m_ExistsOptionCbx.Items.Add(new System.Collections.Generic.KeyValuePair<string, CysaVik.StorageOptions.FileExistsOption>(ResourceText.OverwriteOptionText(), CysaVik.StorageOptions.FileExistsOption.Overwrite));
		m_ExistsOptionCbx.Items.Add(new System.Collections.Generic.KeyValuePair<string, CysaVik.StorageOptions.FileExistsOption>(ResourceText.AddNumberSuffixOptionText(), CysaVik.StorageOptions.FileExistsOption.AddNumberSuffix));
		m_ExistsOptionCbx.Items.Add(new System.Collections.Generic.KeyValuePair<string, CysaVik.StorageOptions.FileExistsOption>(ResourceText.SkipFileOptionText(), CysaVik.StorageOptions.FileExistsOption.SkipeFileSilently));
		m_ExistsOptionCbx.Items.Add(new System.Collections.Generic.KeyValuePair<string, CysaVik.StorageOptions.FileExistsOption>(ResourceText.ContinueToNextRuleOptionText(), CysaVik.StorageOptions.FileExistsOption.ContinueToNextRule));
		m_ExistsOptionCbx.Items.Add(new System.Collections.Generic.KeyValuePair<string, CysaVik.StorageOptions.FileExistsOption>(ResourceText.AddTimestampSuffixOptionText(), CysaVik.StorageOptions.FileExistsOption.AddTimestampSuffix));
		m_ExistsOptionCbx.DisplayMember = StringResourceDecoder.GetString(-1819884506);
		// DisplayMember and ValueMember are set before DataSource, so binding picks them up.
		m_ExistsOptionCbx.ValueMember = StringResourceDecoder.GetString(-1819884500);
		// The combo box binds to a copy of its Items. ValueMember picks the enum part of each
		// KeyValuePair, so SelectedValue yields a FileExistsOption.
		m_ExistsOptionCbx.DataSource = m_ExistsOptionCbx.Items.Cast<object>().ToList();

        m_ConverterCbx.DisplayMember = StringResourceDecoder.GetString(-1819877829);
        m_ConverterCbx.ValueMember = StringResourceDecoder.GetString(-1819883158);
        // Lists every Converters value with its description, so SelectedValue yields a Converters
        // value that GetControlValues casts directly.
        m_ConverterCbx.DataSource = Enum.GetValues(typeof(CysaVik.PDFConversionOptions.Converters)).Cast<CysaVik.PDFConversionOptions.Converters>().Select(x => new IdLabelPair<CysaVik.PDFConversionOptions.Converters, string>(x, CysaVik.PDFConversionOptions.GetConverterDescription(x))).ToList();

        m_ErrorHandlingCbx.DisplayMember = StringResourceDecoder.GetString(-1819877829);
        m_ErrorHandlingCbx.ValueMember = StringResourceDecoder.GetString(-1819883158);
        m_ErrorHandlingCbx.DataSource = Enum.GetValues(typeof(CysaVik.PDFConversionOptions.ErrorHandlings)).Cast<CysaVik.PDFConversionOptions.ErrorHandlings>().Select(x => new IdLabelPair<CysaVik.PDFConversionOptions.ErrorHandlings, string>(x, CysaVik.PDFConversionOptions.GetErrorHandlingDescription(x))).ToList();
    }

    /// <summary>
    /// Adds the extraction rule placeholders only when rules are in use for SaveAttachments, and
    /// hides them otherwise, so the menu follows the checkbox each time it opens.
    /// </summary>
    private void FolderPathPlaceholdersLnk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		m_CtxMboxWetransferFolderPath.RefreshMappingMenus();

		if (this.GetTaskType() == CysaVik.Task.Types.SaveAttachments && m_ExtractionRulesChk.Checked)
		{
			m_CtxMboxWetransferFolderPath.SetTextRules(this.m_Profile.TaskSaveAttachments.StorageOptions.FileContentExtractionRules.Items);
			m_CtxMboxWetransferFolderPath.AddItems(new[] { StringResourceDecoder.GetString(-1819883044) });
		}
		else
		{
			m_CtxMboxWetransferFolderPath.HideItems(new[] { StringResourceDecoder.GetString(-1819883044) });
		}

		// Opens the menu just below the link label, one pixel under its bottom edge.
		m_FolderPathCtx.Show(m_FolderPathPlaceholdersLnk, 0, m_FolderPathPlaceholdersLnk.Height + 1);
	}

	/// <summary>
	/// Same steps as the folder path link, applied to the filename menu and text box.
	/// </summary>
	private void FilenamePlaceholdersLnk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		m_CtxMboxWetransferFilename.RefreshMappingMenus();
		
		if (this.GetTaskType() == CysaVik.Task.Types.SaveAttachments && m_ExtractionRulesChk.Checked)
		{
			m_CtxMboxWetransferFilename.SetTextRules(this.m_Profile.TaskSaveAttachments.StorageOptions.FileContentExtractionRules.Items);
			m_CtxMboxWetransferFilename.AddItems(new[] { StringResourceDecoder.GetString(-1819883044) });
		}
		else
		{
			m_CtxMboxWetransferFilename.HideItems(new[] { StringResourceDecoder.GetString(-1819883044) });
		}

		m_FilenameCtx.Show(m_FilenamePlaceholdersLnk, 0, m_FilenamePlaceholdersLnk.Height + 1);
	}

	/// <summary>
	/// Clicking a caption label moves focus into the text box it labels.
	/// </summary>
	private void FolderPathLbl_MouseClick(object sender, MouseEventArgs e)
	{
		m_FolderPathTxt.Focus();
	}

	private void FilenameLbl_MouseClick(object sender, MouseEventArgs e)
	{
		m_FilenameTxt.Focus();
	}

    private void PreviewDataLnk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Preview mail data changes only when the dialog closes with OK; the preview path is
		// refreshed in either case.
		using (var f = new MailPreviewDialog()) {
			f.LoadPreview(m_Profile.PreviewMailData);
            if (f.ShowDialog() == DialogResult.OK)
                f.ApplyChanges(m_Profile.PreviewMailData);
        }

		UpdatePreviewPath();
	}

	/// <summary>
	/// Builds a temporary StorageOptions from the current control values rather than the stored
	/// profile, so the preview shows unsaved edits. Any failure, including a path that is too long,
	/// is shown as message text in the preview box instead of being thrown on.
	/// </summary>
	private void UpdatePreviewPath()
	{
		try
		{
			// Only SaveEmails supplies a file extension; the other types pass an empty string.
			var fileType = this.GetTaskType() == CysaVik.Task.Types.SaveEmails ? CysaVik.TaskSaveEmails.GetFileTypeAsFileExtension(this.m_Profile.TaskSaveEmails.FileType) : string.Empty;
			// SaveAttachments maps to Folder, SaveEmails to File, DownloadWebsite to Download, and
			// any other type falls back to Folder.
			var objectType = this.GetTaskType() == CysaVik.Task.Types.SaveAttachments ? CysaVik.StorageOptions.StorageObjectType.Folder :
                             this.GetTaskType() == CysaVik.Task.Types.SaveEmails ?  CysaVik.StorageOptions.StorageObjectType.File :
                             this.GetTaskType() == CysaVik.Task.Types.DownloadWebsite ?  CysaVik.StorageOptions.StorageObjectType.Download : CysaVik.StorageOptions.StorageObjectType.Folder;

			var storageOptions = new CysaVik.StorageOptions {
				ObjectType = objectType,
				FolderPath = CysaVik.PlaceholderReplacer.GetMappingNamesReplacedWithId(m_FolderPathTxt.Text.Trim()),
				Filename = CysaVik.PlaceholderReplacer.GetMappingNamesReplacedWithId(m_FilenameTxt.Text.Trim()),
				DestinationFolderMustExist = m_DestinationFolderMustExistChk.Checked,
				ExistsOption = (CysaVik.StorageOptions.FileExistsOption)m_ExistsOptionCbx.SelectedValue,
				ProcessStatusIfDestinationFolderNotExists = (CysaVik.TaskData.TaskProcessStatus)m_ProcessStatusLnk.Tag,
				FileContentExtractionRules = this.m_Profile.TaskSaveAttachments.StorageOptions.FileContentExtractionRules,
			};

			// Writes the untrimmed parent folder text into the preview data, unlike
			// GetControlValues, which trims it.
			this.m_Profile.PreviewMailData.ParentFolderNameToStopAt = m_ParentFolderNameTxt.Text;

			var path = CysaVik.StoragePreviewProvider.GetPreviewPath(storageOptions, fileType, this.m_Profile.PreviewMailData);

			// A preview longer than 260 characters is turned into an error that the catch below
			// shows with the length and the path.
			if (path.Length > 260)
				throw new Exception(string.Format(StringResourceDecoder.GetString(-1819908509), ResourceText.PathTooLongText(), path.Length, ResourceText.PathLengthLimitText()) + Environment.NewLine + path);

			m_PreviewPathRtb.Text = path;
			// Selects all the text to give it a grey background, then collapses the selection so
			// the color stays as a highlight without a visible selection.
			m_PreviewPathRtb.Select(0, m_PreviewPathRtb.Text.Length);
			m_PreviewPathRtb.SelectionBackColor = Color.FromArgb(232, 232, 232);
			m_PreviewPathRtb.Select(0, 0);
		}
		catch (Exception ex)
		{
			// Shows the inner exception's message when there is one, on a reddish background.
			m_PreviewPathRtb.Text = (ex.InnerException ?? ex).Message;
			m_PreviewPathRtb.Select(0, m_PreviewPathRtb.Text.Length);
			m_PreviewPathRtb.SelectionBackColor = Color.FromArgb(243, 232, 232);
			m_PreviewPathRtb.Select(0, 0);
		}
	}

	/// <summary>
	/// Shared TextChanged handler for both the folder path and the filename boxes.
	/// </summary>
	private void PathTxt_TextChanged(object sender, EventArgs e)
	{
		UpdatePreviewPath();
		UpdateParentFolderVisibility();
	}

	private void FolderPathBrowseBtn_Click(object sender, EventArgs e)
	{
		// The dialog starts at the current folder path text; the chosen path goes through
		// MappingMenuHelper.InsertText rather than replacing the text outright.
		using (var f = new FolderBrowserDialog { SelectedPath = m_FolderPathTxt.Text }) {
			if (f.ShowDialog(this) == DialogResult.OK)
				MappingMenuHelper.InsertText(m_FolderPathTxt, f.SelectedPath);
		}
	}

	private void ParentFolderBrowseBtn_Click(object sender, EventArgs e)
	{
		// The cursor is restored in finally, so it resets even if the picker throws.
		Cursor.Current = Cursors.WaitCursor;
		try {
			using (var frm = new FolderPickerForm()) {
				// Any result other than Cancel is accepted when a node name is chosen; the name is
				// trimmed the same way GetControlValues trims it.
				if (frm.ShowDialog() != DialogResult.Cancel && !string.IsNullOrWhiteSpace(frm.GetSelectedNodeName()))
					m_ParentFolderNameTxt.Text = frm.GetSelectedNodeName().Trim().Trim('\\');
			}
		} finally {
			Cursor.Current = Cursors.Default;
		}
	}

	private void UpdateParentFolderVisibility()
	{
		// Builds a placeholder token from a prefix and the Identifier property name; the parent
		// folder row is shown only when the folder path or the filename contains that token.
		var p = StringResourceDecoder.GetString(-1819880006) + CysaVik.PropertyReader.EmailProperty.Identifier.ToString();
		m_ParentFolderNameLbl.Visible = m_ParentFolderNameTxt.Visible = m_ParentFolderBrowseBtn.Visible = (m_FolderPathTxt.Text + m_FilenameTxt.Text).Contains(p);
	}

    private void ExtractionRulesChk_CheckedChanged(object sender, EventArgs e)
	{
		UpdateExtractionRulesEnabled();
	}

	private void ExtractionRulesBtn_Click(object sender, EventArgs e)
	{
		using (var f = new TextExtractionRulesForm()) 
		{
			// The editor works on a serialized copy, so cancelling leaves the profile's rules
			// unchanged.
			f.SetRules(CysaVik.Serializer.GetObjectCopy(this.m_Profile.TaskSaveAttachments.StorageOptions.FileContentExtractionRules.Items));

			if (f.ShowDialog() == DialogResult.OK)
			{
				this.m_Profile.TaskSaveAttachments.StorageOptions.FileContentExtractionRules.Items = f.GetRules();
				// Rewrites placeholders in both boxes to match the new rules; these assignments
				// also fire TextChanged, which rebuilds the preview.
				m_FolderPathTxt.Text = CysaVik.TextExtractionRules.GetWithPlaceHoldersUpdated(m_FolderPathTxt.Text, this.m_Profile.TaskSaveAttachments.StorageOptions.FileContentExtractionRules, CysaVik.TextExtractionRule.ContentTypes.None);
				m_FilenameTxt.Text = CysaVik.TextExtractionRules.GetWithPlaceHoldersUpdated(m_FilenameTxt.Text, this.m_Profile.TaskSaveAttachments.StorageOptions.FileContentExtractionRules, CysaVik.TextExtractionRule.ContentTypes.None);
				UpdatePreviewPath();
			}
		}
	}

    private void UpdateVisibility()
	{
		// Extraction rules and inline attachments are offered only for SaveAttachments.
		m_ExtractionRulesChk.Visible = m_ExtractionRulesBtn.Visible = this.GetTaskType() == CysaVik.Task.Types.SaveAttachments;
		m_InlineAttachmentsChk.Visible = this.GetTaskType() == CysaVik.Task.Types.SaveAttachments;
		m_PdfConversionLbl.Visible = m_OtherTypesPnl.Visible = m_ImageTypesPnl1.Visible = m_ImageTypesPnl2.Visible = m_DocumentTypesPnl.Visible = m_ErrorHandlingLbl.Visible= (this.GetTaskType() == CysaVik.Task.Types.SaveAttachments || this.GetTaskType() == CysaVik.Task.Types.DownloadWebsite);
		m_ConverterLbl.Visible= m_ConverterCbx.Visible = m_ErrorHandlingCbx.Visible = (this.GetTaskType() == CysaVik.Task.Types.SaveAttachments || this.GetTaskType() == CysaVik.Task.Types.DownloadWebsite);

		// Hides error handling again unless the Chrome converter is selected, overriding the
		// assignments above; SaveEmails has already hidden the whole PDF section.
		if (this.GetTaskType() == CysaVik.Task.Types.SaveAttachments || this.GetTaskType() == CysaVik.Task.Types.DownloadWebsite)
			m_ErrorHandlingCbx.Visible = m_ErrorHandlingLbl.Visible = (CysaVik.PDFConversionOptions.Converters)m_ConverterCbx.SelectedValue == CysaVik.PDFConversionOptions.Converters.Chrome;
	}

	private void UpdateExtractionRulesEnabled()
	{
		// The rules editor button can be used only while rules are switched on.
		m_ExtractionRulesBtn.Enabled = m_ExtractionRulesChk.Checked;
	}

	private void ProcessStatusLnk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		m_ProcessStatusCtx.Show(m_ProcessStatusLnk, 0, m_ProcessStatusLnk.Height + 1);
	}

	private void StatusSuccessItem_Click(object sender, EventArgs e)
	{
		m_ProcessStatusLnk.Tag = CysaVik.TaskData.TaskProcessStatus.Success;
		UpdateProcessStatusText();
	}

	private void StatusFailedItem_Click(object sender, EventArgs e)
	{
		m_ProcessStatusLnk.Tag = CysaVik.TaskData.TaskProcessStatus.Failed;
		UpdateProcessStatusText();
	}

	private void UpdateProcessStatusText()
	{
		// Skips the update when Tag does not hold a status yet, so the link text stays as designed
		// until one is set.
		if (m_ProcessStatusLnk.Tag is CysaVik.TaskData.TaskProcessStatus taskProcessStatus)
		{
			m_ProcessStatusLnk.Text = StringResourceDecoder.GetString(-1819888168) + CysaVik.TaskData.GetProcessStatusText(taskProcessStatus) + StringResourceDecoder.GetString(-1819888168);
		}
	}

	private void ProcessStatusCtx_Opening(object sender, CancelEventArgs e) {
		// Syncs the check marks with Tag each time the menu opens, undoing any toggle that
		// CheckOnClick left from an earlier click.
		var s = (CysaVik.TaskData.TaskProcessStatus)m_ProcessStatusLnk.Tag;
		m_StatusSuccessItem.Checked = s == CysaVik.TaskData.TaskProcessStatus.Success;
		m_StatusFailedItem.Checked = s == CysaVik.TaskData.TaskProcessStatus.Failed;
	}

    private void DestinationFolderMustExistChk_CheckedChanged(object sender, EventArgs e)
	{
		UpdatePreviewPath();
    }

    private void ProcessStatusLnk_MouseEnter(object sender, EventArgs e)
    {
        // Shows the link in blue only while the mouse is over it; otherwise it matches normal
        // text.
        m_ProcessStatusLnk.LinkColor = Color.Blue;
    }

    private void ProcessStatusLnk_MouseLeave(object sender, EventArgs e)
    {
        m_ProcessStatusLnk.LinkColor = SystemColors.ControlText;
    }

    private void ParentFolderNameTxt_TextChanged(object sender, EventArgs e)
	{
		UpdatePreviewPath();
    }

    /// <summary>
    /// The converter choice decides whether the error handling row is visible.
    /// </summary>
    private void ConverterCbx_SelectedIndexChanged(object sender, EventArgs e)
	{
		UpdateVisibility();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	#region Designer
	/// <summary>
	/// Designer layout: controls are placed in the table panel by column and row, with the PDF rows
	/// (15 to 23) below the storage rows. Both path text boxes share PathTxt_TextChanged, and the
	/// success status item starts checked. Layout stays suspended until every control is added,
	/// then resumes once.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileSettingsControl2));
		this.m_TablePnl = new System.Windows.Forms.TableLayoutPanel();
		this.m_ErrorHandlingCbx = new System.Windows.Forms.ComboBox();
		this.m_ErrorHandlingLbl = new System.Windows.Forms.Label();
		this.m_ParentFolderNameTxt = new System.Windows.Forms.TextBox();
		this.m_ParentFolderBrowseBtn = new System.Windows.Forms.Button();
		this.m_PreviewDataLnk = new System.Windows.Forms.LinkLabel();
		this.m_ParentFolderNameLbl = new System.Windows.Forms.Label();
		this.m_PreviewPathRtb = new System.Windows.Forms.RichTextBox();
		this.m_FilenameTxt = new System.Windows.Forms.TextBox();
		this.m_ExistsOptionLbl = new System.Windows.Forms.Label();
		this.m_FilenamePlaceholdersLnk = new System.Windows.Forms.LinkLabel();
		this.m_ExistsOptionCbx = new System.Windows.Forms.ComboBox();
		this.m_FilenameLbl = new System.Windows.Forms.Label();
		this.m_DestinationFolderPnl = new System.Windows.Forms.FlowLayoutPanel();
		this.m_DestinationFolderMustExistChk = new System.Windows.Forms.CheckBox();
		this.m_ProcessStatusLnk = new System.Windows.Forms.LinkLabel();
		this.m_FolderPathPlaceholdersLnk = new System.Windows.Forms.LinkLabel();
		this.m_FolderPathTxt = new System.Windows.Forms.TextBox();
		this.m_FolderPathBrowseBtn = new System.Windows.Forms.Button();
		this.m_FolderPathLbl = new System.Windows.Forms.Label();
		this.m_ExtractionRulesChk = new System.Windows.Forms.CheckBox();
		this.m_ExtractionRulesBtn = new System.Windows.Forms.Button();
		this.m_InlineAttachmentsChk = new System.Windows.Forms.CheckBox();
		this.m_PdfConversionLbl = new System.Windows.Forms.Label();
		this.m_ImageTypesPnl1 = new System.Windows.Forms.FlowLayoutPanel();
		this.m_GifChk = new System.Windows.Forms.CheckBox();
		this.m_JpgChk = new System.Windows.Forms.CheckBox();
		this.m_ImageTypesPnl2 = new System.Windows.Forms.FlowLayoutPanel();
		this.m_PngChk = new System.Windows.Forms.CheckBox();
		this.m_TifChk = new System.Windows.Forms.CheckBox();
		this.m_DocumentTypesPnl = new System.Windows.Forms.FlowLayoutPanel();
		this.m_TxtChk = new System.Windows.Forms.CheckBox();
		this.m_DocChk = new System.Windows.Forms.CheckBox();
		this.m_DocxChk = new System.Windows.Forms.CheckBox();
		this.m_RtfChk = new System.Windows.Forms.CheckBox();
		this.m_PptChk = new System.Windows.Forms.CheckBox();
		this.m_ConverterLbl = new System.Windows.Forms.Label();
		this.m_ConverterCbx = new System.Windows.Forms.ComboBox();
		this.m_OtherTypesPnl = new System.Windows.Forms.FlowLayoutPanel();
		this.m_AcChk = new System.Windows.Forms.CheckBox();
		this.m_CsnChk = new System.Windows.Forms.CheckBox();
		this.m_HintLbl = new System.Windows.Forms.Label();
		this.m_FolderPathCtx = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.m_TaskTypeLbl = new System.Windows.Forms.Label();
		this.m_ProcessStatusCtx = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.m_StatusSuccessItem = new System.Windows.Forms.ToolStripMenuItem();
		this.m_StatusFailedItem = new System.Windows.Forms.ToolStripMenuItem();
		this.m_FilenameCtx = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.m_TablePnl.SuspendLayout();
		this.m_DestinationFolderPnl.SuspendLayout();
		this.m_ImageTypesPnl1.SuspendLayout();
		this.m_ImageTypesPnl2.SuspendLayout();
		this.m_DocumentTypesPnl.SuspendLayout();
		this.m_OtherTypesPnl.SuspendLayout();
		this.m_ProcessStatusCtx.SuspendLayout();
		this.SuspendLayout();
		// 
		// m_TablePnl
		// 
		resources.ApplyResources(this.m_TablePnl, StringResourceDecoder.GetString(-1819879408));
		this.m_TablePnl.Controls.Add(this.m_ErrorHandlingCbx, 0, 23);
		this.m_TablePnl.Controls.Add(this.m_ErrorHandlingLbl, 0, 22);
		this.m_TablePnl.Controls.Add(this.m_ParentFolderNameTxt, 0, 10);
		this.m_TablePnl.Controls.Add(this.m_ParentFolderBrowseBtn, 2, 10);
		this.m_TablePnl.Controls.Add(this.m_PreviewDataLnk, 0, 5);
		this.m_TablePnl.Controls.Add(this.m_ParentFolderNameLbl, 0, 9);
		this.m_TablePnl.Controls.Add(this.m_PreviewPathRtb, 0, 6);
		this.m_TablePnl.Controls.Add(this.m_FilenameTxt, 0, 4);
		this.m_TablePnl.Controls.Add(this.m_ExistsOptionLbl, 0, 7);
		this.m_TablePnl.Controls.Add(this.m_FilenamePlaceholdersLnk, 1, 3);
		this.m_TablePnl.Controls.Add(this.m_ExistsOptionCbx, 0, 8);
		this.m_TablePnl.Controls.Add(this.m_FilenameLbl, 0, 3);
		this.m_TablePnl.Controls.Add(this.m_DestinationFolderPnl, 0, 2);
		this.m_TablePnl.Controls.Add(this.m_FolderPathPlaceholdersLnk, 1, 0);
		this.m_TablePnl.Controls.Add(this.m_FolderPathTxt, 0, 1);
		this.m_TablePnl.Controls.Add(this.m_FolderPathBrowseBtn, 2, 1);
		this.m_TablePnl.Controls.Add(this.m_FolderPathLbl, 0, 0);
		this.m_TablePnl.Controls.Add(this.m_ExtractionRulesChk, 0, 12);
		this.m_TablePnl.Controls.Add(this.m_ExtractionRulesBtn, 0, 13);
		this.m_TablePnl.Controls.Add(this.m_InlineAttachmentsChk, 0, 11);
		this.m_TablePnl.Controls.Add(this.m_PdfConversionLbl, 0, 15);
		this.m_TablePnl.Controls.Add(this.m_ImageTypesPnl1, 0, 17);
		this.m_TablePnl.Controls.Add(this.m_ImageTypesPnl2, 0, 18);
		this.m_TablePnl.Controls.Add(this.m_DocumentTypesPnl, 0, 19);
		this.m_TablePnl.Controls.Add(this.m_ConverterLbl, 0, 20);
		this.m_TablePnl.Controls.Add(this.m_ConverterCbx, 0, 21);
		this.m_TablePnl.Controls.Add(this.m_OtherTypesPnl, 0, 16);
		this.m_TablePnl.Name = StringResourceDecoder.GetString(-1819879408);
		// 
		// m_ErrorHandlingCbx
		// 
		this.m_TablePnl.SetColumnSpan(this.m_ErrorHandlingCbx, 3);
		this.m_ErrorHandlingCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.m_ErrorHandlingCbx.FormattingEnabled = true;
		resources.ApplyResources(this.m_ErrorHandlingCbx, StringResourceDecoder.GetString(-1819893781));
		this.m_ErrorHandlingCbx.Name = StringResourceDecoder.GetString(-1819893781);
		// 
		// m_ErrorHandlingLbl
		// 
		resources.ApplyResources(this.m_ErrorHandlingLbl, StringResourceDecoder.GetString(-1819894005));
		this.m_TablePnl.SetColumnSpan(this.m_ErrorHandlingLbl, 3);
		this.m_ErrorHandlingLbl.Name = StringResourceDecoder.GetString(-1819894005);
		// 
		// m_ParentFolderNameTxt
		// 
		resources.ApplyResources(this.m_ParentFolderNameTxt, StringResourceDecoder.GetString(-1819908705));
		this.m_TablePnl.SetColumnSpan(this.m_ParentFolderNameTxt, 2);
		this.m_ParentFolderNameTxt.HideSelection = false;
		this.m_ParentFolderNameTxt.Name = StringResourceDecoder.GetString(-1819908705);
		this.m_ParentFolderNameTxt.TextChanged += new System.EventHandler(ParentFolderNameTxt_TextChanged);
		// 
		// m_ParentFolderBrowseBtn
		// 
		resources.ApplyResources(this.m_ParentFolderBrowseBtn, StringResourceDecoder.GetString(-1819908676));
		this.m_ParentFolderBrowseBtn.Name = StringResourceDecoder.GetString(-1819908676);
		this.m_ParentFolderBrowseBtn.UseVisualStyleBackColor = true;
		this.m_ParentFolderBrowseBtn.Click += new System.EventHandler(ParentFolderBrowseBtn_Click);
		// 
		// m_PreviewDataLnk
		// 
		resources.ApplyResources(this.m_PreviewDataLnk, StringResourceDecoder.GetString(-1819908668));
		this.m_PreviewDataLnk.Name = StringResourceDecoder.GetString(-1819908668);
		this.m_PreviewDataLnk.TabStop = true;
		this.m_PreviewDataLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(PreviewDataLnk_LinkClicked);
		// 
		// m_ParentFolderNameLbl
		// 
		resources.ApplyResources(this.m_ParentFolderNameLbl, StringResourceDecoder.GetString(-1819908611));
		this.m_TablePnl.SetColumnSpan(this.m_ParentFolderNameLbl, 2);
		this.m_ParentFolderNameLbl.Name = StringResourceDecoder.GetString(-1819908611);
		// 
		// m_PreviewPathRtb
		// 
		this.m_PreviewPathRtb.BackColor = System.Drawing.SystemColors.Window;
		this.m_PreviewPathRtb.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.m_PreviewPathRtb.DetectUrls = false;
		resources.ApplyResources(this.m_PreviewPathRtb, StringResourceDecoder.GetString(-1819900077));
		this.m_TablePnl.SetColumnSpan(this.m_PreviewPathRtb, 3);
		this.m_PreviewPathRtb.HideSelection = false;
		this.m_PreviewPathRtb.Name = StringResourceDecoder.GetString(-1819900077);
		this.m_PreviewPathRtb.ReadOnly = true;
		// 
		// m_FilenameTxt
		// 
		resources.ApplyResources(this.m_FilenameTxt, StringResourceDecoder.GetString(-1819908847));
		this.m_TablePnl.SetColumnSpan(this.m_FilenameTxt, 2);
		this.m_FilenameTxt.HideSelection = false;
		this.m_FilenameTxt.Name = StringResourceDecoder.GetString(-1819908847);
		this.m_FilenameTxt.TextChanged += new System.EventHandler(PathTxt_TextChanged);
		// 
		// m_ExistsOptionLbl
		// 
		resources.ApplyResources(this.m_ExistsOptionLbl, StringResourceDecoder.GetString(-1819882497));
		this.m_TablePnl.SetColumnSpan(this.m_ExistsOptionLbl, 2);
		this.m_ExistsOptionLbl.Name = StringResourceDecoder.GetString(-1819882497);
		// 
		// m_FilenamePlaceholdersLnk
		// 
		resources.ApplyResources(this.m_FilenamePlaceholdersLnk, StringResourceDecoder.GetString(-1819908855));
		this.m_FilenamePlaceholdersLnk.Name = StringResourceDecoder.GetString(-1819908855);
		this.m_FilenamePlaceholdersLnk.TabStop = true;
		this.m_FilenamePlaceholdersLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(FilenamePlaceholdersLnk_LinkClicked);
		// 
		// m_ExistsOptionCbx
		// 
		this.m_TablePnl.SetColumnSpan(this.m_ExistsOptionCbx, 2);
		this.m_ExistsOptionCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.m_ExistsOptionCbx.FormattingEnabled = true;
		resources.ApplyResources(this.m_ExistsOptionCbx, StringResourceDecoder.GetString(-1819900099));
		this.m_ExistsOptionCbx.Name = StringResourceDecoder.GetString(-1819900099);
		// 
		// m_FilenameLbl
		// 
		resources.ApplyResources(this.m_FilenameLbl, StringResourceDecoder.GetString(-1819908825));
		this.m_FilenameLbl.Name = StringResourceDecoder.GetString(-1819908825);
		// 
		// m_DestinationFolderPnl
		// 
		resources.ApplyResources(this.m_DestinationFolderPnl, StringResourceDecoder.GetString(-1819895538));
		this.m_TablePnl.SetColumnSpan(this.m_DestinationFolderPnl, 2);
		this.m_DestinationFolderPnl.Controls.Add(this.m_DestinationFolderMustExistChk);
		this.m_DestinationFolderPnl.Controls.Add(this.m_ProcessStatusLnk);
		this.m_DestinationFolderPnl.Name = StringResourceDecoder.GetString(-1819895538);
		// 
		// m_DestinationFolderMustExistChk
		// 
		resources.ApplyResources(this.m_DestinationFolderMustExistChk, StringResourceDecoder.GetString(-1819895514));
		this.m_DestinationFolderMustExistChk.Name = StringResourceDecoder.GetString(-1819895514);
		this.m_DestinationFolderMustExistChk.UseVisualStyleBackColor = true;
		this.m_DestinationFolderMustExistChk.CheckedChanged += new System.EventHandler(DestinationFolderMustExistChk_CheckedChanged);
		// 
		// m_ProcessStatusLnk
		// 
		resources.ApplyResources(this.m_ProcessStatusLnk, StringResourceDecoder.GetString(-1819900036));
		this.m_ProcessStatusLnk.LinkColor = System.Drawing.SystemColors.ControlText;
		this.m_ProcessStatusLnk.Name = StringResourceDecoder.GetString(-1819900036);
        this.m_ProcessStatusLnk.TabStop = true;
        this.m_ProcessStatusLnk.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
        this.m_ProcessStatusLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(ProcessStatusLnk_LinkClicked);
        this.m_ProcessStatusLnk.MouseEnter += new System.EventHandler(ProcessStatusLnk_MouseEnter);
        this.m_ProcessStatusLnk.MouseLeave += new System.EventHandler(ProcessStatusLnk_MouseLeave);
        // 
        // m_FolderPathPlaceholdersLnk
        // 
        resources.ApplyResources(this.m_FolderPathPlaceholdersLnk, StringResourceDecoder.GetString(-1819900373));
		this.m_FolderPathPlaceholdersLnk.Name = StringResourceDecoder.GetString(-1819900373);
		this.m_FolderPathPlaceholdersLnk.TabStop = true;
		this.m_FolderPathPlaceholdersLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(FolderPathPlaceholdersLnk_LinkClicked);
		// 
		// m_FolderPathTxt
		// 
		resources.ApplyResources(this.m_FolderPathTxt, StringResourceDecoder.GetString(-1819908776));
		this.m_TablePnl.SetColumnSpan(this.m_FolderPathTxt, 2);
		this.m_FolderPathTxt.HideSelection = false;
		this.m_FolderPathTxt.Name = StringResourceDecoder.GetString(-1819908776);
		this.m_FolderPathTxt.TextChanged += new System.EventHandler(PathTxt_TextChanged);
		// 
		// m_FolderPathBrowseBtn
		// 
		resources.ApplyResources(this.m_FolderPathBrowseBtn, StringResourceDecoder.GetString(-1819908738));
		this.m_FolderPathBrowseBtn.Name = StringResourceDecoder.GetString(-1819908738);
		this.m_FolderPathBrowseBtn.UseVisualStyleBackColor = true;
		this.m_FolderPathBrowseBtn.Click += new System.EventHandler(FolderPathBrowseBtn_Click);
		// 
		// m_FolderPathLbl
		// 
		resources.ApplyResources(this.m_FolderPathLbl, StringResourceDecoder.GetString(-1819886651));
		this.m_FolderPathLbl.Name = StringResourceDecoder.GetString(-1819886651);
		// 
		// m_ExtractionRulesChk
		// 
		resources.ApplyResources(this.m_ExtractionRulesChk, StringResourceDecoder.GetString(-1819908962));
		this.m_TablePnl.SetColumnSpan(this.m_ExtractionRulesChk, 2);
		this.m_ExtractionRulesChk.Name = StringResourceDecoder.GetString(-1819908962);
		this.m_ExtractionRulesChk.UseVisualStyleBackColor = true;
		this.m_ExtractionRulesChk.CheckedChanged += new System.EventHandler(ExtractionRulesChk_CheckedChanged);
		// 
		// m_ExtractionRulesBtn
		// 
		resources.ApplyResources(this.m_ExtractionRulesBtn, StringResourceDecoder.GetString(-1819908934));
		this.m_ExtractionRulesBtn.Name = StringResourceDecoder.GetString(-1819908934);
		this.m_ExtractionRulesBtn.UseVisualStyleBackColor = true;
		this.m_ExtractionRulesBtn.Click += new System.EventHandler(ExtractionRulesBtn_Click);
		// 
		// m_InlineAttachmentsChk
		// 
		resources.ApplyResources(this.m_InlineAttachmentsChk, StringResourceDecoder.GetString(-1819908928));
		this.m_TablePnl.SetColumnSpan(this.m_InlineAttachmentsChk, 2);
		this.m_InlineAttachmentsChk.Name = StringResourceDecoder.GetString(-1819908928);
		this.m_InlineAttachmentsChk.UseVisualStyleBackColor = true;
		// 
		// m_PdfConversionLbl
		// 
		resources.ApplyResources(this.m_PdfConversionLbl, StringResourceDecoder.GetString(-1819894154));
		this.m_TablePnl.SetColumnSpan(this.m_PdfConversionLbl, 3);
		this.m_PdfConversionLbl.Name = StringResourceDecoder.GetString(-1819894154);
		// 
		// m_ImageTypesPnl1
		// 
		resources.ApplyResources(this.m_ImageTypesPnl1, StringResourceDecoder.GetString(-1819894044));
		this.m_TablePnl.SetColumnSpan(this.m_ImageTypesPnl1, 3);
		this.m_ImageTypesPnl1.Controls.Add(this.m_GifChk);
		this.m_ImageTypesPnl1.Controls.Add(this.m_JpgChk);
		this.m_ImageTypesPnl1.Name = StringResourceDecoder.GetString(-1819894044);
		// 
		// m_GifChk
		// 
		resources.ApplyResources(this.m_GifChk, StringResourceDecoder.GetString(-1819894255));
		this.m_GifChk.Name = StringResourceDecoder.GetString(-1819894255);
		this.m_GifChk.UseVisualStyleBackColor = true;
		// 
		// m_JpgChk
		// 
		resources.ApplyResources(this.m_JpgChk, StringResourceDecoder.GetString(-1819894269));
		this.m_JpgChk.Name = StringResourceDecoder.GetString(-1819894269);
		this.m_JpgChk.UseVisualStyleBackColor = true;
		// 
		// m_ImageTypesPnl2
		// 
		resources.ApplyResources(this.m_ImageTypesPnl2, StringResourceDecoder.GetString(-1819894101));
		this.m_TablePnl.SetColumnSpan(this.m_ImageTypesPnl2, 3);
		this.m_ImageTypesPnl2.Controls.Add(this.m_PngChk);
		this.m_ImageTypesPnl2.Controls.Add(this.m_TifChk);
		this.m_ImageTypesPnl2.Name = StringResourceDecoder.GetString(-1819894101);
		// 
		// m_PngChk
		// 
		resources.ApplyResources(this.m_PngChk, StringResourceDecoder.GetString(-1819894079));
		this.m_PngChk.Name = StringResourceDecoder.GetString(-1819894079);
		this.m_PngChk.UseVisualStyleBackColor = true;
		// 
		// m_TifChk
		// 
		resources.ApplyResources(this.m_TifChk, StringResourceDecoder.GetString(-1819894029));
		this.m_TifChk.Name = StringResourceDecoder.GetString(-1819894029);
		this.m_TifChk.UseVisualStyleBackColor = true;
		// 
		// m_DocumentTypesPnl
		// 
		resources.ApplyResources(this.m_DocumentTypesPnl, StringResourceDecoder.GetString(-1819893904));
		this.m_TablePnl.SetColumnSpan(this.m_DocumentTypesPnl, 3);
		this.m_DocumentTypesPnl.Controls.Add(this.m_TxtChk);
		this.m_DocumentTypesPnl.Controls.Add(this.m_DocChk);
		this.m_DocumentTypesPnl.Controls.Add(this.m_DocxChk);
		this.m_DocumentTypesPnl.Controls.Add(this.m_RtfChk);
		this.m_DocumentTypesPnl.Controls.Add(this.m_PptChk);
		this.m_DocumentTypesPnl.Name = StringResourceDecoder.GetString(-1819893904);
		// 
		// m_TxtChk
		// 
		resources.ApplyResources(this.m_TxtChk, StringResourceDecoder.GetString(-1819893907));
		this.m_TxtChk.Name = StringResourceDecoder.GetString(-1819893907);
		this.m_TxtChk.UseVisualStyleBackColor = true;
		// 
		// m_DocChk
		// 
		resources.ApplyResources(this.m_DocChk, StringResourceDecoder.GetString(-1819894114));
		this.m_DocChk.Name = StringResourceDecoder.GetString(-1819894114);
		this.m_DocChk.UseVisualStyleBackColor = true;
		// 
		// m_DocxChk
		// 
		resources.ApplyResources(this.m_DocxChk, StringResourceDecoder.GetString(-1819894141));
		this.m_DocxChk.Name = StringResourceDecoder.GetString(-1819894141);
		this.m_DocxChk.UseVisualStyleBackColor = true;
		// 
		// m_RtfChk
		// 
		resources.ApplyResources(this.m_RtfChk, StringResourceDecoder.GetString(-1819894092));
		this.m_RtfChk.Name = StringResourceDecoder.GetString(-1819894092);
		this.m_RtfChk.UseVisualStyleBackColor = true;
		// 
		// m_PptChk
		// 
		resources.ApplyResources(this.m_PptChk, StringResourceDecoder.GetString(-1819894087));
		this.m_PptChk.Name = StringResourceDecoder.GetString(-1819894087);
		this.m_PptChk.UseVisualStyleBackColor = true;
		// 
		// m_ConverterLbl
		// 
		resources.ApplyResources(this.m_ConverterLbl, StringResourceDecoder.GetString(-1819893947));
		this.m_TablePnl.SetColumnSpan(this.m_ConverterLbl, 3);
		this.m_ConverterLbl.Name = StringResourceDecoder.GetString(-1819893947);
		// 
		// m_ConverterCbx
		// 
		this.m_TablePnl.SetColumnSpan(this.m_ConverterCbx, 3);
		this.m_ConverterCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.m_ConverterCbx.FormattingEnabled = true;
		resources.ApplyResources(this.m_ConverterCbx, StringResourceDecoder.GetString(-1819893976));
		this.m_ConverterCbx.Name = StringResourceDecoder.GetString(-1819893976);
		this.m_ConverterCbx.SelectedIndexChanged += new System.EventHandler(ConverterCbx_SelectedIndexChanged);
		// 
		// m_OtherTypesPnl
		// 
		resources.ApplyResources(this.m_OtherTypesPnl, StringResourceDecoder.GetString(-1819894220));
		this.m_TablePnl.SetColumnSpan(this.m_OtherTypesPnl, 3);
		this.m_OtherTypesPnl.Controls.Add(this.m_AcChk);
		this.m_OtherTypesPnl.Controls.Add(this.m_CsnChk);
		this.m_OtherTypesPnl.Name = StringResourceDecoder.GetString(-1819894220);
		// 
		// m_AcChk
		// 
		resources.ApplyResources(this.m_AcChk, StringResourceDecoder.GetString(-1819894240));
		this.m_AcChk.Name = StringResourceDecoder.GetString(-1819894240);
		this.m_AcChk.UseVisualStyleBackColor = true;
		// 
		// m_CsnChk
		// 
		resources.ApplyResources(this.m_CsnChk, StringResourceDecoder.GetString(-1819894190));
		this.m_CsnChk.Name = StringResourceDecoder.GetString(-1819894190);
		this.m_CsnChk.UseVisualStyleBackColor = true;
		// 
		// m_HintLbl
		// 
		this.m_HintLbl.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
		resources.ApplyResources(this.m_HintLbl, StringResourceDecoder.GetString(-1819908882));
		this.m_HintLbl.ForeColor = System.Drawing.Color.DimGray;
		this.m_HintLbl.Name = StringResourceDecoder.GetString(-1819908882);
		// 
		// m_FolderPathCtx
		// 
		this.m_FolderPathCtx.ImageScalingSize = new System.Drawing.Size(18, 18);
		this.m_FolderPathCtx.Tag = StringResourceDecoder.GetString(-1819878188);
		resources.ApplyResources(this.m_FolderPathCtx, StringResourceDecoder.GetString(-1819900509));
		this.m_FolderPathCtx.Name = StringResourceDecoder.GetString(-1819878220);
		// 
		// m_TaskTypeLbl
		// 
		this.m_TaskTypeLbl.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
		resources.ApplyResources(this.m_TaskTypeLbl, StringResourceDecoder.GetString(-1819896066));
		this.m_TaskTypeLbl.ForeColor = System.Drawing.Color.DimGray;
		this.m_TaskTypeLbl.Name = StringResourceDecoder.GetString(-1819896066);
		// 
		// m_ProcessStatusCtx
		// 
		this.m_ProcessStatusCtx.ImageScalingSize = new System.Drawing.Size(32, 32);
		this.m_ProcessStatusCtx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_StatusSuccessItem,
            this.m_StatusFailedItem});
		this.m_ProcessStatusCtx.Name = StringResourceDecoder.GetString(-1819900285);
		resources.ApplyResources(this.m_ProcessStatusCtx, StringResourceDecoder.GetString(-1819900285));
		this.m_ProcessStatusCtx.Opening += new System.ComponentModel.CancelEventHandler(ProcessStatusCtx_Opening);
		// 
		// m_StatusSuccessItem
		// 
		this.m_StatusSuccessItem.Checked = true;
		this.m_StatusSuccessItem.CheckOnClick = true;
		this.m_StatusSuccessItem.CheckState = System.Windows.Forms.CheckState.Checked;
		this.m_StatusSuccessItem.Name = StringResourceDecoder.GetString(-1819895666);
		resources.ApplyResources(this.m_StatusSuccessItem, StringResourceDecoder.GetString(-1819895666));
		this.m_StatusSuccessItem.Click += new System.EventHandler(StatusSuccessItem_Click);
		// 
		// m_StatusFailedItem
		// 
		this.m_StatusFailedItem.CheckOnClick = true;
		this.m_StatusFailedItem.Name = StringResourceDecoder.GetString(-1819895648);
		resources.ApplyResources(this.m_StatusFailedItem, StringResourceDecoder.GetString(-1819895648));
		this.m_StatusFailedItem.Click += new System.EventHandler(StatusFailedItem_Click);
		// 
		// m_FilenameCtx
		// 
		this.m_FilenameCtx.ImageScalingSize = new System.Drawing.Size(32, 32);
		resources.ApplyResources(this.m_FilenameCtx, StringResourceDecoder.GetString(-1819909093));
		this.m_FilenameCtx.Name = StringResourceDecoder.GetString(-1819909093);
		// 
		// ProfileSettingsControl2
		// 
		resources.ApplyResources(this, StringResourceDecoder.GetString(-1819879142));
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.SystemColors.Window;
		this.Controls.Add(this.m_TablePnl);
		this.Controls.Add(this.m_HintLbl);
		this.Controls.Add(this.m_TaskTypeLbl);
		this.DoubleBuffered = true;
		this.Name = StringResourceDecoder.GetString(-1819909111);
		this.m_TablePnl.ResumeLayout(false);
		this.m_TablePnl.PerformLayout();
		this.m_DestinationFolderPnl.ResumeLayout(false);
		this.m_DestinationFolderPnl.PerformLayout();
		this.m_ImageTypesPnl1.ResumeLayout(false);
		this.m_ImageTypesPnl1.PerformLayout();
		this.m_ImageTypesPnl2.ResumeLayout(false);
		this.m_ImageTypesPnl2.PerformLayout();
		this.m_DocumentTypesPnl.ResumeLayout(false);
		this.m_DocumentTypesPnl.PerformLayout();
		this.m_OtherTypesPnl.ResumeLayout(false);
		this.m_OtherTypesPnl.PerformLayout();
		this.m_ProcessStatusCtx.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	#endregion
}
