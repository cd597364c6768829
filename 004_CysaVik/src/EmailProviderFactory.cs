/*
 * Maps a provider type to its capability flags, its reading provider and its sending component,
 * and supplies shared retry and heartbeat helpers for mail operations. Callers create a provider
 * or sender through EmailProviderFactory and may pass a passphrase to the IMAP or POP3 provider
 * with ApplyPassPhrase. Network calls can be wrapped in RunWithReconnectAsync, which asks
 * IsTransientInterruption whether a failure warrants a reconnect and another try.
 * PulseHeartbeatWhileAsync keeps the processing heartbeat fresh while a slow operation runs. The
 * capability table also covers Gmail, which both factory methods reject with
 * NotSupportedException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json;

namespace CysaVik
{
    /// <summary>
    /// Flags describing what a provider type can do; every flag defaults to false unless
    /// GetForProvider sets it.
    /// </summary>
    public class EmailProviderCapabilities
    {
        public bool SupportsFolders { get; set; }
        public bool SupportsMove { get; set; }
        public bool SupportsCopy { get; set; }
        public bool SupportsFlags { get; set; }
        public bool SupportsSearch { get; set; }
        public bool SupportsCategories { get; set; }
        public bool SupportsMimeRoundtrip { get; set; }

        /// <summary>
        /// Builds a new instance on each call, so a caller can change the flags without affecting
        /// other callers. Pop3 never sets SupportsMimeRoundtrip, so it reads false, and any
        /// unlisted enum value gets all flags false.
        /// </summary>
        public static EmailProviderCapabilities GetForProvider(EmailProviderType providerType)
        {
            switch (providerType)
            {
                case EmailProviderType.Imap:
                    return new EmailProviderCapabilities
                    {
                        SupportsFolders = true,
                        SupportsMove = true,
                        SupportsCopy = true,
                        SupportsFlags = true,
                        SupportsSearch = true,
                        SupportsCategories = false,
                        SupportsMimeRoundtrip = true
                    };
                case EmailProviderType.Pop3:
                    return new EmailProviderCapabilities
                    {
                        SupportsFolders = false,
                        SupportsMove = false,
                        SupportsCopy = false,
                        SupportsFlags = false,
                        SupportsSearch = false,
                        SupportsCategories = false
                    };
                case EmailProviderType.Graph:
                    return new EmailProviderCapabilities
                    {
                        SupportsFolders = true,
                        SupportsMove = true,
                        SupportsCopy = true,
                        SupportsFlags = true,
                        SupportsSearch = true,
                        SupportsCategories = true,
                        SupportsMimeRoundtrip = true
                    };
                case EmailProviderType.Gmail:
                    return new EmailProviderCapabilities
                    {
                        SupportsFolders = true,
                        SupportsMove = true,
                        SupportsCopy = true,
                        SupportsFlags = true,
                        SupportsSearch = true,
                        SupportsCategories = true,
                        SupportsMimeRoundtrip = true
                    };
                default:
                    return new EmailProviderCapabilities();
            }
        }
    }

    public class EmailProviderFactory
    {
        /// <summary>
        /// Only Imap, Pop3 and Graph produce a provider. Gmail and any other value throw
        /// NotSupportedException, even though GetForProvider reports capabilities for Gmail.
        /// </summary>
        public static IEmailProvider CreateProvider(EmailProviderType type)
        {
            switch (type)
            {
                case EmailProviderType.Imap:
                    return new ImapEmailProvider();
                case EmailProviderType.Pop3:
                    return new Pop3EmailProvider();
                case EmailProviderType.Graph:
                    return new GraphEmailProvider();
                default:
                    throw new NotSupportedException($"Provider type {type} is not supported.");
            }
        }

        /// <summary>
        /// Convenience overload that permits interactive authentication.
        /// </summary>
        public static IEmailSender CreateSender(EmailProviderType type)
        {
            return CreateSender(type, allowInteractiveAuth: true);
        }

        public static IEmailSender CreateSender(EmailProviderType type, bool allowInteractiveAuth)
        {
            // Imap and Pop3 accounts both send through SMTP, and only Graph gets its own sender.
            // Gmail falls into the throwing default arm.
            IEmailSender sender = type switch
            {
                EmailProviderType.Imap => new SmtpEmailSender(),
                EmailProviderType.Pop3 => new SmtpEmailSender(),
                EmailProviderType.Graph => new GraphEmailSender(),
                _ => throw new NotSupportedException($"Sender type {type} is not supported.")
            };
            // The interactive-auth flag is applied only to the Graph sender. For SMTP senders the
            // argument has no effect.
            if (sender is GraphEmailSender graphSender)
                graphSender.AllowInteractiveAuth = allowInteractiveAuth;
            return sender;
        }

        /// <summary>Teilt die Transport-Passphrase den IMAP/POP3-Providern mit.</summary>
        public static void ApplyPassPhrase(IEmailProvider? provider, string? passPhrase)
        {
            // A null provider, or a null or empty passphrase, means no call is made. Provider
            // types other than the two checked below, such as Graph, are silently skipped.
            if (provider is null || string.IsNullOrEmpty(passPhrase))
                return;
            if (provider is ImapEmailProvider imapP)
                imapP.SetEncryptionPassPhrase(passPhrase);
            else if (provider is Pop3EmailProvider pop3P)
                pop3P.SetEncryptionPassPhrase(passPhrase);
        }
    }

    /// <summary>
    /// Gemeinsame Hilfen: transiente Verbindungsabbrueche erkennen,
    /// Retry mit Reconnect, und Verarbeitungs-Heartbeat waehrend laufender Operationen.
    /// </summary>
    public static class EmailResponseInterruption
    {
        /// <summary>
        /// Counts total calls to the operation, including the first, so a failing operation
        /// triggers at most two reconnects.
        /// </summary>
        public const int MaxAttempts = 3;
        public const int RetryDelayMs = 2000;

        /// <summary>
        /// Substrings matched case-insensitively against the text of each exception in the chain,
        /// so a match anywhere within a longer message counts.
        /// </summary>
        private static readonly string[] s_patterns = new[]
        {
            "The response is interrupted",
            "Reader has no further data",
            "Error occurred while receiving response",
            "Network stream is null",
            "Not connected to the server",
            "The socket has been shut down",
            "Unexpected end of SSL",
            "There is no data in the TLS",
            "An existing connection was forcibly closed",
            "connection was forcibly closed by the remote host",
            "transport connection",
            "Unable to read data from the transport",
            "Stream was closed",
            "Cannot access a closed Stream"
        };

        /// <summary>
        /// Walks ex and then each InnerException in turn, so a transient cause wrapped in another
        /// exception is still recognised.
        /// </summary>
        public static bool IsTransientInterruption(Exception ex)
        {
            for (Exception? cur = ex; cur is not null; cur = cur.InnerException)
            {
                // A JsonException anywhere in the chain is treated as transient without checking
                // its text.
                if (cur is JsonException)
                    return true;
                // Exceptions for which RebexExceptionText.Combine yields no text are skipped
                // rather than ending the search.
                var blob = RebexExceptionText.Combine(cur);
                if (string.IsNullOrEmpty(blob))
                    continue;
                foreach (var p in s_patterns)
                {
                    if (blob.IndexOf(p, StringComparison.OrdinalIgnoreCase) >= 0)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Fuehrt <paramref name="operation"/> aus und wiederholt sie bei transienter Unterbrechung
        /// nach <paramref name="reconnect"/>, bis zu <see cref="MaxAttempts"/> Versuche.
        /// </summary>
        public static async Task<T> RunWithReconnectAsync<T>(
            Func<Task<T>> operation,
            Func<CancellationToken, Task> reconnect,
            string context,
            string? accountLabel,
            CancellationToken ct)
        {
            // Example: attempt 1 fails transiently, which leads to a reconnect, a 2000 ms wait and
            // attempt 2. If attempt 2 fails the same way, the cycle repeats before attempt 3. A
            // failure on attempt 3, or any non-transient failure, propagates unchanged to the
            // caller.
            for (var attempt = 1; ; attempt++)
            {
                // The when filter is evaluated before the stack unwinds, so exceptions that do not
                // qualify pass through untouched.
                try
                {
                    return await operation().ConfigureAwait(false);
                }
                catch (Exception ex) when (attempt < MaxAttempts && IsTransientInterruption(ex))
                {
                    var acc = string.IsNullOrWhiteSpace(accountLabel) ? string.Empty : accountLabel;
                    DiagnosticsLog.WriteLine(acc + ": " + $"{context}: transiente Unterbrechung (Versuch {attempt}/{MaxAttempts}), Reconnect nach {RetryDelayMs} ms: {ex.GetType().Name}: {ex.Message}");
                    try
                    {
                        // Only reconnect receives ct; the operation delegate itself is called
                        // without a token.
                        await reconnect(ct).ConfigureAwait(false);
                    }
                    catch (Exception reEx)
                    {
                        DiagnosticsLog.WriteLine(acc + ": " + $"{context}: Reconnect fehlgeschlagen: {RebexExceptionText.Describe(reEx)}");
                        // A failed reconnect still allows the retry only if LogonReconnectGate
                        // returns true. Otherwise the reconnect exception, not the original one,
                        // is rethrown.
                        var gate = await LogonReconnectGate
                            .TryWaitForRetryAfterAsync(reEx, ct, context + " (Reconnect-Start)", acc)
                            .ConfigureAwait(false);
                        if (!gate)
                            throw;
                    }

                    // Cancelling ct during this wait throws and ends the retry loop.
                    await Task.Delay(RetryDelayMs, ct).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Fuehrt eine lange laufende Operation aus: solange sie nicht abgeschlossen ist,
        /// wird alle <paramref name="intervalMs"/> der Verarbeitungs-Heartbeat zurueckgesetzt.
        /// </summary>
        public static async Task<T> PulseHeartbeatWhileAsync<T>(
            Func<Task<T>> operation,
            int intervalMs = 5000)
        {
            // The operation is started once and keeps running across loop iterations; each
            // iteration only races it against a fresh delay.
            var t = operation();
            while (true)
            {
                var d = Task.Delay(intervalMs);
                // If the operation faulted, WhenAny still returns it and awaiting it below
                // rethrows its exception.
                var whenAny = await Task.WhenAny(t, d).ConfigureAwait(false);
                if (ReferenceEquals(whenAny, t))
                {
                    return await t.ConfigureAwait(false);
                }

                // Reached only when the delay finished first. Example: a 12-second operation with
                // the default 5000 ms interval resets the heartbeat at about 5 s and 10 s, then
                // returns.
                IPCData.ResetLastHeartbeat();
            }
        }
    }
}
