using global::Newtonsoft.Json;
using global::Newtonsoft.Json.Linq;
using global::System.Collections.Generic;

namespace CysaVik;

/// <summary>
/// Merges a v4 export archive's accounts/printers/filter-lists JSON into the active configuration.
/// </summary>
public static class V4ImportArchiveMerger
{
    /// <summary>
    /// Deserializes the accounts/printers/optioninfos JSON strings into typed collections.
    /// A <c>*ParseFailed</c> flag is set when a non-empty JSON string failed to deserialize,
    /// so callers can distinguish 'not requested' from 'requested but unreadable'.
    /// </summary>
    public static ParsedArchive Parse(ProfileImportArchive? archive)
    {
        // A null archive yields empty sections with no failure flags, the same as an archive that
        // requested nothing.
        var parsed = new ParsedArchive();

        if (archive == null)
            return parsed;

        return Parse(archive.EmailAccountsJson, archive.PrinterDefinitionsJson, archive.OptionsJson);
    }

    /// <summary>
    /// Deserializes the accounts/printers/optioninfos JSON strings into typed collections.
    /// A <c>*ParseFailed</c> flag is set when a non-empty JSON string failed to deserialize.
    /// </summary>
    public static ParsedArchive Parse(string? emailAccountsJson, string? printerDefinitionsJson, string? optionsJson = null)
    {
        var parsed = new ParsedArchive();

        // Null or empty JSON leaves the section empty and unflagged; only a non-empty string that
        // throws sets the failure flag.
        if (!string.IsNullOrEmpty(emailAccountsJson))
        {
            try
            {
                var container = JsonConvert.DeserializeObject<EmailAccounts>(emailAccountsJson, Serializer.JsonSettings);
                // A document that parses but has no accounts collection leaves the list empty
                // without flagging a failure.
                if (container?.Accounts != null)
                    parsed.Accounts = container.Accounts.ToList();
            }
            catch (global::System.Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                parsed.AccountsParseFailed = true;
            }
        }

        if (!string.IsNullOrEmpty(printerDefinitionsJson))
        {
            try
            {
                var container = JsonConvert.DeserializeObject<PrinterDefinitions>(printerDefinitionsJson, Serializer.JsonSettings);
                if (container?.Printers != null)
                    parsed.Printers = container.Printers.ToList();
            }
            catch (global::System.Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                parsed.PrintersParseFailed = true;
            }
        }

        if (!string.IsNullOrEmpty(optionsJson))
        {
            try
            {
                var root = JObject.Parse(optionsJson);
                // Filter lists sit in a nested array; a missing path or a non-array value yields
                // no lists and no failure flag.
                if (root[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458649279)]?[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458722707)] is JArray listsArray)
                {
                    // Non-object array entries are skipped instead of failing the whole section.
                    foreach (var jObj in listsArray.OfType<JObject>())
                    {
                        // Uses the same serializer settings as the typed sections so filter lists
                        // deserialize consistently with them.
                        var list = jObj.ToObject<FilterList>(JsonSerializer.Create(Serializer.JsonSettings));
                        if (list != null)
                            parsed.FilterLists.Add(list);
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                // One bad entry aborts the rest of the loop, but lists added before it stay in
                // FilterLists alongside the failure flag.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                parsed.FilterListsParseFailed = true;
            }
        }

        return parsed;
    }

