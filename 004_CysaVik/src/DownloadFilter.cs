/*
 * Decides whether a file name and extension pass user-set text rules. It pairs each setting with
 * an operator: FileName and FileExtension use Contains, and the DNC variants use DoesNotContain.
 * It passes the leading and trailing spaces flag on to Filter.IsValidProperty unchanged.
 */
namespace CysaVik
{
    public class DownloadFilter
    {
        private bool _EvaluateLeadingAndTrailingSpaces = false;

        private string _FileName = string.Empty;
        private string _FileNameDNC = string.Empty;
        private string _FileExtension = string.Empty;
        private string _FileExtensionDNC = string.Empty;

        public DownloadFilter()
        {
        }

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        public string FileNameDNC
        {
            get { return _FileNameDNC; }
            set { _FileNameDNC = value; }
        }

        public string FileExtension
        {
            get { return _FileExtension; }
            set { _FileExtension = value; }
        }

        public string FileExtensionDNC
        {
            get { return _FileExtensionDNC; }
            set { _FileExtensionDNC = value; }
        }

        public bool EvaluateLeadingAndTrailingSpaces
        {
            get { return _EvaluateLeadingAndTrailingSpaces; }
            set { _EvaluateLeadingAndTrailingSpaces = value; }
        }

        /// <summary>
        /// Every one of the four checks must pass, and evaluation stops at the first one that
        /// fails. The extension checked is the one from DownloadInfo, which includes the dot, for
        /// example ".pdf".
        /// </summary>
        public bool GetIsValidDownloadInfo(DownloadInfo downloadInfo)
        {
            return
                Filter.IsValidProperty(FileName, downloadInfo.FileName, Filter.ComparisonOperators.Contains, EvaluateLeadingAndTrailingSpaces) &&
                Filter.IsValidProperty(FileNameDNC, downloadInfo.FileName, Filter.ComparisonOperators.DoesNotContain, EvaluateLeadingAndTrailingSpaces) &&
                Filter.IsValidProperty(FileExtension, downloadInfo.FileExtension, Filter.ComparisonOperators.Contains, EvaluateLeadingAndTrailingSpaces) &&
                Filter.IsValidProperty(FileExtensionDNC, downloadInfo.FileExtension, Filter.ComparisonOperators.DoesNotContain, EvaluateLeadingAndTrailingSpaces);
        }
    }
}
