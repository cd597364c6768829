namespace CysaVik
{
    /// <summary>
    /// Options-driven file type blocklist used by SaveDialogManager (automatic save) and
    /// PrintDialogManager (silent print). Files whose extension appears in the blocklist are
    /// skipped before any file dialog or print dialog is invoked.
    /// Prevention layer only, it does not substitute "is this an attachment worth saving"
    /// (that is AttachmentsFilterConfiguration's job) and does not defend against bytes
    /// on disk (the OS is responsible for opening files).
    /// </summary>
    public static class FileTypeBlacklist
    {
        // Placeholders of the program path and arguments run after saving: the full path of the
        // saved file, its folder, and its file name.
        public const string PFileName = "{FilePath}";
        public const string PPath = "{Folder}";
        public const string PName = "{FileName}";

        /// <summary>
        /// Default blocklist for the save path. Authoritative, code, macro, and
        /// script file types that AEP must never write to disk on the user's behalf.
        /// </summary>
        public const string DefaultSaveBlacklist =
            "exe;com;bat;cmd;msi;scr;pif;hta;vbs;vbe;js;jse;wsf;wsh;ps1;reg;cpl;lnk;app;svg";

        /// <summary>
        /// Default blocklist for the print path. Everything from the save list plus
        /// media and driver file types that have no business going to a printer.
        /// </summary>
        public const string DefaultPrintBlacklist =
            "exe;com;bat;cmd;msi;scr;pif;hta;vbs;vbe;js;jse;wsf;wsh;ps1;reg;cpl;lnk;app;svg;mp3;mp4;avi;mov;mkv;wav;flac;ogg;dll;sys;ocx;drv";

        /// <summary>
        /// Built-in executable extension set, used by the hardcoded executable guard.
        /// This guard is unconditional, it fires regardless of what is configured in the
        /// blacklist options.
        /// </summary>
        public static readonly HashSet<string> ExecutableExtensions = new(StringComparer.OrdinalIgnoreCase)
        {
            ".exe", ".com", ".bat", ".cmd", ".msi", ".scr", ".pif", ".hta",
            ".vbs", ".vbe", ".js", ".jse", ".wsf", ".wsh", ".ps1", ".reg",
            ".cpl", ".lnk", ".app", ".pkg", ".deb", ".rpm", ".svg",
        };

        /// <summary>
        /// Returns true if the supplied file name ends with a known executable extension.
        /// Used by the GUI save path as an unconditional defence in depth, independent of
        /// the configurable Save blacklist and independent of whatever value is stored in
        /// a .aep file. If a future profile, scheduled export, or hand-edited config file
        /// somehow wipes the user's blacklist clean, this guard still fires for any file
        /// whose name looks like a Windows/macOS/Linux executable.
        /// </summary>
        public static bool IsExecutable(string fileName)
        {
            // A null or empty name is reported as not executable rather than throwing; callers get
            // no block for it.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            // GetExtension keeps the dot and takes only the last segment, so "invoice.pdf.exe"
            // gives ".exe" and a name ending in "." gives an empty string, which never matches.
            string ext = Path.GetExtension(fileName)?.ToLowerInvariant() ?? string.Empty;
            return ext.Length > 0 && ExecutableExtensions.Contains(ext);
        }

        /// <summary>
        /// Parse a user-configured semicolon (or whitespace) delimited list into a case-insensitive
        /// set of extensions. Each token is normalised to start with a single '.' and trimmed.
        /// Empty or null lists yield an empty set.
        /// </summary>
        public static HashSet<string> Parse(string list)
        {
            // An empty set is returned for blank input, which IsBlocked treats as block nothing.
            HashSet<string> result = new(StringComparer.OrdinalIgnoreCase);

            if (string.IsNullOrWhiteSpace(list))
            {
                return result;
            }

            // Semicolons, commas, spaces, tabs and line breaks all separate entries, so "exe,
            // bat;cmd" yields three tokens, and repeated separators leave no empty tokens.
            string[] parts = list.Split(new[] { ';', ',', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string part in parts)
            {
                // Entries are lowercased and the set is case-insensitive, so "EXE" and "exe"
                // collapse into one entry.
                string normalized = part.Trim().ToLowerInvariant();
                if (normalized.Length == 0)
                {
                    continue;
                }

                // Entries may be written with or without the leading separator; both forms are
                // stored with it so they match what GetExtension returns.
                if (!normalized.StartsWith(StringResourceConstant.PATH_SEPARATOR_EXTENSION_FILE_TYPE))
                {
                    normalized = StringResourceConstant.PATH_SEPARATOR_EXTENSION_FILE_TYPE + normalized;
                }

                result.Add(normalized);
            }

            return result;
        }

        /// <summary>
        /// Returns true if the supplied file name's extension is in the supplied blocklist.
        /// Returns false when the blocklist is empty (i.e. block nothing) or when the
        /// filename has no extension.
        /// </summary>
        public static bool IsBlocked(string fileName, HashSet<string> parsedList)
        {
            // A null or empty list means nothing is blocked, so clearing the option switches this
            // check off entirely; only IsExecutable still applies.
            if (parsedList == null || parsedList.Count == 0)
            {
                return false;
            }

            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            // Only the last extension is tested, so "a.exe.txt" is checked as ".txt".
            string ext = Path.GetExtension(fileName)?.ToLowerInvariant() ?? string.Empty;
            return ext.Length > 0 && parsedList.Contains(ext);
        }

        /// <summary>
        /// Convenience accessor used by save call sites, returns the parsed blocklist for PDFs
        /// /attachments destined to disk, or an empty set if the option is not configured.
        /// </summary>
        public static HashSet<string> GetSaveBlacklist()
        {
            // A missing Options instance or Processing section passes null to Parse and so yields
            // an empty set.
            return Parse(Options.Instance?.Processing?.ExcludedFileTypesForSaving);
        }

        /// <summary>
        /// Convenience accessor used by print call sites.
        /// </summary>
        public static HashSet<string> GetPrintBlacklist()
        {
            return Parse(Options.Instance?.Processing?.ExcludedFileTypesForPrinting);
        }
    }
}
