/*
 * Filters emails by whether they are marked as a task, using one of three modes held in
 * StatusType, with a static lookup giving each mode's localized name.
 */
namespace CysaVik
{
  public class TaskStatusFilter
  {
    public enum StatusTypes {
      None,MarkedAsTask,NotMarkedAsTask
    }
    /// <summary>
    /// The constructor leaves this unset, so a new filter starts at None and lets every email
    /// through.
    /// </summary>
    private TaskStatusFilter.StatusTypes statusType;
    
    public TaskStatusFilter()
    {
    }
    
    public TaskStatusFilter.StatusTypes StatusType
    {
      get
      {
        return this.statusType;
      }
      set
      {
        this.statusType = value;
      }
    }
    
    /// <summary>
    /// Undefined values, such as an int cast to the enum, get an empty name.
    /// </summary>
    public static string GetStatusTypeName(TaskStatusFilter.StatusTypes filterType)
    {
      switch(filterType)
      {
        case TaskStatusFilter.StatusTypes.None:
        {
          return LocalizedTexts.TaskStatusNone();
        }
        case TaskStatusFilter.StatusTypes.MarkedAsTask:
        {
          return LocalizedTexts.TaskStatusMarkedAsTask();
        }
        case TaskStatusFilter.StatusTypes.NotMarkedAsTask:
        {
          return LocalizedTexts.TaskStatusNotMarkedAsTask();
        }
        default:
        {
          return string.Empty;
        }
      }
    }
    /// <summary>
    /// Decides whether an email passes: None accepts all, MarkedAsTask passes only marked emails
    /// and NotMarkedAsTask the reverse; for example, MarkedAsTask with false returns false. An
    /// undefined mode rejects every email.
    /// </summary>
    public bool GetIsValidStatus(bool emailIsMarkedAsTask)
    {
      switch(this.StatusType)
      {
        case TaskStatusFilter.StatusTypes.None:
        {
          return true;
        }
        case TaskStatusFilter.StatusTypes.MarkedAsTask:
        {
          return emailIsMarkedAsTask;
        }
        case TaskStatusFilter.StatusTypes.NotMarkedAsTask:
        {
          return !emailIsMarkedAsTask;
        }
        default:
        {
          return false;
        }
      }
    }
  }
}
