using System;

namespace CysaVik
{
    /// <summary>
    /// Separates a fully-rendered folder path into a static portion that must exist on disk
    /// and a remaining unresolved placeholder portion.
    ///
    /// Example: C:\Task Views\<Account - In-Folder>\<Date Range>\All
    ///   → basePath:     C:\Task Views
    ///   → dynamicPath:  <Account - In-Folder>\<Date Range>\All
    /// </summary>
    public static class FolderPathPlaceholderSplitter
    {
        // ------------------------------------------------------------------
        // Public methods
        // ------------------------------------------------------------------

        /// <summary>
        /// Split a rendered folder path at the first <c>&lt;</c> into a base path that
        /// must exist and a dynamic remainder that is allowed to be unresolved.
        /// </summary>
        /// <param name="fullPath">A fully-rendered folder path (no placeholders are rendered first).</param>
        /// <returns>
        /// A tuple of (basePath, dynamicPath). If the path contains no placeholders, dynamicPath is empty.
        /// If the path is empty or null, both values are empty.
        /// </returns>
        public static (string basePath, string dynamicPath) Split(string fullPath)
        {
            if (String.IsNullOrEmpty(fullPath))
                return (String.Empty, String.Empty);

            // Only the first '<' counts; later placeholders all stay in the dynamic part.
            int placeholderStart = fullPath.IndexOf('<');
            if (placeholderStart < 0)
                return (fullPath, String.Empty);

            // Stop at the last path separator before or within the placeholder. The
            // base path must still exist; the dynamic path is resolved at runtime.
            int searchFrom = Math.Max(0, placeholderStart - 1);
            int lastBackslash = fullPath.LastIndexOf('\\', searchFrom);
            int lastForwardSlash = fullPath.LastIndexOf('/', searchFrom);
            int pathSeparator = Math.Max(lastBackslash, lastForwardSlash);

            // Without a separator before the placeholder the whole path is dynamic, as in
            // "<Account>\x", which gives an empty base.
            if (pathSeparator < 0)
                return (String.Empty, fullPath);

            // The separator itself appears in neither part, so Combine re-inserts one.
            string basePath = fullPath.Substring(0, pathSeparator);
            string dynamicPath = fullPath.Substring(pathSeparator + 1);

            return (basePath, dynamicPath);
        } // Split()

        /// <summary>
        /// Reconstruct the full folder path from its base and unresolved parts using a backslash.
        /// </summary>
        /// <param name="basePath">The fully-rendered base path.</param>
        /// <param name="dynamicPath">The unresolved dynamic path, if any.</param>
        /// <returns>Base and dynamic path joined, or just the base path if there's nothing dynamic.</returns>
        public static string Combine(string basePath, string dynamicPath)
        {
            string safeBase = basePath ?? String.Empty;
            string safeDynamic = dynamicPath ?? String.Empty;

            if (safeBase.Length == 0)
                return safeDynamic;

            if (safeDynamic.Length == 0)
                return safeBase;

            // A backslash is always used here; use CombineForDisplay to keep a slash-formatted
            // base consistent.
            return safeBase + @"\" + safeDynamic;
        } // Combine()

        /// <summary>
        /// Reconstruct the full folder path for display from its base and unresolved parts
        /// using the delimiter observed in the base path.
        /// </summary>
        /// <param name="basePath">The fully-rendered base path.</param>
        /// <param name="dynamicPath">The unresolved dynamic path, if any.</param>
        /// <returns>Base and dynamic path joined for display, or just the base path if there's nothing dynamic.</returns>
        public static string CombineForDisplay(string basePath, string dynamicPath)
        {
            string safeBase = basePath ?? String.Empty;
            string safeDynamic = dynamicPath ?? String.Empty;

            if (safeBase.Length == 0)
                return safeDynamic;

            if (safeDynamic.Length == 0)
                return safeBase;

            // Local filesystem paths and empty paths retain the existing backslash
            // convention. A slash-formatted mailbox path remains slash-formatted, so combining
            // it with a slash dynamic child does not create a mixed-delimiter settings path.
            return safeBase + DetectDisplayPathDelimiter(safeBase) + safeDynamic;
        } // CombineForDisplay()

        private static string DetectDisplayPathDelimiter(string pathValue)
        {
            // Provider identifiers and nested provider paths can contain almost any character,
            // including a leading '\', '/', or completed '.ost'. Classify a path only when its
            // full value uniquely names one delimiter family after that single provider suffix.
            if (!String.IsNullOrEmpty(pathValue))
            {
                bool hasSlash = pathValue.IndexOf('/') >= 0;
                bool hasCompletedOutlookSuffix = pathValue.IndexOf('.') >= 0;
                bool hasBackslash = pathValue.IndexOf('\\') >= 0;

                // Any '.' without a slash chooses a backslash, so "C:\x.ost" joins with '\'.
                if (!hasSlash && hasCompletedOutlookSuffix)
                    return @"\";
                // A slash-only path joins with '/'; every other case, including
                // paths that contain '\', falls back to '\'.
                if (hasSlash && !hasBackslash)
                    return "/";
            }

            return @"\";
        }

    } // class FolderPathPlaceholderSplitter
} // namespace AEPShared
