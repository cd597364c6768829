/*
 * Runs one import pass over emails found in the mail accounts that profiles point to. It reads all
 * profiles once. It then fetches the discovered emails from every account used by an active or
 * mapped profile and logs the accounts that failed. Next it removes duplicate emails and groups
 * them by account ID. For each group it finds the account among the active import profiles, picks
 * that account's provider, and loads each email. Each email goes to EmailCollecting, and the
 * per-email results are merged into one run result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using DevExpress.Xpo;
using DevExpress.Spreadsheet;
using FlexCel.Core;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Enums;

namespace CysaVik;
public partial class EmailProcessingEngine
{
    /// <summary>
    /// A cancellation throws out of the method at any check, so no partial result is returned.
    /// </summary>
    private async Task<ProcessingRunResult> ProcessDiscoveredEmails(ProcessingRunType processingRunType, CancellationToken cancellationToken)
    {
        var result = new ProcessingRunResult { RunTime = DateTime.Now };

        // Snapshot der Profile einmal zu Beginn holen
        List<Profile> profiles;
        using (var uow = new UnitOfWork(_dataLayer))
        {
            var xpProfiles = new XPCollection<Profile>(uow);
            // ToList runs inside the using block, so the profiles are loaded while the unit of
            // work is still open.
            profiles = xpProfiles.Cast<Profile>().ToList();
        }

        // Find all emails that are in the list of profiles to import only once per email account
        List<Profile> allRelevantprofiles = [..profiles.Where(p => p.OptionsImportFromEmail?.Active == true || p.OptionsImportFromEmail?.UseMappedEmailAccounts == true)];

        var (discoveredEmails, resultEmailAccountIDNameUserName) = await Tooling.Email.GetFromAllEmailAccount(allRelevantprofiles, ImportEmailsSince);

        foreach (var (emailAccountIDWithError, emailAccountName, emailAccountUserName) in resultEmailAccountIDNameUserName)
        {
            result.WriteLog($"{Environment.NewLine}Error importing emails from {emailAccountName} ({emailAccountUserName})");
        }

        // Duplicates collapse by DiscoveredEmail equality, so each email is fetched at most once.
        var uniqueEmailsToImportDelete = new HashSet<DiscoveredEmail>(discoveredEmails);

        // Find profiles that should be imported
        var profilesToImport = profiles.Where(p => p.OptionsImportFromEmail?.Active == true)
                                       .ToList();

        // Scheduled runs keep going after errors, with no throttling and no interrupt count.
        OptionsProcessing optionsProcessing = new OptionsProcessing
        {
            StopOnErrors = false,
            ThrottlingActivations = 0,
            ThrottlingTimeMillisecond = 0,
            InterruptAtCount = null
        };

        if (processingRunType == ProcessingRunType.Manual)
        {
            // With no requester present, a manual run also keeps going after errors.
            optionsProcessing.StopOnErrors = UserInteractionRequester?.StopOnErrors ?? false;
        }

        var groupedEmailsbyEmailAccountID = uniqueEmailsToImportDelete
            .GroupBy(de => de.EmailAccountsID)
            .ToList();

        foreach (var group in groupedEmailsbyEmailAccountID)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var emailAccountID = group.Key;
            var emailAccount = profilesToImport.SelectMany(p => p.OptionsImportFromEmail?.CollectionEmailAccounts ?? [])
                .FirstOrDefault(context => context.ID == emailAccountID);
            if (emailAccount == null)
            {
                result.WriteLog($"EmailAccount with ID {emailAccountID} > result data integrity error - Email(s) will not be processed! ");
                continue;
            }

            var provider = Tooling.Email.GetProvider(emailAccount?.EmailProviderType);
            if (provider == null)
            {
                result.WriteLog($"Email processing > unsupported provider type {emailAccount?.EmailProviderType}! Email(s) will not be processed! ");
                continue;
            }

            foreach (var email in group)
            {
                cancellationToken.ThrowIfCancellationRequested();

                var eml = await provider.GetByIdAsync(emailAccount!, email.Subject, email.Sender, email.Date!.Value, cancellationToken);
                // The count goes up before the null checks, so emails that failed to load are
                // still counted.
                result.NumberEmailsCollected += 1;
                // When several active profiles share the account, the first one in the snapshot
                // wins.
                var prf = profilesToImport.FirstOrDefault(p => p.OptionsImportFromEmail?.CollectionEmailAccounts.Contains(emailAccount) == true);
                if (prf == null) continue;
                if (eml is null) continue;

                // The detailed processed result is thrown away, and the count is set to one
                // document per email.
                var ret = await EmailCollecting.ProcessDiscoveredEmail(emailAccount!.ID, emailAccount.ID, prf, eml, processingRunType, true, optionsProcessing, processedResult: out _);
                ret.NumberDocumentsImported = 1;

                result.AddOrMergeEmailProcessingResult(ret);

                // close the progress window that was displayed while importing the email
                if (processingRunType == ProcessingRunType.Manual) UserInteractionRequester?.ProgressCancel();

                cancellationToken.ThrowIfCancellationRequested();
            }

            // This only writes a log line, once per account group, after all its emails are
            // processed.
            if (!provider.Capabilities.CanDelete)
            {
                result.WriteLog($"EmailProviderType {emailAccount?.EmailProviderType} does not support email deletion!");
            }
        }

        return result;
    }
}
