/*
 * Builds MimeKit messages for one or more recipients and sends each over a fresh SMTP connection,
 * using the host, port, encryption, user and decrypted password from the OptionsNotifications
 * passed in. SendTestMessage wraps the plain-text path for a single recipient. The HTML path
 * differs only in that it first rewrites local image paths into inline linked resources. Any
 * parsing or SMTP exception propagates to the caller.
 */
using HtmlAgilityPack;
using MailKit;
using MailKit.Net.Smtp;
using MimeKit;
using MimeKit.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CysaVik
{
    public class EmailSenderSMTP
    {
        public static void SendTestMessage(string recipient, OptionsNotifications sendSettings)
        {
            SendPlainTextMessage(new List<string>() { recipient }, "Eine Test-Nachricht vom " + DateTime.Now, "Hallo, ...dies ist eine Test-Nachricht...", sendSettings);
        }

        public static void SendPlainTextMessage(List<string> recipients, string subject, string body, OptionsNotifications sendSettings, string attachmentPath = null)
        {
            MimeMessage message = new MimeMessage();
            message.Subject = subject;
            // MailboxAddress.Parse throws on a malformed entry, so one bad recipient aborts the
            // whole send before any connection is opened.
            recipients.ForEach(r => message.To.Add(MailboxAddress.Parse(r)));
            message.From.Add(GetSenderAddress(sendSettings));
            var b = new BodyBuilder()
            {
                TextBody = body
            };
            if (attachmentPath != null)
            {
                b.Attachments.Add(attachmentPath);
            }
            message.Body = b.ToMessageBody();
            using (var smtpClient = new SmtpClient())
            {
                // Twenty seconds per SMTP operation; the using block disposes the client even when
                // Connect, Authenticate or Send throws.
                smtpClient.Timeout = 20 * 1000; //[Milliseconds]
                smtpClient.Connect(sendSettings.Host, sendSettings.Port, sendSettings.SMTPEncryption);
                smtpClient.Authenticate(sendSettings.UserName, sendSettings.GetPasswordDecrypted());
                smtpClient.Send(message);
                smtpClient.Disconnect(true);
            }
        }

        public static void SendHTMLMessage(List<string> recipients, string subject, string body, OptionsNotifications sendSettings, string attachmentPath = null)
        {
            MimeMessage message = new MimeMessage();
            message.Subject = subject;
            recipients.ForEach(r => message.To.Add(MailboxAddress.Parse(r)));
            message.From.Add(GetSenderAddress(sendSettings));
            var b = new BodyBuilder()
            {
                HtmlBody = body,
            };
            // Must run while HtmlBody is still set and before ToMessageBody, because it rewrites
            // that body and adds the linked resources.
            FixEmbeddingOfImages(b);
            if (attachmentPath != null)
            {
                b.Attachments.Add(attachmentPath);
            }
            message.Body = b.ToMessageBody();
            using (var smtpClient = new SmtpClient())
            {
                smtpClient.Timeout = 20 * 1000; //[Milliseconds]
                smtpClient.Connect(sendSettings.Host, sendSettings.Port, sendSettings.SMTPEncryption);
                smtpClient.Authenticate(sendSettings.UserName, sendSettings.GetPasswordDecrypted());
                smtpClient.Send(message);
                smtpClient.Disconnect(true);
            }
        }

        private static MailboxAddress GetSenderAddress(OptionsNotifications options)
        {
            // Falls back to the login user name when no sender address is set, and the display
            // name falls back to that address, so with only a user name configured it serves as
            // both.
            var senderAddress = !String.IsNullOrEmpty(options.SenderEmailAddress) ? options.SenderEmailAddress : options.UserName;
            return new MailboxAddress(!String.IsNullOrEmpty(options.SenderName) ? options.SenderName : senderAddress, senderAddress);
        }

        private static void FixEmbeddingOfImages(BodyBuilder bodyBuilder)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(bodyBuilder.HtmlBody);
            IList<HtmlNode> nodes = doc.DocumentNode.Descendants("img").ToList();
            // Only src values naming an existing local file are embedded; web URLs and missing
            // files stay as they are. The query runs over the originally parsed document, so later
            // edits to HtmlBody do not change which sources are visited.
            var srces = nodes.Select(f => f.GetAttributeValue("src", null)).Where(s => !String.IsNullOrEmpty(s) && File.Exists(s));
            foreach (var src in srces)
            {
                MimeEntity img = bodyBuilder.LinkedResources.Add(src);
                img.ContentId = MimeUtils.GenerateMessageId();
                // Plain string replacement swaps every occurrence of the path text in the HTML,
                // not just the one attribute, for the Content-Id reference.
                bodyBuilder.HtmlBody = bodyBuilder.HtmlBody.Replace(src, "cid:" + img.ContentId);
            }
        }
    }
}
