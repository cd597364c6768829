using System;
using System.Collections.Generic;

namespace CysaVik
{
    /// <summary>
    /// Detects logically impossible OR-block patterns in filter sets: every criterion
    /// of an OR start block negates presence (e.g. Text.DoesNotContain), so its OR siblings
    /// cannot add any context on the same AND path — the OR chain is dead code.
    /// </summary>
    public static class FilterSetAnalyzer
    {
        /// <summary>
        /// True for operators that are satisfied when a value is absent.
        /// </summary>
        public static bool IsNegativeOperator(FilterOperator op)
        {
            // Any operator missing from this list counts as positive, so a new negative operator
            // must be added here. Otherwise both Find methods will misclassify it.
            switch (op)
            {
                case FilterOperator.DoesNotContain:
                case FilterOperator.DoesNotEqual:
                case FilterOperator.DoesNotStartWith:
                case FilterOperator.DoesNotEndWith:
                case FilterOperator.NotEquals:
                case FilterOperator.IsFalse:
                case FilterOperator.NotInList:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True for properties that identify the message content (excludes selectors
        /// such as EmailCount, IsRead, ReceivedAfter, Size, ...).
        /// </summary>
        public static bool IsIdentifyingProperty(FilterProperty property)
        {
            // Keep this in step with the list in the FindGenericOnlyOrGroupStartRows summary.
            return property == FilterProperty.Subject
                || property == FilterProperty.SenderName
                || property == FilterProperty.SenderAddress
                || property == FilterProperty.RecipientName
                || property == FilterProperty.RecipientAddress
                || property == FilterProperty.Body
                || property == FilterProperty.MessageHeader
                || property == FilterProperty.Category;
        }

        /// <summary>
        /// Returns the 1-based row indices of every OR block in which ALL criteria
        /// are negative operators (DoesNotContain, DoesNotEqual, DoesNotStartWith,
        /// DoesNotEndWith, NotEquals, IsFalse, NotInList).
        /// </summary>
        public static List<int> FindNegativeOnlyOrGroupStartRows(FilterSet filterSet)
        {
            var result = new List<int>();
            List<List<(int Row, FilterCriteria Crit)>> blocks = GetOrBlocks(filterSet);
            // Fewer than two blocks also covers a null set, a null list, or no active criteria.
            if (blocks.Count < 2)
            {
                // A single (Or-) block has no siblings to be dead code.
                return result;
            }

            foreach (List<(int Row, FilterCriteria Crit)> block in blocks)
            {
                if (AllNegative(block))
                {
                    // The block's first row is reported because it is the row that opens the OR
                    // block.
                    result.Add(block[0].Row);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the 1-based row indices of every OR block that is not made up of
        /// negative operators only and in which NONE of the criteria combines an
        /// identifying property (Subject, SenderName, SenderAddress, RecipientName,
        /// RecipientAddress, Body, MessageHeader, Category) with a positive operator.
        /// </summary>
        public static List<int> FindGenericOnlyOrGroupStartRows(FilterSet filterSet)
        {
            var result = new List<int>();
            List<List<(int Row, FilterCriteria Crit)>> blocks = GetOrBlocks(filterSet);
            if (blocks.Count < 2)
            {
                return result;
            }

            foreach (List<(int Row, FilterCriteria Crit)> block in blocks)
            {
                // All-negative blocks are skipped, so a row never appears in the results of both
                // Find methods.
                if (AllNegative(block))
                {
                    continue;
                }

                bool hasIdentifying = false;
                foreach ((int Row, FilterCriteria Crit) entry in block)
                {
                    FilterCriteria crit = entry.Crit;
                    // A negated identifying property does not count, so a block of "does not
                    // contain" text checks plus, say, a size check is reported as generic.
                    if (IsIdentifyingProperty(crit.Property) && !IsNegativeOperator(crit.Operator))
                    {
                        hasIdentifying = true;
                        break;
                    }
                }

                if (!hasIdentifying)
                {
                    result.Add(block[0].Row);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true for an empty block. GetOrBlocks never creates one, because every new block
        /// gets a criterion at once.
        /// </summary>
        private static bool AllNegative(List<(int Row, FilterCriteria Crit)> block)
        {
            foreach ((int Row, FilterCriteria Crit) entry in block)
            {
                if (!IsNegativeOperator(entry.Crit.Operator))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Splits the (already reordered) criteria list into OR blocks. A block starts
        /// at each Or connector and extends to the next Or connector. Inactive criteria
        /// are ignored; in Or logic mode every active criterion starts its own block.
        /// </summary>
        private static List<List<(int Row, FilterCriteria Crit)>> GetOrBlocks(FilterSet filterSet)
        {
            var result = new List<List<(int Row, FilterCriteria Crit)>>();
            // A null set or null criteria list gives no blocks, so both Find methods return an
            // empty list.
            if (filterSet?.Criteria == null)
            {
                return result;
            }

            bool orLogic = filterSet.Logic == FilterSet.LogicMode.Or;
            List<(int Row, FilterCriteria Crit)> current = null;

            for (int i = 0; i < filterSet.Criteria.Count; i++)
            {
                FilterCriteria crit = filterSet.Criteria[i];
                // Skipped entries still advance i, so reported rows keep their place in the full
                // list, inactive rows included. With [active, inactive, active-Or], the blocks
                // start at rows 1 and 3.
                if (crit == null || !crit.Active)
                {
                    continue;
                }

                // The first active criterion always opens a block, even when its connector is And.
                // Non-short-circuit | is harmless here because every operand is a plain bool.
                if (current == null | orLogic | crit.Connector == FilterLogicConnector.Or)
                {
                    current = new List<(int Row, FilterCriteria Crit)>();
                    result.Add(current);
                }
                // Rows are 1-based: list index 0 is reported as row 1.
                current.Add((i + 1, crit));
            }

            return result;
        }
    }
}
