/*
 * Keeps two size bounds for a message size filter, each with its own unit, and converts either
 * bound to a byte count on request. The conversion uses binary multiples, so 1 KB is 1024 bytes
 * and 1 MB is 1,048,576 bytes.
 */
using System;

namespace CysaVik
{
    /// <summary>
    /// Settings for size filter conditions with bytes/KB/MB plus range support.
    /// </summary>
    public class FilterSizeSettings
    {
        #region Enums

        public enum SizeUnit
        {
            Bytes,
            KB,
            MB
        }

        #endregion // Enums

        #region Constructors

        public FilterSizeSettings()
        {
            // The defaults form a range from 20 KB (20,480 bytes) to 100 KB (102,400 bytes).
            this._Value1 = 20;
            this._Unit1 = SizeUnit.KB;
            this._Value2 = 100;
            this._Unit2 = SizeUnit.KB;
        }

        #endregion // Constructors

        #region Properties

        private int _Value1;

        public int Value1
        {
            get { return this._Value1; }
            set { this._Value1 = value; }
        }

        private SizeUnit _Unit1;

        public SizeUnit Unit1
        {
            get { return this._Unit1; }
            set { this._Unit1 = value; }
        }

        private int _Value2;

        public int Value2
        {
            get { return this._Value2; }
            set { this._Value2 = value; }
        }

        private SizeUnit _Unit2;

        public SizeUnit Unit2
        {
            get { return this._Unit2; }
            set { this._Unit2 = value; }
        }

        #endregion // Properties

        #region Helpers

        /// <summary>
        /// Converts Value1 to bytes for comparison with email Size property.
        /// </summary>
        public Int64 GetValue1InBytes()
        {
            return ConvertToBytes(this._Value1, this._Unit1);
        }

        /// <summary>
        /// Converts Value2 to bytes for comparison with email Size property.
        /// </summary>
        public Int64 GetValue2InBytes()
        {
            return ConvertToBytes(this._Value2, this._Unit2);
        }

        /// <summary>
        /// Shared by both getters; no range or sign check is made, so a negative value comes out as
        /// a negative byte count.
        /// </summary>
        private static Int64 ConvertToBytes(Int32 value, SizeUnit unit)
        {
            switch (unit)
            {
                case SizeUnit.Bytes:
                    return value;
                case SizeUnit.KB:
                    // Widening to Int64 before multiplying keeps large values from overflowing:
                    // 3000 MB gives 3,145,728,000 bytes, which would not fit in an Int32.
                    return (Int64)value * 1024;
                case SizeUnit.MB:
                    return (Int64)value * 1024 * 1024;
                default:
                    // An unit outside the three defined members, e.g. an integer cast to SizeUnit,
                    // is treated as plain bytes.
                    return value;
            }
        }

        #endregion // Helpers

        #region ToString

        public override string ToString()
        {
            // Shows only the first bound, e.g. "20 KB"; the second value and unit are omitted.
            return $"{this._Value1} {this._Unit1}";
        }

        #endregion // ToString
    }
}
