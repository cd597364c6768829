// Stand-in for Patagames Pdfium.Net (PdfDocument, PdfAttachment, pages and image objects, PdfCommon), written from its callers
// (AttachmentPdfConverter, EmailSaver, EInvoiceValidator); hands on to PDFsharp (creating, merging, embedding, saving) and PdfPig (listing embedded files).
using PdfSharp.Drawing;
using PdfSharp.Pdf.IO;
using Patagames.Pdf.Enums;

namespace Patagames.Pdf
{
    /// <summary>A PDF transformation matrix (a b c d e f); an image object is drawn into the unit square mapped by it.</summary>
    public struct FS_MATRIX
    {
        public FS_MATRIX(float a, float b, float c, float d, float e, float f)
        {
            this.a = a; this.b = b; this.c = c; this.d = d; this.e = e; this.f = f;
        }

        public float a, b, c, d, e, f;
    }
}

namespace Patagames.Pdf.Enums
{
    public enum SaveFlags
    {
        Incremental = 1,
        NoIncremental = 2
    }
}

namespace Patagames.Pdf.Net
{
    /// <summary>Library start-up; the stand-in needs no licence key and keeps none.</summary>
    public static class PdfCommon
    {
        public static bool IsInitialize { get; private set; }

        public static void Initialize(string? licenseKey, string? specificPath, string? iccPath)
        {
            IsInitialize = true;
        }
    }

    public class PdfFileSpecification
    {
        internal PdfFileSpecification(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }
    }

    public class PdfAttachment
    {
        public PdfAttachment(PdfDocument document, string name, byte[] content)
        {
            Name = name;
            Content = content;
            FileSpecification = new PdfFileSpecification(name);
        }

        internal PdfAttachment(string name, string fileName, byte[] content)
        {
            Name = name;
            Content = content;
            FileSpecification = new PdfFileSpecification(fileName);
        }

        public string Name { get; }
        public PdfFileSpecification FileSpecification { get; }
        public byte[] Content { get; }
    }

    public class PdfAttachmentCollection : IEnumerable<PdfAttachment>
    {
        private readonly PdfDocument _document;
        private readonly List<PdfAttachment> _items = new List<PdfAttachment>();

        internal PdfAttachmentCollection(PdfDocument document)
        {
            _document = document;
        }

        internal void AddExisting(PdfAttachment attachment) => _items.Add(attachment);

        /// <summary>Embeds the file in the document.</summary>
        public void Add(PdfAttachment attachment)
        {
            _document.Inner.AddEmbeddedFile(attachment.Name, new MemoryStream(attachment.Content));
            _items.Add(attachment);
        }

        public int Count => _items.Count;
        public IEnumerator<PdfAttachment> GetEnumerator() => _items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PdfImageObject
    {
        private PdfImageObject()
        {
        }

        internal byte[]? Jpeg { get; private set; }

        public FS_MATRIX Matrix { get; set; } = new FS_MATRIX(1, 0, 0, 1, 0, 0);

        public static PdfImageObject Create(PdfDocument document) => new PdfImageObject();

        public void LoadJpegFile(byte[] jpeg)
        {
            Jpeg = jpeg;
        }
    }

    public class PdfPageObjectsCollection : List<PdfImageObject>
    {
    }

    public class PdfPage
    {
        private readonly PdfSharp.Pdf.PdfPage _page;

        internal PdfPage(PdfSharp.Pdf.PdfPage page)
        {
            _page = page;
        }

        public PdfPageObjectsCollection PageObjects { get; } = new PdfPageObjectsCollection();

        /// <summary>Draws the page objects added since the last call into the page's content.</summary>
        public void GenerateContent()
        {
            using (var gfx = XGraphics.FromPdfPage(_page, XGraphicsPdfPageOptions.Append))
            {
                double height = _page.Height.Point;
                foreach (var image in PageObjects.Where(o => o.Jpeg != null))
                {
                    var m = image.Matrix;
                    using (var xImage = XImage.FromStream(new MemoryStream(image.Jpeg!)))
                        gfx.DrawImage(xImage, m.e, height - m.f - m.d, m.a, m.d);
                }
            }
            PageObjects.Clear();
        }
    }

    public class PdfPageCollection
    {
        private readonly PdfDocument _document;

        internal PdfPageCollection(PdfDocument document)
        {
            _document = document;
        }

        public int Count => _document.Inner.PageCount;

        private readonly System.Runtime.CompilerServices.ConditionalWeakTable<PdfSharp.Pdf.PdfPage, PdfPage> _pages =
            new System.Runtime.CompilerServices.ConditionalWeakTable<PdfSharp.Pdf.PdfPage, PdfPage>();

        public PdfPage this[int index] => _pages.GetValue(_document.Inner.Pages[index], page => new PdfPage(page));

        public void InsertPageAt(int index, float width, float height)
        {
            var page = new PdfSharp.Pdf.PdfPage(_document.Inner)
            {
                Width = XUnit.FromPoint(width),
                Height = XUnit.FromPoint(height)
            };
            _document.Inner.Pages.Insert(index, page);
        }

        /// <summary>Copies pages of another document in at the index; a null range takes all pages, else "1,3-5" (1-based).</summary>
        public void ImportPages(PdfDocument source, string? pageRange, int index)
        {
            using (var import = PdfReader.Open(new MemoryStream(source.ToBytes()), PdfDocumentOpenMode.Import))
            {
                foreach (int pageIndex in ParseRange(pageRange, import.PageCount))
                    _document.Inner.Pages.Insert(index++, import.Pages[pageIndex]);
            }
        }

        private static IEnumerable<int> ParseRange(string? range, int count)
        {
            if (string.IsNullOrWhiteSpace(range))
                return Enumerable.Range(0, count);
            var result = new List<int>();
            foreach (string part in range!.Split(','))
            {
                string[] ends = part.Split('-');
                int first = int.Parse(ends[0].Trim());
                int last = ends.Length > 1 ? int.Parse(ends[1].Trim()) : first;
                for (int i = first; i <= last; i++)
                    result.Add(i - 1);
            }
            return result;
        }
    }

    public class PdfDocument : IDisposable
    {
        private PdfDocument(PdfSharp.Pdf.PdfDocument inner)
        {
            Inner = inner;
            Pages = new PdfPageCollection(this);
            Attachments = new PdfAttachmentCollection(this);
        }

        internal PdfSharp.Pdf.PdfDocument Inner { get; }

        public PdfPageCollection Pages { get; }
        public PdfAttachmentCollection Attachments { get; }

        public static PdfDocument CreateNew()
        {
            return new PdfDocument(new PdfSharp.Pdf.PdfDocument());
        }

        public static PdfDocument Load(byte[] content)
        {
            var document = new PdfDocument(PdfReader.Open(new MemoryStream(content), PdfDocumentOpenMode.Modify));
            document._original = content;
            using (var reader = UglyToad.PdfPig.PdfDocument.Open(content))
            {
                if (reader.Advanced.TryGetEmbeddedFiles(out var files))
                {
                    foreach (var file in files)
                        document.Attachments.AddExisting(new PdfAttachment(file.Name, file.FileSpecification ?? file.Name, file.Bytes.ToArray()));
                }
            }
            return document;
        }

        private byte[]? _original;

        internal byte[] ToBytes()
        {
            if (_original != null)
                return _original;
            var stream = new MemoryStream();
            Inner.Save(stream, false);
            return stream.ToArray();
        }

        public void Save(Stream stream, SaveFlags flags, int version = 0)
        {
            Inner.Save(stream, false);
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }
}
