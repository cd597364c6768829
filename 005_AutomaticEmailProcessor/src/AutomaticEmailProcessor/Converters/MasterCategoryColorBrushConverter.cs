/*
 * Turns a color name into one of a fixed set of solid brushes for one-way Avalonia bindings. The
 * preset table and the fallback brush are built once, when the class is first used. Lookups ignore
 * case, and any value that is not a known non-empty string gets the fallback brush.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Media;

namespace AutomaticEmailProcessor.Converters;

public class MasterCategoryColorBrushConverter : IValueConverter
{
	// Brush returned for an empty or unknown color name.
	private static readonly IBrush CustomBrush = ToBrush("#91C550");

	// Brushes for every preset name accepted by MasterCategory.Color.
	private static readonly Dictionary<string, IBrush> Presets = new(StringComparer.OrdinalIgnoreCase)
	{
		["Red"] = ToBrush("#E6532A"),
		["Rust"] = ToBrush("#C2410C"),
		["Amber"] = ToBrush("#F59E0B"),
		["Gold"] = ToBrush("#F5B800"),
		["Orange"] = ToBrush("#FF841F"),
		["Yellow"] = ToBrush("#F4DD0F"),
		["Khaki"] = ToBrush("#D6BB6E"),
		["Fuchsia"] = ToBrush("#C0168F"),
		["Rose"] = ToBrush("#F06292"),
		["Sand"] = ToBrush("#CC9B5C"),
		["Spiced"] = ToBrush("#C97D1E"),
		["Maroon"] = ToBrush("#8E0E3A"),
		["Brown"] = ToBrush("#8D5A34"),
		["Green"] = ToBrush("#16A34A"),
		["Grass"] = ToBrush("#7BB864"),
		["Teal"] = ToBrush("#118390"),
		["Sage"] = ToBrush("#9CAE9C"),
		["Mint"] = ToBrush("#86D2B4"),
		["Olive"] = ToBrush("#688C59"),
		["Blue"] = ToBrush("#2563EB"),
		["BlueGreen"] = ToBrush("#0890B0"),
		["Powder"] = ToBrush("#A4CDE9"),
		["Ocean"] = ToBrush("#2E7E97"),
		["Azure"] = ToBrush("#3433FF"),
		["Navy"] = ToBrush("#1E3A5F"),
	};

	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		// Null and non-string values fail the pattern and land here too.
		if (value is not string name || string.IsNullOrEmpty(name))
		{
			return CustomBrush;
		}

		// For example, "teal" finds the "Teal" entry because the dictionary compares ordinal
		// ignoring case, while "Purple" falls back to CustomBrush.
		return Presets.TryGetValue(name, out var brush) ? brush : CustomBrush;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		// Throwing means a two-way binding on this converter fails when writing back.
		throw new NotSupportedException();
	}

	/// <summary>
	/// Every call returns one of these static instances, so a single immutable brush is shared by
	/// all bindings.
	/// </summary>
	private static IBrush ToBrush(string hex)
		=> new Avalonia.Media.Immutable.ImmutableSolidColorBrush(Color.Parse(hex));
}
