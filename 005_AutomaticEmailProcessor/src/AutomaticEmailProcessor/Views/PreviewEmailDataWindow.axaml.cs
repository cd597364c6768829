/*
 * Shows an email preview's sender, recipient, subject, body and attachment name as editable text,
 * filled from a caller's PreviewEmailData object. On OK it writes every box back into that same
 * object and closes with result true. Cancel closes with false and changes nothing.
 */
using AutomaticEmailProcessor.Localization;
using CysaVik;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using Avalonia.Media;
using Avalonia.Layout;

namespace AutomaticEmailProcessor.Views;

public partial class PreviewEmailDataWindow : Window
{
    /// <summary>
    /// The caller's object, edited in place, so the caller reads results from the instance it
    /// passed in.
    /// </summary>
    private readonly PreviewEmailData _data;

    /// <summary>
    /// A new empty object makes every box show its placeholder text.
    /// </summary>
    public PreviewEmailDataWindow() : this(new PreviewEmailData()) { }

    public PreviewEmailDataWindow(PreviewEmailData data)
    {
        InitializeComponent();
        _data = data;

        // A null or empty value shows localized placeholder text instead, as do the six lines
        // below.
        SenderNameBox.Text = string.IsNullOrEmpty(data.SenderName) ? UIStrings.VorschauAbsendername : data.SenderName;
        SenderAddressBox.Text = string.IsNullOrEmpty(data.SenderAddress) ? UIStrings.VorschauAbsenderadresse : data.SenderAddress;
        RecipientNameBox.Text = string.IsNullOrEmpty(data.RecipientName) ? UIStrings.VorschauEmpfaengername : data.RecipientName;
        RecipientAddressBox.Text = string.IsNullOrEmpty(data.RecipientAddress) ? UIStrings.VorschauEmpfaengeradresse : data.RecipientAddress;
        SubjectBox.Text = string.IsNullOrEmpty(data.Subject) ? UIStrings.VorschauBetreff : data.Subject;
        MessageBodyBox.Text = string.IsNullOrEmpty(data.MessageBody) ? UIStrings.VorschauNachrichtentext : data.MessageBody;
        AttachmentFileNameBox.Text = string.IsNullOrEmpty(data.AttachmentFileName) ? UIStrings.VorschauAnlagendateiname : data.AttachmentFileName;
    }

    private void OnOkClick(object? sender, RoutedEventArgs e)
    {
        // A null box becomes an empty string; placeholder text left untouched is stored as the
        // value.
        _data.SenderName = SenderNameBox.Text ?? string.Empty;
        _data.SenderAddress = SenderAddressBox.Text ?? string.Empty;
        _data.RecipientName = RecipientNameBox.Text ?? string.Empty;
        _data.RecipientAddress = RecipientAddressBox.Text ?? string.Empty;
        _data.Subject = SubjectBox.Text ?? string.Empty;
        _data.MessageBody = MessageBodyBox.Text ?? string.Empty;
        _data.AttachmentFileName = AttachmentFileNameBox.Text ?? string.Empty;
        // The dialog result true tells the caller the data was updated.
        Close(true);
    }

    /// <summary>
    /// Closes with false and never touches _data, so the caller's object keeps its old values.
    /// </summary>
    private void OnCancelClick(object? sender, RoutedEventArgs e) => Close(false);
}
