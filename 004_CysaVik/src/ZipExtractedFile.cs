/*
 * Holds one entry taken from a zip archive: its full path, its file name and its bytes.
 */
namespace CysaVik
{
    public class ZipExtractedFile
    {
        string _fullName = string.Empty;
        string _name = string.Empty;
        /// <summary>
        /// The content starts as an empty array rather than null.
        /// </summary>
        byte[] _content = [];

        public ZipExtractedFile()
        {
        }

        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public byte[] Content
        {
            get { return _content; }
            set { _content = value; }
        }
    }
}
