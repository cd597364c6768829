/*
 * Builds plain-text example lines for a prefix correction from tuples of three strings, each tuple
 * filling one localized line format. At most maxItems lines are written, separated by newlines,
 * and a final localized line reports how many entries were left out.
 */
using System.Collections.Generic;
using System.Text;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Services
{
    /// <summary>
    /// Fachlogik (ohne UI-Abhängigkeiten): formatiert die Ziel-Beispiele für eine
    /// Praefix-Korrektur.
    /// </summary>
    public static class PrefixTargetsExampleFormatter
    {
        /// <summary>
        /// Formatiert die ersten <paramref name="maxItems"/> Praefix-Ziel-Beispiele als Klartext.
        /// Leere Eingabe liefert <see cref="string.Empty"/>.
        /// </summary>
        public static string Format(IList<(string, string, string)>? matches, int maxItems = 3)
        {
            if (matches == null || matches.Count == 0)
                return string.Empty;
            // Values below 1 are raised to 1, so non-empty input always shows at least one
            // example.
            if (maxItems < 1)
                maxItems = 1;

            var sb = new StringBuilder();
            // Example: 5 matches with maxItems 3 give three lines plus a remainder line formatted
            // with 2.
            int shown = matches.Count <= maxItems ? matches.Count : maxItems;
            for (int i = 0; i < shown; i++)
            {
                // The separator goes before every line except the first, so no trailing newline is
                // produced.
                if (i > 0)
                    sb.AppendLine();
                sb.AppendFormat(
                    UIStrings.UF_KorrekturPraefixZieleBeispielZeile,
                    matches[i].Item1,
                    matches[i].Item2,
                    matches[i].Item3);
            }
            if (matches.Count > maxItems)
            {
                sb.AppendLine();
                sb.AppendFormat(
                    UIStrings.UF_KorrekturPraefixZieleUndWeitere,
                    matches.Count - maxItems);
            }
            return sb.ToString();
        }
    }
}
