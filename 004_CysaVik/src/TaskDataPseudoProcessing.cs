/*
 * Adds nothing to TaskData and only gives this kind of step its own type.
 */
namespace CysaVik
{
    public class TaskDataPseudoProcessing : TaskData
    {
        public TaskDataPseudoProcessing()
            : base()
        {
        }

    }
}
