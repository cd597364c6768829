/*
 * Sends automatic reply mails for the current message when the reply task's conditions match.
 * ExecuteAsync checks three independent conditions (attachment count, success of all earlier task
 * results, no attachments). Each condition that fires runs ExecuteReplyConditionAsync, so one mail
 * can trigger several replies and several results. Each reply resolves a sending account through a
 * fixed fallback chain and is built by BuildReplyMessage. BuildReplyMessage picks the reply text
 * by business hours and quotes the original in text and, when needed, HTML form. If no condition
 * fires, one plain success result is returned.
 */
using System.Net;

namespace CysaVik;

/// <summary>
/// Task-Executor fuer das Senden von Antwort-Mails.
/// </summary>
public class TaskExecutorReply : ITaskExecutor
{
  /// <summary>Fuehrt alle aktiven Reply-Bedingungen aus und sendet ggf. Antwort-Mails.</summary>
  public async Task<List<TaskData>> ExecuteAsync(
    ProcessingContext context,
    TaskExecutionContext services,
    CancellationToken ct = default)
  {
    // The cast yields null when the current task is not a reply setting, which the guard below
    // turns into an empty result list.
    TaskSettingsReply setting = context.CurrentTask as TaskSettingsReply;
    List<TaskData> results = [];
    TaskDataReply result;

    // Sicherheitscheck: Fehlt die Einstellung, leeres Ergebnis zurueck.
    if (setting == null)
    {
      return results;
    }

    // Bedingung 1: Anzahl der Anhaenge prueft dieselbe Mail und kann den Sendevorgang starten.
    if (setting.ReplyIfAttachmentCount.Active)
    {
      // A null attachment collection counts as zero attachments here and in condition 3.
      int attachmentCount = context.Email.Attachments?.Count ?? 0;

      if (setting.ReplyIfAttachmentCount.GetIsMatch(attachmentCount))
      {
        result = await ExecuteReplyConditionAsync(
          context,
          services,
          setting.ReplyIfAttachmentCount,
          ReplyTriggerCondition.AttachmentCount,
          ct);

        results.Add(result);
      }
    }

    // Bedingung 2: Normale Verarbeitung war erfolgreich.
    if (setting.ReplyIfProcessingSuccessful.Active &&
      context.TaskResults.All(taskData => taskData.ProcessStatus == TaskProcessStatus.Success))
    {
      // All returns true for an empty TaskResults list, so with no earlier task results this
      // condition counts as successful.
      result = await ExecuteReplyConditionAsync(
        context,
        services,
        setting.ReplyIfProcessingSuccessful,
        ReplyTriggerCondition.ProcessingSuccessful,
        ct);

      results.Add(result);
    }

    // Bedingung 3: Mail hat trotz aktivierter Pflicht keine Anhaenge.
    if (setting.ReplyIfAttachmentIsMissing.Active &&
      (context.Email.Attachments?.Count ?? 0) == 0)
    {
      result = await ExecuteReplyConditionAsync(
        context,
        services,
        setting.ReplyIfAttachmentIsMissing,
        ReplyTriggerCondition.AttachmentMissing,
        ct);

      results.Add(result);
    }

    // When no condition fired, one success result without a trigger condition is added so the task
    // still reports a status.
    if (results.Count == 0)
    {
      results.Add(new TaskDataReply
      {
        TaskSettingsId = setting.Id,
        ProcessStatus = TaskProcessStatus.Success
      });
    }

    return results;
  }

