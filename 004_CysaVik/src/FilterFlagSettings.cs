/*
 * Holds the expected state of a yes/no filter condition, defaulting to true, and renders it as a
 * localized "flagged" or "unflagged" label for display.
 */
using System.Text;

namespace CysaVik
{
    public class FilterFlagSettings
    {
        /// <summary>
        /// Defaults to true, so a new condition expects the flag to be set and displays the flagged
        /// option.
        /// </summary>
        private bool _ExpectedValue = true;

        public bool ExpectedValue
        {
            get { return this._ExpectedValue; }
            set { this._ExpectedValue = value; }
        }
        public override string ToString()
        {
            if (!this._ExpectedValue)
            {
                return CysaVik.Localization.LocalizationHelper.GetString("FilterFlagSettings_UnflaggedOption");
            }
            return CysaVik.Localization.LocalizationHelper.GetString("FilterFlagSettings_FlaggedOption");
        }
    }
}
