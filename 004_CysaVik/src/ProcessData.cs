/*
 * Holds the state of one processing run for one email and turns finished tasks into notifications,
 * copies, program runs and status updates. The constructor loads the license state, profile
 * statuses and the profiles for the run type, then prepares their monitored folders, folder paths
 * and the e-invoice flag. The caller assigns EmailInfo and ProcessRequestManager and then reports
 * each finished task through AfterTaskFinished and attachment counts through
 * AddTaskDataIfAttachmentIsMissing. Results collect as ProcessedItems on EmailInfo, keyed by
 * profile id and this run's ProcessedDate. The query, notification and delay methods read those
 * items afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    /// <summary>
    /// Shared per-run context; methods that touch EmailInfo or ProcessRequestManager need both
    /// assigned first, because neither is set by the constructor.
    /// </summary>
    public class ProcessData
    {
        private List<Profile> _profiles;
        private IPCData _ipcData;
        private ProfileStatusses _profileStatusses;
        /// <summary>
        /// One entry per profile id; the first successful or not-overwritten task of a profile
        /// fills it, and later tasks of that profile leave it unchanged.
        /// </summary>
        public Dictionary<int, EmailOperationObjects> EmailOperationObjectsDict = new Dictionary<int, EmailOperationObjects>();
        /// <summary>
        /// Captured once at construction, so every ProcessedItem created in this run shares this
        /// exact timestamp; items from earlier runs on the same EmailInfo carry other dates and are
        /// filtered out by equality.
        /// </summary>
        private DateTime _processedDate = DateTime.Now;
        /// <summary>
        /// Maps profile id to the folder paths resolved for that profile in InitProfilePaths.
        /// </summary>
        private Dictionary<int, List<string>> _profilePaths = new Dictionary<int, List<string>>();
        private List<ProcessedItem> _processedItemsForMissingAttachmentsNotification = new List<ProcessedItem>();
        private bool _testMode;
        private bool _valid;
        private ProcessedItem.ItemProcessType _processType;
        /// <summary>
        /// Program-run options deferred to the end of the run, keyed by profile name plus task name
        /// so each profile and task runs at most once.
        /// </summary>
        private Dictionary<string, ExecutionOptions> _executionOptionsByProfileName = new Dictionary<string, ExecutionOptions>();
        private EmailInfo _emailInfo;
        private ProcessRequestManager _processRequestManager;
        /// <summary>
        /// Set only from outside; GetHasPostponedProcessings returns it unchanged.
        /// </summary>
        private bool _hasNewDelayedProcessings;
        private bool _needsEInvoiceFilter;
        private CatchUpInfo _catchUpInfo;


        /// <summary>
        /// Every step runs inside one try block, so a failure logs the exception and leaves the
        /// remaining steps undone, with the object only partly initialised.
        /// </summary>
        public ProcessData(IPCData ipcData, bool testMode, ProcessedItem.ItemProcessType processType)
        {
            try
            {

                IPCData = ipcData;
                TestMode = testMode;
                ProcessType = processType;

                // Valid comes only from the license files read from the application data
                // directory.
                var licenseManager = new AEPLManager();
                licenseManager.ReadLicenseFiles(AppData.GetAppDataDirectory());
                SetValid(licenseManager.Valid);

                // Statuses of profiles that no longer exist are removed right after loading.
                ProfileStatusses = ProfileStatusses.Load();
                ProfileStatusses.RemoveNonExistingProfiles();

                // Regular and postponed runs take every active profile; a subsequent run loads
                // CatchUpInfo and takes only the profiles whose ids it lists, active or not. For
                // any other process type Profiles stays null.
                if (ProcessType == ProcessedItem.ItemProcessType.Regular || ProcessType == ProcessedItem.ItemProcessType.Postponed)
                {
                    Profiles = CysaVik.Profiles.Load().List.FindAll(x => x.General.Active);
                }
                else if (ProcessType == ProcessedItem.ItemProcessType.Subsequent)
                {
                    // CatchUpInfo is loaded only here, so AddOrUpdateProfilesProcessedDate relies
                    // on it for subsequent runs.
                    CatchUpInfo = CatchUpInfo.Load();
                    Profiles = CysaVik.Profiles.Load().List.FindAll(x => CatchUpInfo.ProfileIDs.Contains(x.General.Id));
                }

                // Placeholders must be replaced before paths are resolved and before folder paths
                // are compared with an email's folder.
                ReplacePlaceholdersInMonitoredFolders();
                InitProfilePaths();
                InitNeedsEInvoiceFilter();

            }
            catch (Exception ex)
            {
                // The exception is logged with an empty context string and not rethrown.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
            }
        }

        public List<Profile> Profiles
        {
            get { return _profiles; }
            set { _profiles = value; }
        }

        public IPCData IPCData
        {
            get { return _ipcData; }
            set { _ipcData = value; }
        }

        public ProfileStatusses ProfileStatusses
        {
            get { return _profileStatusses; }
            set { _profileStatusses = value; }
        }

        public bool TestMode
        {
            get { return _testMode; }
            set { _testMode = value; }
        }

        /// <summary>
        /// Read-only outside the class; SetValid is the only writer and is called once from the
        /// constructor.
        /// </summary>
        public bool Valid => _valid;

        private void SetValid(bool valid)
        {
            _valid = valid;
        }

        /// <summary>
        /// Delegates to the shared ShutdownWatcher, so the delay loops below stop as soon as
        /// shutdown starts.
        /// </summary>
        public bool IsShuttingDown => ShutdownWatcher.Instance.IsShuttingDown;

        public ProcessedItem.ItemProcessType ProcessType
        {
            get { return _processType; }
            set { _processType = value; }
        }

        public DateTime ProcessedDate
        {
            get { return _processedDate; }
            set { _processedDate = value; }
        }

        /// <summary>
        /// Filled by InitProfilePaths with one entry per loaded profile id.
        /// </summary>
        public Dictionary<int, List<string>> ProfilePaths
        {
            get { return _profilePaths; }
            set { _profilePaths = value; }
        }

        public EmailInfo EmailInfo
        {
            get { return _emailInfo; }
            set { _emailInfo = value; }
        }

        public List<ProcessedItem> ProcessedItemsForMissingAttachmentsNotification
        {
            get { return _processedItemsForMissingAttachmentsNotification; }
            set { _processedItemsForMissingAttachmentsNotification = value; }
        }

        public ProcessRequestManager ProcessRequestManager
        {
            get { return _processRequestManager; }
            set { _processRequestManager = value; }
        }

        /// <summary>
        /// Reported through GetHasPostponedProcessings.
        /// </summary>
        public bool HasNewDelayedProcessings
        {
            get { return _hasNewDelayedProcessings; }
            set { _hasNewDelayedProcessings = value; }
        }

        /// <summary>
        /// True when at least one loaded profile has an active e-invoice filter type.
        /// </summary>
        public bool NeedsEInvoiceFilter
        {
            get { return _needsEInvoiceFilter; }
            set { _needsEInvoiceFilter = value; }
        }

        public CatchUpInfo CatchUpInfo
        {
            get { return _catchUpInfo; }
            set { _catchUpInfo = value; }
        }

        public Dictionary<string, ExecutionOptions> ExecutionOptionsByProfileName
        {
            get { return _executionOptionsByProfileName; }
            set { _executionOptionsByProfileName = value; }
        }

        /// <summary>
        /// Rewrites each monitored folder string of the loaded profiles in place, substituting the
        /// four user placeholders with the current user's values; a folder string holding the
        /// user-name placeholder, for example, ends up holding the actual user name.
        /// </summary>
        private void ReplacePlaceholdersInMonitoredFolders()
        {
            try
            {
                foreach (var profile in Profiles)
                {
                    for (var i = 0; i < profile.MonitoredFolders.Folders.Count; i++)
                    {
                        // Replacements run in a fixed order on the same string, each on the result
                        // of the previous one.
                        profile.MonitoredFolders.Folders[i] = profile.MonitoredFolders.Folders[i]
                            .Replace(UserInfo.Placeholders.DefaultEmailAddress, UserInfo.Instance.DefaultEmailAddress)
                            .Replace(UserInfo.Placeholders.UserName, UserInfo.Instance.UserName)
                            .Replace(UserInfo.Placeholders.CurrentName, UserInfo.Instance.CurrentName)
                            .Replace(UserInfo.Placeholders.CurrentEmailAddress, UserInfo.Instance.CurrentEmailAddress);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here stops the remaining replacements but is only logged, so the
                // constructor goes on.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
            }
        }

        /// <summary>
        /// Resolves folder paths one profile at a time, wrapping each in a single-element list so
        /// the result can be stored under that profile's id.
        /// </summary>
        private void InitProfilePaths()
        {
            foreach (var profile in Profiles)
            {
                // Options.Instance.Outlook.UseRedemption chooses between the RDO and the O helper
                // for the whole run.
                var folderPaths = Options.Instance.Outlook.UseRedemption
                    ? SubFolderHelper.GetFolderPathsRDO(new List<Profile> { profile })
                    : SubFolderHelper.GetFolderPathsO(new List<Profile> { profile });
                // Dictionary.Add throws on a repeated profile id; the constructor's catch then
                // logs it and InitNeedsEInvoiceFilter does not run.
                ProfilePaths.Add(profile.General.Id, folderPaths);
            }
        }

        /// <summary>
        /// Evaluated once at construction; changes to profiles afterwards do not update the flag.
        /// </summary>
        private void InitNeedsEInvoiceFilter()
        {
            NeedsEInvoiceFilter = Profiles.Any(x => x.Filter.EInvoiceType.GetIsActive());
        }

        /// <summary>
        /// Regular and postponed runs record a regular processing date; every other type records a
        /// subsequent processing date with the catch-up period.
        /// </summary>
        public void AddOrUpdateProfilesProcessedDate(int profileId)
        {
            if (ProcessType == ProcessedItem.ItemProcessType.Regular || ProcessType == ProcessedItem.ItemProcessType.Postponed)
            {
                ProfileStatusses.AddOrUpdateProfilesRegularlyProcessedDate(profileId);
            }
            else
            {
                // Without LimitPeriod the unlimited from and to constants of ProfileStatus are
                // stored instead of the catch-up dates.
                var caughtUpFrom = CatchUpInfo.LimitPeriod ? CatchUpInfo.DateFrom : ProfileStatus.cUnlimitedCaughtUpFrom;
                var caughtUpTo = CatchUpInfo.LimitPeriod ? CatchUpInfo.DateTo : ProfileStatus.cUnlimitedCaughtUpTo;
                ProfileStatusses.AddOrUpdateSubsequentlyProcessedDate(profileId, caughtUpFrom, caughtUpTo);
            }
        }

        /// <summary>
        /// Returns the ProcessedItem of this profile for the current run, creating and attaching it
        /// to EmailInfo on first use, so all task data of one profile in one run lands on one item.
        /// </summary>
        private ProcessedItem GetOrAddProcessedItem(Profile profile)
        {
            // Matching needs both profile id and exact ProcessedDate; an item for the same profile
            // from an earlier run does not match.
            var processedItem = EmailInfo.ProcessedItems.FirstOrDefault(x => x.ProfileId == profile.General.Id && x.ProcessedDate == ProcessedDate);
            if (processedItem == null)
            {
                // A new item copies run type, date, email id and the profile's id and name.
                processedItem = new ProcessedItem { ProcessType = ProcessType, ProcessedDate = ProcessedDate, EmailInfoId = EmailInfo.Id, ProfileId = profile.General.Id, ProfileName = profile.General.Name };
                EmailInfo.ProcessedItems.Add(processedItem);
            }
            return processedItem;
        }

        /// <summary>
        /// Counts regular attachments per attachment set and, for each profile that applies, adds a
        /// reply task when the count fails the reply filter and a notify task when there are none;
        /// with two sets this runs twice and can add data twice.
        /// </summary>
        public void AddTaskDataIfAttachmentIsMissing(TaskObjects taskObjects, EmailAttachmentSetsO emailAttachmentSetsO, EmailAttachmentSetsRDO emailAttachmentSetsRDO)
        {
            // für den Fall, dass im Filter kein Anhangtyp oder Anhangdateityp angegeben ist, gibt es hier noch einmal dei Prüfung auf die Anzahl der Anhänge
            void AddTaskDataForAttachmentCount(int attachmentCount)
            {
                // A profile applies only when one of its two options is on, the email's folder
                // path is among its monitored folders, and its filter accepts the email.
                foreach (var profile in Profiles.Where(x => (x.AutoReplyItems.ReplyIfAttachmentCountDoesNotMatch.Active || x.NotificationOptions.NotifyOnMissingAttachments) && x.MonitoredFolders.Folders.Contains(taskObjects.EmailFolderPath) && x.Filter.IsValidMail(taskObjects.EmailInfo)))
                {
                    var processedItem = GetOrAddProcessedItem(profile);

                    // Notify when the Email has not a valid number of Attachments
                    if (profile.AutoReplyItems.ReplyIfAttachmentCountDoesNotMatch.Active && profile.AutoReplyItems.ReplyIfAttachmentCountDoesNotMatch.Filter.GetIsIncorrectAttachmentCount(attachmentCount))
                    {
                        // Added when the reply filter's GetIsIncorrectAttachmentCount rejects the
                        // count.
                        var taskDataNotify = new TaskDataNotify { Type = TaskDataNotify.Types.Reply, NotificationType = TaskDataNotify.NotificationTypes.AttachmentCountIsIncorrect };
                        processedItem.AddTaskData(taskDataNotify, ProcessRequestManager);
                    }

                    // Notify when the Email has no Attachment
                    if (attachmentCount == 0 && profile.NotificationOptions.NotifyOnMissingAttachments && !EmailInfo.Subject.StartsWith(TestMail.GetTestMailSubject() + Options.cTestMailPrefix) && !EmailInfo.Subject.StartsWith(Options.cTestMailPrefix + TestMail.GetTestMailSubjectOld()))
                    {
                        // Added only for zero attachments and when the subject starts with neither
                        // of the two test-mail prefixes, built from the same parts in opposite
                        // orders.
                        var taskDataNotify = new TaskDataNotify { Type = TaskDataNotify.Types.Notify, NotificationType = TaskDataNotify.NotificationTypes.AttachmentIsMissing };
                        processedItem.AddTaskData(taskDataNotify, ProcessRequestManager);
                    }
                }
            }

            // Hier wird der Count der Attachments ermittelt
            if (emailAttachmentSetsO != null)
            {
                // O sets expose the regular attachments directly.
                foreach (var emailAttachmentSet in emailAttachmentSetsO.Items)
                {
                    AddTaskDataForAttachmentCount(emailAttachmentSet.RegularAttachments.Count);
                }
            }

            if (emailAttachmentSetsRDO != null)
            {
                // OutlookHelper.Collect is called before the RDO attachment lists are fetched.
                OutlookHelper.Collect();
                foreach (var emailAttachmentSet in emailAttachmentSetsRDO.Items)
                {
                    // The lists fetched here are handed back to ReleaseAttachmentLists right after
                    // counting, so none stay held between sets.
                    emailAttachmentSet.GetAttachmentLists(out var regularAttachments, out var otherAttachments);
                    AddTaskDataForAttachmentCount(regularAttachments.Count);
                    // The release happens even when the count produced no task data.
                    emailAttachmentSet.ReleaseAttachmentLists(regularAttachments, otherAttachments);
                }
            }
        }

        /// <summary>
        /// Dispatches on the runtime type of taskData, which is dynamic, so each is-check and
        /// status comparison is resolved at runtime.
        /// </summary>
        public void AfterTaskFinished(TaskObjects taskObjects, dynamic taskData)
        {
            // Stays null unless a successful or not-overwritten attachment save asks for the
            // extracted attachment to be replaced.
            TaskDataReplaceAttachments taskDataReplaceAttachments = null;
            // Follow-up work such as program runs and file copies happens only for successful
            // tasks.
            if (taskData.ProcessStatus == TaskData.TaskProcessStatus.Success)
            {
                var mailWrapper = taskObjects.EmailInfo.GetMailWrapper();
                // The save-attachments, save-emails and download branches follow one pattern and
                // differ only in the profile task they read and the target they set.
                if (taskData is TaskDataSaveAttachments taskDataSaveAttachments)
                {
                    if (taskObjects.Profile.TaskSaveAttachments.ExecutionOptions.RunProgram)
                    {
                        var executionOptions = taskObjects.Profile.TaskSaveAttachments.ExecutionOptions;
                        // RunOnlyOnce defers the program run to SubsequentlyRunExecutionManagers
                        // instead of running it per saved file.
                        if (executionOptions.RunOnlyOnce)
                        {
                            // For a profile named Invoices the key becomes "Invoices
                            // (TaskSaveAttachments)".
                            var key = taskObjects.Profile.General.Name + " (" + nameof(Profile.TaskSaveAttachments) + ")";
                            if (!ExecutionOptionsByProfileName.ContainsKey(key))
                            {
                                // A key already present keeps its first options; later files of
                                // the same profile and task add nothing.
                                ExecutionOptionsByProfileName.Add(key, executionOptions);
                            }
                        }
                        else
                        {
                            // Without RunOnlyOnce the program runs immediately for this saved
                            // file, and the run is recorded on the profile's processed item.
                            var taskDataFurtherProcess = new TaskDataFurtherProcess { FullPath = taskDataSaveAttachments.FullPath, Target = TaskDataFurtherProcess.FurtherProcessTargets.Attachment };
                            ExecutionManager.ExecuteRunProgram(executionOptions, mailWrapper, taskDataFurtherProcess);
                            GetOrAddProcessedItem(taskObjects.Profile).AddTaskData(taskDataFurtherProcess, ProcessRequestManager);
                        }
                    }

                    if (taskObjects.Profile.TaskSaveAttachments.FileCopyOptions.SaveCopies && taskObjects.Profile.TaskSaveAttachments.FileCopyOptions.ExceptionRules.IsValidMail(taskObjects.EmailInfo))
                    {
                        var taskDataCopyFile = new TaskDataCopyFile { Target = FileCopyOptions.Targets.Attachment, FullPath = taskDataSaveAttachments.FullPath };
                        FileCopyManager.CreateFileCopies(taskObjects.Profile.TaskSaveAttachments.FileCopyOptions, taskDataCopyFile, mailWrapper, taskObjects.ProcessedDate, taskObjects.EmailInfo.ReceivedDate);
                        // Copy data is recorded only after CreateFileCopies has moved its status
                        // away from Pending.
                        if (taskDataCopyFile.ProcessStatus != TaskData.TaskProcessStatus.Pending)
                        {
                            GetOrAddProcessedItem(taskObjects.Profile).AddTaskData(taskDataCopyFile, ProcessRequestManager);
                        }
                    }

                }

                // Same flow as above, with the message as copy target and the email as program-run
                // target.
                if (taskData is TaskDataSaveEmails taskDataSaveEmails)
                {
                    if (taskObjects.Profile.TaskSaveEmails.ExecutionOptions.RunProgram)
                    {
                        var executionOptions = taskObjects.Profile.TaskSaveEmails.ExecutionOptions;
                        if (executionOptions.RunOnlyOnce)
                        {
                            var key = taskObjects.Profile.General.Name + " (" + nameof(Profile.TaskSaveEmails) + ")";
                            if (!ExecutionOptionsByProfileName.ContainsKey(key))
                            {
                                ExecutionOptionsByProfileName.Add(key, executionOptions);
                            }
                        }
                        else
                        {
                            var taskDataFurtherProcess = new TaskDataFurtherProcess { FullPath = taskDataSaveEmails.FullPath, Target = TaskDataFurtherProcess.FurtherProcessTargets.Email };
                            ExecutionManager.ExecuteRunProgram(executionOptions, mailWrapper, taskDataFurtherProcess);
                            GetOrAddProcessedItem(taskObjects.Profile).AddTaskData(taskDataFurtherProcess, ProcessRequestManager);
                        }
                    }

                    if (taskObjects.Profile.TaskSaveEmails.FileCopyOptions.SaveCopies && taskObjects.Profile.TaskSaveEmails.FileCopyOptions.ExceptionRules.IsValidMail(taskObjects.EmailInfo))
                    {
                        var taskDataCopyFile = new TaskDataCopyFile { Target = FileCopyOptions.Targets.Message, FullPath = taskDataSaveEmails.FullPath };
                        {
                            FileCopyManager.CreateFileCopies(taskObjects.Profile.TaskSaveEmails.FileCopyOptions, taskDataCopyFile, mailWrapper, taskObjects.ProcessedDate, taskObjects.EmailInfo.ReceivedDate);
                        }
                        if (taskDataCopyFile.ProcessStatus != TaskData.TaskProcessStatus.Pending)
                        {
                            GetOrAddProcessedItem(taskObjects.Profile).AddTaskData(taskDataCopyFile, ProcessRequestManager);
                        }
                    }
                }

                // Same flow for downloaded files, with File as both targets.
                if (taskData is TaskDataDownload taskDataDownload)
                {
                    if (taskObjects.Profile.TaskDownload.ExecutionOptions.RunProgram)
                    {
                        var executionOptions = taskObjects.Profile.TaskDownload.ExecutionOptions;
                        if (executionOptions.RunOnlyOnce)
                        {
                            var key = taskObjects.Profile.General.Name + " (" + nameof(Profile.TaskDownload) + ")";
                            if (!ExecutionOptionsByProfileName.ContainsKey(key))
                            {
                                ExecutionOptionsByProfileName.Add(key, executionOptions);
                            }
                        }
                        else
                        {
                            var taskDataFurtherProcess = new TaskDataFurtherProcess { FullPath = taskDataDownload.FullPath, Target = TaskDataFurtherProcess.FurtherProcessTargets.File };
                            ExecutionManager.ExecuteRunProgram(executionOptions, mailWrapper, taskDataFurtherProcess);
                            GetOrAddProcessedItem(taskObjects.Profile).AddTaskData(taskDataFurtherProcess, ProcessRequestManager);
                        }
                    }

                    if (taskObjects.Profile.TaskDownload.FileCopyOptions.SaveCopies && taskObjects.Profile.TaskDownload.FileCopyOptions.ExceptionRules.IsValidMail(taskObjects.EmailInfo))
                    {
                        var taskDataCopyFile = new TaskDataCopyFile { Target = FileCopyOptions.Targets.File, FullPath = taskDataDownload.FullPath };
                        FileCopyManager.CreateFileCopies(taskObjects.Profile.TaskDownload.FileCopyOptions, taskDataCopyFile, mailWrapper, taskObjects.ProcessedDate, taskObjects.EmailInfo.ReceivedDate);
                        if (taskDataCopyFile.ProcessStatus != TaskData.TaskProcessStatus.Pending)
                        {
                            GetOrAddProcessedItem(taskObjects.Profile).AddTaskData(taskDataCopyFile, ProcessRequestManager);
                        }
                    }
                }
            }

            // Not-overwritten results are treated like successes for email operations, status
            // dates and attachment replacement.
            if (taskData.ProcessStatus == TaskData.TaskProcessStatus.Success || taskData.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten)
            {
                // Ein EmailInfo-Objekt wird an jedes EmailOperationObjekt übergeben.
                // Jedes Profil erhält ein EmailOperationObjekt
                // In ReplyManager wird jeden Empänger abhängig vom Profil genommen.
                var emailOperationObject = new EmailOperationObjects
                {
                    EmailOptions = taskObjects.Profile.EmailOptions,
                    ProfileId = taskObjects.Profile.General.Id,
                    EmbeddedMessageHandlings = taskObjects.Profile.General.EmbeddedMessageHandling,
                    EmailInfo = EmailInfo,
                    ProcessedDate = ProcessedDate
                };
                // The operation object carries this instance's EmailInfo and ProcessedDate.
                if (!EmailOperationObjectsDict.ContainsKey(taskObjects.Profile.General.Id))
                {
                    EmailOperationObjectsDict.Add(taskObjects.Profile.General.Id, emailOperationObject);
                }

                // erzeuge Sound-Nachricht
                if (ProcessType == ProcessedItem.ItemProcessType.Regular || ProcessType == ProcessedItem.ItemProcessType.Postponed)
                {
                    // The sound plays only when no processed item for this profile and run exists
                    // at this point; an item already created by GetOrAddProcessedItem, including
                    // in the branches above, suppresses it. Subsequent runs never play it.
                    if (!EmailInfo.ProcessedItems.Any(x => x.ProfileId == taskObjects.Profile.General.Id && x.ProcessedDate == ProcessedDate))
                    {
                        NotificationManager.ExecutePlaySound(taskObjects.Profile.NotificationOptions);
                    }
                }

                // Success and not-overwritten both update the profile's processed date.
                AddOrUpdateProfilesProcessedDate(taskObjects.Profile.General.Id);

                if (taskData is TaskDataSaveAttachments saveAttachments)
                {
                    // Embedded emails and profiles without ReplaceExtractedAttachments get no
                    // replacement entry.
                    if (!saveAttachments.EmailIsEmbedded && taskObjects.Profile.EmailOptions.AttachmentReplacementOptions.ReplaceExtractedAttachments)
                    {
                        taskDataReplaceAttachments = new TaskDataReplaceAttachments { OriginalAttachmentName = saveAttachments.OriginalAttachmentName, FullPath = saveAttachments.FullPath };
                    }
                }
            }

            // erzeuge Meldung
            if (taskData.ProcessStatus == TaskData.TaskProcessStatus.Success ||
                (taskData.ProcessStatus == TaskData.TaskProcessStatus.Error) ||
                taskData.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten)
            {
                // Errors are recorded here as well as successes and not-overwritten results; the
                // replacement entry, if any, is added after the task's own data.
                GetOrAddProcessedItem(taskObjects.Profile).AddTaskData(taskData, ProcessRequestManager);
                if (taskDataReplaceAttachments != null)
                {
                    GetOrAddProcessedItem(taskObjects.Profile).AddTaskData(taskDataReplaceAttachments, ProcessRequestManager);
                }
            }

            // beachte NoMatch nur beim ersten Mal
            if (taskData.ProcessStatus == TaskData.TaskProcessStatus.NoMatch)
            {
                // NoMatch is recorded only for regular and postponed runs, never for subsequent
                // ones.
                if (ProcessType == ProcessedItem.ItemProcessType.Regular || ProcessType == ProcessedItem.ItemProcessType.Postponed)
                {
                    // Test mails recognised by either subject prefix never produce a no-match
                    // notification.
                    if (taskObjects.Profile.NotificationOptions.NotifyOnNoMatch && !EmailInfo.Subject.StartsWith(TestMail.GetTestMailSubject() + Options.cTestMailPrefix) &&
                        !EmailInfo.Subject.StartsWith(Options.cTestMailPrefix + TestMail.GetTestMailSubjectOld()))

                    {
                        GetOrAddProcessedItem(taskObjects.Profile).AddTaskData(new TaskDataNotify { Type = TaskDataNotify.Types.Notify, NotificationType = TaskDataNotify.NotificationTypes.NoMatch }, ProcessRequestManager);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the deferred program options once each, in the ordinal order of their keys, so the
        /// order is by profile name and then task name.
        /// </summary>
        public void SubsequentlyRunExecutionManagers()
        {
            ExecutionOptionsByProfileName.Keys.OrderBy(x => x).Select(x => ExecutionOptionsByProfileName[x]).ToList().ForEach(x => ExecutionManager.ExecuteSubsequentlyRunProgram(x));
        }

        /// <summary>
        /// Sends a single error mail for the given item to the recipient named by the most profiles
        /// that notify on error; nothing is sent when no recipient is found.
        /// </summary>
        public void SendErrorNotification(ProcessedItem processedItem)
        {
            var recipients = new Dictionary<string, int>();
            #region Notify
            foreach (var profile in Profiles.FindAll(x => x.NotificationOptions.NotifyOnError))
            {
                // Recipients are split on commas without trimming, so "b" and " b" are counted as
                // different recipients.
                foreach (var recepient in profile.NotificationOptions.RecipientsOnError.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList())
                {
                    if (!recipients.ContainsKey(recepient))
                    {
                        recipients.Add(recepient, 1);
                    }
                    else
                    {
                        recipients[recepient]++;
                    }
                }
            }

            // No profile with NotifyOnError, or only empty recipient lists, means no mail.
            if (!recipients.Any())
            {
                return;
            }

            // If profile A lists "a,b" and profile B lists "b", then b counts 2 and a counts 1, so
            // b is chosen; on a tie the stable sort keeps the recipient the dictionary enumerates
            // first.
            var recipient = recipients.OrderByDescending(x => x.Value).First().Key;

            // The item's ProfileName is set to the program name only for the mail and then cleared
            // to null, so the caller's item is changed.
            processedItem.ProfileName = LogManager.ProgramName;
            NotificationManager.SendMail(processedItem, TaskDataNotify.NotificationTypes.Error, recipient, ProcessRequestManager);
            processedItem.ProfileName = null;

            #endregion
        }

        /// <summary>
        /// For each processed item of this run, sends at most one mail per notification type the
        /// item's profile asks for; profile lookup and the ignore check go through the passed
        /// instance.
        /// </summary>
        public void SendNotifications(ProcessData processData)
        {
            foreach (var processedItem in GetCurrentProcessedItemsAsList())
            {
                var profile = processData.Profiles.FirstOrDefault(x => x.General.Id == processedItem.ProfileId);
                // Items whose profile is not loaded, or whose profile was ignored by the request
                // manager, are skipped.
                if (profile == null || processData.ProcessRequestManager.GetProfileWasIgnored(profile.General.Id)) continue;

                void SendMailIfRequired(bool send, TaskDataNotify.NotificationTypes notificationType)
                {
                    if (send)
                    {
                        NotificationManager.SendMail(profile.NotificationOptions, processedItem, notificationType, ProcessRequestManager);
                    }
                }

                // Success and error mails depend on the item's overall status from
                // GetProcessStatus, so an item sends at most one of the two.
                SendMailIfRequired(profile.NotificationOptions.NotifyOnSuccess && (processedItem.GetProcessStatus() == TaskData.TaskProcessStatus.Success), TaskDataNotify.NotificationTypes.Success);
                SendMailIfRequired(profile.NotificationOptions.NotifyOnError && (processedItem.GetProcessStatus() == TaskData.TaskProcessStatus.Error), TaskDataNotify.NotificationTypes.Error);
                // No-match and missing-attachment mails depend on notify entries recorded earlier
                // by AfterTaskFinished and AddTaskDataIfAttachmentIsMissing.
                SendMailIfRequired(profile.NotificationOptions.NotifyOnNoMatch && processedItem.DataListNotify.Any(x => x.Type == TaskDataNotify.Types.Notify && x.NotificationType == TaskDataNotify.NotificationTypes.NoMatch), TaskDataNotify.NotificationTypes.NoMatch);
                SendMailIfRequired(profile.NotificationOptions.NotifyOnMissingAttachments && processedItem.DataListNotify.Any(x => x.Type == TaskDataNotify.Types.Notify && x.NotificationType == TaskDataNotify.NotificationTypes.AttachmentIsMissing), TaskDataNotify.NotificationTypes.AttachmentIsMissing);
            }
        }

        /// <summary>
        /// Waits in one-second steps for the configured count; with a count of 3 the loop tests 3,
        /// 2 and 1, sleeps three times and stops at 0. It also stops early when post-processing is
        /// cancelled or shutdown begins.
        /// </summary>
        public void DelaySubsequentProcessing()
        {
            var pauseUntilProcessingNextMessage = Options.Instance.Processing.PauseUntilProcessingNextMessage;
            while (!IPCData.CancelPostProcessing && !IsShuttingDown && pauseUntilProcessingNextMessage-- > 0)
            {
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Same wait as DelaySubsequentProcessing, but only shutdown cuts it short; the cancel flag
        /// is not checked.
        /// </summary>
        public void DelayRegularProcessing()
        {
            var pauseUntilProcessingNextMessage = Options.Instance.Processing.PauseUntilProcessingNextMessage;
            while (!IsShuttingDown && pauseUntilProcessingNextMessage-- > 0)
            {
                System.Threading.Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// Returns a new list, so callers can iterate or modify it without touching
        /// EmailInfo.ProcessedItems.
        /// </summary>
        public List<ProcessedItem> GetCurrentProcessedItemsAsList()
        {
            return EmailInfo.ProcessedItems.Where(x => x.ProcessedDate == ProcessedDate).ToList();
        }

        /// <summary>
        /// Reports the first profile of this run whose save task hit a missing destination folder,
        /// checking save-emails before save-attachments; on false the out values are fresh default
        /// options and -1.
        /// </summary>
        public bool GetEmailDestinationDirectoryDidNotExist(out ErrorOptionsFolderDidNotExist errorOptions, out int profileId)
        {
            errorOptions = new ErrorOptionsFolderDidNotExist();
            profileId = -1;
            // Task-Type SaveEmails
            var processedItem = GetCurrentProcessedItemsAsList().FirstOrDefault(x => x.DataListSaveEmails.Any(y => y.HasDestDirNotFoundError));
            // If the matching item's profile is not loaded, the save-attachments check still runs.
            if (processedItem != null)
            {
                var profile = Profiles.FirstOrDefault(x => x.General.Id == processedItem.ProfileId);
                if (profile != null)
                {
                    errorOptions = profile.TaskSaveEmails.ErrorOptionsFolderDidNotExist;
                    profileId = profile.General.Id;
                    return true;
                }
            }

            // Task-Type SaveAttachments
            processedItem = GetCurrentProcessedItemsAsList().FirstOrDefault(x => x.DataListSaveAttachments.Any(y => y.HasDestDirNotFoundError));
            // Only reached when no save-emails error led to a loaded profile.
            if (processedItem != null)
            {
                Profile profile = Profiles.FirstOrDefault(x => x.General.Id == processedItem.ProfileId);
                if (profile != null)
                {
                    errorOptions = profile.TaskSaveAttachments.ErrorOptionsFolderDidNotExist;
                    profileId = profile.General.Id;
                    return true;
                }
            }

            // Neither task type reported a missing destination folder for a loaded profile.
            return false;
        }

        /// <summary>
        /// True when any task data of any item in this run has Error status.
        /// </summary>
        public bool GetEmailProcessingHasErrors()
        {
            return GetCurrentProcessedItemsAsList().Any(x => x.GetTaskDataListJoined().Any(y => y.ProcessStatus == TaskData.TaskProcessStatus.Error));
        }

        /// <summary>
        /// True when any item of this run holds at least one task data entry of any status.
        /// </summary>
        public bool GetEmailHasBeenProcessedByAnyProfile()
        {
            return GetCurrentProcessedItemsAsList().Any(x => x.GetTaskDataListJoined().Any());
        }

        /// <summary>
        /// True once an item exists for the profile in this run, even if it holds no task data.
        /// </summary>
        public bool GetEmailHasBeenProcessedByProfile(int profileId)
        {
            return GetCurrentProcessedItemsAsList().Any(x => x.ProfileId == profileId);
        }

        /// <summary>
        /// Reflects only the externally set HasNewDelayedProcessings flag.
        /// </summary>
        public bool GetHasPostponedProcessings()
        {
            return HasNewDelayedProcessings;
        }

        /// <summary>
        /// Counts successes only among saved attachments, saved emails, print and pseudo-processing
        /// entries; other task data lists are not counted.
        /// </summary>
        public int GetSuccessfulProcessingsCount()
        {
            var dataList = new List<TaskData>();
            GetCurrentProcessedItemsAsList().ForEach(x =>
            {
                dataList.AddRange(x.DataListSaveAttachments);
                dataList.AddRange(x.DataListSaveEmails);
                dataList.AddRange(x.DataListPrint);
                dataList.AddRange(x.DataListPseudoProcessing);
            });
            return dataList.Count(x => x.ProcessStatus == TaskData.TaskProcessStatus.Success);
        }

        /// <summary>
        /// Counts not-overwritten results only among saved attachments and saved emails.
        /// </summary>
        public int GetNotOverwrittenCount()
        {
            var dataList = new List<TaskData>();
            GetCurrentProcessedItemsAsList().ForEach(x =>
            {
                dataList.AddRange(x.DataListSaveAttachments);
                dataList.AddRange(x.DataListSaveEmails);
            });
            return dataList.Count(x => x.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten);
        }

        /// <summary>
        /// These factory methods build items for this run and email without a profile and without
        /// adding them to EmailInfo.ProcessedItems, so the run queries above do not see them.
        /// </summary>
        public ProcessedItem GetProcessedItemDecryptionFailed()
        {
            return new ProcessedItem { ProcessType = ProcessType, ProcessedDate = ProcessedDate, EmailInfoId = EmailInfo.Id, DecryptionFailed = true };
        }

        public ProcessedItem GetProcessedItemReadingAttachmentInfosFailed()
        {
            return new ProcessedItem { ProcessType = ProcessType, ProcessedDate = ProcessedDate, EmailInfoId = EmailInfo.Id, ReadingAttachmentInfosFailed = true };
        }

        /// <summary>
        /// Unlike the other factories, this item sets no flag; it carries only type, date and email
        /// id.
        /// </summary>
        public ProcessedItem GetProcessedItemNoMatch()
        {
            return new ProcessedItem { ProcessType = ProcessType, ProcessedDate = ProcessedDate, EmailInfoId = EmailInfo.Id };
        }

        /// <summary>
        /// HasPostponedProcessings is set on the returned item only; the HasNewDelayedProcessings
        /// property is left unchanged.
        /// </summary>
        public ProcessedItem GetProcessedItemPostponed()
        {
            return new ProcessedItem { ProcessType = ProcessType, ProcessedDate = ProcessedDate, EmailInfoId = EmailInfo.Id, HasPostponedProcessings = true };
        }
    }
}
