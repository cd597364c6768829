/*
 * Models one processed item: its identity, profile, status, process type, timing, and one list of
 * task data per task type. Its methods read those lists or, in the static variants, a profile's
 * active task settings, and build display strings from them: comma-separated labels, emoji icon
 * strings, grouped summaries, and the storage paths written by the tasks. No method changes the
 * lists, so they can be called in any order once the lists are filled. The print list keeps
 * runtime type names in JSON so its print subtypes can be told apart again after deserialization.
 */
using Newtonsoft.Json;

namespace CysaVik
{
    public class ProcessedItem
    {
        /// <summary>
        /// Each new instance gets a fresh Guid; a JSON value for Id replaces it when the object is
        /// deserialized through its setters.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();
        public DateTime ProcessedDate { get; set; }
        public int ProfileId { get; set; } = 0;
        public string ProfileName { get; set; } = string.Empty;
        public TaskProcessStatus Status { get; set; }
        public enum ItemProcessType
        {
            Regular,
            Postponed,
            Subsequent
        }
        public ItemProcessType ProcessType { get; set; } = ItemProcessType.Regular;
        public string Details { get; set; } = string.Empty;
        public string ErrorMessage { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to DateTime.MinValue, which is earlier than any other DateTime value.
        /// </summary>
        public DateTime EarliestProcessingTime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Every list starts as an empty collection, so on a freshly constructed item the Any() and
        /// foreach calls below find an empty list rather than null.
        /// </summary>
        public List<TaskDataSaveAttachments> DataListSaveAttachments { get; set; } = [];
        public List<TaskDataSaveEmail> DataListSaveEmails { get; set; } = [];
        /// <summary>
        /// With ItemTypeNameHandling Auto, Newtonsoft writes a type name for any element whose
        /// runtime type differs from TaskDataPrint and uses it when reading. That keeps
        /// TaskDataPrintAttachments and TaskDataPrintMessage entries as those types, which the
        /// OfType filters in GetTaskSummaryWithIcons depend on.
        /// </summary>
        [JsonProperty(ItemTypeNameHandling = TypeNameHandling.Auto)]
        public List<TaskDataPrint> DataListPrint { get; set; } = [];
        public List<TaskDataDownload> DataListDownload { get; set; } = [];
        public List<TaskDataSaveToDatabase> DataListSaveToDatabase { get; set; } = [];
        public List<TaskDataConfirm> DataListConfirm { get; set; } = [];
        public List<TaskDataForward> DataListForward { get; set; } = [];
        public List<TaskDataReply> DataListReply { get; set; } = [];
        public List<TaskDataMoveEmail> DataListMoveEmail { get; set; } = [];
        public List<TaskDataCopyEmail> DataListCopyEmail { get; set; } = [];
        public List<TaskDataReplaceAttachments> DataListReplaceAttachments { get; set; } = [];

        // New task types data lists
        public List<TaskDataMarkAsRead> DataListMarkAsRead { get; set; } = [];
        public List<TaskDataSetCategory> DataListSetCategory { get; set; } = [];
        public List<TaskDataDeleteEmail> DataListDeleteEmail { get; set; } = [];
        public List<TaskDataFlagEmail> DataListFlagEmail { get; set; } = [];
        public List<TaskDataAddSubjectPrefix> DataListAddSubjectPrefix { get; set; } = [];
        public List<TaskDataSendReadReceipt> DataListSendReadReceipt { get; set; } = [];

        /// <summary>
        /// Yields each entry of each list lazily as the TaskData base type, in a fixed order from
        /// save attachments to send read receipt. The lists are read only when the sequence is
        /// enumerated, and adding to or removing from one of them mid-enumeration makes the List
        /// enumerator throw.
        /// </summary>
        public IEnumerable<TaskData> GetAllTaskData()
        {
            foreach (var item in DataListSaveAttachments)
                yield return item;
            foreach (var item in DataListSaveEmails)
                yield return item;
            foreach (var item in DataListPrint)
                yield return item;
            foreach (var item in DataListDownload)
                yield return item;
            foreach (var item in DataListSaveToDatabase)
                yield return item;
            foreach (var item in DataListConfirm)
                yield return item;
            foreach (var item in DataListForward)
                yield return item;
            foreach (var item in DataListReply)
                yield return item;
            foreach (var item in DataListMoveEmail)
                yield return item;
            foreach (var item in DataListCopyEmail)
                yield return item;
            foreach (var item in DataListReplaceAttachments)
                yield return item;
            foreach (var item in DataListMarkAsRead)
                yield return item;
            foreach (var item in DataListSetCategory)
                yield return item;
            foreach (var item in DataListDeleteEmail)
                yield return item;
            foreach (var item in DataListFlagEmail)
                yield return item;
            foreach (var item in DataListAddSubjectPrefix)
                yield return item;
            foreach (var item in DataListSendReadReceipt)
                yield return item;
        }

        /// <summary>
        /// Adds one label per non-empty list, so three forward entries still give one forward
        /// label. Labels keep the fixed order of the checks below and are joined with ", ". For
        /// example, one print entry and two reply entries give AufgabeDrucken, then
        /// AufgabeAntworten, separated by a comma and space. An item with every list empty returns
        /// an empty string.
        /// </summary>
        public string GetTaskSummary()
        {
            var tasks = new List<string>();
            if (DataListSaveAttachments.Any()) tasks.Add(SharedGlobalStrings.AufgabeAnhaengeSpeichern);
            if (DataListSaveEmails.Any()) tasks.Add(SharedGlobalStrings.AufgabeEmailSpeichern);
            if (DataListPrint.Any()) tasks.Add(SharedGlobalStrings.AufgabeDrucken);
            if (DataListDownload.Any()) tasks.Add(SharedGlobalStrings.AufgabeHerunterladen);
            if (DataListSaveToDatabase.Any()) tasks.Add(SharedGlobalStrings.AufgabeDatenbank);
            if (DataListConfirm.Any()) tasks.Add(SharedGlobalStrings.AufgabeBestaetigen);
            if (DataListForward.Any()) tasks.Add(SharedGlobalStrings.AufgabeWeiterleiten);
            if (DataListReply.Any()) tasks.Add(SharedGlobalStrings.AufgabeAntworten);
            if (DataListMoveEmail.Any()) tasks.Add(SharedGlobalStrings.AufgabeVerschieben);
            if (DataListCopyEmail.Any()) tasks.Add(SharedGlobalStrings.AufgabeKopieren);
            if (DataListReplaceAttachments.Any()) tasks.Add(SharedGlobalStrings.AufgabeAnhaengeErsetzen);
            if (DataListMarkAsRead.Any()) tasks.Add(SharedGlobalStrings.AufgabeAlsGelesenMarkieren);
            if (DataListSetCategory.Any()) tasks.Add(SharedGlobalStrings.AufgabeKategorieSetzen);
            if (DataListDeleteEmail.Any()) tasks.Add(SharedGlobalStrings.AufgabeLoeschen);
            if (DataListFlagEmail.Any()) tasks.Add(SharedGlobalStrings.AufgabeKennzeichnen);
            if (DataListAddSubjectPrefix.Any()) tasks.Add(SharedGlobalStrings.AufgabeBetreffPraefix);
            if (DataListSendReadReceipt.Any()) tasks.Add(SharedGlobalStrings.AufgabeLesebestaetigung);

            return string.Join(", ", tasks);
        }

        /// <summary>
        /// Gets task summary for failed profiles by checking profile task settings instead of ProcessedItem data lists
        /// </summary>
        /// <param name="profile">The profile to check for configured tasks</param>
        /// <returns>Comma-separated list of task names from profile settings</returns>
        public static string GetTaskSummaryFromProfile(Profile profile)
        {
            // A null profile, a null Tasks, or a null Tasks.List all give an empty string instead
            // of an exception.
            if (profile?.Tasks?.List == null)
                return string.Empty;

            // Only active tasks count, and task types equal to 0 are dropped. Distinct only
            // shortens the list, because the checks below test membership with Contains and would
            // give the same result with duplicates.
            var taskTypes = profile.Tasks.List
                .Where(task => task.Active)
                .Select(task => task.GetTaskType())
                .Where(taskType => taskType != 0)
                .Distinct()
                .ToList();

            var tasks = new List<string>();
            if (taskTypes.Contains(TaskType.SaveAttachments)) tasks.Add(SharedGlobalStrings.AufgabeAnhaengeSpeichern);
            if (taskTypes.Contains(TaskType.SaveEmail)) tasks.Add(SharedGlobalStrings.AufgabeEmailSpeichern);
            // Both print task types map to the single print label, matching the one print list
            // that GetTaskSummary checks. The checks keep the same order as GetTaskSummary, so
            // both methods list labels in the same sequence.
            if (taskTypes.Contains(TaskType.PrintMessage) || taskTypes.Contains(TaskType.PrintAttachments)) tasks.Add(SharedGlobalStrings.AufgabeDrucken);
            if (taskTypes.Contains(TaskType.Download)) tasks.Add(SharedGlobalStrings.AufgabeHerunterladen);
            if (taskTypes.Contains(TaskType.SaveToDatabase)) tasks.Add(SharedGlobalStrings.AufgabeDatenbank);
            if (taskTypes.Contains(TaskType.Confirm)) tasks.Add(SharedGlobalStrings.AufgabeBestaetigen);
            if (taskTypes.Contains(TaskType.Forward)) tasks.Add(SharedGlobalStrings.AufgabeWeiterleiten);
            if (taskTypes.Contains(TaskType.Reply)) tasks.Add(SharedGlobalStrings.AufgabeAntworten);
            if (taskTypes.Contains(TaskType.MoveEmail)) tasks.Add(SharedGlobalStrings.AufgabeVerschieben);
            if (taskTypes.Contains(TaskType.CopyEmail)) tasks.Add(SharedGlobalStrings.AufgabeKopieren);
            if (taskTypes.Contains(TaskType.ReplaceAttachments)) tasks.Add(SharedGlobalStrings.AufgabeAnhaengeErsetzen);
            if (taskTypes.Contains(TaskType.MarkAsRead)) tasks.Add(SharedGlobalStrings.AufgabeAlsGelesenMarkieren);
            if (taskTypes.Contains(TaskType.SetCategory)) tasks.Add(SharedGlobalStrings.AufgabeKategorieSetzen);
            if (taskTypes.Contains(TaskType.DeleteEmail)) tasks.Add(SharedGlobalStrings.AufgabeLoeschen);
            if (taskTypes.Contains(TaskType.FlagEmail)) tasks.Add(SharedGlobalStrings.AufgabeKennzeichnen);
            if (taskTypes.Contains(TaskType.AddSubjectPrefix)) tasks.Add(SharedGlobalStrings.AufgabeBetreffPraefix);
            if (taskTypes.Contains(TaskType.SendReadReceipt)) tasks.Add(SharedGlobalStrings.AufgabeLesebestaetigung);

            return string.Join(", ", tasks);
        }

        /// <summary>
        /// Gets concatenated emoji string representing tasks performed for "Signet" column
        /// </summary>
        /// <returns>Concatenated emoji string without separators</returns>
        public string GetTaskIconString()
        {
            // Adds one emoji per non-empty list and joins them with no separator. Several lists
            // share an icon: save attachments, save emails and subject prefix all add 📃, and
            // confirm and mark as read both add 🔔. Because of this, the string can repeat a symbol
            // and can't be mapped back to task types. For example, non-empty save-attachment and
            // save-email lists give 📃📃. DataListReplaceAttachments adds no icon here.
            var icons = new List<string>();

            if (DataListSaveAttachments.Any())
                icons.Add("📃");
            if (DataListSaveEmails.Any())
                icons.Add("📃");
            if (DataListPrint.Any())
                icons.Add("🖨️");
            if (DataListDownload.Any())
                icons.Add("📄");
            if (DataListSaveToDatabase.Any())
                icons.Add("⚡");
            if (DataListConfirm.Any())
                icons.Add("🔔");
            if (DataListForward.Any())
                icons.Add("➡️");
            if (DataListReply.Any())
                icons.Add("🔄");
            if (DataListMoveEmail.Any())
                icons.Add("️🚚");
            if (DataListCopyEmail.Any())
                icons.Add("📤");
            if (DataListMarkAsRead.Any())
                icons.Add("🔔"); // Mark as read (same as confirm)
            if (DataListSetCategory.Any())
                icons.Add("🏷️"); // Tag for categories
            if (DataListDeleteEmail.Any())
                icons.Add("♻️"); // Delete
            if (DataListFlagEmail.Any())
                icons.Add("🚩"); // Flag for flags
            if (DataListAddSubjectPrefix.Any())
                icons.Add("📃"); // Subject prefix
            if (DataListSendReadReceipt.Any())
                icons.Add("📖"); // Open book for read receipt

            return string.Join("", icons);
        }

        /// <summary>
        /// Gets all non-empty storage paths from the task data entries.
        /// These paths represent where the task produced output (e.g., saved files).
        /// </summary>
        public List<string> GetStoragePaths()
        {
            // Paths are gathered in a fixed order: save attachments, save emails, download,
            // replace-attachment full paths, then print-to-file destinations. Only null and empty
            // strings are removed. Duplicates and whitespace-only strings stay in the returned
            // list.
            var paths = new List<string>();

            // 📃 Save Attachments — path is the output/destination
            paths.AddRange(DataListSaveAttachments.Select(t => t.DestinationPath));

            // 📃 Save Email — path is the output/destination
            paths.AddRange(DataListSaveEmails.Select(t => t.DestinationPath));

            // 📄 Download — path is the output/destination
            paths.AddRange(DataListDownload.Select(t => t.DestinationPath));

            // 📃 Replace Attachments — path is the output/destination
            paths.AddRange(DataListReplaceAttachments.Select(t => t.FullPath));

            // 📃 Print — PDF destination path (saved if PrintToFileDestination is set)
            paths.AddRange(DataListPrint.Select(t => t.PrintToFileDestination));

            // Filter out null/empty paths
            return paths.Where(p => !string.IsNullOrEmpty(p)).ToList();
        }

        /// <summary>
        /// Gets enhanced task summary including attachment/file task markings for "Tasks" column
        /// </summary>
        /// <returns>Task summary with mini file symbols</returns>
        public string GetTaskSummaryWithIcons()
        {
            // Builds up to five parts joined with " | ": an attachment group, an email group, then
            // separate download, database and confirm entries. A group label appears only when it
            // collects at least one icon. For example, a non-empty save-attachment list plus one
            // TaskDataPrintMessage entry gives the AufgabeAnhaengeSpeichern label with 📃, then " |
            // ", then the AufgabeEmail label with 🖨️.
            var tasks = new List<string>();

            // Attachment/file tasks with mini file symbol marking
            var attachmentTasks = new List<string>();
            if (DataListSaveAttachments.Any()) attachmentTasks.Add("📃");
            // Print entries are split by runtime subtype: attachment prints go to this group and
            // message prints to the email group. An entry that is neither subtype adds no icon to
            // either group.
            if (DataListPrint.OfType<TaskDataPrintAttachments>().Any()) attachmentTasks.Add("🖨️");

            // The group always uses the AufgabeAnhaengeSpeichern label, even when only attachment
            // printing contributed to it.
            if (attachmentTasks.Any())
                tasks.Add(SharedGlobalStrings.AufgabeAnhaengeSpeichern + " " + string.Join("", attachmentTasks));

            // Email/message tasks with mini file symbol marking
            var emailTasks = new List<string>();
            if (DataListSaveEmails.Any()) emailTasks.Add("📃");
            // Matches the TaskDataPrintMessage subtype only, so attachment print entries never add
            // this icon.
            if (DataListPrint.OfType<TaskDataPrintMessage>().Any()) emailTasks.Add("🖨️");                                // Mini file for print message
            if (DataListForward.Any()) emailTasks.Add("➡️");
            if (DataListReply.Any()) emailTasks.Add("🔄");
            if (DataListMoveEmail.Any()) emailTasks.Add("🚚");
            if (DataListCopyEmail.Any()) emailTasks.Add("📤");
            if (DataListDeleteEmail.Any()) emailTasks.Add("♻️"); // Delete (no mini file)
            if (DataListMarkAsRead.Any()) emailTasks.Add("🔔"); // Mark as read (no mini file)
            if (DataListFlagEmail.Any()) emailTasks.Add("🚩"); // Flag (no mini file)
            if (DataListSetCategory.Any()) emailTasks.Add("🏷️"); // Set category (no mini file)
            if (DataListAddSubjectPrefix.Any()) emailTasks.Add("📃"); // Add subject prefix
            if (DataListSendReadReceipt.Any()) emailTasks.Add("📖"); // Send read receipt

            // When no email-type list has entries, the whole email group is left out rather than
            // shown as a bare label.
            if (emailTasks.Any())
                tasks.Add(SharedGlobalStrings.AufgabeEmail + " " + string.Join("", emailTasks));

            // File handling tasks with mini file symbol marking
            if (DataListDownload.Any()) tasks.Add(SharedGlobalStrings.AufgabeHerunterladen + " 📄");
            if (DataListSaveToDatabase.Any()) tasks.Add(SharedGlobalStrings.AufgabeDatenbank + " ⚡");
            if (DataListConfirm.Any()) tasks.Add(SharedGlobalStrings.AufgabeBestaetigen + " 🔔");

            // An item with no entries in any checked list returns an empty string.
            // DataListReplaceAttachments is not checked here.
            return string.Join(" | ", tasks);
        }

        /// <summary>
        /// Gets enhanced task summary including attachment/file task markings for "Tasks" column
        /// </summary>
        /// <param name="profile">The profile to check for configured tasks</param>
        /// <returns>Task summary with mini file symbols</returns>
        public static string GetTaskSummaryWithIconsFromProfile(Profile profile)
        {
            // Applies the same null guard as GetTaskSummaryFromProfile.
            if (profile?.Tasks?.List == null)
                return string.Empty;

            // Uses the same active-task filter as GetTaskSummaryFromProfile, so both profile
            // methods see the same set of task types.
            var taskTypes = profile.Tasks.List
                .Where(task => task.Active)
                .Select(task => task.GetTaskType())
                .Where(taskType => taskType != 0)
                .Distinct()
                .ToList();

            // With no active, non-zero task types nothing below could match, so this returns early
            // with an empty string.
            if (taskTypes.Count == 0)
                return string.Empty;

            var tasks = new List<string>();

            // Attachment/file tasks with mini file symbol marking
            var attachmentTasks = new List<string>();
            if (taskTypes.Contains(TaskType.SaveAttachments)) attachmentTasks.Add("📃");
            // Without data lists, the profile's PrintAttachments type stands in for the
            // TaskDataPrintAttachments subtype check, and PrintMessage below stands in for
            // TaskDataPrintMessage. The grouping matches the instance method.
            if (taskTypes.Contains(TaskType.PrintAttachments)) attachmentTasks.Add("🖨️");

            if (attachmentTasks.Any())
                tasks.Add(SharedGlobalStrings.AufgabeAnhaengeSpeichern + " " + string.Join("", attachmentTasks));

            // Email/message tasks with mini file symbol marking
            var emailTasks = new List<string>();
            if (taskTypes.Contains(TaskType.SaveEmail)) emailTasks.Add("📃");
            if (taskTypes.Contains(TaskType.PrintMessage)) emailTasks.Add("🖨️");                        // Mini file for print message
            if (taskTypes.Contains(TaskType.Forward)) emailTasks.Add("➡️");
            if (taskTypes.Contains(TaskType.Reply)) emailTasks.Add("🔄");
            if (taskTypes.Contains(TaskType.MoveEmail)) emailTasks.Add("🚚");
            if (taskTypes.Contains(TaskType.CopyEmail)) emailTasks.Add("📤");
            if (taskTypes.Contains(TaskType.DeleteEmail)) emailTasks.Add("♻️"); // Delete (no mini file)
            if (taskTypes.Contains(TaskType.MarkAsRead)) emailTasks.Add("🔔"); // Mark as read (no mini file)
            if (taskTypes.Contains(TaskType.FlagEmail)) emailTasks.Add("🚩"); // Flag (no mini file)
            if (taskTypes.Contains(TaskType.SetCategory)) emailTasks.Add("🏷️"); // Set category (no mini file)
            if (taskTypes.Contains(TaskType.AddSubjectPrefix)) emailTasks.Add("📃"); // Add subject prefix
            if (taskTypes.Contains(TaskType.SendReadReceipt)) emailTasks.Add("📖"); // Send read receipt

            if (emailTasks.Any())
                tasks.Add(SharedGlobalStrings.AufgabeEmail + " " + string.Join("", emailTasks));

            // File handling tasks with mini file symbol marking
            if (taskTypes.Contains(TaskType.Download)) tasks.Add(SharedGlobalStrings.AufgabeHerunterladen + " 📄");
            if (taskTypes.Contains(TaskType.SaveToDatabase)) tasks.Add(SharedGlobalStrings.AufgabeDatenbank + " ⚡");
            if (taskTypes.Contains(TaskType.Confirm)) tasks.Add(SharedGlobalStrings.AufgabeBestaetigen + " 🔔");

            // Group order, icons and the " | " separator match GetTaskSummaryWithIcons, so a
            // profile and an item with the same task types produce the same text.
            return string.Join(" | ", tasks);
        }
    }
}
