/*
 * Confirms a link from a mail by fetching it with a single blocking WebRequest and searching the
 * whole response body for the profile's mandatory string. Confirm stores the task objects and task
 * data in fields, runs the profile filter, and calls ConfirmLink only for matching mails; others
 * get NoMatch. ConfirmLink writes the status and error text into the shared taskData, and Confirm
 * returns true only when that status is Success.
 */
namespace CysaVik
{
    using System;
    using System.Net;
    using System.IO;
  
    public class ConfirmerOfTypeWebRequest
    {
        TaskObjects taskObjects;
        TaskDataConfirm taskData;

        #region public methods
        public bool Confirm(TaskObjects taskObjects, TaskDataConfirm taskData)
        {
            this.taskObjects = taskObjects;
            this.taskData = taskData;

            if (taskObjects.Profile.Filter.IsValidMail(taskObjects.EmailInfo))
            {
                this.ConfirmLink();
            }
            else
            {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.NoMatch;
            }

            OutlookHelper.Collect();

            return taskData.ProcessStatus == TaskData.TaskProcessStatus.Success;
        }
        #endregion

        #region private methods
        void ConfirmLink()
        {
            // Status starts as Error, so every outcome except a body containing the mandatory
            // string ends as a failure.
            this.taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;

            // Set only after the body has been read and compared, so it stays false when there is
            // no link or an exception was thrown.
            bool checked_ = false;

            try
            {
                if (ConfirmerHelper.TryGetLink(this.taskObjects, out string link, out bool isOKWithoutLink))
                {
                    this.taskData.Link = link;
                    WebRequest request = WebRequest.Create(link);
                    // GetResponse blocks until the server answers; HTTP error statuses raise
                    // WebException, and a non-HTTP link fails the cast, both ending in the catch
                    // below.
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                    Stream dataStream = response.GetResponseStream();

                    StreamReader reader = new StreamReader(dataStream);

                    // ReadToEnd loads the full body into one string, and Contains is an ordinal,
                    // case-sensitive substring test.
                    if (reader.ReadToEnd().Contains(this.taskObjects.Profile.TaskConfirm.MandatoryPartOfResult))
                    {
                        this.taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                    }
                    else
                    {
                        this.taskData.ErrorMessage = Texts.ConfirmationLinkCalledButNoString();
                    }

                    checked_ = true;
                    reader.Close();
                    dataStream.Close();
                    response.Close();
                }
                else if (!isOKWithoutLink)
                {
                    this.taskData.ErrorMessage = Texts.ErrorThereIsNeitherALinkNorIsCurrentlyNoLinkOkay();
                }
                else
                {
                    this.taskData.ErrorMessage = Texts.ErrorLinkConfirmationButDontKnowHowToRead();
                }
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred for the task data, while the whole
                // exception is logged.
                this.taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            if (!checked_)
            {
                this.taskData.ErrorMessage = Texts.TimeOutAfter19Seconds();
            }
        }
        #endregion
    }
}
