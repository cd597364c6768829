/*
 * Saves an Outlook email to disk in the format set in the task profile. SaveEmail first turns the
 * "original" format into a concrete type based on the mail's body format. It then sends PDF to
 * FileWriterForPDF, explicit plain text to SaveEmailAsTxtFile and every other listed type to
 * SaveEmailAsFileType. SaveEmailAsFileType writes a temporary file through the Redemption objects
 * when OriginalEMailRDO is set, or through the Outlook item otherwise, then moves that file to
 * taskData.FullPath. SaveEmailAsTxtFile reuses it to make HTML under a temporary path and has Word
 * convert that HTML to UTF-8 text, temporarily repointing taskData.FullPath. Errors go to
 * taskData.ErrorMessage and the error log instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Interop.Word;
using Path = System.IO.Path;
using Redemption;
using System.Text;

namespace CysaVik
{
  /// <summary>
  /// Stateless static helpers; all per-email state travels in the TaskObjects and task data passed
  /// to each method.
  /// </summary>
  public class FileWriterForEmail
  {
    /// <summary>
    /// Picks the concrete save routine for the profile's file type; any exception is caught here
    /// and recorded on taskData.
    /// </summary>
    public static void SaveEmail(TaskObjects taskObjects, IGetTaskDataFullname taskData)
    {
      try
      {
        // Placeholder only; both branches below overwrite it.
        var eMailBodyFormat = Microsoft.Office.Interop.Outlook.OlBodyFormat.olFormatUnspecified;
        var fileType = taskObjects.Profile.TaskSaveEmails.FileType;

        // The Redemption message wins when present; its BodyFormat is cast by number onto the
        // Outlook enum.
        if (taskObjects.EMailRDO != null)
          eMailBodyFormat = (Microsoft.Office.Interop.Outlook.OlBodyFormat)taskObjects.EMailRDO.BodyFormat;
        else
          eMailBodyFormat = taskObjects.EMail.BodyFormat;

        // Resolves olOriginal from the body format, e.g. an HTML mail becomes olHTML and an
        // unspecified one olTXT. The result goes straight to SaveEmailAsFileType, so a resolved
        // olTXT does not take the Word-based text route at 62.
        if (fileType == TaskSaveEmails.FileTypes.olOriginal)
        {
          switch (eMailBodyFormat)
          {
            case OlBodyFormat.olFormatPlain:
              fileType = TaskSaveEmails.FileTypes.olTXT;
              break;
            case OlBodyFormat.olFormatRichText:
              fileType = TaskSaveEmails.FileTypes.olRTF;
              break;
            case OlBodyFormat.olFormatHTML:
              fileType = TaskSaveEmails.FileTypes.olHTML;
              break;
            case OlBodyFormat.olFormatUnspecified:
              fileType = TaskSaveEmails.FileTypes.olTXT;
              break;
            // Any other body format leaves fileType as olOriginal and passes it on unchanged.
            default:
              break;
          }

          SaveEmailAsFileType(taskObjects, taskData, fileType);
        }
        else if (new List<TaskSaveEmails.FileTypes>() { TaskSaveEmails.FileTypes.olMSG, TaskSaveEmails.FileTypes.olMSGEncryptionRetained,
                     TaskSaveEmails.FileTypes.olMSGUnicode, TaskSaveEmails.FileTypes.olMSGUnicodeEncryptionRetained,
                     TaskSaveEmails.FileTypes.olRFC822, TaskSaveEmails.FileTypes.olRFC822EncryptionRetained,
                     TaskSaveEmails.FileTypes.olTemplate }.Contains(fileType))
        {
          // MSG, RFC822 and template variants all use the generic save, which decides per variant
          // whether encryption is kept.
          SaveEmailAsFileType(taskObjects, taskData, fileType);
        }
        else if (new List<TaskSaveEmails.FileTypes>() { TaskSaveEmails.FileTypes.olTXT }.Contains(fileType))
        {
          // Only an explicitly configured olTXT reaches the Word-based text conversion.
          SaveEmailAsTxtFile(taskObjects, taskData, fileType);
        }
        else if (new List<TaskSaveEmails.FileTypes>() { TaskSaveEmails.FileTypes.olRTF, TaskSaveEmails.FileTypes.olDoc }.Contains(fileType))
        {
          SaveEmailAsFileType(taskObjects, taskData, fileType);
        }
        else if (new List<TaskSaveEmails.FileTypes>() { TaskSaveEmails.FileTypes.olHTML, TaskSaveEmails.FileTypes.olMHTML }.Contains(fileType))
        {
          SaveEmailAsFileType(taskObjects, taskData, fileType);
        }
        else if (fileType == TaskSaveEmails.FileTypes.olPdf)
        {
          // PDF is written entirely by FileWriterForPDF; a type matched by no branch writes
          // nothing and leaves taskData as it was.
          FileWriterForPDF.SaveEmailAsPDFFile(taskObjects, taskData);
        }
      }
      catch (System.Exception ex)
      {
        // Takes the inner exception's message when there is one, otherwise the exception's own.
        taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
        ErrorLog.Instance.Add(new ErrorLogItem(ex));
      }
    }

    /// <summary>
    /// Produces the requested file at a temporary name, then moves it to taskData.FullPath and sets
    /// Success. Three source cases: an encrypted original Redemption message, an unencrypted
    /// Redemption message, or only the Outlook item.
    /// </summary>
    protected static void SaveEmailAsFileType(TaskObjects taskObjects, IGetTaskDataFullname taskData, TaskSaveEmails.FileTypes fileType)
    {
      // Both temporary names are created up front so the cleanup at the end can delete them
      // whichever branch ran; branches may reassign them, e.g. to an .eml name or an .htm beside
      // the target.
      string tempFilename = AppData.GetTempFileName() + ".msg";
      string tempFilenameUnicode = AppData.GetTempFileName() + ".msg";
      try
      {
        // Encrypted original asked for an MSG or RFC822 type: "EncryptionRetained" variants save
        // OriginalEMailRDO, while the plain variants use EMailRDO or the decrypted copy.
        if (taskObjects.OriginalEMailRDO is RDOEncryptedMessage
          && new[] { TaskSaveEmails.FileTypes.olMSG, TaskSaveEmails.FileTypes.olMSGEncryptionRetained,
          TaskSaveEmails.FileTypes.olMSGUnicode, TaskSaveEmails.FileTypes.olMSGUnicodeEncryptionRetained,
          TaskSaveEmails.FileTypes.olRFC822, TaskSaveEmails.FileTypes.olRFC822EncryptionRetained }.Contains(fileType))
        {
          if (fileType == TaskSaveEmails.FileTypes.olMSGEncryptionRetained)
          {
            taskObjects.OriginalEMailRDO.SaveAs(tempFilename, rdoSaveAsType.olMSG);
          }
          else if (fileType == TaskSaveEmails.FileTypes.olMSGUnicodeEncryptionRetained)
          {
            taskObjects.OriginalEMailRDO.SaveAs(tempFilename, rdoSaveAsType.olMSGUnicode);
          }
          else if (fileType == TaskSaveEmails.FileTypes.olRFC822EncryptionRetained)
          {
            // RFC822 output needs an .eml name instead of the preset .msg one.
            tempFilename = AppData.GetTempFileName() + ".eml";
            taskObjects.OriginalEMailRDO.SaveAs(tempFilename, rdoSaveAsType.olRFC822);
          }
          else if (fileType == TaskSaveEmails.FileTypes.olRFC822)
          {
            tempFilename = AppData.GetTempFileName() + ".eml";
            // Unlike the retained variant above, plain RFC822 is written from EMailRDO rather than
            // from the encrypted original.
            taskObjects.EMailRDO.SaveAs(tempFilename, rdoSaveAsType.olRFC822);
          }
          else if (!string.IsNullOrEmpty(taskObjects.PathToDecryptedEmail))
          {
            // Only olMSG and olMSGUnicode get this far; an existing decrypted file is copied as it
            // is for either of them.
            System.IO.File.Copy(taskObjects.PathToDecryptedEmail, tempFilename, true);
          }
          else
          {
            // FileTypes values are cast straight to rdoSaveAsType, so their numbers must line up.
            taskObjects.EMailRDO.SaveAs(tempFilename, (rdoSaveAsType)fileType);
          }
        }
        else if (taskObjects.OriginalEMailRDO != null)
        {
          if (fileType == TaskSaveEmails.FileTypes.olHTML || fileType == TaskSaveEmails.FileTypes.olMHTML)
          {
            // HTML and MHTML are written beside the target as .htm rather than in the temp folder,
            // and moved to FullPath afterwards.
            tempFilename = Path.Combine(Path.GetDirectoryName(taskData.FullPath), Path.GetFileNameWithoutExtension(taskData.FullPath) + ".htm");

            // Embedding images requires a Unicode MSG that is reopened through the Redemption
            // session and saved with olHTMLEmbeddedImages.
            if (Options.Instance.Processing.EmbedImagesInHTMLFiles)
            {
              tempFilenameUnicode = AppData.GetTempFileName() + ".msg";
              if (!string.IsNullOrEmpty(taskObjects.PathToDecryptedEmail))
                System.IO.File.Copy(taskObjects.PathToDecryptedEmail, tempFilenameUnicode, true);
              else
                taskObjects.EMailRDO.SaveAs(tempFilenameUnicode, rdoSaveAsType.olMSGUnicode);
              bool bFileIsAvailable;
              // Waits until the MSG file can be accessed before the session opens it.
              FileHelper.WaitUntilFileIsAvailable(tempFilenameUnicode, out bFileIsAvailable);

              var tempRDOMailUnicode = OutlookProvider.GetOutlookInstance().Session.GetMessageFromMsgFile(tempFilenameUnicode);

              if (fileType == TaskSaveEmails.FileTypes.olHTML)
              {
                tempRDOMailUnicode.SaveAs(tempFilename, rdoSaveAsType.olHTMLEmbeddedImages);

                // Convert HTML file to UTF-8 in case Outlook did not set the correct HTML character encoding (munged Umlauts)
                if (tempRDOMailUnicode.InternetCodepage != (int)Encoding.UTF8.CodePage)
                {
                  string htmlCode = System.IO.File.ReadAllText(tempFilename);
                  if (htmlCode != null)
                  {
                    // Re-saves with the UTF-8 codepage only when the HTML contains one of these
                    // characters, e.g. a codepage-1252 mail with "Grüße" is written again as
                    // UTF-8.
                    if (new[] { "ö", "ä", "ü", "Ö", "Ä", "Ü", "ß" }.Any(x => htmlCode.Contains(x)))
                    {
                      tempRDOMailUnicode.InternetCodepage = (int)Encoding.UTF8.CodePage;
                      tempRDOMailUnicode.SaveAs(tempFilename, rdoSaveAsType.olHTMLEmbeddedImages);
                    }
                  }
                }
                // The temporary message is deleted before the HTML is post-processed; the .msg
                // file itself is removed in the final cleanup.
                tempRDOMailUnicode.Delete();

                bool bFileIsAvailableHTML;
                FileHelper.WaitUntilFileIsAvailable(tempFilename, out bFileIsAvailableHTML);
                // Once the HTML file is accessible, FileWriterHTMLHelper.ReintegrateHeaderIntoBody
                // post-processes it.
                FileWriterHTMLHelper.ReintegrateHeaderIntoBody(tempFilename);
              }
              else
              {
                // MHTML with the embed option is saved through the cast type, with no codepage
                // check.
                tempRDOMailUnicode.SaveAs(tempFilename, (rdoSaveAsType)fileType);
                tempRDOMailUnicode.Delete();
              }
            }
            else
            {
              // Without embedding, a decrypted copy is reopened when one exists; otherwise
              // EMailRDO saves directly.
              if (!string.IsNullOrEmpty(taskObjects.PathToDecryptedEmail))
              {
                System.IO.File.Copy(taskObjects.PathToDecryptedEmail, tempFilenameUnicode, true);

                var tempRDOMailUnicode = OutlookProvider.GetOutlookInstance().Session.GetMessageFromMsgFile(tempFilenameUnicode);
                tempRDOMailUnicode.SaveAs(tempFilename, (rdoSaveAsType)fileType);
                tempRDOMailUnicode.Delete();
              }
              else
              {
                taskObjects.EMailRDO.SaveAs(tempFilename, (rdoSaveAsType)fileType);
              }
            }
          }
          else if (fileType == TaskSaveEmails.FileTypes.olRFC822 || fileType == TaskSaveEmails.FileTypes.olRFC822EncryptionRetained)
          {
            tempFilename = AppData.GetTempFileName() + ".eml";
            taskObjects.OriginalEMailRDO.SaveAs(tempFilename, rdoSaveAsType.olRFC822);
          }
          else if (fileType == TaskSaveEmails.FileTypes.olMSGEncryptionRetained)
          {
            taskObjects.OriginalEMailRDO.SaveAs(tempFilename, rdoSaveAsType.olMSG);
          }
          else if (fileType == TaskSaveEmails.FileTypes.olMSGUnicodeEncryptionRetained)
          {
            taskObjects.OriginalEMailRDO.SaveAs(tempFilename, rdoSaveAsType.olMSGUnicode);
          }
          else
          {
            // Remaining types such as olMSG, olMSGUnicode, olRTF, olDoc and olTemplate are saved
            // from EMailRDO through the numeric cast.
            taskObjects.EMailRDO.SaveAs(tempFilename, (rdoSaveAsType)fileType);
          }
        }
        else
        {
          // Outlook-only path: with no Redemption original, "EncryptionRetained" variants are
          // saved like their plain counterparts.
          if (fileType == TaskSaveEmails.FileTypes.olMSG || fileType == TaskSaveEmails.FileTypes.olMSGEncryptionRetained)
          {
            taskObjects.EMail.SaveAs(tempFilename, Microsoft.Office.Interop.Outlook.OlSaveAsType.olMSG);
          }
          else if (fileType == TaskSaveEmails.FileTypes.olMSGUnicode || fileType == TaskSaveEmails.FileTypes.olMSGUnicodeEncryptionRetained)
          {
            taskObjects.EMail.SaveAs(tempFilename, Microsoft.Office.Interop.Outlook.OlSaveAsType.olMSGUnicode);
          }
          else if (fileType == TaskSaveEmails.FileTypes.olRFC822 || fileType == TaskSaveEmails.FileTypes.olRFC822EncryptionRetained)
          {
            // Outlook cannot write RFC822 here, so the item goes to a Unicode MSG that Redemption
            // reloads and saves as .eml.
            tempFilenameUnicode = AppData.GetTempFileName() + ".msg";
            taskObjects.EMail.SaveAs(tempFilenameUnicode, Microsoft.Office.Interop.Outlook.OlSaveAsType.olMSGUnicode);

            bool bFileIsAvailable;
            FileHelper.WaitUntilFileIsAvailable(tempFilenameUnicode, out bFileIsAvailable);

            var tempRDOMailUnicode = OutlookProvider.GetOutlookInstance().Session.GetMessageFromMsgFile(tempFilenameUnicode);
            tempFilename = AppData.GetTempFileName() + ".eml";
            tempRDOMailUnicode.SaveAs(tempFilename, rdoSaveAsType.olRFC822);
            tempRDOMailUnicode.Delete();
          }
          else if (fileType == TaskSaveEmails.FileTypes.olHTML && Options.Instance.Processing.EmbedImagesInHTMLFiles)
          {
            tempFilenameUnicode = AppData.GetTempFileName() + ".msg";
            taskObjects.EMail.SaveAs(tempFilenameUnicode, Microsoft.Office.Interop.Outlook.OlSaveAsType.olMSGUnicode);
            tempFilename = Path.Combine(Path.GetDirectoryName(taskData.FullPath), Path.GetFileNameWithoutExtension(taskData.FullPath) + ".htm");

            bool bFileIsAvailable;
            FileHelper.WaitUntilFileIsAvailable(tempFilenameUnicode, out bFileIsAvailable);

            var tempRDOMailUnicode = OutlookProvider.GetOutlookInstance().Session.GetMessageFromMsgFile(tempFilenameUnicode);
            tempRDOMailUnicode.SaveAs(tempFilename, rdoSaveAsType.olHTMLEmbeddedImages);

            // Convert HTML file to UTF-8 in case Outlook did not set the correct HTML character encoding (munged Umlauts)
            if (tempRDOMailUnicode.InternetCodepage != (int)Encoding.UTF8.CodePage)
            {
              string htmlCode = System.IO.File.ReadAllText(tempFilename);
              if (htmlCode != null)
              {
                if (new[] { "ö", "ä", "ü", "Ö", "Ä", "Ü", "ß" }.Any(x => htmlCode.Contains(x)))
                {
                  tempRDOMailUnicode.InternetCodepage = (int)Encoding.UTF8.CodePage;
                  tempRDOMailUnicode.SaveAs(tempFilename, rdoSaveAsType.olHTMLEmbeddedImages);
                }
              }
            }
            tempRDOMailUnicode.Delete();

            bool bFileIsAvailableHTML;
            FileHelper.WaitUntilFileIsAvailable(tempFilename, out bFileIsAvailableHTML);
            FileWriterHTMLHelper.ReintegrateHeaderIntoBody(tempFilename);
          }
          else
          {
            // 0) Save email as unicode msg file in order to achieve best results with Item.CreateFromTemplate()
            // https://learn.microsoft.com/en-us/office/vba/outlook/how-to/communication/save-save-as-send-outlook-items?tabs=csharp
            taskObjects.EMail.SaveAs(tempFilename, OlSaveAsType.olMSGUnicode);

            // 1.) Create template object from email
            bool bFileIsAvailable;
            // The MSG must be accessible before Outlook builds an item from it; it is deleted
            // right after, and tempFilename is then reused for the output name.
            FileHelper.WaitUntilFileIsAvailable(tempFilename, out bFileIsAvailable);
            dynamic mailItem = OutlookProvider.GetOutlookInstance().OutlookApplication.CreateItemFromTemplate(tempFilename);
            FileHelper.DeleteFile(tempFilename);

            // 2.) Set template inspector file paths
            if (fileType == TaskSaveEmails.FileTypes.olHTML || fileType == TaskSaveEmails.FileTypes.olMHTML)
              tempFilename = Path.Combine(Path.GetDirectoryName(taskData.FullPath), Path.GetFileNameWithoutExtension(taskData.FullPath) + ".htm");
            else
              tempFilename = AppData.GetTempFileName();

            // 3.) Select given email inspector to activate it, otherwise only item specific settings are applied but not for the whole inspector
            try
            {
              // A failure to display the item is ignored so that SaveAs still runs.
              mailItem.Display(false);
            }
            catch { }

            // 4.) Call SaveAs to apply formatting specific stuff, e.g. table formatting, displayed attachments, fonts, image alignment, ...
            mailItem.SaveAs(tempFilename, (OlSaveAsType)fileType);

            // 5.) Close item
            mailItem.Close(OlInspectorClose.olDiscard);
          }
        }
        // Reached only if no branch threw, so Success is never set after an error; the received
        // date is handed on with the move.
        FileHelper.MoveTempFile(tempFilename, taskData.FullPath, taskObjects.EmailInfo.ReceivedDate);
        taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
      }
      catch (System.Exception ex)
      {
        taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
        ErrorLog.Instance.Add(new ErrorLogItem(ex));
      }

      // Runs after success and after failure; after a successful move the temporary name may
      // already be gone.
      FileHelper.DeleteFilesWithoutWaiting(new[] { tempFilename });
      FileHelper.DeleteFilesWithoutWaiting(new[] { tempFilenameUnicode });
    }

    /// <summary>
    /// Converts via HTML and Word to UTF-8 text at the original FullPath. If the HTML is missing or
    /// Word fails, it falls back to SaveEmailAsFileType with the given type.
    /// </summary>
    public static void SaveEmailAsTxtFile(TaskObjects taskObjects, IGetTaskDataFullname taskData, TaskSaveEmails.FileTypes fileType)
    {
      // FullPath is repointed to a temporary HTML file below, so the real target is kept to be
      // restored on every exit path.
      string originalFullPath = taskData.FullPath;

      try
      {
        // 1.) save mail as HTML
        string TempFilename = string.Format("{0}_AEPTxt", Stopwatch.GetTimestamp());
        // A timestamp-based name, e.g. "<ticks>_AEPTxt.html", also identifies the "_files" folder
        // removed at 385.
        string TempFileWordname = AppData.GetTempPath(TempFilename + ".html");
        taskData.FullPath = TempFileWordname;
        // The HTML save reuses the normal writer, which sets Success itself.
        SaveEmailAsFileType(taskObjects, taskData, TaskSaveEmails.FileTypes.olHTML);
        // Reset to Error so that only a completed Word conversion marks the task successful.
        taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;

        // No HTML file means the conversion cannot run; the else branch falls back to the generic
        // save.
        if (System.IO.File.Exists(taskData.FullPath))
        {
          // 2.) read word file contents
          Document doc = null;
          try
          {
            var wordDocs = WordProvider.GetWordInstance().Documents;

            // Open without adding the file to the recent files and without showing the document
            object fileName = taskData.FullPath;

            // Opened invisibly and kept off Word's recent-files list.
            doc = wordDocs.Open(ref fileName, AddToRecentFiles: false, Visible: false);
            // Pauses after opening and after saving for the time given by AppData.GetWordPause.
            System.Threading.Thread.Sleep(AppData.GetWordPause());

            // Save as txt
            object newFileName = originalFullPath;
            // Unicode text with UTF-8 encoding is written straight to the real target; every other
            // SaveAs2 argument is Type.Missing, leaving Word's defaults.
            object fileFormat = WdSaveFormat.wdFormatUnicodeText;
            object lockComments = Type.Missing;
            object password = Type.Missing;
            object addToRecentFiles = Type.Missing;
            object writePassword = Type.Missing;
            object readOnlyRecommended = Type.Missing;
            object embedTrueTypeFonts = Type.Missing;
            object saveNativePictureFormat = Type.Missing;
            object saveFormsData = Type.Missing;
            object saveAsAOCELetter = Type.Missing;
            object encoding = Microsoft.Office.Core.MsoEncoding.msoEncodingUTF8;
            object insertLineBreaks = Type.Missing;
            object allowSubstitutions = Type.Missing;
            object lineEnding = Type.Missing;
            object addBiDiMarks = Type.Missing;
            object compatibilityMode = Type.Missing;
            doc.SaveAs2(ref newFileName, ref fileFormat, ref lockComments, ref password, ref addToRecentFiles, ref writePassword,
              ref readOnlyRecommended, ref embedTrueTypeFonts, ref saveNativePictureFormat, ref saveFormsData, ref saveAsAOCELetter,
              ref encoding, ref insertLineBreaks, ref allowSubstitutions, ref lineEnding, ref addBiDiMarks, ref compatibilityMode);
            System.Threading.Thread.Sleep(AppData.GetWordPause());

            // The text is already saved, so a failing close only kills the latest Word process and
            // the method continues to Success.
            try
            {
              // Close the Word document, but leave the Word application open.
              object saveChanges = WdSaveOptions.wdDoNotSaveChanges;
              object originalFormat = Type.Missing;
              object routeDocument = Type.Missing;
              doc.Close(ref saveChanges, ref originalFormat, ref routeDocument);
            }
            catch
            {
              WordProvider.KillLatestWordProcess();
            }
          }
          catch (System.Exception ex)
          {
            // On failure, the document is closed without saving if it opened, Word is killed, and
            // the rethrow reaches the outer catch, which falls back.
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
            if (doc != null)
            {
              try
              {
                object saveChanges = WdSaveOptions.wdDoNotSaveChanges;
                object originalFormat = Type.Missing;
                object routeDocument = Type.Missing;
                doc.Close(ref saveChanges, ref originalFormat, ref routeDocument);
              }
              catch { }
            }
            WordProvider.KillLatestWordProcess();
            throw;
          }

          // Clean up
          FileHelper.DeleteFile(TempFileWordname);
          // Removes any companion folder named after the temporary HTML file; deletion errors are
          // ignored.
          foreach (var strDirName in System.IO.Directory.EnumerateDirectories(AppData.GetTempDirectory(), TempFilename + "_files"))
          {
            try { System.IO.Directory.Delete(strDirName, true); }
            catch { }
          }

          // Restores the real target before setting its date and marking Success.
          taskData.FullPath = originalFullPath;
          FileHelper.SetFileDate(taskData.FullPath, taskObjects.EmailInfo.ReceivedDate);
          taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
        }
        else
        {
          taskData.FullPath = originalFullPath;
          SaveEmailAsFileType(taskObjects, taskData, fileType);
        }
      }
      catch
      {
        // Any failure restores the target and retries with the generic save using the same
        // fileType, which goes through the numeric rdoSaveAsType cast there.
        taskData.FullPath = originalFullPath;
        SaveEmailAsFileType(taskObjects, taskData, fileType);
      }
    }
  }
}
