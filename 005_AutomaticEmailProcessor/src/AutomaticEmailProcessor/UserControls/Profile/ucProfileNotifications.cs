/*
 * Lets the user edit a profile's notification settings: four events (success, error, no match,
 * missing attachments), each with a checkbox and a recipients combo box, plus an optional sound
 * file. SetControlValues binds each combo box to its app-wide recipient list and loads the
 * profile; GetControlValues writes the controls back and adds newly typed recipients to those
 * lists; IsValid checks that every checked option has a recipient or file. The CheckedChanged
 * handlers keep each input enabled only while its checkbox is ticked. A one-shot timer clears
 * combo box text selection after loading.
 */
using AutomaticEmailProcessor.Forms.ProfileConfig;
using AEPShared.Interfaces;
using System;
using System.Windows.Forms;

namespace AutomaticEmailProcessor.UserControls.Profile
{
    public partial class ucProfileNotifications : UserControl, IProfileSettingsView
    { 
        public ucProfileNotifications()
        {
            InitializeComponent(); ;
            // The inputs start disabled to match the unchecked boxes; CheckedChanged fires only
            // when Checked actually changes, so a profile with an option off leaves its input
            // disabled here.
            cbRecipientsOnSuccess.Enabled =
            cbRecipientsOnError.Enabled =
            cbRecipientsOnNoMatch.Enabled =
            cbRecipientsOnMissingAttachments.Enabled = 
            tpnlPlaySound.Enabled = false;
        }

        /// <summary>
        /// The recipient lists are updated before the profile is overwritten, because each check
        /// compares the typed text with the value still stored in the profile. For example, stored
        /// "a@x" and typed "b@x" adds "b@x" to the list; Settings.Save runs once per changed list,
        /// up to four times.
        /// </summary>
        public void GetControlValues(CysaVik.Profile profile)
        {
            // Save new recipients
            // Success
            if (chkNotifyOnSuccess.Checked && !string.IsNullOrWhiteSpace(cbRecipientsOnSuccess.Text) && profile.Notification.RecipientsOnSuccess != cbRecipientsOnSuccess.Text)
            {
                App.Instance.Settings.AddNotificationRecipient(App.Instance.Settings.NotificationRecipientsOnSuccess, cbRecipientsOnSuccess.Text);
                App.Instance.Settings.Save();
            }
            // Error
            if (chkNotifyOnError.Checked && !string.IsNullOrWhiteSpace(cbRecipientsOnError.Text) && profile.Notification.RecipientsOnError != cbRecipientsOnError.Text)
            {
                App.Instance.Settings.AddNotificationRecipient(App.Instance.Settings.NotificationRecipientsOnError, cbRecipientsOnError.Text);
                App.Instance.Settings.Save();
            }
            // No Match
            if (chkNotifyOnNoMatch.Checked && !string.IsNullOrWhiteSpace(cbRecipientsOnNoMatch.Text) && profile.Notification.RecipientsOnNoMatch != cbRecipientsOnNoMatch.Text)
            {
                App.Instance.Settings.AddNotificationRecipient(App.Instance.Settings.NotificationRecipientsOnNoMatch, cbRecipientsOnNoMatch.Text);
                App.Instance.Settings.Save();
            }
            // Missing attachments
            if (chkNotifyOnMissingAttachments.Checked && !string.IsNullOrWhiteSpace(cbRecipientsOnMissingAttachments.Text) && profile.Notification.RecipientsOnMissingAttachments != cbRecipientsOnMissingAttachments.Text)
            {
                App.Instance.Settings.AddNotificationRecipient(App.Instance.Settings.NotificationRecipientsOnMissingAttachments, cbRecipientsOnMissingAttachments.Text);
                App.Instance.Settings.Save();
            }

            // Recipient text is stored even for unchecked options, so it survives while a
            // notification is switched off.
            profile.Notification.NotifyOnSuccess = chkNotifyOnSuccess.Checked;
            profile.Notification.RecipientsOnSuccess = cbRecipientsOnSuccess.Text;
            profile.Notification.NotifyOnError = chkNotifyOnError.Checked;
            profile.Notification.RecipientsOnError = cbRecipientsOnError.Text;
            profile.Notification.NotifyOnNoMatch = chkNotifyOnNoMatch.Checked;
            profile.Notification.RecipientsOnNoMatch = cbRecipientsOnNoMatch.Text;
            profile.Notification.NotifyOnMissingAttachments = chkNotifyOnMissingAttachments.Checked;
            profile.Notification.RecipientsOnMissingAttachments = cbRecipientsOnMissingAttachments.Text;
            
            profile.Notification.PlaySound = chkPlaySound.Checked;
            profile.Notification.SoundFilename = tbSoundFile.Text;
        }

        public void SetControlValues(CysaVik.Profile profile)
        {
            // DataSource is bound before Text is assigned, so the profile's value replaces
            // whatever item the binding selects.
            cbRecipientsOnSuccess.DataSource = App.Instance.Settings.NotificationRecipientsOnSuccess;
            cbRecipientsOnError.DataSource = App.Instance.Settings.NotificationRecipientsOnError;
            cbRecipientsOnNoMatch.DataSource = App.Instance.Settings.NotificationRecipientsOnNoMatch;
            cbRecipientsOnMissingAttachments.DataSource = App.Instance.Settings.NotificationRecipientsOnMissingAttachments;

            // Setting Checked here raises the CheckedChanged handlers, which enable or disable the
            // matching inputs.
            chkNotifyOnSuccess.Checked = profile.Notification.NotifyOnSuccess;
            cbRecipientsOnSuccess.Text = profile.Notification.RecipientsOnSuccess;
            chkNotifyOnError.Checked = profile.Notification.NotifyOnError;
            cbRecipientsOnError.Text = profile.Notification.RecipientsOnError;
            chkNotifyOnNoMatch.Checked = profile.Notification.NotifyOnNoMatch;
            cbRecipientsOnNoMatch.Text = profile.Notification.RecipientsOnNoMatch;
            chkNotifyOnMissingAttachments.Checked = profile.Notification.NotifyOnMissingAttachments;
            cbRecipientsOnMissingAttachments.Text = profile.Notification.RecipientsOnMissingAttachments;

            chkPlaySound.Checked = profile.Notification.PlaySound;
            tbSoundFile.Text = profile.Notification.SoundFilename;
            // Starts the 10 ms timer so the selection is cleared after the assignments above have
            // been processed.
            tmrDeselect.Enabled = true;
        }

