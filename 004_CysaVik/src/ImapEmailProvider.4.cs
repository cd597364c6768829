/*
 * Runs three operations on the shared _imap client: subscribing to a folder, loading one message
 * with its IMAP flags, and moving a message while finding its UID in the target folder. Subscribe
 * and UID-recovery failures go to ErrorLog instead of being thrown.
 */
using Rebex.Mail;
using Rebex.Net;
using System;
using System.Threading.Tasks;

namespace CysaVik;

public partial class ImapEmailProvider : IEmailProvider, IDisposable
{
    public async Task SubscribeToFolder(string folderPath)
    {
        try
        {
            await _imap.SubscribeAsync(folderPath);
        }
        catch (Exception ex)
        {
            // The error is logged and not rethrown, so the caller cannot tell whether the
            // subscription succeeded.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, "Subscribe error for " + folderPath + ""));
        }
    }

    public async Task<EmailMessage> LoadMessage(string folderPath, string uniqueId)
    {
        folderPath = await GetFullPath(folderPath, false);
        MailMessage mailMessage = await LoadMailMessage(uniqueId);
        EmailMessage message = RebexMessageConverter.ToEmailMessage(mailMessage, uniqueId, folderPath);
        // Flags are fetched in a separate call; if no info comes back, the message keeps the flags
        // set by the converter.
        Rebex.Net.ImapMessageInfo info = _imap.GetMessageInfo(uniqueId, ImapListFields.Flags);
        if (info != null)
        {
            message.Flags = MapImapFlagsToEmailFlags(info);
        }
        return message;
    }

    public async Task<string> MoveToFolder(string sourceFolder, string uid, string targetFolder, string messageId)
    {
        sourceFolder = await GetFullPath(sourceFolder, false);
        Rebex.Net.ImapCopyResult copyResult;
        (copyResult, targetFolder) = await MoveUsingMessageId(uid, targetFolder);
        string mappedUid = string.Empty;
        try
        {
            // With no copy result or no mapping for this uid, mappedUid stays empty.
            mappedUid = ((copyResult != null) ? copyResult.MapSourceToTarget(uid) : null) ?? string.Empty;
        }
        catch (Exception e)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
        }
        // Fallback lookup by Message-ID in the target folder. Only exactly one match is accepted,
        // so no match or duplicates leave the result empty.
        if (string.IsNullOrEmpty(mappedUid) && !string.IsNullOrEmpty(messageId))
        {
            try
            {
                // Selecting the target folder changes which folder the shared client has selected.
                await _imap.SelectFolderAsync(targetFolder);
                var uidCollection = await _imap.SearchAsync(ImapListFields.UniqueId, BuildMessageIdSearchParameter(messageId));
                if (uidCollection != null && uidCollection.Count == 1)
                {
                    mappedUid = uidCollection[0].UniqueId.ToString();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }
        return mappedUid;
    }
}
