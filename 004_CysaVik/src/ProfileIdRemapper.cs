using System;
using System.Collections.Generic;

namespace CysaVik;



/// <summary>
/// Rewrites outbound profile references using imported id maps after collisions
/// while importing profiles or centrally managed profiles.
/// </summary>
public static class ProfileIdRemapper {

    private static readonly IReadOnlyDictionary<Guid, Guid> EMPTY = new Dictionary<Guid, Guid>();

    /// <summary>
    /// Remaps a profile using id maps. Only ids present in the respective maps are updated.
    /// An empty profile id will not be affected.
    /// </summary>
    /// <param name="profile">profile</param>
    /// <param name="accountIdMap">map from original email account ids to new id</param>
    /// <param name="printerIdMap">map from original printer definition ids to new id</param>
    /// <returns>stats about remapped references</returns>
    public static RemapResult Remap(Profile profile,
            IReadOnlyDictionary<Guid, Guid> accountIdMap,
            IReadOnlyDictionary<Guid, Guid> printerIdMap) {
        var count_account = 0;  
        var count_config_account = 0;
        var count_config_printer = 0;
        // A null profile yields a default result with all three counts zero, so Total is zero as
        // well.
        if (profile == null)
            return default; // nothing to do

        if (accountIdMap == null)
            accountIdMap = EMPTY;
        if (printerIdMap == null)
            printerIdMap = EMPTY;

        // Entries whose id is not a key in the map are left as they are, so ids without a
        // collision keep their value. Null entries in the list are skipped.
        if (profile.MonitoredAccounts != null) {
            // remap monitored email account ids
            foreach (var td in profile.MonitoredAccounts)
                if (td != null && accountIdMap.TryGetValue(td.EmailAccountId, out Guid n_id)) {
                    td.EmailAccountId = n_id;
                    count_account++;
                }
        }

        // Tasks is null-checked with ?. and List separately, so a profile without tasks or without
        // a list simply contributes zero task counts.
        if (profile.Tasks?.List != null) {
            // remap email account ids nested in task configs and printer definition ids
            foreach (var task in profile.Tasks.List) {
                if (task != null) {
                    // Both helpers run for every task, but each only acts on its own task types,
                    // so one task adds to at most one of the two counters.
                    count_config_account += RemapTaskEmailAccountIds(task, accountIdMap);
                    count_config_printer += RemapTaskPrinterDefinitionIds(task, printerIdMap);
                }
            }
        }
        return new RemapResult {
            MonitoredAccountIds = count_account,
            TaskAccountIds = count_config_account,
            TaskPrinterIds = count_config_printer
        };
    }
    /// <summary>Remaps all possible outbound email account references of a <see cref="TaskSettings"/></summary>
    /// <param name="task"></param>
    /// <param name="accountIdMap"></param>
    /// <returns>count of remapped ids</returns>
    private static int RemapTaskEmailAccountIds(TaskSettings task, 
            IReadOnlyDictionary<Guid, Guid> accountIdMap) {
        // Pattern order matters only if one task type derives from another; the first matching
        // case wins and the others are not tried.
        switch (task) {
            case TaskSettingsForward forward:
                if (accountIdMap.TryGetValue(forward.EmailAccountId, out Guid id_fwd)) {
                    forward.EmailAccountId = id_fwd;
                    return 1;
                }
                break;
            // A reply task holds up to three independent reply configs, each with its own account
            // id, so it can add 0 to 3 to the count. For example, two configs present with mapped
            // ids and one null gives 2.
            case TaskSettingsReply reply: {
                int count = 0;
                if (reply.ReplyIfAttachmentCount != null
                        && accountIdMap.TryGetValue(reply.ReplyIfAttachmentCount.EmailAccountId, out Guid id_reply_1)) {
                    reply.ReplyIfAttachmentCount.EmailAccountId = id_reply_1;
                    count++;
                }
                if (reply.ReplyIfProcessingSuccessful != null
                        && accountIdMap.TryGetValue(reply.ReplyIfProcessingSuccessful.EmailAccountId, out Guid id_reply_2)) {
                    reply.ReplyIfProcessingSuccessful.EmailAccountId = id_reply_2;
                    count++;
                }
                if (reply.ReplyIfAttachmentIsMissing != null
                        && accountIdMap.TryGetValue(reply.ReplyIfAttachmentIsMissing.EmailAccountId, out Guid id_reply_3)) {
                    reply.ReplyIfAttachmentIsMissing.EmailAccountId = id_reply_3;
                    count++;
                }
                return count;
            }
            case TaskSettingsMoveEmail move:
                if (accountIdMap.TryGetValue(move.EmailAccountId, out Guid id_move)) {
                    move.EmailAccountId = id_move;
                    return 1;
                }
                break;
            case TaskSettingsCopyEmail copy:
                if (accountIdMap.TryGetValue(copy.EmailAccountId, out Guid id_copy)) {
                    copy.EmailAccountId = id_copy;
                    return 1;
                }
                break;
        }
        return 0;
    }

    /// <summary>Remaps all possible printer definition references of a <see cref="TaskSettings"/></summary>
    /// <param name="task"></param>
    /// <param name="printerIdMap"></param>
    /// <returns>count of remapped ids</returns>
    private static int RemapTaskPrinterDefinitionIds(TaskSettings task, 
            IReadOnlyDictionary<Guid, Guid> printerIdMap) {
        // Only the three print task types carry a printer definition id; every other task type
        // returns 0.
        switch (task) {
            case TaskSettingsPrint printDoc:
                if (printerIdMap.TryGetValue(printDoc.PrinterDefinitionId, out Guid id_doc)) {
                    printDoc.PrinterDefinitionId = id_doc;
                    return 1;
                }
                break;
            case TaskSettingsPrintMessage printMsg:
                if (printerIdMap.TryGetValue(printMsg.PrinterDefinitionId, out Guid id_msg)) {
                    printMsg.PrinterDefinitionId = id_msg;
                    return 1;
                }
                break;
            case TaskSettingsPrintAttachments printAttachments:
                if (printerIdMap.TryGetValue(printAttachments.PrinterDefinitionId, out Guid id_att)) {
                    printAttachments.PrinterDefinitionId = id_att;
                    return 1;
                }
                break;
        }
        return 0;
    }

    /// <summary>
    /// Summary result of profile id remapping based on the provided id mappings.
    /// </summary>
    public readonly struct RemapResult {

        /// <summary>The number of email account identifiers remapped in the profile's monitored accounts.</summary>
        public int MonitoredAccountIds { get; init; }
        /// <summary>The number of email account identifiers remapped within task settings in the profile.</summary>
        public int TaskAccountIds { get; init; }
        /// <summary>The number of printer definition identifiers remapped within task settings in the profile.</summary>
        public int TaskPrinterIds { get; init; }
        /// <summary>
        /// Sum of the three counters. For example, 2 monitored accounts, 3 task account ids and 1
        /// printer id give 7.
        /// </summary>
        public int Total { get => MonitoredAccountIds + TaskAccountIds + TaskPrinterIds; }
    }
}
