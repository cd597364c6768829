/*
 * Keeps an in-memory cache of email infos by integer id, loaded from JSON strings in ESENT
 * persistent dictionaries. ReadDb loads the main store, skips legacy messages, and empties the
 * transfer store. Update then merges entries later written to the transfer store into the cache
 * and empties that store again. Both methods trim the cache to the configured number of displayed
 * log entries. Update, lookups and enumeration share one lock.
 */
using CysaVik;
using CysaVik.Classes;
using Microsoft.Isam.Esent.Collections.Generic;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace AutomaticEmailProcessor.Classes
{
	public class LocalEmailInfos
	{
		private const string cDbName = "EmailInfos";
		private const string cTempDbName = "EmailInfos_Transfer";
		private object _thisLock = new object();
		private Dictionary<int, EmailInfo> _cache = new Dictionary<int, EmailInfo>();

		public static readonly LocalEmailInfos Instance = new LocalEmailInfos();

		public void ReadDb()
		{
			try
			{
				// If the named process is running, it is killed first. The store's .edb file is
				// then awaited with a limit of 10 before it is opened.
				if (AppData.GetProcessCount("AlvoVel") > 0)
				{
					AppData.KillProcess("AlvoVel");

					if (PersistentDictionaryFile.Exists(AppData.GetAppDataPath(cDbName)))
					{
						FileHelper.WaitUntilFileIsAvailable(Path.Combine(AppData.GetAppDataPath(cDbName), "PersistentDictionary.edb"), out var waitSuccess, 10);
					}
				}

				if (PersistentDictionaryFile.Exists(AppData.GetAppDataPath(cDbName)))
				{
					using (PersistentDictionary<int, string> pd = new PersistentDictionary<int, string>(AppData.GetAppDataPath(cDbName)))
					{
						int processedItems = 0;
						foreach (var kvp in pd)
						{
							var emailInfo = JsonConvert.DeserializeObject<EmailInfo>(kvp.Value);
							if (!emailInfo.IsLegacyMessage)
							{
								_cache.Add(kvp.Key, emailInfo);
							}

							// Because of the post-increment, trimming runs at items 0, 1000, 2000
							// and so on during the load. A final trim follows the loop.
							if (processedItems++ % 1000 == 0)
							{
								RestrictCacheSize();
							}
						}
					}

					RestrictCacheSize();
				}

				if (PersistentDictionaryFile.Exists(AppData.GetAppDataPath(cTempDbName)))
				{
					using (PersistentDictionary<int, string> pd = new PersistentDictionary<int, string>(AppData.GetAppDataPath(cTempDbName)))
					{
						pd.Clear();
						pd.Flush();
					}
				}
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex));
			}
		}

		private void RestrictCacheSize()
		{
			if (_cache.Count > Options.Instance.Log.MaxNumberOfLogEntriesDisplayed)
			{
				try
				{
					// Drops the entries whose latest ProcessedDate is oldest, as many as the cache
					// is over the limit. It also drops every entry that has no processed items.
					// Example: with a limit of 1000 and 1200 entries, 50 of them empty, 200 oldest
					// plus those 50 go, leaving 950. Removal is by each entry's Id.
					var removeIds = _cache.Values
						.Where(e => e.ProcessedItems.Any())
						.OrderBy(e => e.ProcessedItems.Max(p => p.ProcessedDate))
						.Select(e => e.Id)
						.Take(_cache.Count - Options.Instance.Log.MaxNumberOfLogEntriesDisplayed)
						.ToHashSet();

					removeIds.UnionWith(_cache.Values
						.Where(e => !e.ProcessedItems.Any())
						.Select(e => e.Id));

					foreach (var id in removeIds)
					{
						_cache.Remove(id);
					}
				}
				catch { }
			}
		}

		public void Update()
		{
			int counter = 0;
			bool updateDone = false;
			do
			{
				try
				{
					lock (_thisLock)
					{
						using (PersistentDictionary<int, string> pd = new PersistentDictionary<int, string>(AppData.GetAppDataPath(cTempDbName)))
						{
							int processedItems = 0;
							foreach (var kvp in pd)
							{
								var emailInfo = JsonConvert.DeserializeObject<EmailInfo>(kvp.Value);
								if (_cache.ContainsKey(kvp.Key))
								{
									// Entries already cached are overwritten, so the transfer
									// store's version wins.
									_cache[kvp.Key] = emailInfo;
								}
								else
								{
									_cache.Add(kvp.Key, emailInfo);
								}

								if (processedItems++ % 1000 == 0)
								{
									RestrictCacheSize();
								}
							}
							RestrictCacheSize();

							// Clearing after the merge means each transferred entry is applied
							// once.
							pd.Clear();
							pd.Flush();

							updateDone = true;
						}
					}
				}
				catch (Exception ex)
				{
					ErrorLog.Instance.Add(new ErrorLogItem(ex));
					// A failure is logged and retried after 200 ms, for up to 50 attempts.
					counter++;
					Thread.Sleep(200);
				}
			} while (!updateDone && counter < 50);
		}

		public bool TryGetEmailInfo(int id, out EmailInfo emailInfo)
		{
			emailInfo = null;
			lock (_thisLock)
			{
				try
				{
					if (_cache.ContainsKey(id))
					{
						emailInfo = _cache[id];
					}
				}
				catch (Exception ex)
				{
					ErrorLog.Instance.Add(new ErrorLogItem(ex));
				}
			}

			return emailInfo != null;
		}

		public IEnumerable<EmailInfo> GetEmailInfosEnumerated()
		{
			// The lock is held from the first MoveNext until the enumeration finishes or is
			// disposed. Meanwhile, other threads calling Update or TryGetEmailInfo wait.
			lock (_thisLock)
			{
				foreach (var emailInfo in _cache.Values)
				{
					yield return emailInfo;
				}
			}
		}
	}
}
