// Stand-in for DevExpress.Pdf (PdfDocumentProcessor, bookmarks, printing), written from its callers (EmailSaver, TaskExecutorPrintAttachments);
// hands on to PDFsharp (pages, bookmarks, saving) and to PdfPig plus System.Drawing.Printing (printing: each page's text and images are drawn on the printer).
using System.Drawing;
using System.Drawing.Printing;
using PdfSharp.Pdf.IO;

namespace DevExpress.Pdf
{
    public class PdfPage
    {
        internal PdfPage(int index)
        {
            Index = index;
        }

        internal int Index { get; }
    }

    public abstract class PdfDestination
    {
        public int? PageIndex { get; protected set; }
    }

    public class PdfFitBBoxDestination : PdfDestination
    {
        public PdfFitBBoxDestination(PdfPage page)
        {
            PageIndex = page.Index;
        }

        internal PdfFitBBoxDestination(int pageIndex)
        {
            PageIndex = pageIndex;
        }
    }

    public class PdfBookmark
    {
        public string Title { get; set; } = string.Empty;
        public PdfDestination? Destination { get; set; }
        public IList<PdfBookmark> Children { get; } = new List<PdfBookmark>();
        internal bool Existing { get; set; }
    }

    public class PdfDocumentInfo
    {
        public string? Title { get; set; }
    }

    public class PdfDocument
    {
        public IList<PdfPage> Pages { get; } = new List<PdfPage>();
        public IList<PdfBookmark> Bookmarks { get; } = new List<PdfBookmark>();
        public PdfDocumentInfo DocumentInfo { get; } = new PdfDocumentInfo();
    }

    public enum PdfPrintScaleMode
    {
        Fit,
        ActualSize
    }

    public class PdfPrinterSettings
    {
        public PdfPrinterSettings(PrinterSettings settings)
        {
            Settings = settings;
        }

        public PrinterSettings Settings { get; }
        public PdfPrintScaleMode ScaleMode { get; set; } = PdfPrintScaleMode.Fit;
    }

    public class PdfDocumentProcessor : IDisposable
    {
        private byte[]? _bytes;
        private PdfSharp.Pdf.PdfDocument? _pdf;

        public PdfDocument Document { get; private set; } = new PdfDocument();

        public void LoadDocument(string path)
        {
            LoadDocument(new MemoryStream(File.ReadAllBytes(path)));
        }

        public void LoadDocument(Stream stream)
        {
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            _bytes = buffer.ToArray();
            _pdf?.Dispose();
            _pdf = PdfReader.Open(new MemoryStream(_bytes), PdfDocumentOpenMode.Modify);
            var document = new PdfDocument();
            for (int i = 0; i < _pdf.PageCount; i++)
                document.Pages.Add(new PdfPage(i));
            document.DocumentInfo.Title = _pdf.Info.Title;
            foreach (var outline in _pdf.Outlines)
                document.Bookmarks.Add(ReadBookmark(outline));
            Document = document;
        }

        private PdfBookmark ReadBookmark(PdfSharp.Pdf.PdfOutline outline)
        {
            var bookmark = new PdfBookmark { Title = outline.Title, Existing = true };
            int index = -1;
            try
            {
                if (outline.DestinationPage != null)
                {
                    for (int i = 0; i < _pdf!.PageCount; i++)
                    {
                        if (ReferenceEquals(_pdf.Pages[i], outline.DestinationPage))
                            index = i;
                    }
                }
            }
            catch (InvalidOperationException)
            {
                // a destination PDFsharp cannot resolve: the bookmark keeps no page
            }
            if (index >= 0)
                bookmark.Destination = new PdfFitBBoxDestination(index);
            foreach (var child in outline.Outlines)
                bookmark.Children.Add(ReadBookmark(child));
            return bookmark;
        }

        /// <summary>Saves the document with the bookmarks added since loading.</summary>
        public void SaveDocument(string path)
        {
            var pdf = _pdf ?? throw new InvalidOperationException("No document is loaded.");
            if (Document.DocumentInfo.Title != null)
                pdf.Info.Title = Document.DocumentInfo.Title;
            foreach (var bookmark in Document.Bookmarks.Where(b => !b.Existing))
                AddOutline(pdf.Outlines, bookmark);
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                pdf.Save(stream, false);
        }

