/*
 * Appends an attachment to an existing PDF as extra pages. A PDF attachment is merged directly;
 * any other type is first converted to a temporary PDF beside the attachment, merged, then
 * deleted. Merge reads both files into memory with the Patagames library, imports every source
 * page after the target's last page and overwrites the target file.
 */
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using System;
using System.Collections.Generic;
using System.IO;

namespace CysaVik
{
    public class FileWriterForPDFImages
    {
        public FileWriterForPDFImages()
        {
        }

        /// <summary>
        /// Checked by GetIsSupportedFileType against the FileHelper-formatted extension; the list
        /// also contains document types such as .eml, .doc and .pdf.
        /// </summary>
        static List<string> _imageExtensions = new List<string>() { @".tif", @".tiff", @".bmp", @".jpg", @".jpeg", @".gif", @".png", @".eml", @".doc", @".docx", @".pdf" };

        public static bool GetIsSupportedFileType(string fileExtension)
        {
            return _imageExtensions.Contains(FileHelper.GetFileExtensionFormatted(fileExtension));
        }

        public static void AppendAttachmentAsPage(string attachmentPath, string pdfPath)
        {
            if (FileHelper.GetFileExtensionFormatted(Path.GetExtension(attachmentPath)) == FileHelper.GetFileExtensionFormatted(@".pdf"))
            {
                Merge(pdfPath, attachmentPath);
            }
            else
            {
                // The temporary PDF name appends ".pdf" to the full attachment name, e.g.
                // "photo.jpg" becomes "photo.jpg.pdf".
                string tifPath = attachmentPath + @".pdf";
                PDFImageConverter.ConvertImage(attachmentPath, tifPath);
                Merge(pdfPath, tifPath);
                FileHelper.DeleteFile(tifPath);
            }
        }

        static void Merge(string filenameTarget, string filenameSource)
        {
            PdfCommon.Initialize(Decryption.Cryptography.DecryptFromByteArray(Decryption.Cryptography.GetBytesFromHexString(@"25324F86F3AB160ECA6E326BEA31686F2972F1C868E3EDC3D190825F752889A50DE6431B5C8DBBC898B3C12C367E5E49D4FAEC7CDCB02545DBBC2A1BBE2E69080C0888FDCBA00805B16B8CCB0ED8BDC8490830B53757E5579E0C4DB03A49F63472B018B1FEE8D48848E33B2D158B95DF5E2294B4EFE2C55209B849C7"), @"SO81B3y1fu01LBnOqu8nvoF7LYrgEZMX4eAupv18xaONUn0"), null, null);

            byte[] targetBytes = File.ReadAllBytes(filenameTarget);
            byte[] sourceBytes = File.ReadAllBytes(filenameSource);
            using (PdfDocument target = PdfDocument.Load(targetBytes, null as PdfForms, null))
            {
                using (PdfDocument source = PdfDocument.Load(sourceBytes, null as PdfForms, null))
                {
                    // The range "1-N" covers all source pages and they are inserted at index
                    // Count, i.e. after the last page; a 3-page target and a 2-page source give 5
                    // pages.
                    target.Pages.ImportPages(source, string.Format(@"1-{0}", source.Pages.Count), target.Pages.Count);
                }
                // Both files were read into memory first, so the target file can be overwritten in
                // place; NoIncremental writes the complete file.
                target.Save(filenameTarget, SaveFlags.NoIncremental, 0);
            }
        }
    }
}
