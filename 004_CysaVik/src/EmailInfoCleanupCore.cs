using System;
using System.Linq;

namespace CysaVik;

/// <summary>
/// Static cleanup core that works directly on EmailInfo objects.
/// Removes old non-postponed NoMatch ProcessedItems and reports what action (Keep / Update / Delete)
/// should be applied to the persisted email.
/// </summary>
public static class EmailInfoCleanupCore
{
    public enum Action { Keep, Update, Delete }

    public static Action EvaluateAndStrip(EmailInfo emailInfo, DateTime cutoffDate, DateTime noMatchCutoff)
    {
        if (emailInfo == null) return Action.Keep;

        bool strippedAny = false;

        // NoMatch stripping runs only when the no-match cutoff is later than the delete cutoff;
        // otherwise such items are left for whole-record deletion.
        if (noMatchCutoff > cutoffDate && emailInfo.ProcessedItems != null)
        {
            int count = emailInfo.ProcessedItems.Count;

            emailInfo.ProcessedItems.RemoveAll(item =>
                item != null &&
                item.Status == TaskProcessStatus.NoMatch &&
                item.ProcessType != ProcessedItem.ItemProcessType.Postponed &&
                item.ProcessedDate < noMatchCutoff);

            strippedAny = emailInfo.ProcessedItems.Count < count;
        }

        bool hasPending = emailInfo.ProfileIdsForDelayedProcessing is { Count: > 0 };
        // With no items left, or a null list, mostRecent is null and the record is deleted unless
        // profiles are pending.
        var mostRecent = emailInfo.ProcessedItems?.OrderByDescending(i => i.ProcessedDate).FirstOrDefault();

        // Delete the whole email only when there are no pending profiles and the most recent
        // ProcessedItem is older than the configured cutoff.
        if (hasPending || (mostRecent != null && mostRecent.ProcessedDate >= cutoffDate))
        {
            // Update signals that items were removed and the trimmed record must be saved.
            return strippedAny ? Action.Update : Action.Keep;
        }

        return Action.Delete;
    }
}
