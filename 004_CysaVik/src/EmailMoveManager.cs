/*
 * Moves a mail item, either an Outlook interop MailItem or a Redemption RDOMail, into a folder
 * resolved from configured options, and records the outcome as a TaskDataMove on the ProcessedItem
 * found through EmailInfo. Each overload resolves the path with EmailStorageManager.GetFolderPath,
 * looks the folder up through OutlookHelper, moves the item and then rewrites the identifiers held
 * in EmailInfo so that later steps can find the moved item. MoveEmail also runs mark-as-read and
 * attachment replacement on the moved item, while the AfterFolderDidNotExistError overloads only
 * move and record. Failures are written to ErrorLog and stored as a status on the record rather
 * than thrown.
 */
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Outlook;
using Redemption;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

namespace CysaVik
{
    public class EmailMoveManager
    {
		/// <summary>
		/// MAPI property read through PropertyAccessor in the interop overloads; MoveEmail treats
		/// any nonzero int value as an encrypted mail.
		/// </summary>
		private const string EncryptionPropertyTag = "<property-tag>";

		/// <summary>
		/// Written into EmailInfo.MessageId after a move when MoveNoReprocessing is off, alongside
		/// the new AlternativeEmailId.
		/// </summary>
		private const string MovedMessageId = "<message-id>";

