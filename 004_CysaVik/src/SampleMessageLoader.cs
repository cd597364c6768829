using System.Text;
using MsgReader.Outlook;
using Storage = MsgReader.Outlook.Storage;

namespace CysaVik
{
    /// <summary>
    /// Diagnostics helper that loads email files from disk using the same conversion
    /// pipeline the production import uses. .eml files go through Rebex MailMessage ->
    /// RebexMessageConverter; .msg files go through MsgReader -> EmailMessage model.
    /// The result shape matches what the live Graph / IMAP
    /// adapters produce, so the Logik Diagnostics tool can run the production Rules
    /// Wizard evaluation and concurrency-safety check against saved samples without
    /// a server round trip.
    ///
    /// Caches loaded messages by file path + last-write-time so the diagnostics dialog
    /// doesn't re-parse the file every time it's opened. Cache is keyed by file path so
    /// saving a new .msg over the old one bumps the file's last-write-time and forces
    /// a re-load on the next dialog open.
    /// </summary>
    public static class SampleMessageLoader
    {
        /// <summary>
        /// Keyed by the path string as passed, so two spellings of one file get two separate
        /// entries. Each entry holds the whole parsed message, attachment bytes included.
        /// </summary>
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, (DateTime mtimeUtc, EmailMessage message)> _cache
            = new();

        /// <summary>Clear the cache. Call when the user picks a new storage folder or
        /// when a fresh sample is saved with the same file name.</summary>
        public static void ClearCache() => _cache.Clear();

        public static EmailMessage LoadFromFile(string filePath)
        {
            // Cache validity rests on the last-write time alone: a save that leaves the timestamp
            // unchanged is not seen, so ClearCache is the way to force a reload.
            DateTime mtime;
            try { mtime = System.IO.File.GetLastWriteTimeUtc(filePath); }
            catch { mtime = DateTime.MinValue; }

            // A failed timestamp read falls back to MinValue, and a MinValue entry is never served
            // from the cache, so unreadable or missing files are parsed on every call.
            if (_cache.TryGetValue(filePath, out var cached) && cached.mtimeUtc == mtime && mtime != DateTime.MinValue)
                return cached.message;

            // Any extension other than .msg, including none at all, is parsed as .eml. Lowercasing
            // means ".MSG" also takes the MSG path.
            var ext = System.IO.Path.GetExtension(filePath).ToLowerInvariant();
            var msg = ext == ".msg" ? LoadFromMsg(filePath) : LoadFromEml(filePath);

            // Only store entries with a real timestamp; a MinValue key would otherwise match every
            // later failed read and hand back a stale message.
            if (mtime != DateTime.MinValue)
                _cache[filePath] = (mtime, msg);
            return msg;
        }

        private static EmailMessage LoadFromEml(string filePath)
        {
            // The license has to be set before the first Rebex object is built.
            RebexLicenseHelper.EnsureLicenseSet();
            var mailMsg = new Rebex.Mail.MailMessage();
            // Rebex Load() is synchronous; the EmailMessage conversion mirrors the live
            // import path so downstream consumers (rule eval, concurrency test) see the
            // same shape they'd see in production.
            mailMsg.Load(filePath);
            // Empty UID and folder, since a sample file lies in no mailbox.
            return RebexMessageConverter.ToEmailMessage(
                mailMsg,
                uniqueId: string.Empty,
                folderPath: string.Empty);
        }

