namespace CysaVik;

/// <summary>
/// Pure validation logic for processing schedule constraints.
/// Timer drivers call these methods with DateTime.Now for evaluation,
/// or with future DateTimes for simulation.
/// </summary>
public static class ProcessingScheduleValidator
{
	/// <summary>
	/// Returns true if any slot in the list allows execution at the given DateTime.
	/// </summary>
	public static bool IsTimeValid(List<ProcessingTimeSlot> slots, DateTime dateTime)
	{
		// No slots means no constraint, so any time is allowed. GetNextValidTime instead returns
		// null for the same input.
		if (slots == null || slots.Count == 0) return true;

		return slots.Any(slot => IsTimeValidForSlot(slot, dateTime));
	}

	/// <summary>
	/// Returns true if a single slot allows execution at the given DateTime.
	/// Used by simulation grid and "next valid start" evaluation.
	/// </summary>
	public static bool IsTimeValidForSlot(ProcessingTimeSlot slot, DateTime dateTime)
	{
		if (!IsDayValid(slot, dateTime)) return false;
		if (!IsRepeatValid(slot, dateTime)) return false;
		if (!IsTimeOfDayValid(slot, dateTime)) return false;
		return true;
	}

	/// <summary>
	/// Checks the day component: weekday type (Mo-So / Mo-Fr / Mo-Sa / Day-specific) and Last Business Day logic.
	/// </summary>
	public static bool IsDayValid(ProcessingTimeSlot slot, DateTime dateTime)
	{
		return slot.WeekdayType switch
		{
			ProcessingTimeSlot.WeekdayTypes.SpecificDays
				or ProcessingTimeSlot.WeekdayTypes.WorkdaysExcludingSaturday
				or ProcessingTimeSlot.WeekdayTypes.WorkdaysIncludingSaturday => slot.GetEffectiveWeekdays().Contains(dateTime.DayOfWeek),
			ProcessingTimeSlot.WeekdayTypes.Day => IsCalendarDayMatch(slot, dateTime),
			_ => true,
		};
	}

	/// <summary>
	/// Checks if the given date matches the slot's calendar day (with Last Business Day fallback).
	/// E.g., DayOfMonth=31 in a 30-day month → clamped to 30, so April 30 matches.
	/// Also handles Feb 28/29 clamping naturally.
	/// </summary>
	private static bool IsCalendarDayMatch(ProcessingTimeSlot slot, DateTime dateTime)
	{
		int effectiveDay = slot.DayOfMonth;
		int daysInMonth = DateTime.DaysInMonth(dateTime.Year, dateTime.Month);
		// A DayOfMonth of 31 matches the 30th in April and the 28th or 29th in February, so the
		// slot fires exactly once in every month. A value below 1 never matches.
		if (effectiveDay > daysInMonth)
			effectiveDay = daysInMonth; // Last Business Day fallback
		return dateTime.Day == effectiveDay;
	}

	/// <summary>
	/// Checks the repeat type constraint within the current period.
	/// Every = no restriction. First/Nth/NthLast/Last = period-dependent count matching.
	/// </summary>
	public static bool IsRepeatValid(ProcessingTimeSlot slot, DateTime dateTime)
	{
		return slot.RepeatType switch
		{
			ProcessingTimeSlot.RepeatTypes.Every => true,
			ProcessingTimeSlot.RepeatTypes.EveryFirst => IsNthOccurrenceMatch(slot, dateTime, 1),
			ProcessingTimeSlot.RepeatTypes.EveryNth => IsNthOccurrenceMatch(slot, dateTime, slot.RepeatNth),
			ProcessingTimeSlot.RepeatTypes.EveryNthLast => IsNthLastOccurrenceMatch(slot, dateTime, slot.RepeatNth),
			ProcessingTimeSlot.RepeatTypes.EveryLast => IsLastOccurrenceMatch(slot, dateTime),
			_ => true,
		};
	}

	/// <summary>
	/// For First/Nth: checks whether this is the Nth occurrence of the given day within the period.
	/// </summary>
	private static bool IsNthOccurrenceMatch(ProcessingTimeSlot slot, DateTime dateTime, int nth)
	{
		// For calendar day: just check if day of month == nth
		if (slot.WeekdayType == ProcessingTimeSlot.WeekdayTypes.Day)
		{
			return slot.PeriodType switch
			{
				ProcessingTimeSlot.PeriodTypes.OfMonth => dateTime.Day == nth,
				ProcessingTimeSlot.PeriodTypes.OfYear => dateTime.DayOfYear == nth,
				_ => true,
			};
		}

		// For weekday-type: count how many times this weekday has appeared up to now
		int occurrence = GetCurrentOccurrenceCount(slot, dateTime);
		return occurrence == nth;
	}

