/*
 * Builds the profile grid's cell templates and a custom sort in which active profiles stay above
 * inactive ones in either direction. ActiveFirstSortDescription carries a property path and
 * direction, and hands out an ActiveFirstColumnComparer built from them. The comparer reads that
 * property from each row by reflection, using a static cache shared by every instance. Each
 * template factory builds a fresh control tree whose bindings resolve against the row's data
 * context.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using AutomaticEmailProcessor.ViewModels;

namespace AutomaticEmailProcessor.Views
{
    public partial class ProfileListView : UserControl
    {
        /// <summary>
        /// Orders rows first by IsActive, then by the chosen property, then by Name as a tie-break,
        /// and applies the direction only after the active split.
        /// </summary>
        private sealed class ActiveFirstColumnComparer : IComparer<object>
        {
            private readonly string _propertyPath;
            private readonly ListSortDirection _direction;

            /// <summary>
            /// Static, so a property lookup is done once per path across all comparers and sorts; a
            /// missing property is cached as null.
            /// </summary>
            private static readonly ConcurrentDictionary<string, PropertyInfo?> _propertyCache =
                new ConcurrentDictionary<string, PropertyInfo?>();

            public ActiveFirstColumnComparer(string propertyPath, ListSortDirection direction)
            {
                _propertyPath = propertyPath;
                _direction = direction;
            }

            public int Compare(object? x, object? y)
            {
                var a = x as ProfileItemViewModel;
                var b = y as ProfileItemViewModel;
                // Rows that are not profile view models compare equal, leaving their order to the
                // sort.
                if (a is null || b is null) return 0;

                // Active profiles always stay on top, whatever the direction.
                if (a.IsActive != b.IsActive)
                    return a.IsActive ? -1 : 1;

                // The Name tie-break is skipped when the sort path is the same one the name cell
                // binds its text to, since that path already decided the order.
                int c = CompareByProperty(a, b, _propertyPath);
                if (c == 0 && !string.Equals(_propertyPath, "UNREADABLE_1", StringComparison.Ordinal))
                    c = string.Compare(a.Name ?? string.Empty, b.Name ?? string.Empty, StringComparison.CurrentCultureIgnoreCase);

                // Negation happens after the IsActive check has returned, so active rows stay
                // first in both directions. For example, two inactive rows whose values compare as
                // 1 give -1 when descending.
                return _direction != ListSortDirection.Ascending ? -c : c;
            }

            private static int CompareByProperty(ProfileItemViewModel a, ProfileItemViewModel b, string propertyPath)
            {
                // An unknown path yields null and every pair compares equal, so only IsActive and
                // the Name tie-break order the rows.
                var property = _propertyCache.GetOrAdd(propertyPath, p => typeof(ProfileItemViewModel).GetProperty(p));
                if (property == null) return 0;

                object? left = property.GetValue(a);
                object? right = property.GetValue(b);
                if (left == null && right == null) return 0;
                // Null values sort after non-null ones when ascending; the caller's negation puts
                // them first when descending.
                if (left == null) return 1;
                if (right == null) return -1;

                if (left is string leftText && right is string rightText)
                    return string.Compare(leftText, rightText, StringComparison.CurrentCultureIgnoreCase);

                // Non-string values of matching types compare naturally, e.g. numbers or dates;
                // values that are not comparable count as equal.
                if (left is IComparable comparable)
                    return comparable.CompareTo(right);

                return 0;
            }
        }

        private sealed class ActiveFirstSortDescription : DataGridSortDescription
        {
            private readonly string _propertyPath;
            private readonly ListSortDirection _direction;
            private readonly ActiveFirstColumnComparer _comparer;

            public ActiveFirstSortDescription(string propertyPath, ListSortDirection direction)
            {
                _propertyPath = propertyPath;
                _direction = direction;
                _comparer = new ActiveFirstColumnComparer(propertyPath, direction);
            }

            public override ListSortDirection Direction => _direction;

            public override string PropertyPath => _propertyPath;

            public override IComparer<object> Comparer => _comparer;

            /// <summary>
            /// Returns a new description instead of changing this one, so the new comparer carries
            /// the flipped direction.
            /// </summary>
            public override DataGridSortDescription SwitchSortDirection()
            {
                var newDirection = _direction != ListSortDirection.Ascending
                    ? ListSortDirection.Ascending
                    : ListSortDirection.Descending;
                return new ActiveFirstSortDescription(_propertyPath, newDirection);
            }
        }

        /// <summary>
        /// Zero MinWidth and padding let the check box shrink to a narrow column, and its checked
        /// state is bound two ways through the row.
        /// </summary>
        private static Control BuildSelectionCellTemplate()
        {
            var checkBox = new CheckBox
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                MinWidth = 0,
                Padding = new Thickness(0, 0, 0, 0)
            };
            checkBox.Bind(CheckBox.IsCheckedProperty, new Binding("UNREADABLE_2"));
            return checkBox;
        }

        /// <summary>
        /// The tooltip sits on the panel, so it covers both the glyph and the name text.
        /// </summary>
        private static Control BuildNameCellTemplate()
        {
            var panel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 4,
                Margin = new Thickness(4, 0, 4, 0),
                VerticalAlignment = VerticalAlignment.Center
            };
            panel.Bind(ToolTip.TipProperty, new Binding("UNREADABLE_3"));

            var glyph = new TextBlock
            {
                Text = "UNREADABLE_4",
                FontFamily = new FontFamily("UNREADABLE_5"),
                FontSize = 12,
                Foreground = new ImmutableSolidColorBrush(0xFFC08A3A),
                VerticalAlignment = VerticalAlignment.Center
            };
            // The glyph is shown only while its bound value is true, leaving just the trimmed name
            // otherwise.
            glyph.Bind(Visual.IsVisibleProperty, new Binding("UNREADABLE_6"));
            panel.Children.Add(glyph);

            var text = new TextBlock
            {
                VerticalAlignment = VerticalAlignment.Center,
                TextTrimming = TextTrimming.CharacterEllipsis
            };
            text.Bind(TextBlock.TextProperty, new Binding("UNREADABLE_1"));
            panel.Children.Add(text);

            return panel;
        }

        /// <summary>
        /// One text block serves as both value and tooltip target, so a value cut off by the
        /// ellipsis can still be read in full.
        /// </summary>
        private static Control BuildTextCellTemplate()
        {
            var text = new TextBlock
            {
                FontFamily = new FontFamily("UNREADABLE_8"),
                Margin = new Thickness(4, 0, 4, 0),
                VerticalAlignment = VerticalAlignment.Center,
                TextTrimming = TextTrimming.CharacterEllipsis
            };
            text.Bind(TextBlock.TextProperty, new Binding("UNREADABLE_7"));
            text.Bind(ToolTip.TipProperty, new Binding("UNREADABLE_9"));
            return text;
        }

        /// <summary>
        /// Same layout as the name cell, with its own glyph colour and visibility binding; this
        /// text is not trimmed.
        /// </summary>
        private static Control BuildStatusCellTemplate()
        {
            var panel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 4,
                Margin = new Thickness(4, 0, 4, 0),
                VerticalAlignment = VerticalAlignment.Center
            };
            panel.Bind(ToolTip.TipProperty, new Binding("UNREADABLE_10"));

            var glyph = new TextBlock
            {
                Text = "UNREADABLE_4",
                FontFamily = new FontFamily("UNREADABLE_5"),
                FontSize = 12,
                Foreground = new ImmutableSolidColorBrush(0xFFE65100),
                VerticalAlignment = VerticalAlignment.Center
            };
            glyph.Bind(Visual.IsVisibleProperty, new Binding("UNREADABLE_11"));
            panel.Children.Add(glyph);

            var text = new TextBlock
            {
                VerticalAlignment = VerticalAlignment.Center
            };
            text.Bind(TextBlock.TextProperty, new Binding("UNREADABLE_12"));
            panel.Children.Add(text);

            return panel;
        }
    }
}
