/*
 * Stores which email importance level a filter condition targets, defaulting to High, and shows it
 * by its enum name.
 */
namespace CysaVik
{
    public class FilterImportanceSettings
    {
        public FilterImportanceSettings()
        {
            this._Importance = EmailImportance.High;
        }
        private EmailImportance _Importance;

        public EmailImportance Importance
        {
            get { return this._Importance; }
            set { this._Importance = value; }
        }

        public override string ToString()
        {
            return this._Importance.ToString();
        }
    }
}
