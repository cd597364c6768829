using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Platform.Storage;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

/// <summary>
/// Local folder picker over the StorageProvider of the window that holds the given control.
/// </summary>
public static class FolderPickerHelper
{
    /// <summary>
    /// Returns the chosen folder's local path, or null when the user cancels or the control is not
    /// shown in a window.
    /// </summary>
    public static async Task<string?> PickFolderAsync(Control owner)
    {
        var topLevel = TopLevel.GetTopLevel(owner);
        if (topLevel == null) return null;

        var folders = await topLevel.StorageProvider.OpenFolderPickerAsync(new FolderPickerOpenOptions
        {
            AllowMultiple = false
        });
        return folders.Count > 0 ? folders[0].TryGetLocalPath() ?? folders[0].Path.LocalPath : null;
    }
}
