namespace CysaVik
{
    /// <summary>
    /// Bookmark for an item an Attachment Replacer task intentionally skipped because the
    /// sent item had not yet been indexed in the searchedFolder at the recipient's INBOX
    /// when the task ran. The periodic scheduler
    /// (<c>TaskSchedulerPlusLogic.ScheduledAttachmentReplacementTask</c>) re-attempts
    /// each entry on its replacementDueOffsetSeconds cadence and the entry is removed
    /// from the collection on either success or graceful abandon, so no retry policy
    /// math is stored on the bookmark itself. The class lives in AEPShared rather than
    /// inside the attachment-replacement workflow because the scheduler reads these
    /// entries cross-cutting from per-profile settings.
    /// </summary>
    public class ScheduledAttachmentReplacement
    {
        /// <summary>
        /// A public parameterless constructor allows the serializer to create an instance and then
        /// assign each property.
        /// </summary>
        public ScheduledAttachmentReplacement() { }

        // All the variable names get serialized and deserialized, so changing them
        // will require an update

        /// <summary>Stable identifier for the bookmark itself.</summary>
        public Guid Id { get; set; } = Guid.NewGuid();
        /// <summary>EmailAccount.Id of the recipient's account. Stable across the
        /// account's lifetime; preferred over Email for matching.</summary>
        public Guid EmailAccountId { get; set; } = Guid.Empty;
        /// <summary>Recipient's account address. Stored for display / fallback;
        /// EmailAccountId is the authoritative key.</summary>
        public string FolderPath { get; set; } = string.Empty;       // recipient account's email address

        /// <summary>Unique id of the searchedFolder at the recipient. Used by the
        /// retry path to re-open the folder.</summary>
        public string UniqueId { get; set; } = string.Empty;             // searchedFolder id at recipient

        /// <summary>Folder path of the Outlook message that produced this bookmark.
        /// Used by the final-success path to write the per-source log file.</summary>
        public string LogFolderPath { get; set; } = string.Empty;        // source msg's folder (for log write at success/abandon)

        /// <summary>Unique id of the Outlook message that produced this bookmark;
        /// paired with LogFolderPath for the final-success log write.</summary>
        public string LogUniqueId { get; set; } = string.Empty;          // source msg's unique id

        /// <summary>RFC 5322 Message-ID of the sent item the satellites look for at the
        /// recipient. Used as the primary match key so the retry path can find the
        /// recipient's reflection even when the subject has been altered in transit.
        /// </summary>
        public string MessageId { get; set; } = string.Empty;

        /// <summary>Subject of the Outlook message that produced this bookmark.
        /// Used as a fallback match key for the retry search.</summary>
        public string Subject { get; set; } = string.Empty;

        /// <summary>Attachment Replacer profile id that enqueued this bookmark.
        /// Snapshot captured at enqueue time so success / abandon logging and the
        /// per-profile banner counter stay correlated to the enqueueing profile.</summary>
        public int ProfileId { get; set; } = 0;

        /// <summary>Profile display name captured at enqueue time. Persisted so it
        /// survives task-settings renames by the time a deferred attempt fires and
        /// the banner counter aggregates correctly.</summary>
        public string ProfileName { get; set; } = string.Empty;

        /// <summary>TaskSettings.Id of the Attachment Replacer the bookmark is bound
        /// to. Used by the periodic scheduler to find the right task settings (for
        /// the recorded searchedFolder id and rebuilding the per-task TaskLogic +
        /// AttachmentReplacer instance benefiting from language packs). Persisted as
        /// the stable key; the platform <c>TaskId</c> on <c>TaskSettings</c> is renumbered
        /// by the manager service and cannot be relied on as a cross-session anchor.
        /// May be <see cref="Guid.Empty"/> for entries deserialized from a prior
        /// build's stateFile; those entries are purged on first launch (see
        /// <c>TaskSchedulerPlusLogic.PrepareStateFile</c>).</summary>
        public Guid TaskSettingsId { get; set; } = Guid.Empty;

        /// <summary>UTC timestamp when the bookmark was first enqueued. Combined
        /// with task settings replacementDueOffsetSeconds at next-time scan to
        /// decide whether the bookmark is due.</summary>
        public DateTime ScheduledAtUtc { get; set; } = DateTime.MinValue;

        /// <summary>Pre-computed earliest UTC timestamp at which the periodic retry
        /// scanner may re-attempt this bookmark. Captured at enqueue as
        /// ScheduledAtUtc.AddSeconds(dueOffsetSeconds); stored explicitly so the
        /// scanner's filter is a plain UtcNow &gt;= DueUtc without re-deriving the
        /// offset on every read of the (potentially large) collection.</summary>
        public DateTime DueUtc { get; set; } = DateTime.MinValue;

        /// <summary>Replacement rules captured when the bookmark was created. Carried
        /// with the bookmark so we don't have to re-evaluate the profile's rule set on
        /// retry (rules could change between enqueue and replay).</summary>
        public List<TaskDataReplaceAttachments> Replacements { get; set; } = new();

        /// <summary>Source-side TaskData ids that share this parent bookmark's recipient
        /// match because another source message in the same run carried the same Sent
        /// Item <c>Message-ID</c> (the source fanned out to multiple recipients like a
        /// confidential-link draft sent to several users in the same store, or a CC
        /// of the same mailing-list send). Populated at enqueue time by the attachment
        /// replacement workflow's sibling-detection branch. When the parent's retry
        /// succeeds, the workflow
        /// (<c>TaskSchedulerPlusLogic.ScheduledAttachmentReplacementTask</c>) re-runs
        /// the same fill on each of these TaskData ids via
        /// <c>Task.RunScheduledReplaceTaskCopy</c> and ticks the banner counter; on
        /// abandon the copies stay null-pending with the regular replaceTime-exhausted
        /// log entry. Empty when no siblings were detected. Note that the silent-
        /// suppression path no longer defers per-copy bookmarks; the cross-account
        /// auto-fill design (see
        /// docs/Attachment_Replacer_Dual_Account_Capability.md#cross-account-auto-fill-for-silently-suppressed-recipients)
        /// fills suppressed copies inline at fill time via TaskDataFinder rather
        /// than deferring them, so DeferredCopyTaskIds stays unused on new
        /// bookmarks (the property is preserved for backward compatibility with
        /// pre-uselessInvalidAdresses bookmarks already on some users' disks).</summary>
        public List<Guid> DeferredCopyTaskIds { get; set; } = new();

        /// <summary>Number of times the periodic scheduler has retried matching this
        /// bookmark's searchedFolder item. Incremented on every retry attempt; when
        /// it reaches the profile's MaxSearchAttempts cap (when set non-zero) the
        /// bookmark is gracefully abandoned per the abandon-when-sent-item-gone
        /// path. Persisted in the encrypted bookmark queue alongside the rest of the
        /// fields so the cap survives a session restart.</summary>
        public int SearchAttempts { get; set; } = 0;
    }
}
