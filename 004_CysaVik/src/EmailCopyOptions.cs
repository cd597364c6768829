/*
 * Holds the settings that EmailCopyManager reads to decide whether to copy an email, where to put
 * it, and which follow-up changes to apply to the copy. Defaults leave copying off, the
 * destination empty, and a missing destination folder treated as an error.
 */
using Newtonsoft.Json;



namespace CysaVik
{
    public class EmailCopyOptions
    {
        /// <summary>
        /// Copying is off by default, so both CopyEmail overloads return immediately unless this is
        /// enabled.
        /// </summary>
        private bool copyEmail = false;
        private string destination = string.Empty;
        private bool destinationFolderMustExist = false;
        /// <summary>
        /// This is the status handed to folder-path resolution for the case where the destination
        /// folder does not exist.
        /// </summary>
        private TaskData.TaskProcessStatus processStatusIfDestinationFolderNotExists = TaskData.TaskProcessStatus.Error;
        /// <summary>
        /// The nested option objects start non-null, so the copy code can read their flags directly
        /// unless a setter replaces them with null.
        /// </summary>
        private SubjectPrefixOptions subjectPrefixOptions = new SubjectPrefixOptions();
        private MarkAsReadOptions markAsReadOptions = new MarkAsReadOptions();
        private MarkAsTaskOptions markAsTaskOptions = new MarkAsTaskOptions();
        private CategoryOptions categoryOptions = new CategoryOptions();
        /// <summary>
        /// In the Outlook path this resets a message property on the copy. In the RDO path it
        /// selects the decrypted version of the message as the source.
        /// </summary>
        private bool removeDecryption = false;
        private bool copyAfterReplacingAttachments = false;



        public bool CopyEmail
        {
            get { return this.copyEmail; }
            set { this.copyEmail = value; }
        }

        public string Destination
        {
            get { return this.destination; }
            set { this.destination = value; }
        }

        public bool DestinationFolderMustExist
        {
            get { return this.destinationFolderMustExist; }
            set { this.destinationFolderMustExist = value; }
        }

        public TaskData.TaskProcessStatus ProcessStatusIfDestinationFolderNotExists
        {
            get { return this.processStatusIfDestinationFolderNotExists; }
            set { this.processStatusIfDestinationFolderNotExists = value; }
        }

        public SubjectPrefixOptions SubjectPrefixOptions
        {
            get { return this.subjectPrefixOptions; }
            set { this.subjectPrefixOptions = value; }
        }

        public MarkAsReadOptions MarkAsReadOptions
        {
            get { return this.markAsReadOptions; }
            set { this.markAsReadOptions = value; }
        }

        public MarkAsTaskOptions MarkAsTaskOptions
        {
            get { return this.markAsTaskOptions; }
            set { this.markAsTaskOptions = value; }
        }

        public CategoryOptions CategoryOptions
        {
            get { return this.categoryOptions; }
            set { this.categoryOptions = value; }
        }

        public bool RemoveDecryption
        {
            get { return this.removeDecryption; }
            set { this.removeDecryption = value; }
        }

        public bool CopyAfterReplacingAttachments
        {
            get { return this.copyAfterReplacingAttachments; }
            set { this.copyAfterReplacingAttachments = value; }
        }
    }
}
