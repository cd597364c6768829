/*
 * Prints the message and the attachments of one incoming email for every active print profile, for
 * both Outlook object-model email sets and Redemption RDO email sets. PrintEmails goes through the
 * profiles and applies each profile's filter. For each matching set, it sends messages through
 * PrintEmailRDO and attachments through PrintAttachments, which expands qualifying archives into
 * one job per entry. Every job ends in PrintTaskItem, which can run the printer on a separate STA
 * thread and then reports the result through AfterTaskFinished. All steps share one TaskObjects
 * instance, so its email, attachment and zip fields are set before each print call and cleared or
 * overwritten afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CysaVik;

internal sealed class EmailPrintTask : TaskProcessing {
  public EmailPrintTask(ProcessData processData) : base(processData) {
  }

  /// <summary>
  /// Sets the task type to Print, then runs message and attachment printing for each active print
  /// profile that the request manager allows.
  /// </summary>
  public void PrintEmails(TaskObjects taskObjects, EmailAttachmentSetsO emails, EmailAttachmentSetsRDO emailsRDO) {
    taskObjects.TaskType = Task.Types.Print;
    // This one set is shared across all profiles and email sets, so the one-per-name rule in
    // PrintAttachments applies across the whole call.
    var parsedAttachmentPathsAndNames = new HashSet<string>();
    var parentFolders = taskObjects.EmailInfo.ParentFolders;
    // Kept so each profile starts from the original EmailInfo, because the multi-set branches
    // below replace taskObjects.EmailInfo.
    var originalEmailInfo = taskObjects.EmailInfo;

    // RDO attachment lists are read once per set here, reused by every profile, and released only
    // at the end of the method.
    var attachmentLists = new Dictionary<EmailAttachmentSetRDO, (List<Redemption.RDOAttachment> Regular, List<Redemption.RDOAttachment> Inline)>();

    if (emailsRDO?.Items != null) {
      foreach (var emailRDO in emailsRDO.Items) {
        emailRDO.GetAttachmentLists(out var regularAttachments, out var inlineAttachments);
        attachmentLists.Add(emailRDO, (regularAttachments, inlineAttachments));
      }
    }

    foreach (var profile in from p in _processData.Profiles where p.TaskPrint.Active select p) {
      if (_processData.ProcessRequestManager.GetCanProcess(profile)) {
        taskObjects.Profile = profile;
        taskObjects.EmailInfo = originalEmailInfo;
        // A profile whose filter rejects the mail is still reported, with status NoMatch. Its
        // printer name comes from the message settings when PrintMessage is set and from the
        // attachment settings otherwise.
        if (!taskObjects.Profile.Filter.IsValidMail(taskObjects.EmailInfo)) {
          var taskPrint = new TaskDataPrint {
            Type = profile.TaskPrint.PrintMessage ? TaskDataPrint.Types.Message : TaskDataPrint.Types.Attachment,
            PrinterName = profile.TaskPrint.PrintMessage ? profile.TaskPrint.MessagePrintSettings.PrinterName : profile.TaskPrint.AttachmentPrintSettings.PrinterName,
            ProcessStatus = TaskData.TaskProcessStatus.NoMatch
          };

          _processData.AfterTaskFinished(taskObjects, taskPrint);
          continue;
        }

        if (profile.TaskPrint.PrintMessage) {
          if (emails != null) {
            foreach (var setO in emails.Items) {
              if (_processData.ProcessRequestManager.GetIsValidEmbedding(profile, setO.EmailIsEmbedded)) {
                // Only when there are several sets does each email get its own EmailInfo, built
                // with index -1 and given the original parent folders. With a single set, the
                // original EmailInfo is used as is.
                if (emails.Items.Count != 1) {
                  taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(
                    new EmailInfo(setO.Email, setO.RegularAttachments, _processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));

                  taskObjects.EmailInfo.ParentFolders = parentFolders;
                }

                taskObjects.EMail = setO.Email;
                PrintEmailRDO(taskObjects, profile);
              }
            }
          }

          if (emailsRDO != null) {
            foreach (var setRDO in emailsRDO.Items) {
              if (_processData.ProcessRequestManager.GetIsValidEmbedding(profile, setRDO.EmailIsEmbedded)) {
                if (emailsRDO.Items.Count != 1) {
                  taskObjects.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(
                    new EmailInfo(setRDO.Email, attachmentLists[setRDO].Regular, _processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));

                  taskObjects.EmailInfo.ParentFolders = parentFolders;
                }

                taskObjects.OriginalEMailRDO = setRDO.OriginalEmail;
                taskObjects.EMailRDO = setRDO.Email;
                taskObjects.PathToDecryptedEmail = setRDO.PathToDecryptedEmailRDO;
                PrintEmailRDO(taskObjects, profile);
              }
            }
          }

          // Called once per profile, after all of its message print jobs.
          OutlookHelper.Collect();
        }

        if (profile.TaskPrint.PrintAttachments) {
          if (emails != null) {
            foreach (var setO in emails.Items) {
              if (_processData.ProcessRequestManager.GetIsValidEmbedding(profile, setO.EmailIsEmbedded)) {
                taskObjects.EMail = setO.Email;
                // Zip context is cleared per set so values from a previous archive do not carry
                // over to plain attachments.
                taskObjects.ZipItemInfo = null;
                taskObjects.ZipArchiveName = null;

                foreach (var att in setO.RegularAttachments) {
                  taskObjects.Attachment = att;
                  taskObjects.IsInlineAttachment = false;
                  PrintAttachments(att, null, att.FileName, taskObjects, parsedAttachmentPathsAndNames, profile);
                }

                // Inline attachments are printed only when the profile enables them, and only
                // after the regular attachments.
                if (profile.TaskPrint.ProcessInlineAttachments) {
                  foreach (var att in setO.InlineAttachments) {
                    taskObjects.Attachment = att;
                    taskObjects.IsInlineAttachment = true;
                    PrintAttachments(att, null, att.FileName, taskObjects, parsedAttachmentPathsAndNames, profile);
                  }
                }
              }
            }
          }

          if (emailsRDO != null) {
            foreach (var setRDO in emailsRDO.Items) {
              if (_processData.ProcessRequestManager.GetIsValidEmbedding(profile, setRDO.EmailIsEmbedded)) {
                taskObjects.EMailRDO = setRDO.Email;
                taskObjects.PathToDecryptedEmail = setRDO.PathToDecryptedEmailRDO;
                taskObjects.ZipItemInfo = null;
                taskObjects.ZipArchiveName = null;

                foreach (var att in attachmentLists[setRDO].Regular) {
                  taskObjects.AttachmentRDO = att;
                  taskObjects.IsInlineAttachment = false;
                  PrintAttachments(null, att, att.FileName, taskObjects, parsedAttachmentPathsAndNames, profile);
                }

                if (profile.TaskPrint.ProcessInlineAttachments) {
                  foreach (var att in attachmentLists[setRDO].Inline) {
                    taskObjects.AttachmentRDO = att;
                    taskObjects.IsInlineAttachment = true;
                    PrintAttachments(null, att, att.FileName, taskObjects, parsedAttachmentPathsAndNames, profile);
                  }
                }
              }
            }
          }
        }

        // Leaving the loop here skips all remaining profiles once this profile has processed the
        // email.
        if (profile.General.StopProcessingAfterApplying && _processData.GetEmailHasBeenProcessedByProfile(profile.General.Id)) break;
      }
    }

    // Releases the lists gathered at the start, whatever happened across the profiles.
    foreach (var setRDO in attachmentLists.Keys)
      setRDO.ReleaseAttachmentLists(attachmentLists[setRDO].Regular, attachmentLists[setRDO].Inline);
  }

  /// <summary>
  /// Prints one job and reports it through AfterTaskFinished. It returns whether Printer.Print
  /// succeeded, which stays false if an exception occurs.
  /// </summary>
  private bool PrintTaskItem(TaskObjects taskObjects, TaskDataPrint taskPrint) {
    var success = false;

    try {
      if (Options.Instance.Processing.UseExtraThread) {
        Exception exception = null;
        // On the extra thread, an exception is caught inside the thread so that it can be turned
        // into an error status after Join.
        var thread = new Thread(() => {
          try {
            // The property is read only for its effect before printing, and only when an RDO email
            // is set; the value is discarded.
            if (taskObjects.EMailRDO != null)
              _ = OutlookProvider.GetOutlookInstance(true).SessionForThread;

            success = Printer.Print(taskObjects, taskPrint);
          } catch (Exception e) {
            exception = e;
            ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
          }
        });

        // The thread must be STA before Start, so it is set here.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // Waits until the print has finished, so the result is reported only after the thread
        // has stopped using taskObjects and taskPrint.
        thread.Join();

        // A failure on the extra thread is still reported, with status Error and the exception
        // message.
        if (exception != null) {
          taskPrint.ProcessStatus = TaskData.TaskProcessStatus.Error;
          taskPrint.ErrorMessage = exception.Message;
        }
      } else success = Printer.Print(taskObjects, taskPrint);

      _processData.AfterTaskFinished(taskObjects, taskPrint);
    }
    catch (Exception e) {
      ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
    }

    return success;
  }

  /// <summary>
  /// Used for both Outlook object and RDO emails. It prints the message with the profile's message
  /// printer, print settings and font settings.
  /// </summary>
  private void PrintEmailRDO(TaskObjects taskObjects, Profile profile) {
    var taskPrint = new TaskDataPrint {
      Type = TaskDataPrint.Types.Message,
      PrinterName = profile.TaskPrint.MessagePrintSettings.PrinterName,
      PrintSettings = profile.TaskPrint.MessagePrintSettings,
      UseCustomMessageFontSettings = profile.TaskPrint.UseCustomMessageFontSettings,
      MessageFontSettings = profile.TaskPrint.MessageFontSettings
    };

    PrintTaskItem(taskObjects, taskPrint);
    // Clears the email and attachment references after printing so the next job does not inherit
    // them.
    taskObjects.AttachmentRDO = null;
    taskObjects.Attachment = null;
    taskObjects.OriginalEMailRDO = null;
    taskObjects.EMailRDO = null;
    taskObjects.EMail = null;
  }

  /// <summary>
  /// Prints one attachment, passed as either an Outlook attachment or an RDO attachment. An archive
  /// accepted by the profile's zip options is printed entry by entry; anything else is printed as a
  /// single file.
  /// </summary>
  private void PrintAttachments(Microsoft.Office.Interop.Outlook.Attachment attachment, Redemption.RDOAttachment attachmentRDO, string nameOrFileName, TaskObjects taskObjects, HashSet<string> parsedAttachmentPathsAndNames, Profile profile) {
    var zipOptions = profile.TaskPrint.ZipOptions;

    if ((attachment != null && ZipManager.GetIsValidArchive(zipOptions, attachment)) ||
        attachmentRDO != null && ZipManager.GetIsValidArchive(zipOptions, attachmentRDO)) {
      var zipManager = new ZipManager();
      // If the archive cannot be opened, neither branch prints anything and the attachment is
      // skipped.
      if (zipManager.OpenArchive(attachment, attachmentRDO, nameOrFileName)) {
        try {
          // For example, "docs.zip" gives the archive name "docs", which is kept on taskObjects
          // for every entry job.
          taskObjects.ZipArchiveName = System.IO.Path.GetFileNameWithoutExtension(nameOrFileName);
          // Only file entries are printed; each gets its own job named after the entry, and the
          // one-per-name rule does not apply here.
          foreach (var zipItemInfo in zipManager.GetValidEntries(zipOptions).Where(z => z.IsFile)) {
            taskObjects.ZipItemInfo = zipItemInfo;

            var taskPrint = new TaskDataPrint {
              Type = TaskDataPrint.Types.Attachment,
              AttachmentFileName = zipItemInfo.Name,
              PrinterName = profile.TaskPrint.AttachmentPrintSettings.PrinterName,
              PrintSettings = profile.TaskPrint.AttachmentPrintSettings,
              PlainTextFontSettings = profile.TaskPrint.PlainTextFontSettings
            };

            PrintTaskItem(taskObjects, taskPrint);
          }
          // The finally block still closes the archive after this return.
          return;
        } finally {
          zipManager.CloseArchive();
        }
      }
    } else {
      taskObjects.ZipItemInfo = null;
      taskObjects.ZipArchiveName = null;
      // For example, if two emails both carry "invoice.pdf", only the first is printed, because
      // the second name is already in the set.
      if (profile.TaskPrint.AttachmentPrintSettings.PrintOnlyOneAttachmentPerName) {
        if (parsedAttachmentPathsAndNames.Contains(nameOrFileName))
          return;

        parsedAttachmentPathsAndNames.Add(nameOrFileName);
      }

      var taskPrint = new TaskDataPrint {
        Type = TaskDataPrint.Types.Attachment,
        AttachmentFileName = nameOrFileName,
        PrinterName = profile.TaskPrint.AttachmentPrintSettings.PrinterName,
        PrintSettings = profile.TaskPrint.AttachmentPrintSettings,
        PlainTextFontSettings = profile.TaskPrint.PlainTextFontSettings
      };

      PrintTaskItem(taskObjects, taskPrint);
    }
  }
}
