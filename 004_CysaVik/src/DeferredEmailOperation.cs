/*
 * Holds one held-back task on an email: the owning profile, the task type and its settings,
 * attachment-replacement data and a delay in days, all as plain get/set properties.
 * GetExecutionPriority turns the task type into a number, so a set of deferred operations can be
 * ranked against each other.
 */
using System.Collections.Generic;

namespace CysaVik
{
    /// <summary>
    /// A task operation on an email that is held back for deferred execution.
    /// </summary>
    public class DeferredEmailOperation
    {
        private int _ProfileId;
        private string _ProfileName = string.Empty;
        private TaskSettings? _TaskSettings;
        private TaskType _TaskType;
        private List<TaskDataReplaceAttachments>? _ReplaceAttachmentsData;
        private int _ReplacementDelayDays;

        public DeferredEmailOperation() { }

        public int ProfileId { get => _ProfileId; set => _ProfileId = value; }
        public string ProfileName { get => _ProfileName; set => _ProfileName = value; }
        public TaskSettings? TaskSettings { get => _TaskSettings; set => _TaskSettings = value; }
        public TaskType TaskType { get => _TaskType; set => _TaskType = value; }
        public List<TaskDataReplaceAttachments>? ReplaceAttachmentsData { get => _ReplaceAttachmentsData; set => _ReplaceAttachmentsData = value; }
        public int ReplacementDelayDays { get => _ReplacementDelayDays; set => _ReplacementDelayDays = value; }
        
        /// <summary>
        /// Maps each task type to a fixed rank, from 1 for Forward up to 8 for DeleteEmail. Several
        /// types share a value: SetCategory and FlagEmail both give 5, and MarkAsRead and
        /// SendReadReceipt both give 6.
        /// </summary>
        public int GetExecutionPriority()
        {
            switch (TaskType)
            {
                case TaskType.Forward:
                    return 1;
                    
                case TaskType.CopyEmail:
                    // A null TaskSettings or one of another type makes copySettings null, giving
                    // 2. With CreateCopyAfterAttachmentReplace set, a copy gets 5 instead, which
                    // is above ReplaceAttachments' 4.
                    var copySettings = TaskSettings as TaskSettingsCopyEmail;
                    if (copySettings != null && copySettings.CreateCopyAfterAttachmentReplace)
                    {
                        return 5;
                    }
                    return 2; 
                    
                case TaskType.ReplaceAttachments:
                    return 4; 
                    
                case TaskType.SetCategory:
                    return 5;

                case TaskType.AddSubjectPrefix:
                    return 3;
                    
                case TaskType.FlagEmail:
                    return 5;
                    
                case TaskType.MarkAsRead:
                    return 6;
                    
                case TaskType.SendReadReceipt:
                    return 6;
                    
                case TaskType.MoveEmail:
                    return 7;
                    
                case TaskType.DeleteEmail:
                    return 8;
                    
                // Any task type not listed gets 99, above every listed type.
                default:
                    return 99;
            }
        }
    }
}
