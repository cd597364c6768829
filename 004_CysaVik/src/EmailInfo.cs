using System;
using System.Collections.Generic;

namespace CysaVik
{
    /// <summary>
    /// The record of one mail the program has seen: where it is (account, folder, UID), its header
    /// data, what each profile did with it (ProcessedItems) and which profiles still wait for it
    /// (ProfileIdsForDelayedProcessing). EmailInfos stores it as JSON under its Id.
    /// </summary>
    public class EmailInfo
    {
        public int Id { get; set; }

        public string MessageId { get; set; } = string.Empty;

        public string UniqueId { get; set; } = string.Empty;

        public Guid EmailAccountId { get; set; }

        public string FolderPath { get; set; } = string.Empty;

        public string Subject { get; set; } = string.Empty;

        public DateTime ReceivedDate { get; set; }

        public string SenderName { get; set; } = string.Empty;

        public string SenderAddress { get; set; } = string.Empty;

        public string RecipientName { get; set; } = string.Empty;

        public string RecipientAddress { get; set; } = string.Empty;

        /// <summary>
        /// File names of the attachments, comma separated.
        /// </summary>
        public string AttachmentNames { get; set; } = string.Empty;

        /// <summary>
        /// Why no profile matched; empty when one did.
        /// </summary>
        public string NoMatchReason { get; set; } = string.Empty;

        public List<ProcessedItem> ProcessedItems { get; set; } = new List<ProcessedItem>();

        public HashSet<int> ProfileIdsForDelayedProcessing { get; set; } = new HashSet<int>();
    }
}
