using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Rebex.Mail;

namespace CysaVik
{
    /// <summary>
    /// Converts between the MIME message of the mail library (<see cref="MailMessage"/>) and the
    /// provider-neutral <see cref="EmailMessage"/>. The MIME text is read and built with MimeKit.
    /// </summary>
    public static class RebexMessageConverter
    {
        /// <summary>
        /// Builds an <see cref="EmailMessage"/> from a loaded MIME message. The raw MIME bytes are
        /// kept in <see cref="EmailMessage.RawMimeData"/>.
        /// </summary>
        public static EmailMessage ToEmailMessage(MailMessage message, string uniqueId, string folderPath)
        {
            byte[] raw;
            using (var buffer = new MemoryStream())
            {
                message.Save(buffer, MailFormat.Mime);
                raw = buffer.ToArray();
            }

            var mime = MimeKit.MimeMessage.Load(new MemoryStream(raw, false));
            var email = new EmailMessage
            {
                UniqueId = uniqueId ?? string.Empty,
                MessageId = mime.MessageId ?? string.Empty,
                Subject = mime.Subject ?? string.Empty,
                TextBody = mime.TextBody ?? string.Empty,
                HtmlBody = mime.HtmlBody ?? string.Empty,
                RawHeaders = string.Join("\r\n", mime.Headers.Select(h => h.Field + ": " + h.Value)),
                SentDate = mime.Date != DateTimeOffset.MinValue ? mime.Date.LocalDateTime : DateTime.MinValue,
                FolderPath = folderPath ?? string.Empty,
                RawMimeData = raw
            };
            email.ReceivedDate = GetReceivedDate(mime) ?? email.SentDate;

            var from = mime.From.Mailboxes.FirstOrDefault() ?? mime.Sender;
            if (from != null)
            {
                email.Sender = new EmailAddress(from.Name ?? string.Empty, from.Address ?? string.Empty) { Type = RecipientType.Originator };
            }
            email.To = ToAddresses(mime.To, RecipientType.To);
            email.Cc = ToAddresses(mime.Cc, RecipientType.CC);
            email.Bcc = ToAddresses(mime.Bcc, RecipientType.BCC);
            email.ReplyTo = ToAddresses(mime.ReplyTo, RecipientType.To);

            email.Importance = mime.Importance switch
            {
                MimeKit.MessageImportance.High => EmailImportance.High,
                MimeKit.MessageImportance.Low => EmailImportance.Low,
                _ => EmailImportance.Normal
            };

            var attachments = new List<EmailAttachment>();
            foreach (var entity in mime.BodyParts)
            {
                if (entity is MimeKit.MimePart part)
                {
                    // The text and HTML bodies are already taken; a part counts as an attachment
                    // when it is marked as one, has a file name or is an inline non-text part.
                    bool isBodyText = part is MimeKit.TextPart text && !part.IsAttachment && string.IsNullOrEmpty(part.FileName)
                                      && (text.IsPlain || text.IsHtml);
                    if (isBodyText) continue;

                    byte[] content;
                    using (var data = new MemoryStream())
                    {
                        part.Content?.DecodeTo(data);
                        content = data.ToArray();
                    }
                    attachments.Add(new EmailAttachment
                    {
                        FileName = part.FileName ?? string.Empty,
                        ContentType = part.ContentType?.MimeType ?? string.Empty,
                        ContentId = part.ContentId ?? string.Empty,
                        IsInline = !part.IsAttachment && !string.IsNullOrEmpty(part.ContentId),
                        Content = content,
                        Size = content.Length
                    });
                }
                else if (entity is MimeKit.MessagePart messagePart)
                {
                    // An attached mail is kept as a .eml attachment.
                    byte[] content;
                    using (var data = new MemoryStream())
                    {
                        messagePart.Message?.WriteTo(data);
                        content = data.ToArray();
                    }
                    string name = messagePart.ContentDisposition?.FileName;
                    if (string.IsNullOrEmpty(name))
                        name = (messagePart.Message?.Subject ?? "message") + ".eml";
                    attachments.Add(new EmailAttachment
                    {
                        FileName = name,
                        ContentType = "message/rfc822",
                        Content = content,
                        Size = content.Length
                    });
                }
            }
            email.Attachments = attachments;

            email.IsEncrypted = mime.Body is MimeKit.Cryptography.ApplicationPkcs7Mime;
            email.IsSigned = mime.Body is MimeKit.Cryptography.MultipartSigned;

            PromoteUnnamedTextAttachmentToBody(email);
            return email;
        }