	/// <summary>
	/// For NthLast: checks whether this is the Nth occurrence from the end of the period.
	/// E.g. OfMonth + Mo + NthLast 3 = third Monday from end of month.
	/// </summary>
	private static bool IsNthLastOccurrenceMatch(ProcessingTimeSlot slot, DateTime dateTime, int nth)
	{
		if (slot.WeekdayType == ProcessingTimeSlot.WeekdayTypes.Day)
		{
			return IsCalendarDayFromEndMatch(slot, dateTime, nth);
		}

		// Count from end: how many occurrences remain AFTER today
		int remainingOccurrences = GetRemainingOccurrenceCount(slot, dateTime);
		// If nothing follows today, today is the last occurrence, so the Nth-from-last match means
		// N-1 occurrences remain. For example, NthLast 1 requires 0 remaining.
		return remainingOccurrences == nth - 1;
	}

	/// <summary>
	/// For Last: checks whether today is the last occurrence of the day within the period.
	/// E.g. OfMonth + Mo + Last = last Monday of the month.
	/// </summary>
	private static bool IsLastOccurrenceMatch(ProcessingTimeSlot slot, DateTime dateTime)
	{
		if (slot.WeekdayType == ProcessingTimeSlot.WeekdayTypes.Day)
		{
			return IsLastDayOfPeriodMatch(slot, dateTime);
		}

		// Check if there's another occurrence of this weekday after today in the period
		return GetRemainingOccurrenceCount(slot, dateTime) == 0;
	}

	/// <summary>
	/// Counts how many times the current weekday has appeared from period start to now (inclusive).
	/// Only for weekday-type slots (SpecificDays/MoSa/MoFr).
	/// </summary>
	private static int GetCurrentOccurrenceCount(ProcessingTimeSlot slot, DateTime dateTime)
	{
		DateTime periodStart = slot.PeriodType switch
		{
			ProcessingTimeSlot.PeriodTypes.OfMonth => new DateTime(dateTime.Year, dateTime.Month, 1),
			ProcessingTimeSlot.PeriodTypes.OfYear => new DateTime(dateTime.Year, 1, 1),
			_ => dateTime.Date,
		};

		int count = 0;
		// This loops day by day, so an OfYear check late in December does up to 365 iterations per
		// call. For any other period it starts at today's date, so the count is 1.
		for (var d = periodStart; d <= dateTime; d = d.AddDays(1))
		{
			if (d.DayOfWeek == dateTime.DayOfWeek) count++;
		}
		return count;
	}

	/// <summary>
	/// Counts how many times the current weekday appears AFTER today until the end of the period.
	/// </summary>
	private static int GetRemainingOccurrenceCount(ProcessingTimeSlot slot, DateTime dateTime)
	{
		DateTime periodEnd = slot.PeriodType switch
		{
			ProcessingTimeSlot.PeriodTypes.OfMonth => new DateTime(dateTime.Year, dateTime.Month, 1).AddMonths(1).AddDays(-1),
			ProcessingTimeSlot.PeriodTypes.OfYear => new DateTime(dateTime.Year, 12, 31),
			_ => dateTime.Date,
		};

		int count = 0;
		// Starting the day after dateTime keeps today out of the count. For any other period
		// periodEnd is today, the loop never runs, and the result is 0, which makes every day
		// count as "last".
		for (var d = dateTime.Date.AddDays(1); d <= periodEnd; d = d.AddDays(1))
		{
			if (d.DayOfWeek == dateTime.DayOfWeek) count++;
		}
		return count;
	}

