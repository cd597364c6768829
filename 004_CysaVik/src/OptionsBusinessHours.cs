using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace CysaVik
{
    /// <summary>
    /// Contains all configuration options that control processing hours, including processing and
    /// business days, and holiday schedules.
    /// </summary>

    // Contains all options for Business Hours and Holidays
    public class OptionsBusinessHours
    {
        /// <summary>
        /// When false, every call treats processing as allowed; holidays and ProcessingDays are
        /// ignored.
        /// </summary>
        private bool _LimitProcessingWindow;
        private bool _ObserveBusinessHours;

        /// <summary>
        /// Holds JSON properties with no matching member, such as the legacy "BusinessDays" object
        /// that OnDeserialized migrates.
        /// </summary>
        [JsonExtensionData]
        private IDictionary<string, JToken> _AdditionalData = new Dictionary<string, JToken>();

        private BusinessDays _ProcessingDays = new BusinessDays();
        private BusinessDays _BusinessHoursDays = new BusinessDays();
        private Holidays _HolidayTemplate = new Holidays();
        private List<Holidays> _HolidayYears = new List<Holidays>();

        public OptionsBusinessHours()
        {
        }

        public bool LimitProcessingWindow { get => _LimitProcessingWindow; set => _LimitProcessingWindow = value; }
        public bool ObserveBusinessHours { get => _ObserveBusinessHours; set => _ObserveBusinessHours = value; }

        public BusinessDays ProcessingDays { get => _ProcessingDays; set => _ProcessingDays = value; }
        public BusinessDays BusinessHoursDays { get => _BusinessHoursDays; set => _BusinessHoursDays = value; }

        public Holidays HolidayTemplate { get => _HolidayTemplate; set => _HolidayTemplate = value; }
        public List<Holidays> HolidayYears { get => _HolidayYears; set => _HolidayYears = value; }

        // Legacy setter: older configuration files stored holidays at this location.
        public List<Holidays> Holidays
        {
            // Returns null so this old location never supplies data of its own; only the setter
            // matters.
            get => null;
            set
            {
                // Old data is taken only when HolidayYears is still empty, so a populated
                // HolidayYears list keeps priority.
                if (value != null && value.Count > 0 && HolidayYears.Count == 0)
                {
                    HolidayYears = value;
                }
            }
        }

        /// <summary>
        /// Keeps a rolling window of the current year plus two. In 2025 this drops years before
        /// 2025, adds any missing of 2025–2027, and keeps later years already present.
        /// </summary>
        public void EnsureHolidayYears()
        {
            int currentYear = DateTime.Now.Year;

            // Remove holidays that are no longer relevant
            HolidayYears.RemoveAll(h => h.Year < currentYear);

            // Add new holidays in the future if it doesn't exist yet
            for (int year = currentYear; year <= currentYear + 2; year++)
            {
                if (!HolidayYears.Any(h => h.Year == year))
                {
                    HolidayYears.Add(new Holidays { Year = year });
                }
            }

            // Each year now has a holidays based on the template with recurring holidays updated to new year
            foreach (Holidays holidays in HolidayYears)
            {
                // Runs over every year, including ones already present, so template changes reach
                // existing years too.
                holidays.AddOrUpdateHolidaysFromTemplate(HolidayTemplate.Items);
            }
        }

        /// <summary>
        /// Uses the local clock. The holiday check comes first, so a holiday blocks processing even
        /// on an allowed weekday.
        /// </summary>
        public bool GetIsWithinProcessingHours()
        {
            if (!LimitProcessingWindow)
            {
                return true;
            }

            if (GetIsHoliday(DateTime.Now))
            {
                return false;
            }

            return ProcessingDays.GetIsValidProcessingTime();
        }

        /// <summary>
        /// Same rules as the parameterless overload, evaluated for the given time.
        /// </summary>
        public bool GetIsWithinProcessingHours(DateTime dateTime)
        {
            if (!LimitProcessingWindow)
            {
                return true;
            }

            if (GetIsHoliday(dateTime))
            {
                return false;
            }

            return ProcessingDays.GetIsValidProcessingTime(dateTime);
        }

        /// <summary>
        /// No holiday check here; only the BusinessHoursDays schedule applies.
        /// </summary>
        public bool GetIsWithinBusinessHours()
        {
            if (!ObserveBusinessHours)
            {
                return true;
            }

            return BusinessHoursDays.GetIsValidProcessingTime();
        }

        /// <summary>
        /// Determines whether the specified date is a holiday according to the configured holiday list.
        /// </summary>
        /// <remarks>This method interprets the provided date in local time.</remarks>
        /// <param name="date">The date to check for holiday status. The date is interpreted in local time.</param>
        /// <returns>true if the specified date is a holiday according to the configured holiday list; otherwise, false.</returns>
        public bool GetIsHoliday(DateTime date)
        {
            // Converted to local time first, so the year lookup and the holiday match use the
            // local calendar date.
            var localDate = date.AsLocal();
            // A year with no entry counts as no holiday. Only years kept by EnsureHolidayYears are
            // present.
            var holidays = HolidayYears.FirstOrDefault(h => h.Year == localDate.Year);
            return holidays != null && holidays.GetIsHoliday(localDate);
        }

        /// <summary>
        /// Null means either processing is allowed now or nothing allowed was found within two
        /// weeks; callers cannot tell which.
        /// </summary>
        public DateTime? GetNextProcessingTime(DateTime now)
        {
            if (!LimitProcessingWindow || GetIsWithinProcessingHours(now))
            {
                return null;
            }

            // Scan forward up to 2 weeks in 1-minute steps to find the nearest allowed processing time
            for (int minutes = 1; minutes < 60 * 24 * 7 * 2; minutes++)
            {
                // At most 20159 one-minute steps. The candidate keeps the seconds of now, so it
                // can be up to a minute past the true opening.
                DateTime candidate = now.AddMinutes(minutes);
                if (GetIsWithinProcessingHours(candidate))
                {
                    return candidate;
                }
            }

            return null;
        }

        public bool TryGetHolidaysOfYear(int year, out Holidays holidays)
        {
            holidays = HolidayYears.FirstOrDefault(h => h.Year == year);
            return holidays != null;
        }

        /// <summary>
        /// Runs after Newtonsoft fills the object, so both legacy data and the holiday window are
        /// settled before use.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Migrates old "BusinessDays" format to "BusinessHoursDays"
            JToken legacyBusinessDays;
            if (_AdditionalData != null && _AdditionalData.TryGetValue("BusinessDays", out legacyBusinessDays))
            {
                // Removed so the legacy key is not written back out as extension data.
                _AdditionalData.Remove("BusinessDays");

                // If it's an object, handle migration
                if (legacyBusinessDays != null && legacyBusinessDays.Type == JTokenType.Object)
                {
                    // Migrates only when BusinessHoursDays has exactly 5 days and no entries. A
                    // customised newer value is never overwritten.
                    if (BusinessHoursDays != null &&
                        BusinessHoursDays.Days != null && BusinessHoursDays.Days.Count == 5 &&
                        (BusinessHoursDays.Entries == null || BusinessHoursDays.Entries.Count == 0))
                    {
                        // Use the registered global settings so enum converters and other settings apply
                        var migrated = legacyBusinessDays.ToObject<BusinessDays>(JsonSerializer.Create(Serializer.JsonSettings));
                        // A null result leaves the current BusinessHoursDays in place.
                        if (migrated != null)
                        {
                            BusinessHoursDays = migrated;
                        }
                    }
                }
            }

            // Ensure Holidays array contains all necessary entries
            EnsureHolidayYears();
        }
    }
}
