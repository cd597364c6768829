/*
 * Runs a filter set against sample message files for the preview and turns the outcomes into
 * colored display rows. Evaluate loads each file, asks the FilterEvaluator for an explanation
 * report and stores the match flag and a reason text. A missing file or any other exception
 * becomes an error message on the result instead of being thrown. BuildReason condenses a report
 * into the matching group or the failed criteria per group, numbered by their 1-based position in
 * the filter set. ToDisplayRows picks text and a green, red or gray brush per result from the
 * theme active at call time.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CysaVik;
using Avalonia;
using Avalonia.Media;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.ProfileSettings
{
    public static class FilterPreviewHelper
    {
        /// <summary>
        /// A group with 5 failed criteria lists 3 and adds PS_BN_WeitereZeilen formatted with 2.
        /// </summary>
        public const int cMaxFailedRowsPerGroup = 3;

        // Helle Werte (Hell-Farbschema).
        private static readonly SolidColorBrush GreenBrushLight = new SolidColorBrush(Color.Parse("#155724"));
        private static readonly SolidColorBrush RedBrushLight = new SolidColorBrush(Color.Parse("#B00020"));
        private static readonly SolidColorBrush GrayBrushLight = new SolidColorBrush(Color.Parse("#808080"));

        // Dunkle Werte (Dunkel-Schema): heller/satter, damit sie auf dunklem Grund lesbar bleiben.
        private static readonly SolidColorBrush GreenBrushDark = new SolidColorBrush(Color.Parse("#4ADE80"));
        private static readonly SolidColorBrush RedBrushDark = new SolidColorBrush(Color.Parse("#FF7B7B"));
        private static readonly SolidColorBrush GrayBrushDark = new SolidColorBrush(Color.Parse("#A0A0A0"));

        /// <summary>Pinsel fuer das Ergebnisfeld, passend zum aktuellen Anzeigemodus.</summary>
        private static (SolidColorBrush Green, SolidColorBrush Red, SolidColorBrush Gray) GetThemedBrushes()
        {
            // Without a current application the comparison is false and the light brushes are
            // used.
            var isDark = Application.Current?.ActualThemeVariant == Avalonia.Styling.ThemeVariant.Dark;
            return isDark
                ? (GreenBrushDark, RedBrushDark, GrayBrushDark)
                : (GreenBrushLight, RedBrushLight, GrayBrushLight);
        }

        /// <summary>
        /// Produces one result per path in input order, duplicates included; postponed is passed
        /// unchanged to Explain.
        /// </summary>
        public static List<FilterPreviewResult> Evaluate(List<string> filePaths, FilterSet filterSet, FilterEvaluator evaluator, bool postponed = false)
        {
            var results = new List<FilterPreviewResult>();
            foreach (var filePath in filePaths)
            {
                var result = new FilterPreviewResult
                {
                    FilePath = filePath,
                    FileName = Path.GetFileName(filePath)
                };

                // Files already missing are not loaded at all; a file that disappears before
                // loading is caught below and gets the same missing state.
                if (!File.Exists(filePath))
                {
                    result.FileMissing = true;
                    result.ErrorMessage = UIStrings.PS_BN_DateiFehlt;
                    results.Add(result);
                    continue;
                }

                try
                {
                    var message = SampleMessageLoader.LoadFromFile(filePath);
                    result.Report = evaluator.Explain(filterSet, message, postponed);
                    result.Matches = result.Report.Matched;
                    // Set on matches too, where BuildReason yields the yes or matching-group text.
                    result.FailureReason = BuildReason(filterSet, result.Report);
                }
                catch (FileNotFoundException)
                {
                    result.FileMissing = true;
                    result.ErrorMessage = UIStrings.PS_BN_DateiFehlt;
                }
                catch (DirectoryNotFoundException)
                {
                    result.FileMissing = true;
                    result.ErrorMessage = UIStrings.PS_BN_DateiFehlt;
                }
                catch (System.Exception ex)
                {
                    // Other failures keep FileMissing false, so the row shows the message behind
                    // the PS_BN_Fehler prefix.
                    result.ErrorMessage = ex.Message;
                }

                results.Add(result);
            }

            return results;
        }

        public static List<FilterPreviewRow> ToDisplayRows(List<FilterPreviewResult> results)
        {
            // Brushes are chosen once per call, so rows already built keep their colors after a
            // theme change.
            var (green, red, gray) = GetThemedBrushes();

            return results.Select(result =>
            {
                // Errors take precedence over the match state; missing files show only the
                // message, and all other errors are shown in gray.
                if (!string.IsNullOrEmpty(result.ErrorMessage))
                {
                    return new FilterPreviewRow
                    {
                        FileName = result.FileName,
                        ResultText = result.FileMissing ? result.ErrorMessage : UIStrings.PS_BN_Fehler + " " + result.ErrorMessage,
                        ResultBrush = gray
                    };
                }

                if (result.Matches)
                {
                    // A non-empty reason, such as the matching-group text, replaces the plain yes.
                    var text = string.IsNullOrEmpty(result.FailureReason) ? UIStrings.PS_BN_Ja : result.FailureReason;
                    return new FilterPreviewRow
                    {
                        FileName = result.FileName,
                        ResultText = text,
                        ResultBrush = green
                    };
                }

                // A non-match shows "PS_BN_Nein (reason)", or just PS_BN_Nein when no reason
                // exists.
                var failText = string.IsNullOrEmpty(result.FailureReason) ? UIStrings.PS_BN_Nein : (UIStrings.PS_BN_Nein + " (" + result.FailureReason + ")");
                return new FilterPreviewRow
                {
                    FileName = result.FileName,
                    ResultText = failText,
                    ResultBrush = red
                };
            }).ToList();
        }

        public static string BuildReason(FilterSet? filterSet, FilterEvaluationReport report)
        {
            // A null report gives an empty reason, so ToDisplayRows falls back to plain yes or no.
            if (report == null)
            {
                return string.Empty;
            }

            var multiGroup = report.Groups.Count > 1;

            if (report.Matched)
            {
                if (!multiGroup)
                {
                    return UIStrings.PS_BN_Ja;
                }

                // Only the first group flagged as matched is named, using the Index the report
                // provides; if none is flagged, the plain yes is returned.
                var firstMatch = report.Groups.FirstOrDefault(g => g.Matched);
                return firstMatch != null
                    ? string.Format(UIStrings.PS_BN_JaGruppe, firstMatch.Index)
                    : UIStrings.PS_BN_Ja;
            }

            // Nicht erfuellt: pro Gruppe die gescheiterten Kriterien,
            // nummeriert nach ihrer Position im Filtersatz.
            var reasons = new List<string>();
            foreach (var group in report.Groups)
            {
                if (group.Matched)
                {
                    continue;
                }

                // Each failed criterion becomes PS_BN_ZeileNichtErfuellt formatted with its row
                // number and short description, e.g. row 3 and row 5 joined by ", ".
                var failedNames = group.Failed.Take(cMaxFailedRowsPerGroup)
                    .Select(c => string.Format(UIStrings.PS_BN_ZeileNichtErfuellt,
                        RowNumber(filterSet, c), DescribeShort(c)))
                    .ToList();
                var failedText = string.Join(", ", failedNames);
                if (group.Failed.Count > cMaxFailedRowsPerGroup)
                {
                    failedText += " " + string.Format(UIStrings.PS_BN_WeitereZeilen, group.Failed.Count - cMaxFailedRowsPerGroup);
                }

                // With several groups each failing group's text is prefixed by its PT_Gruppe
                // label; the per-group texts are then joined with "; ".
                reasons.Add(multiGroup
                    ? string.Format(UIStrings.PT_Gruppe, group.Index) + " " + failedText
                    : failedText);
            }

            return string.Join("; ", reasons);
        }

        private static int RowNumber(FilterSet? filterSet, FilterCriteria c)
        {
            // A criterion not found in the set, or a missing set or list, yields 0 instead of a
            // position.
            var index = filterSet?.Criteria?.IndexOf(c) ?? -1;
            return index < 0 ? 0 : index + 1;
        }

        private static string DescribeShort(FilterCriteria c)
        {
            var raw = c.FlagSettings == null ? (FilterDisplayHelper.GetValueDisplay(c) ?? string.Empty) : string.Empty;
            // Values over 30 characters are cut to 27 plus "...", shorter than the limit used in
            // the full plain-text description.
            if (raw.Length > 30)
            {
                raw = raw.Substring(0, 27) + "...";
            }

            var label = FilterDisplayHelper.GetPropertyName(c) + " " + FilterDisplayHelper.GetOperatorName(FilterDisplayHelper.GetDisplayOperator(c));

            if (raw.Length > 0)
            {
                // Only a value identical to TextValue is quoted; unlike the full description, no
                // "and"/"or" list splitting happens here.
                label += " " + (raw == (c.TextValue ?? string.Empty) ? "'" + raw + "'" : raw);
            }

            return label;
        }
    }
}
