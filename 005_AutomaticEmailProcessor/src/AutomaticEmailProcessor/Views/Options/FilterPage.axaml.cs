/*
 * Avalonia user control whose constructor loads its markup-defined layout through
 * InitializeComponent.
 */
using Avalonia.Controls;

namespace AutomaticEmailProcessor.Views.Options
{
    public partial class FilterPage : UserControl
    {
        public FilterPage()
        {
            InitializeComponent();
        }
    }
}
