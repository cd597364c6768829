/*
 * A plain, mutable settings record for one weekday: an active flag and a from/to time that default
 * to 9:00 and 17:00 on a fixed date.
 */
using System;

namespace CysaVik;


public class BusinessDayEntry
{
	private DayOfWeek mDay;
	private bool mActive;
	private DateTime mTimeFrom = new DateTime(2000, 1, 1, 9, 0, 0);
	private DateTime mTimeTo = new DateTime(2000, 1, 1, 17, 0, 0);

	public BusinessDayEntry()
	{
	}

	public DayOfWeek Day
	{
		get { return mDay; }
		set { mDay = value; }
	}

	public bool Active
	{
		get { return mActive; }
		set { mActive = value; }
	}

	public DateTime TimeFrom
	{
		get { return mTimeFrom; }
		set { mTimeFrom = value; }
	}

	public DateTime TimeTo
	{
		get { return mTimeTo; }
		set { mTimeTo = value; }
	}
}
