using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace CysaVik
{
    /// <summary>
    /// Recognises .NET date/time custom-format strings that can be turned into one of AEP's
    /// placeholders, and renders an approximation of the output for a date.
    /// Purely syntactic: every token found in the format is replaced by the placeholder of the
    /// chosen family, all other characters are copied as they are.
    /// </summary>
    public static class DatePlaceholderFormat
    {
        /// <summary>
        /// Selects which placeholder set TryExpand maps tokens into; the last two families accept
        /// fewer tokens than Email and Today.
        /// </summary>
        public enum Family { Email, Today, PriorEmailMonth, NextWorkdayAfterEmail }

        /// <summary>
        /// Formats offered without the user typing one; each holds at least one token, so IsValid
        /// accepts both.
        /// </summary>
        public static readonly string[] BuiltInFormats = new string[] { "yyyy", "yyyy-MM-dd" };
        // Longest first: TryExpand takes the first token that matches at a position.
        public static readonly string[] Tokens = new string[] { "yyyy", "yy", "MMMM", "MMM", "MM", "dd", "HH", "hh", "mm", "ss" };
        /// <summary>
        /// PriorEmailMonth has no yy, dd or time tokens and NextWorkdayAfterEmail has no time
        /// tokens, so such a format fails to expand for those families. Both hh and HH map to the
        /// same hour placeholder.
        /// </summary>
        private static readonly Dictionary<Family, Dictionary<string, string>> _map = new Dictionary<Family, Dictionary<string, string>>
        {
            [Family.Email] = new Dictionary<string, string>(StringComparer.Ordinal)
            {
                ["yyyy"] = "{email_year}", ["yy"] = "{email_year2}", ["MMMM"] = "{email_month_name}", ["MMM"] = "{email_month_short}",
                ["MM"] = "{email_month}", ["dd"] = "{email_day}", ["HH"] = "{email_hour}", ["hh"] = "{email_hour}",
                ["mm"] = "{email_minute}", ["ss"] = "{email_second}",
            },
            [Family.Today] = new Dictionary<string, string>(StringComparer.Ordinal)
            {
                ["yyyy"] = "{today_year}", ["yy"] = "{today_year2}", ["MMMM"] = "{today_month_name}", ["MMM"] = "{today_month_short}",
                ["MM"] = "{today_month}", ["dd"] = "{today_day}", ["HH"] = "{date_hour}", ["hh"] = "{date_hour}",
                ["mm"] = "{date_minute}", ["ss"] = "{date_second}",
            },
            [Family.PriorEmailMonth] = new Dictionary<string, string>(StringComparer.Ordinal)
            {
                ["yyyy"] = "{prior_email_year}", ["MMMM"] = "{prior_email_month_name}", ["MMM"] = "{prior_email_month_short}", ["MM"] = "{month_prior_email}",
            },
            [Family.NextWorkdayAfterEmail] = new Dictionary<string, string>(StringComparer.Ordinal)
            {
                ["yyyy"] = "{next_workday_year}", ["yy"] = "{next_workday_year2}", ["MMMM"] = "{next_workday_month_name}", ["MMM"] = "{next_workday_month_short}",
                ["MM"] = "{next_workday_month}", ["dd"] = "{next_workday_day}",
            },
        };

        /// <summary>
        /// A looser check than TryExpand: passing here does not mean every family can expand the
        /// format.
        /// </summary>
        public static bool IsValid(string format)
        {
            // Null, empty or whitespace-only input is rejected before the token scan.
            if (string.IsNullOrWhiteSpace(format)) return false;
            // Only requires that it has at least one token substring.
            foreach (var t in Tokens) if (format.Contains(t, StringComparison.Ordinal)) return true;
            return false;
        }

        /// <summary>
        /// Scans left to right, replacing each token with its family placeholder, e.g. "yyyy-MM"
        /// with Email gives "{email_year}-{email_month}". Returns false with placeholders null on
        /// empty input, an unknown family, a token the family lacks, or a format without tokens.
        /// </summary>
        public static bool TryExpand(string? format, Family family, out string? placeholders)
        {
            placeholders = null;
            if (string.IsNullOrEmpty(format)) return false;
            if (!_map.TryGetValue(family, out var map)) return false;

            // Capacity is only a guess; placeholders are longer than their tokens, so the builder
            // may still grow.
            var sb = new StringBuilder(format!.Length * 4);
            var hadToken = false;
            var i = 0;
            while (i < format.Length)
            {
                // Longest-token match at this position (so 'yyyy' wins over 'yy').
                string? match = null;
                foreach (var t in Tokens)
                {
                    // CompareOrdinal takes at most the characters that remain, so a token running
                    // past the end compares unequal; the length test only repeats that.
                    if (string.CompareOrdinal(format, i, t, 0, t.Length) == 0 && i + t.Length <= format.Length)
                    {
                        match = t;
                        break;
                    }
                }
                if (match is null)
                {
                    sb.Append(format[i]);
                    i++;
                    continue;
                }
                // One unsupported token rejects the whole format rather than leaving it as literal
                // text, e.g. "dd" under PriorEmailMonth.
                if (!map.TryGetValue(match, out var ph)) return false; // token not valid in this family
                sb.Append(ph);
                hadToken = true;
                i += match.Length;
            }
            // Text made only of literal characters counts as a failure, so a returned placeholder
            // string always contains at least one placeholder.
            if (!hadToken) return false;
            placeholders = sb.ToString();
            return true;
        }

        /// <summary>
        /// Renders an approximate literal for preview/example purposes. Both hour tokens
        /// (hh and HH) are shown as the 24-hour value. Not a real string formatter; don't use
        /// this to build actual output.
        /// </summary>
        public static string FormatExample(string? format, DateTime value)
        {
            // Null or empty format gives an empty string rather than an exception.
            if (string.IsNullOrEmpty(format)) return string.Empty;
            var sb = new StringBuilder(format!.Length * 2);
            var i = 0;
            while (i < format.Length)
            {
                string? match = null;
                foreach (var t in Tokens)
                {
                    // Same longest-first tokenising as TryExpand, so previews split the format the
                    // same way expansion does.
                    if (string.CompareOrdinal(format, i, t, 0, t.Length) == 0 && i + t.Length <= format.Length) { match = t; break; }
                }
                if (match is null) { sb.Append(format[i]); i++; continue; }
                // Output follows the current culture, so month names differ by machine, e.g. "MMM"
                // for March might give "Mar".
                sb.Append(match switch
                {
                    "yyyy" => value.ToString("yyyy", CultureInfo.CurrentCulture),
                    "yy" => value.ToString("yy", CultureInfo.CurrentCulture),
                    "MMMM" => value.ToString("MMMM", CultureInfo.CurrentCulture),
                    "MMM" => value.ToString("MMM", CultureInfo.CurrentCulture),
                    "MM" => value.ToString("MM", CultureInfo.CurrentCulture),
                    "dd" => value.ToString("dd", CultureInfo.CurrentCulture),
                    "HH" => value.ToString("HH", CultureInfo.CurrentCulture),
                    "hh" => value.ToString("HH", CultureInfo.CurrentCulture),
                    "mm" => value.ToString("mm", CultureInfo.CurrentCulture),
                    _ => value.ToString("ss", CultureInfo.CurrentCulture), // ss
                });
                i += match.Length;
            }
            return sb.ToString();
        }
    }
}
