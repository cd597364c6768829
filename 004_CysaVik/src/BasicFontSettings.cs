/*
 * Holds a font description: name, size and bold, italic and underline flags. A new instance starts
 * with the shared fallback name, size 12 and no styles.
 */
#nullable disable
namespace CysaVik
{
    public class BasicFontSettings
    {
        private bool bold;
        private bool italic;
        private bool underline;
        private string name =  SharedGlobalStrings.ArialFallback;
        private float size = 12f;

        /// <summary>
        /// Setters store values as given, so null names or non-positive sizes are accepted.
        /// </summary>
        public string Name
        {
            get => name;
            set => name = value;
        }

        public float Size
        {
            get => size;
            set => size = value;
        }

        public bool Bold
        {
            get => bold;
            set => bold = value;
        }

        public bool Italic
        {
            get => italic;
            set => italic = value;
        }

        public bool Underline
        {
            get => underline;
            set => underline = value;
        }
    }
}
