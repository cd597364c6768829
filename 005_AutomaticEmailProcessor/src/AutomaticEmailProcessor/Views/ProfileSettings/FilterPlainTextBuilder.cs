/*
 * Turns a filter set's criteria into readable preview lines. BuildLines drops null and inactive
 * criteria and lets FilterEvaluator split the active ones into groups. It emits a heading, a
 * header per group when there are several, one indented line per criterion, and a closing note if
 * any criteria are inactive. Build joins those lines into one string and puts a bullet before
 * indented lines. DescribeCriterion renders one criterion, and a text value containing standalone
 * "and"/"or" lines is shown as a shortened list of quoted parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.ProfileSettings
{
    /// <summary>
    /// Baut den Klartext-Filtersatz in zwei Formen:
    ///
    /// 1) Der Baum (<see cref="BuildLines"/>) – eine Zeile pro Gruppe bzw.
    ///    pro Kriterium, fuer die Baum-Ansicht in der Filtersatz-Vorschau.
    ///
    /// 2) Der Text (<see cref="Build"/>) – dieselben Zeilen mit Zeilenumbruechen;
    ///    eingerueckte Zeilen erhalten ein Aufzaehlungszeichen.
    /// </summary>
    public static class FilterPlainTextBuilder
    {
        /// <summary>
        /// At most this many list parts are quoted; with 6 parts, 4 are shown followed by a note
        /// counting the remaining 2.
        /// </summary>
        public const int cMaxListValues = 4;
        /// <summary>
        /// Quoted values longer than this are cut to 37 characters plus "...", so they never exceed
        /// 40 characters inside the quotes.
        /// </summary>
        public const int cMaxValueLength = 40;

        /// <summary>
        /// Matches a line holding only "or" in any case, with one or more line breaks on each side,
        /// so "a\nOR\nb" splits into "a" and "b" while "order" inside a line does not match.
        /// </summary>
        private static readonly Regex OrSplit = new Regex(@"(?:\r\n|\r|\n)+or(?:\r\n|\r|\n)+", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex AndSplit = new Regex(@"(?:\r\n|\r|\n)+and(?:\r\n|\r|\n)+", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        // --- Text-Aufbau ---------------------------------------------------

        /// <summary>
        /// Einheitlicher Klartext mit Zeilenumbruechen.
        /// </summary>
        public static string Build(FilterSet filterSet)
        {
            // Only indented criterion lines get the bullet prefix; heading and group lines stay
            // flush.
            var lines = BuildLines(filterSet)
                .Select(l => (l.Indented ? "  • " : string.Empty) + l.Text);
            return string.Join(Environment.NewLine, lines);
        }

        // --- Baum-Aufbau (aktive Kriterien in geklammerten Gruppen) --------

        public static List<Line> BuildLines(FilterSet? filterSet)
        {
            var result = new List<Line>();
            // A null set or null Criteria list becomes an empty list, and null entries are dropped
            // so the Active check cannot throw; all is kept for the inactive note.
            var all = (filterSet?.Criteria ?? new List<FilterCriteria>()).Where(c => c != null)
                .ToList();
            var active = all.Where(c => c.Active)
                .ToList();

            // With nothing active the result is just the "no criteria" line plus, if any criteria
            // exist but are inactive, the inactive note.
            if (active.Count == 0)
            {
                result.Add(new Line { Text = UIStrings.PT_KeineKriterien });
                AppendInactiveNote(result, all, active);
                return result;
            }

            var groups = FilterEvaluator.SplitIntoAndGroups(active);
            // A single group gets no group header; its criteria sit directly under the heading.
            if (groups.Count == 1)
            {
                result.Add(new Line { Text = UIStrings.PT_EineGruppe });
                AppendGroupLines(result, groups[0]);
            }
            else
            {
                result.Add(new Line { Text = UIStrings.PT_MehrereGruppen });
                for (var g = 0; g < groups.Count; g++)
                {
                    // Group numbers are 1-based: with 3 groups, PT_Gruppe is formatted with 1 and
                    // PT_OderGruppe with 2 and 3.
                    result.Add(new Line { Text = g == 0
                        ? string.Format(UIStrings.PT_Gruppe, g + 1)
                        : string.Format(UIStrings.PT_OderGruppe, g + 1) });
                    AppendGroupLines(result, groups[g]);
                }
            }

            AppendInactiveNote(result, all, active);
            return result;
        }

        private static void AppendGroupLines(List<Line> lines, List<FilterCriteria> group)
        {
            for (var i = 0; i < group.Count; i++)
            {
                // Every criterion after the first gets the PT_Und prefix, so a group [A, B, C]
                // yields "A", "Und B", "Und C" as indented lines.
                var text = (i > 0 ? UIStrings.PT_Und + " " : string.Empty) + DescribeCriterion(group[i]);
                lines.Add(new Line { Text = text, Indented = true });
            }
        }

        private static void AppendInactiveNote(List<Line> lines, List<FilterCriteria> all, List<FilterCriteria> active)
        {
            // Since active is a subset of all, a larger count means at least one inactive
            // criterion; only one note is added however many there are.
            if (all.Count > active.Count)
            {
                lines.Add(new Line { Text = UIStrings.PT_Deaktiviert });
            }
        }

        /// <summary>
        /// Einzelnes Kriterium als Text: „Genutzte Zahlungsart ist nicht Barzahlung".
        /// </summary>
        public static string DescribeCriterion(FilterCriteria c)
        {
            var property = FilterDisplayHelper.GetPropertyName(c);
            var op = FilterDisplayHelper.GetOperatorName(FilterDisplayHelper.GetDisplayOperator(c));
            // Criteria with FlagSettings show no value, only property and operator.
            var raw = c.FlagSettings == null ? (FilterDisplayHelper.GetValueDisplay(c) ?? string.Empty) : string.Empty;
            // List splitting and quoting apply only when the displayed value is non-empty and
            // identical to TextValue; any other display value is used as returned.
            var value = raw == (c.TextValue ?? string.Empty) && raw.Length > 0
                ? FormatTextValue(raw)
                : raw;

            var sb = new StringBuilder();
            sb.Append(property).Append(' ').Append(op);
            // An empty value adds no trailing space.
            if (value.Length > 0)
            {
                sb.Append(' ').Append(value);
            }

            // Anhangs-Kriterium mit Verneinung: Hinweis anhaengen, dass es
            // sich auf die einzelnen Anhaenge bezieht.
            if (c.Property == FilterProperty.AttachmentName && IsNegativeOperator(c.Operator))
            {
                sb.Append(' ').Append(UIStrings.PT_JederAnhang);
            }

            return sb.ToString();
        }

        private static bool IsNegativeOperator(FilterOperator op) =>
            op == FilterOperator.NotEquals || op == FilterOperator.DoesNotContain
            || op == FilterOperator.DoesNotStartWith || op == FilterOperator.DoesNotEndWith;

        // --- Textwerte: Listen erkennen + kuerzen --------------------------

        private static string FormatTextValue(string raw)
        {
            // Any "or" line takes precedence: "a\nand\nb\nor\nc" splits only on "or", leaving
            // "a\nand\nb" as one quoted part.
            if (AndSplit.IsMatch(raw) && !OrSplit.IsMatch(raw))
            {
                return JoinParts(AndSplit.Split(raw), UIStrings.PT_ListenUnd);
            }
            if (OrSplit.IsMatch(raw))
            {
                return JoinParts(OrSplit.Split(raw), UIStrings.PT_ListenOder);
            }
            return Quote(raw);
        }

        private static string JoinParts(IEnumerable<string> parts, string word)
        {
            // Parts are trimmed, and empty or whitespace-only parts are dropped, so leading or
            // trailing separators produce no empty quotes.
            var all = parts.Select(p => p.Trim())
                .Where(p => p.Length > 0)
                .ToList();
            if (all.Count == 0)
            {
                // If every part was empty, an empty quoted pair is returned.
                return "''";
            }

            var shown = all.Take(cMaxListValues).Select(Quote)
                .ToList();
            // Six parts give four quoted parts joined by the word, then PT_WeitereWerte formatted
            // with 2 in parentheses.
            var text = string.Join(" " + word + " ", shown);
            if (all.Count > cMaxListValues)
            {
                text += " (" + string.Format(UIStrings.PT_WeitereWerte, all.Count - cMaxListValues) + ")";
            }
            return text;
        }

        private static string Quote(string value)
        {
            // A 50-character value becomes its first 37 characters plus "...", 40 in total;
            // exactly 40 characters stays unchanged.
            if (value.Length > cMaxValueLength)
            {
                value = value.Substring(0, cMaxValueLength - 3) + "...";
            }
            return "'" + value + "'";
        }

        /// <summary>
        /// Eine Zeile des Klartext-Baums: sichtbarer Text und ob sie eingerueckt
        /// (d.h. ein Kriterium unter einer Gruppenueberschrift) angezeigt werden soll.
        /// </summary>
        public sealed class Line
        {
            public string Text { get; set; } = string.Empty;

            public bool Indented { get; set; }
        }
    }
}
