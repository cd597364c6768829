using Avalonia.Controls;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

/// <summary>
/// Download task page.
/// </summary>
public partial class PS_TaskDownloadPage : UserControl
{
    public PS_TaskDownloadPage()
    {
        // Loads the paired AXAML markup; without it the page shows nothing.
        InitializeComponent();
    }
}
