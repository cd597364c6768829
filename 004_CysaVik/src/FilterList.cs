/*
 * Describes an external list file a filter reads values from: its display name, path, separator,
 * text encoding and codepage, which column to read and whether to skip a header row.
 */
using System;
using System.Text.Json.Serialization;

namespace CysaVik
{
    public class FilterList
    {
        private string _Name = string.Empty;

        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }
        private string _Path = string.Empty;

        public string Path
        {
            get { return this._Path; }
            set { this._Path = value; }
        }
        private string _ListSeparator = string.Empty;

        public string ListSeparator
        {
            get { return this._ListSeparator; }
            set { this._ListSeparator = value; }
        }
        /// <summary>
        /// Starts at the enum's zero value until assigned; EncodingDisplay turns it into text
        /// through EncodingUtils.
        /// </summary>
        private EncodingUtils.EncodingTypes _EncodingType;

        public EncodingUtils.EncodingTypes EncodingType
        {
            get { return this._EncodingType; }
            set { this._EncodingType = value; }
        }
        /// <summary>
        /// Stays 0 until set, and is stored apart from EncodingType.
        /// </summary>
        private Int32 _Codepage;

        public Int32 Codepage
        {
            get { return this._Codepage; }
            set { this._Codepage = value; }
        }
        private Int32 _ColumnIndex = 1;

        /// <summary>
        /// Gets or sets the 1-based column number to read from CSV/XLSX files.
        /// Defaults to 1 (first column).
        /// </summary>
        public Int32 ColumnIndex
        {
            get { return this._ColumnIndex; }
            set { this._ColumnIndex = value; }
        }
        /// <summary>
        /// False by default, so the first row is read as data unless this is set.
        /// </summary>
        private Boolean _FirstRowIsHeader = false;

        public Boolean FirstRowIsHeader
        {
            get { return this._FirstRowIsHeader; }
            set { this._FirstRowIsHeader = value; }
        }

        /// <summary>
        /// Returns a display-friendly encoding type description.
        /// </summary>
        [JsonIgnore]
        public string EncodingDisplay
        {
            get
            {
                return EncodingUtils.GetEncodingDescription(this._EncodingType);
            }
        }

        /// <summary>
        /// Returns true if the file path points to an Excel file (.xlsx or .xls).
        /// </summary>
        [JsonIgnore]
        public Boolean IsXlsx
        {
            get
            {
                // The null-conditional and fallback turn a null path into an empty extension, and
                // lowercasing lets "Blocked.XLSX" give ".xlsx" and match; "list.csv" or
                // "list.xlsx.bak" give ".csv" or ".bak" and return false.
                var ext = System.IO.Path.GetExtension(this._Path)?.ToLowerInvariant() ?? string.Empty;
                return ext == ".xlsx" || ext == ".xls";
            }
        }
    }
}
