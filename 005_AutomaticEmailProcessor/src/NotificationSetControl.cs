/*
 * Shows and edits a profile's notification settings: four events (success, error, no match,
 * missing attachments), each with a checkbox and a recipient combo box, plus an optional sound
 * file. SetControlValues binds each combo to a shared recipient list from ProfileManager's
 * settings, fills in the profile's values and starts the Delay timer. IsValid checks that every
 * checked option has its text filled in. GetControlValues writes the values back into the profile
 * and adds new recipients to the shared lists. Each input is enabled only while its checkbox is
 * checked, and the constructor starts them all disabled.
 */
using System;
using System.Windows.Forms;
using CysaVik;

/// <summary>
/// Zobrazi sadu notifikacnich nastaveni.
/// </summary>
public partial class NotificationSetControl : UserControl, IProfileSettingsView
{
    /// <summary>
    /// Vytvori novou instanci tridy <see cref="NotificationSetControl"/>.
    /// </summary>
    public NotificationSetControl()
    {
        InitializeComponent();

        // Starts all inputs disabled to match the unchecked boxes. The CheckedChanged handlers
        // enable them only when a box actually changes, so a profile value of false leaves its
        // input disabled.
        txtRecipientsOnSuccess.Enabled = txtRecipientsOnError.Enabled = txtRecipientsOnNoMatch.Enabled = txtRecipientsOnMissingAttachments.Enabled = flpSound.Enabled = false;
    }

    private void Control_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Prenese hodnoty ovladacich prvku do datoveho modelu profilu.
    /// </summary>
    /// <param name="profile">Profil, do jehoz nastaveni se hodnoty ovladacich prvku ukladaji.</param>
    public void GetControlValues(Profile profile)
    {
        // A recipient string is added to the shared list only when its box is checked, the text is
        // not blank and the text differs from what the profile already stores. Settings are saved
        // after each addition, so up to four saves can happen in one call.
        if ((chkNotifyOnSuccess.Checked) && (!string.IsNullOrWhiteSpace(txtRecipientsOnSuccess.Text)) && (profile.NotificationOptions.RecipientsOnSuccess != txtRecipientsOnSuccess.Text))
        {
            ProfileManager.Instance.GetSettings().AddNotificationRecipient(ProfileManager.Instance.GetSettings().NotificationRecipientsOnSuccess, txtRecipientsOnSuccess.Text);
            ProfileManager.Instance.GetSettings().Save();
        }
        if ((chkNotifyOnError.Checked) && (!string.IsNullOrWhiteSpace(txtRecipientsOnError.Text)) && (profile.NotificationOptions.RecipientsOnError != txtRecipientsOnError.Text))
        {
            ProfileManager.Instance.GetSettings().AddNotificationRecipient(ProfileManager.Instance.GetSettings().NotificationRecipientsOnError, txtRecipientsOnError.Text);
            ProfileManager.Instance.GetSettings().Save();
        }
        if ((chkNotifyOnNoMatch.Checked) && (!string.IsNullOrWhiteSpace(txtRecipientsOnNoMatch.Text)) && (profile.NotificationOptions.RecipientsOnNoMatch != txtRecipientsOnNoMatch.Text))
        {
            ProfileManager.Instance.GetSettings().AddNotificationRecipient(ProfileManager.Instance.GetSettings().NotificationRecipientsOnNoMatch, txtRecipientsOnNoMatch.Text);
            ProfileManager.Instance.GetSettings().Save();
        }
        if ((chkNotifyOnMissingAttachments.Checked) && (!string.IsNullOrWhiteSpace(txtRecipientsOnMissingAttachments.Text)) && (profile.NotificationOptions.RecipientsOnMissingAttachments != txtRecipientsOnMissingAttachments.Text))
        {
            ProfileManager.Instance.GetSettings().AddNotificationRecipient(ProfileManager.Instance.GetSettings().NotificationRecipientsOnMissingAttachments, txtRecipientsOnMissingAttachments.Text);
            ProfileManager.Instance.GetSettings().Save();
        }

        // These writes happen whatever the checkbox states are, so recipient text and the sound
        // filename are kept even for disabled options. This method does no validation itself, so
        // IsValid must be called first to reject a checked option with blank text.
        profile.NotificationOptions.NotifyOnSuccess = chkNotifyOnSuccess.Checked;
        profile.NotificationOptions.RecipientsOnSuccess = txtRecipientsOnSuccess.Text;
        profile.NotificationOptions.NotifyOnError = chkNotifyOnError.Checked;
        profile.NotificationOptions.RecipientsOnError = txtRecipientsOnError.Text;
        profile.NotificationOptions.NotifyOnNoMatch = chkNotifyOnNoMatch.Checked;
        profile.NotificationOptions.RecipientsOnNoMatch = txtRecipientsOnNoMatch.Text;
        profile.NotificationOptions.NotifyOnMissingAttachments = chkNotifyOnMissingAttachments.Checked;
        profile.NotificationOptions.RecipientsOnMissingAttachments = txtRecipientsOnMissingAttachments.Text;

        profile.NotificationOptions.PlaySound = chkPlaySound.Checked;
        profile.NotificationOptions.SoundFilename = txtSoundFilename.Text;
    }

