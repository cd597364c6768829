namespace CysaVik
{
    /// <summary>
    /// Represents filter settings for categories, including the selected filter categories.
    /// </summary>
    public class FilterCategorySettings
    {
        #region Properties
        /// <summary>
        /// Gets or sets the list of filter categories.
        /// </summary>
        public List<string> Categories { get; set; } = new List<string>();
        #endregion
        #region Methods
        /// <summary>
        /// Returns a string representation of the filter categories.
        /// </summary>
        /// <returns>A string containing up to 3 categories separated by ", ".</returns>
        public override string ToString()
        {
            // Only the first three categories are shown; an empty list gives an empty string.
            return string.Join(StringResourceConstant.LIST_SEPARATOR_BY_COMMA, Categories.Take(3));
        }
        #endregion
    }
}
