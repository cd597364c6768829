/*
 * Saves one JSON record per unreachable folder of an account, using the same directory, temp-file
 * and lock pattern as the account records. Each folder path goes through
 * GraphEmailProvider.NormalizePathSeparators before any lookup or file name is built from it. The
 * file name combines the account Guid with a short SHA-256 hash of the normalized path.
 * MarkSuccessfulLookup records times only in memory; Register folds a newer one into the saved
 * record, so a time kept only in memory is lost when the process ends.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;


namespace CysaVik;


public class UnreachableFolderRecord
{
    public Guid AccountId { get; set; }

    public string AccountName { get; set; } = string.Empty;

    public string FolderPath { get; set; } = string.Empty;

    public string LastError { get; set; } = string.Empty;

    public DateTime FirstOccurrence { get; set; } = DateTime.UtcNow;

    public DateTime LastOccurrence { get; set; } = DateTime.UtcNow;

    /// <summary>
    /// Holds the default DateTime until Register copies in a newer in-memory lookup time.
    /// </summary>
    public DateTime LastSuccessfulLookupUtc { get; set; }
}

public class UnreachableFolders
{
    private readonly object _lock = new();

    /// <summary>
    /// Keyed by account and normalized path; shared under _lock, and no code in this class removes
    /// entries.
    /// </summary>
    private readonly Dictionary<(Guid, string), DateTime> _lastSuccessfulLookups = new();

    /// <summary>
    /// Static, so it applies to every instance; null or empty selects the AppData path.
    /// </summary>
    private static string? s_directoryOverride;

    private static readonly Lazy<UnreachableFolders> s_instance = new(() => new UnreachableFolders());

    public static UnreachableFolders Instance => s_instance.Value;

    public static string? DirectoryOverrideForTesting
    {
        get => s_directoryOverride;
        set => s_directoryOverride = value;
    }

    /// <summary>
    /// Evaluated on every access, so changing the override affects the next call.
    /// </summary>
    public string Directory => string.IsNullOrEmpty(DirectoryOverrideForTesting)
        ? Path.Combine(AppData.GetAppDataPath(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689094)), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458680696))
        : DirectoryOverrideForTesting;

    public void Register(Guid accountId, string accountName, string folderPath, string errorMessage)
    {
        // An empty Guid or a blank path makes the call a no-op.
        if (accountId == Guid.Empty || string.IsNullOrWhiteSpace(folderPath)) return;

        // Normalizing first makes the same folder written with different separators map to one
        // file and one dictionary key.
        folderPath = GraphEmailProvider.NormalizePathSeparators(folderPath);

        lock (_lock)
        {
            try
            {
                System.IO.Directory.CreateDirectory(Directory);
                var path = GetRecordPath(accountId, folderPath);
                // A missing or unparsable file yields a fresh record, so FirstOccurrence restarts
                // at now.
                var loaded = TryLoadRecord(path) ?? new UnreachableFolderRecord { FirstOccurrence = DateTime.UtcNow };
                var record = loaded;
                record.AccountId = accountId;
                record.AccountName = accountName ?? string.Empty;
                record.FolderPath = folderPath;
                record.LastError = errorMessage ?? string.Empty;
                record.LastOccurrence = DateTime.UtcNow;
                // Only moves forward: with 09:00 saved and 10:30 in memory, 10:30 is written; with
                // 08:00 in memory, 09:00 stays.
                if (_lastSuccessfulLookups.TryGetValue((accountId, folderPath), out var lastLookup) && lastLookup > record.LastSuccessfulLookupUtc)
                    record.LastSuccessfulLookupUtc = lastLookup;
                // loaded and record are the same object, so the JSON includes the updates above.
                string json = JsonConvert.SerializeObject(loaded, Formatting.Indented, Serializer.JsonSettings);
                // The complete JSON goes to a sibling temp path and is then moved over the record;
                // the move's result is discarded.
                string tempPath = path + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458709401);
                FileHelper.WriteAllTextFlushed(tempPath, json, System.Text.Encoding.UTF8);
                FileHelper.TryMoveFile(tempPath, path, overwrite: true, out _);
            }
            catch (Exception ex)
            {
                // Failures are logged to ErrorLog instead of thrown to the caller.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }
    }

    public bool IsRegistered(Guid accountId, string folderPath)
    {
        if (accountId == Guid.Empty || string.IsNullOrWhiteSpace(folderPath)) return false;
        folderPath = GraphEmailProvider.NormalizePathSeparators(folderPath);
        lock (_lock)
        {
            // Checks existence only, so an unparsable file counts as registered even though
            // LoadAll skips it.
            return File.Exists(GetRecordPath(accountId, folderPath));
        }
    }

    public void Unregister(Guid accountId, string folderPath)
    {
        if (accountId == Guid.Empty || string.IsNullOrWhiteSpace(folderPath)) return;
        folderPath = GraphEmailProvider.NormalizePathSeparators(folderPath);
        lock (_lock)
        {
            var path = GetRecordPath(accountId, folderPath);
            // Does nothing when no record exists.
            if (File.Exists(path)) FileHelper.DeleteFile(path);
        }
    }

    public void MarkSuccessfulLookup(Guid accountId, string folderPath)
    {
        if (accountId == Guid.Empty || string.IsNullOrWhiteSpace(folderPath)) return;
        folderPath = GraphEmailProvider.NormalizePathSeparators(folderPath);
        lock (_lock)
        {
            // Writes no file; the time reaches disk only through a later Register for the same
            // account and path.
            _lastSuccessfulLookups[(accountId, folderPath)] = DateTime.UtcNow;
        }
    }

    public List<UnreachableFolderRecord> LoadAll()
    {
        lock (_lock)
        {
            var result = new List<UnreachableFolderRecord>();
            // A missing directory yields an empty list, and files that fail to load are skipped.
            if (!System.IO.Directory.Exists(Directory)) return result;
            foreach (string file in System.IO.Directory.GetFiles(Directory, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689073)))
            {
                var rec = TryLoadRecord(file);
                if (rec != null) result.Add(rec);
            }
            return result;
        }
    }

    private UnreachableFolderRecord? TryLoadRecord(string path)
    {
        // Returns null for a missing file or any read or parse error.
        if (!File.Exists(path)) return null;
        try
        {
            string json = File.ReadAllText(path, System.Text.Encoding.UTF8);
            return JsonConvert.DeserializeObject<UnreachableFolderRecord>(json, Serializer.JsonSettings);
        }
        catch { return null; }
    }

    private string GetRecordPath(Guid accountId, string folderPath)
    {
        // Takes the first 8 bytes of the SHA-256 of the UTF-8 path, giving 16 uppercase hex
        // characters; paths differing only in case hash differently.
        string folderHash = System.Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(folderPath ?? string.Empty)).AsSpan(0, 8));
        // The name is the Guid, a fixed string, the hash, then a fixed suffix, each fixed part
        // from dje_zDHGKQT3G_ejd.
        return Path.Combine(Directory, $"{accountId.ToString()}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689152)}{folderHash}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689160)}");
    }
}
