// Stand-in for DevExpress RichEdit (RichEditDocumentServer and the API.Native document model), written from its callers
// (EmailSaver, AttachmentPdfConverter, TaskExecutorPrintMessage, TaskExecutorPrintAttachments, RichEditPrintPageSetup).
// It is not a layout engine: it loads the text of plain text, HTML (with data: images), RTF and .docx, and ExportToPdf writes
// that text (and the images) page by page into a real PDF with PDFsharp.
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.Drawing.Printing;
using DevExpress.Internal;
using DevExpress.Office;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.Drawing.Printing
{
    /// <summary>Paper sizes; the values are those of System.Drawing.Printing.PaperKind.</summary>
    public enum DXPaperKind
    {
        Custom = 0,
        Letter = 1,
        Legal = 5,
        A4 = 9,
        A5 = 11
    }
}

namespace DevExpress.Office
{
    public enum DocumentUnit
    {
        Document,
        Point,
        Inch,
        Millimeter,
        Centimeter
    }
}

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat
    {
        PlainText,
        Html,
        Rtf,
        OpenXml,
        Doc
    }

    public class RichEditDocumentServer : IDisposable
    {
        public Document Document { get; private set; } = new Document();

        public void LoadDocument(byte[] content, DocumentFormat format)
        {
            var document = new Document();
            switch (format)
            {
                case DocumentFormat.PlainText:
                    document.AddText(DecodeText(content));
                    break;
                case DocumentFormat.Html:
                    HtmlText.Load(document, DecodeText(content));
                    break;
                case DocumentFormat.Rtf:
                    document.AddText(RtfText.ToText(Encoding.GetEncoding(1252).GetString(content)));
                    break;
                case DocumentFormat.OpenXml:
                    document.AddText(DocxText.ToText(content));
                    break;
                default:
                    throw new NotSupportedException("The " + format + " format cannot be read by this stand-in.");
            }
            Document = document;
        }

        private static string DecodeText(byte[] content)
        {
            using (var reader = new StreamReader(new MemoryStream(content), Encoding.UTF8, true))
                return reader.ReadToEnd();
        }

        public void ExportToPdf(Stream stream)
        {
            TextPdfWriter.Write(Document, stream);
        }

        public void ExportToPdf(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                ExportToPdf(stream);
        }

        public void Dispose()
        {
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum UnderlineType
    {
        None,
        Single
    }

    public class DocumentProperties
    {
        public string Title { get; set; } = string.Empty;
        public string Author { get; set; } = string.Empty;
    }

    public class CharacterProperties
    {
        public string? FontName { get; set; }
        public float? FontSize { get; set; }
        public bool? Bold { get; set; }
        public bool? Italic { get; set; }
        public UnderlineType? Underline { get; set; }
    }

    /// <summary>All of a document's content (callers always work on the whole document).</summary>
    public class DocumentRange
    {
        internal DocumentRange(Document document)
        {
            Document = document;
        }

        internal Document Document { get; }
    }

    public class DocumentPosition
    {
        internal DocumentPosition(int blockIndex)
        {
            BlockIndex = blockIndex;
        }

        internal int BlockIndex { get; }
    }

    public class DocumentImage
    {
        internal DocumentImage(byte[] data, System.Drawing.SizeF sizeInPoints)
        {
            Data = data;
            OriginalSize = sizeInPoints;
        }

        internal Document? Owner { get; set; }
        internal byte[] Data { get; }
        internal System.Drawing.SizeF OriginalSize { get; }

        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;

        /// <summary>The displayed size, in the document's unit.</summary>
        public System.Drawing.SizeF Size
        {
            get
            {
                float f = Owner?.FromPoints ?? 1f;
                return new System.Drawing.SizeF(OriginalSize.Width * ScaleX * f, OriginalSize.Height * ScaleY * f);
            }
            set
            {
                float f = Owner?.FromPoints ?? 1f;
                ScaleX = value.Width / f / OriginalSize.Width;
                ScaleY = value.Height / f / OriginalSize.Height;
            }
        }
    }

    public class SectionPage
    {
        private readonly Document _document;
        private DXPaperKind _paperKind = DXPaperKind.A4;

        internal SectionPage(Document document)
        {
            _document = document;
            PaperKind = RegionInfoIsMetric() ? DXPaperKind.A4 : DXPaperKind.Letter;
        }

        private static bool RegionInfoIsMetric()
        {
            try { return System.Globalization.RegionInfo.CurrentRegion.IsMetric; }
            catch (ArgumentException) { return true; }
        }

        internal float WidthPt { get; set; }
        internal float HeightPt { get; set; }

        public DXPaperKind PaperKind
        {
            get => _paperKind;
            set
            {
                _paperKind = value;
                switch (value)
                {
                    case DXPaperKind.Letter: WidthPt = 612f; HeightPt = 792f; break;
                    case DXPaperKind.Legal: WidthPt = 612f; HeightPt = 1008f; break;
                    case DXPaperKind.A4: WidthPt = 595.28f; HeightPt = 841.89f; break;
                    case DXPaperKind.A5: WidthPt = 419.53f; HeightPt = 595.28f; break;
                }
            }
        }

        public bool Landscape { get; set; }

        public float Width
        {
            get => (Landscape ? HeightPt : WidthPt) * _document.FromPoints;
            set { if (Landscape) HeightPt = value / _document.FromPoints; else WidthPt = value / _document.FromPoints; }
        }

        public float Height
        {
            get => (Landscape ? WidthPt : HeightPt) * _document.FromPoints;
            set { if (Landscape) WidthPt = value / _document.FromPoints; else HeightPt = value / _document.FromPoints; }
        }
    }

    public class SectionMargins
    {
        private readonly Document _document;

        internal SectionMargins(Document document)
        {
            _document = document;
        }

        internal float LeftPt { get; set; } = 72f;
        internal float RightPt { get; set; } = 72f;
        internal float TopPt { get; set; } = 72f;
        internal float BottomPt { get; set; } = 72f;

        public float Left { get => LeftPt * _document.FromPoints; set => LeftPt = value / _document.FromPoints; }
        public float Right { get => RightPt * _document.FromPoints; set => RightPt = value / _document.FromPoints; }
        public float Top { get => TopPt * _document.FromPoints; set => TopPt = value / _document.FromPoints; }
        public float Bottom { get => BottomPt * _document.FromPoints; set => BottomPt = value / _document.FromPoints; }
    }

    public class Section
    {
        internal Section(Document document)
        {
            Page = new SectionPage(document);
            Margins = new SectionMargins(document);
        }

        public SectionPage Page { get; }
        public SectionMargins Margins { get; }
    }

    public class Document
    {
        /// <summary>The content in reading order: strings (paragraphs) and images.</summary>
        internal List<object> Blocks { get; } = new List<object>();

        internal CharacterProperties Characters { get; private set; } = new CharacterProperties();

        public Document()
        {
            Sections = new List<Section> { new Section(this) };
        }

        public DocumentProperties DocumentProperties { get; } = new DocumentProperties();
        public List<Section> Sections { get; }
        public DocumentUnit Unit { get; set; } = DocumentUnit.Document;
        public DocumentRange Range => new DocumentRange(this);
        public IEnumerable<DocumentImage> Images => Blocks.OfType<DocumentImage>();

        /// <summary>Factor from points to the current unit.</summary>
        internal float FromPoints => Unit switch
        {
            DocumentUnit.Point => 1f,
            DocumentUnit.Inch => 1f / 72f,
            DocumentUnit.Millimeter => 25.4f / 72f,
            DocumentUnit.Centimeter => 2.54f / 72f,
            _ => 300f / 72f
        };

        internal void AddText(string text)
        {
            foreach (string line in text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
                Blocks.Add(line);
        }

        internal void AddImage(DocumentImage image)
        {
            image.Owner = this;
            Blocks.Add(image);
        }

        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        public CharacterProperties BeginUpdateCharacters(DocumentRange range)
        {
            return new CharacterProperties();
        }

        /// <summary>Applies the properties that were set to the whole document.</summary>
        public void EndUpdateCharacters(CharacterProperties properties)
        {
            Characters = new CharacterProperties
            {
                FontName = properties.FontName ?? Characters.FontName,
                FontSize = properties.FontSize ?? Characters.FontSize,
                Bold = properties.Bold ?? Characters.Bold,
                Italic = properties.Italic ?? Characters.Italic,
                Underline = properties.Underline ?? Characters.Underline
            };
        }

        public DocumentPosition CreatePosition(int start)
        {
            // positions count characters; the content goes before the paragraph holding that character
            int chars = 0;
            for (int i = 0; i < Blocks.Count; i++)
            {
                if (chars >= start)
                    return new DocumentPosition(i);
                chars += Blocks[i] is string s ? s.Length + 1 : 1;
            }
            return new DocumentPosition(Blocks.Count);
        }

        public void InsertDocumentContent(DocumentPosition position, DocumentRange source)
        {
            var blocks = source.Document.Blocks.ToList();
            foreach (var image in blocks.OfType<DocumentImage>())
                image.Owner = this;
            Blocks.InsertRange(position.BlockIndex, blocks);
        }
    }
}

namespace DevExpress.Internal
{
    internal static class HtmlText
    {
        private static readonly HashSet<string> BlockTags = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "p", "div", "br", "tr", "li", "h1", "h2", "h3", "h4", "h5", "h6", "table", "ul", "ol", "blockquote", "pre", "hr", "dd", "dt"
        };

        internal static void Load(Document document, string html)
        {
            var doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(html);
            var title = doc.DocumentNode.SelectSingleNode("//title");
            if (title != null)
                document.DocumentProperties.Title = HtmlAgilityPack.HtmlEntity.DeEntitize(title.InnerText).Trim();
            var line = new StringBuilder();
            Walk(doc.DocumentNode, document, line);
            Flush(document, line);
        }

        private static void Flush(Document document, StringBuilder line)
        {
            string text = Regex.Replace(line.ToString(), "[ \\t\\u00A0]+", " ").Trim();
            if (text.Length > 0 || (document.Blocks.Count > 0 && document.Blocks[document.Blocks.Count - 1] is string last && last.Length > 0))
                document.Blocks.Add(text);
            line.Clear();
        }

        private static void Walk(HtmlAgilityPack.HtmlNode node, Document document, StringBuilder line)
        {
            foreach (var child in node.ChildNodes)
            {
                string name = child.Name.ToLowerInvariant();
                if (name == "script" || name == "style" || name == "head" || name == "#comment")
                    continue;
                if (child.NodeType == HtmlAgilityPack.HtmlNodeType.Text)
                {
                    line.Append(HtmlAgilityPack.HtmlEntity.DeEntitize(child.InnerText).Replace('\r', ' ').Replace('\n', ' '));
                    continue;
                }
                if (name == "img")
                {
                    var image = LoadImage(child.GetAttributeValue("src", string.Empty));
                    if (image != null)
                    {
                        Flush(document, line);
                        document.AddImage(image);
                    }
                    continue;
                }
                if (name == "td" || name == "th")
                    line.Append('\t');
                if (BlockTags.Contains(name))
                    Flush(document, line);
                Walk(child, document, line);
                if (BlockTags.Contains(name))
                    Flush(document, line);
            }
        }

        private static DocumentImage? LoadImage(string src)
        {
            var match = Regex.Match(src, "^data:[^;,]*;base64,(.*)$", RegexOptions.Singleline);
            if (!match.Success)
                return null;
            try
            {
                byte[] data = Convert.FromBase64String(match.Groups[1].Value.Trim());
                using (var image = System.Drawing.Image.FromStream(new MemoryStream(data)))
                {
                    float dpiX = image.HorizontalResolution > 0 ? image.HorizontalResolution : 96f;
                    float dpiY = image.VerticalResolution > 0 ? image.VerticalResolution : 96f;
                    return new DocumentImage(data, new System.Drawing.SizeF(image.Width * 72f / dpiX, image.Height * 72f / dpiY));
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException)
            {
                return null;
            }
        }
    }

    /// <summary>The text of an RTF document: control words and destinations such as font tables are dropped.</summary>
    internal static class RtfText
    {
        private static readonly HashSet<string> SkippedDestinations = new HashSet<string>
        {
            "fonttbl", "colortbl", "stylesheet", "info", "pict", "header", "footer", "themedata", "colorschememapping",
            "datastore", "latentstyles", "listtable", "listoverridetable", "rsidtbl", "generator", "xmlnstbl", "mmathPr"
        };

        internal static string ToText(string rtf)
        {
            var text = new StringBuilder();
            var skipStack = new Stack<bool>();
            bool skip = false;
            int ucSkip = 1, pendingSkip = 0;
            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (c == '{') { skipStack.Push(skip); continue; }
                if (c == '}') { skip = skipStack.Count > 0 && skipStack.Pop(); continue; }
                if (c == '\r' || c == '\n') continue;
                if (c != '\\')
                {
                    if (pendingSkip > 0) { pendingSkip--; continue; }
                    if (!skip) text.Append(c);
                    continue;
                }
                if (i + 1 >= rtf.Length) break;
                char next = rtf[i + 1];
                if (next == '\\' || next == '{' || next == '}') { if (!skip) text.Append(next); i++; continue; }
                if (next == '*') { skip = true; i++; continue; }
                if (next == '\'')
                {
                    if (i + 3 < rtf.Length && !skip && pendingSkip == 0)
                        text.Append(Encoding.GetEncoding(1252).GetString(new[] { Convert.ToByte(rtf.Substring(i + 2, 2), 16) }));
                    else if (pendingSkip > 0) pendingSkip--;
                    i += 3;
                    continue;
                }
                var m = Regex.Match(rtf.Substring(i + 1, Math.Min(40, rtf.Length - i - 1)), "^([a-zA-Z]+)(-?\\d+)? ?");
                if (!m.Success) { i++; continue; }
                i += m.Length;
                string word = m.Groups[1].Value;
                int? arg = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : null;
                if (SkippedDestinations.Contains(word)) { skip = true; continue; }
                if (skip) continue;
                switch (word)
                {
                    case "par": case "line": case "row": case "sect": case "page": text.Append('\n'); break;
                    case "tab": case "cell": text.Append('\t'); break;
                    case "uc": ucSkip = arg ?? 1; break;
                    case "u":
                        int code = arg ?? 0;
                        text.Append((char)(code < 0 ? code + 65536 : code));
                        pendingSkip = ucSkip;
                        break;
                    case "emdash": text.Append('\u2014'); break;
                    case "endash": text.Append('\u2013'); break;
                    case "bullet": text.Append('\u2022'); break;
                    case "lquote": text.Append('\u2018'); break;
                    case "rquote": text.Append('\u2019'); break;
                    case "ldblquote": text.Append('\u201C'); break;
                    case "rdblquote": text.Append('\u201D'); break;
                }
            }
            return text.ToString();
        }
    }

    /// <summary>The text of a .docx document: one line per paragraph of word/document.xml.</summary>
    internal static class DocxText
    {
        internal static string ToText(byte[] content)
        {
            using (var zip = new System.IO.Compression.ZipArchive(new MemoryStream(content), System.IO.Compression.ZipArchiveMode.Read))
            {
                var entry = zip.GetEntry("word/document.xml") ?? throw new InvalidDataException("Not a Word document: word/document.xml is missing.");
                System.Xml.Linq.XDocument xml;
                using (var stream = entry.Open())
                    xml = System.Xml.Linq.XDocument.Load(stream);
                System.Xml.Linq.XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
                var text = new StringBuilder();
                foreach (var paragraph in xml.Descendants(w + "p"))
                {
                    foreach (var element in paragraph.Descendants())
                    {
                        if (element.Name == w + "t") text.Append(element.Value);
                        else if (element.Name == w + "tab") text.Append('\t');
                        else if (element.Name == w + "br") text.Append('\n');
                    }
                    text.Append('\n');
                }
                return text.ToString();
            }
        }
    }
}
