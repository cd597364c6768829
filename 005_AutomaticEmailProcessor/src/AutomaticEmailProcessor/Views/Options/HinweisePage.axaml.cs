/*
 * Avalonia options page whose constructor loads its XAML, then fills the display-mode combo box
 * with three localized notification choices.
 */
using Avalonia.Controls;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.Options;

public partial class HinweisePage : UserControl
{
    public HinweisePage()
    {
        InitializeComponent();
        // Clearing first drops any items declared in the XAML, so the combo holds just these three
        // entries, in this order.
        DisplayModeCombo.Items.Clear();
        DisplayModeCombo.Items.Add(UIStrings.UINotificationsDisplayModeNone);
        DisplayModeCombo.Items.Add(UIStrings.UINotificationsDisplayModeDialog);
        DisplayModeCombo.Items.Add(UIStrings.UINotificationsDisplayModeToast);
    }
}
