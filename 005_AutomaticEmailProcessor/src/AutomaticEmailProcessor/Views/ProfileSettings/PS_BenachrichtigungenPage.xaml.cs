/*
 * Code-behind for a notification settings page bound to a NotificationSettings DataContext, with
 * an optional General object that supplies the profile's inactivity mode. Changes to the
 * DataContext, to General, to the inactivity check box and to the recipients text all lead to
 * SyncInactivityUi and the two warning updaters. These recompute the controls from the settings,
 * the global Options.Instance and the stored email accounts. The _syncingInactivity flag stops
 * control updates made by code from being written back into the settings. Other handlers edit
 * notification text templates in a dialog, pick recipients, and choose or test a sound file.
 */
using System;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

public partial class PS_BenachrichtigungenPage : UserControl
{
    /// <summary>
    /// Profile object whose InactivityMode and InactivityDays set the check box label and whether
    /// it is enabled; while null, the mode never counts as Off.
    /// </summary>
    private General? _general;
    /// <summary>
    /// True only while SyncInactivityUi assigns control values, so the IsCheckedChanged raised by
    /// that assignment is ignored by OnInactivityCheckChanged.
    /// </summary>
    private bool _syncingInactivity;

    public PS_BenachrichtigungenPage()
    {
        InitializeComponent();

        // Reacts to every Text change, so the warning follows each keystroke.
        InactivityRecipients.PropertyChanged += (_, e) =>
        {
            if (e.Property == TextBox.TextProperty)
                UpdateInactivityRecipientsWarning();
        };

        InactivityCheck.IsCheckedChanged += (_, _) =>
        {
            // The new value must be stored first, because the warning reads ns.InactivityNotify
            // through IsInactivityMailEffective.
            OnInactivityCheckChanged();
            UpdateInactivityRecipientsWarning();
        };

        DataContextChanged += (_, _) =>
        {
            UpdateNoNotifAccountWarning();
            // The sync runs on both events and returns early while no NotificationSettings is
            // bound, so whichever event comes later fills the controls.
            SyncInactivityUi();
        };
        AttachedToVisualTree += (_, _) => SyncInactivityUi();
    }

    public General? General
    {
        get => _general;
        set
        {
            _general = value;
            // The mode and days change the label and the enablement, so a new General needs a
            // fresh sync.
            SyncInactivityUi();
        }
    }

    /// <summary>
    /// Whether an inactivity mail goes out for this profile: the profile's own switch, or the
    /// options' switch while the profile follows the options; never when the profile's
    /// inactivity check is off (as ProfileInactivityChecker.Resolve decides).
    /// </summary>
    private bool IsInactivityMailEffective(NotificationSettings? ns)
    {
        // With _general null the comparison is false, so only a missing ns makes this return false
        // here; for example, Default with Processing null yields false.
        if (ns == null || _general?.InactivityMode == ProfileInactivityMode.Off)
            return false;

        return ns.InactivityNotify switch
        {
            ProfileInactivityNotify.On => true,
            ProfileInactivityNotify.Off => false,
            _ => CysaVik.Options.Instance.Processing?.NotifyOnProfileInactivity == true
        };
    }

