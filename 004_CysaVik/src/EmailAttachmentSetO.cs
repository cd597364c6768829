/*
 * Splits the attachments of an Outlook MailItem into inline and regular lists. Each attachment is
 * classified with AttachmentInfo: the inline test runs first, and the regular test is tried only
 * if that one fails. Attachments that fail both tests are dropped. EmailIsEmbedded is stored on
 * the result but is not used in the classification here.
 */
using Microsoft.Office.Interop.Outlook;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    public class EmailAttachmentSetO
    {
        private MailItem _Email;
        private bool _EmailIsEmbedded;
        private List<Attachment> _RegularAttachments = new List<Attachment>();
        private List<Attachment> _InlineAttachments = new List<Attachment>();

        public EmailAttachmentSetO()
        {
        }

        public MailItem Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
        public bool EmailIsEmbedded
        {
            get { return _EmailIsEmbedded; }
            set { _EmailIsEmbedded = value; }
        }

        public List<Attachment> RegularAttachments
        {
            get { return _RegularAttachments; }
            set { _RegularAttachments = value; }
        }

        public List<Attachment> InlineAttachments
        {
            get { return _InlineAttachments; }
            set { _InlineAttachments = value; }
        }

        /// <summary>
        /// This never throws. Errors are logged, and the set is returned with whatever was
        /// collected before the failure.
        /// </summary>
        public static EmailAttachmentSetO FromEmail(MailItem email, bool emailIsEmbedded)
        {
            EmailAttachmentSetO emailAttachmentSet = new EmailAttachmentSetO { Email = email, EmailIsEmbedded = emailIsEmbedded };

            try
            {
                Attachments attachments = email.Attachments;

                if (attachments != null)
                {
                    // Outlook's Attachments collection is 1-based, so the loop runs from 1 to
                    // Count inclusive.
                    for (int i = 1; i <= attachments.Count; i++)
                    {
                        Attachment attachment = attachments[i];

                        if (attachment != null)
                        {
                            // Each attachment has its own try block, so a failure classifying one
                            // attachment is logged and the loop goes on with the next.
                            try
                            {
                                if (AttachmentInfo.GetIsInlineAttachmentO(email, attachment))
                                {
                                    emailAttachmentSet.InlineAttachments.Add(attachment);
                                }
                                else if (AttachmentInfo.GetIsRegularAttachmentO(email, attachment, General.EmbeddedMessageHandlings.TreatAsAttachment))
                                {
                                    emailAttachmentSet.RegularAttachments.Add(attachment);
                                }
                            }
                            catch (System.Exception ex)
                            {
                                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                            }
                        }
                    }
                }

                // Only the regular list is sorted by file name; inline attachments keep Outlook's
                // order. If sorting throws, the outer catch leaves the list unsorted.
                emailAttachmentSet.RegularAttachments = emailAttachmentSet.RegularAttachments.OrderBy(x => x.FileName).ToList();
            }
            catch (System.Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            return emailAttachmentSet;
        }
    }
}
