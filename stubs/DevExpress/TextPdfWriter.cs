// Part of the DevExpress stand-in: writes a loaded document (its text lines and images) into a PDF with PDFsharp, page by page.
using DevExpress.XtraRichEdit.API.Native;
using PdfSharp.Drawing;

namespace DevExpress.Internal
{
    internal static class TextPdfWriter
    {
        internal static void Write(Document document, Stream output)
        {
            SystemFontResolver.EnsureInstalled();
            Section section = document.Sections[0];
            double pageWidth = section.Page.Landscape ? section.Page.HeightPt : section.Page.WidthPt;
            double pageHeight = section.Page.Landscape ? section.Page.WidthPt : section.Page.HeightPt;
            double left = section.Margins.LeftPt, top = section.Margins.TopPt;
            double textWidth = Math.Max(36, pageWidth - left - section.Margins.RightPt);
            double bottom = pageHeight - section.Margins.BottomPt;

            CharacterProperties props = document.Characters;
            var style = XFontStyleEx.Regular;
            if (props.Bold == true) style |= XFontStyleEx.Bold;
            if (props.Italic == true) style |= XFontStyleEx.Italic;
            if (props.Underline == UnderlineType.Single) style |= XFontStyleEx.Underline;
            var font = new XFont(string.IsNullOrEmpty(props.FontName) ? "Arial" : props.FontName, props.FontSize ?? 11, style);

            using (var pdf = new PdfSharp.Pdf.PdfDocument())
            {
                pdf.Info.Title = document.DocumentProperties.Title ?? string.Empty;
                pdf.Info.Author = document.DocumentProperties.Author ?? string.Empty;
                XGraphics? gfx = null;
                double y = 0;
                double lineHeight = font.GetHeight();

                void NewPage()
                {
                    gfx?.Dispose();
                    var page = pdf.AddPage();
                    page.Width = XUnit.FromPoint(pageWidth);
                    page.Height = XUnit.FromPoint(pageHeight);
                    gfx = XGraphics.FromPdfPage(page);
                    y = top;
                }

                NewPage();
                foreach (object block in document.Blocks)
                {
                    if (block is string paragraph)
                    {
                        foreach (string line in Wrap(gfx!, paragraph.Replace("\t", "    "), font, textWidth))
                        {
                            if (y + lineHeight > bottom && y > top)
                                NewPage();
                            if (line.Length > 0)
                                gfx!.DrawString(line, font, XBrushes.Black, new XRect(left, y, textWidth, lineHeight), XStringFormats.TopLeft);
                            y += lineHeight;
                        }
                    }
                    else if (block is DocumentImage image)
                    {
                        double w = image.OriginalSize.Width * image.ScaleX;
                        double h = image.OriginalSize.Height * image.ScaleY;
                        if (y + h > bottom && y > top)
                            NewPage();
                        using (var xImage = XImage.FromStream(ToPdfImageStream(image.Data)))
                            gfx!.DrawImage(xImage, left, y, w, h);
                        y += h;
                    }
                }
                gfx?.Dispose();
                pdf.Save(output, false);
            }
        }

        private static Stream ToPdfImageStream(byte[] data)
        {
            bool jpeg = data.Length > 2 && data[0] == 0xFF && data[1] == 0xD8;
            bool png = data.Length > 4 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
            if (jpeg || png)
                return new MemoryStream(data);
            using (var image = System.Drawing.Image.FromStream(new MemoryStream(data)))
            {
                var converted = new MemoryStream();
                image.Save(converted, System.Drawing.Imaging.ImageFormat.Png);
                converted.Position = 0;
                return converted;
            }
        }

        private static IEnumerable<string> Wrap(XGraphics gfx, string text, XFont font, double width)
        {
            if (text.Length == 0 || gfx.MeasureString(text, font).Width <= width)
            {
                yield return text;
                yield break;
            }
            var line = new System.Text.StringBuilder();
            foreach (string word in text.Split(' '))
            {
                string candidate = line.Length == 0 ? word : line + " " + word;
                if (gfx.MeasureString(candidate, font).Width <= width)
                {
                    line.Clear().Append(candidate);
                    continue;
                }
                if (line.Length > 0)
                {
                    yield return line.ToString();
                    line.Clear();
                }
                string rest = word;
                while (rest.Length > 1 && gfx.MeasureString(rest, font).Width > width)
                {
                    int n = rest.Length - 1;
                    while (n > 1 && gfx.MeasureString(rest.Substring(0, n), font).Width > width)
                        n--;
                    yield return rest.Substring(0, n);
                    rest = rest.Substring(n);
                }
                line.Append(rest);
            }
            if (line.Length > 0)
                yield return line.ToString();
        }
    }
}
