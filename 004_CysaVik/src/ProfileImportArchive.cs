using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace CysaVik;

/// <summary>
/// Reads profiles, options, email accounts, printer definitions and optional licence payloads
/// (<c>license.dat</c>, <c>license.json</c>) from a <c>.zip</c> profile export.
/// License bytes are exposed separately from profile configuration data.
/// </summary>
public class ProfileImportArchive {

    /// <summary>
    /// Private so that instances come only from Open, which fills either the payload properties or
    /// the error fields.
    /// </summary>
    private ProfileImportArchive() { }

    /// <summary>
    /// Raw profiles JSON content from the archive,
    /// or <see langword="null"/> if missing or on error.
    /// </summary>
    public string ProfilesJson { get; private set; }

    /// <summary>Full path inside the zip of the profiles JSON part, or <see langword="null"/>.</summary>
    public string ProfilesEntryFullName { get; private set; }

    /// <summary>Raw application options JSON content from the archive or <see langword="null"/>.</summary>
    public string OptionsJson { get; private set; }

    /// <summary>In-memory export of a single license as <c>license.dat</c> or <see langword="null"/>.</summary>
    public byte[] LicenseDat { get; private set; }

    /// <summary>In-memory export of a floating license as <c>license.json</c> or <see langword="null"/>.</summary>
    public byte[] LicenseJson { get; private set; }

    /// <summary><c>true</c> when the archive contained <c>managed-profiles.json</c>.</summary>
    public bool ContainsCentrallyManagedProfiles { get; private set; }

    /// <summary>Raw email accounts JSON content from the archive or <see langword="null"/>.</summary>
    public string EmailAccountsJson { get; private set; }

    /// <summary>Raw printer definitions JSON content from the archive or <see langword="null"/>.</summary>
    public string PrinterDefinitionsJson { get; private set; }

    /// <summary>Error category for failed imports; <see cref="ErrorCodes.None"/> when read was successful.</summary>
    public ErrorCodes ErrorCode { get; private set; } = ErrorCodes.None;

    /// <summary>Human-readable message corresponding to <see cref="ErrorCode"/>.</summary>
    public string ErrorDetail { get; private set; }

    /// <summary>
    /// ErrorDetail is not part of this check; ProfilesJsonMissing leaves it null.
    /// </summary>
    public bool HasError => ErrorCode != ErrorCodes.None;

    public enum ErrorCodes {
        None,
        FileNotFound,
        ProfilesJsonMissing,
        ReadError
    }

    /// <summary>
    /// Open the profile export <c>.zip</c>. Returns an instance (never throws). Check
    /// <see cref="HasError"/> before using profiles and licenses.
    /// </summary>
    public static ProfileImportArchive Open(string zipPath) {
        var result = new ProfileImportArchive();
        // A missing or empty path is reported as FileNotFound, with the given path, possibly null,
        // as detail.
        if (string.IsNullOrEmpty(zipPath) || !File.Exists(zipPath)) {
            result.ErrorCode = ErrorCodes.FileNotFound;
            result.ErrorDetail = zipPath;
            return result;
        }
        try {
            using var archive = ZipFile.OpenRead(zipPath);
            // Entries are matched on Name, the last path segment, ignoring case, so a profiles
            // file in any subfolder is accepted. If several match, the first in archive order
            // wins.
            var jsonEntry = archive.Entries.FirstOrDefault(e =>
                string.Equals(e.Name, ProfilesData.ExportedProfiles_filename, StringComparison.OrdinalIgnoreCase));
            // Without the profiles part nothing else is read, so options, licences, accounts and
            // printers all stay null.
            if (jsonEntry == null) {
                result.ErrorCode = ErrorCodes.ProfilesJsonMissing;
                return result;
            }
            // ProfilesJson is set before the optional parts are read. If a later read throws, it
            // keeps its value while ErrorCode becomes ReadError, so callers must check HasError
            // first.
            result.ProfilesJson = ReadEntryText(jsonEntry);
            result.ProfilesEntryFullName = jsonEntry.FullName;
            var optionsEntry = archive.Entries.FirstOrDefault(e =>
                string.Equals(e.Name, ProfilesData.ApplicationOptions_filename, StringComparison.OrdinalIgnoreCase));
            if (optionsEntry != null)
                result.OptionsJson = ReadEntryText(optionsEntry);
            var licDatEntry = archive.Entries.FirstOrDefault(e =>
                string.Equals(e.Name, ProfilesData.License_filename_dat, StringComparison.OrdinalIgnoreCase));
            if (licDatEntry != null)
                result.LicenseDat = ReadEntryBinary(licDatEntry);
            var licJsonEntry = archive.Entries.FirstOrDefault(e =>
                string.Equals(e.Name, ProfilesData.License_filename_json, StringComparison.OrdinalIgnoreCase));
            if (licJsonEntry != null)
                result.LicenseJson = ReadEntryBinary(licJsonEntry);
            // Only the presence of this entry is recorded; its content is never read here.
            result.ContainsCentrallyManagedProfiles = archive.Entries.Any(e =>
                string.Equals(e.Name, ProfilesData.ManagedProfiles_filename, StringComparison.OrdinalIgnoreCase));
            var emEntry = archive.Entries.FirstOrDefault(e =>
                string.Equals(e.Name, ProfilesData.ExportedEmailAccounts_filename, StringComparison.OrdinalIgnoreCase));
            if (emEntry != null)
                result.EmailAccountsJson = ReadEntryText(emEntry);
            var prEntry = archive.Entries.FirstOrDefault(e =>
                string.Equals(e.Name, ProfilesData.ExportedPrinterDefinitions_filename, StringComparison.OrdinalIgnoreCase));
            if (prEntry != null)
                result.PrinterDefinitionsJson = ReadEntryText(prEntry);
        } catch (Exception ex) {
            result.ErrorCode = ErrorCodes.ReadError;
            result.ErrorDetail = ex.Message;
        }
        return result;
    }

