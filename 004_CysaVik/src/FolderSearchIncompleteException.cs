using System;

namespace CysaVik
{
    /// <summary>
    /// Folder COM enumeration failed. Sent Items history lookups must not substitute a
    /// subset of found files as a complete result — AEP treats the copy as unknown until
    /// every requested folder is examined. Other discovery kinds continue.
    /// </summary>
    public class FolderSearchIncompleteException : Exception
    {
        private readonly int fieldFailedFolderCount;

        public FolderSearchIncompleteException(Exception cause)
            : base("One or more folders could not be read; attachment copy is incomplete.", cause)
        {
            // This constructor always sets the count to 0, so FailedFolderCount reads 0 for
            // exceptions built this way.
            fieldFailedFolderCount = 0;
        }

        public int FailedFolderCount
        {
            get { return fieldFailedFolderCount; }
        }
    }
}
