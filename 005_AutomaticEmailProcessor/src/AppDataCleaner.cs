/*
 * Pauses the process monitor and shuts down its processes, then waits for the encrypted archive to
 * become available before deleting the installer, the repair executable and the Zip and Unzipped
 * folders. The method returns true only when every step finishes; any exception is logged, shown
 * to the user and turns into false.
 */
using CysaVik;
using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

public sealed partial class AppDataCleaner
{
    public static bool ResetAppData()
    {
        bool success = false;
        try
        {
            IpcProcessMonitor.Service.SetPaused(true);
            IpcProcessMonitor.Service.ShutDownProcesses();
            // If the archive is still absent after the wait, nothing is deleted and false is
            // returned without a message.
            FileHelper.WaitUntilFileIsAvailable(Path.Combine(AppData.GetAppDataDirectory(), "Zip", "Zip.enc"), out bool zipExists, 5);
            if (!zipExists) return false;

            FileHelper.DeleteFile(Path.Combine(AppData.GetAppDataDirectory(), "Installer.exe"));
            FileHelper.DeleteFile(Path.Combine(AppData.GetAppDataDirectory(), "Repair.exe"));
            // Directory.Delete throws when a folder does not exist, so the catch runs after the
            // executables are already gone.
            Directory.Delete(Path.Combine(AppData.GetAppDataDirectory(), "Zip"), true);
            Directory.Delete(Path.Combine(AppData.GetAppDataDirectory(), "Unzipped"), true);
            success = true;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            // The inner exception's message is preferred when there is one.
            MessageBox.Show("An error occurred while attempting to update Automatic Email Processor." + Environment.NewLine + "You may be missing a dependent Software Language Pack or Calculation Service." + Environment.NewLine + (ex.InnerException ?? ex).Message);
        }
        return success;
    }
}
