/*
 * Decides, per profile, whether the current email may be processed, based on the process type in
 * ProcessData and the item's folder and detected date in TaskObjects. GetCanProcess ORs three
 * rules, each gated on a different ProcessType, so at most one rule can pass for a given item.
 * Callers report per-profile task outcomes through AddProcessStatus, and any Error status blocks
 * later checks for that profile. The Subsequent rule's catch-up check records the profiles it
 * skips, and GetProfileWasIgnored reads that record.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    public class ProcessRequestManager
    {
        private ProcessData _processData;
        private TaskObjects _taskObjects;
        /// <summary>
        /// Statuses per profile id; a single Error entry makes GetHadErrors true for the rest of
        /// this instance's life.
        /// </summary>
        private Dictionary<int, List<TaskData.TaskProcessStatus>> _processStatusDict = new Dictionary<int, List<TaskData.TaskProcessStatus>>();
        /// <summary>
        /// Filled only as a side effect of GetShouldBeIgnoredBecauseOfCatchUp, so it is populated
        /// only after GetCanProcess has run for Subsequent items.
        /// </summary>
        private HashSet<int> _ignoredProfilesIds = new HashSet<int>();

        public ProcessRequestManager(ProcessData processData, TaskObjects taskObjects)
        {
            _processData = processData;
            _taskObjects = taskObjects;
        }

        /// <summary>
        /// The &amp;&amp; chains short-circuit, so the catch-up check and its side effect run only
        /// when ProcessType is Subsequent and only for profiles reaching that step.
        /// </summary>
        public bool GetCanProcess(Profile profile)
        {
            return GetCanProcessManual(profile) ||
                   GetCanProcessPostponed(profile) ||
                   GetCanProcessSubsequent(profile);
        }

        /// <summary>
        /// True for a non-embedded email; an embedded one passes only when the profile treats
        /// embedded messages as messages, alone or together with attachments.
        /// </summary>
        public bool GetIsValidEmbedding(Profile profile, bool emailIsEmbedded)
        {
            return !emailIsEmbedded || profile.General.EmbeddedMessageHandling == General.EmbeddedMessageHandlings.TreatAsMessage
                || profile.General.EmbeddedMessageHandling == General.EmbeddedMessageHandlings.TreatAsAttachmentAndMessage;
        }

        public void AddProcessStatus(int profileId, TaskData.TaskProcessStatus processStatus)
        {
            if (!_processStatusDict.ContainsKey(profileId))
            {
                _processStatusDict.Add(profileId, new List<TaskData.TaskProcessStatus>());
            }

            _processStatusDict[profileId].Add(processStatus);
        }

        public bool GetProfileWasIgnored(int profileId)
        {
            return _ignoredProfilesIds.Contains(profileId);
        }

        /// <summary>
        /// Only the Manual rule checks the profile's creation time against the detected date.
        /// </summary>
        private bool GetCanProcessManual(Profile profile)
        {
            return _processData.ProcessType == ProcessedItem.ItemProcessType.Manual
                   && !GetHadErrors(profile.General.Id)
                   && GetPathMatches(profile)
                   && GetCreationDateInratory(profile)
                   && !PostponementManager.GetShouldPostponeProcessing(_processData, profile);
        }

        /// <summary>
        /// Postponed items skip both the creation-date check and the postponement check that the
        /// other two rules apply.
        /// </summary>
        private bool GetCanProcessPostponed(Profile profile)
        {
            return _processData.ProcessType == ProcessedItem.ItemProcessType.Postponed
                   && !GetHadErrors(profile.General.Id)
                   && GetPathMatches(profile);
        }

        private bool GetCanProcessSubsequent(Profile profile)
        {
            return _processData.ProcessType == ProcessedItem.ItemProcessType.Subsequent
                   && !GetShouldBeIgnoredBecauseOfCatchUp(profile)
                   && !GetHadErrors(profile.General.Id)
                   && GetPathMatches(profile)
                   && !PostponementManager.GetShouldPostponeProcessing(_processData, profile);
        }

        /// <summary>
        /// A profile with no recorded statuses counts as error-free.
        /// </summary>
        private bool GetHadErrors(int profileId)
        {
            if (_processStatusDict.ContainsKey(profileId))
            {
                return _processStatusDict[profileId].Any(s => s == TaskData.TaskProcessStatus.Error);
            }
            return false;
        }

        /// <summary>
        /// False when ProcessData has no path list for the profile id; otherwise any one matching
        /// path is enough.
        /// </summary>
        private bool GetPathMatches(Profile profile)
        {
            return _processData.ProfilePaths.ContainsKey(profile.General.Id) && _processData.ProfilePaths[profile.General.Id].Any(p => GetCompareProfilePath(p));
        }

        /// <summary>
        /// Strict comparison: a profile created at exactly the detected date does not qualify.
        /// </summary>
        private bool GetCreationDateInratory(Profile profile)
        {
            return profile.General.CreationTime < _taskObjects.DetectedDate;
        }

        private bool GetShouldBeIgnoredBecauseOfCatchUp(Profile profile)
        {
            // Excludes entries stamped with the current ProcessedDate, so only records from
            // earlier runs are considered; of those the last in list order is used.
            var processedItem = _processData.EmailInfo.ProcessedItems.Where(pi => pi.ProfileId == profile.General.Id
                                                                               && pi.ProcessedDate != _processData.ProcessedDate).LastOrDefault();

            if (processedItem == null)
            {
                return false;
            }
            else if (_processData.CatchUpInfo.IgnorePreviouslySuccessfullyProcessedItems && processedItem.GetAllMainTasksHadSuccess(true))
            {
                _ignoredProfilesIds.Add(profile.General.Id);
                return true;
            }
            else if (_processData.CatchUpInfo.IgnoreItemsWithPreviousErrors && processedItem.GetAnyMainTaskHadErrors())
            {
                _ignoredProfilesIds.Add(profile.General.Id);
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool GetCompareProfilePath(string path)
        {
            // Compares case-insensitively under the current culture against the folder path set
            // for the current item.
            return path.Equals(_taskObjects.EmailFolderPath, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