    /// <summary>
    /// Write extracted license payload into <paramref name="targetDir"/> (general license folder).
    /// If <paramref name="targetDir"/> is empty, skip exporting. Existing files are not overwritten.
    /// Returns the names of the exported license files.
    /// </summary>
    public List<string> WriteLicensesTo(string targetDir) {
        List<string> exportedLicenseFiles = new List<string>();
        // A null or empty target means licences are not exported, and an empty list is returned.
        if (string.IsNullOrEmpty(targetDir))
            return exportedLicenseFiles;
        try {
            Directory.CreateDirectory(targetDir);
            // The base directory is resolved after it is created, so the containment check in
            // TryWriteFileNoOverwrite compares two fully qualified paths.
            var baseDir = Path.GetFullPath(targetDir);
            if (LicenseDat != null)
                TryWriteFileNoOverwrite(ProfilesData.License_filename_dat, LicenseDat, targetDir, baseDir, exportedLicenseFiles);
            if (LicenseJson != null)
                TryWriteFileNoOverwrite(ProfilesData.License_filename_json, LicenseJson, targetDir, baseDir, exportedLicenseFiles);
        } catch (Exception ex) {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        return exportedLicenseFiles;
    }

    /// <summary>Path traversal protection, write license file and log errors.</summary>
    private static void TryWriteFileNoOverwrite(string fileName, byte[] content, string targetDir, string baseDir, List<string> exportedFiles) {
        var destPath = Path.Combine(targetDir, fileName);
        var full = Path.GetFullPath(destPath);
        // The separator is appended so that a sibling folder whose name starts with the base name,
        // such as "lic2" next to "lic", does not pass the prefix test. A path outside the base is
        // skipped silently.
        if (!full.StartsWith(baseDir + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase) &&
                !full.Equals(baseDir, StringComparison.OrdinalIgnoreCase))
            return;
        // An existing licence file is kept, and its name is not added to the returned list.
        if (File.Exists(destPath))
            return;
        try {
            File.WriteAllBytes(destPath, content);
            exportedFiles.Add(fileName);
        } catch (Exception ex) {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>Reads one zip entry's text content as UTF-8.</summary>
    private static string ReadEntryText(ZipArchiveEntry entry) {
        using var stream = entry.Open();
        // UTF-8 decoding is forced for every text part of the archive.
        using var reader = new StreamReader(stream, Encoding.UTF8);
        return reader.ReadToEnd();
    }

    /// <summary>Reads one zip entry's raw binary content.</summary>
    private static byte[] ReadEntryBinary(ZipArchiveEntry entry) {
        using var stream = entry.Open();
        using var memory = new MemoryStream();
        // The whole entry is buffered in memory, so the returned array is still usable after the
        // archive has been disposed.
        stream.CopyTo(memory);
        return memory.ToArray();
    }
}
