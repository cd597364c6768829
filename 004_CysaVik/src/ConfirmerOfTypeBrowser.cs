/*
 * Confirms a link from a mail by loading it in a Windows Forms WebBrowser and checking the page
 * text for the profile's mandatory string. Confirm stores the task objects and task data in fields
 * and calls ConfirmLink only for mails the profile filter accepts. ConfirmLink starts navigation
 * and pumps window messages until OnDocumentCompleted sets isCompleted or 19 seconds pass. Both
 * methods write status and error text into the shared taskData, and Confirm returns true only when
 * that status is Success.
 */
namespace CysaVik
{
    using System;
    using System.Windows.Forms;
  
    public class ConfirmerOfTypeBrowser
    {
        bool isCompleted;
        TaskObjects taskObjects;
        TaskDataConfirm taskData;
        /// <summary>
        /// Guards the write of isCompleted in the completion handler.
        /// </summary>
        readonly object lockObject = new object();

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
                // No browser is created on this path, and Confirm returns false.
                taskData.ProcessStatus = TaskData.TaskProcessStatus.NoMatch;
            }

            OutlookHelper.Collect();

            return taskData.ProcessStatus == TaskData.TaskProcessStatus.Success;
        }
        #endregion

        #region private methods
        void ConfirmLink()
        {
            // Status starts as Error, so a missing link, an exception, a timeout or a page without
            // the mandatory string all leave Error; only the completion handler can raise it to
            // Success.
            this.taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;

            WebBrowser webBrowser = null;

            try
            {
                webBrowser = new WebBrowser();
                webBrowser.Stop();
                webBrowser.ScriptErrorsSuppressed = true;
                // The handler is attached before Navigate so the completion event is not missed.
                webBrowser.DocumentCompleted += this.OnDocumentCompleted;

                // With no link, nothing is navigated, isCompleted is not set here, and the loop
                // below waits its full 19 seconds.
                if (ConfirmerHelper.TryGetLink(this.taskObjects, out string link, out bool isOKWithoutLink))
                {
                    this.taskData.Link = link;
                    webBrowser.Navigate(link);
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
                // exception goes to the error log.
                this.taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            var start = DateTime.Now;

            // DoEvents processes pending window messages on this thread, which is how the browser
            // gets to raise DocumentCompleted while this method waits.
            while (!this.isCompleted && (DateTime.Now - start).TotalSeconds < 19)
            {
                Application.DoEvents();
            }

            // The browser is null here only when its constructor threw.
            if (webBrowser != null)
            {
                try
                {
                    webBrowser.Stop();
                    webBrowser.Dispose();
                }
                catch
                {
                    // just make sure
                }
            }

            // When the page never completed in time, the timeout text replaces any message set so
            // far and the status stays Error.
            if (!this.isCompleted)
            {
                this.taskData.ErrorMessage = Texts.TimeOutAfter19Seconds();
            }
        }

        void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (sender is WebBrowser webBrowser)
            {
                // A null DocumentText counts as empty, so the check fails instead of throwing; a
                // later event without the string sets an error message but does not undo an
                // earlier Success.
                if ((webBrowser.DocumentText ?? string.Empty).Contains(this.taskObjects.Profile.TaskConfirm.MandatoryPartOfResult))
                {
                    this.taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
                }
                else
                {
                    this.taskData.ErrorMessage = Texts.ConfirmationLinkCalledButNoString();
                }
            }

            lock (this.lockObject)
            {
                // Frames raise this event too; the wait ends only once the whole page is complete.
                if (!(sender is WebBrowser completedBrowser) || completedBrowser.ReadyState == WebBrowserReadyState.Complete)
                {
                    // A sender that is not a WebBrowser also ends the wait.
                    this.isCompleted = true;
                }
            }
        }
        #endregion
    }
}
