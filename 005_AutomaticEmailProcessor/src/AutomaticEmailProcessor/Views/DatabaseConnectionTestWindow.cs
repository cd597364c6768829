/*
 * Runs one database connection test when the window opens, using the server, authentication,
 * credentials and database name captured by the constructor, and shows the result in the dialog.
 * Once the test's await completes, the outcome is applied on the UI thread. That update happens
 * only if the window has not been closed in the meantime. The close button and the closing event
 * share one cancellation source with the running test. The _finished and _windowClosed flags tell
 * the three handlers which of them still has work to do.
 */
using System;
using System.Threading;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Media;
using Avalonia.Threading;
using CysaVik;
using static AutomaticEmailProcessor.Localization.UIStrings;

namespace AutomaticEmailProcessor.Views
{
    /// <summary>
    /// Modal window that performs a single database connection test in the
    /// background and reports the outcome inside the dialog itself.
    /// </summary>
    public partial class DatabaseConnectionTestWindow : Window
    {
        private readonly SQLServerInfo _serverInfo;
        private readonly SQLServerSettings.Authentifications _authentication;
        private readonly string _userName;
        private readonly string _plainPassword;
        private readonly string _databaseName;

        /// <summary>
        /// Passed to the test as its token. Cancelled by whichever close path runs first, and
        /// disposed in OnClosing.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        private bool _finished;
        /// <summary>
        /// Set when closing starts, so a test result that arrives late does not touch a closed
        /// window.
        /// </summary>
        private bool _windowClosed;

        // Required by AvaloniaXamlLoader for XAML loading.
        public DatabaseConnectionTestWindow()
        {
            InitializeComponent();
        }

        /// <param name="serverInfo">Server information.</param>
        /// <param name="authentication">Authentication mode.</param>
        /// <param name="userName">Database user name (only used for the associated accounts).</param>
        /// <param name="plainPassword">Plain password (only used for the associated accounts).</param>
        /// <param name="databaseName">Database name.</param>
        public DatabaseConnectionTestWindow(SQLServerInfo serverInfo,
                SQLServerSettings.Authentifications authentication,
                string userName,
                string plainPassword,
                string databaseName) : this()
        {
            _serverInfo = serverInfo;
            _authentication = authentication;
            _userName = userName;
            _plainPassword = plainPassword;
            _databaseName = databaseName;

            StatusText.Text = EA_Teste;

            // The test starts only after the window is shown, not in the constructor.
            Opened += OnOpened;
            Closing += OnClosing;
        }

        private async void OnOpened(object sender, EventArgs e)
        {
            var (success, detail) = await SQLServerInfo.TestConnectionAsync(_serverInfo,
                _authentication, _userName, _plainPassword, _databaseName, _cts.Token);

            // Status, progress bar and button changes must run on the UI thread.
            await Dispatcher.UIThread.InvokeAsync(() =>
            {
                if (_windowClosed)
                    return;

                // Once set, pressing the button just closes the window and no longer cancels the
                // test.
                _finished = true;
                BusyBar.IsIndeterminate = false;
                BusyBar.IsVisible = false;
                CloseButton.Content = DB_Schliessen;

                if (success)
                {
                    StatusText.Text = EA_VerbindungOK;
                    StatusText.Foreground = Brushes.Green;
                }
                else
                {
                    StatusText.Text = DB_TestFehlgeschlagen;
                    StatusText.Foreground = Brushes.OrangeRed;
                    // A failure with an empty detail shows only the general failure text.
                    if (!string.IsNullOrEmpty(detail))
                    {
                        DetailText.Text = detail;
                        DetailText.IsVisible = true;
                    }
                }
            });
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            // Cancels only a test that is still running.
            if (!_finished && !_cts.IsCancellationRequested)
                _cts.Cancel();

            Close();
        }

        private void OnClosing(object sender, WindowClosingEventArgs e)
        {
            // Set before cancelling, so a pending result callback returns early.
            _windowClosed = true;

            if (!_cts.IsCancellationRequested)
                _cts.Cancel();

            // Disposed here because no handler uses the source after closing.
            _cts.Dispose();
        }
    }
}
