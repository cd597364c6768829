/*
 * Describes a list file by name, path, separator and encoding, and reads its full text with that
 * encoding. ListSeparator is only stored here; GetListText returns the raw contents without
 * splitting them.
 */
namespace CysaVik.Classes._Filter
{
    public class FilterList
    {
        string _Name = string.Empty;
        string _Path = string.Empty;
        string _ListSeparator = string.Empty;

        EncodingUtils.EncodingTypes _EncodingType;
        int _Codepage;


        public FilterList()
        {
        }


        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }

        public string ListSeparator
        {
            get { return _ListSeparator; }
            set { _ListSeparator = value; }
        }


        public EncodingUtils.EncodingTypes EncodingType
        {
            get { return _EncodingType; }
            set { _EncodingType = value; }
        }

        public int Codepage
        {
            get { return _Codepage; }
            set { _Codepage = value; }
        }


        public string GetListText()
        {
            string text = string.Empty;

            // FileShare.ReadWrite allows the file to be read while another process holds it open
            // for writing. Nothing here catches exceptions, so a missing path throws to the
            // caller.
            using (System.IO.FileStream reader = new System.IO.FileStream(this.Path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            using (System.IO.StreamReader stream = new System.IO.StreamReader(reader, EncodingUtils.GetEncoding(this.EncodingType, this.Codepage)))
            {
                // The decoder comes from EncodingUtils.GetEncoding, based on EncodingType and
                // Codepage.
                text = stream.ReadToEnd();
            }
            return text;
        }
    }
}
