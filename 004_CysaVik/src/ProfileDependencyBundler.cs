/*
 * Packages profiles together with the filter lists, managed lists, CSV mappings and simple
 * mappings they refer to, so they can be exported and later restored into another Options.
 * BuildBundle calls CollectReferences, which serializes each profile to JSON and pulls referenced
 * names or ids out with regexes; it then resolves them against the source Options and drops
 * duplicates. TryParseBundle reads a bundle back from JSON. RestoreDependencies adds to the target
 * only items it lacks, and GetFilterListsWithMissingFiles reports filter lists whose Path is not
 * on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace CysaVik
{
    /// <summary>
    /// Exported profiles live in List and their dependencies in the other lists; BuildBundle sets
    /// BundleVersion to CurrentBundleVersion, and TryParseBundle rejects any value below 1.
    /// </summary>
    public class ProfileExportBundle
    {
        public List<Profile> List { get; set; } = new List<Profile>();
        public List<FilterList> FilterLists { get; set; } = new List<FilterList>();
        public List<ManagedList> ManagedLists { get; set; } = new List<ManagedList>();
        public List<CSVMapping> CSVMappings { get; set; } = new List<CSVMapping>();
        public List<SimpleMapping> SimpleMappings { get; set; } = new List<SimpleMapping>();
        public int BundleVersion { get; set; }
    }

    public static class ProfileDependencyBundler
    {
        public const int CurrentBundleVersion = 1;

        /// <summary>
        /// Each pattern captures the first quoted value of a patch object in a profile's JSON, for
        /// example {"FilterListPatch":{"FilterListName":"Ads"}} yields Ads. FilterListName must
        /// come directly after the brace, while the two mapping patterns allow other properties
        /// before their key, as long as no nested braces come between.
        /// </summary>
        private static readonly Regex FilterListRefRegex = new Regex(@"""FilterListPatch""\s*:\s*\{\s*""FilterListName""\s*:\s*""([^""]+)""", RegexOptions.Compiled);
        private static readonly Regex CsvMappingRefRegex = new Regex(@"""CSVMappingPatch""\s*:\s*\{[^{}]*?""CSVMapping""\s*:\s*""([^""]+)""", RegexOptions.Compiled);
        private static readonly Regex SimpleMappingRefRegex = new Regex(@"""SimpleMappingPatch""\s*:\s*\{[^{}]*?""SimpleMapping""\s*:\s*""([^""]+)""", RegexOptions.Compiled);

        public static ProfileExportBundle BuildBundle(IEnumerable<Profile> profiles, Options options)
        {
            var bundle = new ProfileExportBundle
            {
                List = profiles?.Where(x => x != null).ToList() ?? new List<Profile>(),
                BundleVersion = CurrentBundleVersion
            };

            // With no options only the profiles are bundled, because there is nothing to look
            // dependencies up in.
            if (options == null)
                return bundle;

            ProfileReferences refs = CollectReferences(bundle.List);

            foreach (string filterListName in refs.FilterListNames)
            {
                // Names that match no filter list are skipped without error; case is ignored and
                // the first match wins.
                FilterList filterList = options.FilterLists?.Items?.FirstOrDefault(x => ValuesEqual(x.Name, filterListName));
                if (filterList != null && !bundle.FilterLists.Any(x => ValuesEqual(x.Name, filterList.Name)))
                    bundle.FilterLists.Add(filterList);
            }

            foreach (string token in refs.CsvMappingTokens)
            {
                CSVMapping mapping = ResolveCsvMapping(options, token);
                if (mapping == null)
                    continue;

                // One mapping can be reached both by a Guid token and by a name token, so the Id
                // check keeps it from being added twice.
                if (!bundle.CSVMappings.Any(x => x.Id == mapping.Id))
                    bundle.CSVMappings.Add(mapping);

                // The managed list comes in through the mapping's ManagedListId, so a list shared
                // by several mappings is bundled once.
                ManagedList managedList = options.ManagedLists?.GetById(mapping.ManagedListId);
                if (managedList != null && !bundle.ManagedLists.Any(x => x.Id == managedList.Id))
                    bundle.ManagedLists.Add(managedList);
            }

            foreach (string token in refs.SimpleMappingTokens)
            {
                SimpleMapping mapping = ResolveSimpleMapping(options, token);
                if (mapping != null && !bundle.SimpleMappings.Any(x => x.Id == mapping.Id))
                    bundle.SimpleMappings.Add(mapping);
            }

            return bundle;
        }

        public static ProfileReferences CollectReferences(IEnumerable<Profile> profiles)
        {
            ProfileReferences refs = new ProfileReferences();

            if (profiles == null)
                return refs;

            foreach (Profile profile in profiles)
            {
                if (profile == null)
                    continue;

                // Serializing the whole profile finds patch objects at any depth without walking
                // the object graph.
                string json = JsonConvert.SerializeObject(profile);

                // The sets ignore case, so "Ads" and "ads" count as one reference.
                foreach (Match match in FilterListRefRegex.Matches(json))
                    refs.FilterListNames.Add(match.Groups[1].Value);

                foreach (Match match in CsvMappingRefRegex.Matches(json))
                    refs.CsvMappingTokens.Add(match.Groups[1].Value);

                foreach (Match match in SimpleMappingRefRegex.Matches(json))
                    refs.SimpleMappingTokens.Add(match.Groups[1].Value);
            }

            return refs;
        }

        public static RestoreSummary RestoreDependencies(ProfileExportBundle bundle, Options target)
        {
            RestoreSummary summary = new RestoreSummary();

            // A null bundle or target gives an empty summary with zero counts.
            if (bundle == null || target == null)
                return summary;

            foreach (FilterList filterList in bundle.FilterLists ?? Enumerable.Empty<FilterList>())
            {
                if (filterList == null)
                    continue;

                // Filter lists match by name, ignoring case; when the target already has one, its
                // copy is kept and the bundle's copy is not merged in.
                if (!target.FilterLists.Items.Any(x => ValuesEqual(x.Name, filterList.Name)))
                {
                    target.FilterLists.Items.Add(filterList);
                    summary.AddedFilterLists.Add(filterList);
                    // ListsAdded counts both filter lists and managed lists, but AddedFilterLists
                    // records only filter lists.
                    summary.ListsAdded++;
                }
            }

            foreach (ManagedList managedList in bundle.ManagedLists ?? Enumerable.Empty<ManagedList>())
            {
                if (managedList == null)
                    continue;

                // Managed lists match on Id alone, unlike the mappings below, which also match on
                // name.
                if (target.ManagedLists.GetById(managedList.Id) == null)
                {
                    target.ManagedLists.Items.Add(managedList);
                    summary.ListsAdded++;
                }
            }

            foreach (CSVMapping csvMapping in bundle.CSVMappings ?? Enumerable.Empty<CSVMapping>())
            {
                if (csvMapping == null)
                    continue;

                // A mapping is skipped if the target has the same Id or the same name, so a
                // mapping that only shares a name with an existing one is not added.
                if (!target.CSVMappings.Items.Any(x => x.Id == csvMapping.Id || ValuesEqual(x.Name, csvMapping.Name)))
                {
                    target.CSVMappings.Items.Add(csvMapping);
                    summary.MappingsAdded++;
                }
            }

            foreach (SimpleMapping simpleMapping in bundle.SimpleMappings ?? Enumerable.Empty<SimpleMapping>())
            {
                if (simpleMapping == null)
                    continue;

                if (!target.SimpleMappings.Items.Any(x => x.Id == simpleMapping.Id || ValuesEqual(x.Name, simpleMapping.Name)))
                {
                    target.SimpleMappings.Items.Add(simpleMapping);
                    summary.MappingsAdded++;
                }
            }

            return summary;
        }

        public static List<string> GetFilterListsWithMissingFiles(IEnumerable<FilterList> filterLists)
        {
            List<string> missing = new List<string>();

            if (filterLists == null)
                return missing;

            foreach (FilterList filterList in filterLists)
            {
                // Lists without a Path are skipped and never reported as missing.
                if (filterList == null || string.IsNullOrWhiteSpace(filterList.Path))
                    continue;

                bool fileExists;

                // Any exception from the existence check counts as the file being missing.
                try
                {
                    fileExists = File.Exists(filterList.Path);
                }
                catch
                {
                    fileExists = false;
                }

                if (!fileExists)
                    missing.Add(filterList.Name);
            }

            return missing;
        }

        public static bool TryParseBundle(string json, out ProfileExportBundle bundle)
        {
            bundle = null;

            if (string.IsNullOrWhiteSpace(json))
                return false;

            try
            {
                // Any exception thrown while deserializing is caught below and reported as false,
                // and bundle stays null.
                ProfileExportBundle parsed = JsonConvert.DeserializeObject<ProfileExportBundle>(json, Serializer.JsonSettings);

                // JSON without BundleVersion leaves the int at 0, so such input is rejected.
                if (parsed == null || parsed.BundleVersion < 1)
                    return false;

                bundle = parsed;
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static CSVMapping ResolveCsvMapping(Options options, string token)
        {
            // A token that parses as a Guid is matched only against Id and never falls back to a
            // name lookup, so a mapping whose name looks like a Guid cannot be found by that name.
            if (Guid.TryParse(token, out Guid id))
                return options.CSVMappings?.Items?.FirstOrDefault(x => x.Id == id);

            return options.CSVMappings?.Items?.FirstOrDefault(x => ValuesEqual(x.Name, token));
        }

        /// <summary>
        /// Same Guid-first rule as ResolveCsvMapping, applied to simple mappings.
        /// </summary>
        private static SimpleMapping ResolveSimpleMapping(Options options, string token)
        {
            if (Guid.TryParse(token, out Guid id))
                return options.SimpleMappings?.Items?.FirstOrDefault(x => x.Id == id);

            return options.SimpleMappings?.Items?.FirstOrDefault(x => ValuesEqual(x.Name, token));
        }

        private static bool ValuesEqual(string left, string right)
        {
            // Null is treated as empty, so two null names are equal and a null name equals "".
            return string.Equals(left ?? string.Empty, right ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The getters return the live sets, so CollectReferences adds to them directly; each set
        /// ignores case.
        /// </summary>
        public class ProfileReferences
        {
            private readonly HashSet<string> filterListNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            private readonly HashSet<string> csvMappingTokens = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            private readonly HashSet<string> simpleMappingTokens = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            public HashSet<string> FilterListNames => filterListNames;
            public HashSet<string> CsvMappingTokens => csvMappingTokens;
            public HashSet<string> SimpleMappingTokens => simpleMappingTokens;
        }

        /// <summary>
        /// The counts and the list fill only as RestoreDependencies adds items, so a restore that
        /// adds nothing leaves them at zero and empty.
        /// </summary>
        public class RestoreSummary
        {
            private readonly List<FilterList> addedFilterLists = new List<FilterList>();

            public int ListsAdded { get; set; }
            public int MappingsAdded { get; set; }
            public List<FilterList> AddedFilterLists => addedFilterLists;
        }
    }
}
