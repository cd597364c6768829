using Avalonia.Media;
using AutomaticEmailProcessor.Localization;
using CommunityToolkit.Mvvm.ComponentModel;
using CysaVik;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace AutomaticEmailProcessor.ViewModels
{
    /// <summary>
    /// ViewModel for the profile import dialog.
    /// </summary>
    public partial class ImportViewModel : ViewModelBase
    {
        [ObservableProperty]
        private bool _hasResult;

        [ObservableProperty]
        private bool _isAutoDetected;

        [ObservableProperty]
        private int _profileCount;

        [ObservableProperty]
        private int _emailAccountCount;

        [ObservableProperty]
        private int _printerCount;

        /// <summary>
        /// HasWarnings is derived from WarningCount, so its change notification is raised from
        /// here.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(HasWarnings))]
        private int _warningCount;

        [ObservableProperty]
        private bool _deactivateImported;

        [ObservableProperty]
        private int _lookupTableCount;

        [ObservableProperty]
        private int _filterListCount;

        private ProfileImportResult? _importResult;
        private List<ManagedList>? _importedManagedLists;
        private List<CSVMapping>? _importedCSVMappings;
        private List<FilterList>? _importedFilterLists;

        // Pending data for deferred commit
        private Profiles? _pendingProfiles;
        /// <summary>
        /// These are set by ExecuteImportPreparing and cleared by CommitImport.
        /// </summary>
        private EmailAccounts? _pendingEmailAccounts;
        private PrinterDefinitions? _pendingPrinters;
        private List<ManagedList>? _pendingNewManagedLists;
        private List<CSVMapping>? _pendingNewCSVMappings;
        private List<FilterList>? _pendingNewFilterLists;
        private List<Profile>? _newlyImportedProfiles;

        // Name and active state of each imported profile as read from the file, restored before every preparation
        // and used by the name-conflict check.
        private readonly Dictionary<Profile, (string Name, bool Active)> _originalProfileState = new();

        [ObservableProperty]
        private string _filePath = string.Empty;

        [ObservableProperty]
        private string _warningsText = string.Empty;

        /// <summary>
        /// 1 (Create New) is the default, so name clashes keep both profiles unless the user picks
        /// another strategy.
        /// </summary>
        [ObservableProperty]
        private int _conflictStrategy = 1;

        /// <summary>
        /// Includes imported email accounts and their references in imported profiles.
        /// </summary>
        public bool ImportEmailAccounts { get; set; }

        /// <summary>
        /// Includes imported printers and their references in imported profiles.
        /// </summary>
        public bool ImportPrinters { get; set; }

        /// <summary>
        /// Includes imported Managed Lists and CSV mappings from EmailInspector v3.3.
        /// </summary>
        public bool ImportLookupTables { get; set; }

        /// <summary>
        /// Includes imported Filter Lists from EmailInspector v3.3.
        /// </summary>
        public bool ImportFilterLists { get; set; }

        /// <summary>
        /// Resolved accounts found in the import file, shown for user classification directly in file order.
        /// Detected PST stores are pre-classified; others are left for the user to decide.
        /// </summary>
        public ObservableCollection<AccountClassificationItem> AccountClassifications { get; } = new();

        /// <summary>
        /// The collection of profiles that can be selected for import.
        /// </summary>
        public ObservableCollection<ProfileSelectionItem> ProfileSelections { get; } = new();

        /// <summary>
        /// Analyzes the import file and updates the preview display.
        /// </summary>
        public void AnalyzeFile(string path)
        {
            FilePath = path;

            // A missing or blank path clears the preview, but FilePath still keeps the value that
            // was entered.
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                ResetResult();
                return;
            }

            string json;
            try
            {
                json = File.ReadAllText(path);
            }
            catch (Exception ex)
            {
                // A read failure shows up as a single warning holding the exception message, and
                // HasResult stays false.
                ResetResult();
                WarningsText = ex.Message;
                WarningCount = 1;
                return;
            }

            string? optionsJson = null;
            try
            {
                // The options file is only looked for next to the import file, under this fixed
                // name. If the path has no directory part, the name is resolved against the
                // current directory.
                var optionsPath = Path.Combine(Path.GetDirectoryName(path) ?? string.Empty, "EmailInspector_v3_3_Options.json");
                if (File.Exists(optionsPath))
                {
                    optionsJson = File.ReadAllText(optionsPath);
                }
            }
            catch
            {
                // Skip if options file can't be read
            }

            AnalyzeJson(json, optionsJson);
        }

        /// <summary>
        /// Analyzes JSON content directly (used after download).
        /// </summary>
        /// <param name="json">Profile export JSON.</param>
        /// <param name="optionsJson">Optional v3 options JSON for Managed Lists and CSV mappings.</param>
        public void AnalyzeJson(string json, string? optionsJson = null)
        {
            // Every analysis starts from a cleared preview, so results from an earlier file never
            // mix with this one.
            ResetResult();

            if (string.IsNullOrWhiteSpace(json))
            {
                return;
            }

            try
            {
                var importer = new ProfileImporterV3();
                _importResult = importer.Import(json);

                ProfileCount = _importResult.ImportedProfiles.Count;
                EmailAccountCount = _importResult.CreatedEmailAccounts.Count;
                PrinterCount = _importResult.CreatedPrinterDefinitions.Count;

                // Falls back to the literal prefix when the localized string is null.
                var inactivePrefix = UIStrings.Import_InaktivPrefix ?? "[INAKTIV] ";

                // Active profiles are listed first, then sorted by name ignoring case in the
                // current culture. All of them start selected.
                foreach (var profile in _importResult.ImportedProfiles
                    .OrderByDescending(p => p.General?.Active ?? false)
                    .ThenBy(p => p.General?.Name ?? string.Empty, StringComparer.CurrentCultureIgnoreCase))
                {
                    var name = profile.General?.Name ?? "(unnamed)";
                    var isActive = profile.General?.Active ?? false;
                    ProfileSelections.Add(new ProfileSelectionItem
                    {
                        Profile = profile,
                        DisplayName = isActive ? name : inactivePrefix + name,
                        IsSelected = true
                    });
                }

                // Parse Managed Lists and CSV mappings from v3.3 options file
                if (!string.IsNullOrEmpty(optionsJson))
                {
                    // Lookup tables and filter lists are parsed separately, so a failure in one
                    // still lets the other load. A failed part stays null with a count of 0.
                    try
                    {
                        var (managedLists, csvMappings, optionsWarnings) = ProfileImporterV3.ImportCSVMappingsFromV3Options(optionsJson);
                        _importedManagedLists = managedLists;
                        _importedCSVMappings = csvMappings;
                        // LookupTableCount counts CSV mappings, not Managed Lists.
                        LookupTableCount = csvMappings.Count;
                        _importResult.Warnings.AddRange(optionsWarnings);
                    }
                    catch
                    {
                        // Skip if options file can't be parsed
                    }

                    try
                    {
                        var (filterLists, filterListWarnings) = ProfileImporterV3.ImportFilterListsFromV3Options(optionsJson);
                        _importedFilterLists = filterLists;
                        FilterListCount = filterLists.Count;
                        _importResult.Warnings.AddRange(filterListWarnings);
                    }
                    catch
                    {
                        // Skip if options file can't be parsed
                    }
                }

                WarningCount = _importResult.Warnings.Count;
                WarningsText = string.Join(Environment.NewLine, _importResult.Warnings);

                PopulateAccountClassifications();

                HasResult = true;
            }
            catch (Exception ex)
            {
                // On a parse failure HasResult stays false and the exception message is the only
                // warning.
                WarningsText = ex.Message;
                WarningCount = 1;
            }
        }

        /// <summary>
        /// Warning text and counts are left as they are here. Every path that calls this sets them
        /// afterwards.
        /// </summary>
        private void ResetResult()
        {
            HasResult = false;
            _importResult = null;
            _importedManagedLists = null;
            _importedCSVMappings = null;
            _importedFilterLists = null;
            _originalProfileState.Clear();
            LookupTableCount = 0;
            FilterListCount = 0;
            ProfileSelections.Clear();
            AccountClassifications.Clear();
        }

        /// <summary>
        /// Populates the per-account classification rows for the email accounts found in the import.
        /// Detected PST stores are pre-classified as PST (and their associated profiles suggested for deactivation);
        /// regular accounts are left for the user to decide.
        /// </summary>
        private void PopulateAccountClassifications()
        {
            AccountClassifications.Clear();
            if (_importResult == null)
            {
                return;
            }

            // Pre-parse profile-to-account mapping once to avoid O(n*m) re-parsing
            var profileAccounts = _importResult.ImportedProfiles
                .Select(p => (Profile: p, AccountIds: ImportReferenceCollector.CollectAccountIds(new[] { p })))
                .ToList();

            foreach (var acc in _importResult.CreatedEmailAccounts)
            {
                // Only the display name is used to guess a PST store. TypeIndex is 1 for PST and 0
                // for regular.
                var looksLikePst = ProfileImporterV3.LooksLikePstStoreDisplayName(acc.DisplayName);

                // Which profiles reference this account?
                var associatedProfileNames = profileAccounts
                    .Where(x => x.AccountIds.Contains(acc.Id))
                    .Select(x => x.Profile.General?.Name ?? string.Empty)
                    .Where(n => !string.IsNullOrEmpty(n))
                    .ToList();

                AccountClassifications.Add(new AccountClassificationItem
                {
                    AccountId = acc.Id,
                    DisplayName = acc.DisplayName,
                    TypeIndex = looksLikePst ? 1 : 0, // PST (1), Regular (0)
                    AssociatedProfileNames = associatedProfileNames
                });
            }

            // Deactivation suggestion: a PST account suggests deactivating its profiles only if
            // ALL accounts referenced by each of those profiles are classified as PST.
            var pstAccountIds = AccountClassifications.Where(a => a.IsPst).Select(a => a.AccountId).ToHashSet();
            // Only profiles that reference this account are considered, and the suggestion stays
            // on only if each of them references nothing but PST accounts. For example, if profile
            // A uses PST1 and a regular account R, PST1 gets no suggestion. If no profile
            // references the account, All over an empty set gives true.
            foreach (var item in AccountClassifications.Where(a => a.IsPst))
            {
                // This is computed from the initial pre-classification. A later change of
                // TypeIndex by the user does not re-run it.
                item.DeactivateProfiles = profileAccounts
                    .Where(x => x.AccountIds.Contains(item.AccountId))
                    .All(x => x.AccountIds.All(pstAccountIds.Contains));
            }
        }

        /// <summary>
        /// Sets the selection state of all profiles.
        /// </summary>
        public void SetAllSelected(bool selected)
        {
            foreach (var item in ProfileSelections)
            {
                item.IsSelected = selected;
            }
        }

        /// <summary>
        /// Result of a new-resource analysis before import.
        /// </summary>
        public class NewResourceSummary
        {
            public List<string> NewEmailAccountNames { get; } = new();
            public List<string> NewPrinterNames { get; } = new();
            public List<string> NewLookupTableNames { get; } = new();
            public List<string> NewFilterListNames { get; } = new();
            /// <summary>
            /// This is the sum over all four lists, so a caller can test for zero to skip a
            /// confirmation step.
            /// </summary>
            public int TotalCount => NewEmailAccountNames.Count + NewPrinterNames.Count
                                    + NewLookupTableNames.Count + NewFilterListNames.Count;
        }

        /// <summary>
        /// Counts new email accounts and printers that would be created during import.
        /// </summary>
        public NewResourceSummary GetNewResourceSummary()
        {
            var summary = new NewResourceSummary();
            if (_importResult == null)
            {
                return summary;
            }

            // Null profiles are filtered out before Cast, so Cast never meets a null.
            var selectedProfiles = ProfileSelections
                .Where(s => s.IsSelected)
                .Select(s => s.Profile)
                .Where(p => p != null)
                .Cast<Profile>()
                .ToList();

            var referencedEmailAccountIds = ImportReferenceCollector.CollectAccountIds(selectedProfiles);
            var referencedPrinterIds = ImportReferenceCollector.CollectPrinterIds(selectedProfiles);

            // For email accounts: count only those that are both referenced AND don't exist locally
            var emailAccounts = EmailAccounts.Load();
            foreach (var imported in _importResult.CreatedEmailAccounts)
            {
                if (referencedEmailAccountIds.Contains(imported.Id))
                {
                    // Local existence is judged by display name ignoring case, the same rule
                    // ExecuteImportPreparing uses.
                    var exists = emailAccounts.Accounts.Any(a => a.DisplayName.Equals(imported.DisplayName, StringComparison.OrdinalIgnoreCase));
                    if (!exists)
                    {
                        summary.NewEmailAccountNames.Add(imported.DisplayName);
                    }
                }
            }

            // For printers: count only those that are both referenced AND don't exist locally
            var printerDefs = PrinterDefinitions.Load();
            foreach (var imported in _importResult.CreatedPrinterDefinitions)
            {
                if (referencedPrinterIds.Contains(imported.Id))
                {
                    var exists = printerDefs.Printers.Any(p => p.SystemPrinterName.Equals(imported.SystemPrinterName, StringComparison.OrdinalIgnoreCase));
                    if (!exists)
                    {
                        summary.NewPrinterNames.Add(imported.SystemPrinterName);
                    }
                }
            }

            // For Managed Lists + CSV Mappings: count those that don't already exist locally
            if (_importedCSVMappings != null)
            {
                var csvMappings = Options.Instance.CSVMappings.Items;
                foreach (var mapping in _importedCSVMappings)
                {
                    var exists = csvMappings.Any(m => m.Name.Equals(mapping.Name, StringComparison.OrdinalIgnoreCase));
                    // Also check whether this mapping has a matching imported Managed List
                    if (!exists && (_importedManagedLists == null || !_importedManagedLists.All(l => l.Id != mapping.ManagedListId)))
                    {
                        summary.NewLookupTableNames.Add(mapping.Name);
                    }
                }
            }

            // For Filter Lists: count those that don't already exist locally
            if (_importedFilterLists != null)
            {
                var local = Options.Instance.FilterLists.Items;
                foreach (var fl in _importedFilterLists)
                {
                    if (!string.IsNullOrEmpty(fl.Name) && !local.Any(x => x.Name.Equals(fl.Name, StringComparison.OrdinalIgnoreCase)))
                    {
                        summary.NewFilterListNames.Add(fl.Name);
                    }
                }
            }

            return summary;
        }

        /// <summary>
        /// Checks which selected profiles have names that conflict with existing profiles on disk.
        /// </summary>
        /// <returns>List of conflicting profile names.</returns>
        public List<string> GetConflictingProfileNames()
        {
            // Compares against the profiles currently saved on disk.
            return GetConflictingProfileNames(Profiles.Load().List);
        }

        public List<string> GetConflictingProfileNames(IEnumerable<Profile> existingProfiles)
        {
            // Names are compared ignoring case. Selected profiles without a name are never
            // reported.
            var existingNames = existingProfiles.Select(p => p.General?.Name ?? string.Empty).ToList();
            return ProfileSelections
                .Where(s => s.IsSelected)
                .Select(s => s.Profile != null && _originalProfileState.TryGetValue(s.Profile, out var original) ? original.Name : s.Profile?.General?.Name ?? string.Empty)
                .Where(name => !string.IsNullOrEmpty(name) &&
                               existingNames.Any(e => e.Equals(name, StringComparison.OrdinalIgnoreCase)))
                .ToList();
        }

        /// <summary>
        /// Prepares and immediately commits the import. Use <see cref="ExecuteImportPreparing"/> and
        /// <see cref="CommitImport"/> to confirm before committing.
        /// </summary>
        public int ExecuteImport()
        {
            // The returned count comes from preparation. A 0 here still calls CommitImport, which
            // saves whatever is pending.
            var result = ExecuteImportPreparing();
            CommitImport();
            return result;
        }

        /// <summary>
        /// Prepares the import without committing to disk. Returns the count of imported profiles.
        /// Call <see cref="CommitImport"/> after confirming the import.
        /// </summary>
        public int ExecuteImportPreparing()
        {
            // Returns 0 without touching the pending fields when there is nothing to import or
            // nothing is selected.
            if (_importResult is null || _importResult.ImportedProfiles.Count == 0)
            {
                return 0;
            }

            var selectedProfiles = ProfileSelections
                .Where(s => s.IsSelected)
                .Select(s => s.Profile)
                .ToList();

            if (selectedProfiles.Count == 0)
            {
                return 0;
            }

            // Fresh copies are loaded from disk on every preparation, so repeated calls start from
            // the saved state.
            var profiles = Profiles.Load();
            var emailAccounts = EmailAccounts.Load();
            var printerDefinitions = PrinterDefinitions.Load();

            // Account IDs the user classified as PST.
            // These are not added to the local accounts and get no ID mapping.
            var removedAccountIds = AccountClassifications
                .Where(a => a.IsPst)
                .Select(a => a.AccountId)
                .ToHashSet();

            // Subset of those PST accounts whose profiles should be deactivated post-import.
            // Carries the per-account deactivate-suggestion from the user.
            var deactivateSuggestedAccountIds = AccountClassifications
                .Where(a => a.IsPst && a.DeactivateProfiles)
                .Select(a => a.AccountId)
                .ToHashSet();

            // Track account ID mapping: imported ID → actual ID (for remapping)
            var accountIdMapping = new Dictionary<Guid, Guid>();
            foreach (var imported in _importResult.CreatedEmailAccounts)
            {
                // PST-classified accounts get no entry in accountIdMapping and are never added
                // locally, whatever ImportEmailAccounts says.
                if (removedAccountIds.Contains(imported.Id))
                {
                    continue; // PST-classified account — no mapping needed
                }

                // Accounts are matched to local ones by display name, ignoring case, and the local
                // ID is reused. An unmatched account gets a mapping only when ImportEmailAccounts
                // is set. Otherwise it has none.
                var existing = emailAccounts.Accounts.FirstOrDefault(a => a.DisplayName.Equals(imported.DisplayName, StringComparison.OrdinalIgnoreCase));
                if (existing != null)
                {
                    accountIdMapping[imported.Id] = existing.Id;
                }
                else if (ImportEmailAccounts)
                {
                    emailAccounts.Add(imported);
                    accountIdMapping[imported.Id] = imported.Id;
                }
            }

            // Track printer ID mapping: imported ID → actual ID (for remapping)
            var printerIdMapping = new Dictionary<Guid, Guid>();
            foreach (var imported in _importResult.CreatedPrinterDefinitions)
            {
                // Printers match on SystemPrinterName, ignoring case. As with accounts, an
                // unmatched printer is mapped only when ImportPrinters is set.
                var existing = printerDefinitions.Printers.FirstOrDefault(p => p.SystemPrinterName.Equals(imported.SystemPrinterName, StringComparison.OrdinalIgnoreCase));
                if (existing != null)
                {
                    printerIdMapping[imported.Id] = existing.Id;
                }
                else if (ImportPrinters)
                {
                    printerDefinitions.Add(imported);
                    printerIdMapping[imported.Id] = imported.Id;
                }
            }

            var importedCount = 0;
            var remappedArrays = 0;
          var newlyImportedProfiles = new List<Profile>();
            foreach (var importedProfile in selectedProfiles)
            {
                if (_originalProfileState.TryGetValue(importedProfile, out var original))
                {
                    importedProfile.General.Name = original.Name;
                    importedProfile.General.Active = original.Active;
                }
                else
                {
                    _originalProfileState[importedProfile] = (importedProfile.General.Name, importedProfile.General.Active);
                }

                // Remap profile references to match actual resource IDs
                var remapResult = ProfileIdRemapper.Remap(importedProfile, accountIdMapping, printerIdMapping);
                remappedArrays += remapResult.Total;

                importedProfile.UpgradeIfNeeded();

                // Apply "Deactivate imported profiles" option
                if (DeactivateImported)
                {
                    importedProfile.General.Active = false;
                }

                // Deactivates the profile if it references any PST account whose
                // deactivation suggestion the user kept.
                if (deactivateSuggestedAccountIds.Count > 0 &&
                    ImportReferenceCollector.CollectAccountIds(new[] { importedProfile })
                        .Overlaps(deactivateSuggestedAccountIds))
                {
                    importedProfile.General.Active = false;
                }

                // profiles.List already holds the imported profiles added earlier in this loop.
                // Two selected profiles with the same name therefore conflict with each other as
                // well as with profiles on disk.
                var existing = profiles.List.FirstOrDefault(p => p.General.Name.Equals(importedProfile.General.Name, StringComparison.OrdinalIgnoreCase));

                if (existing != null)
                {
                    // 0 = Overwrite, 1 = Create New, 2 = Skip. Any other value leaves the profile
                    // out and uncounted, the same as Skip.
                    switch (ConflictStrategy)
                    {
                        case 2: // Skip
                            // The skipped profile is not counted and not added to
                            // newlyImportedProfiles.
                            break;
                        case 0: // Overwrite
                            // The existing profile is removed before the replacement is added, so
                            // the list never holds both under the same name.
                            profiles.Delete(existing);
                            profiles.Add(importedProfile);
                            newlyImportedProfiles.Add(importedProfile);
                            importedCount++;
                            break;
                        case 1: // Create New
                            // The suffix is appended once, with no new uniqueness check. For
                            // example, "Invoices" becomes "Invoices (copy)".
                            importedProfile.General.Name = $"{importedProfile.General.Name} (copy)";
                            profiles.Add(importedProfile);
                            newlyImportedProfiles.Add(importedProfile);
                            importedCount++;
                            break;
                    }
                }
                else
                {
                    profiles.Add(importedProfile);
                    newlyImportedProfiles.Add(importedProfile);
                    importedCount++;
                }
            }

            // Prepare Managed Lists and CSV Mappings for commit
            var newManagedLists = new List<ManagedList>();
            var newCSVMappings = new List<CSVMapping>();
            if (_importedManagedLists != null && _importedCSVMappings != null && ImportLookupTables)
            {
                var existingCSVMappings = Options.Instance.CSVMappings.Items;
                foreach (var csvMapping in _importedCSVMappings)
                {
                    // A lookup table is taken only if no local mapping has its name, ignoring
                    // case, and its Managed List was found in the options file. A mapping whose
                    // list is missing is dropped here.
                    var exists = existingCSVMappings.Any(m => m.Name.Equals(csvMapping.Name, StringComparison.OrdinalIgnoreCase));
                    if (!exists)
                    {
                        var managedList = _importedManagedLists.FirstOrDefault(l => l.Id == csvMapping.ManagedListId);
                        if (managedList != null)
                        {
                            newManagedLists.Add(managedList);
                            newCSVMappings.Add(csvMapping);
                        }
                    }
                }
            }

            // Prepare Filter Lists for commit
            var newFilterLists = new List<FilterList>();
            if (_importedFilterLists != null && ImportFilterLists)
            {
                var existingFilterLists = Options.Instance.FilterLists.Items;
                foreach (var fl in _importedFilterLists)
                {
                    // Filter lists without a name are never imported. Names are compared to local
                    // ones ignoring case.
                    if (!string.IsNullOrEmpty(fl.Name) && !existingFilterLists.Any(x => x.Name.Equals(fl.Name, StringComparison.OrdinalIgnoreCase)))
                    {
                        newFilterLists.Add(fl);
                    }
                }
            }

            // Store pending data for deferred commit
            _pendingProfiles = profiles;
            _pendingEmailAccounts = emailAccounts;
            _pendingPrinters = printerDefinitions;
            _pendingNewManagedLists = newManagedLists;
            _pendingNewCSVMappings = newCSVMappings;
            _pendingNewFilterLists = newFilterLists;
            _newlyImportedProfiles = newlyImportedProfiles;

            return importedCount;
        }

        /// <summary>
        /// Detects postponement conflicts introduced by the imported profiles against existing and pending profiles.
        /// Only conflicts involving profiles from this import are reported.
        /// </summary>
        public List<CysaVik.PostponementMoveConflictValidator.Conflict> GetPostMoveConflictsAfterPreparing()
        {
            var postMoveConflicts = new List<CysaVik.PostponementMoveConflictValidator.Conflict>();
            // Returns an empty list unless ExecuteImportPreparing has produced pending state.
            if (_pendingProfiles is null || _newlyImportedProfiles is null)
            {
                return postMoveConflicts;
            }

            // Only newly imported profiles are checked, each against the whole pending list, which
            // includes the other imports.
            foreach (var profile in _newlyImportedProfiles)
            {
                postMoveConflicts.AddRange(CysaVik.PostponementMoveConflictValidator.FindConflicts(profile, _pendingProfiles.List, false));
            }

            // Duplicates from different FindConflicts calls are collapsed. Folder names are
            // lowercased for the key, so "Inbox" and "INBOX" count as the same conflict.
            return postMoveConflicts
                .GroupBy(c => (c.MoveProfile, c.PendingProfile, c.AccountId, c.SourceFolder?.ToLowerInvariant() ?? string.Empty, c.DestinationFolder?.ToLowerInvariant() ?? string.Empty, c.IsDeleteConflict))
                .Select(g => g.First())
                .ToList();
        }

        /// <summary>
        /// Saves the pending import data to disk. Call after the user confirms the import.
        /// </summary>
        public void CommitImport()
        {
            // Save email accounts and printers if they were modified
            _pendingEmailAccounts?.Save();
            _pendingPrinters?.Save();
            // Save Managed Lists and CSV mappings if any were imported
            if (_pendingNewManagedLists != null && _pendingNewCSVMappings != null && _pendingNewCSVMappings.Count > 0
                || _pendingNewFilterLists != null && _pendingNewFilterLists.Count > 0)
            {
                var options = Options.Instance;
                if (_pendingNewManagedLists != null && _pendingNewCSVMappings != null && _pendingNewCSVMappings.Count > 0)
                {
                    foreach (var managedList in _pendingNewManagedLists)
                    {
                        // The existence check is repeated by ID at commit time. Options.Instance
                        // may have changed after preparing, and this prevents adding the same list
                        // twice.
                        if (options.ManagedLists.GetById(managedList.Id) == null)
                        {
                            options.ManagedLists.Items.Add(managedList);
                        }
                    }
                    foreach (var csv in _pendingNewCSVMappings)
                    {
                        if (!options.CSVMappings.Items.Any(x => x.Id == csv.Id))
                        {
                            options.CSVMappings.Items.Add(csv);
                        }
                    }
                }
                if (_pendingNewFilterLists != null)
                {
                    foreach (var fl in _pendingNewFilterLists)
                    {
                        // Filter lists are checked again by name, ignoring case, just before
                        // adding.
                        if (!options.FilterLists.Items.Any(x => string.Equals(x.Name, fl.Name, StringComparison.OrdinalIgnoreCase)))
                        {
                            options.FilterLists.Items.Add(fl);
                        }
                    }
                }
                options.Save();
            }

            // Fold no-match notification settings of the imported profiles into the global options
            if (_newlyImportedProfiles != null && NoMatchNotificationMigration.FoldIntoOptions(_newlyImportedProfiles, Options.Instance.Processing) > 0)
            {
                Options.Instance.Save();
            }
            // Save profiles last
            _pendingProfiles?.Save();

            // Clear pending state
            _pendingProfiles = null;
            _pendingEmailAccounts = null;
            _pendingPrinters = null;
            _pendingNewManagedLists = null;
            _pendingNewCSVMappings = null;
            _pendingNewFilterLists = null;
            _newlyImportedProfiles = null;
        }

        /// <summary>
        /// Returns true if there are any warnings.
        /// </summary>
        public bool HasWarnings => WarningCount > 0;

        /// <summary>
        /// True if any detected account is classified as a PST store.
        /// </summary>
        public bool HasPstCandidates => AccountClassifications.Any(a => a.IsPst);
    }
}
