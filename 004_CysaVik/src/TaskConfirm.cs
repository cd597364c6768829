/*
 * Extends Task with two string settings, a URL prefix and a mandatory part of the result. Both
 * start as empty strings and are exposed through plain get/set properties that store any value
 * without checks.
 */
namespace CysaVik
{
    public class TaskConfirm : Task
    {
        #region Member variables

        private string mURLPrefix = string.Empty;
        /// <summary>
        /// Starts empty rather than null, so readers of MandatoryPartOfResult get an empty string
        /// until a value is assigned.
        /// </summary>
        private string mMandatoryPartOfResult = string.Empty;
        #endregion


        #region C'tor




        public TaskConfirm()
            : base()
        {
        }
        #endregion
        #region Properties

        public string URLPrefix
        {
            get
            {
                return mURLPrefix;
            }
            set
            {
                mURLPrefix = value;
            }
        }
        public string MandatoryPartOfResult
        {
            get
            {
                return mMandatoryPartOfResult;
            }
            set
            {
                mMandatoryPartOfResult = value;
            }
        }
        #endregion

    }
}
