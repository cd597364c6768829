/*
 * Holds the working objects for handling one item: the Outlook interop mail and attachment, their
 * Redemption RDO counterparts, separate lists of regular and inline attachments, PDF conversion
 * pairs, file paths, zip details, profile, storage options and timestamps. Each property is a
 * plain get/set holder with no logic of its own. ResetItemSpecificObjects clears the per-item part
 * and deletes the decrypted RDO file, if there is one. TaskType, the two dates,
 * PathToOriginalEmail and PathToDecryptedEmail are left as they are.
 */
using System;
using System.Collections.Generic;

namespace CysaVik
{
    public class TaskObjects
    {
        #region Member variables


        /// <summary>
        /// The interop references here and the RDO references below are separate fields, and the
        /// reset sets every one of them to null.
        /// </summary>
        private Microsoft.Office.Interop.Outlook.MailItem mEMail;
        private Microsoft.Office.Interop.Outlook.Attachment mAttachment;
        /// <summary>
        /// Kept apart from EMailRDO; the reset nulls both.
        /// </summary>
        private Redemption.RDOMail mOriginalEmailRDO;
        private Redemption.RDOMail mEMailRDO;
        private Redemption.RDOAttachment mAttachmentRDO;
        /// <summary>
        /// Starts empty. A non-empty value names a file that ResetItemSpecificObjects deletes
        /// before setting this back to empty.
        /// </summary>
        private string mPathToDecryptedEmailRDO = string.Empty;
        /// <summary>
        /// Both attachment lists are created with the object and emptied in place by the reset, not
        /// replaced, so any caller still holding a reference sees them empty.
        /// </summary>
        private List<Redemption.RDOAttachment> mRegularAttachments = new List<Redemption.RDOAttachment>();
        private List<Redemption.RDOAttachment> mInlineAttachments = new List<Redemption.RDOAttachment>();
        /// <summary>
        /// Each entry pairs a PDF path with an attachment path; the reset clears this list in place
        /// as well.
        /// </summary>
        private List<(string PdfPath, string AttachmentPath)> mPDFConversions = new List<(string PdfPath, string AttachmentPath)>();
        private bool mIsInlineAttachment;
        private Profile mProfile;
        private string mEmailFolderPath;
        private ZipItemInfo mZipItemInfo;
        private string mZipArchiveName;
        /// <summary>
        /// Unlike PathToDecryptedEmailRDO, these two paths are neither cleared nor deleted by the
        /// reset, so they keep the previous item's values until overwritten.
        /// </summary>
        private string mPathToOriginalEmail = string.Empty;
        private string mPathToDecryptedEmail = string.Empty;
        private EmailInfo mEmailInfo;
        /// <summary>
        /// TaskType and both dates also survive the reset; the DateTime fields hold
        /// DateTime.MinValue until assigned.
        /// </summary>
        private Task.Types mTaskType;
        private DateTime mDetectedDate;
        private DateTime mProcessedDate;
        private StorageOptions mStorageOptions;
        /// <summary>
        /// Maps a name to a list of byte arrays, so several contents can be stored under one name.
        /// </summary>
        private Dictionary<string, List<byte[]>> mAttachmentContentByName = new Dictionary<string, List<byte[]>>();
        private bool mPseudoSaveZipArchive;
        /// <summary>
        /// Starts as an empty string, and the reset returns it to empty rather than null.
        /// </summary>
        private string mPathToTempDownload = string.Empty;
        #endregion
        #region Properties

