using System.IO;
using System.Text;

namespace CysaVik
{
    /// <summary>
    /// Adds the Mark-of-the-Web Zone.Identifier alternate data stream to saved files.
    /// </summary>
    public static class MarkOfTheWeb
    {
        /// <summary>
        /// Only the Options.Instance singleton is consulted; when it or the setting
        /// is missing the mark is not written.
        /// </summary>
        public static void ApplyIfEnabled(string filePath)
        {
            // Resolve the setting defensively: a transient null/incomplete singleton
            // must never throw out of a save path. A missing setting counts as off.
            bool enabled;
            try
            {
                Options opts = Options.Instance;
                // Only an explicit true enables the mark; a null Processing section or unset value
                // leaves it off.
                bool? value = (opts == null) ? (bool?)null : opts.Processing?.ApplyMarkOfTheWebOnSave;
                enabled = value == true;
            }
            catch
            {
                return;
            }

            if (!enabled)
            {
                return;
            }

            // Reached only when the setting resolved to true.
            ApplyToFile(filePath);
        }

        /// <summary>
        /// Writes/overwrites the Zone.Identifier alternate data stream for a real file.
        /// No-op when the path is null/empty or the file does not exist (e.g. the caller
        /// passed a directory). Any failure (stream missing, read-only, policy) is
        /// swallowed — the primary file has already been saved.
        /// </summary>
        public static void ApplyToFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            // File.Exists is false for a directory, so the stream is never attached to one.
            if (!File.Exists(filePath))
            {
                return;
            }

            try
            {
                // Appending ":Zone.Identifier" addresses an NTFS alternate data stream of the same
                // file rather than a separate file.
                string streamPath = filePath + ":Zone.Identifier";
                // ZoneId=3 is the Internet zone; ASCII keeps the content byte-for-byte as written.
                byte[] bytes = Encoding.ASCII.GetBytes("[ZoneTransfer]\r\nZoneId=3");

                using FileStream stream = new FileStream(
                    streamPath,
                    FileMode.Create,
                    FileAccess.Write,
                    FileShare.None);
                stream.Write(bytes, 0, bytes.Length);
                // Flush(true) pushes the bytes to disk before the stream is closed.
                stream.Flush(true);
            }
            catch
            {
            }
        }
    }
}
