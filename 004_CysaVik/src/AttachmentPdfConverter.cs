/*
 * Turns attachment bytes into PDF bytes when the passed conversion options allow it, and returns
 * null whenever it cannot or should not convert. ConvertToPdfIfConfigured checks the options and
 * the input, lowercases the file extension, and sends the content to a Word, spreadsheet or image
 * converter chosen by that extension. The Word and spreadsheet paths load the document with
 * DevExpress, fill in an empty title, can force Arial, and export to PDF. The image path uses
 * Pdfium, which must be initialized once per process, so it calls EnsurePdfiumInitialized before
 * creating any PDF document. Exceptions thrown by the libraries are not caught here and reach the
 * caller.
 */
using System;
using System.IO;

namespace CysaVik
{
    /// <summary>
    /// Converts non-PDF attachments to PDF using format-specific libraries (DevExpress RichEdit,
    /// DevExpress Spreadsheet, or Pdfium for images).
    /// </summary>
    public class AttachmentPdfConverter
    {
        /// <summary>
        /// Set only after Initialize returns; if Initialize throws, the flag stays false and the
        /// next call tries again.
        /// </summary>
        private static bool _pdfiumInitialized;
        private static readonly object _pdfiumLock = new object();

        /// <summary>
        /// Converts content to PDF if configured; otherwise returns null.
        /// </summary>
        public static byte[] ConvertToPdfIfConfigured(byte[] content, string fileName, PdfConversionOptions options)
        {
            if (options == null || !options.GetIsActive() || content == null || content.Length == 0)
                return null;

            // Lowercasing makes "Report.DOCX" match ".docx"; a null or extensionless name gives
            // "", which options.ShouldConvert still decides on.
            var ext = (Path.GetExtension(fileName ?? string.Empty) ?? string.Empty).ToLowerInvariant();
            if (!options.ShouldConvert(ext))
                return null;

            // Only attempt to convert supported types.
            var embedFont = Options.Instance?.Processing?.UseFontArialForPdf ?? false;
            // embedFont is false when Options.Instance or its Processing is null, so no font is
            // forced by default.
            switch (ext)
            {
                case ".doc":
                case ".docx":
                case ".rtf":
                    return ConvertWordToPdf(content, ext, embedFont, fileName);

                case ".xls":
                case ".xlsx":
                    return ConvertExcelToPdf(content, ext, embedFont, fileName);

                case ".jpg":
                case ".jpeg":
                case ".png":
                case ".gif":
                case ".bmp":
                case ".tif":
                case ".tiff":
                    return ConvertImageToPdf(content);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Falls back to "" if Path throws, so a bad name never stops a conversion that has already
        /// loaded.
        /// </summary>
        private static string TryGetFileNameWithoutExtension(string fileName)
        {
            try { return Path.GetFileNameWithoutExtension(fileName ?? string.Empty) ?? string.Empty; }
            catch { return string.Empty; }
        }

        private static byte[] ConvertWordToPdf(byte[] content, string format, bool embedFont, string fileName)
        {
            using var server = new DevExpress.XtraRichEdit.RichEditDocumentServer();
            // Any extension other than ".docx" or ".rtf" (here only ".doc") is loaded as the
            // binary Doc format.
            var docFormat = format == ".docx"
                ? DevExpress.XtraRichEdit.DocumentFormat.OpenXml
                : (format == ".rtf" ? DevExpress.XtraRichEdit.DocumentFormat.Rtf : DevExpress.XtraRichEdit.DocumentFormat.Doc);

            server.LoadDocument(content, docFormat);
            try
            {
                // Set based on fileName (without extension).
                if (string.IsNullOrWhiteSpace(server.Document.DocumentProperties.Title))
                    server.Document.DocumentProperties.Title = TryGetFileNameWithoutExtension(fileName);
            }
            catch
            {
                // ignore title failures
            }

            if (embedFont)
            {
                var doc = server.Document;
                // The BeginUpdate/EndUpdate and BeginUpdateCharacters/EndUpdateCharacters pairs
                // must stay matched; the character change covers the whole document range.
                doc.BeginUpdate();
                var range = doc.Range;
                var props = doc.BeginUpdateCharacters(range);
                props.FontName = "Arial";
                doc.EndUpdateCharacters(props);
                doc.EndUpdate();
            }

            using var ms = new MemoryStream();
            server.ExportToPdf(ms);
            return ms.ToArray();
        }

        private static byte[] ConvertExcelToPdf(byte[] content, string format, bool embedFont, string fileName)
        {
            using var workbook = new DevExpress.Spreadsheet.Workbook();
            // Only ".xlsx" is read as Xlsx; ".xls" falls to the Xls branch.
            var docFormat = format == ".xlsx"
                ? DevExpress.Spreadsheet.DocumentFormat.Xlsx
                : DevExpress.Spreadsheet.DocumentFormat.Xls;

            using var msIn = new MemoryStream(content);
            workbook.LoadDocument(msIn, docFormat);
            try
            {
                // Set based on fileName (without extension).
                if (string.IsNullOrWhiteSpace(workbook.DocumentProperties.Title))
                    workbook.DocumentProperties.Title = TryGetFileNameWithoutExtension(fileName);
            }
            catch
            {
                // ignore title failures
            }

            if (embedFont)
            {
                foreach (var sheet in workbook.Worksheets)
                {
                    var used = sheet.GetUsedRange();
                    // A worksheet without a used range is skipped, so only cells that hold content
                    // get Arial.
                    if (used != null)
                    {
                        used.Font.Name = "Arial";
                    }
                }
            }

            using var ms = new MemoryStream();
            workbook.ExportToPdf(ms);
            return ms.ToArray();
        }

        private static byte[] ConvertImageToPdf(byte[] content)
        {
            EnsurePdfiumInitialized();

            using var inputStream = new MemoryStream(content);
            // A stream that decodes to an image that is not a Bitmap makes the cast yield null,
            // and the method then returns null rather than an empty PDF.
            using var originalBmp = System.Drawing.Image.FromStream(inputStream, useEmbeddedColorManagement: true) as System.Drawing.Bitmap;
            if (originalBmp == null)
                return null;

            using var pdf = Patagames.Pdf.Net.PdfDocument.CreateNew();

            // Handle multi-frame images (e.g. TIFFs): one PDF page is added per frame
            int frameCount = 1;
            // Formats without page frames may throw here; the count then stays 1 and only the
            // first frame becomes a page.
            try { frameCount = originalBmp.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page); } catch { }

            int actualPdfPages = 0;
            for (int i = 0; i < frameCount; i++)
            {
                originalBmp.SelectActiveFrame(System.Drawing.Imaging.FrameDimension.Page, i);

                var pdfImage = Patagames.Pdf.Net.PdfImageObject.Create(pdf);
                // Draw the active frame onto a white background copy
                using var bmp = new System.Drawing.Bitmap(originalBmp.Width, originalBmp.Height);
                bmp.SetResolution(originalBmp.HorizontalResolution, originalBmp.VerticalResolution);
                using (var g = System.Drawing.Graphics.FromImage(bmp))
                {
                    g.Clear(System.Drawing.Color.White);
                    g.DrawImageUnscaled(originalBmp, 0, 0);
                }

                using var ms = new MemoryStream();
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                pdfImage.LoadJpegFile(ms.ToArray());

                // Preserve DPI: scale the page size by the source resolution (96 DPI if unknown).
                float ratioX = originalBmp.HorizontalResolution > 0 ? originalBmp.HorizontalResolution : 96f;
                float ratioY = originalBmp.VerticalResolution > 0 ? originalBmp.VerticalResolution : 96f;

                // Converts pixels to PDF points (72 per inch); for example 2480 px at 300 DPI
                // gives 2480 × 72 / 300 = 595.2 points wide.
                float width = originalBmp.Width * 72f / ratioX;
                float height = originalBmp.Height * 72f / ratioY;

                // actualPdfPages counts the pages added so far, so each frame is appended after
                // the previous one.
                pdf.Pages.InsertPageAt(actualPdfPages, width, height);
                pdf.Pages[actualPdfPages].PageObjects.Add(pdfImage);
                // A PDF image fills a unit square, so this matrix stretches it to width × height,
                // placed at the page origin.
                pdfImage.Matrix = new Patagames.Pdf.FS_MATRIX(width, 0, 0, height, 0, 0);
                // GenerateContent writes the added image object into the page's content stream;
                // without it the page would not show the image when saved.
                pdf.Pages[actualPdfPages].GenerateContent();
                
                actualPdfPages++;
            }

            using var outMs = new MemoryStream();
            // NoIncremental writes the whole document in one pass rather than as an update
            // appended to an earlier save.
            pdf.Save(outMs, Patagames.Pdf.Enums.SaveFlags.NoIncremental);
            return outMs.ToArray();
        }

        /// <summary>
        /// Initializes Pdfium dependencies for image and other PDF conversion.
        /// </summary>
        public static void EnsurePdfiumInitialized()
        {
            // The first check skips the lock once initialization has finished; the second check
            // inside the lock stops two threads that both passed the first check from initializing
            // twice.
            if (_pdfiumInitialized) return;

            lock (_pdfiumLock)
            {
                if (_pdfiumInitialized) return;
                
                // Initialize receives the value that Cryptography.DecryptFromByteArray produces
                // from the hex-decoded constant and the second string argument.
                Patagames.Pdf.Net.PdfCommon.Initialize(Decryption.Cryptography.DecryptFromByteArray(Decryption.Cryptography.GetBytesFromHexString("ENCRYPTED_PDFIUM_LICENSE_KEY_HEX_PLACEHOLDER"), "4080-0-0-512-sha512-100000"), null, null);
                _pdfiumInitialized = true;
            }
        }
    }
}
