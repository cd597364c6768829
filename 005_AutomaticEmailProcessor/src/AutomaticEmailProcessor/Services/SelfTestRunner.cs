/*
 * Runs a console self-test over each configured email account, skipping Graph accounts when
 * skipGraph is set. For each account it connects the incoming provider, lists folders and reads up
 * to 50 Inbox messages. Non-Graph accounts then send a test email to their own address through the
 * outgoing sender. Graph accounts instead write and clear a category on the first Inbox message
 * and send through the Graph sender. Every check reports through PrintOk or PrintFail, which bump
 * shared static counters that RunAsync resets, sums into a summary and turns into the exit code.
 */
using CysaVik;
using System.Text;

namespace AutomaticEmailProcessor.Services;

/// <summary>
/// Headless self-test that connects to all configured email accounts, fetches folders and messages,
/// and tests sending. Run with --selftest CLI argument.
/// </summary>
public static class SelfTestRunner
{
    /// <summary>
    /// Shared by every method here: reset at the start of RunAsync and incremented only by PrintOk
    /// and PrintFail.
    /// </summary>
    private static int _passed;
    private static int _failed;

    /// <summary>
    /// Returns 0 only if no check failed, otherwise 1. With no accounts it returns 1 early and
    /// prints no summary. If every account is a skipped Graph account, total is 0, so it prints
    /// "ALL 0/0 TESTS PASSED" and returns 0.
    /// </summary>
    public static async Task<int> RunAsync(bool skipGraph = false)
    {
        _passed = 0;
        _failed = 0;
        // UTF-8 output lets the "→" arrows in the result lines print as written.
        Console.OutputEncoding = Encoding.UTF8;

        Console.WriteLine();
        Console.WriteLine("=== AEP Self-Test ===");
        if (skipGraph)
            Console.WriteLine("  (LOCALTEST: skipping Graph API accounts)");
        Console.WriteLine();

        try
        {
            // Verify Rebex license and password encryption are initialized
            RebexLicenseHelper.EnsureLicenseSet();
            // The passphrase is read once and handed to each account's provider and sender.
            var passPhrase = PasswordManager.GetEncryptionPassPhrase();

            var accountsConfig = EmailAccounts.Load();

            if (accountsConfig.Accounts.Count == 0)
            {
                Console.ForegroundColor = ConsoleColor.Yellow;
                Console.WriteLine("  No accounts configured. Add accounts first via the UI, then run --selftest.");
                Console.WriteLine("  Creating test account entry for validation...");
                Console.ResetColor();
                return 1;
            }
            else
            {
                foreach (var account in accountsConfig.Accounts)
                {
                    // A skipped account adds to neither counter, so it does not appear in the
                    // summary total.
                    if (skipGraph && account.ProviderType == EmailProviderType.Graph)
                    {
                        Console.ForegroundColor = ConsoleColor.DarkGray;
                        Console.WriteLine($"--- Skipping {account.Username} (Graph account, LOCALTEST mode) ---");
                        Console.ResetColor();
                        Console.WriteLine();
                        continue;
                    }
                    // Accounts are tested one at a time. The test methods catch their own errors,
                    // so one failing account does not stop the loop.
                    await TestAccountAsync(account, passPhrase);
                    Console.WriteLine();
                }
            }
        }
        catch (Exception ex)
        {
            // An error from license setup, passphrase lookup or account loading counts as a single
            // failure. Counts from accounts tested before the error are kept.
            PrintFail($"Unhandled error: {ex.Message}");
        }

        // Summary
        var total = _passed + _failed;
        Console.WriteLine(new string('-', 40));
        if (_failed == 0)
        {
            Console.ForegroundColor = ConsoleColor.Green;
            Console.WriteLine($"  ALL {_passed}/{total} TESTS PASSED");
        }
        else
        {
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine($"  {_passed}/{total} PASSED, {_failed} FAILED");
        }
        Console.ResetColor();
        Console.WriteLine();

        return _failed == 0 ? 0 : 1;
    }

