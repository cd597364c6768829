/*
 * Describes one database column by data type, identifier, name and enabled flag, and carries a
 * runtime value for it.
 */
using System;
using Newtonsoft.Json;

namespace CysaVik
{
    public class DBColumn
    {
        #region Definitions
        public enum DataTypes { Text, Integer, Money, Decimal, Date, DateTime2, Blob };

        #endregion

        #region Properties

        public DataTypes DataType { get; set; }
        public string Identifier { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Json.NET skips Value, so only the column's definition is written.
        /// </summary>
        [JsonIgnore]
        public object Value { get; set; } = string.Empty;
        #endregion
    }
}
