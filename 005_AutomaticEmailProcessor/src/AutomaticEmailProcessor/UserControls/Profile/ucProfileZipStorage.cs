/*
 * Edits the ZIP settings of a profile's save-attachments task. SetControlValues copies each
 * ZipManager value into the checkboxes, password box, filename filter view and radio buttons, and
 * GetControlValues writes them back the same way. The password is kept encrypted in the profile
 * and decrypted only for display. IsValid hands off to the filter view, and GetFormattedCaption
 * returns the caption unchanged.
 */
using System.Windows.Forms;
using CysaVik;
using AEPShared.Interfaces;

namespace AutomaticEmailProcessor.UserControls.Profile
{
  public partial class ucProfileZipStorage : UserControl, IProfileSettingsView
  {
    #region "Constructors"

    public ucProfileZipStorage()
    {
      // This must run before any Get or Set call, because it creates every control those methods
      // read and write.
      InitializeComponent();
    }
    #endregion

    #region "Interface"

    /// <summary>
    /// This method gets all values from the controls and copies them to the profile
    /// </summary>
    /// <param name="profile"></param>
    public void GetControlValues(CysaVik.Profile profile)
    {
      ZipManager managerInProfile = profile.TaskSaveAttachments.ZipManager;
      managerInProfile.UnpackZipArchives = this.chkUnpackZipArchives.Checked;
      managerInProfile.Password = this.tbZipPassword.Text;
      // The profile keeps the encrypted text, using the same key that SetControlValues decrypts
      // with.
      managerInProfile.Password = EncryptionHelper.Encrypt(this.tbZipPassword.Text, "<encryption-key>");
      managerInProfile.FilterForFilename = this.vwZipFilesToExtract.FilterTextC;
      managerInProfile.FilterForFilenameDNC = this.vwZipFilesToExtract.FilterTextDNC;
      managerInProfile.EvaluateLeadingAndTrailingSpaces = this.chkZipEvaluateLeadingAndTrailingSpaces.Checked;
      managerInProfile.StoreZipArchive = this.chkStoreZipArchive.Checked;
      managerInProfile.ExtractFilesToSubFolder = this.chkExtractFilesToSubFolder.Checked;
      managerInProfile.IncludeNameOfZIPArchive = this.chkIncludeNameOfZIPArchive.Checked;
      managerInProfile.ExtractFilesOnly = this.chkExtractFilesOnly.Checked;
      // Only the original-name button is tested, so if neither button is checked the profile gets
      // DynamicName.
      managerInProfile.ZIPArchiveNameToUse = this.rbtnUseOriginalZIPName.Checked ? ZipManager.ZIPArchiveNames.OriginalName : ZipManager.ZIPArchiveNames.DynamicName;
    }

    /// <summary>
    /// This method sets all values from the profile to the controls
    /// </summary>
    /// <param name="profile"></param>
    public void SetControlValues(CysaVik.Profile profile)
    {
      ZipManager managerInProfile = profile.TaskSaveAttachments.ZipManager;
      this.chkUnpackZipArchives.Checked = managerInProfile.UnpackZipArchives;
      // The key must match the one in GetControlValues, or stored passwords will not decrypt.
      this.tbZipPassword.Text = EncryptionHelper.Decrypt(managerInProfile.Password, "<encryption-key>");
      this.vwZipFilesToExtract.FilterTextC = managerInProfile.FilterForFilename;
      this.vwZipFilesToExtract.FilterTextDNC = managerInProfile.FilterForFilenameDNC;
      this.chkZipEvaluateLeadingAndTrailingSpaces.Checked = managerInProfile.EvaluateLeadingAndTrailingSpaces;
      this.chkStoreZipArchive.Checked = managerInProfile.StoreZipArchive;
      this.chkExtractFilesToSubFolder.Checked = managerInProfile.ExtractFilesToSubFolder;
      this.chkIncludeNameOfZIPArchive.Checked = managerInProfile.IncludeNameOfZIPArchive;
      this.chkExtractFilesOnly.Checked = managerInProfile.ExtractFilesOnly;
      // Each button is set from its own comparison, so any enum value other than these two leaves
      // both unchecked.
      this.rbtnUseOriginalZIPName.Checked = managerInProfile.ZIPArchiveNameToUse == ZipManager.ZIPArchiveNames.OriginalName;
      this.rbtnUseDynamicZIPName.Checked = managerInProfile.ZIPArchiveNameToUse == ZipManager.ZIPArchiveNames.DynamicName;
    }

    /// <summary>
    /// This method checks whether all controls are valid
    /// </summary>
    /// <param name="profile"></param>
    /// <returns></returns>
    public bool IsValid(CysaVik.Profile profile)
    {
      // The filter view is checked against the current state of the leading and trailing spaces
      // option.
      return this.vwZipFilesToExtract.IsValid(this.chkZipEvaluateLeadingAndTrailingSpaces.Checked);
    }


    /// <summary>
    /// This method formats the controls caption
    /// </summary>
    /// <param name="caption"></param>
    /// <returns></returns>
    public string GetFormattedCaption(string caption)
    {
      // No formatting is applied; the caption is returned as given.
      return caption;
    }
    #endregion
  }
}