		/// <summary>
		/// Does nothing when moving is disabled or no ProcessedItem matches. Otherwise it appends
		/// one TaskDataMove, unless the resolved folder equals the mail's current folder. The email
		/// parameter is reassigned to the moved item, so the caller's variable still refers to the
		/// item passed in.
		/// </summary>
		public static void MoveEmail(MailItem email, List<TaskDataReplaceAttachments> taskDataReplaceAttachments, TaskDataEmailOperations taskDataEmailOperations, EmailMoveOptions moveOptions, EmailOperationObjects emailObjects)
		{
			if (!moveOptions.MoveEmail || !emailObjects.EmailInfo.TryGetProcessedItem(emailObjects, out ProcessedItem processedItem))
			{
				return;
			}
			// Starts with the raw configured destination, so the record still has a destination if
			// GetFolderPath throws into the general catch.
			var dataMove = new TaskDataMove()
			{
				Destination = moveOptions.MoveDestination
			};
			// Stays true on every error path, so failures are always recorded; only the
			// same-folder case clears it.
			bool addDataDataMove = true;
			try
			{
				EmailOptions emailOptions = emailObjects.EmailOptions;
				EmailInfo emailInfo = emailObjects.EmailInfo;
				MailWrapper mailWrapper = emailInfo.GetMailWrapper();
				// The last two options decide how a missing folder is treated; the two not-found
				// exceptions caught below become NoMatch or Error records.
				string folderPath = EmailStorageManager.GetFolderPath(moveOptions.MoveDestination, mailWrapper, moveOptions.MoveDestinationFolderMustExist, moveOptions.ProcessStatusIfMoveDestinationFolderNotExists);
				dataMove.Destination = folderPath;
				Microsoft.Office.Interop.Outlook.Folder folderFromPathO = OutlookHelper.GetFolderFromPathO(folderPath, true);
				if (folderFromPathO != null)
				{
					// Example: a resolved path equal to CurrentEmailFolderPath means the mail is
					// already there, so no move happens and no record is added.
					addDataDataMove = folderPath != emailInfo.CurrentEmailFolderPath;
					if (folderPath != emailInfo.CurrentEmailFolderPath)
					{
						// Read before Move, because email is replaced by the moved item on the
						// next line.
						bool isEncryptedMail = (int)email.PropertyAccessor.GetProperty(EncryptionPropertyTag) != 0;
						// Move returns an object; the as-cast yields null if it is not a MailItem,
						// and that is reported as a failed move.
						email = email.Move(folderFromPathO) as Microsoft.Office.Interop.Outlook.MailItem;
						if (email != null)
						{
							// With MoveNoReprocessing, the stored id and folder follow the mail to
							// its new place. Otherwise only AlternativeEmailId is set and
							// MessageId is replaced, leaving EmailId and CurrentEmailFolderPath at
							// the old location.
							if (moveOptions.MoveNoReprocessing)
							{
								emailInfo.EmailId = email.EntryID;
								emailInfo.CurrentEmailFolderPath = folderPath;
							}
							else
							{
								emailInfo.AlternativeEmailId = email.EntryID;
								emailInfo.MessageId = MovedMessageId;
							}
							dataMove.ProcessStatus = TaskData.TaskProcessStatus.Success;

							// Runs on the moved item after the status is already Success. An
							// exception here or in attachment replacement is caught below and
							// turns the record into Error.
							MarkAsReadManager.MarkAsRead(email, taskDataEmailOperations, emailOptions.MarkAsReadOptions);

							// Attachment replacement is skipped for encrypted mail.
							if (!isEncryptedMail && emailOptions.AttachmentReplacementOptions.ReplaceExtractedAttachments)
							{
								AttachmentReplacementManager.ReplaceExtractedAttachments(email, emailInfo, taskDataReplaceAttachments);
							}
						}
						else
						{
							dataMove.ProcessStatus = TaskData.TaskProcessStatus.Error;
							dataMove.ErrorMessage = StringTable.FileMove_FailedCaption;
						}
					}
				}
				else
				{
					dataMove.ProcessStatus = TaskData.TaskProcessStatus.Error;
					dataMove.ErrorMessage = StringTable.DirectoryDestinationAccessError_ProcessStatus;
				}
			}
			catch (NoMatchDestDirNotFoundException ex)
			{
				// Destination is overwritten with the exception message (the inner exception's
				// message if present) instead of the resolved path.
				dataMove.Destination = (ex.InnerException ?? ex).Message;
				dataMove.ProcessStatus = TaskData.TaskProcessStatus.NoMatch;
				dataMove.ErrorMessage = StringTable.ErrorMsgMoveDestinationFolderNotFound_ProcessStatus;
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
			catch (ErrorDestDirNotFoundException ex2)
			{
				dataMove.Destination = (ex2.InnerException ?? ex2).Message;
				dataMove.ProcessStatus = TaskData.TaskProcessStatus.Error;
				dataMove.ErrorMessage = StringTable.ErrorMsgMoveDestinationFolderNotFound_ProcessStatus;
				ErrorLog.Instance.Add(new ErrorLogItem(ex2, string.Empty));
			}
			catch (System.Exception ex3)
			{
				// Any other failure, including one after a successful move, marks the record Error
				// with the inner exception's message, or the exception's own message when it has
				// no inner exception.
				dataMove.ProcessStatus = TaskData.TaskProcessStatus.Error;
				dataMove.ErrorMessage = (ex3.InnerException ?? ex3).Message;
				ErrorLog.Instance.Add(new ErrorLogItem(ex3, string.Empty));
			}
			// Placed after the try, so both successes and caught failures land in DataListMove.
			if (addDataDataMove)
			{
				processedItem.DataListMove.Add(dataMove);
			}
		}

		/// <summary>
		/// Redemption counterpart of the interop MoveEmail, with the same steps and records.
		/// Encryption is detected by the runtime type RDOEncryptedMessage instead of a property,
		/// and the folder comes from GetFolderPathRDO.
		/// </summary>
		public static void MoveEmail(RDOMail email, List<TaskDataReplaceAttachments> taskDataReplaceAttachments, TaskDataEmailOperations taskDataEmailOperations, EmailMoveOptions moveOptions, EmailOperationObjects emailObjects)
		{
			if (!moveOptions.MoveEmail || !emailObjects.EmailInfo.TryGetProcessedItem(emailObjects, out ProcessedItem processedItem))
			{
				return;
			}
			var dataMove = new TaskDataMove()
			{
				Destination = moveOptions.MoveDestination
			};
			bool addDataDataMove = true;
			try
			{
				EmailOptions emailOptions = emailObjects.EmailOptions;
				EmailInfo emailInfo = emailObjects.EmailInfo;
				MailWrapper mailWrapper = emailInfo.GetMailWrapper();
				string folderPath = EmailStorageManager.GetFolderPath(moveOptions.MoveDestination, mailWrapper, moveOptions.MoveDestinationFolderMustExist, moveOptions.ProcessStatusIfMoveDestinationFolderNotExists);
				dataMove.Destination = folderPath;
				RDOFolder folderFromPathRDO = OutlookHelper.GetFolderFromPathRDO(folderPath, true);
				if (folderFromPathRDO != null)
				{
					addDataDataMove = folderPath != emailInfo.CurrentEmailFolderPath;
					if (folderPath != emailInfo.CurrentEmailFolderPath)
					{
						// Checked before Move, since email is reassigned to the moved RDOMail.
						bool isEncryptedMail = email is Redemption.RDOEncryptedMessage;
						// A null result is reported as a failed move.
						email = email.Move(folderFromPathRDO);
						if (email != null)
						{
							if (moveOptions.MoveNoReprocessing)
							{
								emailInfo.EmailId = email.EntryID;
								emailInfo.CurrentEmailFolderPath = folderPath;
							}
							else
							{
								emailInfo.AlternativeEmailId = email.EntryID;
								emailInfo.MessageId = MovedMessageId;
							}
							dataMove.ProcessStatus = TaskData.TaskProcessStatus.Success;

							MarkAsReadManager.MarkAsRead(email, taskDataEmailOperations, emailOptions.MarkAsReadOptions);

							if (!isEncryptedMail && emailOptions.AttachmentReplacementOptions.ReplaceExtractedAttachments)
							{
								AttachmentReplacementManager.ReplaceExtractedAttachments(email, emailInfo, taskDataReplaceAttachments);
							}
						}
						else
						{
							dataMove.ProcessStatus = TaskData.TaskProcessStatus.Error;
							dataMove.ErrorMessage = StringTable.FileMove_FailedCaption;
						}
					}
				}
				else
				{
					dataMove.ProcessStatus = TaskData.TaskProcessStatus.Error;
					dataMove.ErrorMessage = StringTable.DirectoryDestinationAccessError_ProcessStatus;
				}
			}
			catch (NoMatchDestDirNotFoundException ex)
			{
				dataMove.Destination = (ex.InnerException ?? ex).Message;
				dataMove.ProcessStatus = TaskData.TaskProcessStatus.NoMatch;
				dataMove.ErrorMessage = StringTable.ErrorMsgMoveDestinationFolderNotFound_ProcessStatus;
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
			catch (ErrorDestDirNotFoundException ex2)
			{
				dataMove.Destination = (ex2.InnerException ?? ex2).Message;
				dataMove.ProcessStatus = TaskData.TaskProcessStatus.Error;
				dataMove.ErrorMessage = StringTable.ErrorMsgMoveDestinationFolderNotFound_ProcessStatus;
				ErrorLog.Instance.Add(new ErrorLogItem(ex2, string.Empty));
			}
			catch (System.Exception ex3)
			{
				dataMove.ProcessStatus = TaskData.TaskProcessStatus.Error;
				dataMove.ErrorMessage = (ex3.InnerException ?? ex3).Message;
				ErrorLog.Instance.Add(new ErrorLogItem(ex3, string.Empty));
			}
			if (addDataDataMove)
			{
				processedItem.DataListMove.Add(dataMove);
			}
		}


		/// <summary>
		/// Moves an already processed mail, located by processed date and profile id instead of
		/// through EmailOperationObjects. The path is resolved with mustExist false and Error as
		/// the not-found status. On success, EmailId and CurrentEmailFolderPath always follow the
		/// mail. No mark-as-read or attachment replacement runs, and every exception is logged and
		/// recorded as Error.
		/// </summary>
		public static void MoveEmailAfterFolderDidNotExistError(MailItem email, EmailInfo emailInfo, DateTime processedDate, int profileId, string moveDestination)
		{
			if (!emailInfo.TryGetProcessedItem(processedDate, profileId, out ProcessedItem processedItem))
			{
				return;
			}
			var dataMove = new TaskDataMove()
			{
				Destination = moveDestination
			};
			bool addDataDataMove = true;
			try
			{
				MailWrapper mailWrapper = emailInfo.GetMailWrapper();
				string folderPath = EmailStorageManager.GetFolderPath(moveDestination, mailWrapper, false, TaskData.TaskProcessStatus.Error);
				dataMove.Destination = folderPath;
				Microsoft.Office.Interop.Outlook.Folder folderFromPathO = OutlookHelper.GetFolderFromPathO(folderPath, true);
				if (folderFromPathO != null)
				{
					addDataDataMove = folderPath != emailInfo.CurrentEmailFolderPath;
					if (folderPath != emailInfo.CurrentEmailFolderPath)
					{
						int encryptionFlags = (int)email.PropertyAccessor.GetProperty(EncryptionPropertyTag);
						email = email.Move(folderFromPathO) as Microsoft.Office.Interop.Outlook.MailItem;
						if (email != null)
						{
							emailInfo.EmailId = email.EntryID;
							emailInfo.CurrentEmailFolderPath = folderPath;
							dataMove.ProcessStatus = TaskData.TaskProcessStatus.Success;
						}
						else
						{
							dataMove.ProcessStatus = TaskData.TaskProcessStatus.Error;
							dataMove.ErrorMessage = StringTable.FileMove_FailedCaption;
						}
					}
				}
				else
				{
					dataMove.ProcessStatus = TaskData.TaskProcessStatus.Error;
					dataMove.ErrorMessage = StringTable.DirectoryDestinationAccessError_ProcessStatus;
				}
			}
			catch (System.Exception ex)
			{
				dataMove.ProcessStatus = TaskData.TaskProcessStatus.Error;
				dataMove.ErrorMessage = (ex.InnerException ?? ex).Message;
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
			if (addDataDataMove)
			{
				processedItem.DataListMove.Add(dataMove);
			}
		}

		/// <summary>
		/// Redemption counterpart of the method above, with the same lookup, status rules and
		/// identifier updates.
		/// </summary>
		public static void MoveEmailAfterFolderDidNotExistError(RDOMail email, EmailInfo emailInfo, DateTime processedDate, int profileId, string moveDestination)
		{
			if (!emailInfo.TryGetProcessedItem(processedDate, profileId, out ProcessedItem processedItem))
			{
				return;
			}
			var dataMove = new TaskDataMove()
			{
				Destination = moveDestination
			};
			bool addDataDataMove = true;
			try
			{
				MailWrapper mailWrapper = emailInfo.GetMailWrapper();
				string folderPath = EmailStorageManager.GetFolderPath(moveDestination, mailWrapper, false, TaskData.TaskProcessStatus.Error);
				dataMove.Destination = folderPath;
				RDOFolder folderFromPathRDO = OutlookHelper.GetFolderFromPathRDO(folderPath, true);
				if (folderFromPathRDO != null)
				{
					addDataDataMove = folderPath != emailInfo.CurrentEmailFolderPath;
					if (folderPath != emailInfo.CurrentEmailFolderPath)
					{
						email = email.Move(folderFromPathRDO);
						if (email != null)
						{
							emailInfo.EmailId = email.EntryID;
							emailInfo.CurrentEmailFolderPath = folderPath;
							dataMove.ProcessStatus = TaskData.TaskProcessStatus.Success;
						}
						else
						{
							dataMove.ProcessStatus = TaskData.TaskProcessStatus.Error;
							dataMove.ErrorMessage = StringTable.FileMove_FailedCaption;
						}
					}
				}
				else
				{
					dataMove.ProcessStatus = TaskData.TaskProcessStatus.Error;
					dataMove.ErrorMessage = StringTable.DirectoryDestinationAccessError_ProcessStatus;
				}
			}
			catch (System.Exception ex)
			{
				dataMove.ProcessStatus = TaskData.TaskProcessStatus.Error;
				dataMove.ErrorMessage = (ex.InnerException ?? ex).Message;
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
			if (addDataDataMove)
			{
				processedItem.DataListMove.Add(dataMove);
			}
		}
	}
}
