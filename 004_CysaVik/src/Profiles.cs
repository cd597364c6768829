using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace CysaVik;

public class Profiles
{
  public enum SortingCriteria { Status, Name, CreationTime, LastApplicationTime, MonitoredAccounts, Comment };
  public enum SortingDirections { Ascending, Descending };

  public const string cFileName = "Profiles.json";
  public const string cFallbackFileName = "LocalCopyOfCentrallyManagedProfiles.json";

  public List<Profile> List { get; set; } = [];
  public SortingCriteria SortingCriterion { get; set; } = SortingCriteria.Name;
  public SortingDirections SortingDirection { get; set; } = SortingDirections.Ascending;
  /// <summary>
  /// This is the high-water mark for Ids. It only rises here and Delete does not lower it, so
  /// deleted Ids are not handed out again while it is persisted.
  /// </summary>
  public int MaxId { get; set; } = 0;

  readonly object _thisLock = new();
  static readonly object _diskMutex = new();

  // Simple time-based cache to avoid frequent disk reads
  static Profiles _cachedInstance;
  static DateTime _cachedAtUtc = DateTime.MinValue;
  static DateTime _cachedFileLastWriteUtc = DateTime.MinValue;
  static readonly object _cacheLock = new();
  public static TimeSpan CacheLifetime { get; set; } = TimeSpan.FromSeconds(5);

  /// <summary>
  /// Last write timestamp of the centrally managed profile file observed on disk (in UTC).
  /// </summary>
  [JsonIgnore]
  public static DateTime LastCentralFileTimestamp { get; set; } = DateTime.MinValue;

  /// <summary>
  /// MaxId is only raised, never lowered, and an empty list leaves it as is. The mismatch is logged
  /// only when MaxId was already positive, so a MaxId of 0 takes the list maximum silently.
  /// </summary>
  private void ValidateAndEnsureMaxId()
  {
    if (List.Any())
    {
      int actualMax = List.Max(p => p.General.Id);
      if (MaxId < actualMax)
      {
        if (MaxId > 0)
        {
          ErrorLog.Instance.Add(new ErrorLogItem(new Exception($"MaxId was inconsistent: {MaxId} < {actualMax}. Automatically corrected."), string.Empty));
        }
        MaxId = actualMax;
      }
    }
  }

  /// <summary>
  /// In each group of equal Ids, the first profile in List order keeps its Id and every later one
  /// gets a fresh one. Example: Ids 3, 3, 3 with MaxId 5 become 3, 6, 7.
  /// </summary>
  public void FixDuplicateIds()
  {
    var dupGroups = List.GroupBy(p => p.General.Id).Where(g => g.Count() > 1).ToList();
    if (!dupGroups.Any())
    {
      return;
    }

    foreach (var group in dupGroups)
    {
      var profilesInGroup = group.ToList();
      for (int i = 1; i < profilesInGroup.Count; i++)
      {
        var p = profilesInGroup[i];
        int oldId = p.General.Id;
        int newId = GetNewId();
        while (List.Any(x => x.General.Id == newId))
        {
          newId = GetNewId();
        }
        p.General.Id = newId;

        ErrorLog.Instance.Add(new ErrorLogItem(new Exception($"Profile '{p.General.Name}' had duplicate ID {oldId}. Reassigned to {newId}."), string.Empty));
      }
    }
  }

  /// <summary>
  /// Every call consumes an Id even if the caller discards it. Example: with MaxId 4 and a highest
  /// listed Id of 7, MaxId is lifted to 7 and 8 is returned.
  /// </summary>
  public int GetNewId()
  {
    ValidateAndEnsureMaxId();
    MaxId++;
    return MaxId;
  }

  public void Add(Profile profile)
  {
    Add(profile, DateTime.UtcNow);
  }

  public void Add(Profile profile, DateTime creationTime)
  {
    int newId = GetNewId();
    while (List.Any(x => x.General.Id == newId))
    {
      ErrorLog.Instance.Add(new ErrorLogItem(new Exception($"Profile with ID {newId} already exists. Getting new ID."), string.Empty));
      newId = GetNewId();
    }
    profile.General.Id = newId;
    profile.General.CreationTime = creationTime;
    profile.General.LastActivationTime = DateTime.MinValue;
    // LastDeactivationTime survives only if it is no more than five minutes before creationTime,
    // or later. Example: with creation at 12:00, a deactivation at 11:57 is kept and one at 11:50
    // is reset to MinValue.
    if (profile.General.LastDeactivationTime < creationTime.AddMinutes(-5))
    {
      profile.General.LastDeactivationTime = DateTime.MinValue;
    }

    List.Add(profile);
  }

  public void Delete(Profile profile)
  {
    List.Remove(profile);
  }