        private static EmailMessage LoadFromMsg(string filePath)
        {
            // MsgReader.Message.BodyHtml calls Encoding.GetEncoding(int) which needs
            // the CodePages encoding provider registered on .NET Core before the first
            // use. Register unconditionally at the start of the MSG-load path. The
            // platform docs recommend a one-time startup applies-once guard but the
            // call is cheap and the diagnostics dialog only uses it on opt-in click,
            // so unconditional keeps the code self-contained.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            // Disposed at the end of the method, so every value read from it has to be copied into
            // the model before the method returns.
            using var sm = new Storage.Message(filePath, System.IO.FileAccess.Read);

            var email = new EmailMessage
            {
                Subject = sm.Subject ?? string.Empty,
                TextBody = sm.BodyText ?? string.Empty,
                HtmlBody = sm.BodyHtml ?? string.Empty,
            };

            if (sm.Sender is { } s)
                email.Sender = new EmailAddress { Name = s.DisplayName ?? string.Empty, Address = s.Email ?? string.Empty };

            if (sm.SentOn is { } sentOn)
            {
                // MsgReader returns DateTimeOffset; convert to UTC explicitly.
                email.SentDate = sentOn.UtcDateTime;
                // A saved MSG is not given a separate received time here, so ReceivedDate reuses
                // the sent time.
                email.ReceivedDate = sentOn.UtcDateTime;
            }

            if (sm.Importance is { } imp)
            {
                // Importance values that are not mapped fall back to Normal rather than being left
                // unset.
                email.Importance = imp switch
                {
                    MessageImportance.Low    => EmailImportance.Low,
                    MessageImportance.Normal => EmailImportance.Normal,
                    MessageImportance.High   => EmailImportance.High,
                    _                        => EmailImportance.Normal,
                };
            }

            if (sm.Recipients is { } recips)
            {
                // The lists are only created when the file has a recipient collection; otherwise
                // To, Cc and Bcc keep their model defaults.
                email.To  = new List<EmailAddress>();
                email.Cc  = new List<EmailAddress>();
                email.Bcc = new List<EmailAddress>();
                foreach (var r in recips)
                {
                    var addr = new EmailAddress
                    {
                        Name    = r.DisplayName ?? string.Empty,
                        Address = r.Email ?? string.Empty,
                    };
                    // Recipient types other than To, Cc and Bcc fall through with no case and are
                    // dropped.
                    switch (r.Type)
                    {
                        case MsgReader.Outlook.RecipientType.To:  email.To.Add(addr); break;
                        case MsgReader.Outlook.RecipientType.Cc:  email.Cc.Add(addr); break;
                        case MsgReader.Outlook.RecipientType.Bcc: email.Bcc.Add(addr); break;
                    }
                }
            }

            if (sm.Attachments is { } atts)
            {
                email.Attachments = new List<EmailAttachment>();
                // Only items of type Storage.Attachment are copied; any other entry in the
                // attachment collection is skipped.
                foreach (var att in atts.OfType<Storage.Attachment>())
                {
                    // Tag parity matches RebexMessageConverter: ContentId is trimmed of
                    // CIDs whitespace + angle brackets, IsInline is set if the part is
                    // flagged inline by the source OR if the cleaned CID is referenced
                    // from the email's HTML body. Without this tagging the email preview
                    // renders <img src="cid:..."> Outlook-inline images as broken
                    // attachment links instead of inline pictures.
                    var cid = (att.ContentId ?? string.Empty).Trim().TrimStart('<').TrimEnd('>');
                    var name = att.FileName ?? string.Empty;
                    // A declared MIME type takes precedence; the extension guess is used only when
                    // it is blank.
                    var mime = !string.IsNullOrWhiteSpace(att.MimeType)
                        ? att.MimeType!.Trim()
                        : GuessMediaTypeFromExtension(name);
                    // The CID check is a substring match on "cid:" plus the id, ignoring case. For
                    // example, cid "img1" also matches "cid:img10".
                    var isInline = att.IsInline
                        || (!string.IsNullOrEmpty(cid)
                            && !string.IsNullOrEmpty(email.HtmlBody)
                            && email.HtmlBody.IndexOf("cid:" + cid, StringComparison.OrdinalIgnoreCase) >= 0);

                    var emailAtt = new EmailAttachment
                    {
                        FileName    = name,
                        ContentType = mime,
                        ContentId   = cid,
                        Content     = att.Data,
                        Size        = att.Data?.Length ?? 0,
                        IsInline    = isInline,
                    };
                    email.Attachments.Add(emailAtt);
                }
            }

            // Promote attachment-as-body MSG variants: some Outlook / MAPI sources
            // hand the text-body in a 0-byte attachment with no FileName, leaving
            // the real .Body empty. Shared with the .eml path so both produce the
            // same shape. See RebexMessageConverter.PromoteUnnamedTextAttachmentToBody.
            RebexMessageConverter.PromoteUnnamedTextAttachmentToBody(email);

            // Called after attachment promotion, so synthesized headers come from the final typed
            // fields.
            email.RawHeaders = BuildRawHeaders(sm, email);
            return email;
        }

