/*
 * Runs one link-editing pass over a mail account. It picks folder paths from the configured roots,
 * optionally with all their subfolders, and fetches headers only. It keeps messages that have
 * attachments and fall inside the date range, then loads each one in full and applies the active
 * filter. Each link attachment either goes through CreateLink or has its path prefix rewritten by
 * ChangeLinkPath. Every non-None status is reported through the callback and the result, and
 * successful attachments go back to the provider for replacement. The provider is created,
 * connected, disconnected and disposed within one call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace CysaVik
{
    /// <summary>
    /// Orchestriert den Link-Edit-Durchlauf (Link-Erstellung oder N-Link-Pfadtausch): Ordner bestimmen,
    /// Mails mit Anlage-Links ueber den Konto-Provider laden, je Anlage-Link bearbeiten, bei geaenderten
    /// Anlagen die Mail ueber den providerspezifischen Austausch (IEmailProvider.ReplaceAttachmentsAsync)
    /// aktualisieren.
    /// </summary>
    public class LinkEditor
    {
        /// <summary>
        /// Supplies the folder selection, period, filter, task choice and old/new path prefixes
        /// that are read throughout a run.
        /// </summary>
        private readonly LinkEditingInfo _config;
        private readonly EmailAccountSettings _account;
        /// <summary>
        /// A null passphrase becomes an empty string, so ConfigureProvider never passes null to the
        /// IMAP or POP3 provider.
        /// </summary>
        private readonly string _encryptionPassPhrase;

        public LinkEditor(LinkEditingInfo config, EmailAccountSettings account, string encryptionPassPhrase)
        {
            _config = config ?? throw new ArgumentNullException(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719656));
            _account = account ?? throw new ArgumentNullException(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719667));
            _encryptionPassPhrase = encryptionPassPhrase ?? string.Empty;
        }

        /// <summary>
        /// onProgress first gets (0, total), then one call per candidate before that candidate is
        /// handled. The last call is therefore (total, total) even if that message is skipped or
        /// fails.
        /// </summary>
        public async Task<LinkEditingResult> ExecuteAsync(
            Action<LinkEditingStatusInfo> onItemProcessed,
            Action<int, int> onProgress,
            CancellationToken ct = default)
        {
            LinkEditingResult result = new LinkEditingResult();
            // The provider is created outside the try, so the outer finally disposes it whether
            // connecting, scanning or disconnecting fails.
            IEmailProvider provider = EmailProviderFactory.CreateProvider(_account.ProviderType);

            try
            {
                this.ConfigureProvider(provider);

                // ConnectAsync sits outside the inner try, so a failed connect skips
                // DisconnectAsync but still reaches Dispose.
                await provider.ConnectAsync(_account, ct);
                Exception? pendingError = null;

                try
                {
                    List<EmailFolder> folders = await provider.GetFoldersAsync(ct);
                    List<string> folderPaths = GetFolderPaths(folders);
                    // SinceDate starts one day before PeriodFrom; for example, PeriodFrom on the
                    // 10th fetches from midnight on the 9th. PeriodTo is not sent to the server,
                    // and IsInPeriod applies the exact bounds afterwards.
                    EmailFetchOptions fetchOptions = new EmailFetchOptions
                    {
                        HeadersOnly = true,
                        BypassIncrementalSync = true,
                        SinceDate = _config.LimitPeriod && _config.PeriodFrom.HasValue
                            ? _config.PeriodFrom.Value.Date.AddDays(-1)
                            : (DateTime?)null
                    };

                    // All candidates are gathered first, so the total for the progress callback is
                    // known before any full message is loaded.
                    List<(string FolderPath, EmailMessageInfo Message)> candidates = new List<(string, EmailMessageInfo)>();

                    foreach (string folderPath in folderPaths)
                    {
                        ct.ThrowIfCancellationRequested();

                        List<EmailMessageInfo> messages = await provider.GetMessagesAsync(folderPath, fetchOptions, ct);
                        foreach (EmailMessageInfo info in messages)
                        {
                            if (info.HasAttachments && IsInPeriod(info.ReceivedDate))
                                candidates.Add((folderPath, info));
                        }
                    }

                    int total = candidates.Count;
                    int processed = 0;
                    onProgress?.Invoke(processed, total);

                    // One evaluator serves every candidate of the run.
                    FilterEvaluator filterEvaluator = new FilterEvaluator(new OptionsFilterListProvider());

                    foreach ((string candidateFolder, EmailMessageInfo candidateInfo) in candidates)
                    {
                        ct.ThrowIfCancellationRequested();
                        onProgress?.Invoke(++processed, total);
                        try
                        {
                            // Reloads the full message by UniqueId; a null result skips the
                            // candidate without adding any status entry.
                            EmailMessage? message = await provider.GetFullMessageAsync(candidateFolder, candidateInfo.UniqueId, ct);
                            if (message == null)
                                continue;

                            // The filter is checked only when it has active filters, and it is
                            // checked against the fully loaded message.
                            if (_config.Filter.HasActiveFilters() && !filterEvaluator.Evaluate(_config.Filter, message))
                                continue;

                            List<EmailAttachment> linkAttachments = message.Attachments.Where(attachmentItem => attachmentItem.IsAttachmentLink).ToList();
                            if (linkAttachments.Count == 0)
                                continue;

                            // These two lists grow together, so the same index in each refers to
                            // the same attachment.
                            List<string> changedNames = new List<string>();
                            List<EmailAttachment> changedAttachments = new List<EmailAttachment>();

                            foreach (EmailAttachment attachment in linkAttachments)
                            {
                                string fileName = attachment.FileName;
                                LinkEditingStatusInfo status = new LinkEditingStatusInfo
                                {
                                    FolderPath = candidateFolder,
                                    Subject = message.Subject ?? string.Empty,
                                    ReceivedDate = message.ReceivedDate,
                                    AttachmentName = fileName
                                };

                                // Any task value other than RestoreAttachments takes the
                                // ChangeLinkPath branch.
                                if (_config.Task == LinkEditingTask.RestoreAttachments)
                                    CreateLink(attachment, status);
                                else
                                    ChangeLinkPath(attachment, status);

                                if (status.Status == LinkEditingResultStatus.Success)
                                {
                                    changedNames.Add(fileName);
                                    changedAttachments.Add(attachment);
                                }

                                // Attachments left at None are neither reported nor written back; every
                                // other status, including FileMissing and Error, goes into the
                                // result.
                                if (status.Status != LinkEditingResultStatus.None)
                                {
                                    result.Items.Add(status);
                                    onItemProcessed?.Invoke(status);
                                }
                            }

                            // The message is rewritten only if at least one link succeeded; a
                            // message whose links all failed or were skipped stays as it is.
                            if (changedNames.Count > 0)
                            {
                                await provider.ReplaceAttachmentsAsync(candidateFolder, candidateInfo.UniqueId, changedNames, changedAttachments, ct);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception for one candidate, including one from
                            // ReplaceAttachmentsAsync, becomes a single Error entry with no
                            // attachment name, and the loop moves on. A cancellation raised inside
                            // the try also lands here, and the ThrowIfCancellationRequested at the
                            // next candidate then ends the loop.
                            LinkEditingStatusInfo errorStatus = new LinkEditingStatusInfo
                            {
                                FolderPath = candidateFolder,
                                Subject = candidateInfo.Subject ?? string.Empty,
                                ReceivedDate = candidateInfo.ReceivedDate,
                                Status = LinkEditingResultStatus.Error,
                                ErrorMessage = (ex.InnerException ?? ex).Message
                            };
                            result.Items.Add(errorStatus);
                            onItemProcessed?.Invoke(errorStatus);
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    // Items gathered so far remain in the result, which is returned normally with
                    // the cancel flag set.
                    result.WasCancelled = true;
                }
                catch (Exception ex)
                {
                    // The error is held back so that the finally can disconnect first;
                    // ExceptionDispatchInfo then rethrows it with its original stack trace.
                    pendingError = ex;
                }
                finally
                {
                    try
                    {
                        // DisconnectAsync gets no token, so it still runs after cancellation.
                        await provider.DisconnectAsync();
                    }
                    catch { /* Disconnect-Fehler ignorieren */ }

                    if (pendingError != null)
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(pendingError).Throw();
                }

                // Reached only when no error was held back, including after a cancellation.
                return result;
            }
            finally
            {
                provider.Dispose();
            }
        }

        /// <summary>
        /// The checks run in order: an empty target gives Error, a file not found gives FileMissing
        /// with its path, and otherwise ResolveAttachmentLink decides between Success and Error.
        /// Only Success causes the message to be written back.
        /// </summary>
        private static void CreateLink(EmailAttachment attachment, LinkEditingStatusInfo status)
        {
            string targetPath = attachment.GetAttachmentLinkTargetPath();
            if (string.IsNullOrEmpty(targetPath))
            {
                status.Status = LinkEditingResultStatus.Error;
                status.ErrorMessage = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719686);
                return;
            }

            // File.Exists also returns false for paths that are invalid or that the process cannot
            // access, so those cases are reported as FileMissing too.
            bool fileExists = File.Exists(targetPath);
            if (!fileExists)
            {
                status.Status = LinkEditingResultStatus.FileMissing;
                status.MissingFilePath = targetPath;
                return;
            }

            bool resolved = attachment.ResolveAttachmentLink();
            if (resolved)
            {
                status.Status = LinkEditingResultStatus.Success;
                return;
            }

            status.Status = LinkEditingResultStatus.Error;
            status.ErrorMessage = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719712);
        }

        /// <summary>
        /// Swaps the configured old prefix for the new one and stores the result as the
        /// attachment's content in UTF-8. For example, old "C:\Old", new "D:\New" and target
        /// "c:\old\a.pdf" give "D:\New\a.pdf"; the remainder keeps its original casing.
        /// </summary>
        private void ChangeLinkPath(EmailAttachment attachment, LinkEditingStatusInfo status)
        {
            string targetPath = attachment.GetAttachmentLinkTargetPath();
            if (string.IsNullOrEmpty(targetPath))
            {
                status.Status = LinkEditingResultStatus.Error;
                status.ErrorMessage = dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719686);
                return;
            }

            // The match ignores case; an empty OldPathPrefix matches every target, so the new
            // prefix is simply put in front.
            bool hasOldPrefix = targetPath.StartsWith(_config.OldPathPrefix, StringComparison.OrdinalIgnoreCase);
            if (!hasOldPrefix)
            {
                // Links outside the old prefix leave the status at its default; only None
                // entries are left out of the report, so this path must not set Success or Error.
                return;
            }

            // Cutting by the old prefix's length is valid because StartsWith has just confirmed
            // that the target begins with it.
            string newPath = _config.NewPathPrefix + targetPath.Substring(_config.OldPathPrefix.Length);
            attachment.Content = Encoding.UTF8.GetBytes(newPath);
            status.Status = LinkEditingResultStatus.Success;
        }

        /// <summary>
        /// With no configured folders the list is empty, so nothing is scanned and progress reports
        /// a total of 0.
        /// </summary>
        private List<string> GetFolderPaths(List<EmailFolder> folders)
        {
            bool noFolders = _config.FolderPaths == null || _config.FolderPaths.Count == 0;
            if (noFolders)
            {
                return new List<string>();
            }

            // The set removes duplicates case-insensitively, for example when a configured folder
            // is also a subfolder of another configured root.
            HashSet<string> paths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (string path in _config.FolderPaths)
            {
                // A configured path is kept even if it does not appear in the server's folder
                // tree.
                paths.Add(path);

                if (!_config.IncludeSubFolders)
                {
                    continue;
                }

                // Subfolders are added only if the configured path is found somewhere in the tree;
                // an unknown path contributes just itself.
                EmailFolder? folder = FindFolder(folders, path);
                if (folder != null)
                {
                    AddSubFolderPaths(folder.SubFolders, paths);
                }
            }

            return paths.ToList();
        }

        /// <summary>
        /// Searches depth-first, checking each folder before its children, and returns the first
        /// folder whose full path matches, ignoring case.
        /// </summary>
        private static EmailFolder? FindFolder(List<EmailFolder> folders, string fullPath)
        {
            foreach (EmailFolder folder in folders)
            {
                bool matches = string.Equals(folder.FullPath, fullPath, StringComparison.OrdinalIgnoreCase);
                if (matches)
                {
                    return folder;
                }

                EmailFolder? found = FindFolder(folder.SubFolders, fullPath);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Recursively adds every descendant's full path, not only the direct children.
        /// </summary>
        private static void AddSubFolderPaths(List<EmailFolder> subFolders, HashSet<string> paths)
        {
            foreach (EmailFolder subFolder in subFolders)
            {
                paths.Add(subFolder.FullPath);
                AddSubFolderPaths(subFolder.SubFolders, paths);
            }
        }

        /// <summary>
        /// Both bounds are inclusive and compare calendar dates of receivedDate.AsLocal(). For
        /// example, with a range from the 10th to the 12th, 23:59 on the 12th passes and 00:01 on
        /// the 13th fails. A missing bound leaves that side open.
        /// </summary>
        public bool IsInPeriod(DateTime receivedDate)
        {
            bool noLimit = !_config.LimitPeriod;
            if (noLimit)
            {
                return true;
            }

            DateTime localDate = receivedDate.AsLocal().Date;
            if (_config.PeriodFrom.HasValue)
            {
                if (localDate < _config.PeriodFrom.Value.Date)
                    return false;
            }

            if (_config.PeriodTo.HasValue)
            {
                if (localDate > _config.PeriodTo.Value.Date)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Only IMAP and POP3 providers receive the passphrase; any other provider type is used
        /// without it.
        /// </summary>
        private void ConfigureProvider(IEmailProvider provider)
        {
            if (provider is ImapEmailProvider imapProvider)
            {
                imapProvider.SetEncryptionPassPhrase(_encryptionPassPhrase);
                return;
            }

            if (provider is Pop3EmailProvider pop3Provider)
            {
                pop3Provider.SetEncryptionPassPhrase(_encryptionPassPhrase);
            }
        }
    }
}
