using Avalonia.Controls;

namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Service for window management operations.
/// </summary>
public class WindowService
{
    private Window? _mainWindow;

    public WindowService()
    {
    }

    /// <summary>
    /// Sets the main window reference.
    /// </summary>
    public void SetMainWindow(Window window)
    {
        _mainWindow = window;
    }

    /// <summary>
    /// Gets the current main window.
    /// </summary>
    public Window? GetMainWindow()
    {
        return _mainWindow;
    }

    /// <summary>
    /// Shows a modal window of type T as a dialog.
    /// </summary>
    /// <typeparam name="TWindow">The window type to show.</typeparam>
    /// <returns>True if dialog was confirmed, false otherwise.</returns>
    public async Task<bool> ShowDialogAsync<TWindow>() where TWindow : Window, new()
    {
        // Without a main window no dialog is shown and the result is false, as if the user had
        // cancelled.
        if (_mainWindow == null)
        {
            return false;
        }

        var dialog = new TWindow();
        var result = await dialog.ShowDialog<bool?>(_mainWindow);
        // A window closed without a result gives null, which counts as not confirmed.
        return result == true;
    }

    /// <summary>
    /// Shows a window as a dialog.
    /// </summary>
    /// <param name="dialog">The window to show as dialog.</param>
    /// <returns>True if dialog was confirmed, false otherwise.</returns>
    public async Task<bool> ShowDialogAsync(Window dialog)
    {
        if (_mainWindow == null)
        {
            return false;
        }

        var result = await dialog.ShowDialog<bool?>(_mainWindow);
        return result == true;
    }
}