	/// <summary>
	/// For NthLast with calendar day: counts from end of period.
	/// E.g. OfMonth, NthLast=3 → 3rd from last = day 29 in a 31-day month.
	/// </summary>
	private static bool IsCalendarDayFromEndMatch(ProcessingTimeSlot slot, DateTime dateTime, int nth)
	{
		switch (slot.PeriodType)
		{
			case ProcessingTimeSlot.PeriodTypes.OfMonth:
				int daysInMonth = DateTime.DaysInMonth(dateTime.Year, dateTime.Month);
				// For example, in a 31-day month NthLast 3 matches day 31-2=29. If nth is larger
				// than the month length, the target is zero or negative and never matches.
				return dateTime.Day == daysInMonth - (nth - 1);

			case ProcessingTimeSlot.PeriodTypes.OfYear:
				int daysInYear = DateTime.IsLeapYear(dateTime.Year) ? 366 : 365;
				// In a leap year, NthLast 1 is day 366, i.e. 31 December.
				return dateTime.DayOfYear == daysInYear - (nth - 1);

			default:
				return true;
		}
	}

	/// <summary>
	/// For Last with calendar day: checks if today is the last calendar day of the period.
	/// OfWeek: Sunday is the last day of the calendar week.
	/// </summary>
	private static bool IsLastDayOfPeriodMatch(ProcessingTimeSlot slot, DateTime dateTime)
	{
		return slot.PeriodType switch
		{
			ProcessingTimeSlot.PeriodTypes.OfMonth => dateTime.Day == DateTime.DaysInMonth(dateTime.Year, dateTime.Month),
			ProcessingTimeSlot.PeriodTypes.OfYear => dateTime.Month == 12 && dateTime.Day == 31,
			ProcessingTimeSlot.PeriodTypes.OfWeek => dateTime.DayOfWeek == DayOfWeek.Sunday,
			_ => true,
		};
	}

	/// <summary>
	/// Checks if the time component of the given DateTime falls within the slot's time range.
	/// Handles midnight crossing and catch-up time (for At type).
	/// </summary>
	private static bool IsTimeOfDayValid(ProcessingTimeSlot slot, DateTime dateTime)
	{
		// Only hour, minute and second are copied onto TimeBaseDate, so milliseconds are dropped
		// and nowTime is comparable to TimeFrom/TimeTo only if those share the same base date.
		var nowTime = ProcessingTimeSlot.TimeBaseDate.AddHours(dateTime.Hour).AddMinutes(dateTime.Minute).AddSeconds(dateTime.Second);
		var timeFrom = slot.TimeFrom;
		var timeTo = slot.TimeTo;

		// Apply catch-up: for At type with catch-up enabled, extend TimeTo
		if (slot.TimeType == ProcessingTimeSlot.TimeTypes.At && slot.EnableCatchUp)
		{
			// Adding the catch-up span can push timeTo past midnight onto the next base day. For
			// example, 23:30 plus 60 minutes gives 00:30 of the following day. It is moved back
			// onto timeFrom's base day, so the midnight-crossing branch handles it. A window of a
			// day or more covers every time of day.
			timeTo = timeTo.Add(slot.GetCatchUpTimeSpan());
			if (timeTo >= timeFrom.AddDays(1))
				return true;
			if (timeTo.Date > timeFrom.Date)
				timeTo = timeTo.AddDays(-1);
		}

		// Normal range (e.g. 08:00 - 17:00)
		if (timeFrom <= timeTo)
		{
			// The upper bound is exclusive. A FromTo slot with TimeFrom equal to TimeTo therefore
			// matches nothing, and IsDeadSlot flags it for that reason.
			return nowTime >= timeFrom && nowTime < timeTo;
		}

		// Midnight crossing (e.g. 22:00 - 06:00)
		return nowTime >= timeFrom || nowTime < timeTo;
	}

