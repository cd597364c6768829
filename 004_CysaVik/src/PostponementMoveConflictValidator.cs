/*
 * Reports conflicts where one active profile's active move or delete tasks act on a folder that a
 * second, postponing profile also monitors for the same account. For a move, the second profile
 * must not also monitor the destination. FindConflicts checks an edited profile in both roles.
 * FindAllConflictsInPool repeats that for every active profile and merges duplicates.
 * EnumerateMoveOps expands tasks into per-account, per-folder operations, and CompareOpsAndAdd
 * tests each one against the pending profile's folders. ApplyAutoFix resolves a move conflict by
 * adding the destination to the pending profile's monitored folders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace CysaVik
{
    public static class PostponementMoveConflictValidator
    {
        /// <summary>
        /// TypeNameHandling.Auto writes a type name when the runtime type differs from the declared
        /// one, so equal values held in different filter types serialize differently. Nulls are
        /// kept and enums are written as names, so filter strings can be compared ordinally.
        /// </summary>
        private static readonly JsonSerializerSettings FilterComparisonJsonSettings = new()
        {
            TypeNameHandling = TypeNameHandling.Auto,
            Formatting = Formatting.None,
            Converters = { new Newtonsoft.Json.Converters.StringEnumConverter() },
            NullValueHandling = NullValueHandling.Include,
            ContractResolver = new FilterComparisonContractResolver()
        };

        /// <summary>
        /// MoveProfile owns the move or delete task, and PendingProfile is the postponing profile
        /// that monitors the source. DestinationFolder stays empty for delete conflicts.
        /// PendingHasIndividualFilter is true when the two profiles' filters serialize differently.
        /// </summary>
        public class Conflict
        {
            public Profile MoveProfile { get; set; }
            public Profile PendingProfile { get; set; }
            public Guid AccountId { get; set; }
            public string SourceFolder { get; set; } = string.Empty;
            public string DestinationFolder { get; set; } = string.Empty;
            public bool IsDeleteConflict { get; set; }
            public bool PendingHasIndividualFilter { get; set; }
        }

        /// <summary>
        /// Returns an empty list for a null argument or an inactive edited profile. The first pass
        /// treats the edited profile as the mover against every active, postponing other profile.
        /// The second pass runs only when the edited profile itself postpones, and treats each
        /// other profile as the mover against it. The optional flag then drops conflicts whose
        /// profiles have different filters.
        /// </summary>
        public static List<Conflict> FindConflicts(Profile editedProfile, IEnumerable<Profile> allProfiles, bool applySuppressionForSimplifiedCheck = false)
        {
            var conflicts = new List<Conflict>();
            if (editedProfile == null || allProfiles == null)
            {
                return conflicts;
            }

            if (!editedProfile.General.Active)
            {
                return conflicts;
            }

            // Reference comparison excludes the edited instance itself, even if an equal copy is
            // in the list.
            var otherProfiles = allProfiles.Where(p => p != null && p != editedProfile && p.General.Active).ToList();

            // Effective move operations of the edited profile.
            var editedOps = EnumerateMoveOps(editedProfile).ToList();
            foreach (var editedOp in editedOps)
            {
                // Only profiles with postponement switched on can be on the pending side.
                foreach (var other in otherProfiles.Where(p => IsPostponementActive(p)))
                {
                    CompareOpsAndAdd(editedProfile, other, editedOp, conflicts);
                }
            }

            if (IsPostponementActive(editedProfile))
            {
                foreach (var other in otherProfiles)
                {
                    var otherOps = EnumerateMoveOps(other);
                    foreach (var otherOp in otherOps)
                    {
                        // The argument order is swapped here: the other profile moves, and the
                        // edited profile is pending.
                        CompareOpsAndAdd(other, editedProfile, otherOp, conflicts);
                    }
                }
            }

            if (applySuppressionForSimplifiedCheck)
            {
                conflicts.RemoveAll(c => c.PendingHasIndividualFilter);
            }

            return conflicts;
        }

        /// <summary>
        /// A conflict between mover A and pending B is found both while A is checked and while B is
        /// checked, so results are grouped afterwards. The key uses profile references, the
        /// account, the lower-cased folder strings and the delete flag.
        /// </summary>
        public static List<Conflict> FindAllConflictsInPool(IEnumerable<Profile> allProfiles)
        {
            var results = new List<Conflict>();
            if (allProfiles == null)
            {
                return results;
            }

            var activeProfiles = allProfiles.Where(p => p != null && p.General != null && p.General.Active).ToList();
            foreach (var profile in activeProfiles)
            {
                results.AddRange(FindConflicts(profile, activeProfiles));
            }

            // The first conflict of each group is kept, in the order it was found.
            return results
                .GroupBy(c => (c.MoveProfile, c.PendingProfile, c.AccountId, c.SourceFolder?.ToLowerInvariant() ?? string.Empty, c.DestinationFolder?.ToLowerInvariant() ?? string.Empty, c.IsDeleteConflict))
                .Select(g => g.First())
                .ToList();
        }

        /// <summary>
        /// Changes the pending profile in place by adding the move destination to the first account
        /// whose id matches the conflict. Delete conflicts, an empty destination or a missing
        /// account leave it unchanged. The PathsEqual check keeps repeated calls from adding the
        /// folder twice.
        /// </summary>
        public static void ApplyAutoFix(Conflict conflict)
        {
            if (conflict?.PendingProfile == null)
            {
                return;
            }

            if (conflict.IsDeleteConflict)
            {
                return;
            }

            if (string.IsNullOrEmpty(conflict.DestinationFolder))
            {
                return;
            }

            var account = conflict.PendingProfile.MonitoredAccounts?.FirstOrDefault(a => a.EmailAccountId == conflict.AccountId);
            if (account?.Folders == null)
            {
                return;
            }

            if (!account.Folders.Any(f => PathsEqual(f?.Path, conflict.DestinationFolder)))
            {
                account.Folders.Add(new MonitoredFolder(conflict.DestinationFolder));
            }
        }

        /// <summary>
        /// Builds operations lazily, so nothing is read until the caller iterates. Each active move
        /// task crossed with each monitored folder of every account gives one move; each active
        /// delete task does the same with delete operations. Example: one move task and two
        /// accounts with two folders each gives up to four operations.
        /// </summary>
        private static IEnumerable<MoveOp> EnumerateMoveOps(Profile profile)
        {
            var tasks = profile?.Tasks?.List;
            if (tasks == null || profile.MonitoredAccounts == null)
            {
                yield break;
            }

            foreach (var taskMove in tasks.OfType<TaskSettingsMoveEmail>().Where(t => t.Active))
            {
                var dest = FolderPathPlaceholderSplitter.Combine(taskMove.BaseFolder, taskMove.DynamicSubFolder);
                // Blank destinations and destinations containing '{' give no operations.
                if (string.IsNullOrWhiteSpace(dest) || dest.Contains('{'))
                {
                    continue;
                }

                foreach (var account in profile.MonitoredAccounts)
                {
                    if (account.Folders == null)
                    {
                        continue;
                    }

                    foreach (var folder in account.Folders)
                    {
                        if (folder == null)
                        {
                            continue;
                        }

                        var src = folder.Path;
                        // A monitored folder that already equals the destination is not a move
                        // source.
                        if (PathsEqual(src, dest))
                        {
                            continue;
                        }

                        yield return new MoveOp
                        {
                            AccountId = account.EmailAccountId,
                            SourceFolder = src,
                            DestinationFolder = dest,
                            IsDeleteOp = false
                        };
                    }
                }
            }

            foreach (var taskDelete in tasks.OfType<TaskSettingsDeleteEmail>().Where(t => t.Active))
            {
                // Only the task's presence matters, and none of its settings are read. Several
                // delete tasks therefore yield identical operations, which CompareOpsAndAdd
                // removes.
                _ = taskDelete;
                foreach (var account in profile.MonitoredAccounts)
                {
                    if (account.Folders == null)
                    {
                        continue;
                    }

                    foreach (var folder in account.Folders)
                    {
                        if (folder == null)
                        {
                            continue;
                        }

                        yield return new MoveOp
                        {
                            AccountId = account.EmailAccountId,
                            SourceFolder = folder.Path,
                            DestinationFolder = string.Empty,
                            IsDeleteOp = true
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Adds a conflict only if the pending profile's first account with the matching id
        /// monitors the source folder. For moves, that account must also not monitor the
        /// destination. Example: the mover moves Inbox to Archive; if the pending account monitors
        /// Inbox only, a conflict is added, but if it monitors both, none is.
        /// </summary>
        private static void CompareOpsAndAdd(Profile moveProfile, Profile pendingProfile, MoveOp moveOp, List<Conflict> output)
        {
            var account = pendingProfile.MonitoredAccounts?.FirstOrDefault(a => a.EmailAccountId == moveOp.AccountId);
            if (account?.Folders == null)
            {
                return;
            }

            var pendingHasSrc = account.Folders.Any(f => PathsEqual(f?.Path, moveOp.SourceFolder));
            if (!pendingHasSrc)
            {
                return;
            }

            if (!moveOp.IsDeleteOp)
            {
                var pendingHasDst = account.Folders.Any(f => PathsEqual(f?.Path, moveOp.DestinationFolder));
                if (pendingHasDst)
                {
                    return;
                }
            }

            // Duplicate operations from repeated tasks or delete tasks would otherwise give the
            // same conflict more than once. Profiles are matched by reference and paths by
            // PathsEqual.
            var alreadyReported = output.Any(c =>
                ReferenceEquals(c.MoveProfile, moveProfile)
                && ReferenceEquals(c.PendingProfile, pendingProfile)
                && c.AccountId == moveOp.AccountId
                && c.IsDeleteConflict == moveOp.IsDeleteOp
                && PathsEqual(c.SourceFolder, moveOp.SourceFolder)
                && PathsEqual(c.DestinationFolder, moveOp.DestinationFolder));
            if (alreadyReported)
            {
                return;
            }

            output.Add(new Conflict
            {
                MoveProfile = moveProfile,
                PendingProfile = pendingProfile,
                AccountId = moveOp.AccountId,
                SourceFolder = moveOp.SourceFolder,
                DestinationFolder = moveOp.DestinationFolder,
                IsDeleteConflict = moveOp.IsDeleteOp,
                PendingHasIndividualFilter = AreFiltersDifferent(moveProfile, pendingProfile)
            });
        }

        /// <summary>
        /// Two null filters both serialize to empty strings and count as equal. A null filter
        /// against a non-null one counts as different.
        /// </summary>
        private static bool AreFiltersDifferent(Profile moveProfile, Profile pendingProfile)
        {
            var moveFilter = SerializeFilterForComparison(moveProfile?.Filter);
            var pendingFilter = SerializeFilterForComparison(pendingProfile?.Filter);
            return !string.Equals(moveFilter, pendingFilter, StringComparison.Ordinal);
        }

        private static string SerializeFilterForComparison(FilterSet filter)
        {
            if (filter == null)
            {
                return string.Empty;
            }

            return JsonConvert.SerializeObject(filter, FilterComparisonJsonSettings);
        }

        /// <summary>
        /// Null is treated as empty before normalization, so null and empty paths are equal. After
        /// normalization, paths are compared without regard to case.
        /// </summary>
        private static bool PathsEqual(string pathA, string pathB)
        {
            var normalizedA = ProfileImporterV3.NormalizeOutlookFolderPath(pathA ?? string.Empty);
            var normalizedB = ProfileImporterV3.NormalizeOutlookFolderPath(pathB ?? string.Empty);
            return string.Equals(normalizedA, normalizedB, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Delete operations carry an empty DestinationFolder, which CompareOpsAndAdd never checks
        /// against folders.
        /// </summary>
        private struct MoveOp
        {
            public Guid AccountId;
            public string SourceFolder;
            public string DestinationFolder;
            public bool IsDeleteOp;
        }

        /// <summary>
        /// Returns false for a null profile, null General or null Postponement, as well as when
        /// PostponeProcessing is false.
        /// </summary>
        private static bool IsPostponementActive(Profile profile)
        {
            return profile is not null
                   && profile.General?.Postponement?.PostponeProcessing == true;
        }

        /// <summary>
        /// Leaves a Guid-typed RawColorCategory out of the comparison JSON, so two filters that
        /// differ only there count as equal. A member of that name with any other type is still
        /// serialized.
        /// </summary>
        private sealed class FilterComparisonContractResolver : Newtonsoft.Json.Serialization.DefaultContractResolver
        {
            protected override Newtonsoft.Json.Serialization.JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                if (member.Name == "RawColorCategory" && property.PropertyType == typeof(Guid))
                {
                    property.ShouldSerialize = _ => false;
                }

                return property;
            }
        }
    }
}
