using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
  /// <summary>
  /// Pure evaluation of the profile inactivity threshold. No timers, no side effects – the callers decide what to do
  /// with the result.
  /// "Inactive" means: the profile received no match either by regular processing or by catch-up
  /// (<c>LastCatchUpMatchReceivedTime</c>) for the threshold number of days, measured from whichever signal is
  /// more recent (<see cref="GetLastActivityUtc"/>).
  /// </summary>
  public static class ProfileInactivityChecker
  {
    /// <summary>
    /// Returns the effective rule for a profile: the profile override (<c>General.InactivityMode</c>) where set,
    /// otherwise the <c>OptionsProcessing</c> globals (45 days / highlight off / notify off if no options are given).
    /// <c>HighlightEnabled</c> is the highlight detector; <c>NotifyEnabled</c> is the notification dispatch and is
    /// therefore independent of the highlight switch and evaluated separately (<see cref="FindDue"/>).
    /// </summary>
    public static ProfileInactivityRule Resolve(Profile profile, OptionsProcessing processing)
    {
      General general = profile?.General;
      NotificationSettings notifications = profile?.NotificationSettings;

      string recipients = !string.IsNullOrWhiteSpace(notifications?.RecipientsOnInactivity)
        ? notifications.RecipientsOnInactivity
        : (processing?.RecipientsOnProfileInactivity ?? string.Empty);

      // A null notification block reaches the default arm and so inherits the global setting, as
      // Inherit does.
      bool notifyEnabled = notifications?.InactivityNotify switch
      {
        ProfileInactivityNotify.On => true,
        ProfileInactivityNotify.Off => false,
        _ => (processing?.NotifyOnProfileInactivity ?? false) // Inherit
      };

      // Custom always enables the highlight whatever the global switch says; Off disables both
      // highlight and notification, and its Days of 0 makes IsOverdue and IsDue return false.
      return (general?.InactivityMode ?? ProfileInactivityMode.Default) switch
      {
        ProfileInactivityMode.Custom => new ProfileInactivityRule
        {
          HighlightEnabled = true,
          NotifyEnabled = notifyEnabled,
          Days = general.InactivityDays,
          Recipients = recipients
        },
        ProfileInactivityMode.Off => new ProfileInactivityRule
        {
          HighlightEnabled = false,
          NotifyEnabled = false,
          Days = 0,
          Recipients = recipients
        },
        _ => new ProfileInactivityRule // Default
        {
          HighlightEnabled = processing?.HighlightInactiveProfiles ?? false,
          NotifyEnabled = notifyEnabled,
          Days = processing?.ProfileInactivityDays ?? 45,
          Recipients = recipients
        }
      };
    }

    /// <summary>Last time the profile matched an e-mail by processing – can be <c>null</c>. The last regular application
    /// time is preferred; the last application time is the fallback.</summary>
    public static DateTime? GetLastMatchUtc(Profile profile)
    {
      ProfileStatus status = profile?.Status;
      if (status is null)
        return null;

      // DateTime.MinValue means never set, so a regular application time takes precedence over any
      // application time.
      if (status.LastRegularApplicationTime != DateTime.MinValue)
        return status.LastRegularApplicationTime.AsUtc();
      if (status.LastApplicationTime != DateTime.MinValue)
        return status.LastApplicationTime.AsUtc();

      return null;
    }

    /// <summary>Last time the profile matched via catch-up – can be <c>null</c>.</summary>
    public static DateTime? GetLastCatchUpReceivedUtc(Profile profile)
    {
      var t = profile?.Status?.LastCatchUpMatchReceivedTime ?? DateTime.MinValue;
      return t == DateTime.MinValue ? (DateTime?)null : t.AsUtc();
    }

    /// <summary>"Was the profile active lately?" – regular matches <b>and</b> catch-up matches, i.e. the most recent of
    /// both. Falls back to the profile creation time for profiles that never matched, so a brand new profile is not
    /// instantly overdue.</summary>
    public static DateTime GetLastActivityUtc(Profile profile)
    {
      DateTime? lastMatch = GetLastMatchUtc(profile);
      DateTime? lastCatchUp = GetLastCatchUpReceivedUtc(profile);
      // On equal timestamps the regular match is kept, which matches EvidenceIsCatchUp requiring
      // the catch-up to be strictly later.
      if (lastCatchUp is not null && (lastMatch is null || lastCatchUp.Value > lastMatch.Value))
        lastMatch = lastCatchUp;

      if (lastMatch is not null)
        return lastMatch.Value;

      DateTime creation = profile?.General?.CreationTime ?? DateTime.MinValue;
      // Returns MinValue when neither a match nor a creation time exists; callers treat that as
      // having no reference point, never as infinitely old.
      return creation == DateTime.MinValue ? DateTime.MinValue : creation.AsUtc();
    }

    /// <summary>"Is the inactivity notification due again?" – regular/catch-up matches <b>and</b> the last inactivity
    /// notification itself. After a notification has been sent its timestamp acts as the "last activity", so it is not
    /// repeated on every pass. The highlight (<see cref="IsOverdue"/> + <see cref="GetLastActivityUtc"/>) stays on
    /// matches only.</summary>
    public static DateTime GetReferenceUtc(Profile profile)
    {
      DateTime reference = GetLastActivityUtc(profile);

      DateTime notification = profile?.Status?.LastInactivityNotificationTime ?? DateTime.MinValue;
      // A notification newer than the last activity pushes the next notification out by a full
      // threshold, e.g. with 45 days and a notice on day 45 the next is due on day 90 without new
      // matches.
      if (notification != DateTime.MinValue && notification.AsUtc() > reference)
        reference = notification.AsUtc();

      return reference;
    }

    /// <summary>Full days since the last activity; <c>-1</c> if there is no reference point.</summary>
    public static int DaysSinceLastActivity(Profile profile, DateTime nowUtc)
    {
      DateTime last = GetLastActivityUtc(profile);
      // Floor counts only whole days, e.g. 2.9 days gives 2.
      return last == DateTime.MinValue ? -1 : (int)Math.Floor((nowUtc - last).TotalDays);
    }

    /// <summary>True if the profile is inactive (highlight aspect) for at least <paramref name="days"/> days. A profile with no reference point is <b>not</b> overdue.</summary>
    public static bool IsOverdue(Profile profile, int days, DateTime nowUtc)
    {
      if (profile?.General is null || !profile.General.Active || days <= 0)
        return false;

      DateTime last = GetLastActivityUtc(profile);
      // The comparison uses fractional days, so a 45-day threshold is reached exactly 45 × 24
      // hours after the last activity.
      return last != DateTime.MinValue && (nowUtc - last).TotalDays >= days;
    }

    /// <summary>
    /// True if the inactivity notification is due: activity <b>or</b> the last inactivity notification is at
    /// least <paramref name="days"/> days in the past.
    /// </summary>
    public static bool IsDue(Profile profile, int days, DateTime nowUtc)
    {
      if (profile?.General is null || !profile.General.Active || days <= 0)
        return false;

      DateTime reference = GetReferenceUtc(profile);
      // Unlike IsOverdue this also counts the last notification, so a profile can stay highlighted
      // while its notification is not due again.
      return reference != DateTime.MinValue && (nowUtc - reference).TotalDays >= days;
    }

    // --- global evaluations (all profiles) -----------------------------------------------------

    /// <summary>Short grace time after a profile (re)activation during which no inactivity notification is produced.</summary>
    public static readonly TimeSpan ActivationGrace = TimeSpan.FromMinutes(15);

    /// <summary>End of the grace time after the profile's last (re)activation (UTC), or <c>null</c> if unknown.</summary>
    public static DateTime? GetActivationGraceEndUtc(Profile profile)
    {
      DateTime last = profile?.General?.LastActivationTime ?? DateTime.MinValue;
      // Returns null when no activation time is recorded, and FindDue then applies no grace.
      return last == DateTime.MinValue ? (DateTime?)null : last.AsUtc() + ActivationGrace;
    }

    /// <summary>
    /// Earliest pending activation grace end across all profiles whose inactivity notification is otherwise due.
    /// Returns <c>null</c> if no grace time is pending.
    /// </summary>
    public static DateTime? GetEarliestPendingGraceEndUtc(IEnumerable<Profile> profiles, OptionsProcessing processing, DateTime nowUtc)
    {
      DateTime? earliest = null;
      foreach (Profile profile in profiles ?? Enumerable.Empty<Profile>())
      {
        // The same trigger test as FindDue, so a deferred profile is exactly one FindDue would
        // report once its grace has elapsed.
        if (!TryResolveTriggerRule(profile, processing, nowUtc, out _))
          continue; // inactive, not due or no recipients – nothing to defer

        DateTime? graceEnd = GetActivationGraceEndUtc(profile);
        if (graceEnd is null || nowUtc >= graceEnd.Value)
          continue; // no grace, or grace already elapsed – due now, handled by FindDue

        if (earliest is null || graceEnd.Value < earliest.Value)
          earliest = graceEnd;
      }

      return earliest;
    }

    /// <summary>Human readable "last evidence" (regular match or catch-up).</summary>
    public static string FormatLastEvidence(ProfileInactivityHit hit)
    {
      if (hit?.Profile?.General is null)
        return string.Empty;

      if (hit.EvidenceIsCatchUp)
        return string.Format(SharedGlobalStrings.ProfilInaktivNachgeholtEingang, hit.LastCatchUpReceivedUtc!.Value.AsLocal().ToString("g", AppData.OriginalCultureInfo));

      if (hit.LastMatchUtc is not null)
        return hit.LastMatchUtc.Value.AsLocal().ToString("g", AppData.OriginalCultureInfo);

      // With no match at all the text falls back to the creation date, formatted as a short date
      // rather than date and time.
      return string.Format(SharedGlobalStrings.ProfilInaktivNochNie, hit.Profile.General.CreationTime.AsLocal().ToString("d", AppData.OriginalCultureInfo));
    }

    /// <summary>All profiles that are due for the notification (active, notify-enabled, recipients present, inactivity period complete, grace time elapsed).</summary>
    public static List<ProfileInactivityHit> FindDue(IEnumerable<Profile> profiles, OptionsProcessing processing, DateTime nowUtc)
    {
      var hits = new List<ProfileInactivityHit>();
      foreach (Profile profile in profiles ?? Enumerable.Empty<Profile>())
      {
        if (!TryResolveTriggerRule(profile, processing, nowUtc, out ProfileInactivityRule rule))
          continue;

        // Grace time after (re)activation: no inactivity notification yet.
        DateTime? graceEnd = GetActivationGraceEndUtc(profile);
        if (graceEnd is not null && nowUtc < graceEnd.Value)
          continue;

        hits.Add(ToHit(profile, rule));
      }
      return hits;
    }

    /// <summary>Builds the hit for a profile and its resolved rule.</summary>
    private static ProfileInactivityHit ToHit(Profile profile, ProfileInactivityRule rule) => new()
    {
      Profile = profile,
      Days = rule.Days,
      Recipients = rule.Recipients,
      LastMatchUtc = GetLastMatchUtc(profile),
      LastCatchUpReceivedUtc = GetLastCatchUpReceivedUtc(profile),
      SinceUtc = GetLastActivityUtc(profile)
    };

    /// <summary>
    /// Shared "trigger" conditions: the profile qualifies for an inactivity e-mail – active, notification enabled,
    /// recipients present and inactivity due.
    /// </summary>
    private static bool TryResolveTriggerRule(Profile profile, OptionsProcessing processing, DateTime nowUtc, out ProfileInactivityRule rule)
    {
      rule = null;
      if (profile?.General is null || !profile.General.Active)
        return false;

      rule = Resolve(profile, processing); // NotifyEnabled/Recipients/Days: general or profile-specific
      // Recipients that are only whitespace count as none, so a profile whose notification is
      // enabled but has no recipients is never due.
      return rule.NotifyEnabled && !string.IsNullOrWhiteSpace(rule.Recipients) && IsDue(profile, rule.Days, nowUtc);
    }


    /// <summary>All profiles whose inactivity rule is active and whose inactivity period is complete (for the highlight; ignores recipients).</summary>
    public static List<ProfileInactivityHit> FindOverdue(IEnumerable<Profile> profiles, OptionsProcessing processing, DateTime nowUtc)
    {
      var overdue = new List<ProfileInactivityHit>();
      foreach (Profile profile in profiles ?? Enumerable.Empty<Profile>())
      {
        if (profile?.General is null || !profile.General.Active)
          continue;

        ProfileInactivityRule rule = Resolve(profile, processing);
        // The highlight ignores NotifyEnabled and recipients, so a profile can be highlighted
        // without any notification being sent.
        if (!rule.HighlightEnabled || !IsOverdue(profile, rule.Days, nowUtc))
          continue;

        overdue.Add(ToHit(profile, rule));
      }
      return overdue;
    }

    // --- non-matching e-mails (informational only) ---------------------------------------------

    /// <summary>
    /// Number of e-mails since <paramref name="sinceUtc"/> delivered into one of the profile's monitored folders that no
    /// profile matched (informational in the notification).
    /// </summary>
    public static int CountUnmatchedMails(Profile profile, IEnumerable<EmailInfo> emailInfos, DateTime sinceUtc)
    {
      if (profile?.MonitoredAccounts is null || emailInfos is null)
        return 0;

      int count = 0;
      foreach (EmailInfo info in emailInfos)
      {
        // The date is converted to UTC before comparing, so sinceUtc has to be UTC as well.
        if (info is null || info.ReceivedDate.AsUtc() < sinceUtc)
          continue;

        if (!IsUnmatched(info) || !IsInMonitoredFolder(profile, info))
          continue;

        count++;
      }
      return count;
    }

    /// <summary>
    /// No profile matched the item: no processed item that reached a terminal state (Success/Error/NotOverwritten),
    /// and item not pending for delayed processing.
    /// </summary>
    public static bool IsUnmatched(EmailInfo info)
    {
      if (info is null)
        return false;

      // A mail still waiting for delayed processing may yet match, so it is not counted as
      // unmatched.
      if (info.ProfileIdsForDelayedProcessing is not null && info.ProfileIdsForDelayedProcessing.Count > 0)
        return false;

      if (info.ProcessedItems is not null)
      {
        // Only terminal statuses count as a match; processed items with any other status leave the
        // mail unmatched.
        return !info.ProcessedItems.Any(item => item is not null &&
          (item.Status == TaskProcessStatus.Success
          || item.Status == TaskProcessStatus.Error
          || item.Status == TaskProcessStatus.NotOverwritten));
      }

      return true;
    }

    /// <summary>True if <paramref name="info"/> was delivered into one of <paramref name="profile"/>'s monitored folders.</summary>
    public static bool IsInMonitoredFolder(Profile profile, EmailInfo info)
    {
      if (profile?.MonitoredAccounts is null || info is null)
        return false;

      foreach (MonitoredAccount account in profile.MonitoredAccounts)
      {
        if (account is null || account.EmailAccountId != info.EmailAccountId)
          continue;

        foreach (MonitoredFolder folder in account.Folders ?? new List<MonitoredFolder>())
        {
          if (folder is null)
            continue;

          // Subfolders are covered when either the folder or its account asks for them.
          bool includeSubFolders = folder.IncludingSubFolders || account.IncludingSubFolders;
          if (MonitoredFolder.PathCovers(folder.Path, includeSubFolders, info.FolderPath))
            return true;
        }
      }
      return false;
    }
  }

  /// <summary>Evaluated inactivity rule for a profile (after resolving the overrides).</summary>
  public sealed class ProfileInactivityRule
  {
    /// <summary>Highlighting of inactive profiles is enabled (independent of notifications).</summary>
    public bool HighlightEnabled { get; init; }
    /// <summary>The inactivity notification is enabled.</summary>
    public bool NotifyEnabled { get; init; }
    /// <summary>Inactivity threshold in days.</summary>
    public int Days { get; init; }
    /// <summary>Recipients for the inactivity notification.</summary>
    public string Recipients { get; init; } = string.Empty;
  }

  /// <summary>An inactive / overdue profile with the data needed for the notification or the highlight tooltip.</summary>
  public sealed class ProfileInactivityHit
  {
    /// <summary>The inactive profile.</summary>
    public Profile Profile { get; init; }

    /// <summary>Inactivity threshold in days.</summary>
    public int Days { get; init; }

    /// <summary>Recipients for the inactivity notification.</summary>
    public string Recipients { get; init; } = string.Empty;

    /// <summary>Last time the profile matched an e-mail (regular processing) – can be <c>null</c>.</summary>
    public DateTime? LastMatchUtc { get; init; }

    /// <summary>Last time the profile matched via catch-up – can be <c>null</c>.</summary>
    public DateTime? LastCatchUpReceivedUtc { get; init; }

    /// <summary>Reference point for the idle time (last match/catch-up, or the creation time as a fallback).</summary>
    public DateTime SinceUtc { get; init; }

    /// <summary>The most recent evidence is the catch-up reception.</summary>
    public bool EvidenceIsCatchUp => LastCatchUpReceivedUtc is not null && (LastMatchUtc is null || LastCatchUpReceivedUtc.Value > LastMatchUtc.Value);
  }

  /// <summary>Outcome of matching a mail item against a profile.</summary>
  public class ProfileMatchResult
  {
    public int ProfileId { get; set; }
    public string ProfileName { get; set; } = string.Empty;
    public bool FilterMatched { get; set; }
    public bool TasksExecuted { get; set; }

    /// <summary>
    /// Execution results of the tasks (<see cref="TaskData"/>).
    /// </summary>
    public List<TaskData> TaskResults { get; set; } = new List<TaskData>();
    public bool HasErrors => TaskResults.Any(task => task.ProcessStatus == TaskProcessStatus.Error);
    public string ErrorMessage { get; set; } = string.Empty;

    /// <summary>
    /// Process type of the email.
    /// </summary>
    public ProcessedItem.ItemProcessType ProcessType { get; set; }

    /// <summary>
    /// Earliest processing time if email should not be processed immediately.
    /// </summary>
    public DateTime EarliestProcessingTime { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Indicates whether the filter rules matched the item.
    /// </summary>
    public bool IsRealMatch => FilterMatched;

    /// <summary>
    /// Indicates whether the item was processed successfully and is real match.
    /// </summary>
    public bool IsSuccessfullyProcessed => IsRealMatch && TasksExecuted && !HasErrors;

    /// <summary>
    /// True if the mail that caused this execution is an embedded item.
    /// </summary>
    public bool EmailIsEmbedded { get; set; } = false;
  }
}
