namespace CysaVik
{
    /// <summary>
    /// Represents a single filter criterion that defines how to filter email messages.
    /// </summary>
    public class FilterCriteria
    {
        #region Fields
        private FilterLogicConnector connector;
        private FilterProperty property;
        private FilterOperator @operator;
        private FilterDateSettings dateSettings;
        private FilterSizeSettings sizeSettings;
        private FilterNumberSettings numberSettings;
        private FilterCategorySettings categorySettings;
        private FilterImportanceSettings importanceSettings;
        private FilterFlagSettings flagSettings;
        private FilterEInvoiceSettings eInvoiceSettings;
        private FilterMailTypeSettings mailTypeSettings;
        private bool evaluateLeadingAndTrailingSpaces;
        private bool evaluateValueAfterPostponement;
        /// <summary>
        /// Each new instance gets a fresh identifier unless one is assigned through Id.
        /// </summary>
        private Guid id = Guid.NewGuid();
        /// <summary>
        /// New criteria start active.
        /// </summary>
        private bool active = true;
        /// <summary>
        /// TextValue starts empty rather than null, so the display text falls back to an empty
        /// string when no settings object is set.
        /// </summary>
        private string textValue = string.Empty;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the unique identifier for this filter criterion.
        /// </summary>
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets whether this filter criterion is active.
        /// </summary>
        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        /// <summary>
        /// Gets or sets the logical connector used to combine this criterion with the previous criterion.
        /// </summary>
        public FilterLogicConnector Connector
        {
            get { return connector; }
            set { connector = value; }
        }

        /// <summary>
        /// Gets or sets the email message property to be filtered.
        /// </summary>
        public FilterProperty Property
        {
            get { return property; }
            set { property = value; }
        }

        /// <summary>
        /// Gets or sets the comparison operator to use for filtering.
        /// </summary>
        public FilterOperator Operator
        {
            get { return @operator; }
            set { @operator = value; }
        }

        /// <summary>
        /// Gets or sets the text value to compare against when using text-based filters.
        /// </summary>
        public string TextValue
        {
            get { return textValue; }
            set { textValue = value; }
        }

        /// <summary>
        /// Gets or sets the date filter settings when applicable.
        /// </summary>
        public FilterDateSettings DateSettings
        {
            get { return dateSettings; }
            set { dateSettings = value; }
        }

        /// <summary>
        /// Gets or sets the size filter settings when applicable.
        /// </summary>
        public FilterSizeSettings SizeSettings
        {
            get { return sizeSettings; }
            set { sizeSettings = value; }
        }

        /// <summary>
        /// Gets or sets the number filter settings when applicable.
        /// </summary>
        public FilterNumberSettings NumberSettings
        {
            get { return numberSettings; }
            set { numberSettings = value; }
        }

        /// <summary>
        /// Gets or sets the category filter settings when applicable.
        /// </summary>
        public FilterCategorySettings CategorySettings
        {
            get { return categorySettings; }
            set { categorySettings = value; }
        }

        /// <summary>
        /// Gets or sets the importance filter settings when applicable.
        /// </summary>
        public FilterImportanceSettings ImportanceSettings
        {
            get { return importanceSettings; }
            set { importanceSettings = value; }
        }

        /// <summary>
        /// Gets or sets the flag filter settings when applicable.
        /// </summary>
        public FilterFlagSettings FlagSettings
        {
            get { return flagSettings; }
            set { flagSettings = value; }
        }

        /// <summary>
        /// Gets or sets the E-Invoice filter settings when applicable.
        /// </summary>
        public FilterEInvoiceSettings EInvoiceSettings
        {
            get { return eInvoiceSettings; }
            set { eInvoiceSettings = value; }
        }

        /// <summary>
        /// Gets or sets the mail type filter settings when applicable.
        /// </summary>
        public FilterMailTypeSettings MailTypeSettings
        {
            get { return mailTypeSettings; }
            set { mailTypeSettings = value; }
        }

        /// <summary>
        /// Gets or sets whether leading and trailing spaces are evaluated.
        /// </summary>
        public bool EvaluateLeadingAndTrailingSpaces
        {
            get { return evaluateLeadingAndTrailingSpaces; }
            set { evaluateLeadingAndTrailingSpaces = value; }
        }

        /// <summary>
        /// Gets or sets whether the value is evaluated after postponement.
        /// </summary>
        public bool EvaluateValueAfterPostponement
        {
            get { return evaluateValueAfterPostponement; }
            set { evaluateValueAfterPostponement = value; }
        }
        #endregion
        #region Public methods

        /// <summary>
        /// Returns a string representation of this filter criterion.
        /// </summary>
        /// <returns>A human-readable string describing this filter criterion.</returns>
        public override string ToString()
        {
            // Enum values are printed by name, followed by whatever GetValueDisplayText returns.
            return $"{Property} {Operator} {GetValueDisplayText()}";
        }

        /// <summary>
        /// Gets the display text for the configured filter value.
        /// </summary>
        /// <returns>A string representation of the filter value based on the filter type.</returns>
        public string GetValueDisplayText()
        {
            // The first non-null settings object in this order decides the display text, so if
            // more than one is set, the later ones are never shown; TextValue is used only when
            // all of them are null.
            if (DateSettings != null)
            {
                return DateSettings.ToString();
            }
            else if (SizeSettings != null)
            {
                return SizeSettings.ToString();
            }
            else if (NumberSettings != null)
            {
                return NumberSettings.ToString();
            }
            else if (CategorySettings != null)
            {
                return CategorySettings.ToString();
            }
            else if (ImportanceSettings != null)
            {
                return ImportanceSettings.ToString();
            }
            else if (FlagSettings != null)
            {
                return FlagSettings.ToString();
            }
            else if (EInvoiceSettings != null)
            {
                return EInvoiceSettings.ToString();
            }
            else if (MailTypeSettings != null)
            {
                return MailTypeSettings.ToString();
            }

            return TextValue;
        }
        #endregion
    }
}
