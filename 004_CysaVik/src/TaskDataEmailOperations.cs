/*
 * Groups the sub-results of four e-mail operations under one parent, each held as its own
 * TaskData. A Targets value chooses between Email and Copy. UpdateTaskProcessStatus folds the four
 * child statuses into the parent's ProcessStatus, so it has to run after the children are updated
 * for the parent to reflect them.
 */
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    public class TaskDataEmailOperations : TaskData
    {


        #region Member variables

        public enum Targets
        {
            Email,
            Copy
        }
        private Targets mTarget;
        /// <summary>
        /// Each sub-result is created with the object, so UpdateTaskProcessStatus can read all four
        /// without null checks unless a setter has been given null.
        /// </summary>
        private TaskData mMarkEmailAsRead = new TaskData();
        private TaskData mMarkEmailAsTask = new TaskData();
        private TaskData mAssignCategories = new TaskData();
        private TaskData mAddSubjectPrefix = new TaskData();
        #endregion




        public TaskDataEmailOperations()
            : base()
        {
        }
        #region Properties

        public Targets Target
        {
            get
            {
                return mTarget;
            }
            set
            {
                mTarget = value;
            }
        }
        public TaskData MarkEmailAsRead
        {
            get
            {
                return mMarkEmailAsRead;
            }
            set
            {
                mMarkEmailAsRead = value;
            }
        }
        public TaskData MarkEmailAsTask
        {
            get
            {
                return mMarkEmailAsTask;
            }
            set
            {
                mMarkEmailAsTask = value;
            }
        }
        public TaskData AssignCategories
        {
            get
            {
                return mAssignCategories;
            }
            set
            {
                mAssignCategories = value;
            }
        }
        public TaskData AddSubjectPrefix
        {
            get
            {
                return mAddSubjectPrefix;
            }
            set
            {
                mAddSubjectPrefix = value;
            }
        }
        #endregion
        /// <summary>
        /// Error outranks Success and Success outranks None. For example, one child with Success
        /// and another with a non-empty ErrorMessage gives Error, while four untouched children
        /// give None.
        /// </summary>
        public void UpdateTaskProcessStatus()
        {
            var tdList = new List<TaskData>() { MarkEmailAsRead, MarkEmailAsTask, AssignCategories, AddSubjectPrefix };
            // A child counts as failed either by its status or by having any error text, even when
            // its status is not Error.
            if (tdList.Any(td => td.ProcessStatus == TaskData.TaskProcessStatus.Error || !string.IsNullOrEmpty(td.ErrorMessage)))
            {
                ProcessStatus = TaskProcessStatus.Error;
                return;
            }
            // One successful child is enough here; the other three may still be None.
            if (tdList.Any(td => td.ProcessStatus == TaskData.TaskProcessStatus.Success))
            {
                ProcessStatus = TaskProcessStatus.Success;
                return;
            }
            // Reached only when no child has failed and none has succeeded.
            ProcessStatus = TaskProcessStatus.None;
        }
    }

}