    /// <summary>
    /// Z datoveho modelu profilu nastavi ovladacim prvkum odpovidajici hodnoty.
    /// </summary>
    /// <param name="profile">Profil, jehoz nastaveni se nastavuji v ovladacich prvcich.</param>
    public void SetControlValues(Profile profile)
    {
        // The data sources are set before Text. Binding a list can change the combo's text, and
        // the Text assignments that follow replace it with the profile's stored value.
        txtRecipientsOnSuccess.DataSource = ProfileManager.Instance.GetSettings().NotificationRecipientsOnSuccess;
        txtRecipientsOnError.DataSource = ProfileManager.Instance.GetSettings().NotificationRecipientsOnError;
        txtRecipientsOnNoMatch.DataSource = ProfileManager.Instance.GetSettings().NotificationRecipientsOnNoMatch;
        txtRecipientsOnMissingAttachments.DataSource = ProfileManager.Instance.GetSettings().NotificationRecipientsOnMissingAttachments;
        // Each Checked assignment raises CheckedChanged only when the value changes, which enables
        // or disables the matching input.
        chkNotifyOnSuccess.Checked = profile.NotificationOptions.NotifyOnSuccess;
        txtRecipientsOnSuccess.Text = profile.NotificationOptions.RecipientsOnSuccess;
        chkNotifyOnError.Checked = profile.NotificationOptions.NotifyOnError;
        txtRecipientsOnError.Text = profile.NotificationOptions.RecipientsOnError;
        chkNotifyOnNoMatch.Checked = profile.NotificationOptions.NotifyOnNoMatch;
        txtRecipientsOnNoMatch.Text = profile.NotificationOptions.RecipientsOnNoMatch;
        chkNotifyOnMissingAttachments.Checked = profile.NotificationOptions.NotifyOnMissingAttachments;
        txtRecipientsOnMissingAttachments.Text = profile.NotificationOptions.RecipientsOnMissingAttachments;

        chkPlaySound.Checked = profile.NotificationOptions.PlaySound;
        txtSoundFilename.Text = profile.NotificationOptions.SoundFilename;

        // Starts the 10 ms timer. Delay_Tick then clears the text selection left in the combos
        // after they were filled.
        Delay.Enabled = true;
    }

    /// <summary>
    /// Validuje ovladaci prvky.
    /// </summary>
    /// <returns>Hodnota typu <c>bool</c> ohledne validace ovladacich prvku.</returns>
    public bool IsValid(Profile profile)
    {
        // Both checks always run, so one call can show two message boxes before it returns false.
        var valid = true;

        // Any checked event whose recipient text is empty or whitespace fails the check, and only
        // one message is shown no matter how many of them fail.
        if (
                (chkNotifyOnSuccess.Checked && string.IsNullOrWhiteSpace(txtRecipientsOnSuccess.Text)) ||
                (chkNotifyOnError.Checked && string.IsNullOrWhiteSpace(txtRecipientsOnError.Text)) ||
                (chkNotifyOnMissingAttachments.Checked && string.IsNullOrWhiteSpace(txtRecipientsOnMissingAttachments.Text)) ||
                (chkNotifyOnNoMatch.Checked && string.IsNullOrWhiteSpace(txtRecipientsOnNoMatch.Text))
            )
        {
            valid = false;
            MessageBox.Show(ResourceText.NotificationOptions_RecipientsRequired());
        }

        // The filename is only checked for being non-blank. The file is not checked for existence.
        if (chkPlaySound.Checked && string.IsNullOrWhiteSpace(txtSoundFilename.Text))
        {
            valid = false;
            MessageBox.Show(ResourceText.NotificationOptions_FilenameRequired());
        }

        return valid;
    }

