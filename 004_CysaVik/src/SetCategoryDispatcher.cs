/*
 * Applies the category changes of several deferred set-category operations on one email with a
 * single provider call, and records a per-profile task result for each operation. DispatchAsync
 * first merges the email's current categories with every operation's settings. An empty merge, or
 * a provider without category support, ends the run with Skipped results. Otherwise it filters out
 * operations whose categories are all already present and makes one call through the test override
 * or the Graph provider. It then copies the merged list onto the email and records Success per
 * remaining operation, or, when the call throws, an Error plus a deferred-error mark for each
 * profile.
 */
using System.Linq;

namespace CysaVik;

/// <summary>
/// After N SetCategory operations on the same email, merge the desired output category sets
/// and apply once — one API call per email instead of N.
/// </summary>
public static class SetCategoryDispatcher
{
    // Test hook — bypasses provider-type dispatch.
    public static Func<IEmailProvider, string?, string?, System.Collections.Generic.List<string>, CancellationToken, Task>? SetCategoriesOverride;

    public static async Task DispatchAsync(
        List<DeferredEmailOperation> activeOps,
        EmailMessage email,
        IEmailProvider provider,
        EmailProcessingResult runResult,
        System.Collections.Generic.HashSet<int> profilesWithDeferredError,
        CancellationToken ct = default)
    {
        if (activeOps == null || activeOps.Count == 0)
        {
            return;
        }

        // Operations whose settings are not TaskSettingsSetCategory contribute null entries to the
        // sequence handed to the merger; the merged list is what gets written to the provider.
        var mergedCategories = CategoryMerger.Merge(
            email?.Categories,
            activeOps.Select(op => op.TaskSettings as TaskSettingsSetCategory));

        if (mergedCategories.Count == 0)
        {
            // All ops were no-ops after merge — record Skipped uniformly.
            foreach (var op in activeOps)
            {
                // Operations whose profile result cannot be found get no entry; the same
                // lookup-and-skip rule applies in every result loop below.
                var opProfile = runResult?.GetProfileResultForDeferredOps(op.ProfileId);
                if (opProfile == null)
                    continue;
                opProfile.TaskResults.Add(new TaskDataSetCategory
                {
                    TaskSettingsId = op.TaskSettings?.Id ?? Guid.Empty,
                    ProcessStatus = TaskProcessStatus.Skipped,
                });
            }
            return;
        }

        if (provider == null || !provider.Capabilities.SupportsCategories)
        {
            foreach (var op in activeOps)
            {
                var opProfile = runResult?.GetProfileResultForDeferredOps(op.ProfileId);
                if (opProfile == null)
                    continue;
                opProfile.TaskResults.Add(new TaskDataSetCategory
                {
                    TaskSettingsId = op.TaskSettings?.Id ?? Guid.Empty,
                    ProcessStatus = TaskProcessStatus.Skipped,
                    ErrorMessage = SharedGlobalStrings.ProviderUnterstuetztKeineKategorien,
                });
            }
            return;
        }

        // Case-insensitive, so an email tagged "Red" already satisfies an operation asking for
        // "red".
        var setOfCurrent = new System.Collections.Generic.HashSet<string>(
            email?.Categories ?? Enumerable.Empty<string>(),
            System.StringComparer.OrdinalIgnoreCase);

        List<DeferredEmailOperation> activeOpsFiltered = new();
        // The set grows as operations are kept, so later operations are tested against earlier
        // ones too: with current {Red}, the operations [red], [Blue] and [Blue, Red] keep only the
        // second. An operation with no categories is always kept, since the check requires at
        // least one. Dropped operations receive no task result.
        foreach (var op in activeOps)
        {
            var opCategories = (op.TaskSettings as TaskSettingsSetCategory)?.Categories ?? new List<string>();
            // No-op detection based on the per-op set vs. the existing categories.
            if (opCategories.Count > 0 && opCategories.All(c => setOfCurrent.Contains(c)))
                continue;
            activeOpsFiltered.Add(op);
            foreach (var c in opCategories)
                setOfCurrent.Add(c);
        }

        try
        {
            // The override, when set, replaces the provider call; otherwise only a
            // GraphEmailProvider receives SetCategoriesAsync.
            if (SetCategoriesOverride is not null)
                await SetCategoriesOverride(provider, email?.FolderPath, email?.UniqueId, mergedCategories, ct);
            else if (provider is GraphEmailProvider graphProvider)
                await graphProvider.SetCategoriesAsync(email.FolderPath, email.UniqueId, mergedCategories, ct);

            if (email != null)
                email.Categories = mergedCategories;

            foreach (var op in activeOpsFiltered)
            {
                var opProfile = runResult?.GetProfileResultForDeferredOps(op.ProfileId);
                var opOpCategories = (op.TaskSettings as TaskSettingsSetCategory)?.Categories ?? new List<string>();
                if (opProfile == null)
                    continue;
                opProfile.TaskResults.Add(new TaskDataSetCategory
                {
                    TaskSettingsId = op.TaskSettings?.Id ?? Guid.Empty,
                    AppliedCategories = opOpCategories,
                    ProcessStatus = TaskProcessStatus.Success,
                });
            }
        }
        catch (MessageNotFoundException)
        {
            // Message was deleted since this batch started; not an error.
        }
        catch (Exception ex)
        {
            // The inner exception's message is preferred when present, and one message is shared
            // by all filtered operations; the exception is logged once after the loop.
            var message = string.Format(SharedGlobalStrings.UnerwarteterFehler, (ex.InnerException ?? ex).Message);
            foreach (var op in activeOpsFiltered)
            {
                var opProfile = runResult?.GetProfileResultForDeferredOps(op.ProfileId);
                if (opProfile == null)
                    continue;
                opProfile.TaskResults.Add(new TaskDataSetCategory
                {
                    TaskSettingsId = op.TaskSettings?.Id ?? Guid.Empty,
                    ProcessStatus = TaskProcessStatus.Error,
                    ErrorMessage = message,
                });
                // Mark the profile as having a deferred error.
                profilesWithDeferredError?.Add(op.ProfileId);
            }
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }
}
