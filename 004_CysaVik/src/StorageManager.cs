using System;
using System.IO;

namespace CysaVik
{
    /// <summary>
    /// Builds the paths of files that tasks write: the folder and the file-name pattern with their
    /// placeholders replaced, and the final path under the task's file-exists action.
    /// </summary>
    public static class StorageManager
    {
        /// <summary>
        /// The folder with its placeholders replaced; null when it resolves to nothing.
        /// </summary>
        public static string ResolveFolderPath(string folder, ProcessingContext context)
        {
            string resolved = PlaceholderReplacer.Replace(folder ?? string.Empty, context, sanitizePathSegments: true).Trim();
            return resolved.Length == 0 ? null : resolved;
        }

        /// <summary>
        /// Folder + file name (pattern with placeholders replaced) + extension. Without a pattern the
        /// current attachment's name is used. With replacePathSeparators, placeholder values cannot
        /// add folders (their separators are replaced); separators typed in the pattern stay.
        /// Null when the folder or the file name resolves to nothing.
        /// </summary>
        public static string GetStoragePath(string folder, string fileNamePattern, string extension, ProcessingContext context, bool replacePathSeparators = true)
        {
            string folderResolved = ResolveFolderPath(folder, context);
            if (folderResolved == null)
                return null;

            string fileName = PlaceholderReplacer.Replace(fileNamePattern ?? string.Empty, context, sanitizePathSegments: replacePathSeparators).Trim();
            if (fileName.Length == 0 && context?.CurrentAttachment != null)
                fileName = Path.GetFileNameWithoutExtension(context.CurrentAttachment.FileName ?? string.Empty);
            if (fileName.Length == 0)
                return null;

            return Path.Combine(folderResolved, fileName + (extension ?? string.Empty));
        }

        /// <summary>
        /// The path to write to when a file may already exist there: the path itself when it is
        /// free or is to be overwritten, null when the existing file is kept (Skip), else a new
        /// name (number, processing date or date and time appended).
        /// </summary>
        public static string GetFinalPath(string path, FileExistsAction fileExistsAction, ProcessingContext context)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return path;

            DateTime processed = context?.ProcessedDate ?? DateTime.Now;
            string directory = Path.GetDirectoryName(path) ?? string.Empty;
            string name = Path.GetFileNameWithoutExtension(path);
            string extension = Path.GetExtension(path);

            switch (fileExistsAction)
            {
                case FileExistsAction.Overwrite:
                    return path;
                case FileExistsAction.Skip:
                    return null;
                case FileExistsAction.AddDateProcessed:
                    name += "_" + processed.ToString("yyyy-MM-dd");
                    break;
                case FileExistsAction.AddDateAndTimeProcessed:
                    name += "_" + processed.ToString("yyyy-MM-dd_HH-mm-ss");
                    break;
            }

            string candidate = Path.Combine(directory, name + extension);
            for (int number = 1; File.Exists(candidate); number++)
            {
                candidate = Path.Combine(directory, name + " (" + number + ")" + extension);
            }
            return candidate;
        }

        /// <summary>
        /// Replaces path separators, so a value stays one path segment.
        /// </summary>
        public static string SanitizePathSegments(string value)
        {
            return (value ?? string.Empty).Replace('\\', '_').Replace('/', '_');
        }
    }
}
