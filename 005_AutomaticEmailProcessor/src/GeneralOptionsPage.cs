/*
 * Moves the log settings of an Options object into this page's two number boxes and two check
 * boxes, and back again.
 */
using CysaVik;
using System.Windows.Forms;

public sealed partial class GeneralOptionsPage : UserControl, IOptionsStore
{
    public GeneralOptionsPage()
    {
        InitializeComponent();
    }

    public void SaveOptions(Options options)
    {
        options.Log.SafekeepingPeriod = (int)numericUpDownRecordKeepingPeriod.Value;
        options.Log.MaxNumberOfLogEntriesDisplayed = (int)numericUpDownMaxNumberOfLogEntries.Value;

        options.Log.ShowRecipient = checkBoxShowRecipient.Checked;
        options.Log.ShortenSubject = checkBoxShortenSubject.Checked;
    }

    public void LoadOptions(Options options)
    {
        // Value throws ArgumentOutOfRangeException for values outside the designer ranges of 30 to
        // 1000 days and 1000 to 1000000 entries.
        numericUpDownRecordKeepingPeriod.Value = options.Log.SafekeepingPeriod;
        numericUpDownMaxNumberOfLogEntries.Value = options.Log.MaxNumberOfLogEntriesDisplayed;
        checkBoxShowRecipient.Checked = options.Log.ShowRecipient;
        checkBoxShortenSubject.Checked = options.Log.ShortenSubject;
    }

    /// <summary>
    /// No field here needs checking, so this always passes.
    /// </summary>
    public bool ValidateMappings()
    {
        return true;
    }
}