  /// <summary>
  /// Returns null only when the round trip fails. Any later exception is logged and the partly
  /// prepared copy is returned, which may or may not already be in List.
  /// </summary>
  public Profile AddCopy(Profile profileToCopy)
  {
    Profile newProfile = null;
    try
    {
      var settings = new JsonSerializerSettings
      {
        TypeNameHandling = TypeNameHandling.Auto,
        Formatting = Formatting.Indented,
        Converters = { new Newtonsoft.Json.Converters.StringEnumConverter() }
      };
      // The JSON round trip yields a deep copy that shares no references with the source.
      // TypeNameHandling.Auto writes type names where the runtime type differs from the declared
      // one, so derived task settings come back as their own types.
      newProfile = JsonConvert.DeserializeObject<Profile>(JsonConvert.SerializeObject(profileToCopy, settings), settings);

      // Remove any existing copy index from name
      var rg = new Regex(@"\s\(" + SharedGlobalStrings.Kopie + @"(\s\d)*\)");
      newProfile.General.Name = rg.Replace(newProfile.General.Name, string.Empty);

      // Find all profiles which contain the [Kopie x] in the name
      rg = new Regex(Regex.Escape(newProfile.General.Name) + @"\s\(" + SharedGlobalStrings.Kopie + @"(\s\d)*\)");
      int greatestIdFound = 0;
      foreach (Profile loopProfile in List)
      {
        var m = rg.Match(loopProfile.General.Name);
        if (m.Success)
        {
          // The last group holds the final space-and-digit capture, and int.TryParse accepts the
          // leading space. A bare marker with no number leaves the group empty, fails to parse and
          // counts as 0. Example: if "Report" already has copies numbered 1 and 2, the new copy
          // gets number 3.
          if (int.TryParse(m.Groups[m.Groups.Count - 1].Value, out int i))
          {
            greatestIdFound = Math.Max(i, greatestIdFound);
          }
        }
      }

      newProfile.General.Name = newProfile.General.Name + " (" + SharedGlobalStrings.Kopie + " " + (greatestIdFound + 1) + ")";

      newProfile.Status = new ProfileStatus();
      newProfile.General.LastActivationTime = DateTime.MinValue;
      newProfile.General.LastDeactivationTime = DateTime.MinValue;
      Add(newProfile);
      Save();
    }
    catch (Exception ex)
    {
      ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
    }

    return newProfile;
  }

  public void UpdateSorting(bool save)
  {
    List<Profile> list;
    switch (SortingCriterion)
    {
      case SortingCriteria.Status:
        if (SortingDirection == SortingDirections.Ascending)
        {
          // For Status, Ascending lists active profiles first. Every other criterion always keeps
          // active profiles first and applies the direction only to the secondary key.
          list = List.OrderByDescending(x => x.General.Active).ThenBy(x => x.General.Name).ToList();
        }
        else
        {
          list = List.OrderBy(x => x.General.Active).ThenBy(x => x.General.Name).ToList();
        }
        break;

      case SortingCriteria.Name:
        if (SortingDirection == SortingDirections.Ascending)
        {
          list = List.OrderByDescending(x => x.General.Active).ThenBy(x => x.General.Name).ToList();
        }
        else
        {
          list = List.OrderByDescending(x => x.General.Active).ThenByDescending(x => x.General.Name).ToList();
        }
        break;

      case SortingCriteria.CreationTime:
        if (SortingDirection == SortingDirections.Ascending)
        {
          list = List.OrderByDescending(x => x.General.Active).ThenBy(x => x.General.CreationTime).ThenBy(x => x.General.Name).ToList();
        }
        else
        {
          list = List.OrderByDescending(x => x.General.Active).ThenByDescending(x => x.General.CreationTime).ThenBy(x => x.General.Name).ToList();
        }
        break;

      case SortingCriteria.LastApplicationTime:
        if (SortingDirection == SortingDirections.Ascending)
        {
          list = List.OrderByDescending(x => x.General.Active).ThenBy(x => x.Status.LastApplicationTime).ThenBy(x => x.General.Name).ToList();
        }
        else
        {
          list = List.OrderByDescending(x => x.General.Active).ThenByDescending(x => x.Status.LastApplicationTime).ThenBy(x => x.General.Name).ToList();
        }
        break;

      case SortingCriteria.MonitoredAccounts:
        if (SortingDirection == SortingDirections.Ascending)
        {
          list = List.OrderByDescending(x => x.General.Active).ThenBy(x => GetMonitoredAccountsSortString(x)).ThenBy(x => x.General.Name).ToList();
        }
        else
        {
          list = List.OrderByDescending(x => x.General.Active).ThenByDescending(x => GetMonitoredAccountsSortString(x)).ThenBy(x => x.General.Name).ToList();
        }
        break;

      case SortingCriteria.Comment:
        if (SortingDirection == SortingDirections.Ascending)
        {
          list = List.OrderByDescending(x => x.General.Active).ThenBy(x => x.General.Comment).ThenBy(x => x.General.Name).ToList();
        }
        else
        {
          list = List.OrderByDescending(x => x.General.Active).ThenByDescending(x => x.General.Comment).ThenBy(x => x.General.Name).ToList();
        }
        break;

      default:
        list = List.OrderByDescending(x => x.General.Active).ThenBy(x => x.General.Name).ToList();
        break;
    }

    // The sorted copy is built outside the lock and swapped in as one reference, so readers see
    // either the old list or the new one, never a half-sorted one.
    lock (_thisLock)
    {
      List = list;
    }

    if (save)
    {
      Save();
    }
  }

  private static string GetMonitoredAccountsSortString(Profile profile)
  {
    // Profiles compare by their monitored folder paths joined with ';', so the first path
    // dominates the order.
    return string.Join(";", profile.MonitoredAccounts.SelectMany(x => x.Folders.Select(y => y.Path)));
  }

