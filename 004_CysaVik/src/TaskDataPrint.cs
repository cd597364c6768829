namespace CysaVik
{
    /// <summary>
    /// Executed task data shared by the print task data containers.
    /// </summary>
    public abstract class TaskDataPrint : TaskData
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Only derived types may instantiate this base class.
        /// </summary>
        protected TaskDataPrint()
        {
            // Default
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Gets or sets the printer name that was used for printing.
        /// </summary>
        public string PrinterName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the number of pages that were printed.
        /// </summary>
        public int PagesPrinted { get; set; } = 0;

        /// <summary>
        /// Gets or sets the printer output destination (print to file).
        /// </summary>
        public string PrintToFileDestination { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the file name of the printed attachment.
        /// </summary>
        public string FileName { get; set; } = string.Empty;
        #endregion

        #region METHODS
        /// <summary>
        /// Shared by every print type. The printer name comes first and the file name follows only
        /// when present, for example "PrinterA: report.pdf". PagesPrinted and
        /// PrintToFileDestination are not used here.
        /// </summary>
        protected override string GetLogDetail()
        {
            if (string.IsNullOrEmpty(FileName))
            {
                return PrinterName ?? string.Empty;
            }
            // A null PrinterName here interpolates as empty, which leaves a leading ": " before
            // the file name.
            return $"{PrinterName}: {FileName}";
        }
        #endregion
    }
}
