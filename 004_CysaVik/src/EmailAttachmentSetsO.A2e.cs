/*
 * Builds a flat list of attachment sets for an Outlook interop email and for every email embedded
 * in it, at any depth. The constructor stores the folder path and date, then starts a recursion
 * that adds a set for each email before walking its attachments, so a parent always comes before
 * its embedded emails in Items.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
using Attachment = Microsoft.Office.Interop.Outlook.Attachment;

namespace CysaVik
{
    /// <summary>
    /// Contains an EmailAttachmentSet for each email in a conversatoin (can be > 1)
    /// </summary>
    public class EmailAttachmentSetsO
    {
        /// <summary>
        /// This initializer is always replaced, because the only constructor assigns processedDate.
        /// </summary>
        private DateTime ProcessedDate = DateTime.Now;

        #region Constructors

        public EmailAttachmentSetsO(MailItem email, string emailFolderPath, DateTime processedDate)
        {
            ProcessedDate = processedDate;
            EmailFolderPath = emailFolderPath;

            AssignAttachmentSetFromEmail(email, false);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// List of AttachmentSets
        /// </summary>
        public List<EmailAttachmentSetO> Items { get; set; } = new List<EmailAttachmentSetO>();

        public string EmailFolderPath { get; set; }

        #endregion Public Properties

        #region Private Methods

        private void AssignAttachmentSetFromEmail(MailItem email, bool emailIsEmbedded)
        {
            // The set is added before the attachments are walked, which gives Items its
            // parent-first, depth-first order.
            Items.Add(EmailAttachmentSetO.FromEmail(email, emailIsEmbedded));

            Attachments attachments = email.Attachments;

            if (attachments != null)
            {
                // Outlook collections are indexed from 1, so the loop runs from 1 to Count
                // inclusive.
                for (int i = 1; i <= attachments.Count; i++)
                {
                    Attachment curAttachment = attachments[i];

                    if (curAttachment != null)
                    {
                        if (curAttachment.Type == OlAttachmentType.olEmbeddeditem)
                        {
                            // The recursion takes a MailItem, not an Attachment, so the embedded
                            // item is saved to a temporary path and reopened from there as a
                            // standalone item.
                            string fileName = AppData.GetTempPath("msg");
                            curAttachment.SaveAsFile(fileName);
    
                            // Only items that open as a MailItem recurse, flagged as embedded;
                            // other item types are skipped.
                            if (((Application)OutlookProvider.GetOutlookInstance(true).OutlookApplication).CreateItemFromTemplate(fileName) is MailItem emailItem)
                            {
                                AssignAttachmentSetFromEmail(emailItem, true);
                            }
                        }
                    }
                }
            }
        }

        #endregion Private Methods
    }
}
