/*
 * Runs a link-editing job for one account in the background and shows its progress, sorting each
 * processed item into one of three grids. Opening the window starts RunAsync, which runs a
 * LinkEditor on the thread pool. Its item and progress callbacks post UI updates through the
 * dispatcher. The _isRunning flag is shared by the run, the action button and closing: while it is
 * set, clicking or closing requests cancellation instead of closing the window.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Threading;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.Services;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace AutomaticEmailProcessor.Views
{
    public partial class LinkEditorProgressWindow : Window
    {
        private readonly LinkEditingInfo _config;
        private readonly EmailAccountSettings _account;
        /// <summary>
        /// Created fresh by each RunAsync call and cancelled from the button or close handlers;
        /// stays null until the window has opened.
        /// </summary>
        private CancellationTokenSource? _cts;
        /// <summary>
        /// Read and written only on the UI thread; it decides whether the action button and the
        /// close request cancel the job or close the window.
        /// </summary>
        private bool _isRunning;
        /// <summary>
        /// Bound to the grids in the constructor, so adding an item here shows it at once; the
        /// counts also feed the tab headers.
        /// </summary>
        private readonly System.Collections.ObjectModel.ObservableCollection<LinkEditingStatusInfo> _successItems = new();
        private readonly System.Collections.ObjectModel.ObservableCollection<LinkEditingStatusInfo> _missingItems = new();
        private readonly System.Collections.ObjectModel.ObservableCollection<LinkEditingStatusInfo> _errorItems = new();

        public LinkEditorProgressWindow() => InitializeComponent();

        public LinkEditorProgressWindow(LinkEditingInfo config, EmailAccountSettings account) : this()
        {
            _config = config;
            _account = account;
            WindowSizeHelper.Restore(this);

            SuccessGrid.ItemsSource = _successItems;
            MissingGrid.ItemsSource = _missingItems;
            ErrorGrid.ItemsSource = _errorItems;
        }

        /// <summary>
        /// async void, so the run starts as soon as the window is shown; RunAsync catches its own
        /// exceptions.
        /// </summary>
        protected override async void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
            await RunAsync();
        }

        private async Task RunAsync()
        {
            _isRunning = true;
            _cts = new CancellationTokenSource();
            // The total is not known yet, so an empty string fills the second slot and the bar
            // stays indeterminate.
            StatusText.Text = string.Format(UIStrings.LEP_Fortschritt, 0, "");
            ProgressBar.IsIndeterminate = true;

            try
            {
                string encryptionPassword = PasswordManager.GetEncryptionPassPhrase();

                var editor = new LinkEditor(_config, _account, encryptionPassword);
                // Task.Run unwraps the task returned by ExecuteAsync, so this awaits the whole job
                // and not just its start on a worker thread.
                LinkEditingResult result = await Task.Run(() =>
                    editor.ExecuteAsync(
                        item => OnItemProcessed(item),
                        (current, total) => OnProgress(current, total),
                        _cts.Token));

                await Dispatcher.UIThread.InvokeAsync(() =>
                {
                    _isRunning = false;
                    ProgressBar.IsIndeterminate = false;
                    // Fills the bar on completion, and also after a cancellation that stopped
                    // short of the total.
                    ProgressBar.Value = ProgressBar.Maximum;

                    if (result.WasCancelled)
                    {
                        StatusText.Text = UIStrings.LEP_Abgebrochen;
                    }
                    else
                    {
                        StatusText.Text = string.Format(UIStrings.LEP_Zusammenfassung,
                            result.SuccessCount,
                            result.FileMissingCount,
                            result.ErrorCount);
                    }

                    SummaryText.Text = $"{result.TotalProcessed} {UIStrings.LEP_Verarbeitet}";
                    ActionButton.Content = UIStrings.LEP_Schliessen;
                    UpdateTabHeaders();
                });
            }
            catch (Exception ex)
            {
                // Only the status text and button change here; items already sorted into the grids
                // and their counts stay visible.
                await Dispatcher.UIThread.InvokeAsync(() =>
                {
                    _isRunning = false;
                    ProgressBar.IsIndeterminate = false;
                    StatusText.Text = $"{UIStrings.FehlerPrefix}{ex.Message}";
                    ActionButton.Content = UIStrings.LEP_Schliessen;
                });
            }
        }

        private void OnItemProcessed(LinkEditingStatusInfo item)
        {
            // Fire-and-forget post, because the callback runs on a worker thread and the
            // observable collections must be changed on the UI thread.
            Dispatcher.UIThread.InvokeAsync(() =>
            {
                switch (item.Status)
                {
                    case LinkEditingResultStatus.Success:
                        _successItems.Add(item);
                        break;
                    case LinkEditingResultStatus.FileMissing:
                        _missingItems.Add(item);
                        break;
                    case LinkEditingResultStatus.Error:
                        _errorItems.Add(item);
                        break;
                }
                UpdateTabHeaders();
            });
        }

        private void OnProgress(int current, int total)
        {
            Dispatcher.UIThread.InvokeAsync(() =>
            {
                // With a total of 0 the bar stays indeterminate; for current 3 and total 10,
                // Maximum becomes 10 and Value becomes 3.
                if (total > 0)
                {
                    ProgressBar.IsIndeterminate = false;
                    ProgressBar.Maximum = total;
                    ProgressBar.Value = current;
                }
                StatusText.Text = string.Format(UIStrings.LEP_Fortschritt, current, total);
            });
        }

        private void UpdateTabHeaders()
        {
            SuccessTab.Header = $"{UIStrings.LEP_Erfolgreich} ({_successItems.Count})";
            MissingTab.Header = $"{UIStrings.LEP_DateiFehlt} ({_missingItems.Count})";
            ErrorTab.Header = $"{UIStrings.LEP_Fehler} ({_errorItems.Count})";
        }

        private void OnActionClick(object? sender, RoutedEventArgs e)
        {
            // While running, the button only requests cancellation; the run's completion path then
            // relabels it as a close button.
            if (_isRunning)
            {
                _cts?.Cancel();
            }
            else
            {
                Close();
            }
        }

        protected override void OnClosing(WindowClosingEventArgs e)
        {
            if (_isRunning)
            {
                _cts?.Cancel();
                // Closing is vetoed while the job runs, so the window stays open until the run
                // ends and reports its result; the size is saved only on a real close.
                e.Cancel = true;
            }
            else
            {
                WindowSizeHelper.Save(this);
                base.OnClosing(e);
            }
        }
    }
}
