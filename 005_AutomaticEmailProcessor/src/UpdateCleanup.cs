/*
 * Cleans up after an update to the current version. It stops the app and releases its resources,
 * then waits for a file in temp_updates to become available. Once it is, it deletes that version's
 * zip archives and backup folders, and returns true only if every step succeeds.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CysaVik;
using AutomaticEmailProcessor;
using AutomaticEmailProcessor.Properties;

public sealed class UpdateCleanup
{
    public static bool CleanUpAfterUpdate()
    {
        bool flag = false;
        try
        {
            AppController.StopAll(true);
            AppController.ReleaseResources();
            bool flag2;
            FileHelper.WaitUntilFileIsAvailable(Path.Combine(AppData.GetAppDataDirectory(), "temp_updates", EncryptedStrings.Get(1523786186)), out flag2, 5);
            // If the file never became available, nothing is deleted and false is returned.
            if (!flag2)
            {
                return false;
            }
            FileHelper.DeleteFile((Path.Combine(AppData.GetAppDataDirectory(), "Automatic-Email-Processor_v" + Assembly.CurrentVersion + ".zip")));
            FileHelper.DeleteFile((Path.Combine(AppData.GetAppDataDirectory(), "Bin_Backup_v" + Assembly.CurrentVersion + ".zip")));
            Directory.Delete((Path.Combine(AppData.GetAppDataDirectory(), "temp_updates")), true);
            Directory.Delete((Path.Combine(AppData.GetAppDataDirectory(), "Data_Backup_v" + Assembly.CurrentVersion)), true);
            flag = true;
        }
        catch (Exception ex)
        {
            // Any exception, including Directory.Delete on a missing folder, is logged and shown
            // to the user, and false is returned.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            MessageBox.Show(Resources.fixMsg + "\n\n" + ex.Message);
        }
        return flag;
    }
}
