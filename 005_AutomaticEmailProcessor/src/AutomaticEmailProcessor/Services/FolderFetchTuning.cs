/*
 * Picks folder fetch timeouts per account and turns on folder tree caching, giving Graph accounts
 * and providers special treatment while all others keep the defaults.
 */
using System;
using CysaVik;

namespace AutomaticEmailProcessor.Services;

public static class FolderFetchTuning
{
    public static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(15);
    public static readonly TimeSpan GraphTimeout = TimeSpan.FromSeconds(90);

    /// <summary>
    /// A null account or any non-Graph provider gets the 15 second default.
    /// </summary>
    public static TimeSpan GetTimeout(EmailAccountSettings? account)
    {
        if (account == null || account.ProviderType != EmailProviderType.Graph)
            return DefaultTimeout;

        return GraphTimeout;
    }

    public static void EnableFolderTreeCache(IEmailProvider? provider)
    {
        if (provider is GraphEmailProvider graph)
            graph.UseFolderTreeCache = true;
    }
}
