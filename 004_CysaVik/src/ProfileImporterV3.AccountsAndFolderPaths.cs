using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace CysaVik
{
    /// <summary>
    /// V3-Profil-Importer: erstellt aus V3-Profilen V11-Profile und E-Mail-Konten.
    /// Migriert V3-Einstellungen inkl. Platzhalter (#[...] → $[...]).
    /// </summary>
    public partial class ProfileImporterV3
    {
        /// <summary>
        /// Schreibt nach dem Import eine Warnung je E-Mail-Konto, für das mindestens ein überwachter Ordner ein Graph-Archivziel
        /// (<see cref="MonitoredFolder.ArchiveMode"/> = <see cref="ArchiveMode.Graph"/>) erhielt — v3 kennt dafür keine Entsprechung.
        /// </summary>
#if ENGINE_OTHER_VERSION
        // Warning of another version: its monitored folders carry an archive mode (ArchiveMode.Graph)
        // and its accounts a ServerSettings.ProtocolType, which this program's model does not have.
        private void EmitV3GraphArchivimportWarnungen(ProfileImportResult result)
        {
            // Only accounts whose protocol is IMAP are collected; the offline local account is
            // excluded, so profiles monitoring only it never produce this warning.
            var mailkonteIdsMitImap = result.CreatedEmailAccounts
                .Where(konto => konto.ServerSettings.ProtocolType == EmailManager.MailProtocol.IMAP)
                .Select(konto => konto.UniqueIdentifierGuid)
                .ToHashSet();

            // Nur echte IMAP-Konten: Das lokale (Offline-)Konto zählt nicht — der „Abgleich(+Löschen)"-Modus
            // macht dort nichts (nur Backup oder Ignorieren), also keine Warnung.
            if (mailkonteIdsMitImap.Count == 0)
                return;

            var archivierteProMailkonto = new Dictionary<Guid, int>();
            foreach (var importiertesProfil in result.ImportedProfiles)
            {
                if (importiertesProfil.MonitoredAccounts is null) continue;
                foreach (var ueberwachtesKonto in importiertesProfil.MonitoredAccounts)
                {
                    // Monitored entries pointing at a non-IMAP account, or at an id missing from
                    // the created accounts, are skipped here, so they are never counted.
                    if (!mailkonteIdsMitImap.Contains(ueberwachtesKonto.EmailAccountId)) continue;
                    if (ueberwachtesKonto.Folders is null) continue;
                    // The count is per monitored entry, not per folder: an entry with three Graph
                    // folders adds 1, and two such entries for the same account give a count of 2.
                    if (ueberwachtesKonto.Folders.Any(ordner => ordner.ArchiveMode == ArchiveMode.Graph))
                        archivierteProMailkonto[ueberwachtesKonto.EmailAccountId] = archivierteProMailkonto.GetValueOrDefault(ueberwachtesKonto.EmailAccountId) + 1;
                }
            }

            foreach (var (accountId, count) in archivierteProMailkonto)
            {
                // Falls back to the Guid text when no created account carries this id, so the
                // warning still names something.
                var anchor = result.CreatedEmailAccounts.FirstOrDefault(account => account.UniqueIdentifierGuid == accountId)?.DisplayName ?? accountId.ToString();
                result.Warnings.Add(
                    string.Format(SharedGlobalStrings.ImportV3GraphArchivWarnung, anchor, count));
            }
        }
#endif

        /// <summary>
        /// Schreibt pro migriertem V3-Konto, dessen Anzeigename nach einem lokalen PST-Store aussieht, eine Warnung.
        /// </summary>
        private void EmitV3PstDateiwarnungen(ProfileImportResult result)
        {
            foreach (var account in result.CreatedEmailAccounts)
            {
                // A null display name becomes empty, which the heuristic treats as no PST store.
                var anchor = account.DisplayName ?? string.Empty;
                if (LooksLikePstStoreDisplayName(anchor))
                    result.Warnings.Add(string.Format(SharedGlobalStrings.ImportV3PstDateiWarnung, anchor));
            }
        }

        /// <summary>
        /// Heuristik, ob ein v3-Konto sehr wahrscheinlich ein lokaler PST-Store war (statt eines OST/Exchange-
        /// Profilkontos).
        /// </summary>
        public static bool LooksLikePstStoreDisplayName(string accountAnchor)
        {
            if (string.IsNullOrWhiteSpace(accountAnchor))
                return false;

            // Any occurrence of ".pst", case-insensitive and anywhere in the name, counts as a PST
            // store before the exact-name list is consulted.
            if (accountAnchor.IndexOf(".pst", StringComparison.OrdinalIgnoreCase) >= 0)
                return true;

            // The exact-name comparison uses the trimmed text, while the ".pst" check above runs
            // on the untrimmed value.
            var normalized = accountAnchor.Trim();
            foreach (var pstStoreNamenExakt in sHvTables)
                if (string.Equals(normalized, pstStoreNamenExakt, StringComparison.OrdinalIgnoreCase))
                    return true;

            return false;
        }

        /// <summary>
        /// Fasst einzeilige Einträge mit gleichem Grundtext zusammen; mehrzeilige Einträge bleiben unverändert vorne.
        /// </summary>
        private static void MergeDuplicateEntries(List<string> entries)
        {
            if (entries == null || entries.Count <= 1)
                return;

            var suffixesByBase = new Dictionary<string, List<string>>();
            var baseOrder = new List<string>();
            var multilineEntries = new List<string>();
            var suffixRegex = new Regex("", RegexOptions.Compiled);
            foreach (var entry in entries)
            {
                // Entries containing a line break are never grouped; they are moved to the front
                // in their original order.
                if (entry.Contains('\n'))
                {
                    multilineEntries.Add(entry);
                    continue;
                }

                var baseText = entry;
                string? suffix = null;
                var match = suffixRegex.Match(entry);
                if (match.Success)
                {
                    baseText = entry.Substring(0, match.Index);
                    suffix = match.Groups[1].Value;
                }

                // First-seen order of each base text is recorded so the merged output keeps the
                // input order of the groups.
                if (!suffixesByBase.ContainsKey(baseText))
                {
                    suffixesByBase[baseText] = new List<string>();
                    baseOrder.Add(baseText);
                }

                // An entry without a suffix only registers its base; if another entry with the
                // same base has suffixes, the suffix-less one is absorbed into that group.
                if (suffix != null)
                    suffixesByBase[baseText].Add(suffix);
            }

            // The list is rewritten in place, so callers holding the same list instance see the
            // merged result.
            entries.Clear();
            entries.AddRange(multilineEntries);
            foreach (var baseText in baseOrder)
            {
                var suffixes = suffixesByBase[baseText];
                if (suffixes.Count == 0)
                    entries.Add(baseText);
                else if (suffixes.Count == 1)
                    entries.Add(baseText + "" + suffixes[0] + "");
                else
                    entries.Add(suffixes.Count + "" + baseText + "" + string.Join("", suffixes) + "");
            }
        }

        private static string? GetJValueString(JToken token)
        {
            if (token == null)
                return null;
            // Only primitive JSON values yield text; objects and arrays return null rather than
            // their serialized form.
            if (token is JValue value)
                return value.Value?.ToString();
            return null;
        }

        /// <summary>
        /// Wandelt einen v3-Farbwert (Farbname oder ARGB-Zahl) in die V11-Darstellung um.
        /// </summary>
        public static string ConvertV3Color(JToken colorToken)
        {
            if (colorToken == null)
                return "";

            // A JSON null token stringifies to an empty string and therefore ends in the
            // blank-input branch.
            var colorText = colorToken.ToString();
            if (string.IsNullOrWhiteSpace(colorText))
                return "";

            try
            {
                if (colorText.StartsWith(""))
                    return colorText;

                var color = Color.FromName(colorText);
                // Names are tried before numbers; alpha is dropped in both branches, only R, G and
                // B are emitted.
                if (color.IsKnownColor)
                    return "" + color.R.ToString("") + color.G.ToString("") + color.B.ToString("");

                // A numeric value is read as a signed 32-bit ARGB integer, so values above
                // int.MaxValue fail the parse and yield an empty result.
                if (int.TryParse(colorText, out var argb))
                {
                    color = Color.FromArgb(argb);
                    return "" + color.R.ToString("") + color.G.ToString("") + color.B.ToString("");
                }
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// Gruppiert die v3-Ordnerpfade eines überwachten Eintrags nach Mailkonto-Anchor und erstellt je Anchor ein überwachtes Konto.
        /// </summary>
        private List<MonitoredAccount> BuildMonitoredAccounts(JObject v3MonitoredAccount, Dictionary<string, Guid> accountMap)
        {
            var monitoredAccounts = new List<MonitoredAccount>();
            // One subfolder flag from the v3 entry applies to every folder created for it; a
            // missing value means false.
            var includeSubfolders = v3MonitoredAccount.Value<bool?>("").GetValueOrDefault();
            if (v3MonitoredAccount["string"] is not JArray folderTokens)
                return monitoredAccounts;

            var foldersByAccount = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            foreach (var folderToken in folderTokens)
            {
                var (account, subPath) = ParseV3FolderPath(folderToken.ToString());
                // Paths without an account part are dropped entirely.
                if (string.IsNullOrEmpty(account)) continue;
                if (!foldersByAccount.ContainsKey(account))
                    foldersByAccount[account] = new List<string>();
                // An account whose paths carry no sub-path still gets a monitored account, just
                // with an empty folder list.
                if (!string.IsNullOrEmpty(subPath))
                    foldersByAccount[account].Add(subPath);
            }

            foreach (var entry in foldersByAccount)
            {
                var monitoredAccount = new MonitoredAccount
                {
                    Folders = entry.Value
                        .Select(folderPath => new MonitoredFolder { Path = folderPath, IncludingSubFolders = includeSubfolders })
                        .ToList()
                };
                // Anchors missing from the map keep the default EmailAccountId of the new
                // MonitoredAccount.
                if (accountMap.ContainsKey(entry.Key))
                    monitoredAccount.EmailAccountId = accountMap[entry.Key];
                monitoredAccounts.Add(monitoredAccount);
            }

            return monitoredAccounts;
        }

        /// <summary>
        /// Prüft, ob ein Pfad in der v3-Form vorliegt.
        /// </summary>
        public static bool IsV3FormPath(string path)
        {
            return !string.IsNullOrEmpty(path) && path.StartsWith("");
        }

        /// <summary>
        /// Normalisiert ein v3-Verschiebe-/Kopierziel: liefert für v3-Pfade mit bekanntem Mailkonto-Anchor dessen Guid
        /// und den Rest-Pfad, sonst <see cref="Guid.Empty"/> und das unveränderte Ziel.
        /// </summary>
        public static (Guid accountId, string subPath) TryNormalizeMoveCopyDest(string rawDest, Dictionary<string, Guid> accountMap)
        {
            if (string.IsNullOrWhiteSpace(rawDest)) return (Guid.Empty, string.Empty);
            // Non-v3 destinations pass through unchanged with an empty Guid so callers can keep
            // the raw target.
            if (!IsV3FormPath(rawDest)) return (Guid.Empty, rawDest);
            var (account, subPath) = ParseV3FolderPath(rawDest);
            if (string.IsNullOrEmpty(account)) return (Guid.Empty, rawDest);
            if (accountMap != null && accountMap.TryGetValue(account, out var id))
                return (id, subPath);
            return (Guid.Empty, rawDest);
        }

        /// <summary>
        /// Trennt den v3-Ordnerpfad in (Mailkonto-Anchor, Rest-Pfad).
        /// Der Rest-Pfad erhält <c>/</c> statt <c>\</c> als Trenner und wird auf die V11-Ordnerform normalisiert.
        /// </summary>
        public static (string account, string subPath) ParseV3FolderPath(string v3Path)
        {
            if (string.IsNullOrWhiteSpace(v3Path)) return (string.Empty, string.Empty);
            // Leading backslashes are stripped, so "\\Account\Inbox" and "Account\Inbox" yield the
            // same anchor.
            var cleaned = v3Path.TrimStart('\\');
            var backslashIndex = cleaned.IndexOf('\\');
            // A path without a backslash is treated as the bare account anchor with no sub-path.
            if (backslashIndex < 0) return (cleaned, string.Empty);
            var account = cleaned[..backslashIndex];
            var rest = cleaned[(backslashIndex + 1)..].Replace('\\', '/');
            // Standard-folder roots are mapped to the inbox first; the namespace step that follows
            // then leaves them alone because their root is already the inbox.
            rest = NormalizeOutlookFolderPath(rest);
            // Example: a custom root "Projekte/A" becomes "Posteingang/Projekte/A".
            rest = EnsureInboxNamespaceForCustomFolder(rest);
            return (account, rest);
        }

        /// <summary>
        /// Normalisiert einen v3-Ordnerpfad (ohne AccountToken-Präfix): ist der Root-Ordner ein bekannter Standardordner,
        /// wird er durch den Posteingang ersetzt, der Rest des Pfads bleibt erhalten; alle anderen Pfade bleiben unverändert.
        /// </summary>
        public static string NormalizeOutlookFolderPath(string? folderPath)
        {
            if (string.IsNullOrEmpty(folderPath)) return folderPath;
            var slashIndex = folderPath.IndexOf('/');
            var root = slashIndex < 0 ? folderPath : folderPath[..slashIndex];
            var rest = slashIndex < 0 ? string.Empty : folderPath[slashIndex..];

            // Only the first path segment is compared; deeper segments after the root are kept
            // verbatim.
            if (sCategoryTables.Contains(root))
                return "Posteingang" + rest;

            return folderPath;
        }

        /// <summary>
        /// Stellt Custom-Ordnerpfaden den Posteingang-Namespace voran, sofern der Root weder der Posteingang
        /// noch ein bekannter Sonder-Root ist.
        /// </summary>
        public static string EnsureInboxNamespaceForCustomFolder(string? folderPath)
        {
            if (string.IsNullOrEmpty(folderPath)) return folderPath;
            var slashIndex = folderPath.IndexOf('/');
            var root = slashIndex < 0 ? folderPath : folderPath[..slashIndex];
            // The inbox check ignores case, so an existing "posteingang" root is not prefixed a
            // second time.
            if (string.Equals(root, "Posteingang", StringComparison.OrdinalIgnoreCase)) return folderPath;
            if (sSnapshotTables.Contains(root)) return folderPath;
            return "Posteingang" + "/" + folderPath;
        }

        /// <summary>
        /// Migriert V3-Platzhalter (#[...]) auf V11-Syntax ($[...]).
        /// </summary>
        public static string MigrateV3Placeholders(string? v3Pattern)
        {
            if (string.IsNullOrEmpty(v3Pattern))
                return v3Pattern ?? string.Empty;

            var result = v3Pattern;
            // Mappings are applied one after another, so a replacement value may be matched again
            // by a later mapping.
            foreach (var mapping in sPdfImageTables)
            {
                if (result.Contains(mapping.Key, StringComparison.OrdinalIgnoreCase))
                {
                    // The key is escaped so characters such as "[" and "]" match literally;
                    // replacement ignores case like the check before it.
                    result = Regex.Replace(result, Regex.Escape(mapping.Key), mapping.Value, RegexOptions.IgnoreCase);
                }
            }
            return result;
        }

        private Dictionary<string, Guid> ExtractV3AccountsFromMonitoredAccounts(JArray monitoredAccountsArray)
        {
            var accountMap = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);

            // The cast to JObject throws if the array contains a non-object element.
            foreach (JObject ma in monitoredAccountsArray)
            {
                var foldersArray = (ma["FolderPath"])?["string"] as JArray;
                if (foldersArray != null)
                    foreach (var folderToken in foldersArray)
                        AddAccountFromOutlookPath(accountMap, folderToken?.ToString());

                var peekTarget = ma["PeekTargetFolder"] as JObject;
                if (peekTarget != null)
                {
                    AddAccountFromOutlookPath(accountMap, (peekTarget["V3TargetFolder"] as JObject)?.Value<string>("FolderPath"));
                    AddAccountFromOutlookPath(accountMap, (peekTarget[""] as JObject)?.Value<string>(""));

                    var archiveSources = (peekTarget["ArchiveSourceFolders"] as JObject)?[""] as JArray;
                    if (archiveSources != null)
                        foreach (var archiveSource in archiveSources.OfType<JObject>())
                        {
                            // Archive source paths are stored whole and trimmed, without splitting
                            // off an anchor, unlike the other folder paths.
                            var fp = (archiveSource.Value<string>("FolderPath") ?? string.Empty).Trim();
                            if (!string.IsNullOrEmpty(fp) && !accountMap.ContainsKey(fp))
                                accountMap[fp] = Guid.NewGuid();
                        }
                }
            }

            return accountMap;
        }

        /// <summary>
        /// Liest aus einem v3-Pfad den Mailkonto-Anchor (z.B. "Outlook\Postfach (...)\Inbox")
        /// und ordnet ihm eine Guid zu, falls der Anchor noch nicht in der Map steht.
        /// </summary>
        public static void AddAccountFromOutlookPath(Dictionary<string, Guid> accountMap, string? path)
        {
            if (accountMap == null || string.IsNullOrWhiteSpace(path)) return;
            var (accountAnchor, _) = ParseV3FolderPath(path);
            if (string.IsNullOrEmpty(accountAnchor)) return;
            // The first Guid assigned to an anchor wins; later paths with the same anchor,
            // compared case-insensitively, reuse it.
            if (!accountMap.ContainsKey(accountAnchor))
                accountMap[accountAnchor] = sPdfImageCategories.Contains(accountAnchor)
                    ? EmailAccounts.LocalDefaultAccountId
                    : Guid.NewGuid();
        }

        /// <summary>
        /// Extrahiert die Outlook-Konten-Tokens aus dem V3-Profil und ordnet jedem eine neue Guid zu.
        /// </summary>
        private Dictionary<string, Guid> ExtractV3EmailAccounts(JArray monitoredAccountsArray)
        {
            var accountMap = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);

            foreach (JObject ma in monitoredAccountsArray)
            {
                var saveMailboxToken = ma["SaveMailbox"]?["v3OutlookMailboxToken"]?.Value<string>("Path");
                if (!string.IsNullOrEmpty(saveMailboxToken) && !accountMap.ContainsKey(saveMailboxToken))
                    accountMap[saveMailboxToken] = Guid.NewGuid();

                // The target token is read from the SaveMailbox object, not from PeekTargetFolder;
                // both tokens share one map, so equal paths get one Guid.
                var peekTargetToken = ma["SaveMailbox"]?["V3TargetFolder"]?.Value<string>("Path");
                if (!string.IsNullOrEmpty(peekTargetToken) && !accountMap.ContainsKey(peekTargetToken))
                    accountMap[peekTargetToken] = Guid.NewGuid();
            }

            return accountMap;
        }
    }
}
