/*
 * Decides whether a single property value passes a text filter. In the filter, "&" (or "&&") joins
 * conditions that must all hold, and "|" (or "||") joins alternatives. IsValidProperty normalizes
 * the operators, splits on "&", and hands each part to IsValidOrProperty. That method splits on
 * "|" outside square brackets and tests each term as a regex, a number range, a named list or a
 * plain case-insensitive substring. Named lists come from Options.Instance.FilterLists, and their
 * entries are fed back through IsValidProperty. GetContainsValidPlaceHolders is a separate syntax
 * check on where regex and number-range tokens sit in the text.
 */
using CysaVik.Classes._Filter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CysaVik
{
    public class Filter
    {
        /// <summary>
        /// Contains passes an AND group when any of its OR terms matches; DoesNotContain passes it
        /// only when none of them match.
        /// </summary>
        public enum ComparisonOperators
        {
            Contains,
            DoesNotContain
        }

        /// <summary>
        /// Member names are formatted into the filter syntax itself, as
        /// "[BeginOfRegex]...[EndOfRegex]", "[NumberRange=a|b]" and "[EntryFromList=name]", so
        /// renaming one changes what filter text is recognized.
        /// </summary>
        public enum Placeholders
        {
            BeginOfRegex,
            EndOfRegex,
            NumberRange,
            EntryFromList
        }

        public Filter() { }

        /// <summary>
        /// Removes spaces around operators and collapses doubled ones, so "a &amp;&amp; b || c"
        /// becomes "a&amp;b|c". Order matters: spaced doubled forms go first, then bare doubled
        /// ones, then spaced single ones, so "a&amp;&amp; b" turns into "a&amp; b" and then
        /// "a&amp;b". These spaces are removed even when the caller keeps leading and trailing
        /// spaces.
        /// </summary>
        public static string GetFilterTextWithProperAndOr(string filterText)
        {
            filterText = filterText.Replace(" && ", "&");
            filterText = filterText.Replace("&&", "&");
            filterText = filterText.Replace(" & ", "&");
            filterText = filterText.Replace("& ", "&");
            filterText = filterText.Replace(" &", "&");
            filterText = filterText.Replace(" || ", "|");
            filterText = filterText.Replace("||", "|");
            filterText = filterText.Replace(" | ", "|");
            filterText = filterText.Replace("| ", "|");
            filterText = filterText.Replace(" |", "|");
            return filterText;
        }

        public static bool IsValidProperty(string filterText, string propertyValue, ComparisonOperators comparisonOperator, bool evaluateLeadingAndTrailingSpaces)
        {
            if (!evaluateLeadingAndTrailingSpaces)
            {
                filterText = filterText.Trim();
            }
            // An empty filter accepts everything, and this check comes before the null test, so a
            // null value still passes it. When spaces are evaluated, a filter made only of spaces
            // is not empty here.
            if (filterText == string.Empty)
            {
                return true;
            }
            if (propertyValue == null) return false;
            bool summarize = true;
            filterText = Filter.GetFilterTextWithProperAndOr(filterText);
            // Unlike the "|" split in IsValidOrProperty, this split ignores brackets, so every "&"
            // separates AND groups; empty pieces, such as from a trailing "&", are dropped.
            List<string> filters = filterText.Split(new string[] { "&" }, System.StringSplitOptions.RemoveEmptyEntries).ToList<string>();
            if (!evaluateLeadingAndTrailingSpaces)
            {
                filters = filters.Select(f => f.Trim()).ToList();
            }
            foreach (var filter in filters)
            {   
                
                // One failing group makes the whole filter fail, so later groups are not
                // evaluated.
                if (!Filter.IsValidOrProperty(filter, propertyValue, comparisonOperator, evaluateLeadingAndTrailingSpaces))
                {                    
                    summarize = false;                    
                    break;
                }
            }

            return summarize;
        }

        /// <summary>
        /// Returns true without further checks when none of the bare tokens "[BeginOfRegex]",
        /// "[EndOfRegex]" or "[NumberRange]" appears. Otherwise each piece between operators that
        /// mentions one must be well formed, and the first bad piece returns false.
        /// </summary>
        public static bool GetContainsValidPlaceHolders(string filterText, bool evaluateLeadingAndTrailingSpaces)
        {
            if (!filterText.Contains(string.Format("[{0}]", Placeholders.BeginOfRegex)) && !filterText.Contains(string.Format("[{0}]", Placeholders.EndOfRegex)) && !filterText.Contains(string.Format("[{0}]", Placeholders.NumberRange)))
            {
                return true;
            }

            filterText = Filter.GetFilterTextWithProperAndOr(filterText);
            // Both operators split here, including any "|" or "&" that sits inside brackets.
            List<string> filters = filterText.Split(new string[] { "&", "|" }, System.StringSplitOptions.RemoveEmptyEntries).ToList<string>();
            if (!evaluateLeadingAndTrailingSpaces)
            {
                filters = filters.Select(f => f.Trim()).ToList();
            }
            foreach (var filter in filters)
            {                
                // A regex piece must start with "[BeginOfRegex]", end with "[EndOfRegex]" and hold
                // the begin token exactly once.
                if (filter.Contains(string.Format("[{0}]", Placeholders.BeginOfRegex)) || filter.Contains(string.Format("[{0}]", Placeholders.EndOfRegex)))
                {
                    if (filter.StartsWith(string.Format("[{0}]", Placeholders.BeginOfRegex)) && filter.EndsWith(string.Format("[{0}]", Placeholders.EndOfRegex)))
                    {
                        // Removing every begin token must shorten the piece by exactly one token
                        // length, which is 14 characters.
                        // "[BeginOfRegex]a[BeginOfRegex]b[EndOfRegex]" loses 28 and is rejected.
                        if (filter.Replace(string.Format("[{0}]", Placeholders.BeginOfRegex), string.Empty).Length == filter.Length - string.Format("[{0}]", Placeholders.BeginOfRegex).Length)
                        {
                            continue;
                        }
                    }                    
                    return false;
                }
                else if (filter.Contains(string.Format("[{0}]", Placeholders.NumberRange)))
                {
                    // Same rule for the number range token: it must open the piece and appear
                    // exactly once, and the piece must end with "]".
                    if (filter.StartsWith(string.Format("[{0}]", Placeholders.NumberRange)) && filter.EndsWith("]"))
                    {
                        if (filter.Replace(string.Format("[{0}]", Placeholders.NumberRange), string.Empty).Length == filter.Length - string.Format("[{0}]", Placeholders.NumberRange).Length)
                        {
                            continue;
                        }
                    }
                   
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Applies one AND group. The split regex breaks at a "|" only when the text after it
        /// reaches a "[" before any "]". In "a|[NumberRange=1|5]" only the first bar splits, and
        /// the range keeps its inner bar. Each term is tried as a regex, then a number range, then
        /// a list entry, then a plain substring, and the first kind that fits is the only test made
        /// for that term.
        /// </summary>
        protected static bool IsValidOrProperty(string filterText, string propertyValue, ComparisonOperators comparisonOperator, bool evaluateLeadingAndTrailingSpaces)
        {
            bool summarize;
            List<string> filters = Regex.Split(filterText, @"\|(?![^\[]*\])").Where(f => f != string.Empty).ToList<string>();
            if (!evaluateLeadingAndTrailingSpaces)
            {
                filters = filters.Select(f => f.Trim()).ToList();
            }
            // Contains starts false and turns true on the first matching term.
            if (comparisonOperator == ComparisonOperators.Contains)
            {
                summarize = false;
                foreach (var filter in filters)
                {
                    if (IsRegexExpression(filter))
                    {
                        {
                            if (FilterOutRegex(filter, propertyValue))
                            {
                                summarize = true;
                                break;
                            }
                        }
                    }                 
                    else if(IsNumberRangeExpression(filter))
                    {
                        string value1;
                        string value2;
                        // A range term whose text fails the two-value pattern counts as no match
                        // rather than an error.
                        if (GetTwoNumbersRangeValues(filter, out value1, out value2) && IsNumberBetween(propertyValue, value1, value2))                           
                        {
                            summarize = true;
                            break;
                        }
                    }
                    else if (IsEntryFromListExpression(filter))
                    {
                        if (GetListEntryValuesExists(filter, propertyValue))
                        {                            
                            summarize = true;
                            break;
                        }

                    }                 
                    else if (propertyValue.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        summarize = true;
                        break;
                    }
                }

            }
            else
            {
                // DoesNotContain starts true and turns false on the first matching term, so the
                // group passes only when no term matches. Term kinds are tried in the same order
                // as in the Contains branch.
                summarize = true;
                foreach (var filter in filters)
                {
                    if (IsRegexExpression(filter))
                    {
                        {
                            if (FilterOutRegex(filter, propertyValue))
                            {
                                summarize = false;
                                break;
                            }
                        }
                    }                   
                    else if (IsNumberRangeExpression(filter))
                    {
                        string value1;
                        string value2;
                        if (GetTwoNumbersRangeValues(filter, out value1, out value2) && IsNumberBetween(propertyValue, value1, value2))
                        {
                            summarize = false;
                            break;
                        }
                    }
                    else if (IsEntryFromListExpression(filter))
                    {
                        if (GetListEntryValuesExists(filter, propertyValue))
                        {
                            summarize = false;
                            break;
                        }                        
                    }                   
                    else if (propertyValue.IndexOf(filter,StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        summarize = false;
                        break;
                    }
                }
            }
            return summarize;
        }

        /// <summary>
        /// Strips every begin and end token and runs what remains as an unanchored regex search, so
        /// "[BeginOfRegex]\d{3}[EndOfRegex]" matches "abc1234". A pattern that does not parse makes
        /// the Regex constructor throw.
        /// </summary>
        private static bool FilterOutRegex(string filter, string propertyValue)
        {
            return new Regex(filter.Replace(string.Format("[{0}]", Placeholders.BeginOfRegex), string.Empty).Replace(string.Format("[{0}]", Placeholders.EndOfRegex), string.Empty)).Match(propertyValue).Success;
        }

        /// <summary>
        /// Takes the list name from "[EntryFromList=name]" up to the first "]" and finds the first
        /// list whose Name equals it exactly. Returns true when any entry of that list passes the
        /// value with Contains semantics. Missing options or lists, or a name with no list, throw;
        /// a blank list text gives false.
        /// </summary>
        private static bool GetListEntryValuesExists(string filter, string propertyValue)
        {
            var regex = new Regex(@"\[" + Placeholders.EntryFromList + @"\=(.+?)\]");
            var match = regex.Match(filter);
            if (match.Success)
            {
                if (match.Groups.Count < 2)
                {
                    throw new Exception("Invalid list entry expression '" + filter + "'.");
                }
                string listName = match.Groups[1].Value;
                if (Options.Instance == null)
                {
                    throw new Exception("Options are not available.");
                }
                if (Options.Instance.FilterLists == null)
                {
                    throw new Exception("Filter lists are not available.");
                }
                if (Options.Instance.FilterLists.Items == null)
                {
                    throw new Exception("Filter list items are not available.");
                }
                FilterList filterList = Options.Instance.FilterLists.Items.FirstOrDefault(o => o.Name == listName);
                if (filterList == null)
                {
                    throw new Exception(string.Format("Filter list '{0}' was not found.", listName));
                }
                string listText = filterList.GetListText();
                if (string.IsNullOrWhiteSpace(listText))
                {
                    return false;
                }
                // Entries keep their spaces and go through IsValidProperty, so an entry may itself
                // hold "&", "|", regex, range or list placeholders.
                if (GetFilterTexts(listText, filterList.ListSeparator).Any(o => IsValidProperty(o, propertyValue, ComparisonOperators.Contains, true)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Both tokens must sit at the very ends of the term; a token anywhere else leaves the term
        /// a plain substring.
        /// </summary>
        internal static bool IsRegexExpression(string inputText)
        {
            return inputText.StartsWith(string.Format("[{0}]", Placeholders.BeginOfRegex)) && inputText.EndsWith(string.Format("[{0}]", Placeholders.EndOfRegex));
        }

        internal static bool IsEntryFromListExpression(string inputText)
        {
            return inputText.StartsWith(string.Format("[{0}=", Placeholders.EntryFromList)) && inputText.EndsWith("]");
        }

        /// <summary>
        /// Only the prefix and closing bracket are checked here; GetTwoNumbersRangeValues does the
        /// parsing.
        /// </summary>
        internal static bool IsNumberRangeExpression(string inputText)
        {
            return inputText.StartsWith(string.Format("[{0}=", Placeholders.NumberRange)) && inputText.EndsWith("]");
        }

        /// <summary>
        /// Compares two digit strings numerically without parsing, so values longer than any
        /// integer type still work. The shorter string is left-padded with '0' and the characters
        /// are compared in order: "9" against "10" becomes "09" against "10" and returns -1.
        /// Non-digit characters are compared by their char code.
        /// </summary>
        internal static int CompareNumberPads(string inputVal1,string inputVal2)
        {
            if (inputVal1.Length > inputVal2.Length)
            {
                inputVal2 = inputVal2.PadLeft(inputVal1.Length, '0');
            }
            else if (inputVal2.Length > inputVal1.Length)
            {
                inputVal1 = inputVal1.PadLeft(inputVal2.Length, '0');
            }
  
            for (int i = 0; i < inputVal1.Length; i++)
            {
                if (inputVal1[i] < inputVal2[i])
                    return -1;
                if (inputVal1[i] > inputVal2[i])
                    return 1;
            }
            return 0;           
        }

        /// <summary>
        /// Checks whether any run of consecutive digits in the value lies in the inclusive range
        /// from inputVal1 to inputVal2, with the lower bound passed first. For "abc12x345" and the
        /// range 100 to 400, the blocks are "abc", "12", "x" and "345". "12" fails because "012"
        /// &lt; "100", while "345" passes. Signs and decimal points only separate blocks, so "-5"
        /// yields the block "5".
        /// </summary>
        internal static bool IsNumberBetween(string inputVal, string inputVal1, string inputVal2)
        {
            // The seed block is empty, so a leading non-digit is appended to it. A leading digit
            // starts a new block instead, leaving the empty one, which the digit-only filter below
            // skips.
            var numberBlocks = new List<string> { string.Empty};
            foreach (char c in inputVal)
            {
                if (char.IsDigit(c))
                {               
                    if (IsDigitsOnly(numberBlocks.Last()))
                    {
                        numberBlocks[numberBlocks.Count - 1] += c;
                    }
                    else
                    {
                        numberBlocks.Add(c.ToString());
                    }
                }
                else
                {
                    if (!IsDigitsOnly(numberBlocks.Last()))
                    {
                        numberBlocks[numberBlocks.Count - 1] += c;
                    }
                    else
                    {
                        numberBlocks.Add(c.ToString());
                    }
                }
            }
            foreach(var numberBlock  in  numberBlocks.Where(o=>IsDigitsOnly(o)))
            {
                if (CompareNumberPads(numberBlock, inputVal1) >= 0 && CompareNumberPads(numberBlock, inputVal2) <= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Null or empty input returns false. char.IsDigit accepts any Unicode decimal digit, not
        /// only ASCII 0-9.
        /// </summary>
        internal static bool IsDigitsOnly(string inputValue)
        {
            if (!string.IsNullOrEmpty(inputValue))
            {
                return inputValue.All(char.IsDigit);
            }
            return false;
        }

        /// <summary>
        /// Parses "[NumberRange=a|b]": the first value runs lazily up to the first "|", the second
        /// up to the first "]". Returns them ordered by CompareNumberPads, so "[NumberRange=50|7]"
        /// gives value1 "7" and value2 "50". Both outputs stay empty when the pattern does not
        /// match, and captured values are not trimmed.
        /// </summary>
        internal static bool GetTwoNumbersRangeValues(string inputText,out string value1, out string value2)
        {
            value1 = string.Empty;
            value2 = string.Empty;
            var regex = new Regex(@"\[" + Placeholders.NumberRange + @"\=(.+?)\|(.+?)\]");
            var match = regex.Match(inputText);
            if (match.Success)
            {
                var value = CompareNumberPads(match.Groups[1].Value, match.Groups[2].Value);
                value1 = value <= 0 ? match.Groups[1].Value : match.Groups[2].Value;
                value2 = value <= 0 ? match.Groups[2].Value : match.Groups[1].Value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Splits list text into entries on Environment.NewLine, dropping empty lines. With no
        /// separator, or when no line contains it, every line is an entry. Otherwise only lines
        /// containing the separator count, and each must split into exactly two columns, with the
        /// first becoming the entry. With ";" the lines "foo;bar", "baz" and "a;b;c" yield only
        /// "foo".
        /// </summary>
        internal static List<string> GetFilterTexts(string inputText,string listSeparator)
        {
            var lines =  inputText.Split(new string[] { Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries).ToList<string>();
            if (string.IsNullOrEmpty(listSeparator) || !lines.Any(line => line.Contains(listSeparator)))
            {
                return lines;
            }
            return lines.Where(o => o.Contains(listSeparator)).Select(line =>
            {
                var columns = line.Split(new string[] { listSeparator }, StringSplitOptions.None);
                return columns == null || columns.Length != 2 ? string.Empty : columns[0];
            }).Where(o => !string.IsNullOrEmpty(o)).ToList();
        }
    }
}
