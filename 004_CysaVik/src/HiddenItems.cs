using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
	/// <summary>
	/// Set of item GUIDs the user chose to hide, persisted as JSON under the current user's key per app
	/// name and version, so each version keeps its own list.
	/// </summary>
	public class HiddenItems
	{
		public static readonly HiddenItems Instance = new HiddenItems();

		private HashSet<Guid> items = new HashSet<Guid>();
		private string registryKeyPath = @"HKEY_CURRENT_USER\Software\DocsPal\" + AppData.AppNamePlusVersion;

		public HiddenItems()
		{
			// for simplicity in other code, load initial items when object is constructed
			LoadItemsFromRegistry();
		}

		public HashSet<Guid> Items
		{
			get { return this.items; }
			set { this.items = value; }
		}

		public void Add(List<Guid> guidsOfItemsToBeHiddden)
		{
			// Adds to the shared Instance, not this object, so a separately constructed
			// HiddenItems saves its own unchanged set; duplicates are ignored by the set.
			guidsOfItemsToBeHiddden.ForEach(a => Instance.Items.Add(a));
			SaveItemsToRegistry();
		}

		/// <summary>
		/// Drops hidden GUIDs no longer present and writes to the registry only if something was
		/// removed.
		/// </summary>
		public void RemoveNonExistingItems(List<Guid> guidsOfAllExistingItems)
		{
			var tmpGuids = new HashSet<Guid>(guidsOfAllExistingItems);
			int itemCt = this.Items.Count;
			this.Items.RemoveWhere(a => !tmpGuids.Contains(a));
			if (this.Items.Count != itemCt) SaveItemsToRegistry();
		}

		private void LoadItemsFromRegistry()
		{
			// A missing key or value yields null, leaving the empty set in place.
			string itemsString = (string)Registry.GetValue(this.registryKeyPath, "KeepHidden", null);
			if (string.IsNullOrEmpty(itemsString) == false)
			{
				try
				{
					this.Items = JsonConvert.DeserializeObject<HashSet<Guid>>(itemsString);
				}
				catch (Exception e)
				{
					// Unreadable JSON is logged and the empty set kept, so startup never fails
					// here.
					ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
				}
			}
		}

		private void SaveItemsToRegistry()
		{
			try
			{
				// The keyName paramater is the name of the registry key.
				// The name paramater is the name of the registry value. 
				// The value paramater is the data to be written.
				// registry value kind indicates the type of data to be stored in the specified value

				string value = JsonConvert.SerializeObject(this.Items, Newtonsoft.Json.Formatting.Indented);
				Registry.SetValue(this.registryKeyPath, "KeepHidden", value, RegistryValueKind.String);
			}
			catch (Exception e)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
			}
		}
	}
}
