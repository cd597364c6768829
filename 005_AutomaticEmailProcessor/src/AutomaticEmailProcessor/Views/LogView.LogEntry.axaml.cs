/*
 * Builds the visual for one log entry in code: a bordered two-column grid with a bold title and a
 * smaller, dimmer detail line on the left and a button on the right. The texts and the button's
 * command come from bindings against the entry's data context, and the border brush from a
 * resource lookup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views;

public partial class LogView : UserControl
{
	/// <summary>
	/// Baut die Darstellung eines einzelnen Log-Eintrags
	/// </summary>
	private static Control BuildLogEntry()
	{
		// Only the bottom edge is drawn, so stacked entries are separated by a single line.
		var border = new Border
		{
			BorderThickness = new Thickness(0, 0, 0, 1),
			Padding = new Thickness(10, 8, 10, 8)
		};
		// A resource observable is used so the brush follows later resource changes instead of
		// being fixed once.
		border.Bind(Border.BorderBrushProperty, border.GetResourceObservable(""));

		// The star column takes all remaining width and the auto column fits the button, which
		// keeps the button at the right edge.
		var grid = new Grid
		{
			ColumnDefinitions = new ColumnDefinitions
			{
				new ColumnDefinition(new GridLength(1, GridUnitType.Star)),
				new ColumnDefinition(new GridLength(0, GridUnitType.Auto))
			},
			VerticalAlignment = VerticalAlignment.Center
		};
		border.Child = grid;

		var textPanel = new StackPanel
		{
			Spacing = 2
		};
		Grid.SetColumn(textPanel, 0);
		grid.Children.Add(textPanel);

		var titleText = new TextBlock
		{
			FontWeight = FontWeight.SemiBold
		};
		titleText.Bind(TextBlock.TextProperty, new Binding(""));
		textPanel.Children.Add(titleText);

		var detailText = new TextBlock
		{
			Opacity = 0.6,
			FontSize = 11
		};
		detailText.Bind(TextBlock.TextProperty, new Binding(""));
		textPanel.Children.Add(detailText);

		// The label is a fixed localized string; only the command is bound.
		var linkButton = new Button
		{
			Content = UIStrings.LV_NichtVerknuepftZumProfil,
			Padding = new Thickness(10, 4, 10, 4)
		};
		Grid.SetColumn(linkButton, 1);
		linkButton.Bind(Button.CommandProperty, new Binding(""));
		grid.Children.Add(linkButton);

		return border;
	}
}
