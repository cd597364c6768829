using System;

namespace CysaVik;

public class OptionsLog
{
  public OptionsLog()
  {
  }

  /// <summary>
  /// In days, like NoMatchSafekeepingPeriod.
  /// </summary>
  public int SafekeepingPeriod { get; set; } = 90;  //in days

  public int NoMatchSafekeepingPeriod { get; set; } = 30;

  /// <summary>
  /// Clamped to at least 1 and at most SafekeepingPeriod; for example NoMatch 120 with Safekeeping
  /// 90 gives 90, and 0 gives 1.
  /// </summary>
  public int GetEffectiveNoMatchSafekeepingPeriod()
  {
    // Guard against invalid manual edits in options.json where NoMatch would otherwise
    // be longer than the overall log safekeeping period.
    return Math.Max(1, Math.Min(NoMatchSafekeepingPeriod, SafekeepingPeriod));
  }

  public int MaxNumberOfLogEntriesDisplayed { get; set; } = 25000;

  public bool ShowRecipient { get; set; } = false;

  public bool ShortenSubject { get; set; } = true;
}
