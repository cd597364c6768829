/*
 * EmailMessage holds one message in a provider-neutral form: identifiers, subject, text and HTML
 * bodies, raw headers, dates, addresses, attachments, a flag bitfield, categories, importance,
 * folder path and signature state. Helper methods build views from these fields: combined
 * recipient lists, the Envelope-To header value, single flag bits as booleans, the inline and
 * regular attachment split, and plain body text. When there is no text body, that plain text comes
 * from StripHTML. StripHTML tidies whitespace, parses the HTML with HtmlAgilityPack, keeps only
 * visible text nodes and caps blank-line runs. The mail type is classified on first request and
 * cached until InvalidateMailTypeCache is called.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;

namespace CysaVik
{
    /// <summary>
    /// Provider-neutral mail message model shared by all providers.
    /// Contract: after provider adapter conversion no provider objects remain.
    /// The engine only sees this model.
    /// </summary>
    public class EmailMessage
    {
        /// <summary>
        /// Backing bitfield for Flags; IsRead, IsReplied and IsFlagged each read and write one bit
        /// of it.
        /// </summary>
        private EmailMessageFlags _flags;
        /// <summary>
        /// String fields start as string.Empty, so an unset value reads as empty rather than null;
        /// the setters store whatever they are given, null included.
        /// </summary>
        private string _uniqueId = string.Empty;
        public string UniqueId {
            get {
                return _uniqueId;
            }
            set {
                _uniqueId = value;
            }
        }
        private string _messageId = string.Empty;
        public string MessageId {
            get {
                return _messageId;
            }
            set {
                _messageId = value;
            }
        }
        private string _subject = string.Empty;
        public string Subject {
            get {
                return _subject;
            }
            set {
                _subject = value;
            }
        }
        private string _textBody = string.Empty;
        public string TextBody {
            get {
                return _textBody;
            }
            set {
                _textBody = value;
            }
        }
        private string _htmlBody = string.Empty;
        public string HtmlBody {
            get {
                return _htmlBody;
            }
            set {
                _htmlBody = value;
            }
        }
        private string _rawHeaders = string.Empty;
        public string RawHeaders {
            get {
                return _rawHeaders;
            }
            set {
                _rawHeaders = value;
            }
        }
        /// <summary>
        /// DateTime.MinValue is the value a date keeps when no one has set it.
        /// </summary>
        private DateTime _receivedDate = DateTime.MinValue;
        public DateTime ReceivedDate {
            get {
                return _receivedDate;
            }
            set {
                _receivedDate = value;
            }
        }
        private DateTime _sentDate = DateTime.MinValue;
        public DateTime SentDate {
            get {
                return _sentDate;
            }
            set {
                _sentDate = value;
            }
        }
        private EmailAddress _sender = new EmailAddress();
        public EmailAddress Sender {
            get {
                return _sender;
            }
            set {
                _sender = value;
            }
        }
        /// <summary>
        /// Each list property starts as its own empty list; the setter replaces the whole list
        /// rather than copying items into the existing one.
        /// </summary>
        private List<EmailAddress> _to = new List<EmailAddress>();
        public List<EmailAddress> To {
            get {
                return _to;
            }
            set {
                _to = value;
            }
        }
        private List<EmailAddress> _cc = new List<EmailAddress>();
        public List<EmailAddress> Cc {
            get {
                return _cc;
            }
            set {
                _cc = value;
            }
        }
        private List<EmailAddress> _bcc = new List<EmailAddress>();
        public List<EmailAddress> Bcc {
            get {
                return _bcc;
            }
            set {
                _bcc = value;
            }
        }
        private List<EmailAddress> _replyTo = new List<EmailAddress>();
        public List<EmailAddress> ReplyTo {
            get {
                return _replyTo;
            }
            set {
                _replyTo = value;
            }
        }
        private List<EmailAttachment> _attachments = new List<EmailAttachment>();
        public List<EmailAttachment> Attachments {
            get {
                return _attachments;
            }
            set {
                _attachments = value;
            }
        }
        public EmailMessageFlags Flags {
            get {
                return _flags;
            }
            set {
                _flags = value;
            }
        }
        private List<string> _categories = new List<string>();
        public List<string> Categories {
            get {
                return _categories;
            }
            set {
                _categories = value;
            }
        }
        private EmailImportance _importance = EmailImportance.Normal;
        public EmailImportance Importance {
            get {
                return _importance;
            }
            set {
                _importance = value;
            }
        }
        private string _folderPath = string.Empty;
        /// <summary>
        /// Mailbox or folder path this message lives in.
        /// </summary>
        public string FolderPath {
            get {
                return _folderPath;
            }
            set {
                _folderPath = value;
            }
        }
        private bool _isSigned;
        public bool IsSigned {
            get {
                return _isSigned;
            }
            set {
                _isSigned = value;
            }
        }
        private bool _isEncrypted;
        public bool IsEncrypted {
            get {
                return _isEncrypted;
            }
            set {
                _isEncrypted = value;
            }
        }
        private bool _isSignatureValid;
        public bool IsSignatureValid {
            get {
                return _isSignatureValid;
            }
            set {
                _isSignatureValid = value;
            }
        }
        private bool _isSignatureChainTrusted;
        public bool IsSignatureChainTrusted {
            get {
                return _isSignatureChainTrusted;
            }
            set {
                _isSignatureChainTrusted = value;
            }
        }
        /// <summary>
        /// JsonIgnore keeps these byte arrays out of Newtonsoft.Json output; they stay null until
        /// assigned.
        /// </summary>
        private byte[] _rawMimeData;
        /// <summary>
        /// Raw MIME bytes of the message.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public byte[] RawMimeData {
            get {
                return _rawMimeData;
            }
            set {
                _rawMimeData = value;
            }
        }
        private byte[] _encryptedRawMimeData;
        [Newtonsoft.Json.JsonIgnore]
        public byte[] EncryptedRawMimeData {
            get {
                return _encryptedRawMimeData;
            }
            set {
                _encryptedRawMimeData = value;
            }
        }
        /// <summary>
        /// Builds a fresh list in To, Cc, Bcc order, keeping duplicates and leaving out ReplyTo;
        /// changing the returned list does not change the message.
        /// </summary>
        public List<EmailAddress> GetAllRecipients()
        {
            List<EmailAddress> list = new List<EmailAddress>();
			list.AddRange(To);
			list.AddRange(Cc);
			list.AddRange(Bcc);
			return list;
        }

        public List<EmailAddress> GetAllRecipientsSorted()
        {
            // OrderBy is a stable sort, so recipients with the same type index keep their To, Cc,
            // Bcc order from GetAllRecipients.
            return GetAllRecipients().OrderBy(recipient => recipient.GetRecipientTypeOrderIndex()).ToList();
        }

        public EmailAddress GetPrimaryRecipient()
        {
            // Returns the first To entry, else the first Cc, else the first Bcc, or null when all
            // three are empty.
            return To.FirstOrDefault() ?? Cc.FirstOrDefault() ?? Bcc.FirstOrDefault();
        }

        public string GetEnvelopeTo()
        {
            if (string.IsNullOrEmpty(RawHeaders))
            {
                return string.Empty;
            }
            // Only the first header line starting with "Envelope-To:" (case-insensitive) is used;
            // any later ones are ignored.
            string envelopeLine = TextHelper.GetTextAsStringList(RawHeaders, true).FirstOrDefault(line => line.StartsWith("Envelope-To:", StringComparison.OrdinalIgnoreCase));
            if (string.IsNullOrEmpty(envelopeLine))
            {
                return string.Empty;
            }
            return envelopeLine.Substring(12).Trim();
        }

        public bool IsRead {
            get {
                // The getter tests the Read bit; the setter sets or clears only that bit and
                // leaves the other flags as they were.
                return (Flags & EmailMessageFlags.Read) == EmailMessageFlags.Read;
            }
            set {
                Flags = (value ? (Flags | EmailMessageFlags.Read) : (Flags & ~EmailMessageFlags.Read));
            }
        }

        public bool IsReplied {
            get {
                return (Flags & EmailMessageFlags.Replied) == EmailMessageFlags.Replied;
            }
            set {
                Flags = (value ? (Flags | EmailMessageFlags.Replied) : (Flags & ~EmailMessageFlags.Replied));
            }
        }

        public bool IsFlagged {
            get {
                return (Flags & EmailMessageFlags.Flagged) == EmailMessageFlags.Flagged;
            }
            set {
                Flags = (value ? (Flags | EmailMessageFlags.Flagged) : (Flags & ~EmailMessageFlags.Flagged));
            }
        }

        /// <summary>
        /// Only High counts; Normal and Low both give false.
        /// </summary>
        public bool HasHighImportance => Importance == EmailImportance.High;

        /// <summary>
        /// Regular and inline attachments are split on IsInline; each call returns a new list.
        /// </summary>
        public List<EmailAttachment> GetRegularAttachments()
        {
            return (from attachment in Attachments
                    where !attachment.IsInline
                    select attachment).ToList();
        }

        public List<EmailAttachment> GetInlineAttachments()
        {
            return (from attachment in Attachments
                    where attachment.IsInline
                    select attachment).ToList();
        }

        /// <summary>
        /// TextBody wins even when HtmlBody is present; a body of only whitespace counts as
        /// missing, and if both are missing the result is empty.
        /// </summary>
        public string GetBodyText()
        {
            if (!string.IsNullOrWhiteSpace(TextBody))
            {
                return TextBody;
            }
            if (!string.IsNullOrWhiteSpace(HtmlBody))
            {
                return StripHTML(HtmlBody);
            }
            return string.Empty;
        }

        /// <summary>
        /// Matches whitespace between two tags, spaces, tabs and carriage returns at the start of a
        /// line, and spaces or tabs just before a newline; the callback below turns each matched
        /// run into a single newline.
        /// </summary>
        private static readonly Regex WhitespaceRegex = new Regex("(?<=>)\\s+(?=<)|(?<=\\n)[ \\t\\r]+|[ \\t]+(?=\\n)", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// Matches runs of three or more consecutive '\n' characters.
        /// </summary>
        private static readonly Regex ExcessNewlinesRegex = new Regex("\\n{3,}", RegexOptions.Compiled);
        public static string StripHTML(string htmlText, bool decode = true)
        {
            try
            {
                string html = WhitespaceRegex.Replace(htmlText ?? string.Empty, delegate (Match whitespaceMatch)
                {
                    if (!whitespaceMatch.Value.StartsWith("<", StringComparison.OrdinalIgnoreCase))
                    {
                        return "\n";
                    }
                    return " ";
                });
                HtmlDocument htmlDocument = new HtmlDocument();
                htmlDocument.LoadHtml(html);
                // The XPath picks text nodes that have no style or script ancestor; SelectNodes
                // gives null when nothing matches, which is why there is an empty-string return.
                HtmlNodeCollection htmlNodeCollection = htmlDocument.DocumentNode.SelectNodes("//text()[not(ancestor::style) and not(ancestor::script)]");
                if (htmlNodeCollection == null)
                {
                    return string.Empty;
                }
                StringBuilder stringBuilder = new StringBuilder();
                // Text inside script and style elements is left out of the output.
                foreach (HtmlNode textNode in htmlNodeCollection.Where(node => !string.IsNullOrWhiteSpace(node.InnerText)))
                {
                    // Decoding turns entities such as &amp; into their characters. Trim runs after
                    // decoding, so decoded whitespace is removed too.
                    string value = (decode ? WebUtility.HtmlDecode(textNode.InnerText) : textNode.InnerText).Trim();
                    // Nodes that trim to nothing are skipped; every kept node goes on its own line
                    // ending in CRLF.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        _ = stringBuilder.Append(value + "\r\n");
                    }
                }
                // Any U+E000 character in the collected text becomes '\n' before newline runs are
                // capped.
                string result = stringBuilder.ToString().Replace('\ue000', '\n');
                // Each match holds only '\n' characters, so the count equals its length and
                // Math.Min caps it at 3: five newlines become three. CRLF sequences such as
                // "\r\n\r\n\r\n" contain no adjacent '\n' and are left alone.
                result = ExcessNewlinesRegex.Replace(result, delegate (Match newlineMatch)
                {
                    int num = 0;
                    string value2 = newlineMatch.Value;
                    for (int i = 0; i < value2.Length; i++)
                    {
                        if (value2[i] == '\n')
                        {
                            num++;
                        }
                    }
                    return new string('\n', Math.Min(num, 3));
                });
                // Trim removes the CRLF that follows the last text node.
                return result.Trim();
            }
            catch (Exception ex)
            {
                // Any exception is logged through ErrorLog and turned into an empty string, so
                // callers never see a parse failure.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                return string.Empty;
            }
        }

        /// <summary>
        /// Null means the mail type has not been classified yet, or the cache was cleared.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        private FilterMailTypeSettings.MailTypeClassification? _mailTypeCache;
        public FilterMailTypeSettings.MailTypeClassification GetMailType()
        {
            // Classify runs only while the cache is null; later edits to the message are not
            // reflected until InvalidateMailTypeCache is called.
            _mailTypeCache ??= MailTypeDetector.Classify(this);
            return _mailTypeCache.Value;
        }

        public void InvalidateMailTypeCache()
        {
            // Clears the cached type so that the next GetMailType call classifies the message
            // again.
            _mailTypeCache = null;
        }

        public override string ToString()
        {
            // Sender is formatted through its own ToString.
            return $"Message {UniqueId}: {Subject} from {Sender}";
        }

    }
}
