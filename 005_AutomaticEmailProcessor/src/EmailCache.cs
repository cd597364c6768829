/*
 * Keeps an in-memory cache of email records, keyed by int, together with a map from each email id
 * to the profile ids still waiting for delayed processing. LoadEmailCache fills the cache at
 * startup from a persistent ESENT dictionary of JSON strings and clears the legacy store.
 * ReloadFromStore later merges the legacy store into memory and empties it. Both paths run each
 * record through AddProfilesInUse, which drops profile ids missing from ProfilesInUse, and through
 * TrimList, which caps the cache size. Callers share one Instance, and the public accessors guard
 * the dictionaries with objLock.
 */
using CysaVik;
using Microsoft.Isam.Esent.Collections.Generic;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

public sealed class EmailCache
{
    /// <summary>
    /// Set only on the retry pass after a resettable load failure; it stops further recursion and
    /// makes that pass log its own errors.
    /// </summary>
    private bool DeleteFailedLoad;
    private object objLock = new object();
    /// <summary>
    /// TrimList removes entries by EmailInfo.Id, so each key is expected to equal its record's Id.
    /// </summary>
    private Dictionary<int, EmailInfo> CurrentEmails = new Dictionary<int, EmailInfo>();
    /// <summary>
    /// Each value is the same HashSet object as the record's ProfileIdsForDelayedProcessing, so
    /// changes here also show in the cached EmailInfo.
    /// </summary>
    private Dictionary<int, HashSet<int>> DelayedProfiles = new Dictionary<int, HashSet<int>>();
    /// <summary>
    /// Must be filled before AddProfilesInUse runs, since delayed profile ids not in this list are
    /// discarded.
    /// </summary>
    private List<int> ProfilesInUse = new List<int>();

    public static readonly EmailCache Instance = new EmailCache();

    /// <summary>
    ///     Loads the Email Cache from the Persistent files already on disk
    ///     (if they exist.)
    /// </summary>
    /// <remarks>
    ///     Also clears the "old" Email cache store.
    /// 
    ///     Also initializes the list of "in use" profiles from the current Profiles.
    /// </remarks>
    public void LoadEmailCache()
    {
        Exception exception = null;
        try
        {
            // When the AppData.AEPSvcProcess process is running, it is killed and the store's
            // "Dictionary" file is awaited so the store can be opened here.
            if (AppData.GetProcessCount(AppData.AEPSvcProcess) > 0)
            {
                AppData.KillProcess(AppData.AEPSvcProcess);
                if (PersistentDictionaryFile.Exists(AppData.GetAppDataPath(AppData.ProcessedEmailCacheFileName)))
                {
                    FileHelper.WaitUntilFileIsAvailable(
                        Path.Combine(AppData.GetAppDataPath(AppData.ProcessedEmailCacheFileName), "Dictionary"),
                        out bool _,
                        10);
                }
            }

            // Loaded before reading the store because AddProfilesInUse filters against this list.
            ProfilesInUse = Profiles.Load().List.Select(x => x.General.Id).ToList();

            if (PersistentDictionaryFile.Exists(AppData.GetAppDataPath(AppData.ProcessedEmailCacheFileName)))
            {
                using (PersistentDictionary<int, string> PersistentEmailCache = new PersistentDictionary<int, string>(AppData.GetAppDataPath(AppData.ProcessedEmailCacheFileName)))
                {
                    int cnt = 0;

                    foreach (KeyValuePair<int, string> keyValuePair in PersistentEmailCache)
                    {
                        EmailInfo emailInfo = JsonConvert.DeserializeObject<EmailInfo>(keyValuePair.Value);

                        // Legacy messages are read but never enter the in-memory cache.
                        if (!emailInfo.IsLegacyMessage)
                        {
                            CurrentEmails.Add(keyValuePair.Key, emailInfo);                                
                            AddProfilesInUse(emailInfo);
                        }

                        // Post-increment trims at records 0, 1000, 2000 and so on, keeping memory
                        // bounded while a large store is read; the trim after the loop handles the
                        // remainder.
                        if (cnt++ % 1000 == 0)
                        {
                            TrimList();
                        }
                    }
                }

                TrimList();
            }

            if (PersistentDictionaryFile.Exists(AppData.GetAppDataPath(AppData.LegacyProcessedEmailCacheFileName)))
            {
                using (PersistentDictionary<int, string> PersistentEmailCache = new PersistentDictionary<int, string>(AppData.GetAppDataPath(AppData.LegacyProcessedEmailCacheFileName)))
                {
                    // The legacy store is emptied at startup so stale entries are not merged by
                    // ReloadFromStore.
                    PersistentEmailCache.Clear();
                    PersistentEmailCache.Flush();
                }
            }
        }
        catch (Exception ex)
        {
            exception = ex;
            // Errors are logged at once on the retry pass; a first failure is logged below unless
            // it triggers the reset.
            if (DeleteFailedLoad)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        // Example: the first pass throws a resettable error and both files are deleted, so the
        // flag is set and one more pass runs with no store files. Any other first failure is
        // logged here instead.
        if (exception != null
            && !DeleteFailedLoad
            && AppDataReset.IsResettableError(exception.Message)
            && AppDataReset.TryDeleteFiles(AppData.ProcessedEmailCacheFileName, AppData.LegacyProcessedEmailCacheFileName))
        {
            DeleteFailedLoad = true;

            LoadEmailCache();
        }
        else if (exception != null && !DeleteFailedLoad)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
        }
    }

