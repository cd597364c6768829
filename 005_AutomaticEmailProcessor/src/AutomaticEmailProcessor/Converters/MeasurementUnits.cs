using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Converters;

// Numeric UI fields are converted through PrintMarginUnitConverter. Labels with no value
// attached cannot reference the converter and have to decide between the two fixed-unit
// key variants.
public static class MeasurementUnits
{
	/// <summary>
	/// Follows the same UsesMetric setting as the converter so the label unit matches the displayed
	/// numbers.
	/// </summary>
	public static string PrintMarginLabel
		=> PrintMarginUnitConverter.UsesMetric ? UIStrings.TP_Raender : UIStrings.TP_RaenderZoll;
}
