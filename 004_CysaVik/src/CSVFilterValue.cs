/*
 * Holds a CSVFilterMapping together with a filter string; both start as non-null defaults, a new
 * mapping and an empty string, until a setter replaces them.
 */
namespace CysaVik
{
    public class CSVFilterValue
    {
        CSVFilterMapping _FilterMapping = new CSVFilterMapping();
        string _FilterValue = string.Empty;

        public CSVFilterValue()
        {
        }


        public CSVFilterMapping FilterMapping
        {
            get { return _FilterMapping; }
            set { _FilterMapping = value; }
        }

        public string FilterValue
        {
            get { return _FilterValue; }
            set { _FilterValue = value; }
        }

    }
}
