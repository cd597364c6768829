/*
 * Collects an attachment set for a Redemption email and for every email embedded in it, and
 * records whether any encrypted message failed to decrypt. Each set keeps the message as received
 * and, when decryption succeeds, the decrypted copy whose attachments are walked. Once an
 * encrypted message has been seen, embedded emails are no longer recursed into directly: they are
 * saved to temporary files and reopened by the constructor's drain loop, which repeats until
 * processing them adds no new files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Redemption;

namespace CysaVik
{
    /// <summary>
    /// Contains an EmailAttachmentSet for each email in a conversatoin (can be > 1)
    /// </summary>
    public class EmailAttachmentSetsRDO
    {
        public EmailAttachmentSetsRDO(RDOMail email, string emailFolderPath)
        {
            try
            {
                EmailFolderPath = emailFolderPath;

                AssignAttachmentSetFromEmail(email, false);

                // Processing a deferred file can queue more files, so the outer loop repeats until
                // a pass leaves the list empty.
                while (EmailsToProcessLater.Any())
                {
                    // The loop runs backwards, so RemoveAt(i) never shifts an entry that is still
                    // unvisited. Paths appended during the pass go at the end and wait for the
                    // next outer pass.
                    for (int i = EmailsToProcessLater.Count - 1; i >= 0; i--)
                    {
                        OutlookHelper.Collect();

                        var path = EmailsToProcessLater[i];

                        try
                        {
                            // Every deferred file is opened through the session of the top-level
                            // email, whatever message it came from.
                            var msg = email.Session.GetMessageFromMsgFile(path, false);
                            AssignAttachmentSetFromEmail(msg, true);

                            FileHelper.DeleteFile(path);
                        }
                        catch { }
                        
                        // The path is removed even when loading fails, so a file that cannot be
                        // opened is dropped rather than retried forever.
                        EmailsToProcessLater.RemoveAt(i);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        #region Public Properties

        /// <summary>
        /// List of AttachmentSets
        /// </summary>
        public List<EmailAttachmentSetRDO> Items
        {
            get;
            set;
        } = new List<EmailAttachmentSetRDO>();

        public string EmailFolderPath { get; set; }

        private bool _DecryptionFailed = false;
        /// <summary>
        /// This flag only goes from false to true. Once any message in the tree fails to decrypt,
        /// it stays set.
        /// </summary>
        public bool DecryptionFailed
        {
            get
            {
                return _DecryptionFailed;
            }
            set
            {
                _DecryptionFailed = value;
            }
        }
        private string _DecryptionErrorMsg = string.Empty;
        /// <summary>
        /// When several decryptions fail, this holds the message from the last one.
        /// </summary>
        public string DecryptionErrorMsg
        {
            get
            {
                return _DecryptionErrorMsg;
            }
            set
            {
                _DecryptionErrorMsg = value;
            }
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Returns a set of Attachments from email
        /// </summary>
        /// <param name="email"></param>
        /// <param name="emailIsEmbedded"></param>
        /// <returns></returns>
        private void AssignAttachmentSetFromEmail(RDOMail email, bool emailIsEmbedded)
        {
            try
            {
                RDOMail tempEmail = email;
                // OriginalEmail is always the message as received. Email is set later and becomes
                // the decrypted copy when decryption succeeds.
                EmailAttachmentSetRDO item = new EmailAttachmentSetRDO
                {
                    OriginalEmail = email,
                    EmailIsEmbedded = emailIsEmbedded
                };

                if (email is RDOEncryptedMessage)
                {
                    // This flag is never reset. After the first encrypted message, every later
                    // embedded email in the whole tree takes the deferred file path.
                    this.DecryptedMessagePossible = true;
                    item.EmailIsEncrypted = true;

                    // If decryption fails, tempEmail stays as the encrypted message, and its
                    // attachments are walked instead.
                    if (DecryptionHelper.TryGetDecryptedMessage(email, out var decrmail, out var decrpath, out var errormsg))
                    {
                        tempEmail = decrmail;
                        item.PathToDecryptedEmailRDO = decrpath;
                    }
                    else
                    {
                        this.DecryptionFailed = true;
                        this.DecryptionErrorMsg = errormsg;
                    }
                }
                item.Email = tempEmail;
                Items.Add(item);

                RDOAttachments attachments = tempEmail.Attachments;

                if (attachments != null)
                {
                    for (int i = 1; i <= attachments.Count; i++)
                    {
                        RDOAttachment curAttachment = attachments[i];

                        if (curAttachment != null)
                        {
                            try
                            {
                                // Only embedded items are acted on here; other attachments are
                                // just released.
                                if (curAttachment.Type == rdoAttachmentType.olEmbeddedItem) // POTENTIAL ACTION ITEMS ARE STORED AS EMBEDDEDITEMS - 12-07-11
                                {
                                    var emb = curAttachment.EmbeddedMsg;

                                    if(emb != null)
                                    {
                                        if (this.DecryptedMessagePossible)
                                        {
                                            // The attachment's own extension is appended to the
                                            // temporary name, so an attachment named "a.msg"
                                            // produces a file ending in ".msg".
                                            string fileName = AppData.GetTempFileName() + Path.GetExtension(curAttachment.FileName);
                                            emb.SaveAs(fileName);
                                            this.EmailsToProcessLater.Add(fileName);
                                        }
                                        else
                                        {
                                            // Without an encrypted message in the tree, embedded
                                            // emails are handled depth-first, straight away.
                                            AssignAttachmentSetFromEmail(emb, true);
                                        }
                                    }
                                }

                                // The attachment is released after its EmbeddedMsg has been taken,
                                // and that message has already been saved or processed by then.
                                Marshal.ReleaseComObject(curAttachment);
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                            }
                        }
                    }

                    Marshal.ReleaseComObject(attachments);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        #endregion Private Methods

        #region Decryption

        private bool DecryptedMessagePossible;
        /// <summary>
        /// This holds the temporary file paths filled by AssignAttachmentSetFromEmail. The
        /// constructor's loop empties it and deletes each file that loads.
        /// </summary>
        private List<string> EmailsToProcessLater = new List<string>();

        #endregion
    }
}
