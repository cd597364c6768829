/*
 * Builds and hands off read receipts (message disposition notifications). ExecuteAsync wraps the
 * current send-read-receipt task settings in one deferred operation and passes it, with a freshly
 * seeded result, to SendReadReceiptDispatcher. It then returns whatever task results the single
 * profile result holds after that call. The static helpers pull the Disposition-Notification-To
 * address out of raw header text. They also assemble the receipt as raw MIME text that Rebex
 * parses into a MailMessage, whose From, Reply-To and To are then set from the account and the
 * target address.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Rebex.Mail;

namespace CysaVik
{
    /// <summary>
    /// Task-Executor für den Lesebestätigungs-Versand (mdcSendReadReceipt).
    /// Übergibt die Regel als DeferredEmailOperation an den SendReadReceiptDispatcher
    /// und liefert dessen Task-Ergebnisse zurück.
    /// </summary>
    public class TaskExecutorSendReadReceipt : ITaskExecutor
    {
        public async Task<List<TaskData>> ExecuteAsync(ProcessingContext context, TaskExecutionContext services, CancellationToken ct = default)
        {
            // Any other task settings type yields an empty list rather than an error, so a
            // mismatched executor contributes no task result.
            if (context.CurrentTask is not TaskSettingsSendReadReceipt taskSettings)
                return new List<TaskData>();

            var op = new DeferredEmailOperation
            {
                ProfileId = 0,
                TaskType = TaskType.SendReadReceipt,
                TaskSettings = taskSettings
            };

            var deferredOperations = new List<DeferredEmailOperation> { op };
            var result = new EmailProcessingResult();
            // Exactly one profile entry is seeded, with id 0 matching the operation's ProfileId,
            // so index 0 exists when the results are read back after dispatch.
            result.ProfileResults.Add(new ProfileMatchResult { ProfileId = 0 });
            var modifiedProfileIds = new HashSet<int>();

            await SendReadReceiptDispatcher.DispatchAsync(deferredOperations, context.Email, context.EmailAccountId,
                services, result, modifiedProfileIds, ct);
            return result.ProfileResults[0].TaskResults.ToList();
        }

        // -------------------------------------------------------------------
        // Pure Helfer
        // -------------------------------------------------------------------

        public static string ExtractDispositionNotificationTo(string rawHeaders)
        {
            // Returns an empty string for null or empty input, or when no line starts with the
            // prefix (matched case-insensitively); only the first matching line is used.
            if (string.IsNullOrEmpty(rawHeaders))
                return string.Empty;

            string? line = TextHelper.GetTextAsStringList(rawHeaders, true)
                .FirstOrDefault(l => l.StartsWith("Disposition-Notification-To:", StringComparison.OrdinalIgnoreCase));
            if (string.IsNullOrEmpty(line))
                return string.Empty;

            return NormalizeMdnAddress(line[28..].Trim());
        }

        private static string NormalizeMdnAddress(string raw)
        {
            if (string.IsNullOrEmpty(raw))
                return string.Empty;

            int lt = raw.IndexOf('<');
            int gt = raw.IndexOf('>');
            if (lt >= 0 && gt > lt)
                return raw.Substring(lt + 1, gt - lt - 1).Trim();

            return raw.Trim();
        }

        /// <summary>
        /// Konstruiert die Empfangsbestätigung als Rebex-MailMessage.
        /// multipart/report;report-type=disposition-notification mit human-readable Teil
        /// und machine-readable message/disposition-notification (RFC 3798).
        /// </summary>
        public static MailMessage BuildMdnMessage(EmailMessage original, EmailAccountSettings account, string mdnTo)
        {
            string fromAddress = account.GetEffectiveOutgoingFromAddress() ?? string.Empty;

            string originalSubject = original.Subject ?? string.Empty;
            string originalMessageId = original.MessageId ?? string.Empty;
            // Falls back to ReceivedDate when SentDate was never set (DateTime.MinValue); the R
            // format prints the UTC value in RFC 1123 form.
            DateTime originalDate = original.SentDate == DateTime.MinValue ? original.ReceivedDate : original.SentDate;

            // A new GUID in N format (32 hex digits, no hyphens) makes the boundary unique for
            // each receipt.
            string boundary = $"----=_AEP_MDN_{Guid.NewGuid():N}";
            string mdnSubject = "Empfangsbestätigung: " + originalSubject;

            var bodySb = new StringBuilder("Diese Nachricht ist die Empfangsbestätigung für die unten stehende Nachricht.");
            bodySb.AppendLine();
            bodySb.AppendLine();
            bodySb.AppendLine($"To: {fromAddress}");
            bodySb.AppendLine($"Subject: {originalSubject}");
            bodySb.AppendLine($"Date: {originalDate.ToUniversalTime():R}");
            bodySb.AppendLine();
            bodySb.AppendLine("Hinweis: Diese Bestätigung besagt nur, dass die Nachricht angezeigt wurde, nicht dass sie gelesen oder verstanden wurde.");

            // Original-Message-ID is added only when the original has a Message-ID, and it is
            // wrapped in angle brackets unless it already starts with '<', e.g. abc@host becomes
            // <abc@host>.
            var machineSb = new StringBuilder("Reporting-UA: ; AEP");
            machineSb.AppendLine();
            machineSb.AppendLine($"Final-Recipient: rfc822; {fromAddress}");
            if (!string.IsNullOrEmpty(originalMessageId))
            {
                string ref_ = originalMessageId.StartsWith("<") ? originalMessageId : $"<{originalMessageId}>";
                machineSb.AppendLine($"Original-Message-ID: {ref_}");
            }
            machineSb.AppendLine("Disposition: manual-action/MDN-sent-automatically; displayed");

            // The same bracketed Message-ID feeds In-Reply-To and References; the blank line after
            // Content-Type ends the header block.
            var mimeSb = new StringBuilder();
            mimeSb.AppendLine($"From: {fromAddress}");
            mimeSb.AppendLine($"To: {mdnTo}");
            mimeSb.AppendLine($"Subject: {mdnSubject}");
            mimeSb.AppendLine($"Date: {DateTime.UtcNow:R}");
            mimeSb.AppendLine($"Message-ID: <{Guid.NewGuid():N}@AutomatischeEmailProcessing>");
            if (!string.IsNullOrEmpty(originalMessageId))
            {
                string ref_ = originalMessageId.StartsWith("<") ? originalMessageId : $"<{originalMessageId}>";
                mimeSb.AppendLine($"In-Reply-To: {ref_}");
                mimeSb.AppendLine($"References: {ref_}");
            }
            mimeSb.AppendLine("MIME-Version: 1.0");
            mimeSb.AppendLine($"Content-Type: multipart/report; report-type=disposition-notification; boundary=\"{boundary}\"");
            mimeSb.AppendLine();

            // The parts come in fixed order, human-readable text first and the
            // disposition-notification part second; the boundary with a trailing -- closes the
            // multipart.
            mimeSb.AppendLine($"--{boundary}");
            mimeSb.AppendLine("Content-Type: text/plain; charset=utf-8");
            mimeSb.AppendLine("Content-Transfer-Encoding: 8bit");
            mimeSb.AppendLine();
            mimeSb.Append(bodySb);
            mimeSb.AppendLine();

            mimeSb.AppendLine($"--{boundary}");
            mimeSb.AppendLine("Content-Type: message/disposition-notification");
            mimeSb.AppendLine();
            mimeSb.Append(machineSb);
            mimeSb.AppendLine();

            mimeSb.AppendLine($"--{boundary}--");

            using var strm = new MemoryStream(Encoding.UTF8.GetBytes(mimeSb.ToString()));

            var msg = new MailMessage();
            msg.Load(strm);

            // Replaces the parsed From with the account address plus its display name, which the
            // plain From: line in the text does not carry.
            msg.From.Clear();
            msg.From.Add(new Rebex.Mime.Headers.MailAddress(fromAddress, account.GetEffectiveOutgoingFromName()));

            string? replyTo = account.GetEffectiveOutgoingReplyToAddress();
            if (!string.IsNullOrEmpty(replyTo))
            {
                msg.ReplyTo.Clear();
                foreach (string ra in replyTo.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string trimmed = ra.Trim();
                    if (!string.IsNullOrEmpty(trimmed))
                        msg.ReplyTo.Add(new Rebex.Mime.Headers.MailAddress(trimmed));
                }
            }

            msg.To.Clear();
            msg.To.Add(new Rebex.Mime.Headers.MailAddress(mdnTo));

            return msg;
        }
    }
}
