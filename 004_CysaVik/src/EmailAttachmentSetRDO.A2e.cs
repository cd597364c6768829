using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Redemption;

namespace CysaVik
{
    /// <summary>
    /// Holds attachments associated with an email (recursively).  An attachments can be another email (collaboration) and in that case,
    ///   it will have its own group of attachments (OriginalEmailAttachments).
    /// </summary>
    public class EmailAttachmentSetRDO
    {
        public EmailAttachmentSetRDO()
        {
        }

        #region Public Properties

        /// <summary>
        /// In the case where a collaboration is forwarded, set the OriginalEmail to the original email and replace
        ///   the Email object (to be processed) with the forwarded (new and current) collaboration (instead) and the Attachment
        /// </summary>
        public RDOMail OriginalEmail
        {
            get;
            set;
        }

        /// <summary>
        /// The email object for extracting attachments
        /// </summary>
        public RDOMail Email
        {
            get;
            set;
        }

        public bool EmailIsEmbedded
        {
            get;
            set;
        }

        public bool EmailIsEncrypted
        {
            get;
            set;
        }

        public string PathToDecryptedEmailRDO { get; set; } = string.Empty;

        #endregion Public Proerties

        #region List Getters and Handlers

        /// <summary>
        /// Splits the mail's attachments into regular and inline lists. Embedded items always count
        /// as regular; visible ones are regular unless filtered out; hidden ones are inline only
        /// when AttachmentInfo says so. Each listed attachment stays a live COM object, so the
        /// caller must hand both lists back to ReleaseAttachmentLists.
        /// </summary>
        public void GetAttachmentLists(out List<RDOAttachment> regularAttachments, out List<RDOAttachment> inlineAttachments)
        {
            regularAttachments = new List<RDOAttachment>();
            inlineAttachments = new List<RDOAttachment>();

            RDOAttachments attachments = Email.Attachments;

            if (attachments != null)
            {
                // Redemption collections are 1-based, so the loop runs from 1 through Count
                // inclusive.
                for (int i = 1; i <= attachments.Count; i++)
                {
                    RDOAttachment curAttachment = attachments[i];

                    if (curAttachment != null)
                    {
                        // A failure on one attachment is logged and that attachment is left out,
                        // and the loop goes on with the rest.
                        try
                        {
                            //very few emails weren't processing correctly because an attachement name is an invalid character (invalid file system character), so we will just throw an exception.
                            if (curAttachment.FileName?.Length < 0)
                            {
                                throw new Exception("Email File Name is not a valid file system name.");
                            }

                            if (curAttachment.Type == rdoAttachmentType.olEmbeddedItem) // POTENTIAL ACTION ITEMS ARE STORED AS EMBEDDEDITEMS - 12-07-11
                            {
                                regularAttachments.Add(curAttachment);
                            }
                            else if (curAttachment.Hidden == false)
                            {
                                // Visible attachments skipped here are an smime.p7s on an
                                // encrypted mail whose text holds an HTML content type, and any
                                // attachment with this exact file name, whether or not the mail is
                                // encrypted.
                                if (!(EmailIsEncrypted && curAttachment.FileName == "smime.p7s" && curAttachment.AsText.Contains(@"Content-Type: text/html") || curAttachment.FileName == "Superglue Transferring Merlin5 Claim.DOCX"))
                                {
                                    regularAttachments.Add(curAttachment);
                                }
                            }
                            else //hidden
                            {
                                if (AttachmentInfo.GetIsInlineAttachmentRDO(curAttachment))
                                {
                                    inlineAttachments.Add(curAttachment);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ErrorLog.Instance.Add(new ErrorLogItem(ex));
                        }
                    }
                }

                // Only the collection wrapper is released here; the attachment objects in the
                // lists stay alive for the caller.
                Marshal.ReleaseComObject(attachments);
            }

            // Only the regular list is sorted by file name; inline attachments keep their order in
            // the collection.
            regularAttachments = regularAttachments.OrderBy(x => x.FileName).ToList();
        }

        /// <summary>
        /// Releases every attachment in both lists, then runs OutlookHelper.Collect so the released
        /// COM references are cleaned up.
        /// </summary>
        public void ReleaseAttachmentLists(List<RDOAttachment> regularAttachments, List<RDOAttachment> inlineAttachments)
        {
            ReleaseAttachments(regularAttachments, inlineAttachments);
            OutlookHelper.Collect();
        }

        private void ReleaseAttachments(List<RDOAttachment> RegularAttachments, List<RDOAttachment> InlineAttachments)
        {
            for (int i = 0; i < RegularAttachments.Count; i++)
            {
                Marshal.ReleaseComObject(RegularAttachments[i]);
            }

            for (int j = 0; j < InlineAttachments.Count; j++)
            {
                Marshal.ReleaseComObject(InlineAttachments[j]);
            }
        }

        #endregion List Getters
    }
}
