/*
 * Settings page for what follows a save-emails or save-attachments task: optionally running an
 * external program with parameters and, for attachments only, replacing extracted attachments
 * after a postponement in days. TaskType decides which task's ExecutionManager the controls read
 * from and write to, and Load uses it to show or hide the replacement options, so it needs to be
 * set before the control loads. SetControlValues fills the controls from a Profile,
 * GetControlValues writes them back, and IsValid checks two combinations, showing a message for
 * each one that fails. The CheckedChanged handlers keep each dependent panel enabled in step with
 * its checkbox.
 */
using System;
using System.Windows.Forms;
using CysaVik;
using AEPShared.Interfaces;
using AEPShared.Task;

namespace AutomaticEmailProcessor.UserControls.Profile
{
    public partial class ucProfileSubsequent : UserControl, IProfileSettingsView
    {
        /// <summary>
        /// Any value other than SaveAttachments is handled as the save-emails task throughout this
        /// class.
        /// </summary>
        public Types TaskType { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ucProfileSubsequent" /> class.
        /// </summary>
        public ucProfileSubsequent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the Load event of the ucProfileSubsequent control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ucProfileSubsequent_Load(object sender, EventArgs e)
        {
            // Load reads TaskType only once, so changing it afterwards does not update this
            // visibility.
            chkReplaceExtractedAttachments.Visible = TaskType == Types.SaveAttachments;
            fpnlReplacementPostponement.Visible = TaskType == Types.SaveAttachments;
        }

        /// <summary>
        /// Take the current input (control values) and write it to the corresponding profile task.
        /// </summary>
        /// <param name="profile">Instance of the profile to use for write back.</param>
        public void GetControlValues(Profile profile)
        {
            ExecutionManager executionManager;
            if (TaskType == Types.SaveAttachments)
            {
                // The caption label is updated when values are written back, not when they are
                // loaded.
                lblTaskType.Text = Task.GetTaskTypeAsString(Types.SaveAttachments);

                executionManager = profile.TaskSaveAttachments.ExecutionManager;

                profile.EmailManager.ReplaceExtractedAttachments = chkReplaceExtractedAttachments.Checked;
                // 0 stands for no postponement; e.g. checked with 14 stores 14, while unchecked
                // stores 0 whatever the up-down shows.
                profile.EmailManager.ReplacementPostponement = chkPostponeReplacement.Checked ? (int)udReplacementPostponement.Value : 0;
            }
            else
            {
                lblTaskType.Text = Task.GetTaskTypeAsString(Types.SaveEmails);

                executionManager = profile.TaskSaveEmails.ExecutionManager;
            }

            // ExecutionManager configurations
            executionManager.RunProgram       = chkExecuteRun.Checked;
            executionManager.ProgramFilename  = tbExecuteRun.Text;
            executionManager.ProgramParameter = tbExecutionParameter.Text;
            executionManager.ProgramHidden    = chkExecutionHide.Checked;
            executionManager.RunOnlyOnce      = chkRunOnlyOnce.Checked;
        }

        /// <summary>
        /// Take the profile settings and write it to the corresponding control.
        /// </summary>
        /// <param name="profile">Instance of the profile to use as task source.</param>
        public void SetControlValues(Profile profile)
        {
            ExecutionManager executionManager;
            if (TaskType == Types.SaveAttachments)
            {
                executionManager = profile.TaskSaveAttachments.ExecutionManager;

                // The chained assignment also enables the postponement panel, so the panel is
                // correct even when Checked keeps its old value and CheckedChanged does not fire.
                chkReplaceExtractedAttachments.Checked = fpnlReplacementPostponement.Enabled = profile.EmailManager.ReplaceExtractedAttachments;
                chkPostponeReplacement.Checked         = profile.EmailManager.ReplacementPostponement > 0;
                // NumericUpDown.Value throws ArgumentOutOfRangeException outside 1..730, so other
                // stored values fall back to 1; e.g. stored 0 shows 1 with the postponement box
                // cleared, and stored 1000 shows 1 with it checked.
                udReplacementPostponement.Value        =
                    profile.EmailManager.ReplacementPostponement >= udReplacementPostponement.Minimum && profile.EmailManager.ReplacementPostponement <= udReplacementPostponement.Maximum
                        ? profile.EmailManager.ReplacementPostponement
                        : udReplacementPostponement.Minimum;
            }
            else
            {
                executionManager = profile.TaskSaveEmails.ExecutionManager;
            }

            // ExecutionManager configurations
            chkExecuteRun.Checked         = tpnlExecution.Enabled = executionManager.RunProgram;
            tbExecuteRun.Text             = executionManager.ProgramFilename;
            tbExecutionParameter.Text     = executionManager.ProgramParameter;
            chkExecutionHide.Checked      = executionManager.ProgramHidden;
            chkRunOnlyOnce.Checked        = executionManager.RunOnlyOnce;
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if is valid, <c>false</c> otherwise.
        /// </returns>
        public bool IsValid(Profile profile)
        {
            // Reads the profile's zip settings rather than controls on this page: true when
            // archives are unpacked and the archive itself is not kept.
            var isTaskAttachValidDeletingCheck = profile.TaskSaveAttachments.ZipManager.UnpackZipArchives && !profile.TaskSaveAttachments.ZipManager.StoreZipArchive;
            // Replacing extracted attachments is rejected only for SaveAttachments and only in the
            // zip case above; the save-emails task passes this check.
            var isTaskAttachValid              = TaskType != Types.SaveAttachments || !(chkReplaceExtractedAttachments.Checked && isTaskAttachValidDeletingCheck);
            if (!isTaskAttachValid)
                MessageBox.Show(GlobalStrings.ZipAuslagerungNurWenn, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // Both checks run, so both messages may appear before false is returned.
            var containsPlaceholder       = tbExecutionParameter.Text.Contains("<ParentDirectory>") ||
                                            tbExecutionParameter.Text.Contains("<Filename>");
            // Running only once cannot be combined with a parameter holding a per-file
            // placeholder.
            var isTaskExecutionRunOnceCheck = !(chkRunOnlyOnce.Checked && containsPlaceholder);
            if (!isTaskExecutionRunOnceCheck)
                MessageBox.Show(GlobalStrings.PfadverwendungNurWenn, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return isTaskAttachValid && isTaskExecutionRunOnceCheck;
        }

        /// <summary>
        /// Post-processing of the caption before setting to tab item.
        /// </summary>
        /// <param name="caption">Caption to post-process.</param>
        /// <returns>The caption string after post-processing.</returns>
        public string GetFormattedCaption(string caption)
        {
            // Returns the caption unchanged.
            return caption;
        }

        private void btnExecuteSelectProgram_Click(object sender, EventArgs e)
        {
            // Opens at the current path; on cancel the text box keeps its value.
            var dialog = new OpenFileDialog {FileName = tbExecuteRun.Text};
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                tbExecuteRun.Text = dialog.FileName;
            }
        }

        private void tmiExecution_Click(object sender, EventArgs e)
        {
            ExecutionManager.ProgramParamProperty programParamProperty;

            // Items are told apart by Name; any item other than the filename item yields
            // ParentDirectory.
            if (((ToolStripMenuItem) sender).Name == tmiExecutionFilename.Name)
            {
                programParamProperty = ExecutionManager.ProgramParamProperty.Filename;
            }
            else
            {
                programParamProperty = ExecutionManager.ProgramParamProperty.ParentDirectory;
            }
            // The enum member name in angle brackets, e.g. Filename gives "<Filename>", the same
            // text IsValid searches for.
            var placeholderString  = $"<{programParamProperty.ToString()}>";
            // Setting Text moves the caret, so its position is saved first; with the caret at 5,
            // inserting "<Filename>" (10 characters) leaves it at 15.
            var cursorPos          = tbExecutionParameter.SelectionStart;
            // Inserts at the caret without removing any selected text.
            tbExecutionParameter.Text = tbExecutionParameter.Text.Insert(tbExecutionParameter.SelectionStart, placeholderString);
            tbExecutionParameter.SelectionStart = cursorPos + placeholderString.Length;
        }

        private void lblExecutePlaceholder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the placeholder menu one pixel below the link label.
            cmsExecution.Show(lblExecutePlaceholder, 0, lblExecutePlaceholder.Height + 1);
        }

        private void lblExecutePlaceholder_MouseUp(object sender, MouseEventArgs e)
        {
            // Returns focus to the parameter box after the link is clicked.
            tbExecutionParameter.Focus();
        }

        private void chkExecuteRun_CheckedChanged(object sender, EventArgs e)
        {
            tpnlExecution.Enabled = chkExecuteRun.Checked;
        }

        private void chkReplaceExtractedAttachments_CheckedChanged(object sender, EventArgs e)
        {
            fpnlReplacementPostponement.Enabled = chkReplaceExtractedAttachments.Checked;
        }
    }
}
