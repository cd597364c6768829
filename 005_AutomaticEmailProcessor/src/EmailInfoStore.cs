/*
 * Keeps an in-memory, size-capped map of email processing records loaded from two on-disk ESENT
 * persistent dictionaries. It also keeps a second map from each email Id to the set of profile ids
 * still waiting to process that email. Initialize runs first: it stops a running log viewer, loads
 * non-legacy records from Logs17 and empties Logs16. Reload later merges whatever has been written
 * to Logs16 into memory, then empties it, retrying on failure. Both loaders filter delayed profile
 * ids against the current profile list and trim the oldest records as they go, while the public
 * lookups read the two maps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CysaVik;
using Microsoft.Isam.Esent.Collections.Generic;
using Newtonsoft.Json;

public sealed class EmailInfoStore
{
    /// <summary>
    /// Set once the single retry of Initialize after a corrupted-file cleanup has begun; it stops
    /// further recursion and makes later failures get logged.
    /// </summary>
    private bool _FirstRemoveAttempt;
    /// <summary>
    /// Guards _EmailInfos in Reload, TryGetEmailInfo and EnumerateEmailInfos; Initialize and the
    /// delayed-processing methods do not take it.
    /// </summary>
    private object _Lockobject = new object();
    private Dictionary<int, EmailInfo> _EmailInfos = new Dictionary<int, EmailInfo>();
    /// <summary>
    /// Keyed by email Id, as filled in CheckProfileGroupIds; each value is that email's set of
    /// profile ids still pending delayed processing.
    /// </summary>
    private Dictionary<int, HashSet<int>> _ProfileGroupIdsForDelayedProcessing = new Dictionary<int, HashSet<int>>();
    /// <summary>
    /// Ids of the currently loaded profiles; it must be filled before any record reaches
    /// CheckProfileGroupIds, which both loaders ensure by setting it first.
    /// </summary>
    private List<int> _ProfileIdsInThisGroup = new List<int>();

    public static readonly EmailInfoStore Instance = new EmailInfoStore();

    public void Initialize()
    {
        Exception lErr = null;

        try
        {
            // Stop Log Viewer
            if (AppData.GetProcessCount("LogViewer") > 0)
            {
                AppData.KillProcess("LogViewer");

                // Hold up Main thread from deleting log files while Log Viewer is exiting.
                if (PersistentDictionaryFile.Exists(AppData.GetAppDataPath("Logs17")))
                {
                    bool lWaitResult;
                    // Waits for the viewer to release the LOCK file in the Logs17 folder before
                    // that store is opened below; the wait result is not checked.
                    FileHelper.WaitUntilFileIsAvailable(Path.Combine(AppData.GetAppDataPath("Logs17"), "LOCK"), out lWaitResult, 10);
                }
            }

            _ProfileIdsInThisGroup = Profiles.Load().List.Select(x => x.General.Id).ToList();

            if (PersistentDictionaryFile.Exists(AppData.GetAppDataPath("Logs17")))
            {
                using (PersistentDictionary<Int32, String> lPD = new PersistentDictionary<Int32, String>(AppData.GetAppDataPath("Logs17")))
                {
                    Int32 z = 0;
                    foreach (KeyValuePair<Int32, String> item in lPD)
                    {
                        EmailInfo lEI = JsonConvert.DeserializeObject<EmailInfo>(item.Value);
                        // Legacy records are skipped entirely, so they neither appear in the log
                        // nor enter the delayed map.
                        if (!lEI.IsLegacyMessage)
                        {
                            _EmailInfos.Add(item.Key, lEI);
                            CheckProfileGroupIds(lEI);
                        }

                        // z++ tests before incrementing, so trimming runs at the 1st, 1001st,
                        // 2001st record and so on, keeping memory bounded during a large load; the
                        // call after the loop trims the remainder.
                        if (z++ % 1000 == 0)
                        {
                            DeleteExcessLogs();
                        }
                    }
                }

                DeleteExcessLogs();
            }

            // Remove 16 to clear up some extra space used for logging
            if (PersistentDictionaryFile.Exists(AppData.GetAppDataPath("Logs16")))
            {
                using (PersistentDictionary<Int32, String> lPD = new PersistentDictionary<Int32, String>(AppData.GetAppDataPath("Logs16")))
                {
                    // Logs16 holds records for Reload to merge; anything left there at startup is
                    // discarded.
                    lPD.Clear();
                    lPD.Flush();
                }
            }
        }
        catch (Exception ex)
        {
            lErr = ex;

            if (_FirstRemoveAttempt)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
            }
        }

        // The first failure is not logged; if its message is a known one and a corrupted Logs17 or
        // Logs16 file was found, the flag is set and Initialize runs once more, and a failure in
        // that run is logged.
        if (lErr != null && !_FirstRemoveAttempt && AppDataCleaner.IsKnownException(lErr.Message) && AppDataCleaner.CorruptedFileFoundAfterException("Logs17", "Logs16"))
        {
            _FirstRemoveAttempt = true;
            Initialize();
        }
    }

    public void Reload()
    {
        Int32 lAttempts = 0;
        bool lSucceeded = false;
        _ProfileIdsInThisGroup = LicenseHost.Instance.Profiles.List.Select(x => x.General.Id).ToList();

        // Each failed pass logs, sleeps 200 ms and restarts from the first record; records merged
        // before the failure are overwritten again, so at most 50 passes run.
        do
        {
            try
            {
                lock (_Lockobject)
                using (PersistentDictionary<Int32, String> lPD = new PersistentDictionary<Int32, String>(AppData.GetAppDataPath("Logs16")))
                {
                    Int32 z = 0;
                    foreach (KeyValuePair<Int32, String> item in lPD)
                    {
                        EmailInfo lEI = JsonConvert.DeserializeObject<EmailInfo>(item.Value);

                        if (_EmailInfos.ContainsKey(item.Key))
                        {
                            _EmailInfos[item.Key] = lEI;
                        }
                        else
                        {
                            _EmailInfos.Add(item.Key, lEI);
                        }
                        
                        CheckProfileGroupIds(lEI);

                        if (z++ % 1000 == 0)
                        {
                            DeleteExcessLogs();
                        }
                    }

                    DeleteExcessLogs();

                    // Clear out now to free up hard drive space
                    lPD.Clear();
                    lPD.Flush();
                    lSucceeded = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
                ++lAttempts;
                System.Threading.Thread.Sleep(200);
            }
        } while (!lSucceeded && lAttempts < 50);
    }

    public bool TryGetEmailInfo(Int32 aMessageId, out EmailInfo aEmailInfo)
    {
        aEmailInfo = null;

        lock (_Lockobject)
        {
            try
            {
                if (_EmailInfos.ContainsKey(aMessageId))
                {
                    aEmailInfo = _EmailInfos[aMessageId];
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
            }
        }

        // A key stored with a null value also yields false.
        return aEmailInfo != null;
    }

    public IEnumerable<EmailInfo> EnumerateEmailInfos()
    {
        // The lock is taken on the first MoveNext and held across every yield until enumeration
        // ends or is disposed, so Reload and TryGetEmailInfo on other threads wait for the caller
        // to finish.
        lock (_Lockobject)
        {
            foreach (EmailInfo item in _EmailInfos.Values)
            {
                yield return item;
            }
        }
    }

    /// <summary>
    /// aProfileId is looked up as an email Id key; the result is the size of that email's pending
    /// profile set, or 0 when absent or on error.
    /// </summary>
    public Int32 GetDelayedProfileCount(Int32 aProfileId)
    {
        try
        {
            if (_ProfileGroupIdsForDelayedProcessing.ContainsKey(aProfileId))
            {
                return _ProfileGroupIdsForDelayedProcessing[aProfileId].Count;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
        }

        return 0;
    }

    /// <summary>
    /// Returns every key (email Id) whose pending set contains aMessageId, or an empty list if the
    /// query throws.
    /// </summary>
    public List<int> GetDelayedEmailIds(Int32 aMessageId)
    {
        try
        {
            return _ProfileGroupIdsForDelayedProcessing.Where(x => x.Value.Contains(aMessageId)).Select(x => x.Key).ToList();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
        }
        
        return new List<Int32>();
    }

    /// <summary>
    /// For each value in aProfileIds that exists as a key, removes aMessageId from its set; a set
    /// left empty stays in the map and counts as 0. A null list throws inside the try and is only
    /// logged.
    /// </summary>
    public void ClearDelayedEmail(Int32 aMessageId, List<int> aProfileIds)
    {
        try
        {
            foreach (Int32 lPid in aProfileIds)
            {
                if (_ProfileGroupIdsForDelayedProcessing.ContainsKey(lPid))
                {
                    _ProfileGroupIdsForDelayedProcessing[lPid].Remove(aMessageId);
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
        }
    }

    /// <summary>
    /// Example: limit 100, 130 records, 10 without processed items: Take(30) picks the 30 with the
    /// oldest latest ProcessedDate, the union adds the 10 unprocessed, and 40 are removed, leaving
    /// 90. Removal uses each record's Id as the key, and any exception is swallowed.
    /// </summary>
    private void DeleteExcessLogs()
    {
        if (_EmailInfos.Count > Options.Instance.Log.MaxNumberOfLogEntriesDisplayed)
        {
            try
            {
                HashSet<Int32> lRemoveKeys = _EmailInfos.Values.Where(x => x.ProcessedItems.Any()).OrderBy(x => x.ProcessedItems.Max(y => y.ProcessedDate)).Select(x => x.Id).Take(_EmailInfos.Count() - Options.Instance.Log.MaxNumberOfLogEntriesDisplayed).ToHashSet();
                lRemoveKeys.UnionWith(_EmailInfos.Values.Where(x => !x.ProcessedItems.Any()).Select(x => x.Id));

                foreach (Int32 lKey in lRemoveKeys)
                {
                    _EmailInfos.Remove(lKey);
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Drops profile ids not in _ProfileIdsInThisGroup from the record's delayed set; if any
    /// remain, the set is stored under the record's Id, replacing any earlier one, otherwise that
    /// Id is removed so an entry from an earlier load disappears.
    /// </summary>
    private void CheckProfileGroupIds(EmailInfo aEmailInfo)
    {
        aEmailInfo.ProfileIdsForDelayedProcessing.RemoveWhere(x => !_ProfileIdsInThisGroup.Contains(x));

        if (aEmailInfo.ProfileIdsForDelayedProcessing.Any())
        {
            if (!_ProfileGroupIdsForDelayedProcessing.ContainsKey(aEmailInfo.Id))
            {
                _ProfileGroupIdsForDelayedProcessing.Add(aEmailInfo.Id, aEmailInfo.ProfileIdsForDelayedProcessing);
            }
            else
            {
                _ProfileGroupIdsForDelayedProcessing[aEmailInfo.Id] = aEmailInfo.ProfileIdsForDelayedProcessing;
            }
        }
        else
        {
            _ProfileGroupIdsForDelayedProcessing.Remove(aEmailInfo.Id);
        }
    }

}
