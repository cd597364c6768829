/*
 * Turns a configured folder path with placeholders into a concrete folder path for one mail,
 * optionally requiring that the folder exists. Placeholders are replaced in two passes, and any
 * leftover pattern causes an exception. The existence check may then throw one of two
 * status-specific exceptions, and only afterwards are surrounding separators trimmed.
 */
using System;

namespace CysaVik
{
    public class EmailStorageManager
    {
        public static string GetFolderPath(string folderPath, MailWrapper wrapper, bool destinationFolderMustExist, TaskData.TaskProcessStatus processStatusIfDestinationFolderNotExists)
        {
            // A blank or whitespace folderPath leaves the result empty; the existence check still
            // runs on that empty string when required.
            string result = String.Empty;
            // Get directory
            if (!String.IsNullOrWhiteSpace(folderPath))
            {
                result = GetReplacedString(folderPath.Trim(), wrapper, destinationFolderMustExist, processStatusIfDestinationFolderNotExists);
            }
            CheckIfDoResultDirNotExistsException(result, destinationFolderMustExist, processStatusIfDestinationFolderNotExists);
            // Trimming happens after the existence check, so the check sees the untrimmed text;
            // e.g. "/Archive/Done/." becomes "Archive/Done".
            result = result.Trim(new char[] { '\\', '/', ' ', '.' });
            return result;
        }

        private static string GetReplacedString(string path, MailWrapper wrapper, bool doCheckIfDestFolderExists, TaskData.TaskProcessStatus statusIfDestFolderNotExists)
        {
            path = PlaceholderReplacer.GetEmailPropertiesReplaced(path, wrapper, true, true);
            path = MappingReplacer.GetEmailFolderPlaceholdersReplaced(path, wrapper, doCheckIfDestFolderExists, statusIfDestFolderNotExists);
            // Any placeholder pattern still present after both passes is treated as a
            // configuration error.
            if (PlaceholderReplacer.GetStringContainsRegex(path))
            {
                throw new Exception("Placeholders < > are not equal useable, use: <text> or <eMail-Properties>");
            }
            return path;
        }

        private static void CheckIfDoResultDirNotExistsException(string resultDir, bool doCheckIfDestFolderExists, TaskData.TaskProcessStatus statusIfDestFolderNotExists)
        {
            if (doCheckIfDestFolderExists)
            {
                if (!OutlookHelper.GetDirectoryExists(resultDir))
                {
                    // Statuses other than Error and NoMatch fall through, so a missing folder is
                    // then ignored.
                    switch (statusIfDestFolderNotExists)
                    {
                        case TaskData.TaskProcessStatus.Error:
                            throw new ErrorDestDirNotFoundException(resultDir);
                        case TaskData.TaskProcessStatus.NoMatch:
                            throw new NoMatchDestDirNotFoundException(resultDir);
                    }
                }
            }
        }
    }
}
