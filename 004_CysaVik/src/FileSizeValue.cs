/*
 * Holds a size limit as a number plus a unit, defaulting to 20 KB, and converts it to bytes with
 * 1024-based factors.
 */
#pragma warning disable CS1591, CS0168, CS1401, CS3003, CS0675, CS0618

namespace CysaVik
{
    public class FileSizeValue
    {
        private Units m_Unit = Units.KB;
        private int m_Value = 20;

        public FileSizeValue() { }

        public Units Unit
        {
            get { return m_Unit; }
            set { m_Unit = value; }
        }

        public int Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        /// <summary>
        /// Example: the default 20 KB gives 20 * 1024 = 20480 bytes; the result is an int, so MB
        /// values fit only below 2048.
        /// </summary>
        public int GetFileSizeInBytes()
        {
            switch (Unit)
            {
                case Units.B:
                    return Value;
                case Units.KB:
                    return Value * 1024;
                case Units.MB:
                    return Value * 1024 * 1024;
    
                // Any other Units value is treated as plain bytes.
                default:
                    return Value;
            }
        }

        public enum Units
        {
            B, KB, MB
        }
    }
}
