/*
 * Adds a destination string to TaskData for a copy step. It starts empty rather than null, and the
 * setter keeps whatever it is given.
 */
namespace CysaVik
{
    public class TaskDataCopy : TaskData
    {
        #region Member variables

        private string mDestination = string.Empty;
        #endregion

        #region C'tor



        public TaskDataCopy()
            : base()
        {
        }
        #endregion
        #region Properties
        public string Destination
        {
            get
            {
                return mDestination;
            }
            set
            {
                mDestination = value;
            }
        }
        #endregion
    }
}
