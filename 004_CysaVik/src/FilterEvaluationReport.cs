namespace CysaVik
{
    /// <summary>
    /// Represents the result of evaluating filter criteria against an email message.
    /// </summary>
    public class FilterEvaluationReport
    {
        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the filter criteria match the email message.
        /// </summary>
        public bool Matched { get; set; }

        /// <summary>
        /// Gets the logical groups and criteria evaluated for the email message.
        /// </summary>
        public List<FilterGroupReport> Groups { get; } = new();

        #endregion
    }
}
