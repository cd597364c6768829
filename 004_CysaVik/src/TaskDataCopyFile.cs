/*
 * Holds per-file data for a copy step on top of the base TaskData state: a target taken from
 * FileCopyOptions.Targets, the file's full path and a list of destination directories. The class
 * is marked with IGetTaskDataFullname and IGetTaskDataStatus.
 */
using System.Collections.Generic;

namespace CysaVik
{
    public class TaskDataCopyFile : TaskData, IGetTaskDataFullname, IGetTaskDataStatus
    {
        #region Member variables


        private FileCopyOptions.Targets mTarget;
        /// <summary>
        /// Unlike the list below, FullPath has no initializer and stays null until assigned.
        /// </summary>
        private string mFullPath;
        /// <summary>
        /// Created empty with the object, so directories can be added at once; the setter can still
        /// replace it, including with null.
        /// </summary>
        private List<string> mDestinationDirectories = new List<string>();
        #endregion
        #region C'tor





        public TaskDataCopyFile()
            : base()
        {
        }

        #endregion

        #region Properties
        public FileCopyOptions.Targets Target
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
        public List<string> DestinationDirectories
        {
            get
            {
                return mDestinationDirectories;
            }
            set
            {
                mDestinationDirectories = value;
            }
        }
        #endregion




    }
}
