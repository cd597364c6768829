/*
 * Prepends a configured prefix to an email's subject and saves it, with matching overloads for
 * Outlook MailItem and Redemption RDOMail. Each records Success or Error in the given TaskData,
 * and leaves TaskData untouched when prefixing is off or the prefix is blank.
 */
using System;

namespace CysaVik
{
  public class SubjectPrefixManager
  {
    public static void AddSubjectPrefix(Microsoft.Office.Interop.Outlook.MailItem email, TaskData taskData, SubjectPrefixOptions prefixOptions)
    {
      if (!prefixOptions.AddSubjectPrefix || string.IsNullOrWhiteSpace(prefixOptions.SubjectPrefix))
        return;

      try
      {
        // A blank subject is replaced by the bare prefix.
        if (string.IsNullOrWhiteSpace(email.Subject))
        {
          email.Subject = prefixOptions.SubjectPrefix;
          email.Save();
        }
        else if (!email.Subject.StartsWith(prefixOptions.SubjectPrefix))
        {
          // Example: prefix "[X] " and subject "Invoice" give "[X] Invoice"; a later call finds
          // the prefix via case-sensitive StartsWith and neither changes nor saves the item.
          email.Subject = prefixOptions.SubjectPrefix + email.Subject;
          email.Save();
        }

        taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
      }
      catch (Exception e)
      {
        taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
        // The inner exception's message is preferred when one exists.
        taskData.ErrorMessage = (e.InnerException ?? e).Message;

        ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
      }
    }

    /// <summary>
    /// Same steps as the MailItem overload.
    /// </summary>
    public static void AddSubjectPrefix(Redemption.RDOMail email, TaskData taskData, SubjectPrefixOptions prefixOptions)
    {
      if (!prefixOptions.AddSubjectPrefix || string.IsNullOrWhiteSpace(prefixOptions.SubjectPrefix))
        return;

      try
      {
        if (string.IsNullOrWhiteSpace(email.Subject))
        {
          email.Subject = prefixOptions.SubjectPrefix;
          email.Save();
        }
        else if (!email.Subject.StartsWith(prefixOptions.SubjectPrefix))
        {
          email.Subject = prefixOptions.SubjectPrefix + email.Subject;
          email.Save();
        }

        taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
      }
      catch (Exception e)
      {
        taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
        taskData.ErrorMessage = (e.InnerException ?? e).Message;

        ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
      }
    }
  }
}