        /// <summary>
        /// Only the controls are checked, not the profile. Each failing group shows its own
        /// message, so up to two message boxes can appear before false is returned.
        /// </summary>
        public bool IsValid(CysaVik.Profile profile)
        {
            bool valid = true;

            if (((chkNotifyOnSuccess.Checked && string.IsNullOrWhiteSpace(cbRecipientsOnSuccess.Text)) || (chkNotifyOnError.Checked && string.IsNullOrWhiteSpace(cbRecipientsOnError.Text)) ||
                 (chkNotifyOnMissingAttachments.Checked && string.IsNullOrWhiteSpace(cbRecipientsOnMissingAttachments.Text)) ||
                 (chkNotifyOnNoMatch.Checked && string.IsNullOrWhiteSpace(cbRecipientsOnNoMatch.Text))))
            {
                valid = false;
                MessageBox.Show(GlobalStrings.DieListeDerBenachrichtigungsempfängerDarf);
            }

            if ((chkPlaySound.Checked && string.IsNullOrWhiteSpace(tbSoundFile.Text)))
            {
                valid = false;
                MessageBox.Show(GlobalStrings.EsWurdeKeineAudiodatei);
            }
            return valid;
        }

        private void ucProfileNotifications_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Counts the five checked options and inserts the count at {0}. With caption
        /// "Notifications ({0})" and two options on, the result is "Notifications (2)"; with none
        /// it becomes "Notifications (0)", and the Replace removes " (0)", giving "Notifications".
        /// </summary>
        public string GetFormattedCaption(string caption)
        {
            int count = 0;
            foreach (var control in new CheckBox[] { chkNotifyOnSuccess, chkNotifyOnError, chkNotifyOnMissingAttachments, chkNotifyOnNoMatch, chkPlaySound })
                if (control.Checked)
                    count++;

            return string.Format(caption, count).Replace(" (0)", "");
        }

        /// <summary>
        /// Wired only to the success combo box; clearing SelectionLength leaves its text
        /// unhighlighted once focus moves away. The three handlers below do the same for their own
        /// combo boxes.
        /// </summary>
        private void cbRecipients_Leave(object sender, EventArgs e)
        {
            cbRecipientsOnSuccess.SelectionLength = 0;
        }

        private void cbRecipientsOnError_Leave(object sender, EventArgs e)
        {
            cbRecipientsOnError.SelectionLength = 0;
        }

        private void cbRecipientsOnNoMatch_Leave(object sender, EventArgs e)
        {
            cbRecipientsOnNoMatch.SelectionLength = 0;
        }

        private void cbRecipientsOnMissingAttachments_Leave(object sender, EventArgs e)
        {
            cbRecipientsOnMissingAttachments.SelectionLength = 0;
        }

        /// <summary>
        /// Disables itself first so the tick runs only once per SetControlValues call.
        /// </summary>
        private void tmrDeselect_Tick(object sender, EventArgs e)
        {
            tmrDeselect.Enabled = false;
            cbRecipientsOnSuccess.SelectionLength = 0;
            cbRecipientsOnError.SelectionLength = 0;
            cbRecipientsOnNoMatch.SelectionLength = 0;
            cbRecipientsOnMissingAttachments.SelectionLength = 0;
        }

        /// <summary>
        /// The dialog opens on the current file name; on Cancel the text box keeps its value.
        /// </summary>
        private void btnExecuteSelectSound_Click(object sender, EventArgs e)
        {
            var openDialog = new OpenFileDialog
            {
                FileName = tbSoundFile.Text,
                Filter = GlobalStrings.WaveDateien
            };

            if (openDialog.ShowDialog(this) == DialogResult.OK)
                tbSoundFile.Text = openDialog.FileName;
        }

        /// <summary>
        /// Each handler ties one recipients combo box to its checkbox, so recipients can be entered
        /// only for enabled notifications.
        /// </summary>
        private void chkNotifyOnSuccess_CheckedChanged(object sender, EventArgs e)
        {
            cbRecipientsOnSuccess.Enabled = chkNotifyOnSuccess.Checked;
        }

        private void chkNotifyOnError_CheckedChanged(object sender, EventArgs e)
        {
            cbRecipientsOnError.Enabled = chkNotifyOnError.Checked;
        }

        private void chkNotifyOnNoMatch_CheckedChanged(object sender, EventArgs e)
        {
            cbRecipientsOnNoMatch.Enabled = chkNotifyOnNoMatch.Checked;
        }

        private void chkNotifyOnMissingAttachments_CheckedChanged(object sender, EventArgs e)
        {
            cbRecipientsOnMissingAttachments.Enabled = chkNotifyOnMissingAttachments.Checked;
        }

        /// <summary>
        /// Enables the whole sound panel, covering both the file text box and the browse button.
        /// </summary>
        private void chkExecutePlay_CheckedChanged(object sender, EventArgs e)
        {
            tpnlPlaySound.Enabled = chkPlaySound.Checked;
        }
    }
}
