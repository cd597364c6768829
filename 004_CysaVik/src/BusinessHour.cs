/*
 * Holds one daily time window as two times on a fixed reference date, 9:00 to 17:00 by default,
 * and tests whether the current time of day falls inside it.
 */
using System;
using System.Xml.Serialization;

namespace CysaVik
{
    [Serializable]
    public class BusinessHour
    {
        public DateTime From { get; set; } = OptionsProcessing.cDateForLimitProcessingWindow.AddHours(9);

        public DateTime To { get; set; } = OptionsProcessing.cDateForLimitProcessingWindow.AddHours(17);

        public bool GetIsValidProcessingTime()
        {
            // Today's hour, minute and second are moved onto the reference date, so only time of
            // day is compared. From is inclusive and To exclusive, so at 17:00:00 the default
            // window is closed.
            var now = OptionsProcessing.cDateForLimitProcessingWindow.AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute).AddSeconds(DateTime.Now.Second);
            return now >= From && now < To;
        }
    }
}