        public Microsoft.Office.Interop.Outlook.MailItem EMail
        {
            get
            {
                return mEMail;
            }
            set
            {
                mEMail = value;
            }
        }
        public Microsoft.Office.Interop.Outlook.Attachment Attachment
        {
            get
            {
                return mAttachment;
            }
            set
            {
                mAttachment = value;
            }
        }
        public Redemption.RDOMail OriginalEMailRDO
        {
            get
            {
                return mOriginalEmailRDO;
            }
            set
            {
                mOriginalEmailRDO = value;
            }
        }
        public Redemption.RDOMail EMailRDO
        {
            get
            {
                return mEMailRDO;
            }
            set
            {
                mEMailRDO = value;
            }
        }
        public Redemption.RDOAttachment AttachmentRDO
        {
            get
            {
                return mAttachmentRDO;
            }
            set
            {
                mAttachmentRDO = value;
            }
        }
        public string PathToDecryptedEmailRDO
        {
            get
            {
                return mPathToDecryptedEmailRDO;
            }
            set
            {
                mPathToDecryptedEmailRDO = value;
            }
        }
        public List<Redemption.RDOAttachment> RegularAttachments
        {
            get
            {
                return mRegularAttachments;
            }
            set
            {
                mRegularAttachments = value;
            }
        }
        public List<Redemption.RDOAttachment> InlineAttachments
        {
            get
            {
                return mInlineAttachments;
            }
            set
            {
                mInlineAttachments = value;
            }
        }
        public List<(string PdfPath, string AttachmentPath)> PDFConversions
        {
            get
            {
                return mPDFConversions;
            }
            set
            {
                mPDFConversions = value;
            }
        }
        public string PathToOriginalEmail
        {
            get
            {
                return mPathToOriginalEmail;
            }
            set
            {
                mPathToOriginalEmail = value;
            }
        }
        public string PathToDecryptedEmail
        {
            get
            {
                return mPathToDecryptedEmail;
            }
            set
            {
                mPathToDecryptedEmail = value;
            }
        }
        public bool IsInlineAttachment
        {
            get
            {
                return mIsInlineAttachment;
            }
            set
            {
                mIsInlineAttachment = value;
            }
        }
        public Profile Profile
        {
            get
            {
                return mProfile;
            }
            set
            {
                mProfile = value;
            }
        }
        public string EmailFolderPath
        {
            get
            {
                return mEmailFolderPath;
            }
            set
            {
                mEmailFolderPath = value;
            }
        }
        public ZipItemInfo ZipItemInfo
        {
            get
            {
                return mZipItemInfo;
            }
            set
            {
                mZipItemInfo = value;
            }
        }
        public string ZipArchiveName
        {
            get
            {
                return mZipArchiveName;
            }
            set
            {
                mZipArchiveName = value;
            }
        }
        public EmailInfo EmailInfo
        {
            get
            {
                return mEmailInfo;
            }
            set
            {
                mEmailInfo = value;
            }
        }
        public Task.Types TaskType
        {
            get
            {
                return mTaskType;
            }
            set
            {
                mTaskType = value;
            }
        }
        public DateTime DetectedDate
        {
            get
            {
                return mDetectedDate;
            }
            set
            {
                mDetectedDate = value;
            }
        }
        public DateTime ProcessedDate
        {
            get
            {
                return mProcessedDate;
            }
            set
            {
                mProcessedDate = value;
            }
        }
        public StorageOptions StorageOptions
        {
            get
            {
                return mStorageOptions;
            }
            set
            {
                mStorageOptions = value;
            }
        }
        public Dictionary<string, List<byte[]>> AttachmentContentByName
        {
            get
            {
                return mAttachmentContentByName;
            }
            set
            {
                mAttachmentContentByName = value;
            }
        }
        public bool PseudoSaveZipArchive
        {
            get
            {
                return mPseudoSaveZipArchive;
            }
            set
            {
                mPseudoSaveZipArchive = value;
            }
        }
        public string PathToTempDownload
        {
            get
            {
                return mPathToTempDownload;
            }
            set
            {
                mPathToTempDownload = value;
            }
        }
        #endregion

        /// <summary>
        /// Sets references to null and flags to false, empties the three lists in place, swaps in a
        /// new content dictionary and sets the temp download path to empty. Calling it twice in a
        /// row does no extra work, because the decrypted file path is cleared after its file is
        /// deleted.
        /// </summary>
        public void ResetItemSpecificObjects()
        {
            EMail = null;
            Attachment = null;
            EMailRDO = null;
            OriginalEMailRDO = null;
            AttachmentRDO = null;
            IsInlineAttachment = false;
            RegularAttachments.Clear();
            InlineAttachments.Clear();
            PDFConversions.Clear();
            ZipItemInfo = null;
            // ZipArchiveName, EmailFolderPath and the other references become null here, not
            // empty, so later readers must handle null.
            ZipArchiveName = null;
            Profile = null;
            EmailFolderPath = null;
            EmailInfo = null;
            StorageOptions = null;
            // A new dictionary is assigned instead of calling Clear, so a caller that kept the old
            // reference still sees its contents.
            AttachmentContentByName = new Dictionary<string, List<byte[]>>();
            PseudoSaveZipArchive = false;
            PathToTempDownload = string.Empty;
            // Deletion is attempted only when a path was recorded, which keeps an empty path from
            // reaching FileHelper.
            if (!string.IsNullOrEmpty(PathToDecryptedEmailRDO))
            {
                FileHelper.DeleteFilesWithoutWaiting(new string[] { PathToDecryptedEmailRDO });
                // Cleared after the delete call, so a second reset will not try to delete the same
                // file again.
                PathToDecryptedEmailRDO = string.Empty;
            }

        }
    }
}
