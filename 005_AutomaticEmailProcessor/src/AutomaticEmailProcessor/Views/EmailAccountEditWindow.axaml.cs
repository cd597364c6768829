/*
 * Code-behind for the account edit dialog. OK validates the view model, asks about saving without
 * a Microsoft sign-in, may run the OAuth login, then applies the changes and closes with true.
 * Cancel closes with false. The test button opens a modal window on a temporary account from the
 * view model. Two flags shared across the awaits block a second OK run and any work after the
 * window has closed.
 */
using System;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.ViewModels;

namespace AutomaticEmailProcessor.Views;

/// <summary>
/// Dialog zum Bearbeiten eines E-Mail-Kontos. Die Felder werden über
/// <see cref="EmailAccountEditViewModel"/> gesteuert; diese Code-Behind-Datei dient der
/// Bindung zwischen XAML-Dialog und ViewModel sowie der Validierung beim Klick auf "OK".
/// </summary>
public partial class EmailAccountEditWindow : Window
{
    /// <summary>
    /// This flag stays set for the whole OK flow, so clicks made while its dialogs are awaited are
    /// ignored. The finally block resets it even if a step throws.
    /// </summary>
    private bool _okInProgress;
    private bool _closed;

    public EmailAccountEditWindow()
    {
        InitializeComponent();
    }

    protected override void OnClosed(EventArgs e)
    {
        // The flag is set on close and checked after each await, so a window closed in the
        // meantime is neither applied to nor closed again.
        _closed = true;
        base.OnClosed(e);
    }

    private async void OnOkClick(object? sender, RoutedEventArgs e)
    {
        if (_okInProgress || _closed)
        {
            return;
        }

        _okInProgress = true;
        try
        {
            await ConfirmAndApplyAsync();
        }
        finally
        {
            _okInProgress = false;
        }
    }

    private async Task ConfirmAndApplyAsync()
    {
        if (DataContext is EmailAccountEditViewModel vm)
        {
            var validationError = vm.Validate();
            if (!string.IsNullOrEmpty(validationError))
            {
                // On a validation error the dialog stays open, and the message goes to the shared
                // notification list.
                UINotificationItems.Instance.AddError(validationError, string.Empty, "EmailAccountEditWindow");
                return;
            }

            // Ohne Microsoft-Anmeldung vor dem Speichern nachfragen.
            if (!await vm.HasMicrosoftSignInAsync()
                && ServiceLocator.TryGet<DialogService>(out var dialogs))
            {
                var choice = await dialogs.ShowYesNoCancelAsync(
                    UIStrings.EA_Microsoft365Konto,
                    UIStrings.EA_OhneAnmeldungSpeichernWarnung,
                    yesLabel: UIStrings.EA_JetztAnmelden,
                    noLabel: UIStrings.OPT_TrotzdemSpeichern,
                    cancelLabel: UIStrings.Abbrechen,
                    owner: this);

                if (choice == YesNoCancelResult.Cancel)
                {
                    return;
                }

                // Yes runs the login before saving. No falls through and saves without a sign-in.
                if (choice == YesNoCancelResult.Yes)
                {
                    await vm.OAuthLoginCommand.ExecuteAsync(null);
                    if (_closed)
                    {
                        return;
                    }

                    if (!await vm.HasMicrosoftSignInAsync())
                    {
                        return; // weiterhin nicht angemeldet: im Dialog bleiben
                    }
                }
            }

            if (_closed)
            {
                return;
            }

            vm.ApplyToAccount();
        }

        // The result true goes to the caller of ShowDialog. This line is also reached, without
        // validation, when DataContext is not the view model.
        Close(true);
    }

    private void OnCancelClick(object? sender, RoutedEventArgs e) => Close(false);

    private async void OnTestMessageClick(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not EmailAccountEditViewModel vm)
        {
            return;
        }

        // The account passed to the test window comes from the view model's current state.
        var dialog = new TestMessageWindow(vm.BuildTemporaryAccount());
        await dialog.ShowDialog(this);
    }
}
