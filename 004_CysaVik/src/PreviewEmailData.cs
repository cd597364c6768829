/*
 * Collects the field values for a preview email and turns them into an EmailMessage. Each property
 * starts as an empty string and can be set one by one. ToEmailMessage then replaces any field left
 * empty with a shared preview default, so the preview always shows complete content.
 */
namespace CysaVik;

public class PreviewEmailData
{
    private string _senderName = string.Empty;
    private string _senderAddress = string.Empty;
    private string _recipientName = string.Empty;
    private string _recipientAddress = string.Empty;
    private string _subject = string.Empty;
    private string _messageBody = string.Empty;
    private string _attachmentFileName = string.Empty;

    public PreviewEmailData()
    {
    }

    public string SenderName
    {
        get { return _senderName; }
        set { _senderName = value; }
    }

    public string SenderAddress
    {
        get { return _senderAddress; }
        set { _senderAddress = value; }
    }

    public string RecipientName
    {
        get { return _recipientName; }
        set { _recipientName = value; }
    }

    public string RecipientAddress
    {
        get { return _recipientAddress; }
        set { _recipientAddress = value; }
    }

    public string Subject
    {
        get { return _subject; }
        set { _subject = value; }
    }

    public string MessageBody
    {
        get { return _messageBody; }
        set { _messageBody = value; }
    }

    public string AttachmentFileName
    {
        get { return _attachmentFileName; }
        set { _attachmentFileName = value; }
    }

    /// <summary>
    /// Builds a new message on each call and leaves the stored properties unchanged, so the
    /// fallbacks affect only the returned message.
    /// </summary>
    public EmailMessage ToEmailMessage()
    {
        // Setze Fallback-Werte, falls einzelne Felder nicht ausgefüllt wurden:
        string senderName = string.IsNullOrEmpty(SenderName) ? SharedGlobalStrings.VorschauAbsendername: SenderName;
        // IsNullOrEmpty treats only null and "" as missing, so a value of " " is kept as a blank
        // sender address rather than replaced by the default.
        string senderAddress = string.IsNullOrEmpty(SenderAddress) ? SharedGlobalStrings.VorschauAbsenderadresse : SenderAddress;
        string recipientName = string.IsNullOrEmpty(RecipientName) ? SharedGlobalStrings.VorschauEmpfaengername : RecipientName;
        string recipientAddress = string.IsNullOrEmpty(RecipientAddress) ? SharedGlobalStrings.VorschauEmpfaengeradresse : RecipientAddress;
        string subject = string.IsNullOrEmpty(Subject) ? SharedGlobalStrings.VorschauBetreff : Subject;
        string messageBody = string.IsNullOrEmpty(MessageBody) ? SharedGlobalStrings.VorschauNachrichtentext : MessageBody;
        string attachmentFileName = string.IsNullOrEmpty(AttachmentFileName) ? SharedGlobalStrings.VorschauAnlagendateiname : AttachmentFileName;

        // The message has exactly one recipient and three attachments. Only the first attachment
        // takes its name from AttachmentFileName; the other two have fixed names. All contents are
        // zero-filled arrays of 1024, 2048 and 512 bytes. ReceivedDate is the local time of the
        // call, so two calls give different dates.
        return new EmailMessage
        {
            Sender = new EmailAddress(senderName, senderAddress),
            To = new List<EmailAddress> { new EmailAddress(recipientName, recipientAddress) },
            Subject = subject,
            TextBody = messageBody,
            ReceivedDate = DateTime.Now,
            Attachments = new List<EmailAttachment>
            {
                new EmailAttachment { FileName = attachmentFileName, Content = new byte[1024] },
                new EmailAttachment { FileName = "IXDEVO_Bewerteter-Terminpreis_15561.pdf", Content = new byte[2048] },
                new EmailAttachment { FileName = "Rechnung.docx", Content = new byte[512] }
            }
        };
    }
}
