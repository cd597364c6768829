// Stand-ins for lookups of hidden strings whose helpers are not in the tree. Nothing is decoded:
// each returns neutral text made from its key (see StringDecryptor.Decrypt in 002).

namespace AutomaticEmailProcessor
{
    /// <summary>Lookup of hidden strings by number; returns "#" and the number.</summary>
    internal static class StringResources
    {
        public static string Get(int id) => StringDecryptor.Decrypt(id);
    }
}

namespace AutomaticEmailProcessor.Services
{
    /// <summary>Lookup of short diagnostic texts by name; returns the name.</summary>
    internal static class Logging
    {
        public static string GetShort(string key) => key;
    }
}

namespace CysaVik.Localization
{
    /// <summary>Holder of the hidden-text resolver used through "using static".</summary>
    public static class Gen51Strings
    {
        public static readonly Gen51Resolver resolver = new();
    }

    /// <summary>Resolver of hidden texts given as hex keys; returns the key.</summary>
    public sealed class Gen51Resolver
    {
        public string loadFcgText(string key) => key;
    }
}
