using System;
using System.Globalization;
using Avalonia.Data.Converters;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Converters;

// Displays a print margin stored in hundredths of an inch in the region's native
// length unit: millimetres for metric regions, inches otherwise. The stored integer
// is unchanged — only the conversion at the UI boundary depends on the setting.
public class PrintMarginUnitConverter : IValueConverter
{
	/// <summary>
	/// One inch is exactly 25.4 mm, so 100 hundredths give 25.4 mm; 0.254 is the per-hundredth
	/// factor.
	/// </summary>
	private const double cMmPerHundredthInch = 0.254; // 0.254 mm

	// Region by default; can be overridden at runtime.
	public static bool UsesMetric { get; set; } = GetRegionUsesMetric();

	private static bool GetRegionUsesMetric()
	{
		try
		{
			return RegionInfo.CurrentRegion.IsMetric;
		}
		catch
		{
			// If the current region cannot be read, metric is assumed.
			return true;
		}
	}

	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		// Non-integer sources yield null so the field shows empty.
		if (value is not int hundredthsOfInch)
		{
			return null;
		}

		// Example: 75 hundredths show as 19.1 mm or 0.75 in.
		return UsesMetric
			? (decimal)Math.Round(hundredthsOfInch * cMmPerHundredthInch, 1)
			: (decimal)Math.Round(hundredthsOfInch / 100d, 2);
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		// Accepts decimal or double input; anything else counts as zero.
		var number = value switch
		{
			decimal d => (double)d,
			double d => d,
			_ => 0d
		};
		// Negative margins are clamped to zero before storing.
		if (number < 0)
		{
			number = 0;
		}

		// Example: 19.1 mm gives 75 hundredths; 0.75 in gives 75.
		return UsesMetric
			? (int)Math.Round(number / cMmPerHundredthInch)
			: (int)Math.Round(number * 100d);
	}
}
