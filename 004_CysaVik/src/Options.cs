/*
 * Holds the application's settings as sixteen option groups, read from and written to a JSON file
 * in the app data folder through Serializer. Load deserializes the file, fills in missing groups
 * and item lists, re-points a legacy backup path, and drops duplicate list ids. It writes the file
 * back when either of the last two steps changed something. The static Instance is built this way
 * when the type is first used. The public group properties all read and write through one private
 * parts object, so Reload can swap every group at once by replacing that single reference. Save
 * reports failures to the UI notification list and, on success, stamps a shared change time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CysaVik
{
    public class Options
    {
        /// <summary>
        /// Only the file name; AppData.GetAppDataPath turns it into the full path, and Load, Save
        /// and Reload all resolve it the same way.
        /// </summary>
        public const string cFileName = "Options.json";

        // The option groups live in this private nested class; the public
        // properties below promote its members, and Reload swaps the whole set.
        private volatile OptionsParts _parts = new OptionsParts();

        // Unknown properties are preserved.
        [JsonExtensionData]
        private IDictionary<string, JToken> _extraData = new Dictionary<string, JToken>();

        /// <summary>
        /// Each group starts as a default instance, so a freshly constructed Options has no null
        /// group; a group becomes null only if deserialization assigns null to it.
        /// </summary>
        private sealed class OptionsParts
        {
            public OptionsGeneral General = new OptionsGeneral();
            public OptionsProcessing Processing = new OptionsProcessing();
            public OptionsLog Log = new OptionsLog();
            public OptionsBackup Backup = new OptionsBackup();
            public OptionsEmailNotifications EmailNotifications = new OptionsEmailNotifications();
            public OptionsUINotifications UINotifications = new OptionsUINotifications();
            public OptionsReport Report = new OptionsReport();
            public OptionsErrorReport ErrorReport = new OptionsErrorReport();
            public OptionsFilter Filter = new OptionsFilter();
            public OptionsFilterLists FilterLists = new OptionsFilterLists();
            public OptionsBusinessHours BusinessHours = new OptionsBusinessHours();
            public OptionsPresets Presets = new OptionsPresets();
            public OptionsOther Other = new OptionsOther();
            public OptionsManagedLists ManagedLists = new OptionsManagedLists();
            public OptionsCSVMappings CSVMappings = new OptionsCSVMappings();
            public OptionsSimpleMappings SimpleMappings = new OptionsSimpleMappings();
        }

        public Options()
        {
        }

        /// <summary>
        /// Built by the parameterless Load during type initialization, so it holds whatever file
        /// could be applied at that moment, or defaults otherwise; Reload on this object later
        /// replaces its groups in place.
        /// </summary>
        public static readonly Options Instance = Load();

        /// <summary>
        /// Like every group property below, this reads and writes the current parts object; after
        /// Reload the getter returns the group from the newly loaded file, and a value set earlier
        /// on the old parts object is no longer visible.
        /// </summary>
        public OptionsGeneral General
        {
            get => _parts.General;
            set => _parts.General = value;
        }

        public OptionsProcessing Processing
        {
            get => _parts.Processing;
            set => _parts.Processing = value;
        }

        public OptionsLog Log
        {
            get => _parts.Log;
            set => _parts.Log = value;
        }

        public OptionsBackup Backup
        {
            get => _parts.Backup;
            set => _parts.Backup = value;
        }

        public OptionsEmailNotifications EmailNotifications
        {
            get => _parts.EmailNotifications;
            set => _parts.EmailNotifications = value;
        }

        public OptionsUINotifications UINotifications
        {
            get => _parts.UINotifications;
            set => _parts.UINotifications = value;
        }

        public OptionsReport Report
        {
            get => _parts.Report;
            set => _parts.Report = value;
        }

        public OptionsErrorReport ErrorReport
        {
            get => _parts.ErrorReport;
            set => _parts.ErrorReport = value;
        }

        public OptionsFilter Filter
        {
            get => _parts.Filter;
            set => _parts.Filter = value;
        }

        public OptionsFilterLists FilterLists
        {
            get => _parts.FilterLists;
            set => _parts.FilterLists = value;
        }

        public OptionsBusinessHours BusinessHours
        {
            get => _parts.BusinessHours;
            set => _parts.BusinessHours = value;
        }

        public OptionsPresets Presets
        {
            get => _parts.Presets;
            set => _parts.Presets = value;
        }

        public OptionsOther Other
        {
            get => _parts.Other;
            set => _parts.Other = value;
        }

        public OptionsManagedLists ManagedLists
        {
            get => _parts.ManagedLists;
            set => _parts.ManagedLists = value;
        }

        public OptionsCSVMappings CSVMappings
        {
            get => _parts.CSVMappings;
            set => _parts.CSVMappings = value;
        }

        public OptionsSimpleMappings SimpleMappings
        {
            get => _parts.SimpleMappings;
            set => _parts.SimpleMappings = value;
        }

        /// <summary>
        /// Replaces every options reference to the old email account id with the new one.
        /// Returns the number of references that were relinked.
        /// </summary>
        public int UpdateEmailAccountReferences(Guid oldId, Guid newId)
        {
            // An empty id means no account, and equal ids would change nothing, so all three cases
            // report zero relinks without touching any group.
            if (oldId == Guid.Empty || newId == Guid.Empty || oldId == newId)
                return 0;

            int relinked = 0;
            // Up to three references can match; for example, if both notification ids equal oldId
            // and the report id does not, the result is 2.
            if (EmailNotifications != null)
            {
                if (EmailNotifications.EmailAccountId == oldId)
                {
                    EmailNotifications.EmailAccountId = newId;
                    relinked++;
                }

                if (EmailNotifications.AutoReplyEmailAccountId == oldId)
                {
                    EmailNotifications.AutoReplyEmailAccountId = newId;
                    relinked++;
                }
            }

            if (Report != null && Report.EmailAccountId == oldId)
            {
                Report.EmailAccountId = newId;
                relinked++;
            }

            return relinked;
        }

        /// <summary>
        /// Lists every options reference (id, location) to an email account that is
        /// not among the given existing account ids.
        /// </summary>
        public List<(Guid Id, string Location)> FindOrphanedEmailAccountReferences(IEnumerable<Guid> existingAccountIds)
        {
            // A null sequence is treated as no existing accounts, so every non-empty reference is
            // then reported as orphaned.
            HashSet<Guid> existing = existingAccountIds != null ? new HashSet<Guid>(existingAccountIds) : new HashSet<Guid>();
            List<(Guid Id, string Location)> orphaned = new List<(Guid Id, string Location)>();

            // A null group is read as Guid.Empty, which Check skips, so a missing group never
            // produces an entry.
            Check(EmailNotifications?.EmailAccountId ?? Guid.Empty, "EmailNotifications.EmailAccountId");
            Check(EmailNotifications?.AutoReplyEmailAccountId ?? Guid.Empty, "EmailNotifications.AutoReplyEmailAccountId");
            Check(Report?.EmailAccountId ?? Guid.Empty, "Report.EmailAccountId");

            return orphaned;

            // Local function that captures both the set and the result list; entries appear in the
            // order of the three calls above, each with the property path as its location.
            void Check(Guid id, string location)
            {
                if (id != Guid.Empty && !existing.Contains(id))
                    orphaned.Add((id, location));
            }
        }

        /// <summary>
        /// Discards the applied flag; this overload is what builds Instance.
        /// </summary>
        public static Options Load()
        {
            return Load(out _);
        }

        /// <summary>
        /// Loads the options. loadedFromDisk is true only when the file on disk
        /// could be applied - otherwise the in-memory defaults are returned and
        /// must not be saved, because that would overwrite the user's file.
        /// </summary>
        public static Options Load(out bool loadedFromDisk)
        {
            // Stays false on every path except a successful deserialize, and is set true even if
            // one of the write-backs below fails.
            loadedFromDisk = false;

            string filePath = AppData.GetAppDataPath(cFileName);

            // Migrate old raw file
            MigrateOptionsJson(filePath);

            // If the serializer cannot load the file, control falls through to fresh defaults with
            // the flag still false.
            Serializer sFile = new Serializer(filePath);
            if (sFile.Load(out Options op))
            {
                // Repair a file that kept only some of the option groups — an
                // unfilled group must not silently stay null.
                op.RepairMissingSections();
                // Runs after the repair, so Backup is present; the file is rewritten only when the
                // legacy path was actually replaced, and any save error is ignored because the
                // loaded object is still usable.
                if (op.Backup?.MigrateLegacyAep3DefaultIfNeeded() == true)
                {
                    try { sFile.TrySave(op, out _); } catch { }
                }

                // Collections keyed by id must never contain the same id twice.
                if (op.DedupeListCollectionsById() > 0)
                {
                    // Reached only when at least one duplicate was removed, so an unchanged file
                    // is not rewritten; the save result and any exception are ignored.
                    try { sFile.TrySave(op, out _); } catch { }
                }

                loadedFromDisk = true;
                return op;
            }

            // Defaults returned with loadedFromDisk false; Reload relies on this flag to keep its
            // current state instead of adopting these defaults.
            return new Options();
        }

        private static void MigrateOptionsJson(string filePath)
        {
            try
            {
                if (!File.Exists(filePath))
                    return;

                string json = File.ReadAllText(filePath, Encoding.UTF8);
                JObject root = JObject.Parse(json);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resolves the same path as Load, so a successful save is what the next Load or Reload
        /// reads.
        /// </summary>
        public void Save()
        {
            string filePath = AppData.GetAppDataPath(cFileName);

            if (!new Serializer(filePath).TrySave(this, out string errorMessage))
            {
                // The message falls back to the file path when the serializer supplies no error
                // text; the failure is reported through the UI list, not thrown.
                UINotificationItems.Instance.AddError(string.Format(SharedGlobalStrings.OptionenKonntenNichtGespeichertWerden, string.IsNullOrEmpty(errorMessage) ? filePath : errorMessage), string.Empty, "Options");
            }
            else
            {
                // Benachrichtige Prozesse (z.B. Service), dass die Optionen geändert wurden,
                // damit sie die neuen Einstellungen sofort übernehmen können.
                try
                {
                    // Written only after a successful save, in UTC; an exception here is swallowed
                    // so a file that was saved is never reported as a failure.
                    IPCData.LastOptionsChanged = DateTime.UtcNow;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Loads a complete new Options from disk and, only when the file was applied, adopts its
        /// parts; the new object's extension data is not taken over.
        /// </summary>
        public void Reload()
        {
            Options loaded = Load(out bool loadedFromDisk);

            // A null return is possible and a not-applied file must not be
            // treated as applied - in that case the current in-memory state is kept.
            if (loaded == null)
                return;
            if (!loadedFromDisk)
            {
                DiagnosticsLog.WriteLine("Options reload skipped: options file could not be applied.");
                return;
            }

            // A single assignment to the volatile field, so each later getter call sees either the
            // old or the new parts object as a whole.
            _parts = loaded._parts;
        }

        /// <summary>
        /// Replaces every option group that is null after deserialization (missing
        /// section in the file) with a default instance, so that deeper properties
        /// might address an empty group instead of throwing a NullReferenceException.
        /// Returns the number of repaired sections — the repair is logged, so
        /// data-loss situations stay traceable.
        /// </summary>
        public int RepairMissingSections()
        {
            // Counts each null group and each null Items list separately, so the result ranges
            // from 0 to 20; for example, a file without a Report section adds one.
            int repaired = 0;

            if (General == null) { General = new OptionsGeneral(); repaired++; }
            if (Processing == null) { Processing = new OptionsProcessing(); repaired++; }
            if (Log == null) { Log = new OptionsLog(); repaired++; }
            if (Backup == null) { Backup = new OptionsBackup(); repaired++; }
            if (EmailNotifications == null) { EmailNotifications = new OptionsEmailNotifications(); repaired++; }
            if (UINotifications == null) { UINotifications = new OptionsUINotifications(); repaired++; }
            if (Report == null) { Report = new OptionsReport(); repaired++; }
            if (ErrorReport == null) { ErrorReport = new OptionsErrorReport(); repaired++; }
            if (Filter == null) { Filter = new OptionsFilter(); repaired++; }
            if (FilterLists == null) { FilterLists = new OptionsFilterLists(); repaired++; }
            if (BusinessHours == null) { BusinessHours = new OptionsBusinessHours(); repaired++; }
            if (Presets == null) { Presets = new OptionsPresets(); repaired++; }
            if (Other == null) { Other = new OptionsOther(); repaired++; }
            if (ManagedLists == null) { ManagedLists = new OptionsManagedLists(); repaired++; }
            if (CSVMappings == null) { CSVMappings = new OptionsCSVMappings(); repaired++; }
            if (SimpleMappings == null) { SimpleMappings = new OptionsSimpleMappings(); repaired++; }

            // These run after the group checks, so the groups exist; a group present in the file
            // but lacking its Items list gets an empty list.
            if (FilterLists.Items == null) { FilterLists.Items = new List<FilterList>(); repaired++; }
            if (ManagedLists.Items == null) { ManagedLists.Items = new List<ManagedList>(); repaired++; }
            if (CSVMappings.Items == null) { CSVMappings.Items = new List<CSVMapping>(); repaired++; }
            if (SimpleMappings.Items == null) { SimpleMappings.Items = new List<SimpleMapping>(); repaired++; }

            if (repaired > 0)
            {
                DiagnosticsLog.WriteLine($"Options loaded with {repaired} missing section(s) repaired: these defaults may overwrite existing settings on the next save.");
            }

            return repaired;
        }

        /// <summary>
        /// A file may list the same Id twice — lookups by id only ever address
        /// one of them. The first occurrence of each id is kept. Returns the
        /// number removed.
        /// </summary>
        public int DedupeListCollectionsById()
        {
            // Only these three collections are deduplicated; a null group or null list contributes
            // zero.
            int removed = 0;

            removed += RemoveDuplicateIds(ManagedLists?.Items, x => x.Id);
            removed += RemoveDuplicateIds(CSVMappings?.Items, x => x.Id);
            removed += RemoveDuplicateIds(SimpleMappings?.Items, x => x.Id);

            if (removed > 0)
            {
                DiagnosticsLog.WriteLine($"Options loaded with {removed} duplicate list id(s) removed (first occurrence kept).");
            }

            return removed;
        }

        /// <summary>
        /// Removes entries in place from the given list; a null list or one with fewer than two
        /// entries cannot hold duplicates and is left untouched.
        /// </summary>
        private static int RemoveDuplicateIds<T>(List<T> items, Func<T, Guid> idSelector)
        {
            if (items == null || items.Count < 2)
                return 0;

            HashSet<Guid> seen = new HashSet<Guid>();
            int removed = 0;
            for (int i = 0; i < items.Count; i++)
            {
                // HashSet.Add returns false for an id already seen; the index steps back after
                // RemoveAt so the element shifted into slot i is checked next. For ids A, B, A, C,
                // B the third and fifth entries go, leaving A, B, C and returning 2.
                if (!seen.Add(idSelector(items[i])))
                {
                    items.RemoveAt(i);
                    i--;
                    removed++;
                }
            }

            return removed;
        }

        /// <summary>
        /// Json.NET calls this after every property, including the extension data, has been read.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext _)
        {
            if (_extraData == null || _extraData.Count == 0)
                return;

            // Migrate legacy keys (e.g. EmailReport -> EmailNotifications).
            if (_extraData.TryGetValue("EmailReport", out JToken legacyEmailReport) && legacyEmailReport != null && legacyEmailReport.Type == JTokenType.Object)
            {
                // Converted with the shared serializer settings; because this runs after all
                // properties are set, a legacy EmailReport object replaces any EmailNotifications
                // section read from the same file.
                OptionsEmailNotifications migrated = legacyEmailReport.ToObject<OptionsEmailNotifications>(JsonSerializer.Create(Serializer.JsonSettings));
                if (migrated != null)
                    EmailNotifications = migrated;

                // Removing the key keeps it out of the extension data written back on the next
                // save, so the legacy section is not carried forward.
                _extraData.Remove("EmailReport");
            }
        }

        public static System.Globalization.CultureInfo GetCulture()
        {
            // Reads the shared Instance rather than any other Options object, so it reflects the
            // settings loaded at startup or by the last Reload on Instance.
            string lang = Instance.General.Language;
            // An empty language setting falls back to the system language.
            if (string.IsNullOrEmpty(lang))
                lang = OptionsGeneral.GetSystemLanguage();

            try
            {
                return new System.Globalization.CultureInfo(lang);
            }
            catch
            {
                // An unknown culture name makes the constructor throw, and the current culture is
                // returned instead.
                return System.Globalization.CultureInfo.CurrentCulture;
            }
        }
    }
}