    /// <summary>
    /// Gathers the accounts/printers from the archive that the selected profiles reference
    /// and that do not exist locally yet, plus filter lists not known locally. Used to pre-fill
    /// the import dialog with e.g. 'and 2 new email accounts'.
    /// </summary>
    public static NewResources CollectNewResources(ParsedArchive parsed, IEnumerable<Profile> profilesToImport)
    {
        var resources = new NewResources();
        if (parsed == null)
            return resources;

        // Accounts and printers count only when a selected profile references them; filter lists
        // are not filtered by reference.
        var referencedAccounts = ImportReferenceCollector.CollectAccountIds(profilesToImport);
        var referencedPrinters = ImportReferenceCollector.CollectPrinterIds(profilesToImport);

        if (parsed.Accounts.Count > 0)
        {
            var existing = EmailAccounts.Load();
            foreach (var source in parsed.Accounts)
            {
                if (!referencedAccounts.Contains(source.Id))
                    continue;
                // Matching by display name ignoring case mirrors Merge, so the counted names are
                // exactly those Merge would add as new.
                if (existing.Accounts.Any(a => a.DisplayName.Equals(source.DisplayName, global::System.StringComparison.OrdinalIgnoreCase)))
                    continue;

                // Only same-named EXISTING accounts are mapped to the local account at merge time.
                resources.NewEmailAccountNames.Add(source.DisplayName);
            }
        }

        if (parsed.Printers.Count > 0)
        {
            var existing = PrinterDefinitions.Load();
            foreach (var source in parsed.Printers)
            {
                if (!referencedPrinters.Contains(source.Id))
                    continue;
                // Printers match on SystemPrinterName, not Id, because archive Ids differ from
                // local Ids for the same printer.
                if (existing.Printers.Any(p => p.SystemPrinterName.Equals(source.SystemPrinterName, global::System.StringComparison.OrdinalIgnoreCase)))
                    continue;

                // Keyed by machine-specific SystemPrinterName.
                resources.NewPrinterNames.Add(source.SystemPrinterName);
            }
        }

        if (parsed.FilterLists.Count > 0)
        {
            var existingLists = CysaVik.Options.Instance.FilterLists.Items;
            foreach (var source in parsed.FilterLists)
            {
                // Unnamed filter lists cannot be matched by name and are never reported or staged.
                if (string.IsNullOrEmpty(source.Name))
                    continue;
                if (existingLists.Any(existing => existing.Name.Equals(source.Name, global::System.StringComparison.OrdinalIgnoreCase)))
                    continue;
                resources.NewFilterListNames.Add(source.Name);
            }
        }

        return resources;
    }

    /// <summary>
    /// Stages the new account/printer entries (not yet persisted). When <paramref name="addNewPrinters"/>
    /// is set, archive printers that don't exist locally are staged as new. When
    /// <paramref name="addNewFilterLists"/> is set, named filter lists that don't exist locally are
    /// collected in <see cref="MergeResult.PendingNewFilterLists"/>.
    /// All target collections are loaded and mutated in memory only; the caller persists them.
    /// </summary>
    public static MergeResult Merge(ParsedArchive parsed, bool addNewAccounts, bool addNewPrinters, bool addNewFilterLists = false)
    {
        var result = new MergeResult();

        if (parsed == null)
            return result;

        if (parsed.Accounts.Count > 0)
        {
            var existing = EmailAccounts.Load();
            var modified = false;

            foreach (var source in parsed.Accounts)
            {
                // The first local account whose display name matches ignoring case wins; its Id
                // replaces the archive Id in the map.
                var match = existing.Accounts.FirstOrDefault(a => a.DisplayName.Equals(source.DisplayName, global::System.StringComparison.OrdinalIgnoreCase));
                if (match != null)
                {
                    // Matched accounts are mapped but never overwritten; local settings take
                    // precedence over the archive.
                    result.AccountIdMap[source.Id] = match.Id;
                }
                else if (addNewAccounts)
                {
                    // Unlike CollectNewResources, every unmatched account is added, referenced by
                    // a selected profile or not; the archive Id is kept so references stay valid.
                    existing.Add(source);
                    result.AccountIdMap[source.Id] = source.Id;
                    modified = true;
                }
            }

            // PendingAccounts stays null when nothing was added, signalling the caller has nothing
            // to persist.
            if (modified)
                result.PendingAccounts = existing;
        }

        if (parsed.Printers.Count > 0)
        {
            var existing = PrinterDefinitions.Load();
            var modified = false;

            foreach (var source in parsed.Printers)
            {
                var match = existing.Printers.FirstOrDefault(p => p.SystemPrinterName.Equals(source.SystemPrinterName, global::System.StringComparison.OrdinalIgnoreCase));
                if (match != null)
                {
                    result.PrinterIdMap[source.Id] = match.Id;
                }
                else if (addNewPrinters)
                {
                    existing.Add(source);
                    result.PrinterIdMap[source.Id] = source.Id;
                    modified = true;
                }
            }

            if (modified)
                result.PendingPrinters = existing;
        }

        // Filter lists are only collected, never added to Options here; the caller adds and saves
        // them.
        if (parsed.FilterLists.Count > 0 && addNewFilterLists)
        {
            var existingLists = CysaVik.Options.Instance.FilterLists.Items;
            foreach (var source in parsed.FilterLists)
            {
                if (string.IsNullOrEmpty(source.Name))
                    continue;
                if (existingLists.Any(existing => existing.Name.Equals(source.Name, global::System.StringComparison.OrdinalIgnoreCase)))
                    continue;
                result.PendingNewFilterLists.Add(source);
            }
        }

        return result;
    }

