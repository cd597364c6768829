using System;

namespace CysaVik;

/// <summary>
/// Represents information about an email message.
/// </summary>
public class EmailMessageInfo 
{
    /// <summary>
    /// Initializes a new instance of the <see cref="EmailMessageInfo"/> class.
    /// </summary>
    public EmailMessageInfo() {}

    /// <summary>
    /// String fields start empty rather than null, but the setters do not check, so null can still
    /// be assigned.
    /// </summary>
    private string _uniqueId = string.Empty;
    /// <summary>
    /// Gets or sets the unique identifier of the email message.
    /// </summary>
    public string UniqueId {
        get => _uniqueId;
        set => _uniqueId = value;
    }

    private string _messageId = string.Empty;
    /// <summary>
    /// Gets or sets the Message-ID of the email message.
    /// </summary>
    public string MessageId {
        get => _messageId;
        set => _messageId = value;
    }

    private string _subject = string.Empty;
    /// <summary>
    /// Gets or sets the subject of the email message.
    /// </summary>
    public string Subject {
        get => _subject;
        set => _subject = value;
    }

    /// <summary>
    /// DateTime.MinValue stands for a date that has not been set, so a caller should test for it
    /// before formatting or comparing dates.
    /// </summary>
    private DateTime _receivedDate = DateTime.MinValue;
    /// <summary>
    /// Gets or sets the date and time when the email message was received.
    /// </summary>
    public DateTime ReceivedDate {
        get => _receivedDate;
        set => _receivedDate = value;
    }

    private DateTime _sentDate = DateTime.MinValue;
    /// <summary>
    /// Gets or sets the date and time when the email message was sent.
    /// </summary>
    public DateTime SentDate {
        get => _sentDate;
        set => _sentDate = value;
    }

    /// <summary>
    /// Sender starts as a fresh EmailAddress rather than null, but the setter accepts any value, so
    /// null is still possible after assignment.
    /// </summary>
    private EmailAddress _sender = new EmailAddress();
    /// <summary>
    /// Gets or sets the sender's email address.
    /// </summary>
    public EmailAddress Sender {
        get => _sender;
        set => _sender = value;
    }

    private long _size = 0;
    /// <summary>
    /// Gets or sets the size of the email message in bytes.
    /// </summary>
    public long Size {
        get => _size;
        set => _size = value;
    }

    private bool _hasAttachments = default(bool);
    /// <summary>
    /// Gets or sets a value indicating whether the email message has attachments.
    /// </summary>
    public bool HasAttachments {
        get => _hasAttachments;
        set => _hasAttachments = value;
    }

    /// <summary>
    /// Zero means no flag is set; EmailMessageFlags values are combined bitwise in this field.
    /// </summary>
    private EmailMessageFlags _flags = 0;
    /// <summary>
    /// Gets or sets the flags associated with the email message.
    /// </summary>
    public EmailMessageFlags Flags {
        get => _flags;
        set => _flags = value;
    }

    private EmailImportance _importance = EmailImportance.Normal;
    /// <summary>
    /// Gets or sets the importance of the email message.
    /// </summary>
    public EmailImportance Importance {
        get => _importance;
        set => _importance = value;
    }

    /// <summary>
    /// Returns a string representation of the email message information.
    /// </summary>
    public override string ToString ()
    {
        // Neither part is quoted or escaped, so a subject holding ", " or "Subject:" makes the
        // text ambiguous; use it for display and logs, not for parsing back.
        return $"UID: {UniqueId}, Subject: {Subject}";
    }
}
