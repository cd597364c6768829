/*
 * Binds the general settings page to an options object. LoadOptions copies the stored language,
 * startup and tray flags, profile path and edit permission into the controls, and SaveOptions
 * writes the control values back. LoadOptions has to run before IsWorkingDirChanged, because it
 * records the working directory shown at load, which later comparisons use. Three button handlers
 * let the user pick a data folder, pick an existing profile file, or create a new profile by
 * copying a default file from the application data path.
 */
using System;
using System.IO;
using System.Windows.Forms;

public sealed partial class SettingsPanel : UserControl, IOptionsStore
{
    /// <summary>
    /// Working directory as shown at load. It stays empty until LoadOptions runs, so before that
    /// any text in the box counts as a change.
    /// </summary>
    private string originalWorkingDir = string.Empty;

    public SettingsPanel()
    {
        InitializeComponent();
    }

    public bool IsWorkingDirChanged()
    {
        // Both sides are trimmed, so surrounding whitespace alone is never a change, but a
        // difference in letter case is.
        return (txtDataDir.Text.Trim() != originalWorkingDir.Trim());
    }

    public void SaveOptions(CysaVik.Options options)
    {
        // Taken before the assignment below overwrites the stored language, so the notice appears
        // only when the selection really differs.
        bool changeedLanguage = (options.General.Language != ddLanguage.Text);

        options.General.Language = ddLanguage.Text;
        options.General.StartWithWindows = chkStartWithWindows.Checked;
        options.General.StartToTray = chkStartToTray.Checked;
        options.General.MinimizeToTray = chkMinimizeToTray.Checked;
        options.General.CloseToTray = chkCloseToTray.Checked;
        options.General.WorkingDir = txtDataDir.Text.Trim();
        options.General.CentrallyManagedProfileFile = txtProfilePath.Text.Trim();
        options.General.AllowEditingOfCentrallyManagedProfileFile = chkAllowEdit.Checked;

        if(changeedLanguage)
        {
            MessageBox.Show(ResourceText.LanguageChangedMessage());
        }
    }

    public void LoadOptions(CysaVik.Options options)
    {
        string lang = options.General.Language;
        if (lang == string.Empty) // The user didn't save the options yet, so set the language to the system language.
        {
            lang = CysaVik.OptionsGeneral.GetSystemLanguage();
        }

        // Entry 0 is chosen only on an exact, case-sensitive match. Every other value, including
        // the system language fallback, selects entry 1.
        if (lang.Equals(StringResourceDecoder.GetString(-1819880944)))
        {
            ddLanguage.SelectedIndex = 0;
        }
        else
        {
            ddLanguage.SelectedIndex = 1;
        }

        chkStartWithWindows.Checked = options.General.StartWithWindows;
        chkStartToTray.Checked = options.General.StartToTray;
        chkMinimizeToTray.Checked = options.General.MinimizeToTray;
        chkCloseToTray.Checked = options.General.CloseToTray;

        // The box and the baseline get the same value, so IsWorkingDirChanged returns false right
        // after loading.
        originalWorkingDir = txtDataDir.Text = CysaVik.AppData.GetTempDirectory();
        txtProfilePath.Text = options.General.CentrallyManagedProfileFile;
        chkAllowEdit.Checked = options.General.AllowEditingOfCentrallyManagedProfileFile;
    }

    public bool ValidateMappings()
    {
        return true;
    }

    private void butDataDir_Click(object sender, EventArgs e)
    {
        // The picker always opens at this directory, not at the text currently in the box.
        folderBrowserDialogCentrallyManaged.SelectedPath = CysaVik.AppData.GetTempDirectory();
        if (folderBrowserDialogCentrallyManaged.ShowDialog() == DialogResult.OK)
        {
            txtDataDir.Text = folderBrowserDialogCentrallyManaged.SelectedPath;
        }
    }

    private void butProfilePath_Click(object sender, EventArgs e)
    {
        OpenFileDialog fileDialog = new OpenFileDialog
        {
            FileName = txtProfilePath.Text,
            Filter = StringResourceDecoder.GetString(-1819905952)
        };
        if (fileDialog.ShowDialog(this) == DialogResult.OK)
        {
            txtProfilePath.Text = fileDialog.FileName;
        }
    }

    private void butCreate_Click(object sender, EventArgs e)
    {
        saveFileDialogCentrallyManaged.Filter = ResourceText.ProfileFileFilter();
        // Suggests the current profile path, or a default file name when the box is empty or
        // whitespace.
        saveFileDialogCentrallyManaged.FileName = !string.IsNullOrWhiteSpace(txtProfilePath.Text) ? txtProfilePath.Text : StringResourceDecoder.GetString(-1819880896);
        if (saveFileDialogCentrallyManaged.ShowDialog() == DialogResult.OK)
        {
            string defaultProfileFile = CysaVik.AppData.GetAppDataPath(StringResourceDecoder.GetString(-1819880896));
            string newProfileFile = saveFileDialogCentrallyManaged.FileName;
            try
            {
                // A missing source file or a denied write throws here and is handled by the catch
                // below.
                File.Copy(defaultProfileFile, newProfileFile, true /*overwrite if it already exists*/);

                // Asks only when the paths differ exactly. Answering No keeps the old path, but
                // the new file has already been written.
                if (newProfileFile != txtProfilePath.Text)
                {
                    if (MessageBox.Show(ResourceText.UseNewProfileFileQuestion(), ResourceText.UseNewProfileFileCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        txtProfilePath.Text = newProfileFile;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ResourceText.CreateProfileFileError(), ResourceText.ErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The user sees the message first, then the exception is logged with empty extra
                // text.
                CysaVik.ErrorLog.Instance.Add(new CysaVik.ErrorLogItem(ex, string.Empty));
            }
        }
    }
}
