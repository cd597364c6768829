/*
 * Moves the notification settings of an Options object into a set of WinForms controls and back,
 * and sends a test message built from the values on screen. LoadOptions copies each setting into
 * its control and decrypts the password. SaveOptions reads the controls back, encrypts the
 * password again, and picks the account type from the custom radio button alone. The constructor
 * binds the encryption list before anything else runs, so LoadOptions can set the combo box's
 * SelectedValue and SaveOptions can cast it back to the enum. The test-send button is enabled only
 * while the custom account option is checked.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CysaVik;

public sealed partial class NotificationsOptionsControl : UserControl, IOptionsStore
{
    /// <summary>
    /// Holds the last recipient that was accepted, so the next test prompt starts with it filled
    /// in. It stays empty until a non-blank address has been entered.
    /// </summary>
    string lastTestRecipient = string.Empty;

    public NotificationsOptionsControl()
    {
        InitializeComponent();
        InitializeEncryptionComboBox();
    }

    public void SaveOptions(Options options)
    {
        OptionsNotifications notifications = options.Notifications;
        // Every state other than the custom button being checked is saved as GoogleGmail.
        notifications.AccountType = customAccountRadioButton.Checked ? OptionsNotifications.AccountTypes.Custom : OptionsNotifications.AccountTypes.GoogleGmail;
        notifications.Host = hostTextBox.Text;
        notifications.Port = ((int)portNumericUpDown.Value);
        notifications.SMTPEncryption = (OptionsNotifications.SMTPEncryptions)encryptionComboBox.SelectedValue;
        notifications.UserName = userNameTextBox.Text;
        notifications.Password = OptionsNotifications.GetPasswordEncrypted(passwordTextBox.Text);
        notifications.SenderName = senderNameTextBox.Text;
        notifications.SenderEmailAddress = senderEmailAddressTextBox.Text;
    }

    public void LoadOptions(Options options)
    {
        OptionsNotifications notifications = options.Notifications;
        customAccountRadioButton.Checked = notifications.AccountType == OptionsNotifications.AccountTypes.Custom;
        gmailAccountRadioButton.Checked = notifications.AccountType == OptionsNotifications.AccountTypes.GoogleGmail;
        hostTextBox.Text = notifications.Host;
        // NumericUpDown throws if a stored port falls outside the Minimum and Maximum set in
        // InitializeComponent.
        portNumericUpDown.Value = notifications.Port;
        encryptionComboBox.SelectedValue = notifications.SMTPEncryption;
        userNameTextBox.Text = notifications.UserName;
        passwordTextBox.Text = notifications.GetPasswordDecrypted();
        senderNameTextBox.Text = notifications.SenderName;
        senderEmailAddressTextBox.Text = notifications.SenderEmailAddress;
    }

    public bool ValidateMappings()
    {
        return true;
    }

    void InitializeEncryptionComboBox()
    {
        encryptionComboBox.DisplayMember = StringResourceDecoder.GetString(-1819877829);
        encryptionComboBox.ValueMember = StringResourceDecoder.GetString(-1819883158);
        // The data source holds one pair per enum value, carrying the value and its description
        // text.
        encryptionComboBox.DataSource = Enum.GetValues(typeof(OptionsNotifications.SMTPEncryptions)).Cast<OptionsNotifications.SMTPEncryptions>().Select((encryption) => new IdLabelPair<OptionsNotifications.SMTPEncryptions, string>(encryption, OptionsNotifications.GetSMTPEncryptionsDescription(encryption))).ToList();
    }

    async void SendTestMessageButton_Click(object sender, EventArgs e)
    {
        Parent.Cursor = Cursors.WaitCursor;
        try
        {
            string recipient = lastTestRecipient;
            // The prompt repeats while the entry is blank or whitespace. Cancelling returns at
            // once, and the finally block still resets the cursor.
            do
            {
                if (InputDialog.ShowInputDialog(ref recipient, ResourceText.EnterEmailAddressForRecepientOfTestMessage(), ResourceText.EnterEmailAddressForRecepientOfTestMessageExample() + StringResourceDecoder.GetString(-1819908494)) != DialogResult.OK) return;
            }
            while (string.IsNullOrWhiteSpace(recipient));
            lastTestRecipient = recipient;
            Globals.TheApplicationInstance.StatusText += Globals.NewLine + StringResourceDecoder.GetString(-1819904698) + DateTime.Now;
            Misc.UpdateStatusLabel();
            // The test uses the unsaved values in the controls, not the stored Options, so
            // settings can be tried before they are saved.
            var testOptions = new OptionsNotifications
            {
                Host = hostTextBox.Text,
                Port = ((int)portNumericUpDown.Value),
                SMTPEncryption = (OptionsNotifications.SMTPEncryptions)encryptionComboBox.SelectedValue,
                UserName = userNameTextBox.Text,
                Password = OptionsNotifications.GetPasswordEncrypted(passwordTextBox.Text),
                SenderName = senderNameTextBox.Text
            };
            sendTestMessageButton.Enabled = false;
            // The SMTP send runs on a thread-pool thread so the UI stays responsive. The await
            // resumes on the UI thread, where the button can be re-enabled.
            await Task.Run(() => EmailSenderSMTP.SendTestMessage(recipient, testOptions));
            sendTestMessageButton.Enabled = true;
            System.Windows.Forms.MessageBox.Show(ResourceText.TestMessageSuccessful());
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            // The button is re-enabled whichever step failed. The message shows the inner
            // exception's text when there is one, and the outer exception's text otherwise.
            sendTestMessageButton.Enabled = true;
            System.Windows.Forms.MessageBox.Show(ResourceText.ErrorSendingTestEmailMessage() + StringResourceDecoder.GetString(-1819891418) + (ex.InnerException ?? ex).Message);
        }
        finally
        {
            // Any exception from resetting the cursor is swallowed, because an exception that
            // escapes an async void handler is not caught by any caller.
            try
            {
                Parent.Cursor = Cursors.Default;
            }
            catch
            {
            }
        }
    }

    void CustomAccountRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        // Test sending is offered only for the custom account type.
        sendTestMessageButton.Enabled = customAccountRadioButton.Checked;
    }
}