        private void AddOutline(PdfSharp.Pdf.PdfOutlineCollection parent, PdfBookmark bookmark)
        {
            int index = bookmark.Destination?.PageIndex ?? 0;
            var outline = parent.Add(bookmark.Title, _pdf!.Pages[Math.Max(0, Math.Min(index, _pdf.PageCount - 1))], true);
            foreach (var child in bookmark.Children)
                AddOutline(outline.Outlines, child);
        }

        /// <summary>Prints every page on the printer of the settings.</summary>
        public void Print(PdfPrinterSettings settings)
        {
            byte[] bytes = _bytes ?? throw new InvalidOperationException("No document is loaded.");
            using (var source = UglyToad.PdfPig.PdfDocument.Open(bytes))
            using (var printDocument = new PrintDocument())
            {
                printDocument.PrinterSettings = settings.Settings;
                printDocument.DefaultPageSettings = settings.Settings.DefaultPageSettings;
                printDocument.DocumentName = Document.DocumentInfo.Title ?? "PDF";
                int pageNumber = 1;
                printDocument.PrintPage += (sender, e) =>
                {
                    Internal.PdfPagePainter.Paint(source.GetPage(pageNumber), e.Graphics!, e.MarginBounds, settings.ScaleMode == PdfPrintScaleMode.Fit);
                    pageNumber++;
                    e.HasMorePages = pageNumber <= source.NumberOfPages;
                };
                if (source.NumberOfPages > 0)
                    printDocument.Print();
            }
        }

        public void Dispose()
        {
            _pdf?.Dispose();
            _pdf = null;
        }
    }
}

namespace DevExpress.Internal
{
    /// <summary>Draws a PDF page's letters and images with System.Drawing (no vector graphics).</summary>
    internal static class PdfPagePainter
    {
        internal static void Paint(UglyToad.PdfPig.Content.Page page, Graphics g, Rectangle bounds, bool fit)
        {
            g.PageUnit = GraphicsUnit.Point;
            // bounds are in hundredths of an inch
            float left = bounds.Left * 0.72f, top = bounds.Top * 0.72f;
            float scale = 1f;
            if (fit)
                scale = (float)Math.Min(bounds.Width * 0.72 / page.Width, bounds.Height * 0.72 / page.Height);
            g.TranslateTransform(left, top);
            g.ScaleTransform(scale, scale);
            float pageHeight = (float)page.Height;

            foreach (var image in page.GetImages())
            {
                byte[] data = image.TryGetPng(out var png) ? png : image.RawBytes.ToArray();
                try
                {
                    using (var bitmap = Image.FromStream(new MemoryStream(data)))
                    {
                        var r = image.Bounds;
                        g.DrawImage(bitmap, new RectangleF((float)r.Left, pageHeight - (float)r.Top, (float)r.Width, (float)r.Height));
                    }
                }
                catch (ArgumentException)
                {
                    // an image format System.Drawing cannot read is left out
                }
            }

            foreach (var letter in page.Letters)
            {
                if (string.IsNullOrWhiteSpace(letter.Value))
                    continue;
                float size = (float)(letter.PointSize > 0 ? letter.PointSize : 10);
                string name = letter.FontName ?? string.Empty;
                var style = FontStyle.Regular;
                if (name.IndexOf("Bold", StringComparison.OrdinalIgnoreCase) >= 0) style |= FontStyle.Bold;
                if (name.IndexOf("Italic", StringComparison.OrdinalIgnoreCase) >= 0 || name.IndexOf("Oblique", StringComparison.OrdinalIgnoreCase) >= 0) style |= FontStyle.Italic;
                using (var font = new Font(FontFamily.GenericSansSerif, size, style, GraphicsUnit.Point))
                {
                    float ascent = size * font.FontFamily.GetCellAscent(style) / font.FontFamily.GetEmHeight(style);
                    g.DrawString(letter.Value, font, Brushes.Black, (float)letter.StartBaseLine.X, pageHeight - (float)letter.StartBaseLine.Y - ascent, StringFormat.GenericTypographic);
                }
            }
        }
    }
}
