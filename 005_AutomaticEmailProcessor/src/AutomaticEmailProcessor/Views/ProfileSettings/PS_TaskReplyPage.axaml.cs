/*
 * Edits the reply settings of a task, held in a TaskSettingsReply data context, for three reply
 * conditions: attachment count, successful processing and missing attachment. When the data
 * context changes, the controls are filled from the model while a flag mutes the change handlers.
 * After that, each checkbox, combo and number edit writes straight back to the model. Each
 * condition's checkbox also enables or disables that condition's dependent controls. Each
 * configure button opens a ReplyConfigWindow as a modal dialog over the owning window and copies
 * its result into the matching condition.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_TaskReplyPage : UserControl
{
    /// <summary>
    /// True only while the controls are being filled from the model, so that the change events this
    /// raises are not written back into the model they were just read from.
    /// </summary>
    private bool _suppressEvents;

    public PS_TaskReplyPage()
    {
        InitializeComponent();

        // Each item's Tag holds the enum value that OnOperatorChanged reads back, while the label
        // is localized.
        OperatorCombo.Items.Add(new ComboBoxItem { Content = UIStrings.AR_Kleiner,   Tag = AttachmentCountReplyCondition.ComparisonOperators.LowerThan });
        OperatorCombo.Items.Add(new ComboBoxItem { Content = UIStrings.AR_Ungleich,  Tag = AttachmentCountReplyCondition.ComparisonOperators.NotEqualTo });
        OperatorCombo.Items.Add(new ComboBoxItem { Content = UIStrings.AR_Groesser,  Tag = AttachmentCountReplyCondition.ComparisonOperators.GreaterThan });

        DataContextChanged += (_, _) =>
        {
            // Any other data context, including null, leaves the controls as they are.
            if (DataContext is not TaskSettingsReply data)
                return;

            _suppressEvents = true;
            AttachmentCountCheck.IsChecked = data.ReplyIfAttachmentCount.Active;
            // The enum's numeric value is used directly as the combo index, so the items above
            // must be added in the same order as the enum's values for the right operator to be
            // shown.
            OperatorCombo.SelectedIndex = (int)data.ReplyIfAttachmentCount.Operator;
            AttachmentCountValue.Value = data.ReplyIfAttachmentCount.Value;
            // The Update* calls are needed here because the checked handlers return early while
            // events are muted, so they would not set the enabled state during loading.
            UpdateAttachmentCountEnabled(data.ReplyIfAttachmentCount.Active);
            ProcessingSuccessCheck.IsChecked = data.ReplyIfProcessingSuccessful.Active;
            UpdateProcessingSuccessEnabled(data.ReplyIfProcessingSuccessful.Active);
            AttachmentMissingCheck.IsChecked = data.ReplyIfAttachmentIsMissing.Active;
            UpdateAttachmentMissingEnabled(data.ReplyIfAttachmentIsMissing.Active);
            // Cleared only after every control is set, so user edits from now on reach the model.
            _suppressEvents = false;
        };
    }

    private void UpdateAttachmentCountEnabled(bool enabled)
    {
        OperatorCombo.IsEnabled = enabled;
        AttachmentCountValue.IsEnabled = enabled;
        ConfigAttachmentCountBtn.IsEnabled = enabled;
    }

    private void OnAttachmentCountCheckChanged(object? sender, RoutedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsReply data) return;
        // Reads the sender instead of AttachmentCountCheck by name, so the handler works for
        // whichever CheckBox raised it.
        if (sender is not CheckBox cb) return;

        // IsChecked is nullable, and an indeterminate (null) state counts as unchecked.
        bool isChecked = cb.IsChecked == true;
        data.ReplyIfAttachmentCount.Active = isChecked;
        UpdateAttachmentCountEnabled(isChecked);
    }

    /// <summary>
    /// Handles changes to the selected comparison operator by updating the <c>Operator</c> property
    /// of the <c>ReplyIfAttachmentCount</c> setting within the current task's reply configuration.
    /// </summary>
    /// <remarks>
    /// This method is invoked when the user changes the selection in the operator combo box.
    /// It updates the model property only when the event is not suppressed.
    /// </remarks>
    private void OnOperatorChanged(object? sender, SelectionChangedEventArgs e)
    {
        // Setting SelectedIndex during loading raises this event, which the flag ignores.
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsReply data) return;

        // An item without an operator Tag, or no selection, leaves the model's operator unchanged.
        if (OperatorCombo.SelectedItem is ComboBoxItem item &&
            item.Tag is AttachmentCountReplyCondition.ComparisonOperators op)
            data.ReplyIfAttachmentCount.Operator = op;
    }

    private void OnAttachmentCountValueChanged(object? sender, NumericUpDownValueChangedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsReply data) return;
        // A cleared field (null) leaves the stored count as it was. The decimal is cast to int,
        // which truncates, so 2.7 is stored as 2.
        if (AttachmentCountValue.Value.HasValue)
            data.ReplyIfAttachmentCount.Value = (int)AttachmentCountValue.Value.Value;
    }

    /// <summary>
    /// The three OnConfigure* handlers follow the same steps, each for its own condition. They do
    /// not check the flag, because they run only from button clicks.
    /// </summary>
    private async void OnConfigureAttachmentCount(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not TaskSettingsReply rp) return;
        var window = new ReplyConfigWindow(rp.ReplyIfAttachmentCount);
        // Without a Window as top level, the handler returns before the dialog is shown and
        // nothing changes.
        if (TopLevel.GetTopLevel(this) is not Window owner) return;
        // The dialog's bool? return value is ignored. Only window.Result decides whether anything
        // is applied.
        await window.ShowDialog<bool?>(owner);
        // A null Result leaves the condition untouched.
        if (window.Result is not null)
            ApplyConditionResult(rp.ReplyIfAttachmentCount, window.Result);
    }

    private void UpdateProcessingSuccessEnabled(bool enabled) =>
        ConfigProcessingSuccessBtn.IsEnabled = enabled;

    private void OnProcessingSuccessCheckChanged(object? sender, RoutedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsReply data) return;
        if (sender is not CheckBox cb) return;
        bool active = cb.IsChecked == true;
        data.ReplyIfProcessingSuccessful.Active = active;
        UpdateProcessingSuccessEnabled(active);
    }

    private async void OnConfigureProcessingSuccess(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not TaskSettingsReply rp) return;
        var window = new ReplyConfigWindow(rp.ReplyIfProcessingSuccessful);
        if (TopLevel.GetTopLevel(this) is not Window owner) return;
        await window.ShowDialog<bool?>(owner);
        if (window.Result is not null)
            ApplyConditionResult(rp.ReplyIfProcessingSuccessful, window.Result);
    }

    private void UpdateAttachmentMissingEnabled(bool enabled) =>
        ConfigAttachmentMissingBtn.IsEnabled = enabled;

    private void OnAttachmentMissingCheckChanged(object? sender, RoutedEventArgs e)
    {
        if (_suppressEvents) return;
        if (DataContext is not TaskSettingsReply data) return;
        if (sender is not CheckBox cb) return;
        bool active = cb.IsChecked == true;
        data.ReplyIfAttachmentIsMissing.Active = active;
        UpdateAttachmentMissingEnabled(active);
    }

    private async void OnConfigureAttachmentMissing(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not TaskSettingsReply rp) return;
        var window = new ReplyConfigWindow(rp.ReplyIfAttachmentIsMissing);
        if (TopLevel.GetTopLevel(this) is not Window owner) return;
        await window.ShowDialog<bool?>(owner);
        if (window.Result is not null)
            ApplyConditionResult(rp.ReplyIfAttachmentIsMissing, window.Result);
    }

    /// <summary>
    /// Copies the configuration result from the source ReplyConditionSettings to the target ReplyConditionSettings.
    /// </summary>
    /// <remarks>
    /// This method transfers all relevant property values from the provided source object to the target
    /// object, for example after a user completes a configuration dialog.
    /// </remarks>
    /// <param name="target">The ReplyConditionSettings instance to update with new configuration values.</param>
    /// <param name="source">The ReplyConditionSettings instance containing the configuration values to apply.</param>
    private static void ApplyConditionResult(
        ReplyConditionSettings target,
        ReplyConditionSettings source)
    {
        // Active, and for the attachment-count condition Operator and Value, are not copied, so
        // settings made on this page are kept after the dialog.
        target.ReplyText                    = source.ReplyText;
        target.ReplyTextOutsideBusinessHours = source.ReplyTextOutsideBusinessHours;
        target.BusinessHoursSource          = source.BusinessHoursSource;
        target.BusinessDays                 = source.BusinessDays;
        target.EmailAccountId               = source.EmailAccountId;
        target.ForceHTMLFormat              = source.ForceHTMLFormat;
        target.RemoveRepliedStatus          = source.RemoveRepliedStatus;
    }
}