        /// <summary>
        /// Builds a MIME message from an <see cref="EmailMessage"/>: addresses, subject, text and
        /// HTML body, attachments (inline ones with their content id) and importance.
        /// </summary>
        public static MailMessage ToRebexMessage(EmailMessage email)
        {
            var mime = new MimeKit.MimeMessage();
            if (email.Sender != null && !string.IsNullOrEmpty(email.Sender.Address))
                mime.From.Add(new MimeKit.MailboxAddress(email.Sender.Name ?? string.Empty, email.Sender.Address));
            AddAddresses(mime.To, email.To);
            AddAddresses(mime.Cc, email.Cc);
            AddAddresses(mime.Bcc, email.Bcc);
            AddAddresses(mime.ReplyTo, email.ReplyTo);
            mime.Subject = email.Subject ?? string.Empty;
            if (!string.IsNullOrEmpty(email.MessageId))
                mime.MessageId = email.MessageId.Trim().Trim('<', '>');
            if (email.SentDate > DateTime.MinValue)
                mime.Date = email.SentDate;
            mime.Importance = email.Importance switch
            {
                EmailImportance.High => MimeKit.MessageImportance.High,
                EmailImportance.Low => MimeKit.MessageImportance.Low,
                _ => MimeKit.MessageImportance.Normal
            };

            var builder = new MimeKit.BodyBuilder
            {
                TextBody = string.IsNullOrEmpty(email.TextBody) ? null : email.TextBody,
                HtmlBody = string.IsNullOrEmpty(email.HtmlBody) ? null : email.HtmlBody
            };
            foreach (var attachment in email.Attachments ?? new List<EmailAttachment>())
            {
                if (attachment?.Content == null) continue;
                string fileName = string.IsNullOrEmpty(attachment.FileName) ? "attachment" : attachment.FileName;
                MimeKit.MimeEntity entity;
                if (attachment.IsInline && !string.IsNullOrEmpty(attachment.ContentId) && builder.HtmlBody != null)
                {
                    entity = builder.LinkedResources.Add(fileName, attachment.Content);
                    entity.ContentId = attachment.ContentId.Trim('<', '>');
                }
                else if (!string.IsNullOrEmpty(attachment.ContentType) && MimeKit.ContentType.TryParse(attachment.ContentType, out var contentType))
                {
                    entity = builder.Attachments.Add(fileName, attachment.Content, contentType);
                }
                else
                {
                    entity = builder.Attachments.Add(fileName, attachment.Content);
                }
            }
            mime.Body = builder.ToMessageBody();

            byte[] raw;
            using (var buffer = new MemoryStream())
            {
                mime.WriteTo(buffer);
                raw = buffer.ToArray();
            }
            return new MailMessage(raw);
        }

        /// <summary>
        /// Some sources hand the body in an attachment without a file name and leave the body
        /// empty. When both bodies are empty, the first such text attachment becomes the body.
        /// </summary>
        public static void PromoteUnnamedTextAttachmentToBody(EmailMessage email)
        {
            if (email == null || email.Attachments == null) return;
            if (!string.IsNullOrWhiteSpace(email.TextBody) || !string.IsNullOrWhiteSpace(email.HtmlBody)) return;

            var bodyAttachment = email.Attachments.FirstOrDefault(a =>
                a != null && string.IsNullOrEmpty(a.FileName) && a.Content != null && a.Content.Length > 0
                && (a.ContentType ?? string.Empty).StartsWith("text/", StringComparison.OrdinalIgnoreCase));
            if (bodyAttachment == null) return;

            string text = Encoding.UTF8.GetString(bodyAttachment.Content);
            if ((bodyAttachment.ContentType ?? string.Empty).StartsWith("text/html", StringComparison.OrdinalIgnoreCase))
                email.HtmlBody = text;
            else
                email.TextBody = text;
            email.Attachments.Remove(bodyAttachment);
        }

        private static DateTime? GetReceivedDate(MimeKit.MimeMessage mime)
        {
            // The newest Received header ends with "; <date>".
            string received = mime.Headers[MimeKit.HeaderId.Received];
            if (string.IsNullOrEmpty(received)) return null;
            int separator = received.LastIndexOf(';');
            if (separator < 0) return null;
            return MimeKit.Utils.DateUtils.TryParse(received.Substring(separator + 1).Trim(), out DateTimeOffset date)
                ? date.LocalDateTime
                : null;
        }

        private static List<EmailAddress> ToAddresses(MimeKit.InternetAddressList list, RecipientType type)
        {
            return list.Mailboxes
                .Select(m => new EmailAddress(m.Name ?? string.Empty, m.Address ?? string.Empty) { Type = type })
                .ToList();
        }

        private static void AddAddresses(MimeKit.InternetAddressList target, List<EmailAddress> addresses)
        {
            if (addresses == null) return;
            foreach (var address in addresses.Where(a => a != null && !string.IsNullOrEmpty(a.Address)))
            {
                target.Add(new MimeKit.MailboxAddress(address.Name ?? string.Empty, address.Address));
            }
        }
    }
}
