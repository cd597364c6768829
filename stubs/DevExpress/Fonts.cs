// Part of the DevExpress stand-in: tells PDFsharp where the font files are (PDFsharp's core build has no font lookup of its own on net48/Mono).
using PdfSharp.Fonts;

namespace DevExpress.Internal
{
    /// <summary>Maps every font family to one sans-serif font found on the machine (Windows fonts, else DejaVu or Liberation).</summary>
    internal sealed class SystemFontResolver : IFontResolver
    {
        private static readonly object Lock = new object();
        private static bool _installed;

        private static readonly string[][] Candidates =
        {
            new[] { "arial.ttf", "arialbd.ttf", "ariali.ttf", "arialbi.ttf" },
            new[] { "DejaVuSans.ttf", "DejaVuSans-Bold.ttf", "DejaVuSans-Oblique.ttf", "DejaVuSans-BoldOblique.ttf" },
            new[] { "LiberationSans-Regular.ttf", "LiberationSans-Bold.ttf", "LiberationSans-Italic.ttf", "LiberationSans-BoldItalic.ttf" }
        };

        private readonly string?[] _files = new string?[4];

        private SystemFontResolver()
        {
            var dirs = new List<string>();
            string windowsFonts = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            if (!string.IsNullOrEmpty(windowsFonts)) dirs.Add(windowsFonts);
            dirs.Add("/usr/share/fonts");
            dirs.Add("/usr/local/share/fonts");
            var all = dirs.Where(Directory.Exists)
                .SelectMany(d => Directory.EnumerateFiles(d, "*.ttf", SearchOption.AllDirectories))
                .ToList();
            foreach (var set in Candidates)
            {
                var found = set.Select(name => all.FirstOrDefault(f => string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase))).ToArray();
                if (found[0] != null)
                {
                    for (int i = 0; i < 4; i++)
                        _files[i] = found[i] ?? found[0];
                    return;
                }
            }
            throw new InvalidOperationException("No font file (Arial, DejaVu Sans or Liberation Sans) was found to write the PDF with.");
        }

        internal static void EnsureInstalled()
        {
            lock (Lock)
            {
                if (_installed || GlobalFontSettings.FontResolver != null)
                    return;
                GlobalFontSettings.FontResolver = new SystemFontResolver();
                _installed = true;
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo("face" + ((isBold ? 1 : 0) + (isItalic ? 2 : 0)));
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(_files[faceName[faceName.Length - 1] - '0']!);
        }
    }
}
