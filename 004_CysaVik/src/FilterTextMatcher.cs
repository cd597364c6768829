/*
 * Evaluates user-written filter text against a string property value and checks that text for
 * well-formed placeholders. Filter text is first normalized so that several alternative strings
 * collapse into two separators. IsMatch splits on the first separator and requires every segment
 * to match. MatchesSegment splits each segment on the second separator and applies the operator to
 * each element. Elements carrying marker strings are routed by MatchesPlaceholder to regex,
 * numeric range, named list or mixed matching; mixed elements are compiled into one regex whose
 * range captures are then compared numerically. Named lists are resolved through
 * FilterListProvider, which must be assigned before list elements can match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CysaVik
{
    public class FilterTextMatcher
    {
        /// <summary>
        /// Source of the entries for a named list. Callers treat a null or empty result as "no
        /// match", never as an error.
        /// </summary>
        public interface IFilterListProvider
        {
            List<string> GetListEntries(string listName);
        }

        /// <summary>
        /// Null until assigned through FilterListProvider; while null, every list placeholder
        /// evaluates to false.
        /// </summary>
        private IFilterListProvider filterListProvider;
        /// <summary>
        /// Sets nothing up, so list placeholders cannot match until the provider property is
        /// assigned.
        /// </summary>
        public FilterTextMatcher()
        {
        }

        /// <summary>
        /// Plain get/set with no validation; assigning null is allowed and disables list matching.
        /// </summary>
        public IFilterListProvider FilterListProvider
        {
            get
            {
                return this.filterListProvider;
            }

            set
            {
                this.filterListProvider = value;
            }
        }

        /// <summary>
        /// Rewrites alternative separator strings into the two canonical separators that
        /// ContainsValidPlaceholders, GetInvalidRegexPatterns and IsMatch split on. Throws on null
        /// input because Replace is called directly.
        /// </summary>
        public static string NormalizeAndOrPlaceholders(string filterText)
        {
            // Each of the five strings is replaced in turn with the first separator, the one
            // IsMatch splits the filter on. The replacements run left to right on the result of
            // the previous one.
            filterText = filterText.Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700118), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700122)).Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700142), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700122)).Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700146), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700122)).Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700166), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700122)).Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700170), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700122));
            // Five more strings collapse into the second separator, the one MatchesSegment splits
            // elements on. This runs after the first line, so it sees text already rewritten
            // there.
            filterText = filterText.Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700190), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700195)).Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700214), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700195)).Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700219), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700195)).Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700232), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700195)).Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700243), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700195));
            return filterText;
        }

        /// <summary>
        /// Validates placeholder structure segment by segment; it does not compile regexes
        /// (GetInvalidRegexPatterns does that). When evaluateSpaces is false, segments are trimmed
        /// first, so surrounding whitespace cannot spoil a start or end check.
        /// </summary>
        public static bool ContainsValidPlaceholders(string filterText, bool evaluateSpaces)
        {
            // Text with no regex opener, regex closer or range opener has nothing to validate and
            // passes immediately.
            if (!filterText.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700262)) && !filterText.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700275)) && !filterText.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699278)))
            {
                return true;
            }

            filterText = NormalizeAndOrPlaceholders(filterText);
            // Both separators are split on at once, so every element is validated regardless of
            // how IsMatch later groups them. Empty pieces, for example between two adjacent
            // separators, are dropped.
            List<string> orSegments = filterText.Split(new[] { dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700122), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700195) }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (!evaluateSpaces)
            {
                orSegments = orSegments.Select(text => text.Trim()).ToList();
            }

            foreach (var orSegment in orSegments)
            {
                // Shortcut for a segment that is exactly one regex placeholder: it starts with the
                // opener, ends with the closer, and each marker occurs once.
                if (orSegment.StartsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700262)) && orSegment.EndsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700275)) && CountOccurrences(orSegment, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700262)) == 1 && CountOccurrences(orSegment, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700275)) == 1)
                {
                    continue;
                }

                // Shortcut for a segment that is exactly one range or list-style placeholder,
                // judged only by its range opener and the shared closing marker.
                if (orSegment.StartsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699278)) && orSegment.EndsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458713607)))
                {
                    continue;
                }

                // A segment with neither a regex opener nor a range opener is treated as plain
                // text.
                if (!orSegment.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700262)) && !orSegment.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699278))) continue;

                // Opener and closer counts must agree. For example, two openers and one closer
                // fail here before any splitting is done.
                var openCount = CountOccurrences(orSegment, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700262));
                var closeCount = CountOccurrences(orSegment, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700275));
                if (openCount != closeCount)
                {
                    return false;
                }

                // Only segments that the split pattern breaks into at least two non-empty pieces
                // get past this check. A null or single-piece result rejects the whole filter.
                var parts = SplitPlaceholderParts(orSegment);
                if (parts is not { Count: > 1 })
                {
                    return false;
                }

                foreach (var part in parts)
                {
                    // Within a piece, a regex opener requires the piece to end with the closer,
                    // and a closer requires it to start with the opener. A piece holding only one
                    // of the two markers therefore fails.
                    if (part.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700262)) && !part.EndsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700275)))
                    {
                        return false;
                    }

                    if (part.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700275)) && !part.StartsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700262)))
                    {
                        return false;
                    }

                    // Pieces without a range opener need no further checks.
                    if (!part.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699278)))
                    {
                        continue;
                    }

                    // A piece containing a range opener must both start with it and end with the
                    // shared closing marker.
                    if (!part.StartsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699278)) || !part.EndsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458713607)))
                    {
                        return false;
                    }
                }
            }

            // Reached only when every segment either took a shortcut or passed all piece checks.
            return true;
        }

        /// <summary>
        /// Returns the inner text of each regex piece that System.Text.RegularExpressions rejects.
        /// An empty list means either no regex pieces or all of them parse.
        /// </summary>
        public static List<string> GetInvalidRegexPatterns(string filterText)
        {
            var invalidPatterns = new List<string>();
            // Null, empty, or no regex opener anywhere returns the empty list at once.
            if (string.IsNullOrEmpty(filterText) || !filterText.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700262)))
            {
                return invalidPatterns;
            }

            string normalized = NormalizeAndOrPlaceholders(filterText);
            List<string> orSegments = normalized.Split(new[] { dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700122), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700195) }, StringSplitOptions.RemoveEmptyEntries).ToList();
            foreach (var orSegment in orSegments)
            {
                var matches = SplitPlaceholderParts(orSegment);
                foreach (var part in matches)
                {
                    // Only pieces that start with the opener and end with the closer are compiled;
                    // malformed pieces are left for ContainsValidPlaceholders to reject.
                    if (!part.StartsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700262)) || !part.EndsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700275)))
                    {
                        continue;
                    }

                    // Replace removes every occurrence of both markers, not only the outer pair,
                    // so the compiled pattern is the piece with all markers stripped.
                    var pattern = part.Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700262), string.Empty).Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700275), string.Empty);
                    try
                    {
                        // The Regex is built only to test parsing and is then discarded. Parse
                        // errors surface as ArgumentException, which adds the stripped pattern to
                        // the result.
                        new Regex(pattern);
                    }
                    catch (ArgumentException)
                    {
                        invalidPatterns.Add(pattern);
                    }
                }
            }

            return invalidPatterns;
        }

        /// <summary>
        /// When evaluateLeadingAndTrailingSpaces is false, the whole filter, each segment and each
        /// element are trimmed. When it is true, spaces are compared literally.
        /// </summary>
        public bool IsMatch(string filterText, string propertyValue, FilterOperator filterOperator, bool evaluateLeadingAndTrailingSpaces)
        {
            if (!evaluateLeadingAndTrailingSpaces)
            {
                filterText = filterText.Trim();
            }

            // An empty filter, including one that was all whitespace before trimming, matches
            // everything. This check comes before the null check, so it matches even a null
            // property value.
            if (filterText == string.Empty)
            {
                return true;
            }

            // Any non-empty filter fails against a null value, because the comparisons below would
            // dereference it.
            if (propertyValue == null)
            {
                return false;
            }
            
            filterText = NormalizeAndOrPlaceholders(filterText);
            // Segments split on the first separator form a conjunction: the loop below returns
            // false on the first segment that fails. A filter made only of separators yields no
            // segments and returns true.
            var orSegments = filterText.Split(new[] { dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700122) }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (!evaluateLeadingAndTrailingSpaces)
            {
                orSegments = orSegments.Select(text => text.Trim()).ToList();
            }

            // A whitespace-only segment trimmed to empty reaches MatchesSegment with no elements.
            // It then fails for positive operators and passes for negated ones.
            foreach (string filterTextUnit in orSegments)
            {
                if (!MatchesSegment(filterTextUnit, propertyValue, filterOperator, evaluateLeadingAndTrailingSpaces))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Applies one operator to the elements of a segment, split on the second separator.
        /// Positive operators need any element to match; negated operators need none to match. With
        /// no elements, negated operators return true and positive ones return false.
        /// </summary>
        private bool MatchesSegment(string segment, string propertyValue, FilterOperator filterOperator, bool evaluateLeadingAndTrailingSpaces)
        {
            var filterTextGroupElements = segment.Split(new[] { dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700195) }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (!evaluateLeadingAndTrailingSpaces)
            {
                filterTextGroupElements = filterTextGroupElements.Select(text => text.Trim()).ToList();
            }

            // For negated operators, MatchesElement evaluates the positive form, and the result is
            // inverted here. For example, DoesNotContain with elements "a" and "b" against "xbx"
            // returns false because "b" is found.
            if (filterOperator is FilterOperator.DoesNotContain or FilterOperator.DoesNotEqual or FilterOperator.DoesNotStartWith or FilterOperator.DoesNotEndWith)
            {
                foreach (string filterTextGroupElement in filterTextGroupElements)
                {
                    if (MatchesElement(filterTextGroupElement, propertyValue, filterOperator))
                    {
                        return false;
                    }
                }

                return true;
            }

            foreach (string filterTextGroupElement in filterTextGroupElements)
            {
                if (MatchesElement(filterTextGroupElement, propertyValue, filterOperator))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the positive sense of the operator; MatchesSegment inverts it for the negated
        /// operators. Placeholder elements ignore the operator entirely.
        /// </summary>
        private bool MatchesElement(string filterElement, string propertyValue, FilterOperator filterOperator)
        {
            // An element with any regex, range or list marker is matched by pattern, so
            // StartsWith, EndsWith and IsEqualTo have no effect on it.
            if (ContainsPlaceholder(filterElement))
            {
                return MatchesPlaceholder(filterElement, propertyValue);
            }

            // All plain comparisons use the current culture and ignore case. For example,
            // StartsWith with "f" matches "Foo".
            StringComparison stringComparison = StringComparison.CurrentCultureIgnoreCase;
            switch (filterOperator)
            {
                case FilterOperator.Contains:
                case FilterOperator.DoesNotContain:
                    return propertyValue.IndexOf(filterElement, stringComparison) >= 0;

                case FilterOperator.IsEqualTo:
                case FilterOperator.DoesNotEqual:
                    return string.Equals(propertyValue, filterElement, stringComparison);

                case FilterOperator.StartsWith:
                case FilterOperator.DoesNotStartWith:
                    return propertyValue.StartsWith(filterElement, stringComparison);

                case FilterOperator.EndsWith:
                case FilterOperator.DoesNotEndWith:
                    return propertyValue.EndsWith(filterElement, stringComparison);
                
                // Operators not listed above fall back to a contains test.
                default:
                    return propertyValue.IndexOf(filterElement, stringComparison) >= 0;
            }
        }

        /// <summary>
        /// Counts non-overlapping ordinal occurrences by jumping past each hit. For example, "aaa"
        /// contains "aa" once, not twice.
        /// </summary>
        private static int CountOccurrences(string text, string value)
        {
            var count = 0;
            var index = 0;
            while ((index = text.IndexOf(value, index, StringComparison.Ordinal)) >= 0)
            {
                count++;
                index += value.Length;
            }
            return count;
        }

        /// <summary>
        /// True if any of the regex opener, the range opener or the list opener appears anywhere in
        /// the text.
        /// </summary>
        private static bool ContainsPlaceholder(string text)
        {
            return text.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700262))
                   || text.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699278))
                   || text.Contains(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699289));
        }

        /// <summary>
        /// Dispatches by the element's outer markers. The list form is tested before the range form
        /// because both end with the same closing marker. Whole-element regexes are tested next,
        /// then mixed text, and finally a plain case-insensitive contains.
        /// </summary>
        private bool MatchesPlaceholder(string filterElement, string propertyValue)
        {
            if (filterElement.StartsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699289)) && filterElement.EndsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458713607)))
            {
                return MatchesList(filterElement, propertyValue);
            }

            if (filterElement.StartsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699278)) && filterElement.EndsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458713607)))
            {
                return MatchesRange(filterElement, propertyValue);
            }

            if (filterElement.StartsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700262)) && filterElement.EndsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700275)))
            {
                return MatchesRegex(filterElement, propertyValue);
            }

            // Markers occur somewhere inside but do not wrap the whole element, so it is a mix of
            // literal text and placeholders.
            if (ContainsPlaceholder(filterElement))
            {
                return MatchesHybrid(filterElement, propertyValue);
            }

            // Reached when MatchesHybridWithList substitutes entries that leave no markers in the
            // text; the result is then a plain substring test.
            return propertyValue.IndexOf(filterElement, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
        /// <summary>
        /// Splits a mixed element into pieces. If any piece is a list, the first list piece found
        /// is expanded; otherwise all pieces are compiled into one regex.
        /// </summary>
        private bool MatchesHybrid(string filterElement, string propertyValue)
        {
            var hybridParts = SplitPlaceholderParts(filterElement);
            if (hybridParts == null || hybridParts.Count == 0)
            {
                return false;
            }

            for (int i = 0; i < hybridParts.Count; i++)
            {
                if (hybridParts[i].StartsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699289)))
                {
                    return MatchesHybridWithList(hybridParts, i, propertyValue);
                }
            }

            return MatchesHybridPattern(hybridParts, propertyValue);
        }
        /// <summary>
        /// Splits around placeholder pieces and drops empty strings. The result is never null, so
        /// the null checks by callers are defensive.
        /// </summary>
        private static List<string> SplitPlaceholderParts(string text)
        {
            return Regex
                .Split(text, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699318))
                .Where(element => !string.IsNullOrEmpty(element))
                .ToList();
        }
        /// <summary>
        /// Expands one list piece by trying each entry in its place. For example, pieces "A", list,
        /// "B" with entries "x" and "y" test "AxB", then "AyB". Each candidate goes back through
        /// MatchesPlaceholder, so any remaining list pieces expand one level per recursion.
        /// </summary>
        private bool MatchesHybridWithList(List<string> parts, int listIndex, string propertyValue)
        {
            // Group 1 of this pattern is taken as the list name. A failed match or a missing
            // provider returns false before any lookup.
            var match = Regex.Match(parts[listIndex], dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699404));
            if (!match.Success || FilterListProvider == null)
            {
                return false;
            }

            string listName = match.Groups[1].Value;
            var listTexts = FilterListProvider.GetListEntries(listName);
            if (listTexts == null || listTexts.Count == 0)
            {
                return false;
            }

            foreach (var listText in listTexts)
            {
                // Entry text is inserted raw, so markers inside an entry are interpreted as
                // placeholders by the recursive call.
                var testValue = string.Concat(parts.Select((x, i) => i == listIndex ? listText : x));
                if (MatchesPlaceholder(testValue, propertyValue))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Turns the pieces into one regex: regex pieces are inserted with their markers stripped,
        /// range pieces become a fixed fragment, and literal text is escaped. After a match, the
        /// text captured for each range is checked against its bounds. Any exception, such as an
        /// invalid regex piece, yields false.
        /// </summary>
        private static bool MatchesHybridPattern(List<string> parts, string propertyValue)
        {
            try
            {
                var pattern = string.Empty;
                var rangeGroupCounter = 0;
                // Each range is recorded with a group number equal to its position among the
                // parsed ranges (1, 2, ...); this number is later used to read matches.Groups.
                var rangeGroups = new List<(int index, string min, string max)>();

                // converts search-template into pattern
                foreach (string filterElement in parts)
                {
                    if (filterElement.StartsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700262)) && filterElement.EndsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700275))) // regex part
                    {
                        string extractedPart = filterElement.Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700262), string.Empty).Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700275), string.Empty);
                        pattern += extractedPart;
                    }
                    else if (filterElement.StartsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699278))) // range part
                    {
                        // A range piece that fails TryParseRange contributes nothing to the
                        // pattern and adds no group.
                        if (TryParseRange(filterElement, out string min, out string max))
                        {
                            rangeGroupCounter++;
                            rangeGroups.Add((rangeGroupCounter, min, max));
                            pattern += dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699426);
                        }
                    }
                    else // simple string part
                    {
                        // Literal pieces are escaped so characters such as "." or "(" match
                        // themselves.
                        pattern += Regex.Escape(filterElement);
                    }
                }

                // The pattern is unanchored and ignores case. Only the first match found is
                // examined; a later occurrence in the value is not tried.
                var matches = Regex.Match(propertyValue, pattern, RegexOptions.IgnoreCase);
                if (!matches.Success)
                {
                    return false;
                }

                foreach (var (index, min, max) in rangeGroups)
                {
                    // A recorded group number beyond the groups the regex actually produced is
                    // skipped rather than failing.
                    if (index >= matches.Groups.Count)
                    {
                        continue;
                    }

                    string value = matches.Groups[index].Value;
                    // Bounds are inclusive and compared as digit strings. For example, a capture
                    // of "15" with bounds "10" and "20" passes.
                    if (CompareNumbers(value, min) < 0 || CompareNumbers(value, max) > 0)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch
            {
                // Regex construction or matching errors make the element fail.
                return false;
            }
        }

        /// <summary>
        /// Treats the element as a regex after removing every opener and closer. It ignores case
        /// and is unanchored, so a match anywhere in the value counts.
        /// </summary>
        private static bool MatchesRegex(string filterElement, string propertyValue)
        {
            var pattern = filterElement.Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700262), string.Empty).Replace(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458700275), string.Empty);
            try
            {
                return Regex.IsMatch(propertyValue, pattern, RegexOptions.IgnoreCase);
            }
            catch
            {
                // An invalid pattern yields false instead of throwing, so a bad filter simply
                // matches nothing.
                return false;
            }
        }

        /// <summary>
        /// True when any run of digits in the value falls inside the parsed bounds. Unparseable
        /// range text yields false.
        /// </summary>
        private static bool MatchesRange(string filterElement, string propertyValue)
        {
            if (!TryParseRange(filterElement, out string min, out string max))
            {
                return false;
            }

            return ContainsNumberInRange(propertyValue, min, max);
        }


        /// <summary>
        /// Reads two bounds from groups 1 and 2 and orders them, so reversed input still works. For
        /// example, bounds "50" and "7" compare as "50" against "07", giving min "7" and max "50".
        /// On failure, both outputs stay empty.
        /// </summary>
        private static bool TryParseRange(string filterElement, out string min, out string max)
        {
            min = string.Empty;
            max = string.Empty;

            Regex regex = new(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699446));
            Match match = regex.Match(filterElement);

            if (match.Success)
            {
                int compareResult = CompareNumbers(match.Groups[1].Value, match.Groups[2].Value);
                min = compareResult <= 0 ? match.Groups[1].Value : match.Groups[2].Value;
                max = compareResult <= 0 ? match.Groups[2].Value : match.Groups[1].Value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Splits the text into alternating digit and non-digit runs. For example, "ab12c345"
        /// becomes "ab", "12", "c", "345". It then checks each digit run against the inclusive
        /// bounds.
        /// </summary>
        private static bool ContainsNumberInRange(string text, string min, string max)
        {
            // Starts with one empty run so that the first character always has a run to join.
            var parts = new List<string> { string.Empty };
            foreach (char currentChar in text)
            {
                bool isDigit = char.IsDigit(currentChar);
                // The last run is a digit run only if it is non-empty and made entirely of digits.
                bool lastWasDigit = !string.IsNullOrEmpty(parts.Last()) && parts.Last().All(char.IsDigit);

                // A character joins the current run when its kind matches the run's kind;
                // otherwise it starts a new run.
                if (isDigit == lastWasDigit || string.IsNullOrEmpty(parts.Last()))
                {
                    parts[^1] += currentChar;
                }
                else
                {
                    parts.Add(currentChar.ToString());
                }
            }

            // With min "5" and max "20", the run "12" compares as "12" against "05" (greater) and
            // against "20" (smaller), so it counts.
            return parts.Where(part => !string.IsNullOrEmpty(part) && part.All(char.IsDigit))
                .Any(part => CompareNumbers(part, min) >= 0 && CompareNumbers(part, max) <= 0);
        }

        /// <summary>
        /// Compares unsigned digit strings of any length without parsing them, so large values
        /// cannot overflow. The shorter string is left-padded with '0', then characters are
        /// compared in order. For example, "9" against "10" compares "09" with "10" and returns -1.
        /// Signs and decimal points are not handled as numbers.
        /// </summary>
        private static int CompareNumbers(string left, string right)
        {
            if (left.Length > right.Length)
            {
                right = right.PadLeft(left.Length, '0');
            }
            else if (right.Length > left.Length)
            {
                left = left.PadLeft(right.Length, '0');
            }

            // After padding, both strings have equal length, so indexing right[i] is in range.
            for (int i = 0; i < left.Length; i++)
            {
                if (left[i] < right[i])
                {
                    return -1;
                }

                if (left[i] > right[i])
                {
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Matches when any entry of the named list matches the value. Returns false without a
        /// provider, when the name cannot be read, or when the list is null or empty.
        /// </summary>
        private bool MatchesList(string filterElement, string propertyValue)
        {
            if (FilterListProvider == null)
            {
                return false;
            }

            // Group 1 holds the list name; the Groups.Count check below guards against a pattern
            // without that group.
            Regex regex = new(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458699404));
            Match match = regex.Match(filterElement);

            if (!match.Success || match.Groups.Count < 2)
            {
                return false;
            }

            string listName = match.Groups[1].Value;
            List<string> listEntries = FilterListProvider.GetListEntries(listName);

            if (listEntries == null || listEntries.Count == 0)
            {
                return false;
            }

            // Each entry is evaluated as a full filter with Contains and untrimmed spaces. Entries
            // may therefore contain separators and placeholders of their own, and an empty entry
            // matches anything.
            return listEntries.Any(entry => this.IsMatch(entry, propertyValue, FilterOperator.Contains, true));
        }
    }
}
