/*
 * Keeps one shared instance that holds the current profiles, the settings and an AEPLManager, and
 * prepares them at startup. Initialize starts with empty profiles and a new manager, loads the
 * email cache, sets a first regular-processing time if none exists, trims hidden items and may
 * register Office add-ins. LoadSettings and LoadProfiles replace that state from storage.
 * SaveProfiles writes the profiles and then queues reload and backup commands for the processor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CysaVik;
using AutomaticEmailProcessor;

internal sealed class ProfileManager
{
    public Profiles CurrentProfiles;
    private Settings settings;
    private AEPLManager aeplManager;
    private bool flag;
    public bool IsRunning;

    /// <summary>
    ///     Returns the settings.
    /// </summary>
    /// <returns>The settings, or null if they have not been loaded.</returns>
    public Settings GetSettings()
    {
        return settings;
    }

    public void SetSettings(Settings value)
    {
        settings = value;
    }

    public AEPLManager GetAeplManager()
    {
        return aeplManager;
    }

    public void SetAeplManager(AEPLManager value)
    {
        aeplManager = value;
    }

    public bool GetFlag()
    {
        return flag;
    }

    public void SetFlag(bool value)
    {
        flag = value;
    }

    private ProfileManager()
    {
    }

    /// <summary>
    ///     Gets the singleton instance of this class.
    /// </summary>
    public static readonly ProfileManager Instance =
        new ProfileManager();


    public void Initialize()
    {
        try
        {
            CurrentProfiles = new Profiles();
            SetAeplManager(new AEPLManager());

            EmailCache.Instance.LoadEmailCache();

            // DateTime.MinValue counts as never processed, so the current UTC time becomes the
            // starting point.
            if (IPCData.LastProcessedRegularlyUTC == DateTime.MinValue)
            {
                IPCData.LastProcessedRegularlyUTC = DateTime.UtcNow;
            }

            // Processed-item ids from every cached email are gathered after the cache loads, so
            // hidden items with no matching id can be removed.
            var processedItemIds = new List<Guid>();

            foreach (var emailInfo in EmailCache.Instance
                .EnumerateEmailInfos())
            {
                processedItemIds.AddRange(emailInfo.ProcessedItems.Select(item =>
                    item.Id));
            }

            HiddenItems.Instance.RemoveNonExistingItems(processedItemIds);

            // Add-ins are registered only while the registry flag is off, and the flag is then set
            // and saved, so a later start does not register them again.
            if (Options.Instance.Other.UpdateTrustedLocations &&
                !RegistrySettings.Instance.IsEnabled())
            {
                OfficeAddinRegistrar.RegisterAddins();
                RegistrySettings.Instance.SetEnabled(true);
                RegistrySettings.Instance
                    .SaveToRegistry();
            }
        }
        catch (Exception Ex)
        {
            // The error is logged and shown rather than rethrown, so any state already replaced
            // before the failure stays as it is.
            ErrorLog.Instance.Add(new ErrorLogItem(Ex, string.Empty));
            MessageBox.Show((Ex.InnerException ?? Ex).Message);
        }
    }

    public void LoadSettings()
    {
        SetSettings(Settings.Load());
    }

    public void LoadProfiles()
    {
        // Replaces the empty profiles that Initialize created.
        CurrentProfiles = Profiles.Load();
    }

    /// <summary>
    /// Saves the profiles and creates a backup if it is configured.
    /// </summary>
    public void SaveProfiles(bool notifyProcessor)
    {
        CurrentProfiles.Save();

        if (notifyProcessor)
        {
            // The reload command is queued only after the save, so it follows the write.
            IpcProcessMonitor.Instance
                .EnqueueCommand(IpcProcessMonitor.ProcessorCommand.ReloadProfiles);
        }

        // A backup is queued only when both backup options are enabled.
        if (Options.Instance.Backup.CreateBackups && Options.Instance.Backup.BackupAfterProfileChanges)
        {
            IpcProcessMonitor.Instance
                .EnqueueCommand(IpcProcessMonitor.ProcessorCommand.CreateBackup);
        }
    }
}
