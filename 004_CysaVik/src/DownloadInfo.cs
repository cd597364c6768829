/*
 * Splits a file name into a name part and an extension part, or records an error text when no name
 * is given.
 */
using System.IO;

namespace CysaVik
{
    public class DownloadInfo
    {
        private string _FileName = string.Empty;
        private string _FileExtension = string.Empty;
        private string _ErrorMsg = string.Empty;

        public DownloadInfo()
        {
        }

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        public string FileExtension
        {
            get { return _FileExtension; }
            set { _FileExtension = value; }
        }

        public string ErrorMsg
        {
            get { return _ErrorMsg; }
            set { _ErrorMsg = value; }
        }

        /// <summary>
        /// Example: "C:\tmp\report.final.pdf" gives FileName "report.final" and FileExtension
        /// ".pdf", while "archive" gives an empty extension. For null or empty input, ErrorMsg is
        /// set and both name fields stay empty.
        /// </summary>
        public static DownloadInfo GetFromFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return new DownloadInfo { ErrorMsg = Language.Instance.GetString("clPostThatDownload") };
            }

            return new DownloadInfo { FileName = Path.GetFileNameWithoutExtension(fileName), FileExtension = Path.GetExtension(fileName) };
        }
    }
}
