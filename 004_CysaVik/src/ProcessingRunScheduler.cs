using System;

namespace CysaVik
{
	/// <summary>
	/// Static helpers that own the timing thresholds for scheduled processing runs.
	/// </summary>
	public static class ProcessingRunScheduler
	{
		/// <summary>
		/// Decides whether the next scheduled scan should be a FullCheck or a QuickCheck.
		/// FullCheck wins when (a) a startup post-mortem is still pending, or (b)
		/// performFullCheck is on and fullCheckIntervalSeconds have elapsed since the last
		/// FullCheck. Otherwise QuickCheck.
		/// </summary>
		public static ProcessingRunType DetermineRunType(
			bool startupFullCheckPending,
			bool performFullCheck,
			int fullCheckIntervalSeconds,
			DateTime lastFullCheckUtc,
			DateTime nowUtc)
		{
			// A pending startup check forces FullCheck even when performFullCheck is off.
			if (startupFullCheckPending)
				return ProcessingRunType.FullCheck;

			if (performFullCheck)
			{
				// With lastFullCheckUtc left at DateTime.MinValue the elapsed time is huge, so the
				// first eligible pass is a FullCheck.
				TimeSpan elapsed = nowUtc - lastFullCheckUtc;
				// An interval of 0 or less makes every pass a FullCheck while performFullCheck is
				// on.
				if (elapsed.TotalSeconds >= fullCheckIntervalSeconds)
					return ProcessingRunType.FullCheck;
			}

			return ProcessingRunType.QuickCheck;
		}

		/// <summary>
		/// True when the just-completed run should also trigger housekeeping (email-table
		/// deletion, attachment cleanup) — FullCheck always does, QuickCheck only when
		/// enough wall time has elapsed since the last housekeeping.
		/// </summary>
		public static bool IsHousekeepingDue(
			ProcessingRunType justRunType,
			int fullCheckIntervalSeconds,
			DateTime lastHousekeepingUtc,
			DateTime nowUtc)
		{
			// FullCheck always triggers housekeeping, whatever the time since the last one.
			if (justRunType == ProcessingRunType.FullCheck)
				return true;

			// Uses the same interval as full checks, so with performFullCheck off, QuickChecks
			// still trigger housekeeping roughly once per interval; e.g. with 3600 s, a QuickCheck
			// 3600 s or more after the last housekeeping returns true.
			TimeSpan elapsed = nowUtc - lastHousekeepingUtc;
			return elapsed.TotalSeconds >= fullCheckIntervalSeconds;
		}
	}
}
