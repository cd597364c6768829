/*
 * Holds the two integer operands of a numeric filter condition, starting at 0 and 2, and shows
 * only the first in its text form.
 */
namespace CysaVik
{
    /// <summary>
    /// Settings for numeric filter conditions (e.g., EmailCount).
    /// </summary>
    public class FilterNumberSettings
    {
        #region Constructors

        public FilterNumberSettings()
        {
            // Value1 starts at 0 and Value2 at 2; no ordering between them or lower bound is
            // enforced anywhere in this class.
            this._Value1 = 0;
            this._Value2 = 2;
        }

        #endregion // Constructors

        #region Properties

        private int _Value1;

        public int Value1
        {
            get { return this._Value1; }
            set { this._Value1 = value; }
        }

        private int _Value2;

        public int Value2
        {
            get { return this._Value2; }
            set { this._Value2 = value; }
        }

        #endregion // Properties

        #region ToString

        public override string ToString()
        {
            // Value2 is left out, so two settings that differ only in Value2 produce the same
            // text.
            return $"{this._Value1}";
        }

        #endregion // ToString
    }
}
