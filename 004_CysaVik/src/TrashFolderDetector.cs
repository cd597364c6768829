/*
 * Finds which mail folder serves as the trash folder for an account. DetectTrashFolderAsync
 * returns a fixed string for GraphEmailProvider. For any other provider it fetches the folder
 * tree, flattens it depth-first, and passes the result to FindTrashFolder, which checks each
 * folder against a fixed list of eleven candidates. Any failure along the way, including a null
 * provider, yields null instead of an exception.
 */
namespace CysaVik;

public static class TrashFolderDetector
{
    /// <summary>
    /// Candidates are compared by exact equality against the lowercased folder name and path.
    /// </summary>
    private static readonly string[] TrashFolderNames = new string[11]
    {
        dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458680485), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458680489), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736981), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458680511), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736954), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458680534), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736909), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458680551), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458736993), dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458680575),
        dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458680587)
    };

    public static async Task<string?> DetectTrashFolderAsync(IEmailProvider? provider, CancellationToken ct = default(CancellationToken))
    {
        // GraphEmailProvider skips the folder listing, so the provider is never queried for it.
        if (provider is GraphEmailProvider)
        {
            return dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458680458);
        }

        try
        {
            return FindTrashFolder(Flatten(await provider.GetFoldersAsync(ct)));
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// The first folder in enumeration order that matches wins, so with Flatten's order a parent
    /// beats its own subfolders. The original-case FullPath is returned, and it can be null when
    /// only Name matched.
    /// </summary>
    public static string? FindTrashFolder(IEnumerable<EmailFolder> folders)
    {
        foreach (EmailFolder folder in folders)
        {
            string name = folder.Name?.ToLowerInvariant() ?? string.Empty;
            string fullPath = folder.FullPath?.ToLowerInvariant() ?? string.Empty;
            if (TrashFolderNames.Any((string t) => name == t || fullPath == t))
            {
                return folder.FullPath;
            }

            // This is a second chance for folders whose lowercased path ends with either of two
            // fixed prefixes joined to a candidate, rather than equalling the candidate outright.
            if (TrashFolderNames.Any((string t) => fullPath.EndsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458709393) + t) || fullPath.EndsWith(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458712080) + t)))
            {
                return folder.FullPath;
            }
        }

        return null;
    }

    /// <summary>
    /// Walks the tree pre-order and depth-first: [A{B,C}, D] yields A, B, C, D. A null SubFolders
    /// ends that branch. Evaluation is lazy, so recursion stops once FindTrashFolder returns on a
    /// match.
    /// </summary>
    private static IEnumerable<EmailFolder> Flatten(List<EmailFolder> folders)
    {
        foreach (EmailFolder f in folders)
        {
            yield return f;
            if (f.SubFolders == null)
            {
                continue;
            }

            foreach (EmailFolder subFolder in Flatten(f.SubFolders))
            {
                yield return subFolder;
            }
        }
    }
}
