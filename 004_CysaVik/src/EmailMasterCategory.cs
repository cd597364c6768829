namespace CysaVik
{
    /// <summary>
    /// Defines a master category that can be assigned to emails.
    /// </summary>
    public class EmailMasterCategory
    {
        private readonly string _colorPreset;
        private readonly string _name;

        public EmailMasterCategory(string name, string colorPreset)
        {
            // Null name or preset becomes an empty string, so both properties never return null.
            _name = name ?? string.Empty;
            _colorPreset = colorPreset ?? string.Empty;
        }

        public string Name => _name;
        public string ColorPreset => _colorPreset;
    }
}