    private static async Task TestAccountAsync(EmailAccountSettings account, string passPhrase)
    {
        // Provider types with no label here fall back to the enum member's name.
        var providerLabel = account.ProviderType switch
        {
            EmailProviderType.Graph => "Graph",
            EmailProviderType.Pop3 => "POP3",
            EmailProviderType.Imap => "IMAP",
            _ => account.ProviderType.ToString()
        };
        Console.ForegroundColor = ConsoleColor.Cyan;
        Console.WriteLine($"--- {providerLabel} : {account.Username}");
        Console.ResetColor();

        // One token covers all tests for this account, and its 30 seconds start now. A slow
        // incoming test leaves less time for the send, which can then time out too.
        using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(30));
        var ct = cts.Token;

        await TestIncomingAsync(account, passPhrase, ct);
        // Graph accounts skip the generic outgoing test because TestGraphCategoriesAsync does its
        // own Graph send.
        if (account.ProviderType != EmailProviderType.Graph)
        {
            await TestOutgoingAsync(account, passPhrase, ct);
        }
        if (account.ProviderType == EmailProviderType.Graph)
        {
            await TestGraphCategoriesAsync(account, passPhrase, ct);
        }
    }

    /// <summary>
    /// Can report up to three OKs. The first exception ends the sequence with one FAIL prefixed
    /// "Connect", even if connecting itself succeeded.
    /// </summary>
    private static async Task TestIncomingAsync(
        EmailAccountSettings account, string passPhrase, CancellationToken ct)
    {
        try
        {
            var provider = EmailProviderFactory.CreateProvider(account.ProviderType);
            try
            {
                SetPassPhrase(provider, passPhrase);
                await provider.ConnectAsync(account, ct);
                PrintOk("Connect");

                var folders = await provider.GetFoldersAsync(ct);
                PrintOk($"GetFolders → {folders.Count} folder(s)");

                var options = new EmailFetchOptions { MaxMessages = 50 };
                var messages = await provider.GetMessagesAsync(EmailAccounts.InboxFolderId, options, ct);
                PrintOk($"GetMessages(Inbox) → {messages.Count} message(s)");

                // Disconnect runs only when every step succeeded. Dispose in the finally block
                // runs either way.
                await provider.DisconnectAsync(ct);
            }
            finally
            {
                provider.Dispose();
            }
        }
        catch (OperationCanceledException)
        {
            // Any cancellation lands here, including one thrown by the provider for reasons other
            // than the 30-second limit.
            PrintFail("Connect → TIMEOUT (no response within 30s)");
        }
        catch (Exception ex)
        {
            PrintFail($"Connect → {ex.Message}");
        }
    }

    /// <summary>
    /// Connecting and sending count as separate OKs, so a send failure still leaves "Connect
    /// sender" counted as passed.
    /// </summary>
    private static async Task TestOutgoingAsync(
        EmailAccountSettings account, string passPhrase, CancellationToken ct)
    {
        try
        {
            var sender = EmailProviderFactory.CreateSender(account.ProviderType);
            try
            {
                SetPassPhrase(sender, passPhrase);
                await sender.ConnectAsync(account, ct);
                PrintOk("Connect sender");

                // Send-to-self: the sent message is a harmless test email that the user can delete.
                var message = new EmailMessage
                {
                    Subject = $"[AEP SelfTest] Send test {DateTime.Now:g}",
                    TextBody = "This is an automated test email from Automatic Email Processor. It can be safely deleted.",
                    Sender = new EmailAddress(string.Empty, account.Username)
                };
                // Sender and recipient are both the account's username, so the message is
                // delivered to the same mailbox.
                message.To.Add(new EmailAddress(string.Empty, account.Username));

                await sender.SendAsync(message, ct);
                PrintOk("Send to self");

                await sender.DisconnectAsync(ct);
            }
            finally
            {
                sender.Dispose();
            }
        }
        catch (OperationCanceledException)
        {
            PrintFail("Send → TIMEOUT");
        }
        catch (Exception ex)
        {
            PrintFail($"Send → {ex.Message}");
        }
    }

    /// <summary>
    /// Tests category write-back on the first Inbox message and sending via the Graph sender.
    /// </summary>
    private static async Task TestGraphCategoriesAsync(
        EmailAccountSettings account, string passPhrase, CancellationToken ct)
    {
        try
        {
            var provider = EmailProviderFactory.CreateProvider(EmailProviderType.Graph);
            try
            {
                // No passphrase is set before connecting here, unlike the IMAP and POP3 path.
                await provider.ConnectAsync(account, ct);

                var options = new EmailFetchOptions { MaxMessages = 1 };
                var messages = await provider.GetMessagesAsync(EmailAccounts.InboxFolderId, options, ct);

                // An empty Inbox and a provider that is not a GraphEmailProvider both take the
                // skip branch, and the skip still counts as an OK.
                if (messages.Count > 0 && provider is GraphEmailProvider graphProvider)
                {
                    var firstMsgId = messages[0].UniqueId;
                    const string testCategory = "AEP-SelfTest";
                    // If the clearing call below throws, the category written here stays on the
                    // message and the error is reported as a FAIL.
                    await graphProvider.SetCategoriesAsync(EmailAccounts.InboxFolderId, firstMsgId, [testCategory], ct);
                    PrintOk($"SetCategories(write-back) → wrote '{testCategory}' to message");
                    // Clear the test category to leave the message clean
                    await graphProvider.SetCategoriesAsync(EmailAccounts.InboxFolderId, firstMsgId, [], ct);
                    PrintOk($"SetCategories(write-back) → cleared test category");
                }
                else
                {
                    PrintOk($"Skip category write-back test (no messages in Inbox)");
                }

                // The sender is created only after the category steps, so any category failure
                // skips the Graph send entirely.
                var sender = EmailProviderFactory.CreateSender(EmailProviderType.Graph);
                try
                {
                    await sender.ConnectAsync(account, ct);

                    var message = new EmailMessage
                    {
                        Subject = $"[AEP SelfTest] Send test {DateTime.Now:g}",
                        TextBody = "This is an automated test email from Automatic Email Processor. It can be safely deleted.",
                        Sender = new EmailAddress(string.Empty, account.Username)
                    };
                    message.To.Add(new EmailAddress(string.Empty, account.Username));

                    await sender.SendAsync(message, ct);
                    PrintOk("Graph send to self");

                    await sender.DisconnectAsync(ct);
                    // The provider is disconnected only after a successful send. On an earlier
                    // failure, only the outer finally's Dispose runs.
                    await provider.DisconnectAsync(ct);
                }
                finally
                {
                    sender.Dispose();
                }
            }
            finally
            {
                provider.Dispose();
            }
        }
        catch (OperationCanceledException)
        {
            PrintFail("Graph categories test → TIMEOUT");
        }
        catch (Exception ex)
        {
            PrintFail($"Graph categories test → {ex.Message}");
        }
    }

    // SetEncryptionPassPhrase on the provider/sender must be called BEFORE ConnectAsync.
    private static void SetPassPhrase(IEmailProvider provider, string passPhrase)
    {
        // There is no default case, so any other provider type is passed through silently without
        // a passphrase.
        switch (provider)
        {
            case ImapEmailProvider imap: imap.SetEncryptionPassPhrase(passPhrase); break;
            case Pop3EmailProvider pop3: pop3.SetEncryptionPassPhrase(passPhrase); break;
            // GraphEmailProvider does not store passwords — no passphrase needed
        }
    }

    private static void SetPassPhrase(IEmailSender sender, string passPhrase)
    {
        switch (sender)
        {
            // Any other sender type, such as GraphEmailSender, is left unchanged without error.
            case SmtpEmailSender smtp: smtp.SetEncryptionPassPhrase(passPhrase); break;
            // GraphEmailSender does not store passwords — no passphrase needed
        }
    }

    /// <summary>
    /// Writes the green tag without a newline so the message follows on the same line, then counts
    /// one pass.
    /// </summary>
    private static void PrintOk(string message)
    {
        Console.ForegroundColor = ConsoleColor.Green;
        Console.Write("  OK  ");
        Console.ResetColor();
        Console.WriteLine(message);
        _passed++;
    }

    /// <summary>
    /// Counts one failure. A single FAIL makes RunAsync return 1.
    /// </summary>
    private static void PrintFail(string message)
    {
        Console.ForegroundColor = ConsoleColor.Red;
        Console.Write("  FAIL ");
        Console.ResetColor();
        Console.WriteLine(message);
        _failed++;
    }
}
