/*
 * Carries the target of a further-processing step, which is None, Email, Attachment or File, plus
 * a full path, on top of TaskData. The class is marked with IGetTaskDataFullname and
 * IGetTaskDataStatus.
 */
namespace CysaVik
{
    public class TaskDataFurtherProcess : TaskData, IGetTaskDataFullname, IGetTaskDataStatus
    {

        #region Member variables

        public enum FurtherProcessTargets { None, Email, Attachment, File };
        /// <summary>
        /// Defaults to None, the enum's first value, until it is set.
        /// </summary>
        private FurtherProcessTargets mTarget;
        /// <summary>
        /// No initializer, so FullPath is null until assigned.
        /// </summary>
        private string mFullPath;
        #endregion




        public TaskDataFurtherProcess()
            : base()
        {
        }
        #region Properties

        public FurtherProcessTargets Target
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
        public string FullPath
        {
            get
            {
                return mFullPath;
            }
            set
            {
                mFullPath = value;
            }
        }
        #endregion
    }
}
