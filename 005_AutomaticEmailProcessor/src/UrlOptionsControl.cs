/*
 * User control for editing a download profile's URL prefixes and excluded URL parts.
 */
using System.Windows.Forms;

using CysaVik;

public sealed partial class UrlOptionsControl : UserControl, IProfileSettingsView
{
    public UrlOptionsControl()
    {
        InitializeComponent();
    }
}