        /// <summary>
        /// Extracts plain-text transport headers from the MSG file if present (some Outlook
        /// exports store them in a prop stream); otherwise emits a synthesized From/To/Subject/Date
        /// block so external rules that match header strings still have something to chew on.
        /// </summary>
        private static string BuildRawHeaders(Storage.Message sm, EmailMessage email)
        {
            var transportHeaders = sm.TransportMessageHeaders;
            if (!string.IsNullOrWhiteSpace(transportHeaders))
                return transportHeaders;

            return BuildSyntheticRawHeaders(email);
        }

        /// <summary>
        /// Internal helper exposed for tests: synthesize a plausible raw header block from the
        /// EmailMessage's typed fields when no real transport headers are available.
        /// </summary>
        public static string BuildSyntheticRawHeaders(EmailMessage email)
        {
            // A null message gives an empty header block, not an exception.
            if (email is null) return string.Empty;
            var sb = new StringBuilder();
            if (email.Sender is not null) sb.AppendLine($"From: {FormatAddress(email.Sender)}");
            AppendHeaderList(sb, "To", email.To);
            AppendHeaderList(sb, "Cc", email.Cc);
            AppendHeaderList(sb, "Bcc", email.Bcc);
            if (!string.IsNullOrEmpty(email.Subject)) sb.AppendLine($"Subject: {email.Subject}");
            // The "R" format writes an RFC 1123 date, e.g. "Tue, 05 Mar 2024 09:00:00 GMT".
            // MinValue means "no date", so the Date header is left out.
            if (email.SentDate != DateTime.MinValue) sb.AppendLine($"Date: {email.SentDate:R}");
            return sb.ToString();
        }

        private static void AppendHeaderList(StringBuilder sb, string name, List<EmailAddress>? addrs)
        {
            // Empty or null lists emit no header line at all, rather than a bare "To:".
            if (addrs is null || addrs.Count == 0) return;
            var text = string.Join(", ", addrs.Select(a => FormatAddress(a)));
            sb.AppendLine($"{name}: {text}");
        }

        private static string FormatAddress(EmailAddress addr)
        {
            if (addr is null) return string.Empty;
            if (!string.IsNullOrEmpty(addr.Name) && !string.IsNullOrEmpty(addr.Address))
                return $"{addr.Name} <{addr.Address}>";
            return string.IsNullOrEmpty(addr.Address) ? addr.Name ?? string.Empty : addr.Address;
        }

        /// <summary>Best-effort media type lookup for an attachment file name. Used as the
        /// fallback when the source attachment didn't carry its own media type, so the
        /// rule evaluator's media-type comparisons match real attachment shape rather
        /// than collapsing to <c>string.Empty</c>. Public so the diagnostics dialog's
        /// temp-file-storage path can apply the same fallback when it instantiates an
        /// EmlFormat attachment (it doesn't have Rebex's part context to give us the
        /// declared MIME type, so we have to guess from extension ourselves).</summary>
        public static string GuessMediaTypeFromExtension(string fileName)
        {
            // Matching is done on the lowercased extension. A null name or a name with no
            // extension maps to an empty type.
            var ext = (System.IO.Path.GetExtension(fileName ?? string.Empty) ?? string.Empty).ToLowerInvariant();
            return ext switch
            {
                ".txt" => "text/plain",
                ".jpg" or ".jpeg" => "image/jpeg",
                ".png" => "image/png",
                ".gif" => "image/gif",
                ".pdf" => "application/pdf",
                ".html" or ".htm" => "text/html",
                _ => string.Empty,
            };
        }
    }
}
