/*
 * Copies the ZIP archive printing options of a profile's print task between that profile and this
 * view's controls. SetControlValues loads them into the controls, GetControlValues writes them
 * back, and IsValid checks the filename filter before saving.
 */
using CysaVik;
using System.Data;
using System.Text;
using System.Windows.Forms;

public sealed partial class ZipOptionsSettingsControl : UserControl, IProfileSettingsView
{
    public ZipOptionsSettingsControl()
    {
        InitializeComponent();
    }

    public void GetControlValues(Profile profile)
    {
        var profileZipOptions = profile.TaskPrint.ZipOptions;
        profileZipOptions.PrintZipArchives = this.printZipArchivesCheckBox.Checked;
        // The password is encrypted here and decrypted in SetControlValues with the same decoded
        // key, so the two calls must stay paired.
        profileZipOptions.Password = EncryptionHelper.Encrypt(this.passwordTextBox.Text, StringResourceDecoder.GetString(-1819895737));
        // The filter control's secondary value maps to FilterForFilename and its primary value to
        // FilterForFilenameDNC, mirroring SetControlValues.
        profileZipOptions.FilterForFilename = this.filenameFilterControl.GetSecondaryValue();
        profileZipOptions.FilterForFilenameDNC = this.filenameFilterControl.GetPrimaryValue();
        profileZipOptions.EvaluateLeadingAndTrailingSpaces = this.evaluateSpacesCheckBox.Checked;
    }

    public void SetControlValues(Profile profile)
    {
        var profileZipOptions = profile.TaskPrint.ZipOptions;
        this.printZipArchivesCheckBox.Checked = profileZipOptions.PrintZipArchives;
        this.passwordTextBox.Text = EncryptionHelper.Decrypt(profileZipOptions.Password, StringResourceDecoder.GetString(-1819895737));
        this.filenameFilterControl.SetSecondaryValue(profileZipOptions.FilterForFilename);
        this.filenameFilterControl.SetPrimaryValue(profileZipOptions.FilterForFilenameDNC);
        this.evaluateSpacesCheckBox.Checked = profileZipOptions.EvaluateLeadingAndTrailingSpaces;
    }

    public bool IsValid(Profile profile)
    {
        // Validation reads the on-screen spaces checkbox, not the profile, so unsaved edits count.
        return filenameFilterControl.ValidatePlaceholders(evaluateSpacesCheckBox.Checked);
    }

    public string GetFormattedCaption(string caption)
    {
        return caption;
    }
}
