using Avalonia.Threading;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Views;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the GUI's App on Avalonia's headless platform with a desktop lifetime, as
    /// Program.Main does on a display (TestSupport.Gui), and checks that the start-up builds and
    /// shows the main window with its view model.
    /// </summary>
    public class GuiTests : AppDataTest
    {
        [Fact]
        public void AppStartsWithMainWindow()
        {
            // A fresh, empty app-data folder (AppDataTest): the start-up loads options, profiles
            // and accounts from there and runs in the demo period (no licence key).
            TestSupport.Gui(lifetime =>
            {
                var mainWindow = Assert.IsType<MainWindow>(lifetime.MainWindow);
                Assert.IsType<MainWindowViewModel>(mainWindow.DataContext);

                mainWindow.Show();
                Dispatcher.UIThread.RunJobs();

                Assert.True(mainWindow.IsVisible);
                Assert.Contains(mainWindow, lifetime.Windows);
                return mainWindow;
            });

            // The exit path: ends the processor that the start-up launched.
            AutomaticEmailProcessor.Services.AppManager.Instance.ShutdownAndTerminateProcessor();
        }
    }
}
