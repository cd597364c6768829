using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

/// <summary>
/// Sub-view for the email header section.
/// Contains a master toggle (IsVisible binding) controlling visibility of email metadata fields
/// and a Felder (Fields) checkbox group.
/// </summary>
public partial class EmailHeaderOptionsView : UserControl
{
	public EmailHeaderOptionsView()
	{
		// Loads the AXAML markup for this view; without this call none of its child controls or
		// bindings are created.
		this.InitializeComponent();
	}
}

/// <summary>
/// Represents a row showing file name and path.
/// </summary>
public class ExampleFileRow
{
	public string FileName { get; set; }
	public string FilePath { get; set; }
	public bool IsMissing { get; set; }
}
