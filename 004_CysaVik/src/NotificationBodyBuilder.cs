namespace CysaVik;

/// <summary>
/// Fixed parts of the notification mails that ProfileNotificationSender writes.
/// </summary>
public static class NotificationBodyBuilder
{
    /// <summary>
    /// Leads the subject of every notification mail, so the program recognises its own mails
    /// and does not answer them with a no-match notification.
    /// </summary>
    public const string SubjectPrefix = "[Benachrichtigung] ";
}
