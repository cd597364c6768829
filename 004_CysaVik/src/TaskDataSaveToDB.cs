/*
 * Adds a table name to TaskData for a database-save step. It starts as an empty string, and the
 * setter keeps whatever it is given.
 */
namespace CysaVik
{
    public class TaskDataSaveToDB : TaskData
    {
        #region Member variables

        private string mTableName = string.Empty;
        #endregion

        #region C'tor



        public TaskDataSaveToDB()
            : base()
        {
        }
        #endregion
        #region Properties
        public string TableName
        {
            get
            {
                return mTableName;
            }
            set
            {
                mTableName = value;
            }
        }
        #endregion
    }
}
