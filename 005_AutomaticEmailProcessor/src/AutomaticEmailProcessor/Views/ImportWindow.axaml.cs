/*
 * Code-behind for a window that imports profiles from a CSV or AEP file, or from preloaded JSON,
 * through the ImportViewModel held in DataContext. The user picks a file, the view model analyzes
 * it, and the import button then runs a fixed chain of steps: a name conflict dialog, a choice of
 * which resources to import, an optional copy of standard V3 app data, account classification, and
 * a dry run that checks for postponement-move conflicts. Each dialog can cancel, which returns
 * before CommitImport. The caller should set AllowV3AppDataMigration before import starts.
 */
using System;
using System.IO;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using CysaVik;
using AutomaticEmailProcessor.Localization;
using AutomaticEmailProcessor.ViewModels;
using AutomaticEmailProcessor.Services;

namespace AutomaticEmailProcessor.Views;

/// <summary>
/// CSVインポートウィンドウ
/// </summary>
public partial class ImportWindow : Window
{
    /// <summary>
    /// When true, the per-resource prompt is skipped and all four resource kinds are imported, and
    /// a file from the standard V3 app data directory triggers a copy of that data. It defaults to
    /// false.
    /// </summary>
    public bool AllowV3AppDataMigration { get; set; }

    public ImportWindow()
    {
        InitializeComponent();
    }

    /// <summary>指定CSVファイルをプレロードして解析</summary>
    public void PreloadFile(string filePath)
    {
        // Does nothing unless DataContext is already an ImportViewModel.
        if (DataContext is ImportViewModel vm)
            vm.AnalyzeFile(filePath);
    }

    /// <summary>プロファイルJSON文字列をプレロードして解析</summary>
    public void PreloadJson(string profilesJson, string? optionsJson = null)
    {
        if (DataContext is ImportViewModel vm)
            vm.AnalyzeJson(profilesJson, optionsJson);
    }

    private async void OnBrowseClick(object? sender, RoutedEventArgs e)
    {
        var provider = StorageProvider;
        var aepProfilesDir = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Telsato", "ExplorerPlus");

        IStorageFolder? startFolder = null;
        // The picker opens in the app data profile folder only if that folder exists. Any failure
        // to resolve it is swallowed, so the picker falls back to its default location.
        if (Directory.Exists(aepProfilesDir))
            try { startFolder = await provider.TryGetFolderFromPathAsync(new Uri(aepProfilesDir)); }
            catch { }

        var files = await provider.OpenFilePickerAsync(new FilePickerOpenOptions
        {
            Title = UIStrings.ImportV3Titel,
            AllowMultiple = false,
            SuggestedStartLocation = startFolder,
            FileTypeFilter =
            [
                new FilePickerFileType("AEP-Dateien (*.csv, *.aep)")
                {
                    Patterns = ["*.csv", "*.aep"]
                }
            ]
        });

        // A cancelled picker returns an empty list, and nothing happens.
        if (files.Count > 0)
        {
            // LocalPath turns the file URI into an operating system path for the view model.
            var filePath = files[0].Path.LocalPath;
            if (DataContext is ImportViewModel vm)
                vm.AnalyzeFile(filePath);
        }
    }

