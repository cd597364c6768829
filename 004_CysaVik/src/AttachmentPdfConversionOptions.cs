namespace CysaVik
{
    /// <summary>
    /// Which attachment types a task converts to PDF (Word incl. RTF, Excel, images).
    /// </summary>
    public class PdfConversionOptions
    {
        public bool ConvertWordDocuments { get; set; }
        public bool ConvertRtfDocuments { get; set; }
        public bool ConvertExcelDocuments { get; set; }
        public bool ConvertImages { get; set; }

        /// <summary>
        /// True when at least one type is converted.
        /// </summary>
        public bool GetIsActive() => ConvertWordDocuments || ConvertRtfDocuments || ConvertExcelDocuments || ConvertImages;

        /// <summary>
        /// Whether a file with this extension (lower case, with dot) is converted.
        /// </summary>
        public bool ShouldConvert(string extension)
        {
            switch (extension)
            {
                case ".doc":
                case ".docx":
                    return ConvertWordDocuments;
                case ".rtf":
                    return ConvertRtfDocuments;
                case ".xls":
                case ".xlsx":
                    return ConvertExcelDocuments;
                case ".jpg":
                case ".jpeg":
                case ".png":
                case ".gif":
                case ".bmp":
                case ".tif":
                case ".tiff":
                    return ConvertImages;
                default:
                    return false;
            }
        }
    }
}