    /// <summary>
    /// Shows the inactivity notification state of the bound settings: the check box shows the
    /// effective value and can only be changed in the individual mode.
    /// </summary>
    private void SyncInactivityUi()
    {
        if (DataContext is not NotificationSettings ns)
            return;

        _syncingInactivity = true;
        try
        {
            bool individual = ns.InactivityNotify != ProfileInactivityNotify.Default;
            bool checkOff = _general?.InactivityMode == ProfileInactivityMode.Off;

            // Off gives the no-warning text, Custom formats the text with InactivityDays, and any
            // other mode or a null _general gives the plain text.
            InactivityCheck.Content = checkOff
                ? UIStrings.PS_AusbleibendeVerarbeitungKeineWarnung
                : _general?.InactivityMode == ProfileInactivityMode.Custom
                    ? string.Format(UIStrings.PS_AusbleibendeVerarbeitungMitFrist, _general.InactivityDays)
                    : UIStrings.PS_AusbleibendeVerarbeitung;
            InactivityCheck.IsChecked = IsInactivityMailEffective(ns);
            // In Default mode the box only mirrors the options' value, so it is editable just in
            // individual mode.
            InactivityCheck.IsEnabled = individual && !checkOff;
            InactivityNotifyModeButton.Content = individual ? UIStrings.PS_Individuell : UIStrings.PS_GemaessOptionen;
            InactivityRecipientsRow.IsEnabled = !checkOff;
        }
        finally
        {
            _syncingInactivity = false;
        }

        // Runs after the flag is cleared, so it sees the final state.
        UpdateInactivityRecipientsWarning();
    }

    private void OnInactivityCheckChanged()
    {
        if (_syncingInactivity || DataContext is not NotificationSettings ns)
            return;
        // In Default mode the value belongs to the options, so a check change stores nothing.
        if (ns.InactivityNotify == ProfileInactivityNotify.Default)
            return;

        ns.InactivityNotify = InactivityCheck.IsChecked == true
            ? ProfileInactivityNotify.On
            : ProfileInactivityNotify.Off;
        UpdateNoNotifAccountWarning();
    }

    private void OnInactivityNotifyModeClick(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not NotificationSettings ns)
            return;

        // A new menu is built on each click, and its item handlers capture the ns that was bound
        // when it opened.
        var menu = new MenuFlyout();

        var inheritItem = new MenuItem { Header = UIStrings.PS_GemaessOptionen };
        inheritItem.Click += (_, _) => SetInactivityNotifyMode(ns, individual: false);

        var individualItem = new MenuItem { Header = UIStrings.PS_Individuell };
        individualItem.Click += (_, _) => SetInactivityNotifyMode(ns, individual: true);

