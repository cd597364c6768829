// Stand-ins for the lookups of hidden strings that UIStrings and a few views call. Their string
// tables are not in the tree; a number gives neutral text made from the number itself ("#<id>").
// Nothing is decoded.

namespace AutomaticEmailProcessor.Localization
{
    internal static class StringDecoder
    {
        public static string Decode(int id)
        {
            return StringDecryptor.Decrypt(id);
        }
    }

    internal static class StringTable
    {
        public static string Get(int id)
        {
            return StringDecryptor.Decrypt(id);
        }
    }
}

namespace AutomaticEmailProcessor
{
    internal static class dje_z6DRMR9BMMKVQHK5Y5Q63TQFLJL5CNHZAYW_ejd
    {
        public static string dje_zJGFVKM82_ejd(int id)
        {
            return StringDecryptor.Decrypt(id);
        }
    }
}