  /// <summary>
  /// Rewrites legacy enum entries in the raw profile JSON and persists the file
  /// if anything changed.
  /// </summary>
  private static void TryMigrateLegacyEnumValues(string path)
  {
    if (string.IsNullOrEmpty(path) || !File.Exists(path))
    {
      return;
    }

    string original;
    try
    {
      original = File.ReadAllText(path, Encoding.UTF8);
    }
    catch
    {
      return;
    }

    string migrated = Regex.Replace(original, @"""ProcessingActionType""\s*:\s*""([A-Za-z]+)""", @"""ProcessingActionType"": ""$1""");
    // Unchanged text is not rewritten, so the file's write time stays as it was.
    if (migrated == original)
    {
      return;
    }

    try
    {
      FileHelper.WriteViaTempThenMove(altPath => File.WriteAllText(altPath, migrated, new UTF8Encoding(false)), path);
    }
    catch
    {
      // Migration is best-effort.
    }
  }

  /// <summary>
  /// Load with central-file-first, local-fallback logic.
  /// </summary>
  public static Profiles Load()
  {
    var profiles = new Profiles();
    string localPath = AppData.GetAppDataPath(cFileName);

    // One-time legacy enum migration on the local file (no-op for fresh installs).
    TryMigrateLegacyEnumValues(localPath);
    // The database connections file gets the same rewrite. Both run before any deserialization, so
    // the serializers read the rewritten text.
    TryMigrateLegacyEnumValues(AppData.GetAppDataPath(DatabaseConnections.cFileName));

    if (GetUsesCentrallyManagedProfileFile())
    {
      profiles = LoadCentrallyManaged(localPath);
    }
    else
    {
      var ser = new Serializer(localPath);
      // Post-processing runs only when loading reports success. A null result is replaced by an
      // empty set below.
      if (ser.Load(out profiles))
      {
        PostProcessLoadedProfiles(profiles);
      }
    }

    if (profiles == null)
    {
      profiles = new Profiles();
    } 

    // Statuses from the separate status file are applied last and override whatever Status the
    // profile file carried.
    profiles.ImportProfileStatuses();
    return profiles;
  }

  /// <summary>
  /// Atomically loads the latest profiles from disk, applies a mutation, and saves the
  /// result back. Use this when persisting state that must not lose concurrent writes.
  /// The <paramref name="mutate"/> callback returns <c>true</c> when it changed anything
  /// and the profiles should be saved.
  /// </summary>
  public static void MutateAndSave(Func<Profiles, bool> mutate)
  {
    if (mutate == null)
    {
      return;
    }

    // _diskMutex is static, so it serializes all MutateAndSave callers in this process. It does
    // not cover Save calls made outside this method.
    lock (_diskMutex)
    {
      var profiles = Profiles.Load();
      if (mutate(profiles))
      {
        profiles.Save();
      }
    }
  }

  /// <summary>
  /// Cached variant of Load. Reuses the last loaded instance for a short period
  /// or until invalidated via Save()/InvalidateCache(). No behavioral change in processing.
  /// </summary>
  public static Profiles LoadCached()
  {
    lock (_cacheLock)
    {
      // Callers within the window get the same instance, so in-memory changes by one caller are
      // seen by the others. Only the local profile file's write time is checked, not the central
      // file's.
      if (_cachedInstance != null && DateTime.UtcNow - _cachedAtUtc < CacheLifetime && !FileWasModifiedSinceCache())
      {
        return _cachedInstance;
      }
    }

    // Load outside the lock to avoid holding it during disk ops
    var loaded = Load();

    // Two threads that both miss the cache each load, and the later result stays cached.
    lock (_cacheLock)
    {
      _cachedInstance = loaded;
      _cachedAtUtc = DateTime.UtcNow;
      _cachedFileLastWriteUtc = TryGetProfilesFileLastWriteUtc();
    }

    return loaded;
  }

  static bool FileWasModifiedSinceCache()
  {
    var current = TryGetProfilesFileLastWriteUtc();
    // A missing or unreadable file reports MinValue and is treated as unchanged.
    if (current == DateTime.MinValue)
    {
      return false;
    }
    return current > _cachedFileLastWriteUtc;
  }

  static DateTime TryGetProfilesFileLastWriteUtc()
  {
    try
    {
      string path = AppData.GetAppDataPath(cFileName);
      return File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
    }
    catch
    {
      return DateTime.MinValue;
    }
  }

  /// <summary>
  /// Clears the in-memory Profiles cache.
  /// </summary>
  public static void InvalidateCache()
  {
    lock (_cacheLock)
    {
      _cachedInstance = null;
      _cachedAtUtc = DateTime.MinValue;
      _cachedFileLastWriteUtc = DateTime.MinValue;
    }

    // Every invalidation, including the one at the start of Save, also clears EmailProcessor's
    // filter cache.
    EmailProcessor.ClearFilterCache();
  }

