/*
 * Pairs a display string with an EmailProperties value, presumably for selection lists.
 */
using CysaVik;
using static CysaVik.CSVFilterMapping;

namespace AutomaticEmailProcessor.ViewModels
{
    public class EmailPropertyOption
    {
        public string DisplayName { get; set; } = string.Empty;
        public EmailProperties Value { get; set; }
    }
}
