using System;

namespace CysaVik;

/// <summary>
/// Run history of one profile. Unset times keep their sentinel defaults, so comparisons against
/// them need no null checks.
/// </summary>
public class ProfileStatus 
{
    /// <summary>
    /// Links this status to its profile.
    /// </summary>
    public int ProfileId { get; set; }

    /// <summary>
    ///     Gets or sets the time of last application.
    /// </summary>
    public DateTime LastApplicationTime { get; set; } = DateTime.MinValue;

    /// <summary>
    ///     Gets or sets the time of last application (regular only, i.e. not catch up).
    /// </summary>
    public DateTime LastRegularApplicationTime { get; set; } = DateTime.MinValue;

    /// <summary>
    ///     Gets or sets the time of last received catch up match.
    /// </summary>
    public DateTime LastCatchUpMatchReceivedTime { get; set; } = DateTime.MinValue;

    /// <summary>
    ///     Gets or sets the time of last catch up operation.
    /// </summary>
    public DateTime LastCaughtUpTime { get; set; } = DateTime.MinValue;

    /// <summary>
    ///     Start time of last catch up operation.
    /// </summary>
    public DateTime CaughtUpFrom { get; set; } = DateTime.MinValue;

    /// <summary>
    ///     End time of last catch up operation.
    /// </summary>
    public DateTime CaughtUpTo { get; set; } = DateTime.MaxValue;

    /// <summary>
    ///     Time of last inactivity notification.
    /// </summary>
    public DateTime LastInactivityNotificationTime { get; set; } = DateTime.MinValue;
}
