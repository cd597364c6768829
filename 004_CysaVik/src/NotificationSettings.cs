/*
 * Holds one profile's notification choices: an optional sound file and, for success, error,
 * no-match and missing-attachment events, an on/off flag, a recipient string and a message
 * template, while inactivity has only a mode and recipients. The properties pass straight through
 * to their fields without checks. GetTemplate maps a notification kind to its template, and
 * NoMatchNotificationMigration clears the three no-match values after folding them into the
 * central options.
 */
namespace CysaVik;

public class NotificationSettings
{
    private bool fPlaySound;
    private bool fNotifyOnSuccess;
    private bool fNotifyOnError;
    private bool fNotifyOnNoMatch;
    private bool fNotifyOnMissingAttachments;
    private string fSoundFilePath = string.Empty;
    private string fRecipientsOnSuccess = string.Empty;
    private string fRecipientsOnError = string.Empty;
    private string fRecipientsOnNoMatch = string.Empty;
    private string fRecipientsOnMissingAttachments = string.Empty;
    private ProfileInactivityNotify fInactivityNotify;
    private string fRecipientsOnInactivity = string.Empty;
    /// <summary>
    /// Each template starts as its own empty instance, so GetTemplate returns the stored object
    /// unless a setter has put null there.
    /// </summary>
    private NotificationTemplate fTemplateOnSuccess = new();
    private NotificationTemplate fTemplateOnError = new();
    private NotificationTemplate fTemplateOnNoMatch = new();
    private NotificationTemplate fTemplateOnMissingAttachments = new();

    public bool PlaySound { get => fPlaySound; set => fPlaySound = value; }
    public string SoundFilePath { get => fSoundFilePath; set => fSoundFilePath = value; }

    public bool NotifyOnSuccess { get => fNotifyOnSuccess; set => fNotifyOnSuccess = value; }
    public bool NotifyOnError { get => fNotifyOnError; set => fNotifyOnError = value; }
    public bool NotifyOnNoMatch { get => fNotifyOnNoMatch; set => fNotifyOnNoMatch = value; }
    public bool NotifyOnMissingAttachments { get => fNotifyOnMissingAttachments; set => fNotifyOnMissingAttachments = value; }

    public string RecipientsOnSuccess { get => fRecipientsOnSuccess; set => fRecipientsOnSuccess = value; }
    public string RecipientsOnError { get => fRecipientsOnError; set => fRecipientsOnError = value; }
    /// <summary>
    /// May hold several addresses; MergeRecipients splits such strings on ';' and ',' and trims
    /// each entry.
    /// </summary>
    public string RecipientsOnNoMatch { get => fRecipientsOnNoMatch; set => fRecipientsOnNoMatch = value; }
    public string RecipientsOnMissingAttachments { get => fRecipientsOnMissingAttachments; set => fRecipientsOnMissingAttachments = value; }
    public ProfileInactivityNotify InactivityNotify { get => fInactivityNotify; set => fInactivityNotify = value; }
    public string RecipientsOnInactivity { get => fRecipientsOnInactivity; set => fRecipientsOnInactivity = value; }

    public NotificationTemplate TemplateOnSuccess { get => fTemplateOnSuccess; set => fTemplateOnSuccess = value; }
    public NotificationTemplate TemplateOnError { get => fTemplateOnError; set => fTemplateOnError = value; }
    public NotificationTemplate TemplateOnNoMatch { get => fTemplateOnNoMatch; set => fTemplateOnNoMatch = value; }
    public NotificationTemplate TemplateOnMissingAttachments { get => fTemplateOnMissingAttachments; set => fTemplateOnMissingAttachments = value; }

    /// <summary>
    /// Kinds without their own arm fall back to TemplateOnSuccess, including success and any
    /// unlisted value. A null result, from Inactivity or from a template property set to null, is
    /// replaced by a fresh NotificationTemplate that is not stored, so edits to it are lost.
    /// </summary>
    public NotificationTemplate GetTemplate(NotificationKind kind)
    {
        return (kind switch
        {
            NotificationKind.Error => TemplateOnError,
            NotificationKind.NoMatch => TemplateOnNoMatch,
            NotificationKind.MissingAttachments => TemplateOnMissingAttachments,
            // Inaktivitaet hat keine eigene Vorlage.
            NotificationKind.Inactivity => null,
            _ => TemplateOnSuccess,
        }) ?? new NotificationTemplate();
    }
}
