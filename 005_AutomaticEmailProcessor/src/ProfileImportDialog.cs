/*
 * Asks how profiles that already exist should be handled, then runs the import itself when OK is
 * pressed. SetVersion must be called before OK, because the version picks which
 * ProfileTransferManager import method receives the chosen action.
 */
#region Imports

using System;
using System.Windows.Forms;
using AutomaticEmailProcessor;

#endregion

public sealed partial class ProfileImportDialog : Form
{
    private int version = 3;

    public ProfileImportDialog()
    {
        InitializeComponent();
    }

    public int GetVersion()
    {
        return version;
    }

    public void
        SetVersion(
            int value)
    {
        version =
            value;
    }

    private void
        OkButton_Click(
            object sender,
            EventArgs e)
    {
        // Overwrite is checked first, then Skip. KeepBoth is used only when neither is checked.
        ProfileTransferManager.ExistingProfileAction
            action =
                overwriteRadioButton
                    .Checked
                    ? ProfileTransferManager
                        .ExistingProfileAction
                        .Overwrite
                    : skipRadioButton
                        .Checked
                        ? ProfileTransferManager
                            .ExistingProfileAction
                            .Skip
                        : ProfileTransferManager
                            .
                            ExistingProfileAction
                            .
                            KeepBoth;

        var transferManager =
            new ProfileTransferManager();

        // Only exactly 3, the default, calls Import. Any other value, such as 2 or 4, calls
        // ImportFromV2.
        if (GetVersion() == 3)
        {
            transferManager
                .Import(
                    action);
        }
        else
        {
            transferManager
                .
                ImportFromV2(
                    action);
        }

        DialogResult = DialogResult.OK;

        Close();
    }
}