        menu.Items.Add(inheritItem);
        menu.Items.Add(individualItem);
        menu.ShowAt(InactivityNotifyModeButton);
    }

    public void SetInactivityNotifyMode(NotificationSettings? ns, bool individual)
    {
        if (ns == null)
            return;

        // Switching to individual keeps an existing On or Off. From Default it copies the options'
        // current value, so the shown state does not flip; for example, NotifyOnProfileInactivity
        // true gives On.
        if (!individual)
        {
            ns.InactivityNotify = ProfileInactivityNotify.Default;
        }
        else if (ns.InactivityNotify == ProfileInactivityNotify.Default)
        {
            ns.InactivityNotify = CysaVik.Options.Instance.Processing?.NotifyOnProfileInactivity == true
                ? ProfileInactivityNotify.On
                : ProfileInactivityNotify.Off;
        }

        SyncInactivityUi();
        UpdateNoNotifAccountWarning();
    }

    private void UpdateInactivityRecipientsWarning()
    {
        if (InactivityRecipientsWarning == null)
            return;

        // Warns only when a mail would go out but neither the profile's recipients nor the
        // options' fallback recipients are set.
        bool mailEffective = IsInactivityMailEffective(DataContext as NotificationSettings);
        bool profileEmpty = string.IsNullOrWhiteSpace(InactivityRecipients?.Text);
        bool serverFallbackEmpty = string.IsNullOrWhiteSpace(
            CysaVik.Options.Instance.Processing?.RecipientsOnProfileInactivity);

        InactivityRecipientsWarning.IsVisible = mailEffective && profileEmpty && serverFallbackEmpty;
    }

    private void OnNotifyToggleClick(object? sender, RoutedEventArgs e)
    {
        UpdateNoNotifAccountWarning();
    }

    private async void OnEditNotificationText(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not NotificationSettings settings)
            return;

        if (sender is not Button btn || btn.Tag is not string mode)
            return;

        // The button's Tag picks the template: "error", "missing", and any other string falls back
        // to success.
        var (template, title, kind) = mode switch
        {
            "error" => (settings.TemplateOnError, UIStrings.PS_FehlerBeiVerarbeitung, NotificationKind.Error),
            "missing" => (settings.TemplateOnMissingAttachments, UIStrings.PS_AnhangFehlt, NotificationKind.MissingAttachments),
            _ => (settings.TemplateOnSuccess, UIStrings.PS_ErfolgreicheVerarbeitung, NotificationKind.Success)
        };

        if (template == null)
            return;

        if (TopLevel.GetTopLevel(this) is not Window window)
            return;

        var dialog = new NotificationTextWindow(template, title, kind);
        await dialog.ShowDialog(window);

        // Copies the edited template's Subject and Body into the other non-null templates;
        // ReferenceEquals skips the edited one itself.
        if (dialog.Saved && dialog.ApplyToAll)
        {
            foreach (var t in new[] { settings.TemplateOnSuccess, settings.TemplateOnError, settings.TemplateOnMissingAttachments })
            {
                if (t == null || ReferenceEquals(t, template))
                    continue;
                t.Subject = template.Subject;
                t.Body = template.Body;
            }
        }
    }

    private void UpdateNoNotifAccountWarning()
    {
        if (NoNotifAccountWarning == null)
            return;

        // True if any kind of notification, including the effective inactivity mail, would be
        // sent; false when nothing is bound.
        bool willNotify =
            DataContext is NotificationSettings ns
            && (ns.NotifyOnSuccess || ns.NotifyOnError || ns.NotifyOnMissingAttachments
                || IsInactivityMailEffective(ns));

        bool MailAccountExist = false;
        // An account counts only when its ID is set, is not Guid.Empty and is found in
        // EmailAccounts.Load().
        if (CysaVik.Options.Instance.EmailNotifications?.EmailAccountId is { } accountId && accountId != Guid.Empty)
            MailAccountExist = EmailAccounts.Load().GetById(accountId) != null;

        NoNotifAccountWarning.IsVisible = willNotify && !MailAccountExist;
    }

    private void OnPickRecipient(object? sender, RoutedEventArgs e)
    {
        // Forwards the event unchanged to the shared picker.
        RecipientHistoryPicker.OnPickRecipient(sender, e);
    }

    private async void OnBrowseSound(object? sender, RoutedEventArgs e)
    {
        var top = TopLevel.GetTopLevel(this);
        if (top == null)
            return;

        var files = await top.StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions
        {
            Title = UIStrings.OB_SoundDateiAuswaehlen,
            AllowMultiple = false,
            FileTypeFilter = new[]
            {
                new FilePickerFileType(UIStrings.OB_FileType_SoundDateien) { Patterns = new[] { "*.wav" } },
                new FilePickerFileType(UIStrings.OB_FileType_AlleDateien) { Patterns = new[] { "*.*" } }
            }
        });

        // A cancelled picker returns an empty list. Otherwise the first file's local path is
        // stored, shown in the box, and an earlier test error is hidden.
        if (files.Count > 0 && DataContext is NotificationSettings ns)
        {
            ns.SoundFilePath = files[0].Path.LocalPath;
            SoundFileBox.Text = ns.SoundFilePath;
            SoundTestHint.IsVisible = false;
        }
    }

    private void OnTestSound(object? sender, RoutedEventArgs e)
    {
        // Tests the box text, trimmed, so a typed path is tested as well as a picked one.
        var path = SoundFileBox.Text?.Trim() ?? string.Empty;
        if (path.Length == 0)
            return;

        // A non-null result is error text, shown in the hint; null hides the hint.
        var error = NotificationSoundPlayer.PlayForTest(path);
        SoundTestHint.IsVisible = error != null;
        if (error != null)
            SoundTestHint.Text = error;
    }
}