  static Profiles LoadCentrallyManaged(string localPath)
  {
    Profiles profiles = null;
    string centralPath = GetResolvedCentrallyManagedProfilePath();
    string centralMirrorPath = AppData.GetAppDataPath(cFallbackFileName);

    TryMigrateLegacyEnumValues(centralMirrorPath);

    // Try central path first
    if (!string.IsNullOrWhiteSpace(centralPath) && File.Exists(centralPath))
    {
      var ser = new Serializer(centralPath);
      if (ser.Load(out profiles) && profiles != null)
      {
        // Save compares against this timestamp to detect external edits, so it is set only after
        // the central file deserialized. A load from the mirror leaves it unchanged.
        LastCentralFileTimestamp = File.GetLastWriteTimeUtc(centralPath);

        // Silently refresh local fallback copy only after a successful central read.
        try
        {
          // The mirror is a raw copy of the central file, taken before post-processing, so it
          // holds exactly what the central file held.
          File.Copy(centralPath, centralMirrorPath, overwrite: true);
        }
        catch
        {
          // Local fallback refresh is best-effort and must not hide a valid central load.
        }
      }
    }

    // Fallback to local copy
    if (profiles == null && File.Exists(centralMirrorPath))
    {
      var ser = new Serializer(centralMirrorPath);
      ser.Load(out profiles);
    }

    if (profiles == null)
    {
      profiles = new Profiles();
    }

    // Restore activation states from local copy if available —
    // the central file never stores activation state, so preserve whatever was
    // last known locally rather than resetting everything to inactive.
    if (File.Exists(localPath))
    {
      var localSer = new Serializer(localPath);
      if (localSer.Load(out Profiles localProfiles) && localProfiles != null)
      {
        var localById = new Dictionary<int, General>();
        foreach (var lp in localProfiles.List)
        {
          if (lp?.General != null)
          {
            // If the local file holds the same Id twice, the later entry wins.
            localById[lp.General.Id] = lp.General;
          }
        }

        foreach (var profile in profiles.List)
        {
          // Matching is by Id before FixDuplicateIds runs, so profiles sharing an Id all receive
          // the same local activation state.
          if (localById.TryGetValue(profile.General.Id, out var localGeneral))
          {
            profile.General.ApplyActivationState(localGeneral.Active, localGeneral.LastActivationTime, localGeneral.LastDeactivationTime);
          }
        }
      }
    }

    PostProcessLoadedProfiles(profiles);
    return profiles;
  }

  /// <summary>
  /// Post-load fixup applied identically for centrally-managed and local profiles.
  /// </summary>
  static void PostProcessLoadedProfiles(Profiles profiles)
  {
    if (profiles == null)
    {
      return;
    }

    // Migrations and upgrades run first, then Id repair, then sorting, so the warnings and
    // credential migration below see upgraded profiles with unique Ids.
    NoMatchNotificationMigration.RunOnceIfNeeded(profiles.List);

    foreach (var p in profiles.List)
    {
      p.UpgradeIfNeeded();
    }
    profiles.FixDuplicateIds();
    // This is the same order as the ascending Name criterion, whatever SortingCriterion is stored.
    profiles.List = [.. profiles.List.OrderByDescending(x => x.General.Active).ThenBy(x => x.General.Name)];

    foreach (var profile in profiles.List)
    {
      foreach (var warning in profile.CollectPathWarnings())
      {
        UINotificationItems.Instance.AddWarning(warning, string.Empty, "%MSG_SOURCE_PROFILES%");
      }
    }

    foreach (var profile in profiles.List)
    {
      if (profile?.General?.UseProfileProcessingSchedule == true
          && ProcessingScheduleValidator.ContainsDeadSlot(profile.General.ProcessingSchedule))
      {
        UINotificationItems.Instance.AddWarning(
            string.Format(SharedGlobalStrings.PSched_DeadSlotWarning, profile.General.Name ?? string.Empty),
            string.Empty,
            "%MSG_SOURCE_PROFILES%");
      }
    }

    var dbConnections = DatabaseConnections.Load();
    bool anyUpgraded = false;
    // anyUpgraded covers any change to the connections. anyProfileUpgraded covers credentials
    // moved out of a profile, which changes the profiles too and so needs a profile save.
    bool anyProfileUpgraded = false;
    foreach (var profile in profiles.List)
    {
      foreach (var task in profile.Tasks?.List?.OfType<TaskSettingsSaveToDatabase>() ?? [])
      {
        if (task.SQLServerSettings?.MigrateLegacyCredentialsToConnections(dbConnections, profile.General?.Name) == true)
        {
          anyUpgraded = true;
          anyProfileUpgraded = true;
        }
      }
    }

    if (dbConnections.UpgradeLegacyEncryption())
    {
      anyUpgraded = true;
    }

    if (anyUpgraded)
    {
      dbConnections.Save();
    }

    if (anyProfileUpgraded)
    {
      // This Save runs inside Load, invalidates the cache and may also write the central file.
      profiles.Save();
    }
  }

  /// <summary>
  /// Optional callback invoked after the Profiles object has been persisted to disk.
  /// </summary>
  public static Action OnSaved { get; set; }

