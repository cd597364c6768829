/*
 * Turns the actions, reply and notification sections of an imported JSON profile into task and
 * settings objects. ImportActions checks a fixed series of optional sub-objects in the actions
 * JSON, each gated by a boolean flag. It appends the matching task settings to the shared
 * tasks.List in that fixed order, and reports converted or unsupported features by adding entries
 * to the caller's warnings list. ImportReplyTasks fills up to three reply conditions on a single
 * reply task through ApplyReplyCondition and adds that task only if at least one condition is
 * enabled. ImportNotificationSettings returns a standalone settings object, with defaults for any
 * missing keys.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace CysaVik
{
    public partial class ProfileImporterV3
    {
        /// <summary>
        /// Each section is optional: a missing key, or a value that is not a JSON object, makes the
        /// `as JObject` cast yield null, and that section is skipped. Flags are read as bool?, so
        /// only an explicit true enables an action; false, null or an absent key all skip it. The
        /// order of the blocks below sets the order of the tasks in tasks.List.
        /// </summary>
        private void ImportActions(
            JObject actionsJson,
            Tasks tasks,
            Dictionary<string, Guid> accountIds,
            List<string> warnings)
        {
            var markAsReadJson = actionsJson[EncodedStrings.Get(458642405)] as JObject;
            if (markAsReadJson != null)
            {
                var markAsRead = markAsReadJson.Value<bool?>(EncodedStrings.Get(458642429));

                if (markAsRead == true)
                {
                    tasks.List.Add(new TaskSettingsMarkAsRead
                    {
                        Active = true,
                        ExecuteDeferred = true
                    });
                }
            }
            // This check sits outside the null check above and uses ?., so a missing mark-as-read
            // section compares null with a non-null literal and adds nothing. The match ignores
            // case, and it does not depend on the mark-as-read flag, so a read-receipt task can be
            // added even when no mark-as-read task is.
            if (string.Equals(
                markAsReadJson?.Value<string>(EncodedStrings.Get(458641422)),
                EncodedStrings.Get(458641434),
                StringComparison.OrdinalIgnoreCase))
            {
                tasks.List.Add(new TaskSettingsSendReadReceipt
                {
                    Active = true,
                    ExecuteDeferred = true
                });
            }
            var categoryJson = actionsJson[EncodedStrings.Get(458641460)] as JObject;
            if (categoryJson != null)
            {
                var setCategory = categoryJson.Value<bool?>(EncodedStrings.Get(458641024));
                if (setCategory == true)
                {
                    // A missing categories value still adds the task, with an empty list. Example:
                    // "A; B;;C " splits on ';' with empty entries dropped, and each part is
                    // trimmed, which gives ["A", "B", "C"].
                    var categories = categoryJson.Value<string>(EncodedStrings.Get(458641055)) ?? string.Empty;
                    tasks.List.Add(new TaskSettingsSetCategory
                    {
                        Active = true,
                        Categories = categories
                            .Split([';'], StringSplitOptions.RemoveEmptyEntries)
                            .Select(s => s.Trim())
                            .Where(s => !string.IsNullOrWhiteSpace(s))
                            .ToList()
                    });
                }
            }
            var moveJson = actionsJson[EncodedStrings.Get(458637978)] as JObject;
            if (moveJson != null)
            {
                var moveActive = moveJson.Value<bool?>(EncodedStrings.Get(458641157));
                if (moveActive == true)
                {
                    // TryNormalizeMoveCopyDest resolves the destination string, or an empty string
                    // when it is absent, against accountIds into an account id and a sub-path.
                    // FolderPathPlaceholderSplitter then divides that sub-path into the base
                    // folder and the dynamic sub-folder stored on the task.
                    var moveDestination = TryNormalizeMoveCopyDest(
                        moveJson.Value<string>(EncodedStrings.Get(458732470)) ?? string.Empty,
                        accountIds);
                    var moveAccountId = moveDestination.accountId;
                    var moveFolder = FolderPathPlaceholderSplitter.Split(moveDestination.subPath);
                    var moveBaseFolder = moveFolder.basePath;
                    var moveDynamicSubFolder = moveFolder.dynamicPath;
                    tasks.List.Add(new TaskSettingsMoveEmail
                    {
                        Active = true,
                        BaseFolder = moveBaseFolder,
                        DynamicSubFolder = moveDynamicSubFolder,
                        EmailAccountId = moveAccountId
                    });
                }
            }
            var copyJson = actionsJson[EncodedStrings.Get(458638004)] as JObject;
            if (copyJson != null)
            {
                var copyActive = copyJson.Value<bool?>(EncodedStrings.Get(458641191));
                if (copyActive == true)
                {
                    // This mirrors the move block, but reads the copy section's own keys and
                    // produces a TaskSettingsCopyEmail.
                    var copyDestination = TryNormalizeMoveCopyDest(
                        copyJson.Value<string>(EncodedStrings.Get(458638022)) ?? string.Empty,
                        accountIds);
                    var copyAccountId = copyDestination.accountId;
                    var copyFolder = FolderPathPlaceholderSplitter.Split(copyDestination.subPath);
                    var copyBaseFolder = copyFolder.basePath;
                    var copyDynamicSubFolder = copyFolder.dynamicPath;
                    tasks.List.Add(new TaskSettingsCopyEmail
                    {
                        Active = true,
                        BaseFolder = copyBaseFolder,
                        DynamicSubFolder = copyDynamicSubFolder,
                        EmailAccountId = copyAccountId
                    });
                }
            }
            var forwardJson = actionsJson[EncodedStrings.Get(458641118)] as JObject;
            if (forwardJson != null)
            {
                var forwardActive = forwardJson.Value<bool?>(EncodedStrings.Get(458732506));
                if (forwardActive == true)
                {
                    // Each element of the forward array becomes its own forward task. Because
                    // foreach casts every element to JObject, an element that is not a JSON object
                    // throws InvalidCastException.
                    var forwardItems = forwardJson[EncodedStrings.Get(458722707)] as JArray;
                    if (forwardItems != null)
                    {
                        foreach (JObject forwardItem in forwardItems)
                        {
                            var recipients = forwardItem.Value<string>(EncodedStrings.Get(458641474)) ?? string.Empty;
                            // An item without recipients is skipped silently, with no warning. A
                            // value made only of separators, such as ";;", passes this check but
                            // produces an empty recipient list after the split.
                            if (string.IsNullOrEmpty(recipients))
                                continue;
                            // accountId stays Guid.Empty when the trimmed name is empty, is not
                            // found in accountIds, or maps to Guid.Empty. The ?? string.Empty
                            // guard ensures TryGetValue never receives a null key.
                            var accountName = (forwardItem.Value<string>(EncodedStrings.Get(458638032)) ?? string.Empty).Trim();
                            var accountId = Guid.Empty;
                            if (!string.IsNullOrEmpty(accountName)
                                && accountIds.TryGetValue(accountName, out var mappedAccountId)
                                && mappedAccountId != Guid.Empty)
                            {
                                accountId = mappedAccountId;
                            }

                            // Most booleans use `== true`, so they default to false when absent.
                            // ForwardAttachments and RestoreOutsourcedAttachments use `?? true`
                            // instead, so a missing key turns them on. The PDF conversion
                            // sub-object may be null, and it is passed to
                            // ConvertPdfConversionOptions together with warnings so that helper
                            // can report problems.
                            var forward = new TaskSettingsForward
                            {
                                Active = true,
                                Recipients = recipients
                                    .Split([';'], StringSplitOptions.RemoveEmptyEntries)
                                    .Select(s => s.Trim())
                                    .Where(s => s.Length > 0)
                                    .ToList(),
                                AdditionalText = forwardItem.Value<string>(EncodedStrings.Get(458641491)) ?? string.Empty,
                                EmailAccountId = accountId,
                                ForwardStoredMessage = forwardItem.Value<bool?>(EncodedStrings.Get(458641505)) == true,
                                ForwardAttachments = forwardItem.Value<bool?>(EncodedStrings.Get(458641540)) ?? true,
                                RestoreOutsourcedAttachments = forwardItem.Value<bool?>(EncodedStrings.Get(458641565)) ?? true,
                                AttachmentFilter = new AttachmentFilterSettings
                                {
                                    FilterAttachmentName = forwardItem.Value<string>(EncodedStrings.Get(458642587)) ?? string.Empty,
                                    FilterAttachmentNameExclude = forwardItem.Value<string>(EncodedStrings.Get(458642611)) ?? string.Empty,
                                    EvaluateLeadingAndTrailingSpaces = forwardItem.Value<bool?>(EncodedStrings.Get(458638120)) == true
                                },
                                ExtractZipArchives = forwardItem.Value<bool?>(EncodedStrings.Get(458641592)) == true,
                                ForceHtmlFormat = forwardItem.Value<bool?>(EncodedStrings.Get(458641617)) == true,
                                RemoveOriginalMessageText = forwardItem.Value<bool?>(EncodedStrings.Get(458641647)) == true,
                                PdfConversion = ConvertPdfConversionOptions(forwardItem[EncodedStrings.Get(458644681)] as JObject, warnings)
                            };
                            // The zip password is set through SetZipPassword after construction,
                            // not in the initializer. The stored value, or an empty string when it
                            // is absent, first goes through DecryptV3ZipPassword.
                            forward.SetZipPassword(DecryptV3ZipPassword(forwardItem.Value<string>(EncodedStrings.Get(458641679)) ?? string.Empty));
                            tasks.List.Add(forward);
                        }
                    }
                }
            }
            var redirectJson = actionsJson[EncodedStrings.Get(458641689)] as JObject;
            if (redirectJson != null)
            {
                var redirectActive = redirectJson.Value<bool?>(EncodedStrings.Get(458641129));
                if (redirectActive == true)
                {
                    var redirectRecipients = redirectJson.Value<string>(EncodedStrings.Get(458641719)) ?? string.Empty;
                    if (!string.IsNullOrEmpty(redirectRecipients))
                    {
                        // The redirect becomes a forward task with only Recipients set; every
                        // other forward property keeps the default TaskSettingsForward gives it.
                        // The warning added next tells the user about this conversion.
                        tasks.List.Add(
                            new TaskSettingsForward
                            {
                                Active = true,
                                Recipients = redirectRecipients
                                    .Split([';'], StringSplitOptions.RemoveEmptyEntries)
                                    .Select(s => s.Trim())
                                    .Where(s => s.Length > 0)
                                    .ToList()
                            });
                        AddEntry(warnings, SharedGlobalStrings.Import_RedirectAlsForwardImportiert);
                    }
                }
            }
            var subjectPrefixJson = actionsJson[EncodedStrings.Get(458641741)] as JObject;
            if (subjectPrefixJson != null)
            {
                var subjectPrefixActive = subjectPrefixJson.Value<bool?>(EncodedStrings.Get(458641067));
                if (subjectPrefixActive == true)
                {
                    var prefix = subjectPrefixJson.Value<string>(EncodedStrings.Get(458641090)) ?? string.Empty;
                    // An enabled prefix section with an empty or missing prefix adds no task.
                    if (!string.IsNullOrEmpty(prefix))
                    {
                        tasks.List.Add(
                            new TaskSettingsAddSubjectPrefix
                            {
                                Active = true,
                                ExecuteDeferred = true,
                                Prefix = prefix
                            });
                    }
                }
            }
            var flagJson = actionsJson[EncodedStrings.Get(458641760)] as JObject;
            if (flagJson != null)
            {
                var markAsTask = flagJson.Value<bool?>(EncodedStrings.Get(458641784));
                if (markAsTask == true)
                {
                    // Only the mark-as-task form is produced: SetFlag is explicitly false and
                    // MarkAsTask is true.
                    tasks.List.Add(new TaskSettingsFlagEmail
                    {
                        Active = true,
                        ExecuteDeferred = true,
                        SetFlag = false,
                        MarkAsTask = true
                    });
                }
            }
            var replaceAttachmentsJson = actionsJson[EncodedStrings.Get(458641801)] as JObject;
            if (replaceAttachmentsJson != null)
            {
                var replaceAttachments = replaceAttachmentsJson.Value<bool?>(EncodedStrings.Get(458641844));
                if (replaceAttachments == true)
                {
                    // Replacing attachments has no task equivalent, so an enabled section only
                    // adds this warning and nothing goes into tasks.List.
                    AddEntry(
                        warnings,
                        SharedGlobalStrings.Import_AnlagenErsetzenNichtUnterstuetzt);
                }
            }
        }
        /// <summary>
        /// A single TaskSettingsReply collects every enabled condition, and each block writes into
        /// its own condition object on that reply. hasReply records whether any block fired, so the
        /// task is added once, or not at all when none of the three sections is enabled. All three
        /// sections read their enable flag through the same EncodedStrings id.
        /// </summary>
        private void ImportReplyTasks(
            JObject replyJson,
            Tasks tasks,
            List<string> warnings)
        {
            var reply = new TaskSettingsReply { Active = true };
            bool hasReply = false;
            var successJson = replyJson[EncodedStrings.Get(458641869)] as JObject;
            if (successJson != null)
            {
                if (successJson.Value<bool?>(EncodedStrings.Get(458732506)) == true)
                {
                    hasReply = true;
                    ApplyReplyCondition(successJson, reply.ReplyIfProcessingSuccessful);
                }
            }
            var attachmentCountJson = replyJson[EncodedStrings.Get(458641898)] as JObject;
            if (attachmentCountJson != null)
            {
                if (attachmentCountJson.Value<bool?>(EncodedStrings.Get(458732506)) == true)
                {
                    hasReply = true;
                    ApplyReplyCondition(attachmentCountJson, reply.ReplyIfAttachmentCount);
                    // When the count sub-object is absent, Operator and Value keep whatever
                    // ReplyIfAttachmentCount already holds. When it is present, a missing
                    // comparison uses a fallback literal. Values matching the first literal give
                    // NotEqualTo, values matching the second give GreaterThan, and anything else
                    // falls through to LowerThan. A missing count becomes 1.
                    if (attachmentCountJson[EncodedStrings.Get(458731572)] is JObject countJson)
                    {
                        var comparison = countJson.Value<string>(EncodedStrings.Get(458637433)) ?? EncodedStrings.Get(458637520);
                        reply.ReplyIfAttachmentCount.Operator =
                            comparison == EncodedStrings.Get(458649107)
                                ? AttachmentCountReplyCondition.ComparisonOperators.NotEqualTo
                                : comparison == EncodedStrings.Get(458637558)
                                    ? AttachmentCountReplyCondition.ComparisonOperators.GreaterThan
                                    : AttachmentCountReplyCondition.ComparisonOperators.LowerThan;
                        reply.ReplyIfAttachmentCount.Value = countJson.Value<int?>(EncodedStrings.Get(458637643)) ?? 1;
                    }
                }
            }
            var missingAttachmentJson = replyJson[EncodedStrings.Get(458649132)] as JObject;
            if (missingAttachmentJson != null)
            {
                if (missingAttachmentJson.Value<bool?>(EncodedStrings.Get(458732506)) == true)
                {
                    hasReply = true;
                    ApplyReplyCondition(missingAttachmentJson, reply.ReplyIfAttachmentIsMissing);
                }
            }
            if (hasReply)
                tasks.List.Add(reply);
        }
        /// <summary>
        /// Modifies the passed condition in place and always sets Active to true. Missing text keys
        /// become empty strings and missing booleans become false. BusinessHoursSource is changed
        /// only when the source value, or its fallback literal, equals the specific literal tested.
        /// Otherwise the source and business days keep their current values.
        /// </summary>
        private void ApplyReplyCondition(JObject conditionJson, ReplyConditionSettings condition)
        {
            condition.Active = true;
            condition.ReplyText = conditionJson.Value<string>(EncodedStrings.Get(458649165)) ?? string.Empty;
            condition.ReplyTextOutsideBusinessHours = conditionJson.Value<string>(EncodedStrings.Get(458649168)) ?? string.Empty;
            condition.ForceHTMLFormat = conditionJson.Value<bool?>(EncodedStrings.Get(458641617)) ?? false;
            condition.RemoveRepliedStatus = conditionJson.Value<bool?>(EncodedStrings.Get(458649196)) ?? false;
            if ((conditionJson.Value<string>(EncodedStrings.Get(458649222)) ?? EncodedStrings.Get(458643773)) == EncodedStrings.Get(458649246))
            {
                condition.BusinessHoursSource = ReplyConditionSettings.BusinessHoursSources.IndividualBusinessHours;
                // BusinessDays is deserialized with the shared Serializer.JsonSettings. The `is
                // BusinessDays` pattern rejects a null result, so the existing BusinessDays is
                // kept when the key is absent, is not an object, or deserializes to null.
                if (conditionJson[EncodedStrings.Get(458727901)] is JObject businessDaysJson
                    && businessDaysJson.ToObject<BusinessDays>(JsonSerializer.Create(Serializer.JsonSettings)) is BusinessDays businessDays)
                {
                    condition.BusinessDays = businessDays;
                }
            }
        }
        /// <summary>
        /// Every missing boolean defaults to false and every missing string to an empty string. The
        /// recipient lists are stored as the raw strings, not split on ';' the way the forward
        /// recipients are.
        /// </summary>
        private NotificationSettings ImportNotificationSettings(JObject notificationJson)
        {
            return new NotificationSettings
            {
                PlaySound = notificationJson.Value<bool?>(EncodedStrings.Get(458732012)) ?? false,
                SoundFilePath = notificationJson.Value<string>(EncodedStrings.Get(458649251)) ?? string.Empty,
                NotifyOnSuccess = notificationJson.Value<bool?>(EncodedStrings.Get(458731948)) ?? false,
                NotifyOnError = notificationJson.Value<bool?>(EncodedStrings.Get(458731962)) ?? false,
                NotifyOnNoMatch = notificationJson.Value<bool?>(EncodedStrings.Get(458731990)) ?? false,
                RecipientsOnSuccess = notificationJson.Value<string>(EncodedStrings.Get(458640904)) ?? string.Empty,
                RecipientsOnError = notificationJson.Value<string>(EncodedStrings.Get(458640930)) ?? string.Empty,
                RecipientsOnNoMatch = notificationJson.Value<string>(EncodedStrings.Get(458640954)) ?? string.Empty
            };
        }
    }
}
