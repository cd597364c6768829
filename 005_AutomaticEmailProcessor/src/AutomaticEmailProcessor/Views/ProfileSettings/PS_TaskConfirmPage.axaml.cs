/*
 * Binds the URL prefix box to the UrlPrefix of a TaskSettingsConfirm data context through
 * PlaceholderHelper, attaching again each time the data context changes to such settings.
 */
using Avalonia.Controls;
using CysaVik;

namespace AutomaticEmailProcessor.Views.ProfileSettings
{
    public partial class PS_TaskConfirmPage : UserControl
    {
        public PS_TaskConfirmPage()
        {
            InitializeComponent();

            DataContextChanged += (s, e) =>
            {
                var settings = DataContext as TaskSettingsConfirm;
                if (settings != null)
                {
                    PlaceholderHelper.AttachMappingTextBox(UrlPrefixBox,
                        () => settings.UrlPrefix,
                        v => settings.UrlPrefix = v);
                }
            };
        }
    }
}
