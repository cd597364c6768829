/*
 * Writes one email's data into a row of a configured SQL Server table. Save checks the profile's
 * mail filter. doSave then loads the table's current columns and asks SQLServerEntryWriter whether
 * an entry already exists. It applies the Cancel or Overwrite option, fills MessageDataTable
 * through saveProperties, and writes the entry. Column values come from EmailInfo or from
 * temporary files made from one of three sources: the Outlook item EMail, a decrypted file path,
 * or the Redemption item EMailRDO. Results go into taskData's ProcessStatus and ErrorMessage, and
 * temp files sit in one subfolder of the app temp directory and are deleted after use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using Redemption;
using Rebex;
using Rebex.Mail;
using Decryption;
using Attachment = Microsoft.Office.Interop.Outlook.Attachment;
using Attachments = Microsoft.Office.Interop.Outlook.Attachments;

namespace CysaVik
{
	public class DBWriter
	{
		public DBWriter()
		{
		}

		/// <summary>
		/// Returns true only when the status ends as Success. A mail rejected by the filter ends as
		/// NoMatch and returns false. OutlookHelper.Collect runs on both paths.
		/// </summary>
		public static bool Save(TaskObjects taskObjects, TaskDataSaveToDB taskData)
		{
			if (taskObjects.Profile.Filter.IsValidMail(taskObjects.EmailInfo))
			{
				doSave(taskObjects, taskData);
			}
			else
			{
				taskData.ProcessStatus = TaskData.TaskProcessStatus.NoMatch;
			}

			OutlookHelper.Collect();
			return taskData.ProcessStatus == TaskData.TaskProcessStatus.Success;
		}

		private static void doSave(TaskObjects taskObjects, TaskDataSaveToDB taskData)
		{
			// The status starts as Error, so every early return below leaves Error unless it sets
			// another status. Only the last line of the try sets Success.
			taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;

			try
			{
				var taskSetting = taskObjects.Profile.TaskSaveToDB;
				var sqlServerSettings = taskSetting.DBStorageOptions.SQLServerSettings;
				// The table name is the database name and table name joined by a dot. For example,
				// "Mail" and "Messages" give "Mail.Messages".
				taskData.TableName = sqlServerSettings.DatabaseName + "." + sqlServerSettings.TableName;

				string message;
				// The column metadata must be loaded into MessageDataTable first, because
				// saveProperties sets values on those columns and the entry writer reads them.
				if (!SQLServerInfo.TryReadCurrentColumnsIntoMessageDataTable(sqlServerSettings, out message))
				{
					taskData.ErrorMessage = message;
					return;
				}

				SQLServerEntryWriter entryWriter = new SQLServerEntryWriter(taskObjects);

				bool entryExists;
				if (!entryWriter.TryGetEntryAlreadyExists(out entryExists, out message))
				{
					taskData.ErrorMessage = message;
					return;
				}

				// With Cancel, an existing entry stops the save as NotOverwritten. With Overwrite,
				// the old entries are deleted first. Any other option falls through and writes a
				// further entry alongside the existing one.
				if (entryExists)
				{
					if (taskSetting.EntryExistsOption == TaskSaveToDB.EntryExistsOptions.Cancel)
					{
						taskData.ProcessStatus = TaskData.TaskProcessStatus.NotOverwritten;
						return;
					}
					else if (taskSetting.EntryExistsOption == TaskSaveToDB.EntryExistsOptions.Overwrite)
					{
						if (!entryWriter.TryDeleteOldEntries(out message))
						{
							taskData.ErrorMessage = message;
							return;
						}
					}
				}

				// The || short-circuits, so TryWriteEntry runs only after every property was
				// filled. When saveProperties fails, its message is the one reported.
				if (!saveProperties(taskObjects, out message) || !entryWriter.TryWriteEntry(out message))
				{
					taskData.ErrorMessage = message;
					return;
				}

				taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
			}
			catch (System.Exception ex)
			{
				// Reports the inner exception's message when there is one, otherwise the
				// exception's own message; the full exception goes to the error log.
				taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
		}

		private static bool saveProperties(TaskObjects taskObjects, out string message)
		{
			message = string.Empty;

			try
			{
				var emailInfo = taskObjects.EmailInfo;
				var table = taskObjects.Profile.TaskSaveToDB.DBStorageOptions.SQLServerSettings.MessageDataTable;

				string internetMessageId;
				// The message id is looked up in the transport headers only when EmailInfo has
				// none. The found id is written back into EmailInfo. A failed lookup does not stop
				// the save; the column then gets the empty value.
				if (string.IsNullOrEmpty(emailInfo.MessageId) && tryGetInternetMessageID(taskObjects, out internetMessageId, out message))
				{
					emailInfo.MessageId = internetMessageId;
				}

				table.MessageId.Value = emailInfo.MessageId;
				table.OutlookId.Value = emailInfo.EmailId;

				table.Subject.Value = emailInfo.Subject;
				table.TransmissionDate.Value = emailInfo.ReceivedDate;
				table.SenderAddress.Value = emailInfo.Sender.Address;
				table.SenderName.Value = emailInfo.Sender.Name;

				// To and CC entries are joined with "; ". For example, recipients A and B give "A;
				// B". With no recipients of that type, the value is an empty string.
				table.RecipientNames.Value = string.Join("; ", emailInfo.Recipients.Where(_ => _.RecipientType == EmailInfo.AdressInfo.RecipientTypes.To).Select(_ => _.Name));
				table.RecipientAddresses.Value = string.Join("; ", emailInfo.Recipients.Where(_ => _.RecipientType == EmailInfo.AdressInfo.RecipientTypes.To).Select(_ => _.Address));

				table.CCRecipientNames.Value = string.Join("; ", emailInfo.Recipients.Where(_ => _.RecipientType == EmailInfo.AdressInfo.RecipientTypes.CC).Select(_ => _.Name));
				table.CCRecipientAddresses.Value = string.Join("; ", emailInfo.Recipients.Where(_ => _.RecipientType == EmailInfo.AdressInfo.RecipientTypes.CC).Select(_ => _.Address));

				string messageText;
				// The message text is required, and failing to get it aborts the whole save. The
				// optional columns below are read only when Enabled.
				if (!tryGetMessageText(taskObjects, out messageText, out message))
				{
					return false;
				}
				table.MessageText.Value = messageText;

				if (table.MSGFile.Enabled)
				{
					byte[] messageFile;
					if (!tryGetMSGFileContent(taskObjects, out messageFile, out message))
					{
						return false;
					}
					table.MSGFile.Value = messageFile;
				}

				// When only the name column is enabled, the attachment is still saved and read,
				// but only its name is stored.
				if (table.PrimaryAttachment.Enabled)
				{
					byte[] attachment;
					string attachmentName;
					if (!tryGetPrimaryAttachment(taskObjects, out attachment, out attachmentName, out message)) { return false; }
					table.PrimaryAttachment.Value = attachment;
					table.NameOfPrimaryAttachment.Value = attachmentName;
				}
				else if (table.NameOfPrimaryAttachment.Enabled)
				{
					byte[] attachment;
					string attachmentName;
					if (!tryGetPrimaryAttachment(taskObjects, out attachment, out attachmentName, out message)) { return false; }
					table.NameOfPrimaryAttachment.Value = attachmentName;
				}

				if (table.AttachmentsAsZIPFile.Enabled)
				{
					byte[] attachmentsAsZIP;
					if (!tryGetAttachmentsAsZIP(taskObjects, out attachmentsAsZIP, out message)) { return false; }
					table.AttachmentsAsZIPFile.Value = attachmentsAsZIP;
				}

				return true;
			}
			catch (System.Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
				message = (ex.InnerException ?? ex).Message;
			}

			return false;
		}

		private static bool tryGetInternetMessageID(TaskObjects taskObjects, out string internetMessageId, out string message)
		{
			internetMessageId = string.Empty;
			message = string.Empty;

			bool success = false;

			// The file name is the current Stopwatch tick count, for example 123456789.msg, inside
			// the DBWriter temp folder.
			string fileName = string.Format("{0}.msg", Stopwatch.GetTimestamp());
			
			var pathPreset = Path.Combine(GetTempPath(), fileName);
			
			try
			{
				// The sources are tried in this order: the Outlook item, then a copy of the
				// decrypted file, then the Redemption item. tryGetMSGFileContent uses the same
				// order.
				if (taskObjects.EMail != null)
				{
					taskObjects.EMail.SaveAs(pathPreset);
				}
				else if (!string.IsNullOrEmpty(taskObjects.PathToDecryptedEmail))
				{
					File.Copy(taskObjects.PathToDecryptedEmail, pathPreset, true);
				}
				else
				{
					taskObjects.EMailRDO.SaveAs(pathPreset);
				}

				Rebex.Licensing.Key =
					Cryptography.DecryptFromByteArray(
						Cryptography.GetBytesFromHexString("<REBEX_LICENSE_KEY_HEX>"),
						"<REBEX_LICENSE_KEY_PASSWORD>");

				bool waitFlag;
				// Waits until the saved file can be opened before MsgMessage loads it.
				FileHelper.WaitUntilFileIsAvailable(pathPreset, out waitFlag, 10);
				var messageFile = new MsgMessage();
				messageFile.Load(pathPreset);

				// The header block is split into lines, and the first line starting with
				// "Message-ID:" is used. For example, "Message-ID: <abc@host>" yields
				// "<abc@host>". With no such line the id stays empty, and success is still true.
				var messageSourceLines = TextHelper.GetTextAsStringList(messageFile.Properties.GetValue<string>(MsgPropertyTag.PR_TRANSPORT_MESSAGE_HEADERS), true);
				string internetMessageIdEntry = "Message-ID:";
				var internetMessageIdLine = messageSourceLines.FirstOrDefault(_ => _.StartsWith(internetMessageIdEntry));
				if (internetMessageIdLine != null)
				{
					internetMessageId = internetMessageIdLine.Trim().Replace(internetMessageIdEntry, string.Empty).Trim();
				}

				success = true;
			}
			catch
			{
			}
			finally
			{
				// Removes the temp .msg file whether loading succeeded or threw.
				FileHelper.DeleteFilesWithoutWaiting(new string[] { pathPreset });
			}

			return success;
		}

		private static bool tryGetMessageText(TaskObjects taskObjects, out string messageText, out string message)
		{
			messageText = string.Empty;
			message = string.Empty;

			string fileName = string.Format("{0}.txt", Stopwatch.GetTimestamp());

			// TaskDataSaveEmails serves only to carry the target path and the status and error
			// that SaveEmailAsTxtFile sets.
			IGetTaskDataFullname savedFile = new TaskDataSaveEmails
			{
				FullPath = Path.Combine(GetTempPath(), fileName)
			};

			try
			{
				FileWriterForEmail.SaveEmailAsTxtFile(taskObjects, savedFile, TaskSaveEmails.FileTypes.olTXT);

				// A text export that fails passes its error message up, and the finally block
				// below still deletes the target path.
				if (savedFile.ProcessStatus != TaskData.TaskProcessStatus.Success)
				{
					message = savedFile.ErrorMessage;
					return false;
				}

				messageText = File.ReadAllText(savedFile.FullPath, System.Text.Encoding.UTF8);
				if (taskObjects.Profile.TaskSaveToDB.RemoveHeaderFromMessageText)
				{
					var textLines = TextHelper.GetTextAsStringList(messageText, true);
					// Drops every line up to and including the first blank line. For example,
					// "From: x", "Subject: y", "", "Body" leaves only "Body". Text with no blank
					// line ends up empty.
					textLines = textLines.SkipWhile(_ => !string.IsNullOrWhiteSpace(_)).Skip(1).ToList();
					messageText = string.Join(Environment.NewLine, textLines);
				}

				return true;
			}
			finally
			{
				FileHelper.DeleteFilesWithoutWaiting(new string[] { savedFile.FullPath });
			}
		}

		/// <summary>
		/// Returns the raw .msg bytes from the same three sources. An exception reaches
		/// saveProperties' catch after the temp file has been deleted.
		/// </summary>
		private static bool tryGetMSGFileContent(TaskObjects taskObjects, out byte[] messageFile, out string message)
		{
			messageFile = null;
			message = string.Empty;

			bool success = false;

			string fileName = string.Format("{0}.msg", Stopwatch.GetTimestamp());

			var pathPreset = Path.Combine(GetTempPath(), fileName);

			try
			{
				if (taskObjects.EMail != null)
				{
					taskObjects.EMail.SaveAs(pathPreset);
				}
				else if (!string.IsNullOrEmpty(taskObjects.PathToDecryptedEmail))
				{
					File.Copy(taskObjects.PathToDecryptedEmail, pathPreset, true);
				}
				else
				{
					taskObjects.EMailRDO.SaveAs(pathPreset);
				}

				messageFile = File.ReadAllBytes(pathPreset);

				success = true;
			}
			finally
			{
				FileHelper.DeleteFilesWithoutWaiting(new string[] { pathPreset });
			}

			return success;
		}

		/// <summary>
		/// The primary attachment is the first valid attachment that passes the profile's regular
		/// attachment filter. The Outlook item is searched first, and the Redemption item only when
		/// nothing was found there.
		/// </summary>
		private static bool tryGetPrimaryAttachment(TaskObjects taskObjects, out byte[] attachment, out string attachmentName, out string message)
		{
			attachment = null;
			attachmentName = string.Empty;
			message = string.Empty;

			bool found = false;
			string path = string.Empty;

			try
			{
				var filter = taskObjects.Profile.TaskSaveToDB.AttachmentFilters.FilterRegular;

				// Step 1: Get first valid normal attachment as primary attachment

				if (taskObjects.EMail != null)
				{
					var attachments = taskObjects.EMail.Attachments;
					if (attachments != null)
					{
						var allValidAttachments = getValidAttachments(taskObjects, attachments);
						if (allValidAttachments != null)
						{
							var primaryAttachment = allValidAttachments.FirstOrDefault(_ => filter.GetIsValidAttachmentO(taskObjects.EMail, _));
							if (primaryAttachment != null)
							{
								path = getAttachmentTempPath(primaryAttachment.FileName);
								primaryAttachment.SaveAsFile(path);
								attachment = File.ReadAllBytes(path);
								attachmentName = primaryAttachment.FileName;

								found = true;
							}
						}
					}
				}

				if (!found && taskObjects.EMailRDO != null)
				{
					var primaryAttachment = getValidAttachments(taskObjects).FirstOrDefault(_ => filter.GetIsValidAttachmentRDO(_));
					if (primaryAttachment != null)
					{
						path = getAttachmentTempPath(primaryAttachment.FileName);
						primaryAttachment.SaveAsFile(path);
						attachment = File.ReadAllBytes(path);
						attachmentName = primaryAttachment.FileName;

						found = true;
					}
				}

				// When the attachment is required and none was found, the method returns false
				// with ErrorNoAttachmentFound.
				if (!found && !taskObjects.Profile.TaskSaveToDB.PrimaryAttachmentIsOptional)
				{
					message = Texts.Texts.ErrorNoAttachmentFound;
				}

				// Step 2: If no attachment is found, done anyway.
				if (taskObjects.Profile.TaskSaveToDB.PrimaryAttachmentIsOptional)
				{
					// An optional attachment gives true even when none was found; the attachment
					// then stays null and the name stays empty.
					found = true;
				}
			}
			finally
			{
				FileHelper.DeleteFilesWithoutWaiting(new string[] { path });
			}

			return found;
		}

		private static bool tryGetAttachmentsAsZIP(TaskObjects taskObjects, out byte[] zipFile, out string message)
		{
			zipFile = null;
			message = string.Empty;

			bool success = false;
			// The archive has a fixed name in the temp folder and is removed in the finally block.
			string pathZIP = Path.Combine(GetTempPath(), "AttachmentsAsZIPFile.zip");
			int attachmentsCounter = 0;

			try
			{
				if (taskObjects.EMail != null)
				{
					var attachments = taskObjects.EMail.Attachments;
					if (attachments != null)
					{
						var allValidAttachments = getValidAttachments(taskObjects, attachments);
						if (allValidAttachments != null)
						{
							// Each attachment is saved to its own temp file, added under its
							// original file name, and then deleted. The archive is disposed before
							// its bytes are read, so it is complete on disk.
							using (ZipArchive zipArchive = ZipFile.Open(pathZIP, ZipArchiveMode.Create))
							{
								foreach (Attachment attachment in allValidAttachments)
								{
									var pathPreset = getAttachmentTempPath(attachment.FileName);
									attachment.SaveAsFile(pathPreset);
									zipArchive.CreateEntryFromFile(pathPreset, attachment.FileName);
									FileHelper.DeleteFilesWithoutWaiting(new string[] { pathPreset });
									attachmentsCounter++;
								}
							}

							// With zero attachments zipFile stays null, yet success is still true,
							// so the column receives null.
							if (attachmentsCounter > 0)
							{
								zipFile = File.ReadAllBytes(pathZIP);
							}

							success = true;
						}
					}
				}

				// The Redemption branch runs only when the Outlook branch did not succeed, that
				// is, when EMail or its Attachments is null.
				if (!success && taskObjects.EMailRDO != null)
				{
					var allValidAttachments = getValidAttachments(taskObjects);
					if (allValidAttachments != null)
					{
						using (ZipArchive zipArchive = ZipFile.Open(pathZIP, ZipArchiveMode.Create))
						{
							foreach (RDOAttachment attachment in allValidAttachments)
							{
								var pathPreset = getAttachmentTempPath(attachment.FileName);
								attachment.SaveAsFile(pathPreset);
								zipArchive.CreateEntryFromFile(pathPreset, attachment.FileName);
								FileHelper.DeleteFilesWithoutWaiting(new string[] { pathPreset });
								attachmentsCounter++;
							}
						}

						if (attachmentsCounter > 0)
						{
							zipFile = File.ReadAllBytes(pathZIP);
						}

						success = true;
					}
				}
			}
			finally
			{
				FileHelper.DeleteFilesWithoutWaiting(new string[] { pathZIP });
			}

			return success;
		}

		/// <summary>
		/// Uses the lists TaskObjects already holds: regular attachments first, then inline ones
		/// only when ProcessInlineAttachments is set. The order matters because the primary
		/// attachment is the first match.
		/// </summary>
		private static List<RDOAttachment> getValidAttachments(TaskObjects taskObjects)
		{
			var result = new List<RDOAttachment>();
			result.AddRange(taskObjects.RegularAttachments);
			if (taskObjects.Profile.TaskSaveToDB.ProcessInlineAttachments)
			{
				result.AddRange(taskObjects.InlineAttachments);
			}
			return result;
		}

		private static List<Attachment> getValidAttachments(TaskObjects taskObjects, Attachments attachments)
		{
			var result = new List<Attachment>();
			result.AddRange(getRegularAttachments(taskObjects, attachments));
			if (taskObjects.Profile.TaskSaveToDB.ProcessInlineAttachments)
			{
				result.AddRange(getInlineAttachments(taskObjects, attachments));
			}
			return result;
		}

		private static List<Attachment> getRegularAttachments(TaskObjects taskObjects, Attachments attachments)
		{
			var result = new List<Attachment>();

			// The Outlook Attachments collection is indexed from 1 to Count inclusive.
			for (int attachmentNr = 1; attachmentNr <= attachments.Count; attachmentNr++)
			{
				var attachment = attachments[attachmentNr];

				// Embedded messages count as regular attachments here through TreatAsAttachment.
				if (attachment != null && AttachmentInfo.GetIsRegularAttachmentO(taskObjects.EMail, attachment, CysaVik.General.EmbeddedMessageHandlings.TreatAsAttachment))
				{
					result.Add(attachment);
				}
			}

			return result;
		}

		private static List<Attachment> getInlineAttachments(TaskObjects taskObjects, Attachments attachments)
		{
			var result = new List<Attachment>();

			for (int attachmentNr = 1; attachmentNr <= attachments.Count; attachmentNr++)
			{
				var attachment = attachments[attachmentNr];

				if (attachment != null && AttachmentInfo.GetIsInlineAttachmentO(taskObjects.EMail, attachment))
				{
					result.Add(attachment);
				}
			}

			return result;
		}

		protected static string GetTempPath()
		{
			// The folder is "EM_DBWriter" under the app temp directory. A failure to create it is
			// logged, and the path is returned anyway.
			var path = Path.Combine(AppData.GetTempDirectory(), $"EM_{nameof(DBWriter)}");

			if (!Directory.Exists(path))
			{
				try
				{
					Directory.CreateDirectory(path);
				}
				catch (System.Exception ex)
				{
					ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
				}
			}

			return path;
		}

		private static string getAttachmentTempPath(string fileName)
		{
			// The base path is normalized to end with exactly one separator, so the prefix check
			// below cannot match a sibling folder such as "EM_DBWriterX".
			var basePath = Path.GetFullPath(GetTempPath()).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			// GetFileName strips any directory part, so "..\x\a.pdf" becomes "a.pdf". A null name
			// becomes empty.
			var path = Path.GetFullPath(Path.Combine(basePath, Path.GetFileName(fileName ?? string.Empty)));

			// Rejects any result outside the base folder, and an empty name, whose full path
			// equals the base path itself.
			if (!path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) || path.Length == basePath.Length)
			{
				throw new ArgumentException("Invalid attachment file name: " + fileName);
			}

			return path;
		}
	}
}