    private async void OnImportClick(object? sender, RoutedEventArgs e)
    {
        if (DataContext is not ImportViewModel vm)
            return;

        // 既存名前衝突チェック
        var conflictingNames = vm.GetConflictingProfileNames();
        if (conflictingNames.Count > 0)
        {
            var conflictDialog = new ImportConflictWindow();
            conflictDialog.SetConflictingNames(conflictingNames);
            // Only an explicit true continues. A null from closing the window counts as cancel,
            // and the chosen strategy is copied only after confirmation.
            var result = await conflictDialog.ShowDialog<bool?>(this);
            if (result != true)
                return;
            vm.ConflictStrategy = conflictDialog.SelectedStrategy;
        }

        // V3ネイティブインポートの場合は全リソースに名前衝突チェック（プロンプト）
        // V3アプリデータ移行の場合はName重複なしが前提で全件自動インポート
        if (!AllowV3AppDataMigration)
        {
            var newSummary = vm.GetNewResourceSummary();
            // The prompt appears only when the file adds at least one resource not already
            // present.
            if (newSummary.TotalCount > 0)
            {
                var resourceResult = await ImportResourceSelectionWindow.ShowIfNeededAsync(
                    this,
                    newSummary.NewEmailAccountNames,
                    newSummary.NewPrinterNames,
                    newSummary.NewLookupTableNames,
                    newSummary.NewFilterListNames);
                if (resourceResult == null)
                    return; // キャンセル

                vm.ImportEmailAccounts = resourceResult.ImportEmailAccounts;
                vm.ImportPrinters = resourceResult.ImportPrinters;
                vm.ImportLookupTables = resourceResult.ImportLookupTables;
                vm.ImportFilterLists = resourceResult.ImportFilterLists;
            }
        }
        else
        {
            // Migration assumes no duplicate names, so every resource kind is imported without
            // asking.
            vm.ImportEmailAccounts = true;
            vm.ImportPrinters = true;
            vm.ImportLookupTables = true;
            vm.ImportFilterLists = true;
        }

        // V3アプリデータディレクトリからのインポートの場合、V4フォルダにコピー
        // （移行ウィンドウと異なるフローなので個別に実行）
        var importDir = Path.GetDirectoryName(vm.FilePath) ?? string.Empty;
        // If FilePath is null, importDir is empty. The copy runs only when both the flag is set
        // and the directory is the standard V3 one. Any exception is ignored, and after a copy an
        // AEPLManager, if registered, rereads its files from the app data directory.
        if (AllowV3AppDataMigration && V3AppDataMigrator.IsStandardV3AppDataDirectory(importDir))
        {
            try
            {
                V3AppDataMigrator.MigrateFromStandardPath();
                if (ServiceLocator.TryGet<AEPLManager>(out var aeplManager))
                    aeplManager.ReadLicenseFilesAndNotify(CysaVik.AppData.GetAppDataDirectory());
            }
            catch { /* V3データなし等は無視 */ }
        }

        // 分類ダイアログ（必要な場合のみ表示）
        if (!await ImportAccountClassificationWindow.ShowIfNeededAsync(this, vm))
            return;

        // DryRun: 全アイテムを一時変数にセットし POSTPONEMENT-MOVE チェックのみ（副作用なし）
        var count = vm.ExecuteImportPreparing();
        // The count from the dry run is the number shown in the success message.
        var rawConflicts = vm.GetPostMoveConflictsAfterPreparing();
        // Without loaded options, simplified mode applies. It drops conflicts whose pending item
        // has its own filter. For example, 5 raw conflicts with 2 such items leave 3 shown and a
        // filteredCount of 2.
        var useSimplified = CysaVik.Options.Instance?.Other?.UseSimplifiedPostponementMoveCheck ?? true;
        var postMoveConflicts = useSimplified
            ? rawConflicts.Where(c => !c.PendingHasIndividualFilter).ToList()
            : rawConflicts.ToList();
        var filteredCount = rawConflicts.Count - postMoveConflicts.Count;
        if (postMoveConflicts.Count > 0)
        {
            var dialogResult = await PostMoveConflictDialogService.ShowAsync(
                this, postMoveConflicts,
                PostMoveConflictDialogService.Context.Import,
                filteredCount);
            if (dialogResult == PostMoveConflictDialogService.DialogResult.Cancel)
                return;
            // The auto fix applies only to the displayed conflicts, not the filtered ones. Any
            // result other than Cancel goes on to commit.
            if (dialogResult == PostMoveConflictDialogService.DialogResult.AutoFix)
                PostMoveConflictDialogService.ApplyAutoFixToAll(postMoveConflicts);
        }

        // チェック通過後に実際のクリアとインポートを実行
        vm.CommitImport();

        // The success message appears only when a DialogService is registered. The window closes
        // with true either way.
        if (ServiceLocator.TryGet<DialogService>(out var dlg))
        {
            var msg = string.Format(UIStrings.ImportErfolgreich, count);
            await dlg.ShowMessageAsync(UIStrings.ImportV3Titel, msg, owner: this);
        }
        Close(true);
    }

    private void OnCancelClick(object? sender, RoutedEventArgs e)
    {
        // A false result tells the caller that nothing was imported.
        Close(false);
    }

    private void OnSelectAllClick(object? sender, RoutedEventArgs e)
    {
        if (DataContext is ImportViewModel vm)
            vm.SetAllSelected(true);
    }

    private void OnDeselectAllClick(object? sender, RoutedEventArgs e)
    {
        if (DataContext is ImportViewModel vm)
            vm.SetAllSelected(false);
    }
}
