/*
 * Pairs one weekday with its list of hour windows, and counts the current moment as valid
 * processing time only on that weekday within at least one window.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    public class BusinessDay
    {
        private DayOfWeek dayOfWeek = DayOfWeek.Monday;
        private List<BusinessHour> hours = new List<BusinessHour>();

        public DayOfWeek DayOfWeek
        {
            get { return dayOfWeek; }
            set { dayOfWeek = value; }
        }

        public List<BusinessHour> Hours
        {
            get { return hours; }
            set { hours = value; }
        }

        public bool GetIsValidProcessingTime()
        {
            if (DayOfWeek == DateTime.Now.DayOfWeek)
            {
                // An empty Hours list gives false even on the matching weekday.
                return Hours.Any(hour => hour.GetIsValidProcessingTime());
            }

            return false;
        }
    }
}
