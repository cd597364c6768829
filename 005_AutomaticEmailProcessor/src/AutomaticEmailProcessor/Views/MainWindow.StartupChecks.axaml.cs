using Avalonia.Controls;
using AutomaticEmailProcessor.Services;
using AutomaticEmailProcessor.ViewModels;
using System;

namespace AutomaticEmailProcessor.Views
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// async void override: exceptions after an await are not caught by the caller, so the
        /// import step is wrapped in try/catch and a failed import still lets the license check
        /// run.
        /// </summary>
        protected override async void OnOpened(EventArgs e)
        {
            base.OnOpened(e);

            // Check for v3 auto-import before the license check
            try
            {
                // Awaited so the prompt finishes before the profile list reloads.
                await V3AutoImportChecker.PromptAsync(this);

                // Refresh profile list in case a profile was auto-imported
                if (DataContext is MainWindowViewModel mwvm)
                    mwvm.ProfileList?.ReloadProfiles();
            }
            catch { }

            // Run deferred startup license check after the window is visible.
            if (Avalonia.Application.Current is AutomaticEmailProcessor.App app)
                await app.RunLicenseStartupCheckIfPendingAsync();
        }
    }
}
