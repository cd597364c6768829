/*
 * Saves one JSON record per unreachable account in a directory under AppData, or under
 * DirectoryOverrideForTesting when that is set. Register merges into any existing record, keeping
 * its FirstOccurrence, and writes through a temp file that is then moved over the record.
 * Unregister deletes the file, IsRegistered checks that it exists, and LoadAll reads every
 * matching file. All file work in one instance goes through a single lock, and the instance comes
 * from a lazily created singleton.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;


namespace CysaVik;


/// <summary>
/// Stored record shape; both timestamps default to the UTC creation time, which stays for any value
/// absent from a loaded file.
/// </summary>
public class UnreachableAccountRecord
{
    public Guid AccountId { get; set; }

    public string AccountName { get; set; } = string.Empty;

    public string AccountAddress { get; set; } = string.Empty;

    public string ErrorCode { get; set; } = string.Empty;

    public string ErrorMessage { get; set; } = string.Empty;

    public DateTime FirstOccurrence { get; set; } = DateTime.UtcNow;

    public DateTime LastOccurrence { get; set; } = DateTime.UtcNow;

    public string ProviderType { get; set; } = string.Empty;
}

public class UnreachableAccounts
{
    /// <summary>
    /// Static, so it applies to every instance; null or empty selects the AppData path.
    /// </summary>
    private static string? s_directoryOverride;
    private readonly object _lock = new();

    /// <summary>
    /// Lazy&lt;T&gt; with its default mode creates the instance once, even under concurrent first
    /// access.
    /// </summary>
    private static readonly Lazy<UnreachableAccounts> s_instance = new(() => new UnreachableAccounts());

    public static UnreachableAccounts Instance => s_instance.Value;

    public static string? DirectoryOverrideForTesting
    {
        get => s_directoryOverride;
        set => s_directoryOverride = value;
    }

    /// <summary>
    /// Evaluated on every access, so changing the override affects the next call.
    /// </summary>
    public string Directory => string.IsNullOrEmpty(DirectoryOverrideForTesting)
        ? Path.Combine(AppData.GetAppDataPath(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689094)), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458680678))
        : DirectoryOverrideForTesting;

    public void Register(Guid accountId, string accountName, string accountAddress, string errorCode, string errorMessage, string providerType)
    {
        // The empty Guid is ignored.
        if (accountId == Guid.Empty) return;
        lock (_lock)
        {
            try
            {
                System.IO.Directory.CreateDirectory(Directory);
                var path = GetRecordPath(accountId);
                // A missing, unreadable or unparsable file yields a fresh record, so
                // FirstOccurrence restarts at now.
                var rec = TryLoadRecord(path) ?? new UnreachableAccountRecord { FirstOccurrence = DateTime.UtcNow };
                rec.AccountId = accountId;
                // Every field except FirstOccurrence is overwritten; null arguments become empty
                // strings.
                rec.AccountName = accountName ?? string.Empty;
                rec.AccountAddress = accountAddress ?? string.Empty;
                rec.ErrorCode = errorCode ?? string.Empty;
                rec.ErrorMessage = errorMessage ?? string.Empty;
                rec.ProviderType = providerType ?? string.Empty;
                rec.LastOccurrence = DateTime.UtcNow;
                string json = JsonConvert.SerializeObject(rec, Formatting.Indented, Serializer.JsonSettings);
                // The complete JSON goes to a sibling temp path and is then moved over the record,
                // rather than rewriting the record in place; the move's result is discarded.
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

    public void Unregister(Guid accountId)
    {
        if (accountId == Guid.Empty) return;
        lock (_lock)
        {
            var path = GetRecordPath(accountId);
            // Does nothing when no record exists.
            if (File.Exists(path)) FileHelper.DeleteFile(path);
        }
    }

    public bool IsRegistered(Guid accountId)
    {
        if (accountId == Guid.Empty) return false;
        lock (_lock)
        {
            // Checks existence only, so an unparsable file counts as registered even though
            // LoadAll skips it.
            return File.Exists(GetRecordPath(accountId));
        }
    }

    public List<UnreachableAccountRecord> LoadAll()
    {
        lock (_lock)
        {
            var result = new List<UnreachableAccountRecord>();
            // A missing directory yields an empty list.
            if (!System.IO.Directory.Exists(Directory)) return result;
            foreach (string file in System.IO.Directory.GetFiles(Directory, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689073)))
            {
                var rec = TryLoadRecord(file);
                // Files that fail to load are skipped.
                if (rec != null) result.Add(rec);
            }
            return result;
        }
    }

    private UnreachableAccountRecord? TryLoadRecord(string path)
    {
        // Returns null for a missing file or any read or parse error.
        if (!File.Exists(path)) return null;
        try
        {
            string json = File.ReadAllText(path, System.Text.Encoding.UTF8);
            return JsonConvert.DeserializeObject<UnreachableAccountRecord>(json, Serializer.JsonSettings);
        }
        catch { return null; }
    }

    private string GetRecordPath(Guid accountId)
    {
        // The file name is the Guid in its default format followed by a fixed suffix from
        // dje_zDHGKQT3G_ejd.
        return Path.Combine(Directory, $"{accountId.ToString()}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458689160)}");
    }
}
