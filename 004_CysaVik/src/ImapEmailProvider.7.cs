/*
 * Moves mail between callers and an IMAP server through the shared imapClient. Storing parses the
 * raw bytes only to choose an arrival date and read the Message-ID, then uploads the original
 * bytes with mapped flags. Reading selects a folder, downloads through GetMimeEmailAsync and
 * serialises the message back to MIME bytes, because unique ids are resolved in the selected
 * mailbox.
 */
namespace CysaVik;

using InternetTools.Internals;
using Rebex.Net;

public partial class ImapEmailProvider : IEmailProvider, IDisposable
{
    public async Task<string> StoreRawMessageToInboxAsync(byte[] rawMessage, string folderName, EmailMessageFlags messageFlags)
    {
        if (rawMessage == null || rawMessage.Length == 0)
        {
            throw new ArgumentException(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458737865), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458737895));
        }

        // The resolved name returned here replaces the argument and is the folder the upload
        // targets.
        folderName = await this.SelectMailBoxAsync(folderName, false);
        // Starts empty; each set EmailMessageFlags bit adds one IMAP flag, so Read|Replied becomes
        // Seen|Answered.
        ImapMessageFlags imapFlags = default;
        if ((messageFlags & EmailMessageFlags.Read) == EmailMessageFlags.Read)
        {
            imapFlags |= ImapMessageFlags.Seen;
        }

        if ((messageFlags & EmailMessageFlags.Flagged) == EmailMessageFlags.Flagged)
        {
            imapFlags |= ImapMessageFlags.Flagged;
        }

        if ((messageFlags & EmailMessageFlags.Replied) == EmailMessageFlags.Replied)
        {
            imapFlags |= ImapMessageFlags.Answered;
        }

        Rebex.Mail.MailMessage message = new();
        message.Load(rawMessage);
        // Header dates at or before 1 Jan 1990 UTC are treated as unusable and replaced by the
        // current UTC time with zero offset.
        Rebex.Mime.Headers.MailDateTime arrivalDate = message.Date.UniversalTime > new DateTime(1990, 1, 1, 0, 0, 0, DateTimeKind.Utc) ? message.Date : new Rebex.Mime.Headers.MailDateTime(DateTime.UtcNow, TimeSpan.Zero);

        string uniqueId;
        using (MemoryStream stream = new MemoryStream(rawMessage))
        {
            uniqueId = await this.imapClient.StoreRawMessageAsync(folderName, stream, imapFlags, arrivalDate);
        }

        // With no unique id from the upload, the id is recovered by searching for the Message-ID,
        // and is accepted only when exactly one message matches.
        if (string.IsNullOrEmpty(uniqueId))
        {
            string messageId = message.MessageId?.Id;
            if (!string.IsNullOrEmpty(messageId))
            {
                try
                {
                    var messages = await this.imapClient.SearchAsync(ImapListFields.UniqueId, CreateMessageIdSearchParameter(messageId));
                    if (messages != null && messages.Count == 1)
                    {
                        uniqueId = messages[0].UniqueId.ToString();
                    }
                }
                catch (Exception ex)
                {
                    // A failed search is logged rather than thrown, so the caller receives an
                    // empty string.
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
            }
        }

        return uniqueId ?? string.Empty;
    }

    private async Task<Rebex.Mail.MailMessage> GetMimeEmailAsync(string uniqueId)
    {
        bool markAsSeen = false;
        // Reading flags is best effort: on any failure markAsSeen stays false and the Seen flag is
        // left untouched.
        try
        {
            ImapMessageInfo info = this.imapClient.GetMessageInfo(uniqueId, ImapListFields.Flags);
            if (info != null)
            {
                markAsSeen = (info.Flags & ImapMessageFlags.Seen) == 0;
            }
        }
        catch
        {
        }

        Rebex.Mail.MailMessage message = await this.imapClient.GetMailMessageAsync(uniqueId);
        if (markAsSeen)
        {
            try
            {
                // Seen is added only to a message that was unseen before the download; a failure
                // is logged and the message is still returned.
                await this.imapClient.SetMessageFlagsAsync(uniqueId, ImapFlagAction.Add, ImapMessageFlags.Seen);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        return message;
    }

    public async Task<byte[]> GetRawEmailAsync(string folderName, string uniqueId)
    {
        folderName = await this.SelectMailBoxAsync(folderName, false);
        Rebex.Mail.MailMessage message = await this.GetMimeEmailAsync(uniqueId);

        using (MemoryStream stream = new())
        {
            message.ToMimeMessage().Save(stream);
            return stream.ToArray();
        }
    }

    public async Task<bool> CheckForUpdatesAsync(CancellationToken cancellationToken, string folderName, int timeout)
    {
        if (this.imapClient == null || this.imapClient.State == ImapState.Disconnected)
        {
            throw new InvalidOperationException(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458720721));
        }

        cancellationToken.ThrowIfCancellationRequested();
        await this.SelectMailBoxAsync(folderName, false);
        cancellationToken.ThrowIfCancellationRequested();
        // Cancelling during the server wait calls InterruptCommand; disposing the registration on
        // return keeps later cancellations from interrupting other commands.
        using var registration = cancellationToken.Register(this.InterruptCommand);
        return await this.imapClient.CheckForUpdatesAsync(timeout);
    }
}
