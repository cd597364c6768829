/*
 * Code-behind for the backup options page: it shows when the last automatic backup ran, and it
 * shows a warning while backups are enabled but no directory is set. The warning is refreshed when
 * the data context changes, when the checkbox toggles, when the directory text changes, and after
 * a folder is picked. The last-backup text is refreshed on a data-context change and on attachment
 * to the visual tree.
 */
using System;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using Avalonia.Controls;
using Avalonia.Platform.Storage;

namespace AutomaticEmailProcessor.Views.Options;

public partial class SicherungenPage : UserControl
{
    public SicherungenPage()
    {
        InitializeComponent();
        DataContextChanged += (_, _) => { UpdateBackupDirWarning(); UpdateLastBackupText(); };
        CreateBackupsCheck.IsCheckedChanged += (_, _) => UpdateBackupDirWarning();
        AttachedToVisualTree += (_, _) => UpdateLastBackupText();
    }

    /// <summary>Zeigt den Zeitpunkt der letzten automatischen Sicherung
    /// (aus BackupManager.LastAutoBackupUtc) oder einen Hinweis, falls noch nie gelaufen.</summary>
    private void UpdateLastBackupText()
    {
        if (LastBackupText is null) return;
        try
        {
            var lastUtc = BackupManager.Instance.LastAutoBackupUtc;
            // DateTime.MinValue marks that no automatic backup has run yet.
            if (lastUtc == DateTime.MinValue)
            {
                LastBackupText.Text = UIStrings.OPT_NochKeineSicherung;
                return;
            }
            var lastLocal = lastUtc.ToLocalTime();
            // Converted to local time first, then written day.month.year with 24-hour time.
            LastBackupText.Text = lastLocal.ToString("dd.MM.yyyy HH:mm:ss", AppData.OriginalCultureInfo);
        }
        catch (Exception ex)
        {
            // Any failure reading or formatting the time is logged and falls back to the never-run
            // text.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            LastBackupText.Text = UIStrings.OPT_NochKeineSicherung;
        }
    }

    private async void OnBrowseBackupDir(object? sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        var topLevel = TopLevel.GetTopLevel(this);
        if (topLevel == null) return;
        var folders = await topLevel.StorageProvider.OpenFolderPickerAsync(new FolderPickerOpenOptions
        {
            AllowMultiple = false
        });
        // An empty result leaves the settings unchanged.
        if (folders.Count > 0)
        {
            if (DataContext is CysaVik.OptionsBackup ob)
            {
                // LocalPath turns the picked storage URI into a file-system path.
                ob.BackupDirectory = folders[0].Path.LocalPath;
                BackupDirBox.Text = ob.BackupDirectory;
                UpdateBackupDirWarning();
            }
        }
    }

    private void OnBackupDirChanged(object? sender, TextChangedEventArgs e)
    {
        UpdateBackupDirWarning();
    }

    private void UpdateBackupDirWarning()
    {
        if (BackupDirEmptyWarning == null) return;
        bool checkboxOn = CreateBackupsCheck.IsChecked == true;
        // A null box or whitespace-only text counts as empty.
        bool pathEmpty = string.IsNullOrWhiteSpace(BackupDirBox?.Text);
        // For example, checked with "  " shows the warning, while unchecked hides it whatever the
        // path.
        BackupDirEmptyWarning.IsVisible = checkboxOn && pathEmpty;
    }
}