    /// <summary>
    /// Result of <see cref="CollectNewResources"/>: names of archive accounts/printers/filter lists
    /// that are new to the local configuration.
    /// </summary>
    public sealed class NewResources
    {
        private readonly List<string> _newEmailAccountNames = new();
        private readonly List<string> _newPrinterNames = new();
        private readonly List<string> _newFilterListNames = new();

        public List<string> NewEmailAccountNames { get { return _newEmailAccountNames; } }
        public List<string> NewPrinterNames { get { return _newPrinterNames; } }
        public List<string> NewFilterListNames { get { return _newFilterListNames; } }
        /// <summary>
        /// Sum of all three name lists, e.g. 2 accounts, 1 printer and 0 lists give 3.
        /// </summary>
        public int TotalCount { get { return NewEmailAccountNames.Count + NewPrinterNames.Count + NewFilterListNames.Count; } }
    }

    /// <summary>
    /// Parsed archive sections. <c>*ParseFailed</c> is true when the corresponding JSON string was
    /// non-empty but could not be deserialized, so callers can fall back gracefully instead of
    /// silently ignoring the request.
    /// </summary>
    public sealed class ParsedArchive
    {
        private List<EmailAccountSettings> _accounts = new();
        private List<PrinterDefinition> _printers = new();
        private List<FilterList> _filterLists = new();

        public List<EmailAccountSettings> Accounts { get { return _accounts; } set { _accounts = value; } }
        public List<PrinterDefinition> Printers { get { return _printers; } set { _printers = value; } }
        public List<FilterList> FilterLists { get { return _filterLists; } set { _filterLists = value; } }
        public bool AccountsParseFailed { get; set; }
        public bool PrintersParseFailed { get; set; }
        public bool FilterListsParseFailed { get; set; }
    }

    /// <summary>
    /// ID mapping (archive id -> local id) and the in-memory merged collections.
    /// Nothing is persisted by <see cref="Merge"/>; the caller persists the pending objects itself.
    /// </summary>
    public sealed class MergeResult
    {
        private readonly Dictionary<global::System.Guid, global::System.Guid> _accountIdMap = new();
        private readonly Dictionary<global::System.Guid, global::System.Guid> _printerIdMap = new();
        private EmailAccounts? _pendingAccounts;
        private PrinterDefinitions? _pendingPrinters;
        private readonly List<FilterList> _pendingNewFilterLists = new();

        public Dictionary<global::System.Guid, global::System.Guid> AccountIdMap { get { return _accountIdMap; } }
        public Dictionary<global::System.Guid, global::System.Guid> PrinterIdMap { get { return _printerIdMap; } }
        public EmailAccounts? PendingAccounts { get { return _pendingAccounts; } set { _pendingAccounts = value; } }
        public PrinterDefinitions? PendingPrinters { get { return _pendingPrinters; } set { _pendingPrinters = value; } }
        public List<FilterList> PendingNewFilterLists { get { return _pendingNewFilterLists; } }
    }
}
