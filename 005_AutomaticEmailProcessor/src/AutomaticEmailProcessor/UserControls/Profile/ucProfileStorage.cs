/*
 * Edits the storage settings of a profile's save task: a fixed base directory, subfolder and
 * filename templates made of placeholders, a file-exists policy, and, for attachment downloads,
 * rules that pull placeholder values from file content. TaskType decides whether the attachment
 * task or the e-mail task of the profile is read and written. SetControlValues must run first: it
 * stores the profile in _profile, which the preview, the placeholder menu and the rule editor all
 * use later. After that, edits in any of the three path boxes rebuild the preview.
 * GetControlValues then writes the boxes back to the chosen task, and IsValid checks them.
 */
using CysaVik;
using AEPShared.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AutomaticEmailProcessor.UserControls.Profile
{
    public partial class ucProfileStorage : UserControl, IProfileSettingsView
    {
        /// <summary>
        /// Chooses between the attachment task and the e-mail task in every public method, so the
        /// host sets it before calling SetControlValues.
        /// </summary>
        public Task.Types TaskType { get; set; }
        /// <summary>
        /// Host-supplied check for whether the profile filters on attachments. IsValid calls it
        /// directly, while the filename menu treats a null delegate as true.
        /// </summary>
        public Func<bool> GetHasAttachmentFilter { get; set; }

        /// <summary>
        /// Records which text box the context menu inserts into. The two link handlers set it; it
        /// starts as Subfolders, the first enum value.
        /// </summary>
        private InsertionTargetMain _insertionTargetMain;
        /// <summary>
        /// Sample filename and subject used only to build the path preview. They are loaded from
        /// the profile, changed through the preview dialog, and written back by GetControlValues.
        /// </summary>
        private string _previewFilename;
        private string _previewSubject;
        /// <summary>
        /// Profile given to SetControlValues. Rule lookups, menu building, the preview and the rule
        /// editor all read it, so none of them work before that call.
        /// </summary>
        private CysaVik.Profile _profile;

        /// <summary>
        /// The combo box is filled after InitializeComponent, because the designer creates the
        /// control that SetupCbFileExistsOptions binds.
        /// </summary>
        public ucProfileStorage()
        {
            InitializeComponent();
            SetupCbFileExistsOptions();
        }



        #region Public Interface

        /// <summary>
        /// Copies the control state into the task that TaskType selects; the other task is left
        /// untouched.
        /// </summary>
        public void GetControlValues(CysaVik.Profile profile)
        {
            StorageManager storageManager;
            if (TaskType == Task.Types.DownloadAttachment)
            {
                profile.TaskSaveAttachments.PreviewFilename = _previewFilename;
                profile.TaskSaveAttachments.PreviewSubject = _previewSubject;
                storageManager = profile.TaskSaveAttachments.StorageManager;
            }
            else
            {
                profile.TaskSaveEmails.PreviewFilename = _previewFilename;
                profile.TaskSaveEmails.PreviewSubject = _previewSubject;
                storageManager = profile.TaskSaveEmails.StorageManager;
            }

            // Each path part is stored trimmed of surrounding whitespace, so the text boxes may
            // differ from what is saved.
            storageManager.FixedPath = tbStorageDirectory.Text.Trim();
            storageManager.Subfolders = tbStorageSubfolders.Text.Trim();
            storageManager.Filename = tbStorageFilename.Text.Trim();
            storageManager.SaveAllAttachments = chkSaveAllAttachments.Checked;
            // The ValueMember binding makes SelectedValue return the enum value of the chosen
            // pair, not its display text.
            storageManager.ExistsOption = (StorageManager.FileExistsOption)cbFileExistsOptions.SelectedValue;
            // Whitespace is trimmed first, then backslashes at either end. For example " \Inbox\ "
            // becomes "\Inbox\" and then "Inbox"; the folder picker strips input the same way.
            storageManager.ParentFolderNameToStopAt = tbParentFolderNameToStopAt.Text.Trim().Trim('\\');
            // Only DownloadAttachment shows the checkbox (see UpdateControlEnablement), so a
            // SaveEmail profile always stores false here.
            storageManager.FileContentExtractionRules.Active = TaskType == Task.Types.DownloadAttachment && chkUseFileContentPlaceholders.Checked;

            // Rules edited through the configure button live on _profile. They are copied into the
            // target profile here, and only for attachment downloads.
            if (TaskType == Task.Types.DownloadAttachment)
            {
                storageManager.FileContentExtractionRules.Items = _profile.TaskSaveAttachments.StorageManager.FileContentExtractionRules.Items;
            }
        }

        /// <summary>
        /// Loads one task's settings into the controls and picks the task caption.
        /// </summary>
        public void SetControlValues(CysaVik.Profile profile)
        {
            // The "save all attachments" option is only offered for attachment downloads.
            chkSaveAllAttachments.Visible = TaskType == Task.Types.DownloadAttachment;

            StorageManager storageManager;
            if (TaskType == Task.Types.DownloadAttachment)
            {
                lblTaskType.Text = Task.GetTaskTypeAsString(Task.Types.DownloadAttachment);
                _previewFilename = profile.TaskSaveAttachments.PreviewFilename;
                _previewSubject = profile.TaskSaveAttachments.PreviewSubject;
                storageManager = profile.TaskSaveAttachments.StorageManager;
            }
            else
            {
                lblTaskType.Text = Task.GetTaskTypeAsString(Task.Types.SaveEmail);
                _previewFilename = profile.TaskSaveEmails.PreviewFilename;
                _previewSubject = profile.TaskSaveEmails.PreviewSubject;
                storageManager = profile.TaskSaveEmails.StorageManager;
            }

            // Must be assigned before the text boxes are filled. Setting their text raises
            // TextChanged, and the preview it triggers reads _profile.
            _profile = profile;
            tbStorageDirectory.Text = storageManager.FixedPath;
            tbStorageSubfolders.Text = storageManager.Subfolders;
            tbStorageFilename.Text = storageManager.Filename;
            chkSaveAllAttachments.Checked = storageManager.SaveAllAttachments;
            cbFileExistsOptions.SelectedValue = storageManager.ExistsOption;
            tbParentFolderNameToStopAt.Text = storageManager.ParentFolderNameToStopAt;
            chkUseFileContentPlaceholders.Checked = storageManager.FileContentExtractionRules.Active;

            // Sets the file-content controls after the checkbox value is loaded, because their
            // visibility and enablement depend on TaskType and on that value.
            UpdateControlEnablement();

            // Called directly because TextChanged does not fire when a box already held the same
            // text.
            UpdatePreviewPath();
        }

        /// <summary>
        /// Checks run only when the task chosen by TaskType is active in the profile; an inactive
        /// task always passes.
        /// </summary>
        public bool IsValid(CysaVik.Profile profile)
        {
            bool valid = true;

            if ((TaskType == Task.Types.DownloadAttachment && ((Task)profile.TaskSaveAttachments).Active) ||
                (TaskType == Task.Types.SaveEmail && ((Task)profile.TaskSaveEmails).Active))
            {
                // The first four checks are chained through valid, so only the first failure among
                // them shows a message.
                if (valid)
                {
                    if (string.IsNullOrWhiteSpace(tbStorageDirectory.Text))
                    {
                        valid = false;
                        MessageBox.Show(
                            GlobalStrings.VerzeichnisDarfNichtLeerSein,
                            GlobalStrings.Hinweis,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                }
                if (valid)
                {
                    // The base directory must be literal. Any "<", the start of a placeholder, is
                    // rejected.
                    if (tbStorageDirectory.Text.Contains("<"))
                    {
                        valid = false;
                        MessageBox.Show(
                        GlobalStrings.BasisverzeichnisDarfKeinePlatzhalter,
                        GlobalStrings.Hinweis,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    }
                }

                if (valid)
                {
                    // A filename is required only when saving e-mails; attachment downloads may
                    // leave it empty.
                    if (TaskType == Task.Types.SaveEmail)
                    {
                        if (string.IsNullOrWhiteSpace(tbStorageFilename.Text))
                        {
                            valid = false;
                            MessageBox.Show(
                              GlobalStrings.DateinameDarfNichtLeerSein,
                              GlobalStrings.Hinweis,
                              MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        }
                    }
                }

                if (valid)
                {
                    // In the e-mail filename, the <FileName> placeholder is only accepted when the
                    // host reports an attachment filter.
                    if (TaskType == Task.Types.SaveEmail && tbStorageFilename.Text.Contains("<FileName>"))
                    {
                        if (!GetHasAttachmentFilter())
                        {
                            valid = false;
                            MessageBox.Show(
                                GlobalStrings.DateinameDarfAnhang,
                                GlobalStrings.Hinweis,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        }
                    }
                }

                // The orphaned-placeholder checks do not test valid, so they can add a message
                // after an earlier failure. Both compare against the attachment task's extraction
                // rules, whatever the task type.
                if (!string.IsNullOrWhiteSpace(tbStorageSubfolders.Text))
                {
                    List<string> orphanederPlaceHolders = TextExtractionRules.GetOrphanedPlaceHolders(tbStorageSubfolders.Text, profile.TaskSaveAttachments.StorageManager.FileContentExtractionRules.Items, TextExtractionRule.ContentTypes.PlainText);
                    if (orphanederPlaceHolders != null && orphanederPlaceHolders.Any())
                    {
                        valid = false;
                        MessageBox.Show(
                            GlobalStrings.FolgendePlatzhalterSindVerwaist + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, orphanederPlaceHolders),
                            GlobalStrings.Hinweis,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                }

                {
                    // The filename is checked even when empty. The subfolder check above is
                    // skipped for blank text.
                    List<string> orphanederPlaceHolders = TextExtractionRules.GetOrphanedPlaceHolders(tbStorageFilename.Text, profile.TaskSaveAttachments.StorageManager.FileContentExtractionRules.Items, TextExtractionRule.ContentTypes.PlainText);
                    if (orphanederPlaceHolders != null && orphanederPlaceHolders.Any())
                    {
                        valid = false;
                        MessageBox.Show(
                            GlobalStrings.FolgendePlatzhalterSindVerwaist + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, orphanederPlaceHolders),
                            GlobalStrings.Hinweis,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// Returns the caption unchanged; this view adds nothing to it.
        /// </summary>
        public string GetFormattedCaption(string caption)
        {
            return caption;
        }

        #endregion


        #region Events

        private void cmsMain_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Fills Items first and then binds a list copied from Items as the DataSource. That
        /// replaces the item list with bound pairs, so SelectedValue can be set and read as the
        /// enum value.
        /// </summary>
        private void SetupCbFileExistsOptions()
        {
            cbFileExistsOptions.Items.Add(new KeyValuePair<string, StorageManager.FileExistsOption>(GlobalStrings.Überschreiben, StorageManager.FileExistsOption.Overwrite));
            cbFileExistsOptions.Items.Add(new KeyValuePair<string, StorageManager.FileExistsOption>(GlobalStrings.NummerierungAnfügen, StorageManager.FileExistsOption.AppendIndex));
            cbFileExistsOptions.Items.Add(new KeyValuePair<string, StorageManager.FileExistsOption>(GlobalStrings.VerarbeitungsdatumAnfügen, StorageManager.FileExistsOption.AppendProcessingDate));
            cbFileExistsOptions.Items.Add(new KeyValuePair<string, StorageManager.FileExistsOption>(GlobalStrings.VerarbeitungsuhrzeitAnfügen, StorageManager.FileExistsOption.AppendProcessingTime));
            cbFileExistsOptions.Items.Add(new KeyValuePair<string, StorageManager.FileExistsOption>(GlobalStrings.VorgangAbbrechen, StorageManager.FileExistsOption.Cancel));

            // Display and value members are set before the DataSource, so the binding uses the
            // pair's Key as text and its Value as the selected value.
            cbFileExistsOptions.DisplayMember = "Key";
            cbFileExistsOptions.ValueMember = "Value";
            cbFileExistsOptions.DataSource = cbFileExistsOptions.Items.Cast<KeyValuePair<string, StorageManager.FileExistsOption>>().ToList();
        }

        /// <summary>
        /// Maps the clicked menu item to a placeholder by comparing names, so every menu item
        /// shares this one handler. Most branches call AddMailPropertyAsText; the subject regex
        /// item uses the regex inserter instead. A name with no branch does nothing.
        /// </summary>
        private void tmiMain_Clicked(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;

            if (tsmi.Name == tmiAbsendername.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.SenderName);
            else if (tsmi.Name == tmiAbsendernameInitialen.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.SenderInitials);
            else if (tsmi.Name == tmiAbsendernamePartL.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.SenderNameLPart);
            else if (tsmi.Name == tmiAbsendernamePartR.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.SenderNameRPart);
            else if (tsmi.Name == tmiAbsenderEMailAdresse.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.SenderEmailAddress);
            else if (tsmi.Name == tmiAbsenderdomäne.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.SenderDomain);

            else if (tsmi.Name == tmiEmpfängerName.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiverName);
            else if (tsmi.Name == tmiEmpfängernameInitialen.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiverInitials);
            else if (tsmi.Name == tmiEmpfängerNamePartL.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiverNameLPart);
            else if (tsmi.Name == tmiEmpfängerNamePartR.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiverNameRPart);
            else if (tsmi.Name == tmiEmpfängerEmailAdresse.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiverEmailAddress);
            else if (tsmi.Name == tmiEmpfängerDomäne.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiverDomain);

            else if (tsmi.Name == tmiBetreffKomplett.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.SubjectComplete);
            else if (tsmi.Name == tmiBetreffL.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.SubjectLPart);
            else if (tsmi.Name == tmiBetreffR.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.SubjectRPart);
            else if (tsmi.Name == tmiSubjectRegex.Name)
                AddEmailRegexProperty(PropertyReader.EmailRegexProperty.SubjectRegex);
            else if (tsmi.Name == tmiEingangsjahr4.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiveYear4);
            else if (tsmi.Name == tmiEingangsjahr2.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiveYear2);
            else if (tsmi.Name == tmiEingangsmonat.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiveMonth);
            else if (tsmi.Name == tmiEingangsmonatsname.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiveMonthName);
            else if (tsmi.Name == tmiEingangsmonatsnameAbgekuerzt.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiveMonthNameAbbreviated);
            else if (tsmi.Name == tmiEingangsvormonat.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiptPrevMonth);
            else if (tsmi.Name == tmiEingangsvormonatsname.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiptPrevMonthName);
            else if (tsmi.Name == tmiEingangsvormonatsnameAbgekuerzt.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiptPrevMonthNameAbbreviated);
            else if (tsmi.Name == tmiEingangstag.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiveDay);
            else if (tsmi.Name == tmiEingangsvortag.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiptPrevDay);
            else if (tsmi.Name == tmiEingangsstunde.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiveHour);
            else if (tsmi.Name == tmiEingangsminute.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiveMinute);
            else if (tsmi.Name == tmiEingangssekunde.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ReceiveSecond);
            else if (tsmi.Name == tmiAktuellesJahr4.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ProcessYear4);
            else if (tsmi.Name == tmiAktuellesJahr2.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ProcessYear2);
            else if (tsmi.Name == tmiAktuellerMonat.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ProcessMonth);
            else if (tsmi.Name == tmiAktuellerMonatsname.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ProcessMonthName);
            else if (tsmi.Name == tmiAktuellerMonatsnameAbgekuerzt.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ProcessMonthNameAbbreviated);
            else if (tsmi.Name == tmiAktuellerTag.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ProcessDay);
            else if (tsmi.Name == tmiAktuelleStunde.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ProcessHour);
            else if (tsmi.Name == tmiAktuelleMinute.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ProcessMinute);
            else if (tsmi.Name == tmiAktuelleSekunde.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.ProcessSecond);
            else if (tsmi.Name == tmiDateinameKomplett.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.FileNameComplete);
            else if (tsmi.Name == tmiDateinameL.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.FileNameLPart);
            else if (tsmi.Name == tmiDateinameR.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.FileNameRPart);
            else if (tsmi.Name == tmiElterordnername.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.FolderName);
            else if (tsmi.Name == tmiPfadtrennzeichen.Name)
                AddMailPropertyAsText(PropertyReader.EmailProperty.DirectorySeparator);
        }

        /// <summary>
        /// Inserts a subject-regex placeholder into the text box named by _insertionTargetMain.
        /// </summary>
        private void AddEmailRegexProperty(PropertyReader.EmailRegexProperty prop)
        {
            TextBox textbox;
            if (_insertionTargetMain == InsertionTargetMain.Subfolders)
                textbox = tbStorageSubfolders;
            else
                textbox = tbStorageFilename;

            // The inserted text is the regex start marker, a sample pattern with two groups, the
            // end marker and a sample replacement, all meant to be edited by the user.
            string placeholder = PropertyReader.GetFullEmailRegexProperty(prop) + @"(\w{3})(\w{3})" + PropertyReader.GetRegexEndProperty() + @"$1\$2";

            // Starts from the caret and moves it out of any placeholder it sits in. Example with
            // "<A>x<B>" and the caret at 1: the next ">" is at 2 and the next "<" at 4. Since 2 <
            // 4 the caret is inside <A>, so the insert goes to 4. With no later "<" it goes just
            // past the ">". A caret outside any placeholder stays put.
            int insertPosition = textbox.SelectionStart;

            // Platzhalter nicht zwischen zwei Platzhaltern einfügen sondern nur angrenzend an einen Platzhalter
            int nextOpenTagPosition = textbox.Text.IndexOf("<", insertPosition);
            int nextClosingTagPosition = textbox.Text.IndexOf(">", insertPosition);
            // If there is no later ">" at all, the caret cannot be inside a placeholder and is
            // used as is.
            if (nextClosingTagPosition > -1)
            {
                if (nextOpenTagPosition != -1 && nextClosingTagPosition < nextOpenTagPosition)
                    insertPosition = nextOpenTagPosition;
                else if (nextOpenTagPosition == -1)
                    insertPosition = nextClosingTagPosition + 1;
            }

            // With a selection, the adjusted position is ignored: the selected text is replaced at
            // SelectionStart.
            if (textbox.SelectionLength > 0)
            {
                // Computed before Text is set, because assigning Text resets the selection, so the
                // new caret position would be lost.
                int proposedInsertPösition = textbox.SelectionStart + placeholder.Length;

                // SelectionStart and SelectionLength are read while this expression is evaluated,
                // before the assignment changes them. The assignment also raises TextChanged and
                // so refreshes the preview.
                textbox.Text = textbox.Text.Remove(textbox.SelectionStart, textbox.SelectionLength).Insert(textbox.SelectionStart, placeholder);

                textbox.SelectionStart = proposedInsertPösition;
            }
            else
            {
                textbox.Text = textbox.Text.Insert(insertPosition, placeholder);

                // Leaves the caret right after the inserted placeholder.
                textbox.SelectionStart = insertPosition + placeholder.Length;
            }
        }

        /// <summary>
        /// Inserts a file-content placeholder for the rule with the given ID, using the same
        /// position rules as the regex inserter.
        /// </summary>
        private void AddFileContentPlaceholderAsText(int ruleId)
        {
            TextBox textbox;
            if (_insertionTargetMain == InsertionTargetMain.Subfolders)
                textbox = tbStorageSubfolders;
            else
                textbox = tbStorageFilename;

            // The ID comes from a menu item's Tag. If the rule no longer exists in the profile,
            // nothing is inserted.
            TextExtractionRule rule = _profile.TaskSaveAttachments.StorageManager.FileContentExtractionRules.Items.FirstOrDefault(r => r.ID == ruleId);
            if (rule == null)
                return;

            // For a rule with ID 3 named Invoice this yields "<FRuleId:3(Invoice)>".
            string placeholder = $"<FRuleId:{rule.ID}({rule.Name})>";

            int insertPosition = textbox.SelectionStart;

            // Platzhalter nicht zwischen zwei Platzhaltern einfügen sondern nur angrenzend an einen Platzhalter
            int nextOpenTagPosition = textbox.Text.IndexOf("<", insertPosition);
            int nextClosingTagPosition = textbox.Text.IndexOf(">", insertPosition);
            if (nextClosingTagPosition > -1)
            {
                if (nextOpenTagPosition != -1 && nextClosingTagPosition < nextOpenTagPosition)
                    insertPosition = nextOpenTagPosition;
                else if (nextOpenTagPosition == -1)
                    insertPosition = nextClosingTagPosition + 1;
            }

            if (textbox.SelectionLength > 0)
            {
                int proposedInsertPösition = textbox.SelectionStart + placeholder.Length;

                textbox.Text = textbox.Text.Remove(textbox.SelectionStart, textbox.SelectionLength).Insert(textbox.SelectionStart, placeholder);

                textbox.SelectionStart = proposedInsertPösition;
            }
            else
            {
                textbox.Text = textbox.Text.Insert(insertPosition, placeholder);

                textbox.SelectionStart = insertPosition + placeholder.Length;
            }
        }

        /// <summary>
        /// Opens the placeholder menu for the subfolder box and points insertions there.
        /// </summary>
        private void lblSubfolders_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _insertionTargetMain = InsertionTargetMain.Subfolders;

            // The file-content submenu is rebuilt on every opening, so it shows the current rules.
            // It is only shown for attachment downloads with the checkbox on.
            if (TaskType == Task.Types.DownloadAttachment && chkUseFileContentPlaceholders.Checked)
            {
                IntegrateDataPlaceholdersIntoMenu();
                tmiFileContent.Visible = true;
            }
            else
            {
                tmiFileContent.Visible = false;
            }

            // Subject regex and path separator items apply only to subfolders, so they are shown
            // here and hidden for the filename.
            tmiSubjectRegex.Visible = tmiPfadtrennzeichen.Visible = tmiLine.Visible = true;

            // Opens the menu just below the link.
            cmsMain.Show(lblSubfolders, 0, lblSubfolders.Height + 1);
        }

        private void lblFilename_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _insertionTargetMain = InsertionTargetMain.Filename;

            if (TaskType == Task.Types.DownloadAttachment && chkUseFileContentPlaceholders.Checked)
            {
                IntegrateDataPlaceholdersIntoMenu();
                tmiFileContent.Visible = true;
            }
            else
            {
                tmiFileContent.Visible = false;
            }

            tmiSubjectRegex.Visible = tmiPfadtrennzeichen.Visible = tmiLine.Visible = false;
            // Filename placeholders are offered only when there is an attachment filter, or when
            // the host supplied no check.
            tmiDateiname.Visible = GetHasAttachmentFilter == null || GetHasAttachmentFilter();

            cmsMain.Show(lblFilename, 0, lblFilename.Height + 1);
        }

        /// <summary>
        /// Moves focus to the subfolder box, so the box rather than the link holds focus while the
        /// menu inserts into it.
        /// </summary>
        private void lblSubfolders_MouseUp(object sender, MouseEventArgs e)
        {
            tbStorageSubfolders.Focus();
        }

        private void lblFilename_MouseUp(object sender, MouseEventArgs e)
        {
            tbStorageFilename.Focus();
        }

        /// <summary>
        /// The preview values change only when the dialog closes with OK. The preview is rebuilt
        /// either way.
        /// </summary>
        private void lblPreviewFilename_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (frmPreviewFileName frm = new frmPreviewFileName { PreviewFileName = _previewFilename, PreviewSubject = _previewSubject })
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    _previewFilename = frm.PreviewFileName;
                    _previewSubject = frm.PreviewSubject;
                }
            }

            UpdatePreviewPath();
        }

        /// <summary>
        /// Rebuilds the file-content submenu from the profile's attachment rules. Clearing it first
        /// stops items from piling up across openings.
        /// </summary>
        private void IntegrateDataPlaceholdersIntoMenu()
        {
            tmiFileContent.DropDownItems.Clear();

            foreach (TextExtractionRule rule in _profile.TaskSaveAttachments.StorageManager.FileContentExtractionRules.Items)
            {
                ToolStripItem menuItem = tmiFileContent.DropDownItems.Add(rule.Name);
                // The rule ID is kept in Tag, and the click handler reads it back to find the rule
                // when the item is clicked.
                menuItem.Tag = rule.ID;
                menuItem.Click += (s, e) => { AddFileContentPlaceholderAsText((int)(s as ToolStripItem).Tag); };
            }
        }

        /// <summary>
        /// Builds a sample full path from the current boxes and the sample filename and subject.
        /// </summary>
        private void UpdatePreviewPath()
        {
            try
            {
                // Only e-mail saving adds an extension, taken from the task's file type.
                // Attachment previews pass an empty extension.
                string fileExtension = "";

                if (TaskType == Task.Types.SaveEmail)
                    fileExtension = TaskSaveEmails.GetFileTypeAsFileExtension(_profile.TaskSaveEmails.FileType);

                StorageManager storageManager;
                if (TaskType == Task.Types.DownloadAttachment)
                    storageManager = _profile.TaskSaveAttachments.StorageManager;
                else
                    storageManager = _profile.TaskSaveEmails.StorageManager;

                // The text boxes are passed as typed, not trimmed, unlike in GetControlValues.
                lblPathPreview.Text = storageManager.GetTestPath(TaskType, tbStorageDirectory.Text, tbStorageSubfolders.Text, tbStorageFilename.Text, fileExtension, _previewFilename, _previewSubject);
            }
            catch (Exception ex)
            {
                // Any failure, such as invalid path characters, shows a fixed message instead of a
                // path and is written to the error log.
                lblPathPreview.Text = GlobalStrings.UngültigeZeichenImPfad;
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        /// <summary>
        /// The designer wires the directory, subfolder and filename boxes to this handler, so an
        /// edit in any of them refreshes both the preview and the parent-folder panel.
        /// </summary>
        private void tbStorageDirectory_TextChanged(object sender, EventArgs e)
        {
            UpdatePreviewPath();
            UpdateParentPlaceholderVisibility();
        }

        /// <summary>
        /// The dialog starts at the current directory text, and its SelectedPath is copied back
        /// whichever button closed it.
        /// </summary>
        private void btnSelectStorageDirectory_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = tbStorageDirectory.Text };
            dialog.ShowDialog(this);
            tbStorageDirectory.Text = dialog.SelectedPath;
        }

        private void btnSelectParentFolderNameToStopAt_Click(object sender, EventArgs e)
        {
            // The wait cursor covers opening the folder picker. The finally block restores it even
            // if the form throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                using (frmSelectEmailFolder frmSelect = new frmSelectEmailFolder())
                {
                    DialogResult result = frmSelect.ShowDialog();
                    // Any result except Cancel is accepted, and only a non-blank folder name
                    // replaces the text.
                    if (result != DialogResult.Cancel)
                    {
                        if (!string.IsNullOrWhiteSpace(frmSelect.SelectedFolderName))
                        {
                            tbParentFolderNameToStopAt.Text = frmSelect.SelectedFolderName.Trim().Trim('\\');
                        }
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the stop-at-parent-folder panel only while the subfolder or filename text uses the
        /// parent-folder placeholder.
        /// </summary>
        private void UpdateParentPlaceholderVisibility()
        {
            // Platzhalter Eltern-Ordnername
            string parentFolderPlaceholder = $"<{PropertyReader.EmailProperty.FolderName.ToString()}";

            // Ist der Platzhalter "Eltern-Ordnername" in dem Pfad enthalten?
            tpnlIgnorePlaceholders.Visible = (tbStorageSubfolders.Text + tbStorageFilename.Text).Contains(parentFolderPlaceholder);
        }

        /// <summary>
        /// Toggling the checkbox enables or disables the configure button.
        /// </summary>
        private void chkUseFileContentPlaceholders_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlEnablement();
        }

        /// <summary>
        /// The editor works on a serialized copy, so closing it with Cancel leaves the profile's
        /// rules unchanged.
        /// </summary>
        private void btnConfigureFileContentPlaceholders_Click(object sender, EventArgs e)
        {
            using (frmExtractionRules frm = new frmExtractionRules { Rules = Serializer.GetObjectCopy(_profile.TaskSaveAttachments.StorageManager.FileContentExtractionRules.Items) })
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    _profile.TaskSaveAttachments.StorageManager.FileContentExtractionRules.Items = frm.Rules;

                    // Placeholders in both boxes are rewritten against the new rule list, for
                    // example when a rule was renamed.
                    tbStorageSubfolders.Text = TextExtractionRules.GetWithPlaceHoldersUpdated(tbStorageSubfolders.Text, _profile.TaskSaveAttachments.StorageManager.FileContentExtractionRules, TextExtractionRule.ContentTypes.PlainText);
                    tbStorageFilename.Text = TextExtractionRules.GetWithPlaceHoldersUpdated(tbStorageFilename.Text, _profile.TaskSaveAttachments.StorageManager.FileContentExtractionRules, TextExtractionRule.ContentTypes.PlainText);

                    UpdatePreviewPath();
                }
            }
        }

        #endregion


        #region Enums

        /// <summary>
        /// Which text box the placeholder menu writes into.
        /// </summary>
        private enum InsertionTargetMain
        {
            Subfolders,
            Filename
        }

        #endregion



        /// <summary>
        /// The file-content checkbox and button exist only for attachment downloads; the button is
        /// usable only while the checkbox is on.
        /// </summary>
        private void UpdateControlEnablement()
        {
            chkUseFileContentPlaceholders.Visible = btnConfigureFileContentPlaceholders.Visible = TaskType == Task.Types.DownloadAttachment;

            btnConfigureFileContentPlaceholders.Enabled = chkUseFileContentPlaceholders.Checked;
        }
    }
}
