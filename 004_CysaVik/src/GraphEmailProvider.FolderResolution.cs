/*
 * Loads a mailbox's folder tree from Microsoft Graph, resolves folder paths to Graph folder IDs,
 * and explains in readable text why a path could not be resolved. LoadSubFoldersRecursive walks
 * the tree depth first, and CreateEmailFolder fills _folderIdCache and _folderPathCache keyed by
 * each folder's full path. TryResolveFolderId looks in that cache first and falls back to fixed
 * alias spellings, so paths that aren't aliases resolve only after the tree has been loaded. On
 * failure, ResolveRawFolderId throws with an archive hint and diagnostics built from the known
 * keys by the Describe and List helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Extensions.Msal;
using Newtonsoft.Json;
using Rebex.Net;

namespace CysaVik
{
    /// <summary>
    /// E-Mail-Provider für Microsoft 365 / Exchange Online auf Basis von Microsoft
    /// Graph (REST).
    /// </summary>
    public partial class GraphEmailProvider : IEmailProvider, IDisposable
    {
        // Erklärt, warum ein Ordnerpfad nicht aufgelöst werden konnte: nächster
        // vorhandener Elternordner, fast gleich geschriebene Geschwister und
        // gleichnamige Ordner an anderer Stelle.
        private static string BuildFolderDiagnosis<TValue>(string folderPath, IDictionary<string, TValue> knownFolders)
        {
            // StringSplitOptions.None keeps empty segments, so a doubled separator adds an empty
            // segment and a trailing one leaves an empty leaf name.
            string[] segments = folderPath.Split('/', StringSplitOptions.None);
            string leafName = segments[segments.Length - 1];
            // Walks from the deepest parent up to the top: for "A/B/C" it tries the first two
            // segments, then the first one. Depth 0 is never tried, and a one-segment path skips
            // the loop.
            for (int depth = segments.Length - 1; depth >= 1; depth--)
            {
                // The parent key joins the first depth segments and is passed through
                // ResolveFolderPathKey before the ContainsKey check.
                string parentKey = ResolveFolderPathKey<TValue>(string.Join(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458712080), segments, 0, depth), knownFolders);
                if (knownFolders.ContainsKey(parentKey))
                {
                    // The nearest existing parent wins: its direct children are listed, then both
                    // hint texts are appended, each empty when nothing applies.
                    return string.Format(SharedGlobalStrings.GraphOrdnerDiagnoseElternUnterordner, parentKey, ListChildFolderNames(knownFolders.Keys, parentKey))
                        + DescribeNearMatchSibling(knownFolders.Keys, parentKey, leafName)
                        + DescribeSameNameElsewhere(knownFolders.Keys, leafName);
                }
            }
            // Reached when no parent level exists, so top-level names are listed (null parent) and
            // no near-match sibling is looked for.
            return string.Format(SharedGlobalStrings.GraphOrdnerDiagnoseTopLevelFehlt, segments[0], ListChildFolderNames(knownFolders.Keys, null))
                + DescribeSameNameElsewhere(knownFolders.Keys, leafName);
        }

        private static string DescribeSameNameElsewhere(ICollection<string> folderKeys, string leafName)
        {
            // The requested leaf and each key's last segment are relaxed the same way and then
            // compared ignoring case.
            string relaxedLeaf = RelaxFolderPathForMatching(leafName);
            List<string> matches = new List<string>();
            foreach (string key in folderKeys)
            {
                // A key without '/' is a top-level folder, so the whole key is its leaf.
                int slash = key.LastIndexOf('/');
                if (RelaxFolderPathForMatching(slash >= 0 ? key.Substring(slash + 1) : key).Equals(relaxedLeaf, StringComparison.OrdinalIgnoreCase))
                    matches.Add(key);
            }
            // The empty string leaves the concatenation in BuildFolderDiagnosis unchanged.
            if (matches.Count == 0)
                return string.Empty;

            matches.Sort(StringComparer.OrdinalIgnoreCase);
            string listed = string.Join(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458715237),
                matches.Take(3).Select<string, string>(QuoteFolderName));
            // At most three matches are quoted. With 5 matches, three are listed and the remaining
            // count 2 is appended between two table strings.
            if (matches.Count > 3)
            {
                listed += $"{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751522)}{matches.Count - 3}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458716179)}";
            }
            return string.Format(SharedGlobalStrings.GraphOrdnerDiagnoseAnderswo, leafName, listed);
        }

        private static string DescribeNearMatchSibling(ICollection<string> folderKeys, string parentPath, string leafName)
        {
            foreach (string key in folderKeys)
            {
                // Direct-child test: the key is longer than the parent plus one character, starts
                // with parent and separator ignoring case, and has no further '/' after the parent
                // part.
                if (key.Length > parentPath.Length + 1
                    && key.StartsWith(parentPath + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458712080), StringComparison.OrdinalIgnoreCase)
                    && key.IndexOf('/', parentPath.Length + 1) < 0)
                {
                    string siblingName = key.Substring(parentPath.Length + 1);
                    // Siblings that are equal after relaxing are skipped, so only names that
                    // really differ are described.
                    if (!RelaxFolderPathForMatching(siblingName).Equals(RelaxFolderPathForMatching(leafName), StringComparison.OrdinalIgnoreCase))
                    {
                        string difference = DescribeNearMatchDifference(leafName, siblingName);
                        // The first sibling in key enumeration order with a qualifying difference
                        // is reported, and any others are ignored.
                        if (difference != null)
                            return string.Format(SharedGlobalStrings.GraphOrdnerDiagnoseFastGleich, siblingName, difference);
                    }
                }
            }
            return string.Empty;
        }

        public static string DescribeNearMatchDifference(string requested, string candidate)
        {
            // Null or empty input gives null, the same result as "not a near match".
            if (string.IsNullOrEmpty(requested) || string.IsNullOrEmpty(candidate))
                return null;

            // Measures the common prefix, comparing invariant upper-case forms so case differences
            // don't count.
            int prefixLength = 0;
            while (prefixLength < requested.Length && prefixLength < candidate.Length
                && char.ToUpperInvariant(requested[prefixLength]) == char.ToUpperInvariant(candidate[prefixLength]))
            {
                prefixLength++;
            }

            int suffixLength = 0;
            // Both bounds subtract the prefix, so prefix and suffix never overlap. For "aa"
            // against "aaa", the prefix is 2 and the suffix 0, leaving "" and "a".
            while (suffixLength < requested.Length - prefixLength && suffixLength < candidate.Length - prefixLength
                && char.ToUpperInvariant(requested[requested.Length - 1 - suffixLength]) == char.ToUpperInvariant(candidate[candidate.Length - 1 - suffixLength]))
            {
                suffixLength++;
            }

            string requestedPart = requested.Substring(prefixLength, requested.Length - prefixLength - suffixLength);
            string candidatePart = candidate.Substring(prefixLength, candidate.Length - prefixLength - suffixLength);
            // The combined differing text must be 1 to 3 characters long, and strings equal apart
            // from case give null. "Rechnung" against "Rechnungen" leaves "" and "en": that passes
            // here, but the letter check below rejects it.
            if (requestedPart.Length + candidatePart.Length == 0 || requestedPart.Length + candidatePart.Length > 3)
                return null;

            // Nur Abweichungen in Satz- und Sonderzeichen gelten als "fast gleich".
            string differing = requestedPart + candidatePart;
            foreach (char c in differing)
            {
                // Any ASCII letter or digit rejects the pair. Non-ASCII letters such as umlauts
                // are not ASCII letters, so they don't trigger this.
                if (char.IsAsciiLetterOrDigit(c))
                    return null;
            }

            // The reported position is 1-based. For "Projekt-A" against "Projekt_A", the prefix is
            // 7 and the suffix 1, the parts are "-" and "_", and position 8 is reported with both
            // parts quoted.
            return $"{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751537)}{prefixLength + 1}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458716245)}{QuoteFolderName(requestedPart)}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751553)}{QuoteFolderName(candidatePart)}";
        }

        private static string ListChildFolderNames(ICollection<string> folderKeys, string parentPath)
        {
            List<string> children = new List<string>();
            foreach (string key in folderKeys)
            {
                // A null parent selects top-level keys, those without '/'.
                if (parentPath == null)
                {
                    if (key.IndexOf('/') < 0)
                        children.Add(key);
                }
                else if (key.Length > parentPath.Length + 1
                    && key.StartsWith(parentPath + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458712080), StringComparison.OrdinalIgnoreCase)
                    && key.IndexOf('/', parentPath.Length + 1) < 0)
                {
                    // Only the child's own name is kept, with the parent prefix and separator
                    // stripped.
                    children.Add(key.Substring(parentPath.Length + 1));
                }
            }
            // With no children, a fixed text is returned instead of an empty list.
            if (children.Count == 0)
                return SharedGlobalStrings.GraphOrdnerDiagnoseKeineUnterordner;

            children.Sort(StringComparer.OrdinalIgnoreCase);
            string listed = string.Join(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458715237),
                children.Take(15).Select<string, string>(QuoteFolderName));
            // The list is capped at 15 names, so 20 children give 15 quoted names plus the count
            // 5.
            if (children.Count > 15)
            {
                listed += $"{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751522)}{children.Count - 15}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458716179)}";
            }
            return listed;
        }

        public static bool HasArchiveTopLevelMultiSegment(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
                return false;
            string normalized = NormalizePathSeparators(folderPath);
            int slash = normalized.IndexOf('/');
            // A slash index of 0 or less rejects paths without a separator and paths that start
            // with one. Only multi-segment paths with a non-empty top level go on.
            if (slash <= 0)
                return false;
            string topLevel = normalized.Substring(0, slash).ToLowerInvariant();
            // Only the first well-known entry whose FolderId equals the table value is checked.
            // Array.IndexOf compares exactly against the lowercased top level, so only lowercase
            // entries in Names() can match.
            foreach (GraphWellKnownFolder alias in s_wellKnownFolders)
            {
                if (alias.FolderId() == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458747441))
                    return Array.IndexOf(alias.Names(), topLevel) >= 0;
            }
            return false;
        }

        private static string ArchiveHint(string folderPath)
        {
            // Returns an empty string rather than null, so callers can append it unconditionally.
            if (!HasArchiveTopLevelMultiSegment(folderPath))
                return string.Empty;
            return SharedGlobalStrings.GraphOnlineArchiveHinweis;
        }

        private void LoadSubFoldersRecursive(GraphFolderInfo folderInfo, EmailFolder folder)
        {
            GraphFolderId folderId = new GraphFolderId((string)folderInfo.Id);
            List<GraphFolderInfo> children;
            try
            {
                // Makes one GetChildFolders request per folder, recursing depth first.
                children = GetChildFolders(folderId);
            }
            catch (Exception ex)
            {
                // Rate-limit errors propagate, stopping the whole load instead of being recorded
                // as a gap.
                if (AccountAuthBackoff.LooksLikeRateLimit(ex))
                    throw;
                // Any other failure marks the cache incomplete and logs the folder path. The
                // folder is left without subfolders while its siblings keep loading.
                _folderCacheIncomplete = true;
                ErrorLog.Instance.Add(new ErrorLogItem(ex,
                    dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458751572) + folder.FullPath + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458715516)));
                return;
            }
            foreach (GraphFolderInfo child in children)
            {
                // CreateEmailFolder registers the child's ID in both caches before recursing, so
                // every folder loaded this way becomes resolvable by path.
                EmailFolder subFolder = CreateEmailFolder(child, folder.FullPath);
                folder.SubFolders.Add(subFolder);
                LoadSubFoldersRecursive(child, subFolder);
            }
        }

        private static bool IsSkippedFolderName(string folderName)
        {
            // The folder name is tested against two fixed names, ignoring case.
            return folderName.Equals(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458718383), StringComparison.OrdinalIgnoreCase)
                || folderName.Equals(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458742669), StringComparison.OrdinalIgnoreCase);
        }

        private static void SortFoldersRecursive(List<EmailFolder> folders)
        {
            // Sorts each level in place by CompareFoldersByPriority, then descends into folders
            // that have children.
            folders.Sort(CompareFoldersByPriority);
            foreach (EmailFolder folder in folders)
            {
                if (folder.SubFolders.Count > 0)
                    SortFoldersRecursive(folder.SubFolders);
            }
        }

        private EmailFolder CreateEmailFolder(GraphFolderInfo folderInfo, string parentPath)
        {
            // A top-level folder's full path is just its name. Deeper ones join parent path,
            // separator and name, so "A" plus child "B" gives the parent path followed by the
            // separator and "B".
            string fullPath = string.IsNullOrEmpty(parentPath)
                ? folderInfo.Name
                : parentPath + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458712080) + folderInfo.Name;
            EmailFolder folder = new EmailFolder();
            folder.Name = folderInfo.Name;
            folder.FullPath = fullPath;
            folder.Delimiter = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458712080);
            // Every folder created here is marked selectable.
            folder.IsSelectable = true;
            folder.MessageCount = (int)folderInfo.TotalItemCount;
            folder.UnreadCount = (int)folderInfo.UnreadItemCount;
            // Both caches are keyed by full path, and indexer assignment means a repeated path
            // overwrites the earlier ID.
            _folderIdCache[fullPath] = new GraphFolderId((string)folderInfo.Id);
            _folderPathCache[fullPath] = (string)folderInfo.Id;
            return folder;
        }

        public static EmailMessageFlags ConvertFlags(bool isRead, GraphFlagStatus? flagStatus)
        {
            EmailMessageFlags flags = EmailMessageFlags.None;
            if (isRead)
                flags |= EmailMessageFlags.Read;
            // A null or any other flag status leaves Flagged unset, because == on the nullable is
            // false for null.
            if (flagStatus == GraphFlagStatus.Flagged)
                flags |= EmailMessageFlags.Flagged;
            return flags;
        }

        public static EmailImportance ConvertImportance(GraphImportance importance)
        {
            if (importance == GraphImportance.Low)
                return EmailImportance.Low;
            if (importance == GraphImportance.High)
                return EmailImportance.High;
            // Any importance other than Low or High maps to Normal.
            return EmailImportance.Normal;
        }

        public static string GetFolderNameFromPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return string.Empty;
            // Only '/' is recognised: "A/B/C" gives "C", "A/" gives an empty name, and a path with
            // only backslashes is returned whole.
            int slash = path.LastIndexOf('/');
            if (slash < 0)
                return path;
            return path.Substring(slash + 1);
        }

        public string ResolveRawFolderId(string folderPath)
        {
            string dje_zRawId;
            if (TryResolveFolderId(folderPath, out dje_zRawId))
                return dje_zRawId;
            // The message joins the not-resolved text, the archive hint (possibly empty) and the
            // diagnostics text.
            throw new InvalidOperationException(
                string.Format(SharedGlobalStrings.GraphOrdnerIdNichtAufgeloest, folderPath) +
                ArchiveHint(folderPath) +
                BuildFolderDiagnostics(folderPath));
        }

        private bool TryResolveFolderId(string folderPath, out string folderId)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                // A null or empty path resolves, without any cache lookup, to the same alias value
                // that the first alias group returns.
                folderId = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736746);
                return true;
            }

            string dje_zOriginalPath = folderPath;
            // The original path is kept for the event, and only the separators are normalized
            // before lookup.
            folderPath = NormalizePathSeparators(folderPath);

            string dje_zFediRelaxed = ResolveFolderPathKey<string>(folderPath, _folderPathCache);
            // The cache is checked before the aliases, so a loaded folder wins over a matching
            // alias spelling.
            if (_folderPathCache.TryGetValue(dje_zFediRelaxed, out folderId))
            {
                // The event fires only when the resolved key differs from the normalized path by
                // more than case.
                RaiseFolderPathAutoCorrected(dje_zOriginalPath, folderPath, dje_zFediRelaxed);
                return true;
            }

            // Bekannte Standardordner (auch in anderen Schreibweisen) auf ihre Graph-Aliase abbilden.
            string lowerPath = folderPath.ToLowerInvariant();
            // Each group maps several lowercase spellings to one alias value, which is itself one
            // of the group's spellings. The comparisons are exact on the whole lowercased path, so
            // a path with subfolders never matches.
            if (lowerPath == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736746)
                || lowerPath == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736766))
            {
                folderId = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736746);
                return true;
            }

            if (lowerPath == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736842)
                || lowerPath == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736884)
                || lowerPath == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736794))
            {
                folderId = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736794);
                return true;
            }

            if (lowerPath == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736810)
                || lowerPath == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736934)
                || lowerPath == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736939))
            {
                folderId = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736934);
                return true;
            }

            if (lowerPath == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736909)
                || lowerPath == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736981)
                || lowerPath == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736993)
                || lowerPath == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736954))
            {
                folderId = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736954);
                return true;
            }

            if (lowerPath == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736776)
                || lowerPath == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736859)
                || lowerPath == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736826))
            {
                folderId = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736826);
                return true;
            }

            // With no cache hit and no alias, the method returns null and false, which makes
            // ResolveRawFolderId throw.
            folderId = null;
            return false;
        }

        private void RaiseFolderPathAutoCorrected(string originalPath, string normalizedPath, string correctedPath)
        {
            // Comparing against the normalized path rather than the original means backslash-only
            // or case-only differences raise nothing.
            if (string.Equals(correctedPath, normalizedPath, StringComparison.OrdinalIgnoreCase))
                return;
            // Nothing happens when there are no subscribers, and Guid.Empty is sent when no
            // account is set.
            _folderPathAutoCorrected?.Invoke(this,
                new FolderPathAutoCorrectedEventArgs(_account?.Id ?? Guid.Empty, originalPath, correctedPath));
        }

        public static string NormalizePathSeparators(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
                return folderPath;
            // The same instance is returned when there is nothing to replace. Otherwise every
            // backslash is replaced, so "A\B" becomes "A/B".
            if (folderPath.IndexOf('\\') < 0)
                return folderPath;
            return folderPath.Replace('\\', '/');
        }
    }
}
