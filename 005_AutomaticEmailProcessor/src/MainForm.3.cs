/*
 * Part of the main window: it refreshes the status bar from the shared IPC data on a timer and
 * handles the menu commands for backup and restore, profile sorting, selection, export and the
 * duplicate options. The status refresh reads IpcProcessMonitor and restarts its timers when its
 * last check goes stale. Backup and restore both start in the folder stored in LastBackupDirectory
 * and update it after a file is chosen. Restoring from an archive pauses monitoring, shuts down
 * the worker processes, extracts into the roaming application-data folder and then exits the
 * application.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using CysaVik;
using AEPShared.Profiles;
using AutomaticEmailProcessor;

public sealed partial class MainForm : Form
{
    /// <summary>
    /// The branches run in priority order: waiting for Outlook wins over initializing, which wins
    /// over the execution state. So while Outlook is pending the label shows elapsed seconds, not
    /// the processing count.
    /// </summary>
    private void OnRefreshInfoTimerOnTick(object sender, EventArgs e)
    {
        // Another process can ask for the window through the shared flag; it is cleared after
        // restoring so the window is restored once per request.
        if (IPCData.ShowMainWindow)
        {
            RestoreWindow();

            IPCData.ShowMainWindow = false;
        }

        IPCData.ExecutionStates state = IpcProcessMonitor.Instance.GetIpcData().ExecutionStatus;

        if (IpcProcessMonitor.Instance.GetIpcData().WaitingForOutlookReadyness)
        {
            StatusLabel.Text = StringResourceDecoder.GetString(-1819889990) + ResourceText.WaitingForOutlook() + string.Format(StringResourceDecoder.GetString(-1819890003), (DateTime.Now - IpcProcessMonitor.Instance.GetIpcData().OutlookCreationTime).TotalSeconds);
        }
        else if (IpcProcessMonitor.Instance.GetIpcData().Initializing)
        {
            StatusLabel.Text = StringResourceDecoder.GetString(-1819889990) + ResourceText.ApplicationInitializing();
        }
        else if (state == IPCData.ExecutionStates.Processing)
        {
            StatusLabel.Text = StringResourceDecoder.GetString(-1819889990) + IpcProcessMonitor.Instance.GetStatusText() + string.Format(StringResourceDecoder.GetString(-1819889956), IpcProcessMonitor.Instance.GetIpcData().ProcessorCurrentCount);
        }
        else if (state == IPCData.ExecutionStates.PreparingWatchersProcessing || state == IPCData.ExecutionStates.Watching)
        {
            StatusLabel.Text = StringResourceDecoder.GetString(-1819889990) + IpcProcessMonitor.Instance.GetStatusText() + string.Format(StringResourceDecoder.GetString(-1819889956), IpcProcessMonitor.Instance.GetIpcData().WatcherCurrentCount);
        }
        else if (state == IPCData.ExecutionStates.Idle)
        {
            StatusLabel.Text = StringResourceDecoder.GetString(-1819889990) + IpcProcessMonitor.Instance.GetStatusText();
        }
        else if (IpcProcessMonitor.Instance.GetStatusText() == string.Empty || !StatusLabel.Text.StartsWith(StringResourceDecoder.GetString(-1819889990) + IpcProcessMonitor.Instance.GetStatusText()))
        {
            StatusLabel.Text = StringResourceDecoder.GetString(-1819889990) + IpcProcessMonitor.Instance.GetStatusText();
        }

        // If the monitor has not checked for over 30 seconds (say 31 s since GetLastCheckUtc), its
        // timers are stopped and it is started again.
        if ((DateTime.UtcNow - IpcProcessMonitor.Instance.GetLastCheckUtc()).TotalSeconds > 30)
        {
            IpcProcessMonitor.Instance.StopTimers();
            IpcProcessMonitor.Instance.Start();
        }
    }

    private void OnBackupMenuClick(object sender, EventArgs e)
    {
        RunBackup(false);
    }

    private void OnRestoreMenuClick(object sender, EventArgs e)
    {
        RunBackup(true);
    }

    /// <summary>
    /// The flag is passed unchanged to CreateBackupArchive; the backup menu passes false and the
    /// restore menu passes true.
    /// </summary>
    private void RunBackup(bool encrypt)
    {
        try
        {
            dje_zH3A9WANN2D3VGAQ_ejd.InitialDirectory = ProfileManager.Instance.GetAppData().LastBackupDirectory;
            dje_zH3A9WANN2D3VGAQ_ejd.Filter = ResourceText.FileDialogConfigurationFilter();
            // The suggested name uses unpadded format parts, so 9:05:07 becomes "957" in the time
            // segment.
            dje_zH3A9WANN2D3VGAQ_ejd.FileName = Path.Combine(ProfileManager.Instance.GetAppData().LastBackupDirectory, AppData.AppNamePlusVersion + "_Configuration_" + DateTime.Now.ToString("yMMdd_Hms") + ".zip");

            if (dje_zH3A9WANN2D3VGAQ_ejd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The folder is remembered as soon as a file is chosen, even if creating the archive
            // fails later.
            ProfileManager.Instance.GetAppData().LastBackupDirectory = Directory.GetParent(dje_zH3A9WANN2D3VGAQ_ejd.FileName).FullName;

            string filepath = dje_zH3A9WANN2D3VGAQ_ejd.FileName;

            // Explorer is opened with the new file highlighted only when the archive call reports
            // success; any exception is only logged, with no message to the user.
            if (BackupManager.Instance.CreateBackupArchive(filepath, encrypt, true))
            {
                Process.Start("explorer.exe", string.Format("/select, \"{0}\"", filepath));
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Order matters: monitoring is paused and the processes are shut down before any file is
    /// overwritten. On success the application exits without unpausing. On failure the inner catch
    /// unpauses and rethrows to the outer catch, which logs the error and shows the message.
    /// </summary>
    private void RestoreFromArchive(object sender, EventArgs e)
    {
        try
        {
            OpenBackupDialog.InitialDirectory = ProfileManager.Instance.GetAppData().LastBackupDirectory;
            OpenBackupDialog.Filter = ResourceText.FileDialogConfigurationFilter();

            if (OpenBackupDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            ProfileManager.Instance.GetAppData().LastBackupDirectory = Directory.GetParent(OpenBackupDialog.FileName).FullName;

            Cursor = Cursors.WaitCursor;

            try
            {
                IpcProcessMonitor.Instance.SetPaused(true);

                IpcProcessMonitor.Instance.ShutDownProcesses();

                string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                // Normalising the folder and forcing a trailing separator makes the prefix test
                // exact. With base "C:\Data\", a sibling such as "C:\DataX\file" does not match.
                string basePath = Path.GetFullPath(Path.Combine(path, "."));
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                {
                    basePath += Path.DirectorySeparatorChar;
                }

                using (ZipArchive archive = ZipFile.OpenRead(OpenBackupDialog.FileName))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string targetPath = Path.GetFullPath(Path.Combine(basePath, entry.FullName));
                        // An entry whose resolved path leaves the base folder, for example one
                        // named "..\x.cfg", is skipped rather than extracted.
                        if (!targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }

                        // Existing files are overwritten; directory entries and missing parent
                        // folders are created before extraction.
                        if (string.IsNullOrEmpty(entry.Name))
                        {
                            Directory.CreateDirectory(targetPath);
                            continue;
                        }

                        Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                        entry.ExtractToFile(targetPath, true);
                    }
                }
            }
            catch
            {
                IpcProcessMonitor.Instance.SetPaused(false);
                throw;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            MessageBox.Show(ResourceText.ConfigurationImportedOn());

            Application.Exit();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));

            MessageBox.Show(ResourceText.InitializationError() + "\n" + (ex.InnerException ?? ex).Message);
        }
    }

    private void OnAboutClick(object sender, EventArgs e)
    {
        using (AboutForm form = new AboutForm())
        {
            form.ShowDialog();
        }
    }

    private void OnOptionsClick(object sender, EventArgs e)
    {
        using (ReportSettingsForm form = new ReportSettingsForm())
        {
            form.ShowDialog();
        }
    }

    private void OnColumnClick(object sender, ColumnClickEventArgs e)
    {
        // Clicks beyond the last column are ignored.
        if (e.Column > profileListView.Columns.Count - 1)
        {
            return;
        }

        // The direction flips on every click, including a click that moves sorting to a different
        // column.
        ProfileManager.Instance.CurrentProfilesSorting.SortingDirection = ProfileManager.Instance.CurrentProfilesSorting.SortingDirection == SortingDirections.Ascending ? SortingDirections.Descending : SortingDirections.Ascending;
        // The column index is cast straight to SortingCriteria, so the column order must match the
        // order of that enum.
        ProfileManager.Instance.CurrentProfilesSorting.SortingCriterion = (SortingCriteria)e.Column;

        ProfileManager.Instance.CurrentProfilesSorting.UpdateSorting(true);

        DisplayProfiles();
        UpdateSortIndicators();
    }

    private void UpdateSortIndicators()
    {
        int column = (int)ProfileManager.Instance.CurrentProfilesSorting.SortingCriterion;
        // A stored criterion with no matching column leaves the header icons unchanged.
        if (column > profileListView.Columns.Count - 1)
        {
            return;
        }

        // Icons are cleared from every header first, so only the sorted column ends up showing an
        // indicator.
        foreach (ColumnHeader ch in profileListView.Columns)
        {
            ch.ImageIndex = -1;
            ch.TextAlign = HorizontalAlignment.Center;
            ch.TextAlign = HorizontalAlignment.Left;
        }

        int imageIndexSortingDown = 5;
        int imageIndexSortingUp = 4;

        // Ascending selects the index named imageIndexSortingDown, and descending selects
        // imageIndexSortingUp.
        profileListView.Columns[column].ImageIndex = ProfileManager.Instance.CurrentProfilesSorting.SortingDirection == SortingDirections.Ascending ? imageIndexSortingDown : imageIndexSortingUp;

        profileListView.Refresh();
    }

    private void OnSetActiveClick(object sender, EventArgs e)
    {
        // The items are copied into a list before the per-item action is applied to each of them.
        profileListView.Items.Cast<ListViewItem>().ToList().ForEach(SelectListItem);
    }

    private void OnToolStripMenuItemDeselectAllProfilesClick(object sender, EventArgs e)
    {
        profileListView.Items.Cast<ListViewItem>().ToList().ForEach(DeselectItem);
    }

    private void OnToggleFlagClick(object sender, EventArgs e)
    {
        profileListView.Items.Cast<ListViewItem>().ToList().ForEach(ToggleItemSelection);
    }

    private void OnEditLinkClick(object sender, EventArgs e)
    {
        RuleEditorForm form = new RuleEditorForm();
        // Only AddLinkMenuItem gets the confirmed OneDrive task; any other sender edits a local
        // path link.
        form.SetTask(sender == AddLinkMenuItem ? LinkEditingInfo.Tasks.AttachOneDriveLinkWithConfirmation : LinkEditingInfo.Tasks.AttachLocalPathAsLink);
        using (form)
        {
            form.ShowDialog();
        }
    }

    private void OnExportAllClick(object sender, EventArgs e)
    {
        var profiles = profileListView.Items.Cast<ListViewItem>().Select(ReadItemProfile).ToList();

        ProfileTransferManager manager = new ProfileTransferManager();

        manager.Export(profiles);
    }

    private void OnExportSelectedEnabledProfilesClick(object sender, EventArgs e)
    {
        // Every item is read through its tag before the filter, and only profiles with Enabled set
        // are exported.
        var profiles = profileListView.Items.Cast<ListViewItem>().Select(ReadTaggedProfile).Where(p => p.Enabled).ToList();

        ProfileTransferManager manager = new ProfileTransferManager();

        manager.Export(profiles);
    }

    private void OnExportSelectedClick(object sender, EventArgs e)
    {
        // Items are filtered by IsItemSelected before their tags are read.
        var profiles = profileListView.Items.Cast<ListViewItem>().Where(IsItemSelected).Select(ReadItemTag).ToList();

        ProfileTransferManager manager = new ProfileTransferManager();

        manager.Export(profiles);
    }

    private void OnSelectDuplicatesToggle(object sender, EventArgs e)
    {
        // The item cycles between Checked and Indeterminate, so Indeterminate serves as its off
        // state.
        if (SelectDuplicatesMenuItem.CheckState == CheckState.Checked)
        {
            SelectDuplicatesMenuItem.CheckState = CheckState.Indeterminate;
        }
        else
        {
            SelectDuplicatesMenuItem.CheckState = CheckState.Checked;
        }

        // The stored option is true only when the item ends up Checked, and AppData is saved at
        // once.
        ProfileManager.Instance.GetAppData().SelectDuplicatedProfile = SelectDuplicatesMenuItem.CheckState == CheckState.Checked;

        ProfileManager.Instance.GetAppData().Save();
    }

    private void OnOpenDuplicatesToggle(object sender, EventArgs e)
    {
        if (OpenDuplicatesMenuItem.CheckState == CheckState.Checked)
        {
            OpenDuplicatesMenuItem.CheckState = CheckState.Indeterminate;
        }
        else
        {
            OpenDuplicatesMenuItem.CheckState = CheckState.Checked;
        }

        // Same Checked/Indeterminate cycle as the select-duplicates option, saved immediately.
        ProfileManager.Instance.GetAppData().OpenDuplicatedProfile = OpenDuplicatesMenuItem.CheckState == CheckState.Checked;

        ProfileManager.Instance.GetAppData().Save();
    }

    private void OnExportProfileClick(object sender, EventArgs e)
    {
        // Only the single selected profile is exported, wrapped in a one-item list.
        var profiles = new System.Collections.Generic.List<Profile>() { GetSelectedProfile() };
        string fullFileName;
        // Explorer highlights the written file only when the export reports success.
        if (new ProfileTransferManager().ExportProfileToFile(profiles, out fullFileName))
        {
            Process.Start("explorer.exe", string.Format("/select, \"{0}\"", fullFileName));
        }
    }

    private void ShowStatusContextMenu(object sender, EventArgs e)
    {
        // The x offset is the width of every status item except StatusLabel plus that label's left
        // margin. For example, other items 80 and 40 wide with a margin of 2 give x = 122.
        int result = StatusBar.Items.Cast<ToolStripItem>().Except(new ToolStripStatusLabel[] { StatusLabel }).Sum(ts => ts.Width) + StatusLabel.Margin.Left;

        // The menu opens relative to the status bar, one pixel below the label's height.
        ListContextMenu.Show(StatusBar, result, StatusLabel.Height + 1);
    }
}