	/// <summary>
	/// Builds a German-language summary string for a single slot.
	/// E.g. "Jeden ersten Mo, Mo-Fr, Monat | 08:00"
	/// </summary>
	public static string GetSlotSummary(ProcessingTimeSlot slot)
	{
		if (slot == null) return string.Empty;

		var parts = new List<string>(4);

		// Repeat prefix
		switch (slot.RepeatType)
		{
			case ProcessingTimeSlot.RepeatTypes.Every:
				parts.Add(SharedGlobalStrings.PSched_Jeden);
				break;
			case ProcessingTimeSlot.RepeatTypes.EveryFirst:
				parts.Add(SharedGlobalStrings.PSched_JedenErsten);
				break;
			case ProcessingTimeSlot.RepeatTypes.EveryNth:
				parts.Add(string.Format(SharedGlobalStrings.PSched_JedenNthFormat, slot.RepeatNth));
				break;
			case ProcessingTimeSlot.RepeatTypes.EveryNthLast:
				parts.Add(string.Format(SharedGlobalStrings.PSched_JedenNthLastFormat, slot.RepeatNth));
				break;
			case ProcessingTimeSlot.RepeatTypes.EveryLast:
				parts.Add(SharedGlobalStrings.PSched_JedenLetzten);
				break;
		}

		// Weekday part
		switch (slot.WeekdayType)
		{
			case ProcessingTimeSlot.WeekdayTypes.SpecificDays:
				parts.Add(FormatWeekdays(slot.Weekdays));
				break;
			case ProcessingTimeSlot.WeekdayTypes.WorkdaysExcludingSaturday:
				parts.Add(SharedGlobalStrings.PSched_WerktagExSat);
				break;
			case ProcessingTimeSlot.WeekdayTypes.WorkdaysIncludingSaturday:
				parts.Add(SharedGlobalStrings.PSched_WerktagIncSat);
				break;
			case ProcessingTimeSlot.WeekdayTypes.Day:
				parts.Add(string.Format(SharedGlobalStrings.PSched_DayOfMonthFormat, slot.DayOfMonth));
				break;
		}

		// Period part
		switch (slot.PeriodType)
		{
			case ProcessingTimeSlot.PeriodTypes.OfWeek:
				parts.Add(SharedGlobalStrings.PSched_OfWeek);
				break;
			case ProcessingTimeSlot.PeriodTypes.OfMonth:
				parts.Add(SharedGlobalStrings.PSched_OfMonth);
				break;
			case ProcessingTimeSlot.PeriodTypes.OfYear:
				parts.Add(SharedGlobalStrings.PSched_OfYear);
				break;
		}

		// Time part
		var timeFrom = slot.TimeFrom.ToString("HH:mm");
		var timeTo = slot.TimeTo.ToString("HH:mm");
		parts.Add(slot.TimeType == ProcessingTimeSlot.TimeTypes.At
			? string.Format(SharedGlobalStrings.PSched_AtFormat, timeFrom)
			: string.Format(SharedGlobalStrings.PSched_FromToFormat, timeFrom, timeTo));

		return string.Join(" | ", parts);
	}

	/// <summary>
	/// Builds a multi-line German summary for a list of slots (OR semantics).
	/// </summary>
	public static string GetScheduleSummary(List<ProcessingTimeSlot> slots)
	{
		if (slots == null || slots.Count == 0)
			return SharedGlobalStrings.PSched_NoConstraint;

		// A null slot still produces a bullet, but with an empty summary.
		return string.Join(Environment.NewLine, slots.Select(slot => "• " + GetSlotSummary(slot)));
	}

	private static string FormatWeekdays(HashSet<DayOfWeek> days)
	{
		if (days == null || days.Count == 0)
			return string.Empty;

		// Check for common ranges
		var ordered = days.OrderBy(day => ((int)day + 6) % 7).ToList(); // Mo=0..So=6

		// Mo-Fr check
		if (ordered.Count == 5 &&
			ordered.Contains(DayOfWeek.Monday) && ordered.Contains(DayOfWeek.Tuesday) &&
			ordered.Contains(DayOfWeek.Wednesday) && ordered.Contains(DayOfWeek.Thursday) && ordered.Contains(DayOfWeek.Friday))
		{
			return SharedGlobalStrings.PSched_MoFr;
		}

		// Mo-Sa check (6 days starting from Monday)
		if (ordered.Count == 6 && !ordered.Contains(DayOfWeek.Sunday))
		{
			return SharedGlobalStrings.PSched_MoSa;
		}

		return string.Join(",", ordered.Select(day => GetWeekdayShortName(day)));
	}

	private static string GetWeekdayShortName(DayOfWeek dayOfWeek)
	{
		return dayOfWeek switch
		{
			DayOfWeek.Monday => SharedGlobalStrings.PSched_Mo,
			DayOfWeek.Tuesday => SharedGlobalStrings.PSched_Di,
			DayOfWeek.Wednesday => SharedGlobalStrings.PSched_Mi,
			DayOfWeek.Thursday => SharedGlobalStrings.PSched_Do,
			DayOfWeek.Friday => SharedGlobalStrings.PSched_Fr,
			DayOfWeek.Saturday => SharedGlobalStrings.PSched_Sa,
			DayOfWeek.Sunday => SharedGlobalStrings.PSched_So,
			_ => dayOfWeek.ToString(),
		};
	}