    /// <summary>
    ///     Merges the Emails from the persistent store into the Email Cache and then clears the store.
    /// </summary>
    /// <remarks>
    ///     Also sets the "in use" Profile Ids from the current Profiles.
    /// </remarks>
    public void ReloadFromStore()
    {
        int cnt2 = 0;
        bool success = false;

        // Uses the profiles already held by ProfileManager rather than loading them from disk.
        ProfilesInUse = ProfileManager.Instance.Profiles.List.Select(x => x.General.Id).ToList();

        do
        {
            try
            {
                // The lock is held across the whole disk read and merge, so readers wait until it
                // completes.
                lock (objLock)
                {
                    using (PersistentDictionary<int, string> PersistentEmailCache = new PersistentDictionary<int, string>(AppData.GetAppDataPath(AppData.LegacyProcessedEmailCacheFileName)))
                    {
                        int cnt = 0;

                        foreach (KeyValuePair<int, string> keyValuePair in PersistentEmailCache)
                        {
                            EmailInfo emailInfo = JsonConvert.DeserializeObject<EmailInfo>(keyValuePair.Value);

                            // The stored entry replaces any cached one, so a retry after a partial
                            // merge simply reapplies the same records.
                            if (CurrentEmails.ContainsKey(keyValuePair.Key))
                            {
                                CurrentEmails[keyValuePair.Key] = emailInfo;
                            }
                            else
                            {
                                CurrentEmails.Add(keyValuePair.Key, emailInfo);
                            }

                            AddProfilesInUse(emailInfo);

                            if (cnt++ % 1000 == 0)
                            {
                                TrimList();
                            }
                        }

                        TrimList();

                        // The store is cleared only after a full successful read, so records are
                        // never lost, but they are merged again if an attempt fails.
                        PersistentEmailCache.Clear();
                        PersistentEmailCache.Flush();

                        success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Up to 50 attempts with a 200 ms pause between them, about ten seconds of waiting
                // in total, before giving up silently.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                ++cnt2;
                Thread.Sleep(200);
            }
        }
        while (!success && cnt2 < 50);
    }

    /// <summary>
    ///     Gets an EmailInfo object for the specified Id.
    /// </summary>
    /// <param name="id">Id of an EmailInfo object already in the Email Cache.</param>
    /// <param name="emailInfo">The returned EmailInfo object.</param>
    /// <returns>True if the EmailInfo object was found, otherwise false.</returns>
    public bool TryGetEmailInfo(int id, out EmailInfo emailInfo)
    {
        emailInfo = null;
        lock (objLock)
        {
            try
            {
                if (CurrentEmails.ContainsKey(id))
                {
                    emailInfo = CurrentEmails[id];
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        // False when the id is absent, the stored value is null or the lookup threw.
        return emailInfo != null;
    }

    /// <summary>
    ///     Enumerates all the Emails that are in the cache while holding the cache lock.
    /// </summary>
    /// <returns>The Emails in the Email Cache.</returns>
    public IEnumerable<EmailInfo> EnumerateEmailInfos()
    {
        // The lock is taken on the first MoveNext and released only when the loop ends or the
        // enumerator is disposed, so callers should finish or dispose promptly.
        lock (objLock)
        {
            foreach (EmailInfo emailInfo in CurrentEmails.Values)
            {
                yield return emailInfo;
            }
        }
    }

    /// <summary>
    /// Returns 0 when the email has no delayed entry or an error occurs.
    /// </summary>
    public int GetDelayedProfileCount(int emailId)
    {
        try
        {
            lock (objLock)
            {
                if (DelayedProfiles.ContainsKey(emailId))
                {
                    return DelayedProfiles[emailId].Count;
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        return 0;
    }

    public List<int> GetEmailIdsForProfile(int profileId)
    {
        try
        {
            lock (objLock)
            {
                // Returns a snapshot of the email ids whose delayed set contains the profile.
                return DelayedProfiles.Where(x => x.Value.Contains(profileId)).ToList().Select(x => x.Key).ToList();
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        return new List<int>();
    }

    /// <summary>
    /// Leaves emptied sets in place; GetDelayedProfileCount then reports 0 for those emails.
    /// </summary>
    public void RemoveProfileFromDelayed(int profileId, List<int> emailIds)
    {
        try
        {
            lock (objLock)
            {
                foreach (int emailId in emailIds)
                {
                    if (DelayedProfiles.ContainsKey(emailId))
                    {
                        DelayedProfiles[emailId].Remove(profileId);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    private void TrimList()
    {
        // Example: with a limit of 500 and 520 cached, the 20 records whose latest ProcessedDate
        // is oldest are chosen, and every record with no processed items is added on top, so more
        // than 20 may go.
        if (CurrentEmails.Count > Options.Instance.Log.MaxNumberOfLogEntriesDisplayed)
        {
            // Any failure while trimming is swallowed and the cache is left as it was.
            try
            {
                HashSet<int> IdsToRemove = CurrentEmails.Values
                    .Where(x => x.ProcessedItems.Any())
                    .OrderBy(x => x.ProcessedItems.Max(y => y.ProcessedDate))
                    .Take(CurrentEmails.Count - Options.Instance.Log.MaxNumberOfLogEntriesDisplayed)
                    .Select(x => x.Id)
                    .ToHashSet();

                IdsToRemove.UnionWith(CurrentEmails.Values
                    .Where(x => !x.ProcessedItems.Any())
                    .Select(x => x.Id));

                foreach (int id in IdsToRemove)
                {
                    CurrentEmails.Remove(id);
                }
            }
            catch
            {
            }
        }
    }

    private void AddProfilesInUse(EmailInfo emailInfo)
    {
        // Changes the record's own set, so dropped profile ids also disappear from the cached
        // EmailInfo.
        emailInfo.ProfileIdsForDelayedProcessing.RemoveWhere((profileId) => !ProfilesInUse.Contains(profileId));

        if (emailInfo.ProfileIdsForDelayedProcessing.Any())
        {
            if (!DelayedProfiles.ContainsKey(emailInfo.Id))
            {
                DelayedProfiles.Add(emailInfo.Id, emailInfo.ProfileIdsForDelayedProcessing);
            }
            else
            {
                DelayedProfiles[emailInfo.Id] = emailInfo.ProfileIdsForDelayedProcessing;
            }
        }
        else
        {
            // An email with no remaining delayed profiles loses its entry; removing a missing key
            // does nothing.
            DelayedProfiles.Remove(emailInfo.Id);
        }
    }
}