  public void Save()
  {
    // Invalidating first keeps a LoadCached call during the save from returning the instance
    // cached before it.
    InvalidateCache();

    foreach (var profile in List)
    {
      // Every profile is stamped with Version 8 on save, whatever version it was loaded with.
      profile.Version = 8;
    }

    string localPath = AppData.GetAppDataPath(cFileName);
    // When an empty list is about to replace a file, the guard may snapshot that file first.
    // ExistingProfilesFileHasContent tells it whether the file holds anything.
    EmptyOverwriteBackupGuard.TryBackup(localPath, this.List.Count == 0, ExistingProfilesFileHasContent);

    var ser = new Serializer(localPath);
    if (!ser.TrySave(this, out string lastError))
    {
      UINotificationItems.Instance.AddError(string.Format(SharedGlobalStrings.ProfileKonntenNichtGespeichertWerden, string.IsNullOrEmpty(lastError) ? localPath : lastError), string.Empty, "%MSG_SOURCE_PROFILES%");
    }

    // The local file is always written. The central file is written only when one is configured
    // and editing it is allowed.
    if (GetUsesCentrallyManagedProfileFile() && Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile)
    {
      string centralPath = GetResolvedCentrallyManagedProfilePath();

      // External-change detection: if the central file was modified since our last read/write,
      // let the UI-side hook decide whether to overwrite or abort.
      if (File.Exists(centralPath) && LastCentralFileTimestamp != DateTime.MinValue)
      {
        var currentCentralTimestamp = File.GetLastWriteTimeUtc(centralPath);
        if (currentCentralTimestamp > LastCentralFileTimestamp)
        {
          bool overwrite = OnSaveConflict != null && OnSaveConflict();
          if (!overwrite)
          {
            // Returning here leaves the local file written and the central file untouched, and it
            // also skips the OnSaved callback below. A null OnSaveConflict handler counts as "do
            // not overwrite".
            return; // user cancelled — keep local, abort central
          }
        }
      }

      try
      {
        string dir = Path.GetDirectoryName(centralPath);
        if (!string.IsNullOrEmpty(dir))
        {
          Directory.CreateDirectory(dir);
        }

        EmptyOverwriteBackupGuard.TryBackup(centralPath, this.List.Count == 0, ExistingProfilesFileHasContent);
        var centralSer = new Serializer(centralPath);
        if (!centralSer.TrySave(this, out string centralError))
        {
          UINotificationItems.Instance.AddError(string.Format(SharedGlobalStrings.ProfileKonntenNichtGespeichertWerden, string.IsNullOrEmpty(centralError) ? centralPath : centralError), string.Empty, "%MSG_SOURCE_PROFILES%");
        }
        // Refreshing the timestamp after our own write keeps the next Save from taking this write
        // for an external change.
        LastCentralFileTimestamp = File.GetLastWriteTimeUtc(centralPath);
      }
      catch (Exception ex)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
      }
    }

