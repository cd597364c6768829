using System;
using System.Collections.Generic;

namespace CysaVik
{
    /// <summary>
    /// Replacement pairs of a text extraction rule: one pair per line, the found value and its
    /// replacement separated by Delimiter.
    /// </summary>
    public class ReplacementManager
    {
        public string Delimiter { get; set; } = ";";

        public string ReplacementPairs { get; set; } = string.Empty;

        /// <summary>
        /// The pairs as found value → replacement; lines without the delimiter are skipped, and a
        /// repeated found value keeps its first replacement.
        /// </summary>
        public Dictionary<string, string> GetReplacementDict()
        {
            var dict = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(ReplacementPairs) || string.IsNullOrEmpty(Delimiter))
            {
                return dict;
            }
            foreach (string line in ReplacementPairs.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int index = line.IndexOf(Delimiter, StringComparison.Ordinal);
                if (index < 0)
                {
                    continue;
                }
                string key = line.Substring(0, index).Trim();
                if (key.Length > 0 && !dict.ContainsKey(key))
                {
                    dict.Add(key, line.Substring(index + Delimiter.Length).Trim());
                }
            }
            return dict;
        }
    }
}
