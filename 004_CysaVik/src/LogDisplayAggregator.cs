/*
 * Builds the list of processed items to show for emails, folding no-match results into summary
 * rows. EnumerateDisplayItems filters one email's items: postponed items pass only for profiles
 * listed for delayed processing, and error and other results pass. Its no-match items become one
 * summary row, but only when nothing else was emitted. EnumerateDisplayItemsAcross runs this per
 * email, then yields the latest no-match row per BuildIdentityKey value after all other rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik;

public static class LogDisplayAggregator
{
    /// <summary>
    /// Profile name that marks a summary no-match row; a lone no-match item already carrying it is
    /// reused, not re-wrapped.
    /// </summary>
    public const string NoMatchAggregateProfileName = "-";

    public static IEnumerable<ProcessedItem> EnumerateDisplayItems(EmailInfo emailInfo)
    {
        if (emailInfo?.ProcessedItems is null)
            yield break;

        List<ProcessedItem> noMatchItems = null;
        bool hasErrors = false;
        bool hasSuccess = false;
        bool hasPostponed = false;

        foreach (var item in emailInfo.ProcessedItems)
        {
            if (item is null)
                continue;

            if (item.ProcessType == ProcessedItem.ItemProcessType.Postponed)
            {
                // Skipped postponed items do not set hasPostponed, so they cannot suppress the
                // no-match summary.
                if (emailInfo.ProfileIdsForDelayedProcessing is null ||
                    !emailInfo.ProfileIdsForDelayedProcessing.Contains(item.ProfileId))
                    continue;

                hasPostponed = true;
                yield return item;
                continue;
            }

            switch (item.Status)
            {
                case TaskProcessStatus.Error:
                    hasErrors = true;
                    yield return item;
                    break;

                case TaskProcessStatus.NoMatch:
                    (noMatchItems ??= new List<ProcessedItem>()).Add(item);
                    break;

                default:
                    hasSuccess = true;
                    yield return item;
                    break;
            }
        }

        if (noMatchItems is null)
            yield break;

        // The no-match row appears only when every item that was kept was a no-match.
        if (hasErrors || hasSuccess || hasPostponed)
            yield break;

        var noMatchReason = emailInfo.NoMatchReason ?? string.Empty;

        if (noMatchItems.Count == 1 &&
            noMatchItems[0].ProfileName == NoMatchAggregateProfileName)
        {
            var single = noMatchItems[0];

            // This sets Details on the stored item itself, and only when a reason exists.
            if (!string.IsNullOrEmpty(noMatchReason))
                single.Details = noMatchReason;

            yield return single;
            yield break;
        }

        // The summary takes the latest no-match date, so items at 10:00 and 10:05 give one row
        // dated 10:05.
        var representative = noMatchItems.OrderByDescending(x => x.ProcessedDate).First();

        yield return new ProcessedItem
        {
            ProcessedDate = representative.ProcessedDate,
            ProfileId = 0,
            ProfileName = NoMatchAggregateProfileName,
            Status = TaskProcessStatus.NoMatch,
            Details = noMatchReason,
        };
    }

    public static IEnumerable<(ProcessedItem Item, EmailInfo Info)> EnumerateDisplayItemsAcross(
        IEnumerable<EmailInfo> emailInfos)
    {
        if (emailInfos is null)
            yield break;

        var occurrences = new List<(ProcessedItem Item, EmailInfo Info, string Identity, DateTime ProcessedDate)>();

        foreach (var info in emailInfos)
        {
            foreach (var item in EnumerateDisplayItems(info))
            {
                // Postponed items with a NoMatch status stay in place and are not deduplicated.
                if (item.Status == TaskProcessStatus.NoMatch && item.ProcessType != ProcessedItem.ItemProcessType.Postponed)
                {
                    var identity = BuildIdentityKey(info);
                    occurrences.Add((item, info, identity, item.ProcessedDate));
                    continue;
                }

                yield return (item, info);
            }
        }

        // Keys that differ only in letter case fall into the same group.
        foreach (var group in occurrences.GroupBy(x => x.Identity, StringComparer.OrdinalIgnoreCase))
        {
            var representative = group.OrderByDescending(x => x.ProcessedDate).First();
            yield return (representative.Item, representative.Info);
        }
    }

    public static string BuildIdentityKey(EmailInfo info)
    {
        if (info == null)
            return string.Empty;

        if (!string.IsNullOrEmpty(info.MessageId))
            return $"M|{info.MessageId}";

        // Without a message id, the key uses subject, sender and the round-trip received date. The
        // M and H prefixes keep the two key kinds apart.
        return $"H|{info.Subject}|{info.SenderAddress}|{info.ReceivedDate:O}";
    }
}
