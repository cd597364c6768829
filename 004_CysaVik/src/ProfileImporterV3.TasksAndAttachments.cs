/*
 * Turns sections of a JSON profile into task settings objects, and recipient-type flags into a
 * filter criterion. ImportTasks checks a fixed series of optional top-level keys and appends the
 * resulting tasks to a new Tasks list in that order. ImportSaveAttachments builds the attachment
 * task, which ImportTasks then extends with execution options; other sections go to other methods
 * of the class. Missing keys, and values that are not JSON objects, are passed over rather than
 * raising errors, and absent values mostly fall back to false, empty strings or a default enum
 * member. Settings that cannot be carried over are reported as text added to the caller's warnings
 * list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace CysaVik
{
    public partial class ProfileImporterV3
    {
        /// <summary>
        /// Adds a RecipientType criterion only when at least one of the four flags is explicitly
        /// false, because a missing or null flag counts as true. The first flag only decides
        /// whether the criterion is added, not what it lists. For example, if only primaryEnabled
        /// is false, the criterion still lists all three types. If to and cc are true and bcc is
        /// false, it lists the to and cc strings joined by the separator.
        /// </summary>
        private void ApplyRecipientTypeFilter(FilterSet filterSet, JObject recipientTypesJson)
        {
            // A null section leaves filterSet unchanged.
            if (recipientTypesJson == null) return;

            bool primaryEnabled = recipientTypesJson.Value<bool?>(EncodedStrings.Get(458637791)) ?? true;
            bool includeTo = recipientTypesJson.Value<bool?>(EncodedStrings.Get(458714595)) ?? true;
            bool includeCc = recipientTypesJson.Value<bool?>(EncodedStrings.Get(458700048)) ?? true;
            bool includeBcc = recipientTypesJson.Value<bool?>(EncodedStrings.Get(458700057)) ?? true;

            if (!primaryEnabled || !includeTo || !includeCc || !includeBcc)
            {
                // The same encoded strings used as JSON keys above become the recipient type names
                // stored in TextValue. When all three include flags are false, string.Join yields
                // an empty TextValue, but the criterion is still added.
                var recipientTypes = new List<string>();
                if (includeTo)
                    recipientTypes.Add(EncodedStrings.Get(458714595));
                if (includeCc)
                    recipientTypes.Add(EncodedStrings.Get(458700048));
                if (includeBcc)
                    recipientTypes.Add(EncodedStrings.Get(458700057));

                filterSet.Criteria.Add(new FilterCriteria
                {
                    Property = FilterProperty.RecipientType,
                    Operator = FilterOperator.IsTrue,
                    TextValue = string.Join(EncodedStrings.Get(458721485), recipientTypes)
                });
            }
        }

        /// <summary>
        /// Tasks are appended in a fixed order: attachments, email, archive, move, delete, confirm,
        /// download and database. Each section is optional and is looked up only on profileJson.
        /// moveFolderIds goes only to the move import, and archiveFolderIds only to the archive
        /// import.
        /// </summary>
        private Tasks ImportTasks(JObject profileJson, Dictionary<string, Guid> moveFolderIds, Dictionary<string, Guid> archiveFolderIds, List<string> warnings)
        {
            Tasks tasks = new Tasks();

            var extractJson = profileJson[EncodedStrings.Get(458731604)] as JObject;
            if (extractJson != null)
            {
                TaskSettingsSaveAttachments saveAttachments = ImportSaveAttachments(extractJson, warnings);
                if (saveAttachments != null)
                    tasks.List.Add(saveAttachments);

                // Execution options are attached only when the attachment task exists, the run
                // object is present and its enabling flag is true. Otherwise ExecutionOptions
                // keeps whatever value the settings object was constructed with.
                JObject runJson = extractJson[EncodedStrings.Get(458637800)] as JObject;
                if (saveAttachments != null && runJson != null)
                {
                    if (runJson.Value<bool?>(EncodedStrings.Get(458644999)) ?? false)
                    {
                        saveAttachments.ExecutionOptions = new ExecutionOptions
                        {
                            RunProgram = true,
                            ProgramFilename = runJson.Value<string>(EncodedStrings.Get(458645008)) ?? string.Empty,
                            ProgramParameter = runJson.Value<string>(EncodedStrings.Get(458645038)) ?? string.Empty,
                            RunHidden = runJson.Value<bool?>(EncodedStrings.Get(458645061)) ?? false,
                            RunOnlyOnce = runJson.Value<bool?>(EncodedStrings.Get(458645077)) ?? false
                        };
                    }
                }
                // The null-conditional access yields null if either the outer or the inner object
                // is missing. Neither object's filter strings are imported.
                JObject additionalFilterJson = (extractJson[EncodedStrings.Get(458645095)] as JObject)?[EncodedStrings.Get(458645119)] as JObject;
                if (additionalFilterJson != null)
                {
                    string includeFilter = additionalFilterJson.Value<string>(EncodedStrings.Get(458638167)) ?? string.Empty;
                    string excludeFilter = additionalFilterJson.Value<string>(EncodedStrings.Get(458638188)) ?? string.Empty;

                    // A warning is added only if the include or exclude text is non-empty. When
                    // both are empty or missing, the section is silently ignored.
                    if (!string.IsNullOrEmpty(includeFilter) || !string.IsNullOrEmpty(excludeFilter))
                        AddEntry(warnings, SharedGlobalStrings.Import_InlineAnhangsFilterNichtUnterstuetzt);
                }
            }

            // The pattern test skips both absent keys and values of another JSON type, such as
            // arrays or strings.
            if (profileJson[EncodedStrings.Get(458731630)] is JObject saveEmailJson)
            {
                TaskSettingsSaveEmail saveEmail = ToTaskSettingsSaveEmail(saveEmailJson, warnings);
                if (saveEmail != null)
                    tasks.List.Add(saveEmail);
            }
            if (profileJson[EncodedStrings.Get(458731643)] is JObject archiveJson)
            {
                // The archive section can yield several tasks, so they are added as a range.
                var archiveTasks = ImportArchiveTasks(archiveJson, archiveFolderIds);
                tasks.List.AddRange(archiveTasks);
            }
            // The move and delete imports receive the tasks list and add their own entries, unlike
            // the sections around them, whose results are added here only when they are not null.
            if (profileJson[EncodedStrings.Get(458637967)] is JObject moveJson)
                ImportMoveTask(moveJson, tasks, moveFolderIds, warnings);
            if (profileJson[EncodedStrings.Get(458645130)] is JObject deleteJson)
                ImportDeleteTask(deleteJson, tasks, warnings);
            if (profileJson[EncodedStrings.Get(458731659)] is JObject confirmJson)
            {
                TaskSettingsConfirm confirm = GetTaskSettingsConfirmFromJson(confirmJson);
                if (confirm != null)
                    tasks.List.Add(confirm);
            }
            if (profileJson[EncodedStrings.Get(458645159)] is JObject downloadJson)
            {
                TaskSettingsDownload download = ParseDownloadSettings(downloadJson, warnings);
                if (download != null)
                    tasks.List.Add(download);
            }
            if (profileJson[EncodedStrings.Get(458645170)] is JObject databaseJson)
            {
                TaskSettingsSaveToDatabase saveToDatabase = ParseSaveToDatabaseSettings(databaseJson);
                if (saveToDatabase != null)
                    tasks.List.Add(saveToDatabase);
            }

            return tasks;
        }

        /// <summary>
        /// destinationJson may be null. Every value derived from it then falls back to its default:
        /// empty strings, false, the conflict and folder-handling fallbacks, and no extraction
        /// rules or PDF options.
        /// </summary>
        private TaskSettingsSaveAttachments ImportSaveAttachments(JObject attachmentsJson, List<string> warnings)
        {
            var destinationJson = attachmentsJson[EncodedStrings.Get(458645197)] as JObject;
            // Both path strings pass through MigrateV3Placeholders even when they are empty.
            var settings = new TaskSettingsSaveAttachments
            {
                Active = attachmentsJson.Value<bool?>(EncodedStrings.Get(458732506)) ?? false,
                DestinationFolder = MigrateV3Placeholders(destinationJson?.Value<string>(EncodedStrings.Get(458645210)) ?? string.Empty),
                FileNamePattern = MigrateV3Placeholders(destinationJson?.Value<string>(EncodedStrings.Get(458731897)) ?? string.Empty),
                ProcessInlineAttachments = attachmentsJson.Value<bool?>(EncodedStrings.Get(458645227)) ?? false
            };

            // A missing key uses the fallback string, which then goes through the same
            // comparisons. The matching uses string ==, so it is ordinal and case-sensitive. Any
            // value matching none of the four cases maps to AddNumber.
            string conflictHandling = destinationJson?.Value<string>(EncodedStrings.Get(458645258)) ?? EncodedStrings.Get(458645285);
            switch (conflictHandling)
            {
                case var c when c == EncodedStrings.Get(458645296):
                    settings.FileExistsAction = FileExistsAction.Overwrite;
                    break;
                case var c when c == EncodedStrings.Get(458645312):
                    settings.FileExistsAction = FileExistsAction.Skip;
                    break;
                case var c when c == EncodedStrings.Get(458645333):
                    settings.FileExistsAction = FileExistsAction.AddDateProcessed;
                    break;
                case var c when c == EncodedStrings.Get(458645356):
                    settings.FileExistsAction = FileExistsAction.AddDateAndTimeProcessed;
                    break;
                default:
                    settings.FileExistsAction = FileExistsAction.AddNumber;
                    break;
            }

            settings.DestinationFolderMustExist = destinationJson?.Value<bool?>(EncodedStrings.Get(458645371)) ?? false;
            // Only an exact match with the one compared string gives Error. Any other value, a
            // missing key or a missing destination object gives Skipped.
            string folderHandling = destinationJson?.Value<string>(EncodedStrings.Get(458645412)) ?? EncodedStrings.Get(458645460);
            settings.ProcessStatusIfDestinationFolderNotExists =
                folderHandling == EncodedStrings.Get(458645464) ?
                TaskProcessStatus.Error : TaskProcessStatus.Skipped;
            settings.ParentFolderNameToStopAt = destinationJson?.Value<string>(EncodedStrings.Get(458645486)) ?? string.Empty;

            // Extraction rules are replaced only when the nested object exists. Otherwise
            // FileContentExtractionRules keeps its initial value.
            var extractionRulesJson = destinationJson?[EncodedStrings.Get(458644493)] as JObject;
            if (extractionRulesJson != null)
                settings.FileContentExtractionRules = ToTextExtractionRules(extractionRulesJson);

            // This filter sits under the same outer key that ImportTasks reads, but under a
            // different inner key, and unlike that one its values are imported.
            var filterJson = (attachmentsJson[EncodedStrings.Get(458645095)] as JObject)?[EncodedStrings.Get(458644526)] as JObject;
            if (filterJson != null)
            {
                settings.FilterAttachmentName = filterJson.Value<string>(EncodedStrings.Get(458638167)) ?? string.Empty;
                settings.FilterAttachmentNameExclude = filterJson.Value<string>(EncodedStrings.Get(458638188)) ?? string.Empty;
                settings.FilterFileExtension = filterJson.Value<string>(EncodedStrings.Get(458644538)) ?? string.Empty;
                settings.FilterFileExtensionExclude = filterJson.Value<string>(EncodedStrings.Get(458644566)) ?? string.Empty;
                settings.EvaluateLeadingAndTrailingSpaces = filterJson.Value<bool?>(EncodedStrings.Get(458638120)) ?? false;

                var fileSizeJson = filterJson[EncodedStrings.Get(458644589)] as JObject;
                if (fileSizeJson != null)
                {
                    // The same string serves as the fallback and as the "no filter" marker. So a
                    // missing option, or one equal to that marker, leaves FilterFileSize unset.
                    var sizeOption = fileSizeJson.Value<string>(EncodedStrings.Get(458637433)) ?? EncodedStrings.Get(458637386);
                    if (sizeOption != EncodedStrings.Get(458637386))
                    {
                        settings.FilterFileSize = new FileSizeFilter();

                        // An unrecognised option still creates the filter, with operator None.
                        settings.FilterFileSize.Operator = sizeOption switch
                        {
                            var x when x == EncodedStrings.Get(458637520) => FileSizeFilter.FileSizeOperator.LowerThan,
                            var x when x == EncodedStrings.Get(458637558) => FileSizeFilter.FileSizeOperator.GreaterThan,
                            var x when x == EncodedStrings.Get(458637568) => FileSizeFilter.FileSizeOperator.Between,
                            _ => FileSizeFilter.FileSizeOperator.None,
                        };

                        // Each bound is read only if its object exists. Otherwise that bound keeps
                        // the filter's defaults. A present object with no number gets 0, and its
                        // unit string, which may be null, goes to MapFileSizeUnit.
                        var value1Json = fileSizeJson[EncodedStrings.Get(458637502)] as JObject;
                        if (value1Json != null)
                        {
                            settings.FilterFileSize.Value1 = value1Json.Value<double?>(EncodedStrings.Get(458637643)) ?? 0;
                            settings.FilterFileSize.Unit1 = MapFileSizeUnit(value1Json.Value<string>(EncodedStrings.Get(458644604)));
                        }
                        var value2Json = fileSizeJson[EncodedStrings.Get(458637507)] as JObject;
                        if (value2Json != null)
                        {
                            settings.FilterFileSize.Value2 = value2Json.Value<double?>(EncodedStrings.Get(458637643)) ?? 0;
                            settings.FilterFileSize.Unit2 = MapFileSizeUnit(value2Json.Value<string>(EncodedStrings.Get(458644604)));
                        }
                    }
                }

                var imageWidthJson = filterJson[EncodedStrings.Get(458644615)] as JObject;
                if (imageWidthJson != null)
                {
                    // Image width and height use the same marker test as the file size filter, but
                    // MapNumberFilter receives the whole object and does its own mapping.
                    if ((imageWidthJson.Value<string>(EncodedStrings.Get(458637433)) ?? EncodedStrings.Get(458637386)) != EncodedStrings.Get(458637386))
                        settings.FilterImageWidth = MapNumberFilter(imageWidthJson);
                }
                var imageHeightJson = filterJson[EncodedStrings.Get(458644624)] as JObject;
                if (imageHeightJson != null)
                {
                    if ((imageHeightJson.Value<string>(EncodedStrings.Get(458637433)) ?? EncodedStrings.Get(458637386)) != EncodedStrings.Get(458637386))
                        settings.FilterImageHeight = MapNumberFilter(imageHeightJson);
                }
                // The e-invoice object and its type field are read with the same key string, one
                // level apart.
                var eInvoiceJson = filterJson[EncodedStrings.Get(458637422)] as JObject;
                if (eInvoiceJson != null)
                {
                    var eInvoiceType = eInvoiceJson.Value<string>(EncodedStrings.Get(458637422)) ?? EncodedStrings.Get(458637386);
                    if (eInvoiceType != EncodedStrings.Get(458637386))
                    {
                        // An unmatched type becomes Any. The operator falls back to its own
                        // default string when missing, and only an exact match with the compared
                        // string yields DoesNotContain; every other value yields Contains.
                        settings.FilterEInvoiceType = new FilterEInvoiceSettings
                        {
                            Type = eInvoiceType switch
                            {
                                var t when t == EncodedStrings.Get(458699985) => FilterEInvoiceSettings.EInvoiceType.ZUGFeRD,
                                var t when t == EncodedStrings.Get(458700007) => FilterEInvoiceSettings.EInvoiceType.XRechnung,
                                _ => FilterEInvoiceSettings.EInvoiceType.Any,
                            },

                            Operator = (eInvoiceJson.Value<string>(EncodedStrings.Get(458637433)) ?? EncodedStrings.Get(458637448))
                                       == EncodedStrings.Get(458637471)
                                       ? FilterEInvoiceSettings.EInvoiceOperator.DoesNotContain
                                       : FilterEInvoiceSettings.EInvoiceOperator.Contains,
                        };
                    }
                }
            }

            // Zip and metadata options are read from the attachment section itself, while PDF
            // options are read from the destination object. The null-conditional access there
            // skips PDF options when the destination is missing.
            if (attachmentsJson[EncodedStrings.Get(458644642)] is JObject zipJson)
                settings.ZipOptions = GetZipOptionsFromJson(zipJson);

            if (attachmentsJson[EncodedStrings.Get(458644659)] is JObject metadataJson)
                settings.FileCopyOptions = GetFileCopyOptionsFromJson(metadataJson, warnings);

            if (destinationJson?[EncodedStrings.Get(458644681)] is JObject pdfJson)
                settings.PdfConversionOptions = ConvertPdfConversionOptions(pdfJson, warnings);

            return settings;
        }
    }
}
