/*
 * Scans the mail folders of the active profiles for messages that are not yet registered and
 * returns them as ReceivedItem records, oldest first. CheckForNewEmails loads the profiles,
 * expands placeholders in their folder paths and hands each folder to one of two readers,
 * GetReceivedItemsO or GetReceivedItemsRDO, chosen by Options.Instance.Outlook.UseRedemption. Each
 * reader turns table rows into items through its matching GetItem overload. A folder seen for the
 * first time is only recorded as existing mail and then marked fully read, so only later arrivals
 * in that folder are returned. The shutdown flag and the cancel flag in IPCData are polled inside
 * every loop.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.Linq;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace CysaVik
{
	public class Watcher
	{
		public enum InspectionScopes
		{
			Quick = 0,
			Full = 1
		}

		/// <summary>
		/// Reloaded on each CheckForNewEmails call and saved after each folder is added.
		/// </summary>
		private FullyReadFolders fullyReadFolders;

		/// <summary>
		/// Set only by the shutdown event; loops check it between rows and folders, so work stops
		/// at the next check rather than at once.
		/// </summary>
		private bool _shuttingDown;

		private bool _debugMode;

		/// <summary>
		/// Cleared at the end of CheckForNewEmails, but the early returns skip that step, so it
		/// stays true while no active profile exists.
		/// </summary>
		private bool _firstStart = true;

		private IPCData _ipcData;

		/// <summary>
		/// Starts at MinValue so the first call with auto mode on always runs a send and receive.
		/// </summary>
		private DateTime _nextAutoModusSendAndReceiveDateTime = DateTime.MinValue;

		public Watcher(IPCData ipcData, bool debugMode)
		{
			_debugMode = debugMode;
			_ipcData = ipcData;
			ShutdownWatcher.Instance.OnShuttingDown += (object s, EventArgs e) =>
			{
				_shuttingDown = true;
			};
		}

		private string GetFilterString()
		{
			// On the first run the look-back is at least 30 days: a QuickCheckPeriod of 7 gives 30
			// on the first call and 7 afterwards.
			int num = ((!_firstStart) ? Options.Instance.Processing.QuickCheckPeriod : Math.Max(30, Options.Instance.Processing.QuickCheckPeriod));
			DateTime dateTime = DateTime.Now.AddDays(-num);
			// The two formats match the two query paths, the Outlook table filter and the
			// Redemption SQL clause.
			return dateTime.ToString((!Options.Instance.Outlook.UseRedemption) ? "㝬찞뙥亿瞱ㅦ햢廊" : "㝬찚뙏亝瞌ㅇ햺廊");
		}

		/// <summary>
		/// Matches by message id only when CheckMessageID is set; both entry id forms are checked
		/// within the item's folder in every case.
		/// </summary>
		internal static bool IsAlreadyRegistered(ReceivedItem item)
		{
			if (Options.Instance.Processing.CheckMessageID)
			{
				return EmailInfos.Instance.GetContainsMessageId(item.MessageId) || EmailInfos.Instance.GetContainsEntryId(item.FolderPath, item.EntryId) || EmailInfos.Instance.GetContainsEntryId(item.FolderPath, item.FaultyEntryId);
			}
			return EmailInfos.Instance.GetContainsEntryId(item.FolderPath, item.EntryId) || EmailInfos.Instance.GetContainsEntryId(item.FolderPath, item.FaultyEntryId);
		}

		public List<ReceivedItem> CheckForNewEmails(InspectionScopes inspectionScope)
		{
			List<ReceivedItem> list = new List<ReceivedItem>();
			try
			{
				try
				{
					// Failures in this sync block are logged and the scan still goes on.
					if (Options.Instance.Outlook.UseAutoModus && DateTime.Now >= _nextAutoModusSendAndReceiveDateTime)
					{
						OutlookProvider.GetOutlookInstance(true).OutlookNameSpace.SendAndReceive(false);
						Outlook.SyncObjects syncObjects = OutlookProvider.GetOutlookInstance(true).OutlookNameSpace.SyncObjects;
						for (int i = 1; syncObjects.Count >= i; i++)
						{
							Outlook.SyncObject syncObject = syncObjects[i];
							syncObject?.Start();
						}
						// Five seconds are taken off the interval so that a poll landing just
						// before the deadline does not push the sync back a whole cycle.
						_nextAutoModusSendAndReceiveDateTime = DateTime.Now.AddMinutes(Options.Instance.Outlook.AutoModusSendReceiveInterval).AddSeconds(-5.0);
					}
				}
				catch (Exception ex)
				{
					ErrorLog.Instance.Add(new ErrorLogItem(ex));
				}
				List<Profile> list2 = null;
				try
				{
					// With no active profile, or a failed load, an empty list is returned and
					// nothing else runs.
					list2 = Profiles.Load().List.Where((Profile f) => f.General.Active).ToList();
					if (!list2.Any())
					{
						return list;
					}
				}
				catch (Exception ex2)
				{
					ErrorLog.Instance.Add(new ErrorLogItem(ex2));
					return list;
				}
				try
				{
					foreach (Profile item in list2)
					{
						// The folder paths are rewritten in place on the freshly loaded profiles,
						// and each of the four placeholders is replaced by the current user's
						// value.
						for (int j = 0; j < item.MonitoredFolders.Folders.Count; j++)
						{
							item.MonitoredFolders.Folders[j] = item.MonitoredFolders.Folders[j].Replace(string.Format("㝡찐뤏么瞡ㅟ해廯", UserInfo.Placeholders.DefaultEmailAddress), UserInfo.Instance.DefaultEmailAddress).Replace(string.Format("㝡찐뤏么瞡ㅟ해廯", UserInfo.Placeholders.UserName), UserInfo.Instance.UserName).Replace(string.Format("㝡찐뤏么瞡ㅟ해廯", UserInfo.Placeholders.CurrentName), UserInfo.Instance.CurrentName)
								.Replace(string.Format("㝡찐뤏么瞡ㅟ해廯", UserInfo.Placeholders.CurrentEmailAddress), UserInfo.Instance.CurrentEmailAddress);
						}
					}
				}
				catch (Exception ex3)
				{
					ErrorLog.Instance.Add(new ErrorLogItem(ex3));
				}
				fullyReadFolders = FullyReadFolders.Load();
				List<string> list3 = ((!Options.Instance.Outlook.UseRedemption) ? SubFolderHelper.GetFolderPathsO(list2) : SubFolderHelper.GetFolderPathsRDO(list2));
				// A single folder that is not yet fully read upgrades the scope to Full for every
				// folder in this pass.
				if (list3.Any(delegate(string p)
				{
					bool result = !fullyReadFolders.Items.Contains(p);
					return result;
				}))
				{
					inspectionScope = InspectionScopes.Full;
				}
				for (int k = 0; k < list3.Count; k++)
				{
					try
					{
						if (_shuttingDown)
						{
							break;
						}
						string text = list3[k];
						List<ReceivedItem> list4 = ((!Options.Instance.Outlook.UseRedemption) ? GetReceivedItemsO(text, inspectionScope) : GetReceivedItemsRDO(text, inspectionScope));
						// This check comes after the read, so a cancel here drops the items just
						// read from this folder.
						if (_ipcData != null && _ipcData.CancelExecution)
						{
							break;
						}
						// For a folder seen for the first time, its mail is registered as legacy
						// and none of it is returned; marking it read and saving right away keeps
						// a later failure from repeating this step.
						if (!fullyReadFolders.Items.Contains(text))
						{
							foreach (ReceivedItem item2 in list4)
							{
								if (!IsAlreadyRegistered(item2))
								{
									EmailInfo emailInfo = new EmailInfo
									{
										Id = EmailInfos.Instance.GetNewId(),
										EmailId = item2.EntryId,
										OriginalEmailFolderPath = text,
										CurrentEmailFolderPath = text,
										IsLegacyMessage = true
									};
									EmailInfos.Instance.AddOrUpdate(emailInfo);
								}
							}
							fullyReadFolders.Items.Add(text);
							fullyReadFolders.Save();
						}
						else
						{
							List<ReceivedItem> list5 = list4.Where((ReceivedItem i) => !IsAlreadyRegistered(i)).ToList();
							list.AddRange(list5);
						}
						// A full collection runs on folders 0, 20, 40 and so on; the others get
						// the lighter collect.
						OutlookHelper.Collect(k % 20 == 0);
					}
					catch (Exception ex4)
					{
						ErrorLog.Instance.Add(new ErrorLogItem(ex4));
						// An error on one folder ends the scan and returns what was gathered so
						// far, without the dedup and sort below.
						return list;
					}
				}
				// Items are deduplicated by message id, or by entry id when the message id is
				// empty, keeping the first one; the result is then sorted by received date.
				list = list.GroupBy((ReceivedItem e) => (!string.IsNullOrEmpty(e.MessageId)) ? e.MessageId : e.EntryId).Select((IGrouping<string, ReceivedItem> g) => g.First()).OrderBy((ReceivedItem i) => i.ReceivedDate)
					.ToList();
				if (list.Any() && !_debugMode && _ipcData != null)
				{
					IPCData ipcData = _ipcData;
					DateTime now = DateTime.Now;
					ipcData.LastReceived = now.Ticks;
				}
			}
			catch (Exception ex5)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex5));
			}
			_firstStart = false;
			return list;
		}

		private List<ReceivedItem> GetReceivedItemsO(string folderPath, InspectionScopes inspectionScope)
		{
			List<ReceivedItem> list = new List<ReceivedItem>();
			try
			{
				int num = 0;
				Outlook.Folder folderFromPathO = OutlookHelper.GetFolderFromPathO(folderPath, false);
				if (folderFromPathO != null)
				{
					Outlook.Table table;
					if (inspectionScope == InspectionScopes.Quick)
					{
						table = ((Outlook.MAPIFolder)folderFromPathO).GetTable(string.Format("敱裚䭱뱘亃䭃丏搅堄摙尒摔许䭙㡖攚尚敱䭕大㥀敱㕐대㕈㭐档大䥄攚尐摔樄䵜氁㡈", GetFilterString()), Type.Missing);
					}
					else
					{
						// A Full scan reads the whole table with no date restriction.
						table = ((Outlook.MAPIFolder)folderFromPathO).GetTable(Type.Missing, Type.Missing);
					}
					if (table != null)
					{
						string storeID = folderFromPathO.StoreID;
						Outlook.Columns columns = table.Columns;
						// GetItem reads these columns by name and also by position 3, so the order
						// in which they are added matters.
						columns.RemoveAll();
						columns.Add("㍺节　敾㥀");
						columns.Add("毱尙");
						columns.Add("棸搁伋吷");
						columns.Add("毰堆尐击");
						columns.Add("打穖崘伙");
						// The progress counter goes up for every row, even when GetItem returns
						// null for it.
						while (!table.EndOfTable && !_shuttingDown)
						{
							ReceivedItem item = GetItem(table, folderPath, storeID);
							if (item != null)
							{
								list.Add(item);
							}
							if (_ipcData != null)
							{
								_ipcData.LastRegularCheckOrProcessing = DateTime.Now;
								_ipcData.WatcherCurrentCount++;
								if (_ipcData.CancelExecution)
								{
									break;
								}
							}
							// Collection is forced on rows 0, 50, 100 and so on.
							OutlookHelper.CollectWhen(num++ % 50 == 0);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors whose own or inner message contains this text are not logged.
				if (!ex.Message.Contains("毰堆尐击")
					&& !(ex.InnerException ?? ex).Message.Contains("毰堆尐击"))
				{
					ErrorLog.Instance.Add(new ErrorLogItem(ex));
				}
			}
			return list;
		}

		private ReceivedItem GetItem(Outlook.Table table, string folderPath, string storeId)
		{
			ReceivedItem result = null;
			try
			{
				// The row is fetched first, so the table moves forward even if parsing it fails.
				Outlook.Row nextRow = table.GetNextRow();
				string text = null;
				try
				{
					text = nextRow.BinaryToString("㍺节　敾㥀");
				}
				catch
				{
				}
				// When the binary id is missing, the string column is used as the entry id; the
				// same column is also stored as FaultyEntryId.
				if (string.IsNullOrEmpty(text) && nextRow["毱尙"] is string text2)
				{
					text = text2;
				}
				string text3 = nextRow["毱尙"] as string;
				if (text3 == null)
				{
					text3 = string.Empty;
				}
				DateTime dateTime = DateTime.MinValue;
				object obj = nextRow["毰堆尐击"];
				// Out-of-range dates fall back to the second column. If the current year is Y,
				// accepted years run from 1981 to Y+19; if neither column qualifies, the date
				// stays MinValue.
				if (obj is DateTime value && value.Year > 1980 && value.Year < DateTime.Today.AddYears(20).Year)
				{
					dateTime = value;
				}
				else
				{
					obj = nextRow["打穖崘伙"];
					if (obj is DateTime value2 && value2.Year > 1980 && value2.Year < DateTime.Today.AddYears(20).Year)
					{
						dateTime = value2;
					}
				}
				string text4 = nextRow[3] as string;
				if (text4 == null)
				{
					text4 = string.Empty;
				}
				// These throws are caught below, so the row yields null and is skipped.
				if (string.IsNullOrWhiteSpace(text) && string.IsNullOrWhiteSpace(text4))
				{
					throw new Exception("概儭缡匍檟堙欖洍㕟䡠");
				}
				if (string.IsNullOrWhiteSpace(text))
				{
					throw new Exception("茢好縶曱");
				}
				result = new ReceivedItem
				{
					FolderPath = folderPath,
					EntryId = text,
					FaultyEntryId = text3,
					StoreId = storeId,
					MessageId = text4,
					ReceivedDate = dateTime,
					DetectedDate = DateTime.Now
				};
			}
			catch (Exception ex)
			{
				if (!ex.Message.Contains("毰堆尐击")
					&& !(ex.InnerException ?? ex).Message.Contains("毰堆尐击"))
				{
					ErrorLog.Instance.Add(new ErrorLogItem(ex));
				}
			}
			return result;
		}

		private List<ReceivedItem> GetReceivedItemsRDO(string folderPath, InspectionScopes inspectionScope)
		{
			List<ReceivedItem> list = new List<ReceivedItem>();
			try
			{
				int num = 0;
				global::Redemption.RDOFolder folderFromPath = OutlookProvider.GetOutlookInstance(true).Session.GetFolderFromPath(folderPath);
				if (folderFromPath != null && folderFromPath.Items != null)
				{
					string storeID = folderFromPath.StoreID;
					// The date clause is added to the query only for Quick scans.
					string text = ((inspectionScope == InspectionScopes.Quick) ? string.Format("㝰찰뙄亙瞈ㅎ", GetFilterString()) : string.Empty);
					string text2 = "㍺节　敾㥀";
					string text3 = "棸搁伋吷";
					global::Redemption.MAPITable val = global::Redemption.RedemptionLoader.new_MAPITable();
					val.Item = (object)folderFromPath.Items;
					dynamic val2 = val.ExecSQL(string.Format("슿捣䳊䤷堯ꩍ", text3, text2) + text);
					while (!val2.EOF && !_shuttingDown)
					{
						// The cast to object binds this call to the dynamic overload at compile
						// time.
						ReceivedItem item = GetItem((object)val2, folderPath, storeID);
						if (item != null)
						{
							list.Add(item);
						}
						if (_ipcData != null)
						{
							_ipcData.LastRegularCheckOrProcessing = DateTime.Now;
							_ipcData.WatcherCurrentCount++;
							if (_ipcData.CancelExecution)
							{
								break;
							}
						}
						// MoveNext comes after the cancel check, so a cancelled row is not
						// advanced past.
						val2.MoveNext();
						OutlookHelper.CollectWhen(num++ % 50 == 0);
					}
				}
			}
			catch (Exception ex)
			{
				if (!ex.Message.Contains("毰堆尐击")
					&& !(ex.InnerException ?? ex).Message.Contains("毰堆尐击"))
				{
					ErrorLog.Instance.Add(new ErrorLogItem(ex));
				}
			}
			return list;
		}

		private ReceivedItem GetItem(dynamic rdoItem, string folderPath, string storeId)
		{
			ReceivedItem result = null;
			try
			{
				DateTime dateTime = DateTime.MinValue;
				object obj = rdoItem.Fields["毰堆尐击"].Value;
				if (obj is DateTime value && value.Year > 1980 && value.Year < DateTime.Today.AddYears(20).Year)
				{
					dateTime = value;
				}
				else
				{
					obj = rdoItem.Fields["打穖崘伙"].Value;
					if (obj is DateTime value2 && value2.Year > 1980 && value2.Year < DateTime.Today.AddYears(20).Year)
					{
						dateTime = value2;
					}
				}
				string text = rdoItem.Fields["メ䰜㔞湠殢缤䰦谨ー炪"].Value as string;
				if (text == null)
				{
					text = string.Empty;
				}
				string text2 = rdoItem.Fields["䀚:憨䡰堒塨㌪"].Value as string;
				if (text2 == null)
				{
					text2 = string.Empty;
				}
				string text3 = rdoItem.Fields["毱尙"].Value as string;
				if (text3 == null)
				{
					text3 = string.Empty;
				}
				string faultyEntryId = text3;
				// A non-empty value from the second field wins. For example, fields "B" and "A"
				// give EntryId "B" and FaultyEntryId "A"; an empty "B" gives "A" for both.
				text3 = ((!string.IsNullOrEmpty(text2)) ? text2 : text3);
				// As in the table overload, an item with no ids, or no entry id, causes a throw,
				// is caught and comes back as null.
				if (string.IsNullOrWhiteSpace(text3) && string.IsNullOrWhiteSpace(text))
				{
					throw new Exception("概儭缡匍檟堙欖洍㕟䡠");
				}
				if (string.IsNullOrWhiteSpace(text3))
				{
					throw new Exception("茢好縶曱");
				}
				result = new ReceivedItem
				{
					FolderPath = folderPath,
					EntryId = text3,
					FaultyEntryId = faultyEntryId,
					StoreId = storeId,
					MessageId = text,
					ReceivedDate = dateTime,
					DetectedDate = DateTime.Now
				};
			}
			catch (Exception ex)
			{
				if (!ex.Message.Contains("毰堆尐击")
					&& !(ex.InnerException ?? ex).Message.Contains("毰堆尐击"))
				{
					ErrorLog.Instance.Add(new ErrorLogItem(ex));
				}
			}
			return result;
		}
	}
}
