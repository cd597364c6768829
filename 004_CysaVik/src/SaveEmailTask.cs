/*
 * Runs the save-email task for a batch of Outlook interop items and Redemption RDO items, passing
 * each one through every active save-email profile. ProcessEmailSets loads the current email and
 * its attachments into the shared TaskObjects. LoopThroughProfiles then checks each profile's
 * permission, embedding and filter rules and calls Save. Save calls FileWriter.Save once per
 * storage option split off the profile. Each outcome, including a filter miss or an empty option
 * list, is reported through AfterTaskFinished.
 */
using Microsoft.Office.Interop.Outlook;
using MimeKit;
using Redemption;
using System.Linq;

namespace CysaVik
{
	internal sealed class SaveEmailTask : TaskProcessing
	{
		public SaveEmailTask(ProcessData pdata) : base(pdata)
		{
		}

		public void ProcessEmailSets(TaskObjects to, EmailAttachmentSetsO regitemsets, EmailAttachmentSetsRDO rdoitemsets)
		{
			to.TaskType = CysaVik.Task.Types.SaveEmail;
			// Captured before the loops because multi-item sets replace to.EmailInfo for each
			// item, and the original parent folders are copied back onto each replacement.
			var origParent = to.EmailInfo.ParentFolders;
			if (regitemsets != null)
			{
				foreach (var item in regitemsets.Items)
				{
					// With exactly one item, the EmailInfo the caller already placed in to is kept
					// unchanged.
					if (regitemsets.Items.Count != 1) // to allow for changed properties like HasBeenProcessed
					{
						to.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(item.Email, item.RegularAttachments,
							_processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));
						to.EmailInfo.ParentFolders = origParent;
					}
					to.EMail = item.Email;

					LoopThroughProfiles(item.EmailIsEmbedded, to);
				}
			}

			if (rdoitemsets != null)
			{
				foreach (var item in rdoitemsets.Items)
				{
					// The lists are handed back through ReleaseAttachmentLists only after all
					// profiles have run for this item.
					item.GetAttachmentLists(out var regularAttachments, out var inlineAttachments);
					if (rdoitemsets.Items.Count != 1) // to allow for changed properties like HasBeenProcessed
					{
						to.EmailInfo = EmailInfos.Instance.GetExistingOrNewEmailInfo(new EmailInfo(item.Email, regularAttachments,
							_processData.EmailInfo.OriginalEmailFolderPath, -1, _processData.NeedsEInvoiceFilter));
						to.EmailInfo.ParentFolders = origParent;
					}
					to.OriginalEMailRDO = item.OriginalEmail;
					to.EMailRDO = item.Email;
					to.PathToDecryptedEmail = item.PathToDecryptedEmailRDO;

					to.RegularAttachments = regularAttachments;
					to.InlineAttachments = inlineAttachments;
					LoopThroughProfiles(item.EmailIsEmbedded, to);
					// The lists are released and then cleared after every item so attachments of one
					// e-mail never leak into the next profile run.
					item.ReleaseAttachmentLists(regularAttachments, inlineAttachments);
					to.RegularAttachments.Clear();
					to.InlineAttachments.Clear();
					
				}
			}
			// Drops the email and attachment references from the shared TaskObjects once both sets
			// are finished.
			to.AttachmentRDO = null;
			to.Attachment = null;
			to.OriginalEMailRDO = null;
			to.EMailRDO = null;
			to.EMail = null;
		}
		
		private bool Save(TaskObjects to)
		{
			var result = false;

			try
			{
				var root = to.Profile.TaskSaveEmails.StorageOptions.ParentFolderNameToStopAt;
				var tempMailWrapper = new MailWrapper(to, root, true);
				var storageOptionsList = StorageOptionsSplitter.GetIndividualStorageOptions(to.Profile.TaskSaveEmails.StorageOptions, tempMailWrapper);
				// When no storage option applies, a single NoMatch record is reported instead of
				// any save.
				if (!storageOptionsList.Any())
				{
					var individualDataIndicator = new TaskDataSaveEmails
					{
						FileType = to.Profile.TaskSaveEmails.FileType,
						ProcessStatus = TaskData.TaskProcessStatus.NoMatch
					};
					_processData.AfterTaskFinished(to, individualDataIndicator);
				}
				else
				{
					foreach (var individualOptions in storageOptionsList)
					{
						to.StorageOptions = individualOptions;
						var individualDataIndicator = new TaskDataSaveEmails
						{
							FileType = to.Profile.TaskSaveEmails.FileType
						};
						// result becomes true if any option saves, and every option still gets its
						// own AfterTaskFinished report.
						if (FileWriter.Save(to, individualDataIndicator))
						{
							result = true;
						}
						_processData.AfterTaskFinished(to, individualDataIndicator);
					}
				}
			}
			catch (System.Exception e)
			{
				// After an exception, Save returns false unless an earlier storage option had
				// already saved.
				ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
			}

			return result;
		}

		private void LoopThroughProfiles(bool taskIsEmbedded, TaskObjects to)
		{
			// Profiles are visited in list order, and only those whose save-email task is active.
			foreach (var profile in _processData.Profiles.Where(x => x.TaskSaveEmails.Active))
			{
				if (_processData.ProcessRequestManager.GetCanProcess(profile) &&
					_processData.ProcessRequestManager.GetIsValidEmbedding(profile, taskIsEmbedded))
				{
					to.Profile = profile;
					if (!to.Profile.Filter.IsValidMail(to.EmailInfo))
					{
						var individualDataIndicator = new TaskDataSaveEmails
						{
							FileType = to.Profile.TaskSaveEmails.FileType,
							ProcessStatus = TaskData.TaskProcessStatus.NoMatch
						};
						_processData.AfterTaskFinished(to, individualDataIndicator);
					}
					else
					{
						Save(to);
					}
					to.AttachmentRDO = null;
					to.Attachment = null;
					// Returning here skips the remaining profiles for this item only;
					// ProcessEmailSets continues with the next item.
					if (profile.General.StopProcessingAfterApplying && _processData.GetEmailHasBeenProcessedByProfile(profile.General.Id))
					{
						return;
					}
				}
			}
		}
	}
}
