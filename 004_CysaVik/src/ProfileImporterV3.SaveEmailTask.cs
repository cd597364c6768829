/*
 * Turns the JSON of a V3 profile's save-email task into a TaskSettingsSaveEmail object.
 * ToTaskSettingsSaveEmail reads the destination-folder block, output format, file-conflict
 * handling, PDF options, post-processing copy options and an optional program to run afterwards.
 * It hands nested pieces to helpers: ToTextExtractionRules for the extraction rules,
 * MigrateV3Placeholders for path patterns, GetAttachmentFilterSettingsFromJson for PDF filters and
 * GetFileCopyOptionsFromJson for post-processing. A missing property falls back to false, an empty
 * string or a named default constant, so partial JSON still yields a fully populated settings
 * object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace CysaVik
{
    public partial class ProfileImporterV3
    {
        /// <summary>
        /// Builds the settings from the task object in json. globalPlaceholders is used only when
        /// reading the post-processing copy options.
        /// </summary>
        private TaskSettingsSaveEmail ToTaskSettingsSaveEmail(JObject json, List<string> globalPlaceholders)
        {
            // The as-cast gives null when the block is absent or is not an object. Every later
            // read uses ?. on it, so a missing block produces default values instead of an
            // exception.
            JObject destinationFolder = json[ProfileDefaults.PropertyNameV3SaveToDestinationFolder] as JObject;
            // Both path patterns pass through MigrateV3Placeholders, so they are stored in the
            // converted placeholder form. A missing pattern is converted as an empty string.
            TaskSettingsSaveEmail settings = new TaskSettingsSaveEmail
            {
                Active = json.Value<bool?>(ProfileDefaults.PropertyNameV3Active) ?? false,
                DestinationFolder = MigrateV3Placeholders(destinationFolder?.Value<string>(ProfileDefaults.PropertyNameV3SaveToDestinationFolderPattern) ?? string.Empty),
                FileNamePattern = MigrateV3Placeholders(destinationFolder?.Value<string>(ProfileDefaults.PropertyNameV3SaveToFilenamePattern) ?? string.Empty),
            };

            // A missing format takes the default constant, which the switch maps to TXT. A string
            // that matches no case label falls to EML, so unknown formats do not produce TXT.
            string format = json.Value<string>(ProfileDefaults.PropertyNameV3SaveToFormat) ?? ProfileDefaults.PropertyNameV3SaveToFormatDefault;
            switch (format)
            {
                case ProfileDefaults.PropertyNameV3SaveToFormatTXT:
                case ProfileDefaults.PropertyNameV3SaveToFormatDefault:
                    settings.FileFormat = TaskSettingsSaveEmail.EmailFileFormat.TXT; break;
                case ProfileDefaults.PropertyNameV3SaveToFormatMSG:
                case ProfileDefaults.PropertyNameV3SaveToFormatMSGAlt:
                // The retain-encryption variants map to the same file format as their plain forms.
                // The encryption choice is stored separately in RetainEncryption by comparing
                // against these same three constants further down.
                case ProfileDefaults.PropertyNameV3SaveToFormatMSGRetainEncryption:
                case ProfileDefaults.PropertyNameV3SaveToFormatMSGAltRetainEncryption:
                    settings.FileFormat = TaskSettingsSaveEmail.EmailFileFormat.MSG; break;
                case ProfileDefaults.PropertyNameV3SaveToFormatEML:
                case ProfileDefaults.PropertyNameV3SaveToFormatEMLRetainEncryption:
                    settings.FileFormat = TaskSettingsSaveEmail.EmailFileFormat.EML; break;
                case ProfileDefaults.PropertyNameV3SaveToFormatPDF: settings.FileFormat = TaskSettingsSaveEmail.EmailFileFormat.PDF; break;
                case ProfileDefaults.PropertyNameV3SaveToFormatHTML:
                case ProfileDefaults.PropertyNameV3SaveToFormatHTMLAlt:
                    settings.FileFormat = TaskSettingsSaveEmail.EmailFileFormat.HTML; break;
                default: settings.FileFormat = TaskSettingsSaveEmail.EmailFileFormat.EML; break;
            }

            // This value is read from the destination-folder block, not from the task root. Any
            // value that matches none of the four named cases becomes AddNumber.
            string replaceExisting = destinationFolder?.Value<string>(ProfileDefaults.PropertyNameV3SaveToReplaceExisting) ?? ProfileDefaults.PropertyNameV3SaveToReplaceExistingDefault;
            switch (replaceExisting)
            {
                case ProfileDefaults.PropertyNameV3SaveToReplaceExistingOverwrite: settings.FileExistsAction = FileExistsAction.Overwrite; break;
                case ProfileDefaults.PropertyNameV3SaveToReplaceExistingSkip: settings.FileExistsAction = FileExistsAction.Skip; break;
                case ProfileDefaults.PropertyNameV3SaveToReplaceExistingRenameDate: settings.FileExistsAction = FileExistsAction.AddDateProcessed; break;
                case ProfileDefaults.PropertyNameV3SaveToReplaceExistingRenameDateAndTime: settings.FileExistsAction = FileExistsAction.AddDateAndTimeProcessed; break;
                default: settings.FileExistsAction = FileExistsAction.AddNumber; break;
            }

            settings.DestinationFolderMustExist = destinationFolder?.Value<bool?>(ProfileDefaults.PropertyNameV3SaveToMustExist) ?? false;
            // Only an exact match with the Error constant gives TaskProcessStatus.Error. Any other
            // value, including a missing one, which defaults to the Skip constant, gives Skipped.
            string notFoundDoWhat = destinationFolder?.Value<string>(ProfileDefaults.PropertyNameV3SaveToNotExist) ?? ProfileDefaults.PropertyNameV3SaveToNotExistSkip;
            settings.ProcessStatusIfDestinationFolderNotExists = notFoundDoWhat == ProfileDefaults.PropertyNameV3SaveToNotExistError ? TaskProcessStatus.Error : TaskProcessStatus.Skipped;
            settings.ParentFolderNameToStopAt = destinationFolder?.Value<string>(ProfileDefaults.PropertyNameV3SaveToParentFolder) ?? string.Empty;

            // The extraction rules are nested inside the destination-folder block. When they are
            // absent, MessageTextExtractionRules keeps whatever value TaskSettingsSaveEmail starts
            // with.
            JObject textExtractionRulesJson = destinationFolder?[ProfileDefaults.PropertyNameV3TextExtractionRules] as JObject;
            if (textExtractionRulesJson != null)
            {
                settings.MessageTextExtractionRules = ToTextExtractionRules(textExtractionRulesJson);
            }

            // Retain encryption
            settings.RetainEncryption = format == ProfileDefaults.PropertyNameV3SaveToFormatMSGRetainEncryption || format == ProfileDefaults.PropertyNameV3SaveToFormatMSGAltRetainEncryption || format == ProfileDefaults.PropertyNameV3SaveToFormatEMLRetainEncryption;

            // process pdf options
            JObject pdfOptionsV3 = json[ProfileDefaults.PropertyNameV3SaveToPDFOptions] as JObject;
            // The PDF options live at the task root. They are written into the existing
            // settings.PdfOptions instance, so that property must already be non-null when the
            // block is present.
            if (pdfOptionsV3 != null)
            {
                PdfSaveOptions pdfPageOptions = settings.PdfOptions;

                // The page size is a numeric code. A missing value becomes 9, which matches no
                // case and so gives A4. Codes 1, 5 and 11 select Letter, Legal and A5, and any
                // other number also gives A4.
                int pageSize = pdfOptionsV3.Value<int?>(ProfileDefaults.PropertyNameV3SaveToPDFOptionsPageSize) ?? 9;
                switch (pageSize)
                {
                    case 1: pdfPageOptions.PageFormat = PdfSaveOptions.PdfPageFormat.Letter; break;
                    case 5: pdfPageOptions.PageFormat = PdfSaveOptions.PdfPageFormat.Legal; break;
                    case 11: pdfPageOptions.PageFormat = PdfSaveOptions.PdfPageFormat.A5; break;
                    default: pdfPageOptions.PageFormat = PdfSaveOptions.PdfPageFormat.A4; break;
                }

                // Landscape is true only when the orientation code is exactly 1. A missing value
                // gives null, which is not equal to 1, so the page stays portrait.
                pdfPageOptions.Landscape = pdfOptionsV3.Value<int?>(ProfileDefaults.PropertyNameV3SaveToPDFOptionsOrientation) == 1;
                pdfPageOptions.EmbedEmailAsMsg = pdfOptionsV3.Value<bool?>(ProfileDefaults.PropertyNameV3SaveToPDFOptionsItemizedEmbedding) ?? false;
                // Each retain flag is true only when its string equals the Retain constant. A
                // missing string defaults to the Decrypt constant, so the flag becomes false.
                pdfPageOptions.EmbedEmailRetainEncryption = (pdfOptionsV3.Value<string>(ProfileDefaults.PropertyNameV3SaveToPDFOptionsItemizedEmbeddingRetainEncryption) ?? ProfileDefaults.PropertyNameV3SaveToPDFOptionsRetainEncryptionDecrypt) == ProfileDefaults.PropertyNameV3SaveToPDFOptionsRetainEncryptionRetain;
                pdfPageOptions.EmbedNestedEmailsAsMsg = pdfOptionsV3.Value<bool?>(ProfileDefaults.PropertyNameV3SaveToPDFOptionsItemizedEmbeddingNestedEmbedding) ?? false;
                pdfPageOptions.EmbedNestedEmailsRetainEncryption = (pdfOptionsV3.Value<string>(ProfileDefaults.PropertyNameV3SaveToPDFOptionsItemizedEmbeddingNestedRetainEncryption) ?? ProfileDefaults.PropertyNameV3SaveToPDFOptionsRetainEncryptionDecrypt) == ProfileDefaults.PropertyNameV3SaveToPDFOptionsRetainEncryptionRetain;
                pdfPageOptions.EmbedAttachments = pdfOptionsV3.Value<bool?>(ProfileDefaults.PropertyNameV3SaveToPDFOptionsEmbedAttachments) ?? false;
                pdfPageOptions.EmbedInlineImages = pdfOptionsV3.Value<bool?>(ProfileDefaults.PropertyNameV3SaveToPDFOptionsEmbedInlineImages) ?? false;
                pdfPageOptions.AppendAttachmentsAsPages = pdfOptionsV3.Value<bool?>(ProfileDefaults.PropertyNameV3SaveToPDFOptionsAppendAttachments) ?? false;
                pdfPageOptions.AppendInlineImagesAsPages = pdfOptionsV3.Value<bool?>(ProfileDefaults.PropertyNameV3SaveToPDFOptionsAppendInlineImages) ?? false;
                JObject addAttachmentsOptions = pdfOptionsV3[ProfileDefaults.PropertyNameV3SaveToPDFOptionsAppendAttachmentsOptions] as JObject;
                // A filter is replaced only when both the options object and its nested filter
                // object are present. Otherwise the filter already on pdfPageOptions is left
                // unchanged.
                if (addAttachmentsOptions != null)
                {
                    JObject filter = addAttachmentsOptions[ProfileDefaults.PropertyNameV3SaveToPDFOptionsAppendAttachmentsOptionsFilter] as JObject;
                    if (filter != null)
                    {
                        pdfPageOptions.EmbedFilter = GetAttachmentFilterSettingsFromJson(filter);
                    }
                }
                JObject addInlineImagesOptions = pdfOptionsV3[ProfileDefaults.PropertyNameV3SaveToPDFOptionsAppendInlineImagesOptions] as JObject;
                if (addInlineImagesOptions != null)
                {
                    JObject filter = addInlineImagesOptions[ProfileDefaults.PropertyNameV3SaveToPDFOptionsAppendAttachmentsOptionsFilter] as JObject;
                    if (filter != null)
                    {
                        pdfPageOptions.AppendFilter = GetAttachmentFilterSettingsFromJson(filter);
                    }
                }
                // A missing value leaves bookmarks off.
                pdfPageOptions.AddBookmarks = pdfOptionsV3.Value<bool?>(ProfileDefaults.PropertyNameV3SaveToPDFOptionsAddBookmarks) ?? false;
            }

            // Copy options are set only when the post-processing block exists. The global
            // placeholders are passed along so that GetFileCopyOptionsFromJson can use them.
            JObject postProcessors = json[ProfileDefaults.PropertyNameV3SaveToPostProcess] as JObject;
            if (postProcessors != null)
            {
                settings.FileCopyOptions = GetFileCopyOptionsFromJson(postProcessors, globalPlaceholders);
            }


            JObject afterExecuting = json[ProfileDefaults.PropertyNameV3AfterExecuting] as JObject;
            if (afterExecuting != null)
            {
                var runProgram = afterExecuting.Value<bool?>(ProfileDefaults.PropertyNameV3AfterExecutingRunProgram);
                // ExecutionOptions is created only when RunProgram is explicitly true. If it is
                // false or missing, ExecutionOptions keeps its initial value, and the program
                // fields are not read at all.
                if (runProgram == true)
                {
                    settings.ExecutionOptions = new ExecutionOptions()
                    {
                        RunProgram = true,
                        ProgramFilename = afterExecuting.Value<string>(ProfileDefaults.PropertyNameV3AfterExecutingRunProgramFilename) ?? string.Empty,
                        ProgramParameter = afterExecuting.Value<string>(ProfileDefaults.PropertyNameV3AfterExecutingRunProgramParameter) ?? string.Empty,
                        RunHidden = afterExecuting.Value<bool?>(ProfileDefaults.PropertyNameV3AfterExecutingRunProgramHidden) ?? false,
                        RunOnlyOnce = afterExecuting.Value<bool?>(ProfileDefaults.PropertyNameV3AfterExecutingRunProgramOnlyOnce) ?? false,
                    };
                }
            }


            // The same object is returned, including the PdfOptions instance that was changed in
            // place.
            return settings;
        }

        /// <summary>
        /// Builds the rule set from the extraction block. Active defaults to false, and each rule
        /// is read separately and added to Items.
        /// </summary>
        private TextExtractionRules ToTextExtractionRules(JObject textExtractionRulesJson)
        {
            TextExtractionRules textExtractionRules = new TextExtractionRules()
            {
                Active = textExtractionRulesJson.Value<bool?>(ProfileDefaults.PropertyNameV3TextExtractionRulesActive) ?? false,
            };

            // When the rules array is missing or is not a JSON array, no rules are added and only
            // the Active flag is set.
            JArray rules = textExtractionRulesJson[ProfileDefaults.PropertyNameV3TextExtractionRulesRules] as JArray;
            if (rules != null)
            {
                // The foreach casts each element to JObject. Every entry must therefore be a JSON
                // object, or the cast throws an InvalidCastException.
                foreach (JObject rule in rules)
                {
                    // A missing Id becomes -1, and both character limits default to 10. The
                    // restriction string is compared with the same constants that name the FirstX,
                    // LastX and Regex properties. For example, a value equal to the Regex constant
                    // selects Restrictions.Regex, while a missing or unrecognised value selects
                    // FirstXCharacters.
                    TextExtractionRule item = new TextExtractionRule()
                    {
                        Id = rule.Value<int?>(ProfileDefaults.PropertyNameV3TextExtractionRulesRulesId) ?? -1,
                        Name = rule.Value<string>(ProfileDefaults.PropertyNameV3TextExtractionRulesRulesName) ?? string.Empty,
                        TextFrom = rule.Value<string>(ProfileDefaults.PropertyNameV3TextExtractionRulesRulesTextFrom) ?? string.Empty,
                        TextTo = rule.Value<string>(ProfileDefaults.PropertyNameV3TextExtractionRulesRulesTextTo) ?? string.Empty,
                        FirstXCharacters = rule.Value<int?>(ProfileDefaults.PropertyNameV3TextExtractionRulesRulesFirstXCharacters) ?? 10,
                        LastXCharacters = rule.Value<int?>(ProfileDefaults.PropertyNameV3TextExtractionRulesRulesLastXCharacters) ?? 10,
                        Regex = rule.Value<string>(ProfileDefaults.PropertyNameV3TextExtractionRulesRulesRegex) ?? string.Empty,
                        RegexGroups = rule.Value<string>(ProfileDefaults.PropertyNameV3TextExtractionRulesRulesRegexGroups) ?? string.Empty,
                        ExampleText = rule.Value<string>(ProfileDefaults.PropertyNameV3TextExtractionRulesRulesExampleText) ?? string.Empty,
                        FilterAttachmentNameC = rule.Value<string>(ProfileDefaults.PropertyNameV3TextExtractionRulesRulesFilterAttachmentNameC) ?? string.Empty,
                        FilterAttachmentNameDNC = rule.Value<string>(ProfileDefaults.PropertyNameV3TextExtractionRulesRulesFilterAttachmentNameDNC) ?? string.Empty,
                        Restriction = (rule.Value<string>(ProfileDefaults.PropertyNameV3TextExtractionRulesRulesRestriction) ?? ProfileDefaults.PropertyNameV3TextExtractionRulesRulesFirstXCharacters) switch
                        {
                            ProfileDefaults.PropertyNameV3TextExtractionRulesRulesLastXCharacters => TextExtractionRule.Restrictions.LastXCharacters,
                            ProfileDefaults.PropertyNameV3TextExtractionRulesRulesRegex => TextExtractionRule.Restrictions.Regex,
                            _ => TextExtractionRule.Restrictions.FirstXCharacters,
                        },
                    };

                    // Encoding fields are set only when an encoding object exists. Otherwise
                    // EncodingType and Codepage keep their TextExtractionRule defaults.
                    JObject encoding = rule[ProfileDefaults.PropertyNameV3TextExtractionRulesRulesEncoding] as JObject;
                    if (encoding != null)
                    {
                        string encodingTypeText = encoding.Value<string>(ProfileDefaults.PropertyNameV3TextExtractionRulesRulesEncodingEncoding) ?? ProfileDefaults.PropertyNameV3TextExtractionRulesRulesEncodingEncodingDefault;
                        // Enum.TryParse reads the text as an enum member name or a number. If the
                        // text cannot be parsed, the value falls back to the enum's zero value,
                        // and a missing code page becomes 0.
                        item.EncodingType = Enum.TryParse(encodingTypeText, out EncodingUtils.EncodingTypes encodingType) ? encodingType : 0;
                        item.Codepage = encoding.Value<int?>(ProfileDefaults.PropertyNameV3TextExtractionRulesRulesEncodingCodePageNumber) ?? 0;
                    }

                    // The replacement settings are copied as two plain strings, with a default
                    // delimiter constant when none is given. ReplacementManager is given the
                    // delimiter and the raw pair list as they are.
                    JObject replacements = rule[ProfileDefaults.PropertyNameV3TextExtractionRulesRulesReplacements] as JObject;
                    if (replacements != null)
                    {
                        item.ReplacementManager = new ReplacementManager()
                        {
                            Delimiter = replacements.Value<string>(ProfileDefaults.PropertyNameV3TextExtractionRulesRulesReplacementsSeparator) ?? ProfileDefaults.PropertyNameV3TextExtractionRulesRulesReplacementsSeparatorDefault,
                            ReplacementPairs = replacements.Value<string>(ProfileDefaults.PropertyNameV3TextExtractionRulesRulesReplacementsPairList) ?? string.Empty,
                        };
                    }

                    // Rules are added in the order they appear in the JSON array, and duplicates
                    // are not filtered out.
                    textExtractionRules.Items.Add(item);
                }
            }

            return textExtractionRules;
        }
    }
}
