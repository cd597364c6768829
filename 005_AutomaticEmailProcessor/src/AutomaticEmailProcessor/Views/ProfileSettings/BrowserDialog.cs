using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Platform.Storage;

namespace ClassLibraryCommon;

/// <summary>
/// Folder or file browser of the download page, over the StorageProvider of the window that shows
/// it. ShowAsync returns the chosen local path, or null when the user cancels.
/// </summary>
public sealed class BrowserDialog
{
    private readonly Control _owner;
    private readonly bool _folder;
    private readonly string? _oldFolder;
    private readonly string? _filterCsv;

    private BrowserDialog(Control owner, bool folder, string? oldFolder, string? filterCsv)
    {
        _owner = owner;
        _folder = folder;
        _oldFolder = oldFolder;
        _filterCsv = filterCsv;
    }

    public static BrowserDialog StorageFolderBoth(Control owner, string? oldFolder = null)
        => new BrowserDialog(owner, true, oldFolder, null);

    public static BrowserDialog StorageFileBoth(Control owner, string? filterCsv = null)
        => new BrowserDialog(owner, false, null, filterCsv);

    public async Task<string?> ShowAsync(Control anchor)
    {
        var topLevel = TopLevel.GetTopLevel(anchor) ?? TopLevel.GetTopLevel(_owner);
        if (topLevel == null) return null;
        var storage = topLevel.StorageProvider;

        if (_folder)
        {
            // The old folder is only a start location; placeholders or a missing folder give none.
            IStorageFolder? start = null;
            if (!string.IsNullOrWhiteSpace(_oldFolder) && System.IO.Directory.Exists(_oldFolder))
                start = await storage.TryGetFolderFromPathAsync(_oldFolder!);

            var folders = await storage.OpenFolderPickerAsync(new FolderPickerOpenOptions
            {
                AllowMultiple = false,
                SuggestedStartLocation = start
            });
            return folders.Count > 0 ? folders[0].TryGetLocalPath() ?? folders[0].Path.LocalPath : null;
        }

        var options = new FilePickerOpenOptions { AllowMultiple = false };
        if (!string.IsNullOrWhiteSpace(_filterCsv))
        {
            // "*.exe;*.cmd;*.bat" (or comma separated) becomes one filter with these patterns.
            var patterns = _filterCsv!.Split(new[] { ';', ',' }, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Trim()).ToList();
            options.FileTypeFilter = new[] { new FilePickerFileType(string.Join(";", patterns)) { Patterns = patterns } };
        }

        var files = await storage.OpenFilePickerAsync(options);
        return files.Count > 0 ? files[0].TryGetLocalPath() ?? files[0].Path.LocalPath : null;
    }
}