	/// <summary>
	/// Finds the next DateTime from a given date that is valid according to the slot list.
	/// Returns fromDate itself if it is already valid, otherwise the earliest slot start
	/// within the next 366 days, or null if there is none.
	/// </summary>
	public static DateTime? GetNextValidTime(List<ProcessingTimeSlot> slots, DateTime fromDate)
	{
		// An empty list yields null rather than fromDate, even though IsTimeValid would accept any
		// time for that list.
		if (slots == null || slots.Count == 0) return null;

		// If the current time is already valid, return it
		if (IsTimeValid(slots, fromDate)) return fromDate;

		// Earliest next start across all slots
		DateTime? earliest = null;
		foreach (var slot in slots)
		{
			var next = GetNextValidTimeForSlot(slot, fromDate);
			if (next.HasValue && (!earliest.HasValue || next.Value < earliest.Value))
			{
				earliest = next;
			}
		}
		return earliest;
	}

	/// <summary>
	/// Finds the next valid time for a single slot starting from a given date.
	/// Scans day-by-day, checks each day's time constraints.
	/// </summary>
	private static DateTime? GetNextValidTimeForSlot(ProcessingTimeSlot slot, DateTime fromDate)
	{
		// Dead slots are skipped so that the 366-day scan is not spent on a slot that can never
		// match.
		if (IsDeadSlot(slot)) return null;

		var day = fromDate.Date;
		var timeOfDay = slot.TimeFrom.TimeOfDay;

		// First check: later today?
		var candidateToday = day.Add(timeOfDay);
		// The candidate must lie strictly after fromDate. A start exactly at fromDate is handled
		// by the IsTimeValid check in the caller.
		if (candidateToday > fromDate && IsTimeValidForSlot(slot, candidateToday))
		{
			return candidateToday;
		}

		// Day-by-day scan for the next 366 days
		for (int i = 1; i <= 366; i++)
		{
			var candidateDay = day.AddDays(i);
			// Candidates are always at TimeFrom. For a window that crosses midnight, times after
			// midnight are never proposed as starts.
			var candidateDateTime = candidateDay.Add(slot.TimeFrom.TimeOfDay);
			if (IsTimeValidForSlot(slot, candidateDateTime))
			{
				return candidateDateTime;
			}
		}

		return null;
	}

	// ==================== Dead Slot Detection ====================

	/// <summary>
	/// Returns true if the slot can never match any DateTime (inconsistent configuration).
	/// </summary>
	public static bool IsDeadSlot(ProcessingTimeSlot slot)
	{
		if (slot == null) return true;

		// SpecificDays with no days selected
		if (slot.WeekdayType == ProcessingTimeSlot.WeekdayTypes.SpecificDays)
		{
			if (slot.Weekdays == null || slot.Weekdays.Count == 0) return true;
		}

		// Nth with invalid Nth value (must be >= 1)
		if (slot.RepeatType == ProcessingTimeSlot.RepeatTypes.EveryNth ||
			slot.RepeatType == ProcessingTimeSlot.RepeatTypes.EveryNthLast)
		{
			if (slot.RepeatNth < 1) return true;
		}

		// FromTo with TimeFrom == TimeTo
		if (slot.TimeType == ProcessingTimeSlot.TimeTypes.FromTo)
		{
			// Only TimeOfDay is compared here, while IsTimeOfDayValid compares full DateTime
			// values. The two checks agree only when both times sit on the same base date.
			if (slot.TimeFrom.TimeOfDay == slot.TimeTo.TimeOfDay) return true;
		}

		// Once without catch-up
		if (slot.TimeType == ProcessingTimeSlot.TimeTypes.At && !slot.EnableCatchUp)
		{
			// A Once slot without catch-up is reported as dead: with TimeFrom equal to TimeTo the
			// exclusive end leaves an empty window. This assumes Once slots store TimeTo equal to
			// TimeFrom.
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns true if any slot in the list is dead (can never match).
	/// </summary>
	public static bool ContainsDeadSlot(List<ProcessingTimeSlot> slots)
	{
		// A null list counts as having no dead slot, while a null entry inside the list counts as
		// dead.
		if (slots == null) return false;
		foreach (var s in slots)
		{
			if (IsDeadSlot(s)) return true;
		}
		return false;
	}
}
