/*
 * Holds a user's PDF conversion choices (which file types to convert, which converter to use and
 * what to do on error) and classifies paths by extension. Each path check normalizes the extension
 * to lowercase text without dots or surrounding spaces, then compares it against enum member names
 * or decoded strings. GetShouldConvertFile first folds some decoded extensions onto a single value
 * before checking them against the selected types. The two static methods map enum values to
 * resource text.
 */
namespace CysaVik {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ResourceStrings = CysaVik.dje_zN52CTCALPVZ8PMM25MSH6PPQH8QB8XSV2KK4PL9_ejd;
    using System.IO;
    using StringDecoder = CysaVik.dje_z7KBS4R95ZHY3R4NB67QC6TA_ejd;

    public class PDFConversionOptions {
        /// <summary>
        /// Unset fields default to the first enum members, NativeApps and FallBackToPrintToPDF.
        /// </summary>
        private Converters converter;
        private ErrorHandlings errorHandling;
        /// <summary>
        /// Starts empty, so no type is converted until one is added. The setter accepts any list,
        /// including null, which makes the later Any and Select calls throw.
        /// </summary>
        private List<FileTypes> checkedFileTypes = new List<FileTypes>();

        public PDFConversionOptions() {
        }

        public List<FileTypes> CheckedFileTypes { get => checkedFileTypes; set => checkedFileTypes = value; }

        public Converters Converter { get => converter; set => converter = value; }

        public ErrorHandlings ErrorHandling { get => errorHandling; set => errorHandling = value; }

        /// <summary>
        /// Member names are lowercase because the checks compare each member's ToString() with the
        /// lowercased extension, so renaming a member changes what matches.
        /// </summary>
        public enum FileTypes {
            docx,
            doc,
            xlsx,
            xls,
            pptx,
            ppt,
            bmp,
            gif,
            jpg,
            png,
            tiff
        }

        public enum Converters {
            NativeApps,
            PrintToPDF
        }

        public enum ErrorHandlings {
            FallBackToPrintToPDF,
            Cancel
        }

        /// <summary>
        /// For "C:\\a\\Report.DOC", the extension normalizes to "doc", which equals
        /// FileTypes.doc.ToString(), so this returns true.
        /// </summary>
        public bool GetSourceIsWordFile(string path) => new[] { FileTypes.docx, FileTypes.doc }.Select(fileType => fileType.ToString()).Contains(GetNormalizedExtension(path));

        public bool GetSourceIsExcelFile(string path) => new[] { FileTypes.xlsx, FileTypes.xls }.Select(fileType => fileType.ToString()).Contains(GetNormalizedExtension(path));

        public bool GetSourceIsPowerPointFile(string path) => new[] { FileTypes.pptx, FileTypes.ppt }.Select(fileType => fileType.ToString()).Contains(GetNormalizedExtension(path));

        /// <summary>
        /// Unlike the other three checks, this one compares against ten decoded strings rather than
        /// FileTypes names. Calling ToString on a string returns it unchanged.
        /// </summary>
        public bool GetSourceIsImageFile(string path) => new[] { StringDecoder.dje_z3REK7M6R_ejd(2049789883), StringDecoder.dje_z3REK7M6R_ejd(2049789857), StringDecoder.dje_z3REK7M6R_ejd(2049787991), StringDecoder.dje_z3REK7M6R_ejd(2049787994), StringDecoder.dje_z3REK7M6R_ejd(2049787968), StringDecoder.dje_z3REK7M6R_ejd(2049788022), StringDecoder.dje_z3REK7M6R_ejd(2049788029), StringDecoder.dje_z3REK7M6R_ejd(2049788003), StringDecoder.dje_z3REK7M6R_ejd(2049788009), StringDecoder.dje_z3REK7M6R_ejd(2049787935) }.Select(extension => extension.ToString()).Contains(GetNormalizedExtension(path));

        /// <summary>
        /// Checks only that the list has entries, not what they are.
        /// </summary>
        public bool GetHasAnyConversionsChecked() => CheckedFileTypes.Any();

        public bool GetShouldConvertFile(string path) {
            var ext = GetNormalizedExtension(path);

            // Extensions are interchangeable
            if (new[] { StringDecoder.dje_z3REK7M6R_ejd(2049787991), StringDecoder.dje_z3REK7M6R_ejd(2049787994), StringDecoder.dje_z3REK7M6R_ejd(2049787968), StringDecoder.dje_z3REK7M6R_ejd(2049788022), StringDecoder.dje_z3REK7M6R_ejd(2049788029) }.Contains(ext)) {
                // Folds five decoded values onto the last of them, so one selected type covers all
                // five.
                ext = StringDecoder.dje_z3REK7M6R_ejd(2049788029);
            }
            if (new[] { StringDecoder.dje_z3REK7M6R_ejd(2049788009), StringDecoder.dje_z3REK7M6R_ejd(2049787935) }.Contains(ext)) {
                // Folds two decoded values onto the second in the same way.
                ext = StringDecoder.dje_z3REK7M6R_ejd(2049787935);
            }

            // With an empty list, this returns false for every path.
            return CheckedFileTypes.Select(fileType => fileType.ToString()).Contains(ext);
        }

        /// <summary>
        /// Path.GetExtension returns the extension with its dot, or empty text if there is none,
        /// and empty text matches no name. A null path yields null, so ToLower throws.
        /// </summary>
        private string GetNormalizedExtension(string path) => Path.GetExtension(path).ToLower().Trim(' ', '.');

        public static string GetConverterDescription(Converters converter) {
            switch (converter) {
                case Converters.NativeApps:
                    return ResourceStrings.dje_zG9F7L4TQRS5CQVA9S6J6CCVLXQ9WC98PVGL2ZPC3DFURAM2_ejd();

                case Converters.PrintToPDF:
                    return ResourceStrings.dje_z4DM32YKJQDD6TEQGD57UF_ejd();

                // Reached only for integer values cast to the enum that fall outside its declared
                // members.
                default:
                    return string.Empty;
            }
        }

        public static string GetErrorHandlingDescription(ErrorHandlings errorHandling) {
            switch (errorHandling) {
                case ErrorHandlings.FallBackToPrintToPDF:
                    return ResourceStrings.dje_qVQW8M3WTHY96PMLA3DAHF5BUQYH89K7QF9ABLPXF5RYEMZJ38DYQR9P2VQU3TB4ZQJG8US3X4N3M3_ejd();

                case ErrorHandlings.Cancel:
                    return ResourceStrings.dje_zNNDQBYULYZ2GXN2TMSRJPRKQG3C4ZCEK6Z_ejd();

                // Likewise returns empty text for undeclared values.
                default:
                    return string.Empty;
            }
        }
    }
}
