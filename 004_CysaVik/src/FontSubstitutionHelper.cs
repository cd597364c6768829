/*
 * Rewrites font names inside CSS font-family declarations of an HTML string. A listed font is
 * replaced by its paired fallback when it occurs in the text but is not installed on this machine.
 * ApplyOfficeCloudFontFallbacks first collects the pairs to apply, checking each font with
 * IsFontInstalled, and returns the input unchanged when none apply. Installed fonts are read once
 * per process into a shared case-insensitive set guarded by a lock, unless the test hook answers
 * instead.
 */
using System.Text.RegularExpressions;

namespace CysaVik {
    public static class FontSubstitutionHelper {

        private static HashSet<string>? installedFonts;
        /// <summary>
        /// Pairs are checked and later applied in array order, and each name is matched without
        /// regard to case.
        /// </summary>
        private static readonly (string font, string fallback)[] fallbacks  = [
            (font: "Aptos_EmbeddingOSSFallback", fallback: "Verdana"),
            (font: "Aptos_MSFontService", fallback: "Lucida Sans Unicode"),
            (font: "EYInterstate_MSFontService", fallback: "Arial"),
            (font: "EYInterstate Light_MSFontService", fallback: "Times New Roman"),
            (font: "EYInterstate Light", fallback: "Arial"),
            (font: "Aptos Serif", fallback: "Times New Roman"),
            (font: "EYInterstate", fallback: "Arial"),
            (font: "Aptos", fallback: "Verdana"),
            (font: "EYInterstate_MSFontService", fallback: "Arial"),
            (font: "EYInterstate_MSFontService", fallback: "Times New Roman")
        ];

        private static readonly Regex fontFamilyRegex = new Regex(@"font-family:[^;]+", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        static private readonly object installedFontsLock = new object();

        // Test-Hook für Unit-Tests. Überschreibt die pro Prozess gecachte InstalledFontCollection.
        public static Func<string, bool>? IsFontInstalledOverride { get; set; } = null;

        private static bool IsFontInstalled(string fontName) {
            if (IsFontInstalledOverride is not null) {
                return IsFontInstalledOverride(fontName);
            }

            // The double check under the lock makes concurrent first calls enumerate the fonts
            // only once. If enumeration throws, the empty or partial set is cached for the rest of
            // the process, and any font missing from it counts as not installed, so its fallback
            // is applied.
            if (installedFonts is null) {
                lock (installedFontsLock) {
                    if (installedFonts is null) {
                        var fonts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        try {
                            using var collection = new System.Drawing.Text.InstalledFontCollection();
                            foreach (var family in collection.Families) {
                                fonts.Add(family.Name);
                            }
                        } catch { }
                        installedFonts = fonts;
                    }
                }
            }
            return installedFonts.Contains(fontName);
        }

        public static string ApplyOfficeCloudFontFallbacks(string html) {
            if (string.IsNullOrEmpty(html)) {
                return html;
            }

            List<(string font, string fallback)>? replacements = null;

            foreach (var (font, fallback) in fallbacks) {
                // This is a cheap substring test over the whole HTML, not only the font-family
                // values, so it can succeed on text the regex later ignores. It only decides
                // whether the installed-font check runs.
                if (html.IndexOf(font, StringComparison.OrdinalIgnoreCase) < 0) {
                    continue;
                }
                if (IsFontInstalled(font)) {
                    continue;
                }
                (replacements ??= new List<(string font, string fallback)>()).Add((font, fallback));
            }

            if (replacements is null) {
                return html;
            }

            // Only spans from "font-family:" up to the next semicolon are rewritten, so font names
            // elsewhere in the HTML stay as they are. For example, "font-family:Aptos,sans-serif;"
            // with Aptos not installed becomes "font-family:Verdana,sans-serif;".
            return fontFamilyRegex.Replace(html, match => {
                var value = match.Value;
                foreach (var (from, to) in replacements) {
                    // The lookarounds keep "Aptos" from matching inside "Aptos_MSFontService".
                    // Apostrophes in a fallback are written as &#39; so they do not end a
                    // single-quoted style attribute.
                    value = Regex.Replace(value, @"(?<![-\w])" + Regex.Escape(from) + @"(?![-\w])", to.Replace("'", "&#39;"), RegexOptions.IgnoreCase);
                }
                return value;
            });
        }
    }
}
