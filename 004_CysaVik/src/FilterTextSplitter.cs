using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CysaVik
{
    /// <summary>
    /// Splits a filter text value that embeds an <c>AND</c> or <c>OR</c> connector into multiple
    /// individual filter criteria connected by that logic connector. The text must already be
    /// cleansed (use <see cref="FilterTextCleanser.Cleanse"/>) before calling this helper.
    /// </summary>
    /// <remarks>
    /// Escaped placeholders typed as text, such as <c>{AND}</c> and <c>{OR}</c>, are normalized to
    /// the same literal <c>>AND<</c> and <c>>OR<</c> tokens before the logical text connectors are
    /// evaluated. Other text that merely contains AND or OR, such as
    /// <c>Who is alarm office and why?</c> or <c>CAREFULLY</c>, is safe because the complete token
    /// must exist as a placeholder or be separated by whitespace.
    /// </remarks>
    public static class FilterTextSplitter
    {
        // ------------------------------------------------------------------
        // Result
        // ------------------------------------------------------------------

        /// <summary>
        /// Holds the parsed parts of a connector-embedded filter text value.
        /// </summary>
        public class Result
        {
            // ------------------------------------------------------------------
            // Fields
            // ------------------------------------------------------------------

            private FilterLogicConnector fieldConnector;
            private List<string> fieldParts = new List<string>();

            // ------------------------------------------------------------------
            // Public properties
            // ------------------------------------------------------------------

            public List<string> Parts
            {
                get { return fieldParts; }
                set { fieldParts = value; }
            }

            public FilterLogicConnector Connector
            {
                get { return fieldConnector; }
                set { fieldConnector = value; }
            }
        }

        // ------------------------------------------------------------------
        // Fields
        // ------------------------------------------------------------------

        // Matches a currently escaped token such as {AND}/{ OR }. FilterTextCleanser.Cleanse has
        // already run on every text that reaches this helper, so any remaining braces are part of a
        // literal custom escape placeholder rather than executable filter syntax.
        // Source: https://docs.devexpress.com/WinForms/113999/common-features/filtering/filter-criteria-syntax
        private static readonly Regex fieldEscapeTokenRegex =
            new Regex(@"\{\s*(AND|OR)\s*\}", RegexOptions.Compiled);

        // ------------------------------------------------------------------
        // Public methods
        // ------------------------------------------------------------------

        public static bool CanSplit(string text)
        {
            // "Can split" reports whether the visible text contains at least two distinct parts
            // joined by exactly one connector.
            return TrySplit(text, FilterOperator.Contains) != null;
        }

        public static Result TrySplit(string text, FilterOperator op)
        {
            if (String.IsNullOrEmpty(text))
                return null;

            // Text that still carries an escaped placeholder such as {AND} or { OR } has it
            // normalized to the literal connector token so it is split like any other connector.
            if (fieldEscapeTokenRegex.IsMatch(text))
                text = fieldEscapeTokenRegex.Replace(text, m => m.Groups[1].Value == "AND" ? FilterTextCleanser.AND : FilterTextCleanser.OR);

            bool containsAnd;
            // Placeholders are normalized before the connector checks, so the Contains tests below
            // see the same tokens the Split call later cuts on.
            string workingText = FilterTextMatcher.NormalizeAndOrPlaceholders(text);
            containsAnd = workingText.Contains(FilterTextCleanser.AND);
            bool containsOr = workingText.Contains(FilterTextCleanser.OR);
            if (!containsAnd && !containsOr)
                return null;

            // Mixed connector chains are not split into one-row fragments because DevExpress
            // parenthesizes mixed connector groups as two-term subgroups. Returning null keeps
            // mixed criteria as one valid term for its match operator.
            if (containsAnd && containsOr)
                return null;

            // Only one connector family is present at this point, so every part is joined by the
            // same token; "a>OR<b>OR<c" yields three parts.
            string connector = containsAnd ? FilterTextCleanser.AND : FilterTextCleanser.OR;
            // Empty and whitespace-only fragments are dropped, so a leading, trailing or doubled
            // connector adds no blank criterion.
            List<string> parts = workingText.Split(new string[] { connector }, StringSplitOptions.RemoveEmptyEntries)
                                             .Select(x => x.Trim())
                                             .Where(x => !String.IsNullOrEmpty(x))
                                             .ToList();
            // A single surviving part means the connector had text on one side only; returning
            // null leaves the criterion unchanged.
            if (parts.Count < 2)
                return null;

            FilterLogicConnector splitConnector;
            // For the negated operators an OR list becomes AND, so "does not contain x or y" is
            // evaluated as "not x and not y" per De Morgan; an AND list always stays And.
            if (containsAnd)
                splitConnector = FilterLogicConnector.And;
            else
                splitConnector = op == FilterOperator.DoesNotContain ||
                                 op == FilterOperator.DoesNotEqual ||
                                 op == FilterOperator.DoesNotStartWith ||
                                 op == FilterOperator.DoesNotEndWith ? FilterLogicConnector.And : FilterLogicConnector.Or;

            return new Result
            {
                Parts = parts,
                Connector = splitConnector
            };
        }

        /// <summary>
        /// Applies the connector-split rule to a single criterion inside a <see cref="FilterSet"/>.
        /// If the criterion's text contains <c>AND</c>/<c>OR</c>, the original criterion is replaced
        /// with multiple sub-criteria that full filter consumers evaluate through their normal
        /// combination of <see cref="FilterCriteria"/> and static <see cref="FilterSet"/> logic:
        ///
        /// BEFORE (rule not applied):
        ///   FilterSet
        ///   └── FilterCriteria: field="_text", op=Contains, value="error{OR}warning"
        ///
        /// AFTER:
        ///   FilterSet
        ///   ├── FilterCriteria: field="_text", op=Contains, value="error"
        ///   ├── FilterCriteria: field="_text", op=Contains, value="warning", connector=Or
        /// </summary>
        /// <param name="set">The set containing the criteria.</param>
        /// <param name="source">The criterion to inspect.</param>
        /// <returns><c>true</c> if the criterion was replaced; <c>false</c> if no splitting occurred.</returns>
        public static bool ApplyToFilterSet(FilterSet set, FilterCriteria source)
        {
            if (set == null || source == null)
                return false;

            // The criterion must already belong to the set; a foreign criterion leaves the set
            // untouched and returns false.
            int index = set.Criteria.IndexOf(source);
            if (index < 0)
                return false;

            Result splitResult = TrySplit(source.TextValue, source.Operator);
            if (splitResult == null)
                return false;

            // Capture the original connector before we rebuild the criteria.
            FilterLogicConnector originalConnector = source.Connector;

            // Each replacement copies Active, Property, Operator and the space setting, so only
            // TextValue and Connector differ from the source.
            List<FilterCriteria> replacements = splitResult.Parts
                .Select((part, idx) => new FilterCriteria
                {
                    Active = source.Active,
                    Property = source.Property,
                    Operator = source.Operator,
                    TextValue = part,
                    EvaluateLeadingAndTrailingSpaces = source.EvaluateLeadingAndTrailingSpaces,

                    // The first split part inherits the connector that joined this pair
                    // to the preceding item. Each subsequent split part gets the connector
                    // that joins it to the previous AEP-split part.
                    Connector = idx == 0
                                ? originalConnector
                                : splitResult.Connector
                })
                .ToList();

            // Removal happens before the inserts so the parts occupy the source's position in
            // order; "x{OR}y" at index 2 becomes x at 2 and y at 3.
            set.Criteria.RemoveAt(index);

            for (int i = 0; i < replacements.Count; i++)
                set.Criteria.Insert(index + i, replacements[i]);

            return true;
        }

    } // class FilterTextSplitter
} // namespace AEPShared
