/*
 * Kinds of notification; Success is zero, so unset values read as Success.
 */
namespace CysaVik;

public enum NotificationKind
{
    Success,
    Error,
    NoMatch,
    MissingAttachments,
    Inactivity
}
