/*
 * Replays postponed mail processing: for each e-mail info id with the profile ids that deferred
 * it, the matching active profiles go into one shared ProcessData and the mail goes to one of two
 * item processors. Those profile ids are then dropped from the e-mail info's delayed list.
 * Execution managers gathered during the run are started once, after the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace CysaVik {
	public class PostponementProcessor {
		private ProcessData _processData;
		public PostponementProcessor(IPCData ipcData, bool testMode) {
			_processData = new ProcessData(ipcData, testMode, ProcessedItem.ItemProcessType.Postponed);
		}
		public void ProcessItems(List<(int, List<int>)> postponements) {
			try {
				ProcessorO processorO = new ProcessorO(_processData);
				ProcessorRDO processorRDO = new ProcessorRDO(_processData);
				Dictionary<int, Profile> dictionary = new Dictionary<int, Profile>();
				// Dictionary.Add throws on a duplicate active profile id; the outer catch then
				// logs it and no item is processed.
				Profiles.Load().List.Where((Profile profile) => profile.General.Active).ToList().ForEach(delegate(Profile profile) {
					dictionary.Add(profile.General.Id, profile);
				});
				foreach ((int emailInfoId, List<int> allProfileIdsPerEmailInfo) in postponements) {
					if (_processData.IsShuttingDown) {
						break;
					}
					try {
						EmailInfo eMailInfo;
						if (!EmailInfos.Instance.TryGetEmailInfo(emailInfoId, out eMailInfo)) {
							continue;
						}
						// Ids of inactive or deleted profiles are dropped here, so only the
						// remaining ones are processed and later cleared from the delayed list.
						List<int> validProfileIds = allProfileIdsPerEmailInfo.Where(dictionary.ContainsKey).ToList();
						_processData.Profiles = (from profileId in validProfileIds
							select dictionary[profileId]).OrderBy((Profile profile) => profile.General.Name).ToList();
						ReceivedItem receivedItem = new ReceivedItem {
							EntryId = ((!string.IsNullOrEmpty(eMailInfo.AlternativeEmailId)) ? eMailInfo.AlternativeEmailId : eMailInfo.EmailId),
							FolderPath = eMailInfo.CurrentEmailFolderPath,
							ReceivedDate = eMailInfo.ReceivedDate
						};
						// Encrypted mails take the RDO path, and so does every mail when
						// Redemption is enabled.
						if (Options.Instance.Outlook.UseRedemption || OutlookHelper.GetEmailIsEncrypted(eMailInfo.EmailId)) {
							processorRDO.ProcessItemById(receivedItem);
						} else {
							processorO.ProcessItemById(receivedItem);
						}
						// Per-mail operation objects are cleared so the next item starts empty.
						_processData.EmailOperationObjectsDict.Clear();
						foreach (int item2 in validProfileIds) {
							eMailInfo.ProfileIdsForDelayedProcessing.Remove(item2);
						}
						EmailInfos.Instance.AddOrUpdate(eMailInfo);
					} catch (Exception ex) {
						ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
					}
					// This block runs even after a failed item, so the count advances once per
					// attempted mail. A cancel here skips this item's Flush, but the Flush after
					// the loop still runs.
					if (_processData.IPCData != null) {
						_processData.IPCData.ProcessorCurrentCount++;
						_processData.IPCData.LastRegularCheckOrProcessing = DateTime.Now;
						_processData.IPCData.LastProcessedRegularly = DateTime.Now.Ticks;
						if (_processData.IPCData.CancelExecution) {
							break;
						}
					}
					EmailInfos.Instance.Flush();
					OutlookHelper.Collect();
				}
				if (_processData.ExecutionOptionsByProfileName.Any()) {
					_processData.SubsequentlyRunExecutionManagers();
				}
				EmailInfos.Instance.Flush();
			} catch (Exception ex2) {
				ErrorLog.Instance.Add(new ErrorLogItem(ex2, string.Empty));
			}
		}
	}
}
