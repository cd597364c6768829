/*
 * Window for the email accounts that restores its stored size when created and stores it again
 * when closing, so the size carries over between openings.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace AutomaticEmailProcessor.Views
{
    /// <summary>
    /// Window für die Verwaltung der Email-Konten.
    /// </summary>
    public partial class EmailAccountsWindow : Window
    {
        public EmailAccountsWindow()
        {
            InitializeComponent();
            Services.WindowSizeHelper.Restore(this);
        }

        protected override void OnClosing(WindowClosingEventArgs e)
        {
            // The size is stored before the base class raises the Closing event.
            Services.WindowSizeHelper.Save(this);
            base.OnClosing(e);
        }

        /// <summary>
        /// Close runs OnClosing, so the button also stores the size.
        /// </summary>
        private void OnCloseClick(object? sender, RoutedEventArgs e) => this.Close();
    }
}