  /// <summary>Fuehrt eine einzelne Reply-Bedingung aus und erzeugt das passende Ergebnis.</summary>
  private async Task<TaskDataReply> ExecuteReplyConditionAsync(
    ProcessingContext context,
    TaskExecutionContext services,
    ReplyConditionSettings condition,
    ReplyTriggerCondition triggerCondition,
    CancellationToken ct)
  {
    // Without a current task the result carries Guid.Empty as its settings id.
    TaskDataReply result = new()
    {
      TaskSettingsId = context.CurrentTask?.Id ?? Guid.Empty,
      TriggerCondition = triggerCondition
    };

    // Only the attachment-count condition has an operator and value, which are copied so the
    // result shows why it matched.
    if (condition is AttachmentCountReplyCondition attachmentCountCondition)
    {
      result.AttachmentCountOperator = attachmentCountCondition.Operator;
      result.AttachmentCountValue = attachmentCountCondition.Value;
    }

    // The sender address becomes the reply recipient, so it is checked before any account lookup
    // or connection.
    if (context.Email.Sender == null || string.IsNullOrWhiteSpace(context.Email.Sender.Address))
    {
      result.ProcessStatus = TaskProcessStatus.Error;
      result.ErrorMessage = SharedGlobalStrings.AbsenderadresseDerOriginalNachrichtFehlt;

      return result;
    }

    EmailAccountSettings sendingAccount = ResolveSendingAccount(condition.EmailAccountId, context, services);

    if (sendingAccount == null)
    {
      result.ProcessStatus = TaskProcessStatus.Error;
      result.ErrorMessage = SharedGlobalStrings.KontoNichtGefunden;

      return result;
    }

    try
    {
      EmailMessage replyMessage = BuildReplyMessage(context.Email, condition, context, services.Options);
      // A new Guid between two fixed strings gives each reply its own message id, which is stored
      // in the result on success.
      replyMessage.MessageId = $"{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458714473)}{Guid.NewGuid().ToString()}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458675153)}";
      sendingAccount.ApplyOutgoingIdentity(replyMessage);

      using IEmailSender sender = services.CreateEmailSender(sendingAccount.ProviderType);

      // Only the SMTP sender receives the encryption passphrase; other provider types are used as
      // created.
      if (sender is SmtpEmailSender smtpSender)
      {
        smtpSender.SetEncryptionPassPhrase(services.EncryptionPassPhrase);
      }

      // Connect, send and disconnect run in order; if sending throws, DisconnectAsync is skipped,
      // but the using declaration still disposes the sender.
      await sender.ConnectAsync(sendingAccount, ct);
      await sender.SendAsync(replyMessage, ct);
      await sender.DisconnectAsync(ct);

      // Recipient and message id are recorded only after a successful send.
      result.RepliedToAddress = context.Email.Sender.Address;
      result.SentMessageId = replyMessage.MessageId;
      result.ProcessStatus = TaskProcessStatus.Success;
    }
    catch (Exception ex)
    {
      result.ProcessStatus = TaskProcessStatus.Error;

      // This returns null for errors it does not classify; the message then falls back to the
      // inner exception's text, or the exception's own text.
      string graphError = GraphErrorClassifier.BuildUserFriendlySendError(ex);

      result.ErrorMessage = graphError ?? string.Format(SharedGlobalStrings.UnerwarteterFehler, (ex.InnerException ?? ex).Message);
      ErrorLog.Instance.Add(new ErrorLogItem(ex, graphError));
    }

    return result;
  }

  /// <summary>Bestimmt das Konto, ueber das die Antwort-Mail verschickt wird.</summary>
  public static EmailAccountSettings ResolveSendingAccount(Guid perTaskAccountId, ProcessingContext context, TaskExecutionContext services)
  {
    // Without services or an account list no account can be resolved, so null is returned.
    EmailAccounts accounts = services?.EmailAccounts;

    if (accounts == null)
    {
      return null;
    }

    // The lookup order is per-task account, auto-reply account, global notification account, then
    // the account that received the mail. A step is skipped when its id is empty or GetById finds
    // nothing. For example, a per-task id of a deleted account falls through to the auto-reply
    // account.
    if (perTaskAccountId != Guid.Empty)
    {
      EmailAccountSettings taskAccount = accounts.GetById(perTaskAccountId);

      if (taskAccount != null)
      {
        return taskAccount;
      }
    }

    OptionsEmailNotifications notifications = services.Options?.EmailNotifications;

    Guid autoReplyId = notifications?.AutoReplyEmailAccountId ?? Guid.Empty;

    if (autoReplyId != Guid.Empty)
    {
      EmailAccountSettings autoReplyAccount = accounts.GetById(autoReplyId);

      if (autoReplyAccount != null)
      {
        return autoReplyAccount;
      }
    }

    Guid globalNotificationsId = notifications?.EmailAccountId ?? Guid.Empty;

    if (globalNotificationsId != Guid.Empty)
    {
      EmailAccountSettings notificationsAccount = accounts.GetById(globalNotificationsId);

      if (notificationsAccount != null)
      {
        return notificationsAccount;
      }
    }

    if (context != null && context.EmailAccountId != Guid.Empty)
    {
      EmailAccountSettings triggeredByAccount = accounts.GetById(context.EmailAccountId);

      if (triggeredByAccount != null)
      {
        return triggeredByAccount;
      }
    }

    return null;
  }

