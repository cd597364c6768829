/*
 * Holds the settings FileCopyHelper reads to copy a saved file into further folders: the
 * destination list, how missing folders and existing files are handled, and exception rules that
 * suppress copying.
 */
using System.Collections.Generic;

namespace CysaVik
{
    public class FileCopyOptions
    {
        /// <summary>
        /// FileCopyHelper treats Create and TryCreate alike.
        /// </summary>
        public enum MissingFolderHandling { Create, TryCreate, Ignore, ReportAsError }

        private bool mActive;
        public bool Active
        {
            get { return mActive; }
            set { mActive = value; }
        }

        /// <summary>
        /// Starts empty; FileCopyHelper skips blank entries.
        /// </summary>
        private List<string> mDestinations = new List<string>();
        public List<string> Destinations
        {
            get { return mDestinations; }
            set { mDestinations = value; }
        }

        /// <summary>
        /// Missing folders are reported as errors unless configured otherwise.
        /// </summary>
        private MissingFolderHandling mMissingFolder = MissingFolderHandling.ReportAsError;
        public MissingFolderHandling MissingFolder
        {
            get { return mMissingFolder; }
            set { mMissingFolder = value; }
        }

        private FileExistsAction mFileExistsAction;
        public FileExistsAction FileExistsAction
        {
            get { return mFileExistsAction; }
            set { mFileExistsAction = value; }
        }

        private FilterSet mExceptionRules = new FilterSet();
        public FilterSet ExceptionRules
        {
            get { return mExceptionRules; }
            set { mExceptionRules = value; }
        }
    }
}
