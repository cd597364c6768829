/*
 * Records data for saving an e-mail: a file type from TaskSaveEmails.FileTypes, the saved file's
 * full path and a flag for a destination directory that was not found, beside the TaskData state.
 * The class is marked with IGetTaskDataFullname and IGetTaskDataStatus.
 */
namespace CysaVik
{
    public class TaskDataSaveEmails : TaskData, IGetTaskDataFullname, IGetTaskDataStatus
    {
        #region Member variables


        private TaskSaveEmails.FileTypes mFileType;
        /// <summary>
        /// No initializer, so FullPath is null until assigned.
        /// </summary>
        private string mFullPath;
        /// <summary>
        /// False by default and stays false until a caller sets it.
        /// </summary>
        private bool mHasDestDirNotFoundError;
        #endregion
        #region C'tor





        public TaskDataSaveEmails()
            : base()
        {
        }
        #endregion

        #region Properties
        public TaskSaveEmails.FileTypes FileType
        {
            get
            {
                return mFileType;
            }
            set
            {
                mFileType = value;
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
        public bool HasDestDirNotFoundError
        {
            get
            {
                return mHasDestDirNotFoundError;
            }
            set
            {
                mHasDestDirNotFoundError = value;
            }
        }
        #endregion





    }
}
