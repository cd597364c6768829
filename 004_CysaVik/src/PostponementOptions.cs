/*
 * Holds the settings for delaying processing: an on/off flag plus a delay given as a count of one
 * time unit. Without changes it stays off, with the delay preset to 5 minutes.
 */
namespace CysaVik;

public class PostponementOptions
{
    private bool _postponeProcessing;
    private PostponementUnits _postponementUnit = PostponementUnits.Minute;
    /// <summary>
    /// Value and unit together give the delay, for example 5 with Minute means five minutes; the
    /// setter does no range check, so zero or negative values are kept as given.
    /// </summary>
    private int _postponementValue = 5;

    public PostponementOptions() { }

    public bool PostponeProcessing
    {
        get => _postponeProcessing;
        set => _postponeProcessing = value;
    }

    public PostponementUnits PostponementUnit
    {
        get => _postponementUnit;
        set => _postponementUnit = value;
    }

    public int PostponementValue
    {
        get => _postponementValue;
        set => _postponementValue = value;
    }

    public enum PostponementUnits
    {
        Second,
        Minute,
        Hour,
        Day,
        Week,
        Month,
        Year
    }
}
