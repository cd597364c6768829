/*
 * Holds two independently settable Guid identifiers for email accounts, one for general
 * notifications and one for auto-replies, each kept in a plain backing field.
 */
using System;

namespace CysaVik
{
    public class OptionsEmailNotifications
    {
        private Guid _EmailAccountId = Guid.Empty;
        private Guid _AutoReplyEmailAccountId = Guid.Empty;

        public OptionsEmailNotifications()
        {
        }

        public Guid EmailAccountId { get => _EmailAccountId; set => _EmailAccountId = value; }
        public Guid AutoReplyEmailAccountId { get => _AutoReplyEmailAccountId; set => _AutoReplyEmailAccountId = value; }
    }
}
