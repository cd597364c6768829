using System;
using System.Collections.Generic;

namespace CysaVik
{
    /// <summary>
    /// Sucht einen Ordner anhand einer Pfadangabe im <see cref="EmailFolder"/>-Baum.
    /// </summary>
    public static class EmailFolderTreeMatcher
    {
        /// <summary>
        /// Sucht einen Ordner im Baum. Match erfolgt zuerst nach
        /// <see cref="EmailFolder.FullPath"/>; falls nichts gefunden wird zusaetzlich
        /// nach dem letzten Pfad-Segment ueber den Ordnernamen.
        ///
        /// Im Segment-Fallback gewinnt der Treffer mit der geringsten Tiefe (naechst an
        /// der Wurzel). Bei mehreren Treffern derselben Tiefe wird keiner ausgewaehlt.
        /// </summary>
        /// <param name="roots">Wurzelordner (Hierarchie-Ebene 0)</param>
        /// <param name="requestedPath">Gesuchte Pfadangabe.</param>
        /// <param name="resolvedViaSuffixMatch">
        /// True wenn der Treffer ueber das letzte Pfad-Segment gefunden wurde.
        /// </param>
        /// <returns>
        /// Pfad von der Wurzel bis zum gefundenen Ordner, falls eindeutig gefunden, sonst <c>null</c>.
        /// </returns>
        public static List<EmailFolder> Match(IEnumerable<EmailFolder> roots, string requestedPath, out bool resolvedViaSuffixMatch)
        {
            resolvedViaSuffixMatch = false;

            if (roots == null || string.IsNullOrEmpty(requestedPath))
            {
                return null;
            }

            // The request is normalised before comparing, while folder FullPath values are
            // compared as stored.
            requestedPath = GraphEmailProvider.NormalizePathSeparators(requestedPath);

            // 1. Reiner FullPath-Match hat Vorrang.
            var fullPathMatch = FindFolderByFullPath(roots, requestedPath, 0);
            // Only the path list matters here; the depth from the full-path search is not used.
            List<EmailFolder> fullPathResult = fullPathMatch.HasValue ? fullPathMatch.Value.path : null;
            if (fullPathResult != null)
            {
                return fullPathResult;
            }

            // 2. Segment-Match (Ordnername-Suche ueber alle Ebenen).
            var segmentMatch = new List<(int depth, List<EmailFolder> path)>();
            // The fallback compares just the last segment with folder names, so "A/B/Archiv" can
            // match any folder named "Archiv".
            string requestedSegment = GetLastPathSegment(requestedPath);

            if (string.IsNullOrEmpty(requestedSegment))
            {
                return null;
            }

            CollectSegmentMatches(roots, requestedSegment, 0, new List<EmailFolder>(), segmentMatch);

            if (segmentMatch.Count == 0)
            {
                return null;
            }

            // Flachste Treffer bevorzugen. Mehrere Treffer mit gleicher Tiefe = mehrdeutig.
            segmentMatch.Sort((a, b) => a.depth.CompareTo(b.depth));
            int topDepth = segmentMatch[0].depth;
            int countAtTop = 0;
            for (int i = 0; i < segmentMatch.Count; i++)
            {
                if (segmentMatch[i].depth != topDepth) break;
                countAtTop++;
            }

            // Two equally shallow folders with the same name make the result ambiguous, so null is
            // returned rather than guessing.
            if (countAtTop > 1)
            {
                return null;
            }

            resolvedViaSuffixMatch = true;
            return segmentMatch[0].path;
        }

        private static (int depth, List<EmailFolder> path)? FindFolderByFullPath(IEnumerable<EmailFolder> folders, string requestedPath, int depth)
        {
            foreach (EmailFolder folder in folders)
            {
                if (folder == null)
                {
                    continue;
                }

                if (string.Equals(folder.FullPath, requestedPath, StringComparison.OrdinalIgnoreCase))
                {
                    // The first match in depth-first order wins; duplicate FullPath values further
                    // on are never seen.
                    return (depth, new List<EmailFolder> { folder });
                }

                var childMatch = FindFolderByFullPath(folder.SubFolders, requestedPath, depth + 1);
                if (childMatch.HasValue)
                {
                    // Each level puts its folder in front on the way back, so the list runs from
                    // root to match.
                    childMatch.Value.path.Insert(0, folder);
                    return childMatch;
                }
            }

            return null;
        }

        private static void CollectSegmentMatches(IEnumerable<EmailFolder> folders, string requestedSegment, int depth, List<EmailFolder> current, List<(int depth, List<EmailFolder> path)> results)
        {
            foreach (EmailFolder folder in folders)
            {
                if (folder == null)
                {
                    continue;
                }

                // current is shared across the recursion; each Add is paired with the RemoveAt
                // below to keep it equal to the path to this folder.
                current.Add(folder);

                if (string.Equals(folder.Name, requestedSegment, StringComparison.OrdinalIgnoreCase))
                {
                    // A copy is stored because current keeps changing after this point.
                    results.Add((depth, new List<EmailFolder>(current)));
                }

                CollectSegmentMatches(folder.SubFolders, requestedSegment, depth + 1, current, results);

                current.RemoveAt(current.Count - 1);
            }
        }

        /// <summary>
        /// Liefert das letzte Segment eines Pfades: den Teil nach dem letzten "/",
        /// bei Pfaden mit "INBOX."-Praefix ohne "/" den Teil nach dem letzten ".",
        /// sonst den Pfad unveraendert.
        /// </summary>
        public static string GetLastPathSegment(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }

            // A slash takes precedence; a trailing slash gives an empty segment, which makes Match
            // return null.
            int sep = path.LastIndexOf('/');
            if (sep >= 0)
            {
                return path.Substring(sep + 1);
            }

            // Dot-separated names are only split when they start with "INBOX."; other dotted names
            // such as "a.b" are returned whole.
            if (path.Length > 6 && path.StartsWith("INBOX.", StringComparison.OrdinalIgnoreCase))
            {
                int depot = path.LastIndexOf('.');
                // For "INBOX.x" the last dot is at index 5; "INBOX.Sent.Old" gives "Old".
                if (depot > 4)  // Mindestens "INBOX.x"
                {
                    return path.Substring(depot + 1);
                }
            }

            return path;
        }
    }
}
