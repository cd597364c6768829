using System;

namespace CysaVik
{
    /// <summary>
    /// One un-acknowledged notification, as stored in PendingToasts.json.
    /// Keeps just enough to redisplay a banner later: Kind, Title, Message, Source.
    /// CreatedUtc is also recorded for retention.
    /// </summary>
    public class PendingToast
    {
        /// <summary>
        /// Empty means no id yet. AddIfNew fills it from Kind, Source and Message, so leave it
        /// empty unless the caller wants its own duplicate key.
        /// </summary>
        public string Id { get; set; } = string.Empty;
        public UINotification.Severity Kind { get; set; }
        public string Title { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;

        /// <summary>
        /// Source is a short identifier for where the notification was raised from.
        /// </summary>
        public string Source { get; set; } = string.Empty;

        /// <summary>
        /// Set when the object is constructed. When loading from JSON the stored value replaces it,
        /// so age is measured from when the toast was first created.
        /// </summary>
        public DateTime CreatedUtc { get; set; } = DateTime.UtcNow;
    }
}
