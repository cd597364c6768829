/*
 * Holds the category settings that CategoryManager reads: an on/off switch and a
 * separator-delimited list of names. The names are ignored unless the switch is on and the list is
 * not blank.
 */
namespace CysaVik
{
    public class CategoryOptions
    {
        bool _AssignCategories;
        string _CategoryNames = string.Empty;

        public CategoryOptions()
        {
        }

        public bool AssignCategories
        {
            get { return _AssignCategories; }
            set { _AssignCategories = value; }
        }

        public string CategoryNames
        {
            get { return _CategoryNames; }
            set { _CategoryNames = value; }
        }
    }
}
