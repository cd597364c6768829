/*
 * Code-behind for a user control that only loads its markup-defined layout.
 */
using Avalonia.Controls;

namespace AutomaticEmailProcessor.Views.Options;

public partial class EMailKontenPage : UserControl
{
    public EMailKontenPage()
    {
        InitializeComponent();
    }
}
