/*
 * Searches a message's attachments for embedded emails and returns them as separate EmailMessage
 * objects. An attachment is taken only if EmailSaver.IsNestedEmail accepts it and it has non-empty
 * content. Its bytes are loaded as MIME into a Rebex MailMessage and converted with
 * RebexMessageConverter, inheriting the parent's folder path. Each found message is added to the
 * results before its own embedded messages are searched, so the list is in depth-first pre-order.
 * The outer message is not included, and attachments that fail to load are logged and skipped.
 */
using Rebex.Mail;
using System;
using System.Collections.Generic;
using System.IO;

namespace CysaVik
{
    /// <summary>
    /// Recursively extracts messages attached inside an email as separate
    /// EmailMessages, up to 5 levels deep.
    /// Nested messages are deserialized from their attachment bytes.
    /// </summary>
    public static class EmailMessageEmbeddedExtractor
    {
        /// <summary>
        /// Depth 0 is the outer message. Searches run at depths 0 to 4, so messages nested up to
        /// five levels below the outer one can be returned; deeper ones are not.
        /// </summary>
        public const int MaxDepth = 5;
        public static List<EmailMessage> ExtractEmbeddedMessages(EmailMessage outer)
        {
            List<EmailMessage> results = new List<EmailMessage>();
            ExtractFrom(outer, results, 0);
            return results;
        }

        private static void ExtractFrom(EmailMessage message, List<EmailMessage> results, int depth)
        {
            if (depth >= 5)
            {
                return;
            }
            // A null message or a null attachment list ends this branch with nothing added.
            if (message?.Attachments == null)
            {
                return;
            }
            foreach (EmailAttachment attachment in message.Attachments)
            {
                // Null attachments and attachments with null or zero-length content are skipped
                // before any parsing is tried.
                if (attachment != null && EmailSaver.IsNestedEmail(attachment) && attachment.Content != null && attachment.Content.Length != 0)
                {
                    EmailMessage nestedMessage = DeserializeNestedMime(attachment, message.FolderPath);
                    if (nestedMessage != null)
                    {
                        results.Add(nestedMessage);
                        // Recursing right after the add places a message's own embedded messages
                        // directly after it in the results.
                        ExtractFrom(nestedMessage, results, depth + 1);
                    }
                }
            }
        }

        private static EmailMessage DeserializeNestedMime(EmailAttachment attachment, string folderPath)
        {
            try
            {
                MailMessage Msg = new MailMessage();
                // The stream is disposed once Load returns, after the message has been read from
                // it.
                using (MemoryStream memoryStream = new MemoryStream(attachment.Content))
                {
                    Msg.Load(memoryStream);
                }
                return RebexMessageConverter.ToEmailMessage(Msg, string.Empty, folderPath ?? string.Empty);
            }
            catch (Exception ex)
            {
                // Logging and returning null lets the caller skip this attachment and go on with
                // its siblings.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, "Embedded message deserialization failed for " + attachment.FileName + "; skipping"));
                return null;
            }
        }
    }
}
