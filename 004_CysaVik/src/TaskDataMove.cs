/*
 * Adds a destination string to TaskData for a move step. It starts empty rather than null and is
 * stored as given.
 */
namespace CysaVik
{
    public class TaskDataMove : TaskData
    {

        #region Member variables

        private string mDestination = string.Empty;
        #endregion


        #region C'tor




        public TaskDataMove()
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
