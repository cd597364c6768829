/*
 * Holds a list of log filter items. Adding, replacing or removing an item saves the settings and
 * forces a LogManager update. An item passes only if every filter accepts it.
 */
using CysaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutomaticEmailProcessor.Classes
{
	/// <summary>
	/// Represents a LogFilter which is used to filter the local dataset
	/// </summary>
	public class LogFilter
	{
		public int Version { get; set; }
		public List<LogFilterItem> List { get; set; }

		public LogFilter()
		{
			Version = 1;
			List = new List<LogFilterItem>();
		}

		public void Add(LogFilterItem item)
		{
			List.Add(item);
			OnChanged();
		}

		public void RemoveDuplicates()
		{
			var newList = new List<LogFilterItem>();
			foreach (var item in List)
			{
				// Keeps the first item for each GetHashValue. Unlike the other edits, this one
				// neither saves nor updates.
				if (!newList.Any(i => i.GetHashValue() == item.GetHashValue()))
				{
					newList.Add(item);
				}
			}

			List = newList;
		}

		public void Update(int index, LogFilterItem item)
		{
			List[index] = item;
			OnChanged();
		}

		public void Remove(int index)
		{
			List.RemoveAt(index);
			OnChanged();
		}

		private void OnChanged()
		{
			App.Instance.Settings.Save();
			Update();
		}

		public void Update()
		{
			LogManager.Instance.EnforceUpdate();
		}

		public bool GetIsValid(ProcessedItem processedItem)
		{
			// All returns true for an empty list, so with no filters every item passes.
			return List.All(l => l.GetIsValid(processedItem));
		}
	}
}
