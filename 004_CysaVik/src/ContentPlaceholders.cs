/*
 * Builds placeholder values from text extraction rules. The first overload scans real attachment
 * or message bytes, and the second uses each rule's ExampleText as a preview. Both pass every rule
 * to GetExtractedValue, which cuts text between optional markers, applies one restriction, maps
 * the result through an optional replacement table and then through
 * PlaceholderReplacer.ReplaceInvalidPathChars. Every processed rule yields one (placeholder text,
 * value) pair, with an empty value when nothing matched, and both overloads always return true
 * with an empty error message.
 */
namespace CysaVik
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    public class ContentPlaceholders
    {
        public ContentPlaceholders()
        {
        }

        #region public functions

        public static bool TryGetContentPlaceholders(TextExtractionRules rules, Dictionary<string, List<byte[]>> attachmentContentByName, out List<(string ReplacementText, string Value)> contentPlaceholders, out string errorMessage, TextExtractionRule.ContentTypes contentType = TextExtractionRule.ContentTypes.FileContent)
        {
            contentPlaceholders = new List<(string ReplacementText, string Value)>();
            errorMessage = string.Empty;
            // Inactive or empty rules produce an empty list, not an error.
            if (rules == null || !rules.Active || !rules.Items.Any())
            {
                return true;
            }

            foreach (var rule in rules.Items)
            {
                var value = string.Empty;
                if (attachmentContentByName != null)
                {
                    foreach (var attachment in attachmentContentByName)
                    {
                        var attachmentName = attachment.Key;
                        // Name filters are case-insensitive substring tests: the name must contain
                        // FilterAttachmentNameC when that is set and must not contain
                        // FilterAttachmentNameDNC when that is set.
                        if (!string.IsNullOrEmpty(rule.FilterAttachmentNameC) && attachmentName.IndexOf(rule.FilterAttachmentNameC, StringComparison.OrdinalIgnoreCase) < 0)
                        {
                            continue;
                        }

                        if (!string.IsNullOrEmpty(rule.FilterAttachmentNameDNC) && attachmentName.IndexOf(rule.FilterAttachmentNameDNC, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            continue;
                        }

                        // Message text is always decoded as UTF-8; file content uses the rule's
                        // configured encoding and code page.
                        var encoding = contentType == TextExtractionRule.ContentTypes.MessageText ? Encoding.UTF8 : EncodingUtils.GetEncoding(rule.EncodingType, rule.Codepage);
                        foreach (var content in attachment.Value)
                        {
                            var contentAsString = encoding.GetString(content);
                            // The first content, in dictionary order, that yields a non-empty
                            // value ends the search for this rule across all attachments.
                            value = GetExtractedValue(rule, contentAsString);
                            if (!string.IsNullOrEmpty(value))
                            {
                                break;
                            }
                        }

                        if (!string.IsNullOrEmpty(value))
                        {
                            break;
                        }
                    }
                }

                var replacementText = rule.GetPlaceholderText(contentType);
                contentPlaceholders.Add((replacementText, value));
            }

            return true;
        }

        public static bool TryGetContentPlaceholders(TextExtractionRules rules, out List<(string ReplacementText, string Value)> contentPlaceholders, out string errorMessage, TextExtractionRule.ContentTypes contentType = TextExtractionRule.ContentTypes.FileContent)
        {
            contentPlaceholders = new List<(string ReplacementText, string Value)>();
            errorMessage = string.Empty;
            // Unlike the other overload, this one does not check Active, so a preview runs even
            // for inactive rules.
            if (rules == null || !rules.Items.Any())
            {
                return true;
            }

            foreach (var rule in rules.Items)
            {
                var content = rule.ExampleText ?? string.Empty;
                var value = GetExtractedValue(rule, content);
                var replacementText = rule.GetPlaceholderText(contentType);
                contentPlaceholders.Add((replacementText, value));
            }

            return true;
        }

        public static string GetExtractedValue(TextExtractionRule rule, string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return string.Empty;
            }

            var extraction = content;

            if (!string.IsNullOrEmpty(rule.TextFrom))
            {
                // Text after the first TextFrom and before the next TextTo is kept, and a missing
                // marker gives an empty value. Example: "Order: 12345 end" with "Order:" and "end"
                // gives "12345" after trimming.
                var fromIndex = extraction.IndexOf(rule.TextFrom);
                if (fromIndex < 0)
                {
                    return string.Empty;
                }

                extraction = extraction.Substring(fromIndex + rule.TextFrom.Length);
            }

            if (!string.IsNullOrEmpty(rule.TextTo))
            {
                var toIndex = extraction.IndexOf(rule.TextTo);
                if (toIndex < 0)
                {
                    return string.Empty;
                }

                extraction = extraction.Substring(0, toIndex);
            }

            extraction = extraction.Trim();

            var extractedValue = string.Empty;
            // Any other Restrictions value leaves the result empty.
            switch (rule.Restriction)
            {
                // Example: with FirstXCharacters 3, "12345" becomes "123", and LastXCharacters 3
                // would give "345"; shorter text is kept whole.
                case TextExtractionRule.Restrictions.FirstXCharacters:
                    extractedValue = extraction.Length <= rule.FirstXCharacters ? extraction : extraction.Substring(0, rule.FirstXCharacters);
                    break;
                case TextExtractionRule.Restrictions.LastXCharacters:
                    extractedValue = extraction.Length <= rule.LastXCharacters ? extraction : extraction.Substring(extraction.Length - rule.LastXCharacters);
                    break;
                case TextExtractionRule.Restrictions.Regex:
                    // An invalid pattern is swallowed and leaves the value empty.
                    try
                    {
                        var regex = new Regex(rule.Regex);
                        var match = regex.Match(extraction);
                        if (match.Success)
                        {
                            // RegexGroups is a template in which $n stands for group n, and it
                            // defaults to the whole match. Groups are substituted from the highest
                            // index down so "$12" is not consumed as "$1" followed by "2".
                            // Example: "(\d+)-(\d+)" on "7-42" with "$2/$1" gives "42/7".
                            extractedValue = rule.RegexGroups ?? "$0";
                            for (var i = match.Groups.Count - 1; i >= 0; i--)
                            {
                                extractedValue = extractedValue.Replace($"${i}", match.Groups[i].Value);
                            }
                        }
                    }
                    catch
                    {
                    }
                    break;
            }

            extractedValue = extractedValue.Trim();

            if (rule.ReplacementManager != null && !string.IsNullOrEmpty(extractedValue))
            {
                var replacementDict = rule.ReplacementManager.GetReplacementDict();
                // The whole extracted value is the lookup key, matched under the dictionary's own
                // key comparison, and only an exact hit replaces it.
                if (replacementDict.ContainsKey(extractedValue))
                {
                    extractedValue = replacementDict[extractedValue];
                }
            }

            extractedValue = PlaceholderReplacer.ReplaceInvalidPathChars(extractedValue);

            return extractedValue.Trim();
        }
        #endregion
    }
}
