/*
 * Holds the comma-separated file extensions eligible for extraction, starting from a built-in
 * default set.
 */
namespace CysaVik
{
    public class OptionsFilter
    {
        private string _FileExtensionsForExtraction = "xml,zip,pdf,cvs,edi,xls,doc";

        public OptionsFilter()
        {
        }

        public string FileExtensionsForExtraction { get => _FileExtensionsForExtraction; set => _FileExtensionsForExtraction = value; }
    }
}
