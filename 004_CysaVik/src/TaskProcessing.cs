/*
 * Base for the task processors: it keeps the ProcessData that subclasses read profiles from and
 * report results to.
 */
namespace CysaVik
{
    public class TaskProcessing
    {
        protected ProcessData _processData;

        #region Constructors (1) 

        public TaskProcessing(ProcessData processData)
        {
            _processData = processData;
        }

        #endregion Constructors 
    }
}
