/*
 * Walks the Outlook folders chosen by the profiles, first counting their mails and then running
 * the enabled tasks on each mail, optionally limited to a received-time window. Encrypted mails
 * are reopened as Redemption RDO messages; all others go through the Outlook object model.
 * ProcessItems sets the total count before any folder is walked, and ProcessEmail reads it for the
 * progress value. Per mail, state is shared through the one ProcessData and TaskObjects instance:
 * ProcessEmail resets the item data, builds the EmailInfo, runs the task processors and then files
 * the result as an error, a missing folder, no match or success. Outside test mode it also updates
 * the IPC counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using Redemption;

namespace CysaVik
{
  public class PostProcessorO
  {
    /// <summary>
    /// Every task processor below is built on the same ProcessData instance, so the state one task
    /// leaves there for the current mail is seen by the tasks that run after it.
    /// </summary>
    private TaskProcessingSaveAttachments _TaskProcessorSaveAttachments;
    private TaskProcessingPrint _TaskProcessorPrintAttachments;
    private TaskProcessingSaveEmails _TaskProcessorSaveEmails;
    private TaskProcessingDownload _TaskProcessorDownload;
    private TaskProcessingSaveToDB _TaskProcessorSaveToDB;
    private TaskProcessingConfirm _TaskProcessingConfirm;
    private TaskProcessingPseudo _TaskProcessingPseudo;

    private ProcessData _ProcessData;
    /// <summary>
    /// Holds the Message-ID, or the EmailId when there is none, of each mail seen by this instance.
    /// The shown code never clears it, so a mail met again in a later folder or a later run is
    /// skipped.
    /// </summary>
    private HashSet<string> _EmailIdentifiers = new HashSet<string>();
    /// <summary>
    /// Reused for every mail; ProcessEmail resets its item-specific parts before each use.
    /// </summary>
    private TaskObjects _TaskObjects;

    public PostProcessorO(ProcessData processData)
    {
      _ProcessData = processData;
      _TaskProcessorSaveAttachments = new TaskProcessingSaveAttachments(_ProcessData);
      _TaskProcessorSaveEmails = new TaskProcessingSaveEmails(_ProcessData);
      _TaskProcessorSaveToDB = new TaskProcessingSaveToDB(_ProcessData);
      _TaskProcessorPrintAttachments = new TaskProcessingPrint(_ProcessData);
      _TaskProcessorDownload = new TaskProcessingDownload(_ProcessData);
      _TaskProcessingConfirm = new TaskProcessingConfirm(_ProcessData);
      _TaskProcessingPseudo = new TaskProcessingPseudo(_ProcessData);
      _TaskObjects = new TaskObjects();
    }

    public void ProcessItems()
    {
      try
      {
        var count = EmailInfos.Instance.Items.Count;

        // The total is counted before any folder is walked, so progress can be reported against it
        // while mails are processed.
        _ProcessData.CatchUpInfo.TotalCount = GetTotalEmailCount();

        if (!_ProcessData.TestMode)
        {
          _ProcessData.IPCData.PostProcessTotalCount = _ProcessData.CatchUpInfo.TotalCount;
        }

        OutlookHelper.Collect();

        // With a total of zero no folder is visited and EmailInfos is not flushed.
        if (_ProcessData.CatchUpInfo.TotalCount > 0)
        {
          var folderPaths = SubFolderHelper.GetFolderPathsO(_ProcessData.Profiles);
          foreach (var folderPath in folderPaths)
          {
            FolderPathControl(folderPath);
            OutlookHelper.Collect();
          }

          EmailInfos.Instance.Flush();
        }
      }
      catch (System.Exception ex)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(ex, ""));
      }
    }

    private void FolderPathControl(string folderPath)
    {
      try
      {
        var folderO = OutlookHelper.GetFolderFromPathO(folderPath, false);

        if (folderO != null)
        {
          var emailsO = folderO.Items;

          if (emailsO != null)
          {
            //filter für Liste
            if (_ProcessData.CatchUpInfo.LimitPeriod)
            {
              DateTime dateFrom = _ProcessData.CatchUpInfo.DateFrom;
              DateTime dateTo = _ProcessData.CatchUpInfo.DateTo;

              // The "g" format has no seconds, so an end time of 23:59:59 would be written as
              // 23:59, and "<" would then drop mails from the day's last minute. Moving the bound
              // to 00:00 of the following day keeps the whole final day.
              if (dateTo.Hour == 23 && dateTo.Minute == 59 && dateTo.Second == 59)
              {
                dateTo = dateTo.AddDays(1).Date;
              }

              emailsO = emailsO.Restrict(string.Format("[ReceivedTime] >= '{0}' AND [ReceivedTime] < '{1}'", dateFrom.ToString("g", AppData.OriginalCultureInfo), dateTo.ToString("g", AppData.OriginalCultureInfo)));
            }

            // Sorted descending, so index 1 is the newest mail. The loop runs from Count down to 1
            // and so handles the oldest mail first.
            emailsO.Sort("[ReceivedTime]", true);

            for (int i = emailsO.Count; i >= 1; i--)
            {
              // Checked before each mail. The IPC cancel flag only counts outside test mode, while
              // a shutdown stops the loop in either mode.
              if ((_ProcessData.TestMode == false && _ProcessData.IPCData.CancelPostProcessing == true) || _ProcessData.IsShuttingDown == true) { break; }

              // Each mail has its own try, so one failing mail is logged and the loop goes on with
              // the next.
              try
              {
                ProcessEmail(emailsO, i, folderPath);

                // Outlook objects are collected after every tenth index, for example at 30, 20 and
                // 10 when counting down.
                if (i % 10 == 0)
                {
                  OutlookHelper.Collect();
                }
              }
              catch (System.Exception ex)
              {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, ""));
              }
            }
          }
        }
      }
      catch (System.Exception ex)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(ex, ""));
      }
    }

    //Processing beginnt hier
    public void ProcessEmail(Items emails, int index, string folderPath)
    {
      RDOMail emailRDO = null;

      try
      {
        var emailO = emails[index] as MailItem;

        if (emailO != null)
        {
          DateTime DetectedDate = DateTime.MinValue;
          _TaskObjects.ResetItemSpecificObjects();
          _TaskObjects.EmailFolderPath = folderPath;
          _TaskObjects.DetectedDate = DetectedDate;
          _TaskObjects.ProcessedDate = _ProcessData.ProcessedDate = DateTime.Now;
          // A new ProcessRequestManager is made for each mail from the freshly reset TaskObjects.
          _ProcessData.ProcessRequestManager = new ProcessRequestManager(_ProcessData, _TaskObjects);
          EmailAttachmentSetsRDO emailAttachmentSetsRDO = null;
          // Only the encrypted branch can set this to false; for unencrypted mails it stays true.
          bool continueProcessing = true;
          var encrypted = OutlookHelper.GetEmailIsEncrypted(emailO.EntryID, emailO);

          if (encrypted == true)
          {
            emailRDO = OutlookProvider.GetOutlookInstance(true).Session.GetMessageFromID(emailO.EntryID);

            // The EmailInfo is built from the RDO message rather than the MailItem. It replaces
            // any stored entry for the same mail, if GetExistingOrNewEmailInfo finds one.
            _ProcessData.EmailInfo = _TaskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(emailRDO, null, folderPath, -1, _ProcessData.NeedsEInvoiceFilter));

            OutlookHelper.Collect();

            // A duplicate returns before the progress value, the counters and EmailInfos are
            // touched, so it is not counted twice.
            if (GetEmailIdentifierIsDuplicate(_ProcessData.EmailInfo) == true)
            {
              return;
            }

            continueProcessing = !_ProcessData.EmailInfo.DecryptionFailed;

            if (continueProcessing == true && _ProcessData.EmailInfo.ReadingAttachmentInfosFailed == false)
            {
              // The attachment sets are only read once decryption of the mail itself has
              // succeeded; a decryption failure in the sets also stops processing.
              emailAttachmentSetsRDO = new EmailAttachmentSetsRDO(emailRDO, folderPath);

              continueProcessing &= !emailAttachmentSetsRDO.DecryptionFailed;

              OutlookHelper.Collect();
            }

            if (_ProcessData.EmailInfo.ReadingAttachmentInfosFailed == false & continueProcessing)
            {
              // Each task gets exactly one attachment-set object, here the RDO one, with null for
              // the Outlook one. A task runs when at least one profile has it active. The order is
              // auto-reply data, save attachments, save emails, database, print, download and
              // confirm.
              if (_ProcessData.CatchUpInfo.SendAutoReplies == true)
              {
                _ProcessData.AddTaskDataIfAttachmentIsMissing(_TaskObjects, null, emailAttachmentSetsRDO);                
              }

              if (_ProcessData.Profiles.Any(profile => profile.TaskSaveAttachments.Active))
              {
                _TaskProcessorSaveAttachments.ProcessItem(_TaskObjects, null, emailAttachmentSetsRDO);
              }

              if (_ProcessData.Profiles.Any(profile => profile.TaskSaveEmails.Active))
              {
                _TaskProcessorSaveEmails.ProcessItem(_TaskObjects, null, emailAttachmentSetsRDO);
              }

              if (_ProcessData.Profiles.Any(profile => profile.TaskSaveToDB.Active))
              {
                _TaskProcessorSaveToDB.ProcessItem(_TaskObjects, null, emailAttachmentSetsRDO);
              }

              if (_ProcessData.Profiles.Any(profile => profile.TaskPrint.Active))
              {
                _TaskProcessorPrintAttachments.ProcessItem(_TaskObjects, null, emailAttachmentSetsRDO);
              }

              if (_ProcessData.Profiles.Any(profile => profile.TaskDownload.Active))
              {
                _TaskProcessorDownload.ProcessItem(_TaskObjects, null, emailAttachmentSetsRDO);
              }

              if (_ProcessData.Profiles.Any(profile => profile.TaskConfirm.Active))
              {
                _TaskProcessingConfirm.ProcessItem(_TaskObjects, null, emailAttachmentSetsRDO);
              }

              // This task is not tied to a profile switch and runs for every mail that gets this
              // far.
              _TaskProcessingPseudo.ProcessItem(_TaskObjects, null, emailAttachmentSetsRDO);

              OutlookHelper.Collect();
            }
          }
          else
          {
            _ProcessData.EmailInfo = _TaskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(emailO, null, folderPath, -1, _ProcessData.NeedsEInvoiceFilter));

            OutlookHelper.Collect();

            if (GetEmailIdentifierIsDuplicate(_ProcessData.EmailInfo) == true)
            {
              return;
            }

            // Same task order as the encrypted branch, but the Outlook attachment sets are passed
            // and the RDO argument is null.
            if (_ProcessData.EmailInfo.ReadingAttachmentInfosFailed == false)
            {
              EmailAttachmentSetsO emailAttachmentSetsO = new EmailAttachmentSetsO(emailO, folderPath, _ProcessData.ProcessedDate);

              OutlookHelper.Collect();

              if (_ProcessData.CatchUpInfo.SendAutoReplies == true)
              {
                _ProcessData.AddTaskDataIfAttachmentIsMissing(_TaskObjects, emailAttachmentSetsO, null);
              }

              if (_ProcessData.Profiles.Any(profile => profile.TaskSaveAttachments.Active))
              {
                _TaskProcessorSaveAttachments.ProcessItem(_TaskObjects, emailAttachmentSetsO, null);
              }

              if (_ProcessData.Profiles.Any(profile => profile.TaskSaveEmails.Active))
              {
                _TaskProcessorSaveEmails.ProcessItem(_TaskObjects, emailAttachmentSetsO, null);
              }

              if (_ProcessData.Profiles.Any(profile => profile.TaskSaveToDB.Active))
              {
                _TaskProcessorSaveToDB.ProcessItem(_TaskObjects, emailAttachmentSetsO, null);
              }

              if (_ProcessData.Profiles.Any(profile => profile.TaskPrint.Active))
              {
                _TaskProcessorPrintAttachments.ProcessItem(_TaskObjects, emailAttachmentSetsO, null);
              }

              if (_ProcessData.Profiles.Any(profile => profile.TaskDownload.Active))
              {
                _TaskProcessorDownload.ProcessItem(_TaskObjects, emailAttachmentSetsO, null);
              }

              if (_ProcessData.Profiles.Any(profile => profile.TaskConfirm.Active))
              {
                _TaskProcessingConfirm.ProcessItem(_TaskObjects, emailAttachmentSetsO, null);
              }

              _TaskProcessingPseudo.ProcessItem(_TaskObjects, emailAttachmentSetsO, null);

              // The attachment items are released once all tasks have run, before Outlook objects
              // are collected.
              emailAttachmentSetsO.Items.Clear();

              OutlookHelper.Collect();
            }
          }

          if (_ProcessData.TestMode == false)
          {
            // ProgressValue is read before it is incremented. A value of 0 is reported as 0 and
            // stored as 1, and Math.Min keeps the report from going past TotalCount.
            _ProcessData.IPCData.PostProcessCurrentCount = Math.Min(_ProcessData.CatchUpInfo.ProgressValue++, _ProcessData.CatchUpInfo.TotalCount);
          }

          // An error is either an attachment-info read failure or a decryption failure. The
          // recorded item follows EmailInfo.DecryptionFailed only, so a failure reported solely by
          // the RDO attachment sets is recorded as a reading-attachment-infos item.
          if (_ProcessData.EmailInfo.ReadingAttachmentInfosFailed || continueProcessing == false)
          {
            //Error  
            var processedItem = _ProcessData.EmailInfo.DecryptionFailed ? _ProcessData.GetProcessedItemDecryptionFailed() : _ProcessData.GetProcessedItemReadingAttachmentInfosFailed();
            _ProcessData.EmailInfo.ProcessedItems.Add(processedItem);

            if (_ProcessData.TestMode == false)
            {
              _ProcessData.IPCData.PostProcessErrorCount++;
            }

            if (_ProcessData.CatchUpInfo.SendNotifications == true)
            {
              _ProcessData.SendErrorNotification(processedItem);
            }
          }
          else
          {
            ErrorOptionsFolderDidNotExist errorOptionsFolderDidNotExist;
            int fileNameDestinationDirectoriesIndex;
            // A missing destination directory takes precedence over the no-match and success
            // checks. Only the notification step is shared with them; no success or error counter
            // changes here. The mail is moved only when the options ask for it and name a target
            // folder.
            if (_ProcessData.GetEmailDestinationDirectoryDidNotExist(out errorOptionsFolderDidNotExist, out fileNameDestinationDirectoriesIndex))
            {
              if (emailAttachmentSetsRDO != null)
              {
                emailAttachmentSetsRDO.Items.Clear();
              }
              OutlookHelper.Collect();

              if (errorOptionsFolderDidNotExist.MoveEmail == true && !string.IsNullOrWhiteSpace(errorOptionsFolderDidNotExist.EmailDestinationFolderOutlook))
              {
                EmailMoveManager.MoveEmailAfterFolderDidNotExistError(emailO, _ProcessData.EmailInfo, _ProcessData.ProcessedDate, fileNameDestinationDirectoriesIndex, errorOptionsFolderDidNotExist.EmailDestinationFolderOutlook);
              }
            }
            else if (_ProcessData.GetEmailHasBeenProcessedByAnyProfile() == false)
            {
              var processedItem = _ProcessData.GetProcessedItemNoMatch();

              _ProcessData.EmailInfo.ProcessedItems.Add(processedItem);

              if (_ProcessData.TestMode == false)
              {
                _ProcessData.IPCData.PostProcessNoMatchCount++;
              }
            }
            else
            {
              if (_ProcessData.GetEmailProcessingHasErrors() == false)
              {
                //Successful
                var legacyEmailInfo = _ProcessData.EmailInfo.GetLegacyCopy();

                List<EmailInfo> postProcessingEmailInfos;
                if (emailRDO != null)
                {
                  // These lines need at least one RDO attachment set; with none, First throws and
                  // the outer catch logs it. The RDO objects sit on TaskObjects only for the
                  // ProcessAfterSuccess call and are set to null right after it.
                  _TaskObjects.OriginalEMailRDO = emailAttachmentSetsRDO.Items.First().OriginalEmail;
                  _TaskObjects.EMailRDO = emailAttachmentSetsRDO.Items.First().Email;
                  _TaskObjects.PathToDecryptedEmail = emailAttachmentSetsRDO.Items.First().PathToDecryptedEmailRDO;
                  emailAttachmentSetsRDO.Items.Clear();
                  OutlookHelper.Collect();
                  EmailManager.ProcessAfterSuccess(emailRDO, _TaskObjects, _ProcessData.EmailOperationObjectsDict, out postProcessingEmailInfos);
                  _TaskObjects.OriginalEMailRDO = null;
                  _TaskObjects.EMailRDO = null;
                }
                else
                {
                  EmailManager.ProcessAfterSuccess(emailO, _TaskObjects, _ProcessData.EmailOperationObjectsDict, out postProcessingEmailInfos);
                }

                postProcessingEmailInfos.ForEach(postProcessingEmailInfo => EmailInfos.Instance.AddOrUpdate(postProcessingEmailInfo));

                // When the follow-up actions changed the EmailId and the folder has no entry for
                // the old id, the pre-action copy is stored under a new id, so the old entry id is
                // still known.
                if ((_ProcessData.EmailInfo.EmailId != legacyEmailInfo.EmailId) && EmailInfos.Instance.GetContainsEntryId(folderPath, legacyEmailInfo.EmailId) == false)
                {
                  legacyEmailInfo.Id = EmailInfos.Instance.GetNewId();
                  EmailInfos.Instance.AddOrUpdate(legacyEmailInfo);
                }

                if (_ProcessData.TestMode == false)
                {
                  // The success and not-overwritten counters are added as totals over this mail's
                  // processings, not incremented once per mail.
                  _ProcessData.IPCData.PostProcessSuccessCount += _ProcessData.GetSuccessfulProcessingsCount();
                  _ProcessData.IPCData.PostProcessNotOverwrittenCount += _ProcessData.GetNotOverwrittenCount();
                }
              }
              else
              {
                if (_ProcessData.TestMode == false)
                {
                  _ProcessData.IPCData.PostProcessErrorCount++;
                }
              }

              if (_ProcessData.CatchUpInfo.SendAutoReplies == true)
              {
                _TaskObjects.EmailInfo = _ProcessData.EmailInfo;
                AutoReplyManager.SendReplies(_TaskObjects, _ProcessData);
              }

              // Cleared after each mail that some profile handled, so operation objects do not
              // carry over to the next mail.
              _ProcessData.EmailOperationObjectsDict.Clear();

              if (Options.Instance.Processing.PauseUntilProcessingNextMessage > 0)
              {
                _ProcessData.DelaySubsequentProcessing();
              }
            }

            if (_ProcessData.CatchUpInfo.SendNotifications == true)
            {
              _ProcessData.SendNotifications(_ProcessData);
            }
          }

          // The EmailInfo is stored for processed or failed mails; a plain no-match is not stored.
          if (_ProcessData.GetEmailHasBeenProcessedByAnyProfile() || _ProcessData.EmailInfo.ReadingAttachmentInfosFailed || _ProcessData.EmailInfo.DecryptionFailed)
          {
            EmailInfos.Instance.AddOrUpdate(_ProcessData.EmailInfo);
          }

          if (_ProcessData.TestMode == false)
          {
            _ProcessData.IPCData.LastProcessedSubsequently = DateTime.Now.Ticks;
          }
        }
      }
      catch (System.Exception ex)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(ex, ""));
      }
    }

    /// <summary>
    /// Uses the same folder list as ProcessItems and adds up the per-folder counts; a folder whose
    /// count fails adds 0.
    /// </summary>
    protected int GetTotalEmailCount()
    {
      var result = 0;
      var folderPaths = SubFolderHelper.GetFolderPathsO(_ProcessData.Profiles);
      foreach (var folderPath in folderPaths)
      {
        result += GetTotalEmailCount(folderPath);
        OutlookHelper.Collect();
      }
      return result;
    }

    /// <summary>
    /// Returns false the first time an identifier is seen and records it, then true for every later
    /// call. For example, two copies of a mail sharing a Message-ID in two folders give false and
    /// then true.
    /// </summary>
    private bool GetEmailIdentifierIsDuplicate(EmailInfo emailInfo)
    {
      var emailIdentifier = !string.IsNullOrEmpty(emailInfo.MessageId) ? emailInfo.MessageId : emailInfo.EmailId;

      var result = _EmailIdentifiers.Contains(emailIdentifier);
      if (_EmailIdentifiers.Contains(emailIdentifier) == false)
      {
        _EmailIdentifiers.Add(emailIdentifier);
      }
      
      return result;
    }

    private int GetTotalEmailCount(string folderPath)
    {
      int count = 0;

      try
      {
        var folderO = OutlookHelper.GetFolderFromPathO(folderPath, false);
        if (folderO != null)
        {
          var itemsO = folderO.Items;
          if (itemsO != null)
          {
            // Only IPM.Note items are counted, while the processing loop visits every item and
            // skips those that are not a MailItem. The Math.Min in ProcessEmail keeps the progress
            // value within this total.
            string filter = @"[MessageClass] = 'IPM.Note'";
            itemsO = itemsO.Restrict(filter);

            if (_ProcessData.CatchUpInfo.LimitPeriod)
            {
              DateTime dateFrom = _ProcessData.CatchUpInfo.DateFrom;
              DateTime dateTo = _ProcessData.CatchUpInfo.DateTo;

              // Same end-of-day adjustment as in FolderPathControl, so the count covers the same
              // time window as the mails that get processed.
              if (dateTo.Hour == 23 && dateTo.Minute == 59 && dateTo.Second == 59)
              {
                dateTo = dateTo.AddDays(1).Date;
              }

              itemsO = itemsO.Restrict(string.Format("[ReceivedTime] >= '{0}' AND [ReceivedTime] < '{1}'", dateFrom.ToString("g", AppData.OriginalCultureInfo), dateTo.ToString("g", AppData.OriginalCultureInfo)));
            }

            count += itemsO.Count;
          }
        }
      }
      catch (System.Exception ex)
      {
        // A failure leaves the count at what was added before it, which here is 0.
        ErrorLog.Instance.Add(new ErrorLogItem(ex, ""));
      }

      return count;
    }
  }
}