    /// <summary>
    /// Vraci zformatovany text nadpisu.
    /// </summary>
    /// <param name="format">Format textu nadpisu.</param>
    /// <returns>Zformatovany text nadpisu.</returns>
    public string GetFormattedCaption(string format)
    {
        // Counts the checked options among the five boxes, so the count is 0 to 5.
        var count = 0;
        foreach (var checkBox in new CheckBox[]
        {
            chkNotifyOnSuccess,
            chkNotifyOnError,
            chkNotifyOnNoMatch,
            chkNotifyOnMissingAttachments,
            chkPlaySound
        })
        {
            if (checkBox.Checked)
            {
                count++;
            }
        }

        // For example, the format "Notifications ({0})" with the success and sound boxes checked
        // gives "Notifications (2)". Every occurrence of the decoded resource string is then
        // removed from the result.
        return string.Format(format, count).Replace(StringResourceDecoder.GetString(-1819896260), string.Empty);
    }

    private void TxtRecipientsOnSuccess_Leave(object sender, EventArgs e)
    {
        // Clears any selection highlight in the combo when focus leaves it. The other three Leave
        // handlers do the same for their own combos.
        txtRecipientsOnSuccess.SelectionLength = 0;
    }

    private void TxtRecipientsOnNoMatch_Leave(object sender, EventArgs e)
    {
        txtRecipientsOnNoMatch.SelectionLength = 0;
    }

    private void TxtRecipientsOnError_Leave(object sender, EventArgs e)
    {
        txtRecipientsOnError.SelectionLength = 0;
    }

    private void TextBox3_Leave(object sender, EventArgs e)
    {
        txtRecipientsOnMissingAttachments.SelectionLength = 0;
    }

    private void Delay_Tick(object sender, EventArgs e)
    {
        // Turns itself off first, so the timer fires only once for each SetControlValues call.
        Delay.Enabled = false;

        txtRecipientsOnSuccess.SelectionLength = 0;
        txtRecipientsOnError.SelectionLength = 0;
        txtRecipientsOnNoMatch.SelectionLength = 0;
        txtRecipientsOnMissingAttachments.SelectionLength = 0;
    }

    private void BtnChooseSoundFile_Click(object sender, EventArgs e)
    {
        // The dialog opens on the current filename and shows only files that match the resource
        // filter.
        var OpenFileDialog = new OpenFileDialog
        {
            FileName = txtSoundFilename.Text,
            Filter = ResourceText.FilterFilesWav()
        };
        // The text box changes only when the user confirms. On cancel the previous filename stays.
        if (OpenFileDialog.ShowDialog(this) == DialogResult.OK)
        {
            txtSoundFilename.Text = OpenFileDialog.FileName;
        }
    }

    private void chkNotifyOnSuccess_CheckedChanged(object sender, EventArgs e)
    {
        // Turns the recipient input on or off with its checkbox. The handlers below follow the
        // same pattern for their own options.
        txtRecipientsOnSuccess.Enabled = chkNotifyOnSuccess.Checked;
    }

    private void chkNotifyOnError_CheckedChanged(object sender, EventArgs e)
    {
        txtRecipientsOnError.Enabled = chkNotifyOnError.Checked;
    }

    private void chkNotifyOnNoMatch_CheckedChanged(object sender, EventArgs e)
    {
        txtRecipientsOnNoMatch.Enabled = chkNotifyOnNoMatch.Checked;
    }

    private void chkNotifyOnMissingAttachments_CheckedChanged(object sender, EventArgs e)
    {
        txtRecipientsOnMissingAttachments.Enabled = chkNotifyOnMissingAttachments.Checked;
    }

    private void chkPlaySound_CheckedChanged(object sender, EventArgs e)
    {
        // Enables or disables the whole sound panel as one unit, which covers both the filename
        // box and the browse button.
        flpSound.Enabled = chkPlaySound.Checked;
    }
}