    try
    {
      // Hook failures are logged and never propagate out of Save.
      OnSaved?.Invoke();
    }
    catch (Exception hookEx)
    {
      ErrorLog.Instance.Add(new ErrorLogItem(hookEx, string.Empty));
    }
  }

  /// <summary>
  /// Returns <c>true</c> when the file at <paramref name="path"/> exists and deserializes to a
  /// <see cref="Profiles"/> instance with at least one entry in <see cref="Profiles.List"/>.
  /// Used by <see cref="EmptyOverwriteBackupGuard"/> to decide whether to snapshot a file
  /// before an empty-profiles save.
  /// </summary>
  static bool ExistingProfilesFileHasContent(string path)
  {
    // Missing, unreadable and empty files all report false.
    if (!new Serializer(path).Load(out Profiles existing) || existing == null)
    {
      return false;
    }
    return existing.List is { Count: > 0 };
  }

  /// <summary>
  /// Optional callback invoked when a save would overwrite a centrally-managed profile file
  /// that was modified externally since our last read. Return true to overwrite (last-write-wins),
  /// false to abort the central save and keep the local-only state.
  /// </summary>
  [JsonIgnore]
  public static Func<bool> OnSaveConflict { get; set; }

  /// <summary>
  /// Updates every email account reference in all profiles (monitored accounts and
  /// forward/reply/move/copy tasks) to <paramref name="newId"/> wherever it currently equals
  /// <paramref name="oldId"/>. Returns the number of references updated. Callers are
  /// responsible for persisting the profile (e.g. <see cref="Save"/>).
  /// </summary>
  public int UpdateEmailAccountReferences(Guid oldId, Guid newId)
  {
    // Guid.Empty on either side, or an unchanged id, is a no-op that returns 0.
    if (oldId == Guid.Empty || newId == Guid.Empty || oldId == newId)
    {
      return 0;
    }

    int updated = 0;
    foreach (var profile in List)
    {
      foreach (var account in profile.MonitoredAccounts)
      {
        if (account.EmailAccountId == oldId)
        {
          account.EmailAccountId = newId;
          updated++;
        }
      }

      foreach (var task in profile.Tasks.List)
      {
        if (task is TaskSettingsForward fw && fw.EmailAccountId == oldId)
        { fw.EmailAccountId = newId; updated++; continue; }

        if (task is TaskSettingsReply rp)
        {
          // Each reply variant is counted separately, so one task that references the account in
          // all three adds 3.
          if (rp.ReplyIfAttachmentCount.EmailAccountId == oldId) { rp.ReplyIfAttachmentCount.EmailAccountId = newId; updated++; }
          if (rp.ReplyIfProcessingSuccessful.EmailAccountId == oldId) { rp.ReplyIfProcessingSuccessful.EmailAccountId = newId; updated++; }
          if (rp.ReplyIfAttachmentIsMissing.EmailAccountId == oldId) { rp.ReplyIfAttachmentIsMissing.EmailAccountId = newId; updated++; }
          continue;
        }

        if (task is TaskSettingsMoveEmail mv && mv.EmailAccountId == oldId)
        { mv.EmailAccountId = newId; updated++; continue; }

        if (task is TaskSettingsCopyEmail cp && cp.EmailAccountId == oldId)
        { cp.EmailAccountId = newId; updated++; continue; }
      }
    }

    return updated;
  }

  /// <summary>
  /// Scans every profile and reports references to email account GUIDs that are not present
  /// in <paramref name="existingAccountIds"/>. Returned entries are de-duplicated per GUID.
  /// </summary>
  public List<OrphanedAccountReference> FindOrphanedAccountReferences(IEnumerable<Guid> existingAccountIds)
  {
    var result = new Dictionary<Guid, OrphanedAccountReference>();
    // A null set of existing ids makes every non-empty reference an orphan.
    var existing = existingAccountIds != null ? new HashSet<Guid>(existingAccountIds) : [];

    void Record(Guid id, string profileName)
    {
      if (id == Guid.Empty || existing.Contains(id))
      {
        return;
      }
      if (!result.TryGetValue(id, out var entry))
      {
        entry = new OrphanedAccountReference { AccountId = id };
        result[id] = entry;
      }
      // ReferenceCount counts every reference, while ProfileNames lists each profile once.
      // Example: one GUID used by two tasks in profile A and by a monitored account in profile B
      // gives a count of 3 and the names A, B.
      entry.ReferenceCount++;
      if (!string.IsNullOrEmpty(profileName) && !entry.ProfileNames.Contains(profileName))
      {
        entry.ProfileNames.Add(profileName);
      }
    }

    foreach (var profile in List)
    {
      string profileName = profile.General?.Name ?? string.Empty;

      foreach (var account in profile.MonitoredAccounts)
      {
        Record(account.EmailAccountId, profileName);
      }

      foreach (var task in profile.Tasks.List)
      {
        if (task is TaskSettingsForward fw)
        {
          Record(fw.EmailAccountId, profileName);
        }
        else if (task is TaskSettingsReply rp)
        {
          if (rp.ReplyIfAttachmentCount != null) Record(rp.ReplyIfAttachmentCount.EmailAccountId, profileName);
          if (rp.ReplyIfProcessingSuccessful != null) Record(rp.ReplyIfProcessingSuccessful.EmailAccountId, profileName);
          if (rp.ReplyIfAttachmentIsMissing != null) Record(rp.ReplyIfAttachmentIsMissing.EmailAccountId, profileName);
        }
        else if (task is TaskSettingsMoveEmail mv)
        {
          Record(mv.EmailAccountId, profileName);
        }
        else if (task is TaskSettingsCopyEmail cp)
        {
          Record(cp.EmailAccountId, profileName);
        }
      }
    }

    return [.. result.Values];
  }

  /// <summary>
  /// Returns every reference (in any profile) that points to the given IMAP/Graph folder of an
  /// EmailAccount. Matches both <c>MonitoredFolder.Path</c> values and the
  /// <c>BaseFolder</c> of Move/Copy tasks that also reference the same account.
  /// Comparison is case-insensitive; paths are normalized via
  /// <see cref="GraphEmailProvider.NormalizePathSeparators"/>.
  /// </summary>
  public List<FolderUsage> FindFolderUsages(Guid accountId, string folderPath)
  {
    var result = new List<FolderUsage>();
    if (accountId == Guid.Empty || string.IsNullOrEmpty(folderPath))
    {
      return result;
    }

    foreach (var profile in List)
    {
      string profileName = profile.General?.Name ?? string.Empty;

      foreach (var account in profile.MonitoredAccounts)
      {
        if (account.EmailAccountId != accountId)
        {
          continue;
        }

        foreach (var mf in account.Folders)
        {
          if (mf != null && FolderPathsEqual(mf.Path, folderPath))
          {
            // The entry carries the queried path, not the stored spelling. A folder listed twice
            // produces two entries.
            result.Add(new FolderUsage(profile, profileName, UnreachableFolderType.MonitoredFolder, accountId, folderPath));
          }
        }
      }

      foreach (var task in profile.Tasks.List)
      {
        if (task is TaskSettingsMoveEmail mv && mv.EmailAccountId == accountId && FolderPathsEqual(mv.BaseFolder, folderPath))
        {
          result.Add(new FolderUsage(profile, profileName, UnreachableFolderType.MoveDestination, accountId, folderPath));
          continue;
        }

        if (task is TaskSettingsCopyEmail cp && cp.EmailAccountId == accountId && FolderPathsEqual(cp.BaseFolder, folderPath))
        {
          result.Add(new FolderUsage(profile, profileName, UnreachableFolderType.CopyDestination, accountId, folderPath));
        }
      }
    }

    return result;
  }

  static bool FolderPathsEqual(string a, string b)
  {
    return string.Equals(
        GraphEmailProvider.NormalizePathSeparators(a ?? string.Empty),
        GraphEmailProvider.NormalizePathSeparators(b ?? string.Empty),
        StringComparison.OrdinalIgnoreCase);
  }

  /// <summary>
  /// Returns the normalized (forward-slash) suffix of <paramref name="candidate"/> relative to
  /// <paramref name="prefix"/>, or <c>null</c> when <paramref name="candidate"/> is not a strict
  /// descendant of <paramref name="prefix"/>. Both inputs are normalized via
  /// <see cref="GraphEmailProvider.NormalizePathSeparators"/> and compared case-insensitively;
  /// an exact equality match (the candidate IS the prefix) returns <c>null</c> because there is
  /// no descendant suffix in that case.
  /// </summary>
  static string TryGetPathSuffixAfterPrefix(string candidate, string prefix)
  {
    string normalizedCandidate = GraphEmailProvider.NormalizePathSeparators(candidate ?? string.Empty);
    string normalizedPrefix = GraphEmailProvider.NormalizePathSeparators(prefix ?? string.Empty);
    if (normalizedPrefix.Length == 0)
    {
      return null;
    }
    if (normalizedCandidate.Length <= normalizedPrefix.Length)
    {
      return null;
    }
    if (!normalizedCandidate.StartsWith(normalizedPrefix, StringComparison.OrdinalIgnoreCase))
    {
      return null;
    }
    // Requiring '/' right after the prefix stops sibling names from matching. Example: prefix
    // "Inbox/Archive" matches "inbox/archive/Old" with suffix "/Old", but not "Inbox/Archive2".
    if (normalizedCandidate[normalizedPrefix.Length] != '/')
    {
      return null;
    }
    // The suffix keeps its leading '/', so callers append it directly to the new path.
    return normalizedCandidate.Substring(normalizedPrefix.Length);
  }

  /// <summary>
  /// Replaces every reference of <paramref name="oldFolderPath"/> under <paramref name="accountId"/>
  /// with <paramref name="newFolderPath"/> in all profiles. Updates both <c>MonitoredFolder.Path</c>
  /// entries and matching Move/Copy task <c>BaseFolder</c> values. Comparison is case-insensitive;
  /// paths are normalized via <see cref="GraphEmailProvider.NormalizePathSeparators"/>.
  /// When <paramref name="includePrefixMatchTargets"/> is <c>true</c>, Move/Copy task targets
  /// that are strict descendants of <paramref name="oldFolderPath"/> are also rewritten to
  /// preserve their relative suffix under the new folder. Monitored folders are NEVER affected
  /// by that flag (only an exact match is rewritten).
  /// Returns the number of references updated. Callers are responsible for persisting.
  /// </summary>
  public int UpdateFolderReferences(Guid accountId, string oldFolderPath, string newFolderPath, bool includePrefixMatchTargets = false)
  {
    if (accountId == Guid.Empty ||
        string.IsNullOrEmpty(oldFolderPath) ||
        string.IsNullOrEmpty(newFolderPath) ||
        string.Equals(oldFolderPath, newFolderPath, StringComparison.Ordinal))
    {
      return 0;
    }

    int updated = 0;
    foreach (var profile in List)
    {
      foreach (var account in profile.MonitoredAccounts)
      {
        if (account.EmailAccountId != accountId)
        {
          continue;
        }

        for (int i = 0; i < account.Folders.Count; i++)
        {
          var mf = account.Folders[i];
          if (mf == null || !FolderPathsEqual(mf.Path, oldFolderPath))
          {
            continue;
          }
          // The new path is stored exactly as given, not normalized.
          mf.Path = newFolderPath;
          updated++;
        }
      }

      foreach (var task in profile.Tasks.List)
      {
        if (task is TaskSettingsMoveEmail mv && mv.EmailAccountId == accountId)
        {
          if (FolderPathsEqual(mv.BaseFolder, oldFolderPath))
          {
            mv.BaseFolder = newFolderPath;
            updated++;
          }
          else if (includePrefixMatchTargets)
          {
            string suffix = TryGetPathSuffixAfterPrefix(mv.BaseFolder, oldFolderPath);
            if (suffix != null)
            {
              // Example: renaming "Inbox/Archive" to "Inbox/Old" turns "Inbox/Archive/Sub" into
              // "Inbox/Old/Sub". The suffix comes from the normalized candidate, so it uses '/'.
              mv.BaseFolder = newFolderPath + suffix;
              updated++;
            }
          }
          continue;
        }

        if (task is TaskSettingsCopyEmail cp && cp.EmailAccountId == accountId)
        {
          if (FolderPathsEqual(cp.BaseFolder, oldFolderPath))
          {
            cp.BaseFolder = newFolderPath;
            updated++;
          }
          else if (includePrefixMatchTargets)
          {
            string suffix = TryGetPathSuffixAfterPrefix(cp.BaseFolder, oldFolderPath);
            if (suffix != null)
            {
              cp.BaseFolder = newFolderPath + suffix;
              updated++;
            }
          }
        }
      }
    }

    return updated;
  }

  /// <summary>
  /// Reports Move/Copy task targets whose <c>BaseFolder</c> is a strict descendant of
  /// <paramref name="oldFolderPath"/> on the given account. Returned tuples have the shape
  /// <c>(ProfileName, OldTargetPath, NewTargetPath)</c> where the new value preserves the
  /// relative suffix under <paramref name="newFolderPath"/>. Monitored folders are NOT
  /// included because <see cref="UpdateFolderReferences"/> never rewrites those via prefix.
  /// </summary>
  public List<(string ProfileName, string OldTargetPath, string NewTargetPath)> FindPrefixMatchTargets(Guid accountId, string oldFolderPath, string newFolderPath)
  {
    var result = new List<(string, string, string)>();
    if (accountId == Guid.Empty || string.IsNullOrEmpty(oldFolderPath) || string.IsNullOrEmpty(newFolderPath))
    {
      return result;
    }

    foreach (var profile in List)
    {
      string profileName = profile.General?.Name ?? string.Empty;
      foreach (var task in profile.Tasks.List)
      {
        string candidate = null;
        if (task is TaskSettingsMoveEmail mv && mv.EmailAccountId == accountId)
        {
          candidate = mv.BaseFolder;
        }
        else if (task is TaskSettingsCopyEmail cp && cp.EmailAccountId == accountId)
        {
          candidate = cp.BaseFolder;
        }

        if (string.IsNullOrEmpty(candidate))
        {
          continue;
        }
        // Exact matches are left out because UpdateFolderReferences rewrites them whatever the
        // prefix flag says.
        if (FolderPathsEqual(candidate, oldFolderPath))
        {
          continue;
        }

        string suffix = TryGetPathSuffixAfterPrefix(candidate, oldFolderPath);
        if (suffix == null)
        {
          continue;
        }

        result.Add((profileName, candidate, newFolderPath + suffix));
      }
    }

    return result;
  }

  /// <summary>
  /// Status, if saved in own file, get it from there as the file gets synced
  /// through a central file and thus overwritten
  /// </summary>
  public void ImportProfileStatuses()
  {
    try
    {
      string profileStatusPath = AppData.GetAppDataPath(ProfileStatusses.cFileName);
      if (!File.Exists(profileStatusPath))
      {
        return;
      }

      var ser = new Serializer(profileStatusPath);
      if (ser.Load(out List<ProfileStatus> profileStatuses) && profileStatuses != null)
      {
        var lookup = new Dictionary<int, Profile>();
        foreach (Profile p in this.List)
        {
          // With duplicate Ids the first profile wins. Statuses for unknown Ids are ignored, and
          // profiles without an entry keep their current Status.
          if (!lookup.ContainsKey(p.General.Id)) lookup.Add(p.General.Id, p);
        }
        foreach (ProfileStatus ps in profileStatuses)
        {
          if (lookup.ContainsKey(ps.ProfileId)) lookup[ps.ProfileId].Status = ps;
        }
      }
    }
    catch (Exception ex)
    {
      ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
    }
  }

  private static string _lastSavedProfileStatusJson = null;

  /// <summary>
  /// Serializer settings used for semantic comparison of profile statuses.
  /// </summary>
  private static readonly JsonSerializerSettings _statusComparisonSettings = new()
  {
    DateFormatHandling = DateFormatHandling.IsoDateFormat,
    DateTimeZoneHandling = DateTimeZoneHandling.Utc
  };

  public static void SaveProfileStatuses(IEnumerable<Profile> profiles)
  {
    if (profiles == null)
    {
      return;
    }

    try
    {
      var list = new List<ProfileStatus>();
      foreach (var p in profiles)
      {
        if (p?.Status != null)
        {
          // The Id is written into the live status object so that import can match the entry back
          // by ProfileId.
          p.Status.ProfileId = p.General.Id;
          list.Add(p.Status);
        }
      }

      // Skip save if identical (Newtonsoft JSON string comparison)
      string currentJson = JsonConvert.SerializeObject(list, _statusComparisonSettings);
      // The comparison string is remembered only after a successful write, so a failed save is
      // retried even when the statuses are unchanged. It is static and shared by all instances.
      if (currentJson == _lastSavedProfileStatusJson)
      {
        return;
      }

      string lastError;
      if (new Serializer(AppData.GetAppDataPath(ProfileStatusses.cFileName)).TrySave(list, out lastError))
      {
        _lastSavedProfileStatusJson = currentJson;
      }
    }
    catch (Exception ex)
    {
      ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
    }
  }

  /// <summary>
  /// Call this when Profiles are reloaded externally to reset the dirty check.
  /// </summary>
  public static void ResetSaveProfileStatusesDirtyFlag()
  {
    _lastSavedProfileStatusJson = null;
  }

  public List<(Profile, bool)> GetWithFilter(string searchTerm)
  {
    // Every profile is returned, and the bool says whether it matches. A blank search term marks
    // all profiles as matches.
    var result = List.Select(x => (x, true)).ToList();
    if (!string.IsNullOrWhiteSpace(searchTerm))
    {
      result = result.Select(x => (x.Item1, Matches(x.Item1))).ToList();
    }
    return result;

    bool Matches(Profile profile)
    {
      return new[] { profile.General.Name, profile.General.Comment, string.Join(Environment.NewLine, profile.MonitoredAccounts.SelectMany(x => x.Folders.Select(y => y.Path))) }.Any(x => x.IndexOf(searchTerm, StringComparison.CurrentCultureIgnoreCase) > -1);
    }
  }

  public static bool GetUsesCentrallyManagedProfileFile()
  {
    // A blank or whitespace-only setting means central management is off.
    return !string.IsNullOrWhiteSpace(Options.Instance.General.CentrallyManagedProfileFile);
  }

  public static string GetResolvedCentrallyManagedProfilePath()
  {
    return DriveMappingResolver.Instance.Resolve(Options.Instance.General.CentrallyManagedProfileFile);
  }

  public static DateTime GetLastWriteTimeOfCentrallyManagedProfileFile()
  {
    try
    {
      string path = GetResolvedCentrallyManagedProfilePath();
      if (!string.IsNullOrWhiteSpace(path) && System.IO.File.Exists(path))
      {
        return System.IO.File.GetLastWriteTimeUtc(path);
      }
    }
    catch
    {
      // ignore — missing/unreachable centrally managed file is handled by the caller
    }
    // MinValue means the file is not configured, missing or unreachable.
    return DateTime.MinValue;
  }
}
