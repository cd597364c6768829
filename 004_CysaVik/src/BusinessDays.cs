/*
 * Decides whether a moment falls inside configured business hours. It uses either a per-weekday
 * list of entries or a weekday set with one shared time window. EnsureEntries expands the shared
 * settings into seven per-day entries, and SyncFromEntries copies the active days back into Days.
 * After deserialization, weekday-named JSON properties held in the extension data are turned into
 * these fields. Only the time-of-day part of each DateTime bound is compared.
 */
#region Imports

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Runtime.Serialization;

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace CysaVik;

public class BusinessDays
{
	#region Private Fields

	private List<BusinessDayEntry>? dje_z7WHYHBEYB67YG3B38TASQ_ejd;
	/// <summary>
	/// Collects JSON properties that match no member, so OnDeserialized can read weekday-named ones
	/// from it.
	/// </summary>
	[JsonExtensionData]
	private IDictionary<string, JToken> dje_zWNKW73HTFJW6LL2_ejd = new Dictionary<string,JToken>();
	private HashSet<DayOfWeek> dje_z7PJUTZFNC2QTQ8LGEYDMC_ejd = new HashSet<DayOfWeek>(new[]
	{
		DayOfWeek.Monday,
		DayOfWeek.Tuesday,
		DayOfWeek.Wednesday,
		DayOfWeek.Thursday,
		DayOfWeek.Friday
	});
	private DateTime dje_zCDM8JT5LBSAY7732FBUDD_ejd = new(2000, 1, 1, 9, 0, 0);
	private DateTime dje_z6PPGY2FLVRAND4QUXEEBX_ejd = new(2000, 1, 1, 17, 0, 0);

	#endregion

	#region Properties

	/// <summary>
	/// Replace makes a deserialized list overwrite the default Monday–Friday set instead of being
	/// added to it.
	/// </summary>
	[JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
	public HashSet<DayOfWeek> Days { get => dje_z7PJUTZFNC2QTQ8LGEYDMC_ejd; set => dje_z7PJUTZFNC2QTQ8LGEYDMC_ejd = value; }
	public DateTime TimeFrom { get => dje_zCDM8JT5LBSAY7732FBUDD_ejd; set => dje_zCDM8JT5LBSAY7732FBUDD_ejd = value; }
	public DateTime TimeTo { get => dje_z6PPGY2FLVRAND4QUXEEBX_ejd; set => dje_z6PPGY2FLVRAND4QUXEEBX_ejd = value; }

	public List<BusinessDayEntry>? Entries
	{
		get => dje_z7WHYHBEYB67YG3B38TASQ_ejd;
		set => dje_z7WHYHBEYB67YG3B38TASQ_ejd = value;
	}

	#endregion

	#region Methods

	public bool GetIsValidProcessingTime()
	{
		return GetIsValidProcessingTime(DateTime.Now);
	}

	/// <summary>
	/// A non-empty Entries decides alone, and the first entry for the weekday wins. Bounds are
	/// inclusive: with 9:00–17:00, 17:00 is valid and 17:00:01 is not.
	/// </summary>
	public bool GetIsValidProcessingTime(DateTime dateTime)
	{
		DateTime localDateTime = dateTime.AsLocal();
		if (Entries != null && Entries.Count > 0)
		{
			var entry = Entries.FirstOrDefault(e => e.Day == localDateTime.DayOfWeek);
			if (entry == null || !entry.Active)
			{
				return false;
			}
			var timeOfDay = localDateTime.TimeOfDay;
			return timeOfDay >= entry.TimeFrom.TimeOfDay && timeOfDay <= entry.TimeTo.TimeOfDay;
		}

		if (!Days.Contains(localDateTime.DayOfWeek))
		{
			return false;
		}
		var time = localDateTime.TimeOfDay;
		return time >= TimeFrom.TimeOfDay && time <= TimeTo.TimeOfDay;
	}

	public void EnsureEntries()
	{
		// A list of exactly seven items is kept as it is.
		if (Entries is not null && Entries.Count == 7)
		{
			return;
		}
		var days = new[]
		{
			DayOfWeek.Monday,
			DayOfWeek.Tuesday,
			DayOfWeek.Wednesday,
			DayOfWeek.Thursday,
			DayOfWeek.Friday,
			DayOfWeek.Saturday,
			DayOfWeek.Sunday
		};
		var existing = Entries;
		Entries = new();
		foreach (var day in days)
		{
			// An existing entry for the day is kept; a missing day is built from Days, TimeFrom
			// and TimeTo.
			var entry = existing?.FirstOrDefault(e => e.Day == day);
			Entries.Add(entry ?? new()
			{
				Day = day,
				Active = Days.Contains(day),
				TimeFrom = TimeFrom,
				TimeTo = TimeTo
			});
		}
	}

	public void SyncFromEntries()
	{
		// An empty list leaves Days unchanged, and times are never copied back.
		if (Entries is null || Entries.Count == 0)
		{
			return;
		}
		Days.Clear();
		foreach (var entry in Entries)
		{
			if (entry.Active)
			{
				Days.Add(entry.Day);
			}
		}
	}

	[OnDeserialized]
	private void OnDeserialized(StreamingContext context)
	{
		if (dje_zWNKW73HTFJW6LL2_ejd is null || dje_zWNKW73HTFJW6LL2_ejd.Count == 0)
		{
			return;
		}
		var names = Enum.GetNames<DayOfWeek>();
		// Does nothing unless at least one key is a DayOfWeek name.
		if (!names.Any(dje_zWNKW73HTFJW6LL2_ejd.ContainsKey))
		{
			return;
		}
		Days.Clear();
		var entries = new List<BusinessDayEntry>();
		DateTime? first = null;
		DateTime? last = null;
		foreach (var name in names)
		{
			if (!dje_zWNKW73HTFJW6LL2_ejd.TryGetValue(name, out var token))
			{
				continue;
			}
			// Removed so the consumed key is not written back out as extension data.
			dje_zWNKW73HTFJW6LL2_ejd.Remove(name);
			if (!Enum.TryParse<DayOfWeek>(name, out var day))
			{
				continue;
			}
			var from = TimeFrom;
			var to = TimeTo;
			bool isActive = false;
			if (token?["Ranges"] is JArray array && array.Count > 0)
			{
				var item = array[0];
				isActive = true;
				if (item?["From"] != null)
					from = item["From"]!.Value<DateTime>();
				if (item?["To"] != null)
					to = item["To"]!.Value<DateTime>();
				Days.Add(day);
				// Names are in enum order, starting with Sunday, so the shared times come from the
				// first active day found.
				first ??= from;
				last ??= to;
			}
			entries.Add(new() { Day = day, Active = isActive, TimeFrom = from, TimeTo = to });
		}
		if (first.HasValue) TimeFrom = first.Value;
		if (last.HasValue) TimeTo = last.Value;

		// Entries becomes null when every active day uses the shared window, so Days with TimeFrom
		// and TimeTo alone describe the schedule.
		var allShareSameTime = entries.Where(static e => e.Active).All(e => e.TimeFrom == TimeFrom && e.TimeTo == TimeTo);
		Entries = allShareSameTime ? null : entries;
	}

	#endregion
}
