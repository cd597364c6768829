/*
 * Decides which CSV mapping row applies to a mail item by checking each row's filters against
 * values read from the mail. TryGetMatchingValue builds candidate values for every filter through
 * GetMatchingBasicPropertyValueForEvaluation and GetMatchingPropertyValueForEvaluation, which
 * strip configured subject prefixes and simplify text, then MatchMethod tests them against the
 * filter's newline-separated alternatives. A row matches only when all of its filters match, and
 * the relation texts of matching rows are joined with newlines. More than one matching row, or an
 * exception raised while reading a value, turns into an error message and a false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Tools.Enums;
using Tools.IOTools;

namespace CysaVik
{
    public class ListEvaluator
    {
        public ListEvaluator()
        {
        }

        /// <summary>
        /// Each tuple in list is one row: Item1 holds its filters, Item2 the relation text returned
        /// on a match. Returns true only when at least one row matched and no error message was
        /// set.
        /// </summary>
        public static bool TryGetMatchingValue(MailWrapper mailWrapper, CSVMapping csvMapping, List<(List<CSVFilterValue>,string)> list, out string match, out string propertyValue, out string errorMsg)
        {
            match = string.Empty;
            propertyValue = string.Empty;
            errorMsg = string.Empty;
            int matches = 0;

            try
            {

                // The filter text is split on newlines with empty entries dropped, so each
                // remaining line is an alternative; a filter matches when any alternative matches
                // any candidate value.
                var valueList = list.Select(n => new
                {
                    filterValues = n.Item1.Select(x => new
                    {
                        property = x.FilterMapping.EmailProperty,
                        filterValueOptions = GetMatchingBasicPropertyValueForEvaluation(mailWrapper, csvMapping, x.FilterMapping),
                        filterValues = Filter.GetFilterTextWithProperAndOr(x.FilterValue).Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries)
                    }).ToList(),
                    relation = Filter.GetFilterTextWithProperAndOr(n.Item2)
                }).ToList();

                var tupleValues = valueList.Select(x => new
                {
                    filterValues = x.filterValues.Select(y => new
                    {
                        y.property,
                        y.filterValueOptions,
                        y.filterValues,
                        isMatch = MatchMethod(y.property, y.filterValueOptions, y.filterValues, csvMapping.Options.IgnoreCaseOfFilterValues)
                    }).ToList(),
                    x.relation
                }).ToList();

                // A row with an empty filter list also passes All and counts as matching. The
                // query is lazy and is re-run by the later Any call.
                var matchingValues = tupleValues.Where(x => x.filterValues.All(y => y.isMatch));

                foreach (var value in matchingValues)
                {
                    // Rows whose relation text is null are skipped and do not count toward
                    // matches.
                    if (value?.relation != null)
                    {
                        // For the first relation AddRelation returns it unchanged; later ones come
                        // back prefixed with a newline, so two relations A and B give "A\nB".
                        match = match + AddRelation(match, value.relation.Trim());
                        matches = matches + 1;
                    }
                }

                // When no row matched, the candidate values of the first row's filters are
                // reported, e.g. "Description: v1, v2|Description: v3", so the caller can show
                // what was compared.
                if (tupleValues.Any() && !matchingValues.Any())
                {
                    var item = tupleValues.First();

                    propertyValue = string.Join("|", item.filterValues.Select(x => CSVMappingEmailProperties.GetPropertyDescription(x.property) + ": " + string.Join(", ", x.filterValueOptions)));
                }

                // Matching two or more rows is treated as ambiguous; match still holds the joined
                // relations but the method returns false.
                if (matches > 1)
                    errorMsg = Language.Translate("Critical error: CSV filter results in multiple ambiguous outcomes") + " (CSV Filter " + csvMapping.Name + ")";
            }
            catch (Exception e)
            {
                // The inner exception's message is preferred, so exceptions thrown while a query
                // is enumerated report their own text.
                errorMsg = (e.InnerException ?? e).Message;
            }

            return !string.IsNullOrEmpty(match) && string.IsNullOrEmpty(errorMsg);
        }

        private static bool MatchMethod(CSVMappingEmailProperties.EmailProperties property, List<string> filterValueOptions, string[] filterValues, bool ignoreCase)
        {
            // The case-insensitive option affects only this comparison; subject prefix removal
            // below is always case-insensitive.
            StringComparison comparison = ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;

            // Part properties test whether an alternative occurs anywhere inside a candidate
            // value; every other property needs the whole value to be equal.
            if (property == CSVMappingEmailProperties.EmailProperties.SubjectPart || property == CSVMappingEmailProperties.EmailProperties.BodyPart)
                return filterValueOptions.Any(x => filterValues.Any(y => x.IndexOf(y, comparison) > -1));

            return filterValueOptions.Any(x => filterValues.Any(y => y.Equals(x, comparison)));
        }

        private static List<string> GetMatchingBasicPropertyValueForEvaluation(MailWrapper mailWrapper, CSVMapping csvEntry, CSVFilterMapping filterMapping)
        {
            List<string> list = new List<string>();

            switch (filterMapping.EmailProperty)
            {
                // An address-or-domain filter gets three candidates: the full address, the domain
                // d, and "@d", so a filter line may be written in any of these forms.
                case CSVMappingEmailProperties.EmailProperties.SenderAddressOrDomain:
                    list.Add(GetMatchingPropertyValueForEvaluation(mailWrapper, csvEntry, filterMapping, CSVMappingEmailProperties.EmailProperties.SenderAddress));
                    var senderDomain = GetMatchingPropertyValueForEvaluation(mailWrapper, csvEntry, filterMapping, CSVMappingEmailProperties.EmailProperties.SenderDomain);
                    list.Add(senderDomain);
                    list.Add("@" + senderDomain);
                    break;
                case CSVMappingEmailProperties.EmailProperties.RecipientAddressOrDomain:
		            list.Add(GetMatchingPropertyValueForEvaluation(mailWrapper, csvEntry, filterMapping, CSVMappingEmailProperties.EmailProperties.RecipientAddress));
                    var recipientDomain = GetMatchingPropertyValueForEvaluation(mailWrapper, csvEntry, filterMapping, CSVMappingEmailProperties.EmailProperties.RecipientDomain);
                    list.Add(recipientDomain);
                    list.Add("@" + recipientDomain);
                    break;
                default:
                    list.Add(GetMatchingPropertyValueForEvaluation(mailWrapper, csvEntry, filterMapping, filterMapping.EmailProperty));
                    break;
            }

            return list;
        }

        private static string GetMatchingPropertyValueForEvaluation(MailWrapper mailWrapper, CSVMapping csvEntry, CSVFilterMapping filterMapping, CSVMappingEmailProperties.EmailProperties emailProperty)
        {
            // A new PropertyReader is created for each read.
            string ReadProperty(PropertyReader.EmailProperty property)
            {
                return new PropertyReader(false, false).GetPropertyValue(mailWrapper, property, null);
            }

            switch (emailProperty)
            {
                case CSVMappingEmailProperties.EmailProperties.SenderAddress:
                    return ReadProperty(PropertyReader.EmailProperty.SenderAddress);
                case CSVMappingEmailProperties.EmailProperties.SenderDomain:
                    return ReadProperty(PropertyReader.EmailProperty.SenderDomain);
                case CSVMappingEmailProperties.EmailProperties.RecipientAddress:
                    return ReadProperty(PropertyReader.EmailProperty.RecipientAddress);
                case CSVMappingEmailProperties.EmailProperties.RecipientDomain:
                    return ReadProperty(PropertyReader.EmailProperty.RecipientDomain);
                case CSVMappingEmailProperties.EmailProperties.Subject:
                case CSVMappingEmailProperties.EmailProperties.SubjectPart:
                    return GetSimplifiedPropertyValue(GetSubjectWithoutCustomUnwantedPrefixes(mailWrapper.Subject, csvEntry));
                case CSVMappingEmailProperties.EmailProperties.SubjectRegex:
                    // The regex runs on RawSubject after prefix removal, not on the simplified
                    // Subject used by the plain subject cases.
                    string subject = GetSubjectWithoutCustomUnwantedPrefixes(mailWrapper.RawSubject, csvEntry);
                    // A subject that the pattern does not match throws, which TryGetMatchingValue
                    // turns into its error message instead of a non-match.
                    Match subjectMatch = new Regex(filterMapping.SubjectRegex).Match(subject);
                    if (subjectMatch != null && subjectMatch.Success)
                    {
                        // With capturing groups the last group's value is used, e.g. a pattern
                        // with two groups yields group 2; without groups the whole match is used.
                        return GetSimplifiedPropertyValue(subjectMatch.Groups.Count > 1 ? subjectMatch.Groups[subjectMatch.Groups.Count - 1].Value : subjectMatch.Value);
                    }
                    else
                    {
                        throw new Exception(Language.Translate("Critical error: CSV filter contains invalid values") + " (CSV Filter " + csvEntry.Name + ")");
                    }
                case CSVMappingEmailProperties.EmailProperties.BodyPart:
                    return GetSimplifiedPropertyValue(mailWrapper.RawBody);
                case CSVMappingEmailProperties.EmailProperties.BodyRegex:
                    string body = mailWrapper.RawBody;
                    // The pattern is read from the same SubjectRegex member of the filter mapping
                    // as in the subject case.
                    Match bodyMatch = new Regex(filterMapping.SubjectRegex).Match(body);
                    if (bodyMatch != null && bodyMatch.Success)
                    {
                        return GetSimplifiedPropertyValue(bodyMatch.Groups.Count > 1 ? bodyMatch.Groups[bodyMatch.Groups.Count - 1].Value : bodyMatch.Value);
                    }
                    else
                    {
                        throw new Exception(Language.Translate("Critical error: CSV filter contains invalid values") + " (CSV Filter " + csvEntry.Name + ")");
                    }
                case CSVMappingEmailProperties.EmailProperties.ParentFolderNameOfLevel:
                    int level = filterMapping.ParentFolderNameLevel;
                    if (filterMapping.LevelDirection == CSVFilterMapping.LevelDirections.FromTheBottom)
                    {
                        // Counting from the bottom mirrors the level against the highest key: with
                        // keys 1 to 4, level 1 becomes 4 - 1 + 1 = 4. Max throws on an empty
                        // ParentFolders dictionary.
                        level = mailWrapper.ParentFolders.Keys.Max() - level + 1;
                    }

                    // A level outside the keys present throws rather than yielding an empty value.
                    if (mailWrapper.ParentFolders.ContainsKey(level))
                    {
                        return GetSimplifiedPropertyValue(mailWrapper.ParentFolders[level]);
                    }
                    else
                    {
                        throw new Exception(Language.Translate("Critical error: CSV Filter level not available"));
                    }
                default:
                    // Properties not handled above give an empty string, which still takes part in
                    // matching.
                    return string.Empty;
            }
        }

        private static string GetSimplifiedPropertyValue(string s)
        {
            return MailWrapper.GetPropertyWithoutSpecialCharacters(s);
        }

        private static string GetSubjectWithoutCustomUnwantedPrefixes(string subject, CSVMapping csvEntry)
        {
            // Prefixes are removed only when the option is set; the configured list is
            // semicolon-separated and each entry is trimmed.
            string subjectRaw = subject;

            if (csvEntry.Options.RemovePrefixesFromSubject)
            {
                var unwantedPrefixes = csvEntry.Options.UnwantedSubjectPrefixes.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();

                string currentsubject;
                // The loop repeats until a full pass changes nothing, so stacked prefixes such as
                // "Re: Fw: Re:" are all stripped regardless of their order in the list.
                do
                {
                    currentsubject = subjectRaw;
                    foreach (string toRemove in unwantedPrefixes)
                    {
                        if (subjectRaw.StartsWith(toRemove, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // TrimStart with an empty array trims leading white-space, so the gap
                            // after a removed prefix is dropped before the next check.
                            subjectRaw = subjectRaw.Substring(toRemove.Length).TrimStart(new char[] { });
                        }
                    }
                } while (currentsubject != subjectRaw);
            }

            return subjectRaw;
        }

        internal static string AddRelation(string content, string append)
        {
            // Only the separated part is returned, not content plus append; callers concatenate it
            // onto content themselves.
            if (!string.IsNullOrEmpty(content))
            {
                return "\n" + append;
            }

            return append;
        }
    }
}
