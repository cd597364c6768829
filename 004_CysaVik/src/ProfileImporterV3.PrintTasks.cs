/*
 * Converts parts of a v3 profile, held as a JSON object, into v4 task, print and font settings.
 * InitializeTaskSettings reads the top-level flags and builds at most two tasks: one that prints
 * the message and one that prints attachments. Each task may call MapPrintSettings for page setup
 * and MapBasicFontSettings for fonts. Printer names found in the JSON become ids through the
 * caller's name-to-Guid map. Every missing key falls back to a default through null-coalescing, so
 * a sparse object still yields complete settings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace CysaVik
{
    /// <summary>
    /// Profile importer for v3 profiles.
    /// </summary>
    public partial class ProfileImporterV3
    {
        /// <summary>
        /// Returns an empty list when neither task flag is set; when both are set, the message task
        /// comes first and the attachment task second. The caller's map is only read, never
        /// changed.
        /// </summary>
        private List<TaskSettings> InitializeTaskSettings(JObject data, Dictionary<string, Guid> nameToGuid)
        {
            List<TaskSettings> result = new List<TaskSettings>();
            // This one flag sets Active on both tasks. A profile without the key therefore still
            // gets a message task, because doMessage defaults to true, but that task is inactive.
            bool printMessage = data.Value<bool?>(StringDecryptor.Decrypt(458732506)) ?? false;
            bool doMessage = data.Value<bool?>(StringDecryptor.Decrypt(458643578)) ?? true;
            bool doAttachment = data.Value<bool?>(StringDecryptor.Decrypt(458643605)) ?? false;
            // Stays Guid.Empty when the printer object is absent, its name is null or empty, or
            // the name is not a key in nameToGuid.
            Guid printerDefinitionId = Guid.Empty;
            JObject printerDefinition = data[StringDecryptor.Decrypt(458638053)] as JObject;
            if (printerDefinition != null)
            {
                string printerName = printerDefinition.Value<string>(StringDecryptor.Decrypt(458638072)) ?? string.Empty;
                // Checking ContainsKey first avoids a KeyNotFoundException from the indexer.
                // Whether the match ignores case depends on the comparer the caller built the
                // dictionary with.
                if (!string.IsNullOrEmpty(printerName) && nameToGuid.ContainsKey(printerName))
                {
                    printerDefinitionId = nameToGuid[printerName];
                }
            }
            if (doMessage)
            {
                TaskSettingsPrintMessage taskMessage = new TaskSettingsPrintMessage
                {
                    Active = printMessage,
                    PrinterDefinitionId = printerDefinitionId,
                    UseCustomMessageFontSettings = data.Value<bool?>(StringDecryptor.Decrypt(458643628)) ?? false
                };
                // The same printer object supplies both the message's printer id and its print
                // settings. Without that object, MessagePrintSettings keeps whatever value the
                // TaskSettingsPrintMessage initializer leaves.
                if (printerDefinition != null)
                {
                    taskMessage.MessagePrintSettings = MapPrintSettings(printerDefinition);
                }
                // The pattern test skips a missing key and any value that is not an object, such
                // as a JSON null or a string, without raising an error.
                if (data[StringDecryptor.Decrypt(458643663)] is JObject messageFont)
                {
                    taskMessage.MessageFontSettings = MapBasicFontSettings(messageFont);
                }
                result.Add(taskMessage);
            }
            if (doAttachment)
            {
                // The attachment task starts with the message printer id, and the block below may
                // replace it.
                TaskSettingsPrintAttachments taskAttachments = new TaskSettingsPrintAttachments
                {
                    Active = printMessage,
                    PrinterDefinitionId = printerDefinitionId,
                    ProcessInlineAttachments = data.Value<bool?>(StringDecryptor.Decrypt(458645227)) ?? false
                };
                if (data[StringDecryptor.Decrypt(458638090)] is JObject printSettings)
                {
                    taskAttachments.AttachmentPrintSettings = MapPrintSettings(printSettings);
                    // The id is replaced only when the attachment settings name a printer found in
                    // the map. For example, if the message printer "A" is mapped and the
                    // attachment settings name an unmapped "B", the task keeps the id of "A".
                    string printerName = printSettings.Value<string>(StringDecryptor.Decrypt(458638072)) ?? string.Empty;
                    if (!string.IsNullOrEmpty(printerName) && nameToGuid.ContainsKey(printerName))
                    {
                        taskAttachments.PrinterDefinitionId = nameToGuid[printerName];
                    }
                }
                if (data[StringDecryptor.Decrypt(458643681)] is JObject plain)
                {
                    taskAttachments.PlainTextFontSettings = MapBasicFontSettings(plain);
                }
                // The filter object holds two independent optional sub-objects, and each one
                // present is converted by its own call to GetAttachmentFilterSettingsFromJson.
                if (data[StringDecryptor.Decrypt(458645095)] is JObject filter)
                {
                    if (filter[StringDecryptor.Decrypt(458644526)] is JObject attachment)
                    {
                        taskAttachments.AttachmentFilter = GetAttachmentFilterSettingsFromJson(attachment);
                    }
                    if (filter[StringDecryptor.Decrypt(458645119)] is JObject inline)
                    {
                        taskAttachments.InlineAttachmentFilter = GetAttachmentFilterSettingsFromJson(inline);
                    }
                }
                if (data[StringDecryptor.Decrypt(458644642)] is JObject compression)
                {
                    taskAttachments.ZipOptions = GetZipOptionsFromJson(compression);
                }
                result.Add(taskAttachments);
            }
            return result;
        }
        /// <summary>
        /// Convert v3 PrintSettings JObject to PrintSettings.
        /// </summary>
        /// <param name="v3Settings">v3 settings</param>
        /// <returns>v4 settings</returns>
        public static PrintSettings MapPrintSettings(JObject v3Settings)
        {
            // Copies is read as int and cast to short. Unless checked arithmetic is enabled, an
            // out-of-range count wraps, so 70000 becomes 4464.
            PrintSettings result = new PrintSettings()
            {
                Copies = (short)(v3Settings.Value<int?>(StringDecryptor.Decrypt(458643717)) ?? 1),
                Collate = v3Settings.Value<bool?>(StringDecryptor.Decrypt(458643722)) ?? true,
                Color = v3Settings.Value<bool?>(StringDecryptor.Decrypt(458731551)) ?? true,
                Landscape = v3Settings.Value<bool?>(StringDecryptor.Decrypt(458643736)) ?? false
            };
            // Any string that matches none of the three compared values maps to
            // DuplexOptions.Default, and so does the substituted fallback unless it equals one of
            // them.
            string duplex = v3Settings.Value<string>(StringDecryptor.Decrypt(458643752)) ?? StringDecryptor.Decrypt(458643773);
            result.Duplex = duplex == StringDecryptor.Decrypt(458643779) ? PrintSettings.DuplexOptions.Simplex
                : duplex == StringDecryptor.Decrypt(458643793) ? PrintSettings.DuplexOptions.Horizontal
                : duplex == StringDecryptor.Decrypt(458643810) ? PrintSettings.DuplexOptions.Vertical
                : PrintSettings.DuplexOptions.Default;
            // Each margin defaults to 100 only when the margins object exists but lacks that key.
            // When the whole object is absent, the PrintSettings initial values stand.
            if (v3Settings[StringDecryptor.Decrypt(458643825)] is JObject margins)
            {
                result.MarginLeft = margins.Value<int?>(StringDecryptor.Decrypt(458643847)) ?? 100;
                result.MarginRight = margins.Value<int?>(StringDecryptor.Decrypt(458643850)) ?? 100;
                result.MarginTop = margins.Value<int?>(StringDecryptor.Decrypt(458643870)) ?? 100;
                result.MarginBottom = margins.Value<int?>(StringDecryptor.Decrypt(458643872)) ?? 100;
            }
            // A paper-size object missing width or height gives 0 for that dimension.
            if (v3Settings[StringDecryptor.Decrypt(458644939)] is JObject paperSize)
            {
                result.PaperSizeName = paperSize.Value<string>(StringDecryptor.Decrypt(458643893)) ?? string.Empty;
                result.PaperWidth = paperSize.Value<int?>(StringDecryptor.Decrypt(458643909)) ?? 0;
                result.PaperHeight = paperSize.Value<int?>(StringDecryptor.Decrypt(458643913)) ?? 0;
            }
            if (v3Settings[StringDecryptor.Decrypt(458643934)] is JObject paperSource)
            {
                result.PaperSourceName = paperSource.Value<string>(StringDecryptor.Decrypt(458643944)) ?? string.Empty;
            }
            if (v3Settings[StringDecryptor.Decrypt(458643961)] is JObject printerResolution)
            {
                result.PrinterResolutionX = printerResolution.Value<int?>(StringDecryptor.Decrypt(458642961)) ?? 0;
                result.PrinterResolutionY = printerResolution.Value<int?>(StringDecryptor.Decrypt(458642969)) ?? 0;
            }
            // PageRange stays unset unless this object is present. Range becomes SomePages only on
            // an exact match with one compared value; every other string, including the fallback,
            // gives AllPages.
            if (v3Settings[StringDecryptor.Decrypt(458642977)] is JObject pageRange)
            {
                result.PageRange = new PageRange
                {
                    Range = (pageRange.Value<string>(StringDecryptor.Decrypt(458642993)) ?? StringDecryptor.Decrypt(458643013)) == StringDecryptor.Decrypt(458643028)
                        ? PageRange.Ranges.SomePages
                        : PageRange.Ranges.AllPages,
                    FromPage = pageRange.Value<int?>(StringDecryptor.Decrypt(458643044)) ?? 1,
                    ToPage = pageRange.Value<int?>(StringDecryptor.Decrypt(458643051)) ?? 1,
                    MinNumberOfPages = pageRange.Value<int?>(StringDecryptor.Decrypt(458643064)) ?? 1
                };
                // Each relation is binary: a match with the compared value gives
                // RelatedToFirstPage and anything else gives RelatedToLastPage.
                string fromPageRelation = pageRange.Value<string>(StringDecryptor.Decrypt(458643095)) ?? StringDecryptor.Decrypt(458643118);
                result.PageRange.FromPageRelation = (fromPageRelation == StringDecryptor.Decrypt(458643139)) ? PageRange.Relations.RelatedToFirstPage : PageRange.Relations.RelatedToLastPage;
                // The fallback here is the same value the next line compares against, so a missing
                // to-page relation always yields RelatedToFirstPage.
                string toPageRelation = pageRange.Value<string>(StringDecryptor.Decrypt(458643162)) ?? StringDecryptor.Decrypt(458643139);
                result.PageRange.ToPageRelation = (toPageRelation == StringDecryptor.Decrypt(458643139)) ? PageRange.Relations.RelatedToFirstPage : PageRange.Relations.RelatedToLastPage;
            }
            string autoRotate = v3Settings.Value<string>(StringDecryptor.Decrypt(458643191)) ?? StringDecryptor.Decrypt(458643214);
            // Only an exact match turns auto-rotation on; every other string disables it.
            result.AutoRotateOption = (autoRotate == StringDecryptor.Decrypt(458643225)) ? PrintSettings.AutoRotateOptions.DoAutoRotate : PrintSettings.AutoRotateOptions.DoNotAutoRotate;
            result.AutoCenterContent = v3Settings.Value<bool?>(StringDecryptor.Decrypt(458643255)) ?? false;
            string printSizeMode = v3Settings.Value<string>(StringDecryptor.Decrypt(458643279)) ?? StringDecryptor.Decrypt(458643297);
            // Two strings select ActualSize or CustomScale, and anything else, including an
            // unknown mode, becomes Fit.
            result.PrintSizeModeOption = printSizeMode == StringDecryptor.Decrypt(458643307) ? PrintSettings.PrintSizeModeOptions.ActualSize
                : printSizeMode == StringDecryptor.Decrypt(458643332) ? PrintSettings.PrintSizeModeOptions.CustomScale
                : PrintSettings.PrintSizeModeOptions.Fit;
            // ScalingInPercent is read whatever mode was chosen, with a default of 100.
            result.ScalingInPercent = v3Settings.Value<int?>(StringDecryptor.Decrypt(458643350)) ?? 100;
            result.ShrinkOversizedImages = v3Settings.Value<bool?>(StringDecryptor.Decrypt(458643373)) ?? true;
            result.PrintImagesInActualSize = v3Settings.Value<bool?>(StringDecryptor.Decrypt(458643393)) ?? true;
            result.PrintOnlyOneAttachmentPerName = v3Settings.Value<bool?>(StringDecryptor.Decrypt(458643431)) ?? false;
            // ConvertWordFilesToPDF defaults to true, like ShrinkOversizedImages and
            // PrintImagesInActualSize, while PrintOnlyOneAttachmentPerName defaults to false.
            result.ConvertWordFilesToPDF = v3Settings.Value<bool?>(StringDecryptor.Decrypt(458642435)) ?? true;
            return result;
        }
        /// <summary>
        /// Convert v3 BasicFontSettings JObject to BasicFontSettings.
        /// </summary>
        /// <param name="v3Font">v3 font</param>
        /// <returns>v4 font</returns>
        public static BasicFontSettings MapBasicFontSettings(JObject v3Font)
        {
            // A missing name takes the fallback value from the call on its right, and a missing
            // size becomes 12.
            BasicFontSettings result = new BasicFontSettings()
            {
                Name = v3Font.Value<string>(StringDecryptor.Decrypt(458732415)) ?? StringDecryptor.Decrypt(458707140),
                Size = v3Font.Value<float?>(StringDecryptor.Decrypt(458642471)) ?? 12
            };
            // The mask stays 0, giving no bold, italic or underline, when the style key is
            // missing, is not a JValue, has another token type, or is an unparsable string.
            int fsMask = 0;
            //cope with v3 converted JSON using different Type for FontStyle
            if (v3Font[StringDecryptor.Decrypt(458642474)] is JValue fontStyleValue)
            {
                if (fontStyleValue.Type == JTokenType.Integer)
                {
                    // Json.NET stores integers as long, and Convert.ToInt32 throws
                    // OverflowException for a value outside the int range.
                    fsMask = Convert.ToInt32(fontStyleValue.Value);
                }
                else if (fontStyleValue.Type == JTokenType.String)
                {
                    // The case-insensitive TryParse accepts names such as "bold", comma lists such
                    // as "Bold, Italic" (3), and numeric strings. A failed parse leaves the mask
                    // at 0.
                    if (Enum.TryParse(fontStyleValue.Value<string>() ?? string.Empty, true, out System.Drawing.FontStyle fontStyle))
                    {
                        fsMask = (int)fontStyle;
                    }
                }
            }
            // These are the System.Drawing.FontStyle bits Bold=1, Italic=2 and Underline=4;
            // Strikeout (8) is dropped. A mask of 5 gives Bold and Underline.
            result.Bold = (fsMask & 1) == 1;
            result.Italic = (fsMask & 2) == 2;
            result.Underline = (fsMask & 4) == 4;
            return result;
        }
        /// <summary>
        /// Two strings map to bytes and megabytes, and every other input, including null, maps to
        /// KB.
        /// </summary>
        private static FileSizeFilter.FileSizeUnit MapFileSizeUnit(string v3Unit)
        {
            return v3Unit == StringDecryptor.Decrypt(458642494) ? FileSizeFilter.FileSizeUnit.B
                : v3Unit == StringDecryptor.Decrypt(458642502) ? FileSizeFilter.FileSizeUnit.MB
                : FileSizeFilter.FileSizeUnit.KB;
        }
        /// <summary>
        /// Four strings select an operator, and any other value becomes None. Value1 and Value2
        /// each default to 300 independently, so a Between filter missing both bounds compares
        /// against 300 to 300.
        /// </summary>
        private static NumberFilter MapNumberFilter(JObject v3Filter)
        {
            NumberFilter result = new NumberFilter();
            string numberOperator = v3Filter.Value<string>(StringDecryptor.Decrypt(458637433)) ?? StringDecryptor.Decrypt(458637386);
            result.Operator = numberOperator == StringDecryptor.Decrypt(458637520) ? NumberFilter.NumberOperator.LowerThan
                : numberOperator == StringDecryptor.Decrypt(458637536) ? NumberFilter.NumberOperator.Exactly
                : numberOperator == StringDecryptor.Decrypt(458637558) ? NumberFilter.NumberOperator.GreaterThan
                : numberOperator == StringDecryptor.Decrypt(458637568) ? NumberFilter.NumberOperator.Between
                : NumberFilter.NumberOperator.None;
            result.Value1 = v3Filter.Value<int?>(StringDecryptor.Decrypt(458637502)) ?? 300;
            result.Value2 = v3Filter.Value<int?>(StringDecryptor.Decrypt(458637507)) ?? 300;
            return result;
        }
    }
}
