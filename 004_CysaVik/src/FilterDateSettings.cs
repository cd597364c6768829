namespace CysaVik
{
    /// <summary>
    /// Represents settings for date-based filtering.
    /// </summary>
    public class FilterDateSettings
    {
        #region Public Types

        /// <summary>
        /// Specifies time units to filter by.
        /// </summary>
        public enum DatePeriod
        {
            /// <summary>
            /// Filter by days.
            /// </summary>
            Days,

            /// <summary>
            /// Filter by weeks (7-day periods).
            /// </summary>
            Weeks,

            /// <summary>
            /// Filter by months.
            /// </summary>
            Months,

            /// <summary>
            /// Filter by years.
            /// </summary>
            Years
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the starting date for filtering.
        /// </summary>
        public DateTime DateFrom { get; set; } = new DateTime(DateTime.Today.Year, 1, 1);

        /// <summary>
        /// Gets or sets the ending date for filtering.
        /// </summary>
        public DateTime DateTo { get; set; } = new DateTime(DateTime.Today.Year, 12, 31);

        /// <summary>
        /// Gets or sets the time unit for the filter period.
        /// </summary>
        public DatePeriod Period { get; set; } = DatePeriod.Weeks;

        /// <summary>
        /// Gets or sets the numeric value for the period (e.g., 3 for "3 weeks").
        /// </summary>
        public int Value { get; set; } = 1;

        #endregion

        #region Public methods

        /// <summary>
        /// Calculates the adjusted date based on the current date and period settings.
        /// </summary>
        /// <returns>The adjusted date after subtracting the specified period.</returns>
        public DateTime GetAdjustedDate()
        {
            // DateTime.Now keeps the current time of day, so the cutoff is not midnight. Value 2
            // with Weeks goes back 14 days; Months and Years clamp to the last valid day, so one
            // month before 31 March is the end of February. A negative Value moves the date
            // forward, and zero returns now.
            return Period switch
            {
                DatePeriod.Days => DateTime.Now.AddDays(-Value),
                DatePeriod.Weeks => DateTime.Now.AddDays(-Value * 7), // Convert weeks to days
                DatePeriod.Months => DateTime.Now.AddMonths(-Value),
                DatePeriod.Years => DateTime.Now.AddYears(-Value),
                _ => DateTime.Now
            };
        }

        /// <summary>
        /// Returns a string representation of the date settings.
        /// </summary>
        /// <returns>A string in the format "value period" (e.g. "2 Weeks").</returns>
        public override string ToString()
        {
            // Period is printed by its enum name, for example "3 Months".
            return $"{Value} {Period}";
        }
        #endregion
    }
}