  /// <summary>Baut die Antwort-Mail inkl. Original-Zitat in Text- und Html-Form.</summary>
  public static EmailMessage BuildReplyMessage(EmailMessage original, ReplyConditionSettings condition, ProcessingContext context, Options options = null)
  {
    EmailMessage reply = new();

    // Original.Sender must be non-null; ExecuteReplyConditionAsync checks this before calling.
    reply.To.Add(new EmailAddress(original.Sender.Name, original.Sender.Address));

    string replySubject = original.Subject ?? string.Empty;

    // The default prefix is added only when the subject lacks a known reply prefix, so repeated
    // replies do not stack prefixes.
    if (!OutgoingBodyHelper.HasKnownReplyPrefix(replySubject))
    {
      replySubject = SharedGlobalStrings.AntwortenBetreffPraefixDefault + replySubject;
    }

    reply.Subject = replySubject;

    string replyText = GetReplyText(condition, options);

    (string Text, string Html, string HtmlStyles) prefixInline = OutgoingBodyHelper.NormalizeAdditionalText(
      !string.IsNullOrWhiteSpace(replyText) ? PlaceholderReplacer.Replace(replyText, context, false, false) : string.Empty);

    // The reply text is passed through PlaceholderReplacer only when it is not blank; otherwise
    // normalization starts from an empty string.
    string prefixText = prefixInline.Text;
    string prefixHtml = prefixInline.Html;

    string originalText = original.GetBodyText();

    // Splitting on '\n' keeps any '\r' at line ends, so "a\r\nb" becomes "a\r" and "b", each with
    // the same fixed string in front.
    IEnumerable<string> quotedLines = originalText
      .Split('\n')
      .Select(line => dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458675144) + line);

    string quotedText = string.Join(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458715271), quotedLines);

    string quoteHeader = OutgoingBodyHelper.BuildReplyHeader(original);

    // The header and the quoted lines are joined with the same fixed string used between the
    // quoted lines.
    string textBlock = quoteHeader + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458715271) + quotedText;
    reply.TextBody = string.IsNullOrWhiteSpace(prefixText)
      ? textBlock
      : prefixText + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458743827) + textBlock;

    bool originalHasHtml = !string.IsNullOrWhiteSpace(original.HtmlBody);

    // HTML is built only when the original has an HTML body or the condition forces HTML;
    // otherwise HtmlBody is left as created.
    if (originalHasHtml || condition.ForceHTMLFormat)
    {
      string prefixHtmlBlock = !string.IsNullOrEmpty(prefixHtml)
        ? prefixHtml + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458682154)
        : string.Empty;

      // The header is plain text, so it is HTML-encoded before being wrapped.
      string quoteHeaderHtml =
        dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458682333) +
        WebUtility.HtmlEncode(quoteHeader) +
        dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458715861);

      // The same value goes to both style extraction and the quote container, so the extracted
      // styles and the container share one namespace.
      string originalQuoteHtml = originalHasHtml
        ? OutgoingBodyHelper.ExtractAndNamespaceStyles(original.HtmlBody, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458674243))
        : string.Empty;

      string originalBodyHtml = originalHasHtml
        ? OutgoingBodyHelper.BuildQuoteContainer(original.HtmlBody, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458674243))
        : dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458674268) + WebUtility.HtmlEncode(originalText) + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458716079);

      // Without passed options the global instance is used; a missing setting means no left
      // border.
      bool showQuoteBorderLeft = (options ?? Options.Instance)?.Other?.ShowQuoteBorderLeft ?? false;

      string bodyStack = prefixHtmlBlock + quoteHeaderHtml + OutgoingBodyHelper.WrapAsBlockquote(originalBodyHtml, showQuoteBorderLeft);
      // The original's namespaced styles come first, then the styles from the reply text.
      string everythingStyles = originalQuoteHtml + prefixInline.HtmlStyles;

      reply.HtmlBody = OutgoingBodyHelper.WrapInHtmlDocument(bodyStack, 12, everythingStyles);
    }

    // Embedding replaces the HTML with its CID version and adds each embedded image as an
    // attachment of the reply.
    if (!string.IsNullOrEmpty(reply.HtmlBody))
    {
      (string CleanHtml, List<EmailAttachment> Attachments) cid = OutgoingBodyHelper.EmbedLocalImagesAsCid(reply.HtmlBody);
      reply.HtmlBody = cid.CleanHtml;

      foreach (EmailAttachment attachment in cid.Attachments)
      {
        reply.Attachments.Add(attachment);
      }
    }

    return reply;
  }

  /// <summary>Waehlt zwischen Haupt- und Ausserhalb-Geschaeftszeit-Antworttext anhand der Geschaeftszeiten-Quelle.</summary>
  public static string GetReplyText(ReplyConditionSettings condition, Options options)
  {
    // Without an alternative text the main text is used whatever the time.
    if (string.IsNullOrEmpty(condition.ReplyTextOutsideBusinessHours))
    {
      return condition.ReplyText;
    }

    bool businessHoursActive;

    // Individual business days on the condition take precedence; otherwise the global business
    // hours from options apply.
    if (condition.BusinessHoursSource == ReplyConditionSettings.BusinessHoursSources.IndividualBusinessHours)
    {
      businessHoursActive = condition.BusinessDays.GetIsValidProcessingTime();
    }
    else
    {
      // Missing global business-hour settings count as within hours, which selects the main reply
      // text.
      businessHoursActive = options?.BusinessHours?.GetIsWithinBusinessHours() ?? true;
    }

    if (!businessHoursActive)
    {
      return condition.ReplyTextOutsideBusinessHours;
    }

    return condition.ReplyText;
  }
}
