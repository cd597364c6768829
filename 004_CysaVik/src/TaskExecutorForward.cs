using System.Net;

namespace CysaVik;

/// <summary>
/// Verarbeitet einen <see cref="TaskSettingsForward"/>: prüft den Pre-Filter, baut eine
/// Weiterleitungs-Nachricht als vollständige Kopie der originalen E-Mail
/// (Forwarding-Prefix, Original-Header-Block, Body-Quote mit eingebetteten Bildern,
/// Anhang-Weitergabe, optional gespeicherte Nachricht als .eml) und versendet sie an die
/// in den Settings angegebenen Empfänger über einen <see cref="IEmailSender"/>.
/// </summary>
public class TaskExecutorForward : ITaskExecutor
{
	public async Task<List<TaskData>> ExecuteAsync(ProcessingContext context, TaskExecutionContext services, CancellationToken ct = default)
	{
		if (context.CurrentTask is not TaskSettingsForward settings)
			return [];

		// TaskData vor dem Pre-Filter anlegen, damit auch der NoMatch-Fall ein Ergebnis liefert.
		TaskDataForward taskData = new()
		{
			TaskSettingsId = settings.Id,
		};

		// Called again inside BuildForwardMessage because that method is public and may be used
		// without ExecuteAsync; the migration must run before AttachmentFilter is read.
		settings.MigrateLegacyAttachmentFilter();

		// Pre-Filter: wird die Bedingung nicht erfüllt, gilt die Nachricht als nicht zugetroffen.
		if (settings.GetHasActivePreFilter())
		{
			// With no injected provider, filter lists fall back to the options-based provider so a
			// missing services object does not disable the pre-filter.
			FilterEvaluator evaluator = new(services?.FilterListProvider ?? new OptionsFilterListProvider());

			if (!evaluator.Evaluate(settings.PreFilter, context.Email))
			{
				taskData.ProcessStatus = TaskProcessStatus.NoMatch;
				return [taskData];
			}
		}

		// Validierung: ohne Empfänger gibt es nichts zu versenden.
		if (settings.Recipients is null || !settings.Recipients.Any())
		{
			taskData.ProcessStatus = TaskProcessStatus.Error;
			taskData.ErrorMessage = SharedGlobalStrings.KeineEmpfaengerAngegeben;
			return [taskData];
		}

		// Soll die gespeicherte Nachricht weitergeleitet werden, muss sie in diesem Lauf
		// gespeichert worden sein.
		if (settings.ForwardStoredMessage && CollectStoredEmlPaths(context).Count == 0)
		{
			taskData.ProcessStatus = TaskProcessStatus.Error;
			taskData.ErrorMessage = SharedGlobalStrings.LogForwardKeineGespeicherteNachricht;
			return [taskData];
		}

		// Sendekonto auflösen.
		EmailAccountSettings? account = ResolveSendingAccount(settings.EmailAccountId, context, services);

		if (account is null)
		{
			taskData.ProcessStatus = TaskProcessStatus.Error;
			taskData.ErrorMessage = SharedGlobalStrings.KontoNichtGefunden;
			return [taskData];
		}

		try
		{
			EmailMessage outgoing = BuildForwardMessage(context.Email, settings, context);

			// Only non-inline attachments count, so a message left with nothing but embedded CID
			// images is reported as NoMatch with NoAttachmentLeft set, and nothing is sent.
			if (settings.SkipIfNoAttachmentLeft && settings.ForwardAttachments && !outgoing.Attachments.Any(a => !a.IsInline))
			{
				taskData.ProcessStatus = TaskProcessStatus.NoMatch;
				taskData.NoAttachmentLeft = true;
				return [taskData];
			}

			// A fresh Message-ID is set after the message is built and before the sender identity
			// is applied, so every send attempt gets its own id and SentMessageId matches what was
			// sent.
			outgoing.MessageId = $"<{Guid.NewGuid()}@aep.local>";
			account.ApplyOutgoingIdentity(outgoing);

			using IEmailSender sender = services.CreateEmailSender(account.ProviderType);

			if (sender is SmtpEmailSender smtpSender)
				smtpSender.SetEncryptionPassPhrase(services.EncryptionPassPhrase);

			await sender.ConnectAsync(account, ct);
			await sender.SendAsync(outgoing, ct);
			await sender.DisconnectAsync(ct);

			taskData.SentToRecipients = outgoing.To.Select(t => t.Address).ToList();
			taskData.SentMessageId = outgoing.MessageId;
			taskData.ProcessStatus = TaskProcessStatus.Success;
		}
		catch (Exception ex)
		{
			taskData.ProcessStatus = TaskProcessStatus.Error;
			string? friendly = GraphErrorClassifier.BuildUserFriendlySendError(ex);
			// Prefers the inner exception's message because wrapper exceptions from the send path
			// often carry only a generic text.
			taskData.ErrorMessage = friendly ?? string.Format(SharedGlobalStrings.UnerwarteterFehler, (ex.InnerException ?? ex).Message);
			ErrorLog.Instance.Add(new ErrorLogItem(ex, friendly));
		}

		return [taskData];
	}

	/// <summary>
	/// Bestimmt das Versandkonto: zuerst nach Konto-ID aus der Aufgabe, sonst das in den
	/// E-Mail-Benachrichtigungen konfigurierte Konto, sonst das Konto der verarbeiteten Mail.
	/// </summary>
	public static EmailAccountSettings? ResolveSendingAccount(Guid perTaskAccountId, ProcessingContext context, TaskExecutionContext services)
	{
		// Everything below depends on the account list; without it no account can be resolved and
		// the caller reports KontoNichtGefunden.
		EmailAccounts? accounts = services?.EmailAccounts;

		if (accounts is null)
			return null;

		// 1. Konto-ID aus der Aufgabe.
		if (perTaskAccountId != Guid.Empty)
		{
			// An id that no longer matches any account falls through to the notification account
			// rather than failing.
			EmailAccountSettings? byTask = accounts.GetById(perTaskAccountId);

			if (byTask is not null)
				return byTask;
		}

		// 2. Das in den E-Mail-Benachrichtigungen konfigurierte Konto.
		Guid globalAccountId = services.Options?.EmailNotifications?.EmailAccountId ?? Guid.Empty;

		if (globalAccountId != Guid.Empty && accounts.GetById(globalAccountId) is { } byGlobal)
			return byGlobal;

		// 3. Fallback: das Konto, aus dem die im Scan-Lauf verarbeitete Mail stammt.
		if (context is not null && context.EmailAccountId != Guid.Empty && accounts.GetById(context.EmailAccountId) is { } byMail)
			return byMail;

		return null;
	}

	/// <summary>
	/// Baut die Weiterleitungs-Nachricht: Empfänger, Betreff mit Präfix, Body mit Zusatztext und
	/// zitiertem Original samt Header-Block, eingebettete Bilder, optional die bereits
	/// gespeicherte .eml-Nachricht und die Anhänge des Originals.
	/// </summary>
	public static EmailMessage BuildForwardMessage(EmailMessage original, TaskSettingsForward settings, ProcessingContext context)
	{
		settings.MigrateLegacyAttachmentFilter();

		EmailMessage outgoing = new();

		// Empfänger: Semikolon/Komma/Zeilenumbruch-getrennte Adressen, Platzhalter ersetzt.
		char[] separators = ['\n', '\r', ',', ';'];

		foreach (string rawEntry in settings.Recipients)
		{
			string replaced = PlaceholderReplacer.Replace(rawEntry, context, false, false);

			if (string.IsNullOrWhiteSpace(replaced))
				continue;

			foreach (string part in replaced.Split(separators, StringSplitOptions.RemoveEmptyEntries))
			{
				string entry = part.Trim();

				if (string.IsNullOrEmpty(entry))
					continue;

				outgoing.To.Add(new EmailAddress(entry));
			}
		}

		// Betreff: Präfix voranstellen, ein bereits vorhandenes Präfix nicht doppeln.
		string subjectPrefixRaw = settings.SubjectPrefix ?? string.Empty;

		string leadingPrefix = SubjectPrefixTemplate.ResolveLeadingPrefix(subjectPrefixRaw, context);
		string originalSubject = original.Subject ?? string.Empty;

		string forwardPrefixCandidate = leadingPrefix;
		// Either the configured prefix is already at the start of the subject, or both it and the
		// subject use a known forward prefix (a different forward marker); in both cases the
		// original subject is kept so prefixes do not pile up on repeated forwards.
		bool alreadyPrefixed = SubjectPrefixTemplate.StartsWithPrefix(originalSubject, forwardPrefixCandidate)
			|| (OutgoingBodyHelper.IsKnownForwardPrefix(forwardPrefixCandidate) && OutgoingBodyHelper.HasKnownForwardPrefix(originalSubject));
		outgoing.Subject = alreadyPrefixed ? originalSubject : SubjectPrefixTemplate.BuildSubject(subjectPrefixRaw, originalSubject, context);

		// Zusatztext mit ersetzten Platzhaltern.
		string additionalText = !string.IsNullOrEmpty(settings.AdditionalText) ? PlaceholderReplacer.Replace(settings.AdditionalText, context, false, false) : string.Empty;
		// Body: nur Zusatztext oder Zusatztext + Original-Text unter dem Header-Block.
		SetForwardBody(outgoing, original, settings, additionalText);

		// Inline-Bilder lokaler Dateien (file://) per CID einbetten.
		if (!string.IsNullOrEmpty(outgoing.HtmlBody))
		{
			(string rewrittenHtml, List<EmailAttachment> embedded) = OutgoingBodyHelper.EmbedLocalImagesAsCid(outgoing.HtmlBody);
			outgoing.HtmlBody = rewrittenHtml;

			foreach (EmailAttachment inlineAttachment in embedded)
				outgoing.Attachments.Add(inlineAttachment);
		}

		// Inline-Attachments des Originals (bereits als CID im HTML-Body referenziert),
		// falls noch nicht von den gerade eingebetteten lokalen Bildern erfasst.
		if (!string.IsNullOrEmpty(outgoing.HtmlBody))
			CarryInlineCidAttachments(outgoing, original);

		// Die ganze Nachricht als .eml anhängen (wenn im Lauf gespeichert).
		if (settings.ForwardStoredMessage)
			AttachStoredEmlFiles(outgoing, context);

		// Anhänge des Originals weitergeben.
		if (settings.ForwardAttachments)
			AddForwardedAttachments(outgoing, original, settings);

		return outgoing;
	}

	/// <summary>
	/// Sammelt die Pfade der in diesem Lauf erfolgreich als Datei gespeicherten Nachrichten.
	/// </summary>
	private static List<string> CollectStoredEmlPaths(ProcessingContext context)
	{
		List<string> paths = [];

		if (context?.TaskResults is null)
			return paths;

		foreach (TaskData taskData in context.TaskResults)
		{
			if (taskData is TaskDataSaveEmail saveEmail
				&& saveEmail.ProcessStatus == TaskProcessStatus.Success
				&& !string.IsNullOrEmpty(saveEmail.DestinationPath)
				&& File.Exists(saveEmail.DestinationPath))
			{
				paths.Add(saveEmail.DestinationPath);
			}
		}

		return paths;
	}

	/// <summary>
	/// Schreibt den Weiterleitungs-Body:
	/// Zusatztext (nach Zeilenumbruch-Konvertierung) oben, darunter ggf. der Original-Text
	/// mit darüberliegendem Header-Block. <see cref="TaskSettingsForward.RemoveOriginalMessageText"/>
	/// wird explizit angewendet.
	/// </summary>
	private static void SetForwardBody(EmailMessage outgoing, EmailMessage original, TaskSettingsForward settings, string additionalText)
	{
		string openerPlain =
			"\n\n---------- " +
			SharedGlobalStrings.WeitergeleiteteNachricht +
			" ----------\n";

		(string normalized, string? htmlBody, string? headStyles) = OutgoingBodyHelper.NormalizeAdditionalText(additionalText);

		if (settings.RemoveOriginalMessageText)
		{
			outgoing.TextBody = normalized;

			// With the original text removed, HTML is produced only if forced or if the original
			// had an HTML body, so a plain-text original stays plain.
			if (settings.ForceHtmlFormat || !string.IsNullOrWhiteSpace(original.HtmlBody))
				outgoing.HtmlBody = OutgoingBodyHelper.WrapInHtmlDocument(htmlBody, 12, headStyles);
		}
		else
		{
			string originalText = original.GetBodyText();
			string headerPlain = OutgoingBodyHelper.BuildOriginalHeaderPlain(original);
			// Every line gets "> ", including empty ones; a body of "a\n\nb" becomes "> a\n> \n>
			// b".
			string quotedOriginal = string.Join("\n", originalText.Split('\n').Select(l => "> " + l));

			outgoing.TextBody = normalized + openerPlain + headerPlain + "\n" + quotedOriginal;

			bool hasOriginalHtml = !string.IsNullOrWhiteSpace(original.HtmlBody);

			if (hasOriginalHtml || settings.ForceHtmlFormat)
			{
				string defaultOpener = htmlBody ?? string.Empty;
				string openerBlock = "<div class=\"content_meta\">" + WebUtility.HtmlEncode(SharedGlobalStrings.WeitergeleiteteNachricht) + "</div>";
				string headerBlock = OutgoingBodyHelper.BuildOriginalHeaderHtml(original);
				string originalBodyHtml = hasOriginalHtml
					? OutgoingBodyHelper.ExtractAndNamespaceStyles(original.HtmlBody!, "fwd_")
					: string.Empty;
				string quoteContainer = hasOriginalHtml
					? OutgoingBodyHelper.BuildQuoteContainer(original.HtmlBody!, "fwd_")
					: "<div style=\"border-left:2px solid rgb(204,204,204);padding-left:1ex\">" + WebUtility.HtmlEncode(originalText).Replace("\r\n", "\n").Replace("\n", "<br>") + "</div>";
				// The left border is read from the global options, not from the task settings.
				string fullQuoteHtml = OutgoingBodyHelper.WrapAsBlockquote(headerBlock + quoteContainer, Options.Instance?.Other?.ShowQuoteBorderLeft == true);

				// Order is added text, opener line, then the quoted header and body; the
				// namespaced original styles go into the head ahead of the added text's styles.
				outgoing.HtmlBody = OutgoingBodyHelper.WrapInHtmlDocument(defaultOpener + openerBlock + fullQuoteHtml, 12, originalBodyHtml + headStyles);
			}
		}
	}

	/// <summary>
	/// Überträgt die im HTML-Body als CID referenzierten Inline-Anhänge des Originals in
	/// die Kopie, soweit sie nicht bereits durch eingebettete lokale Bilder erfasst wurden.
	/// </summary>
	private static void CarryInlineCidAttachments(EmailMessage outgoing, EmailMessage original)
	{
		if (original?.Attachments is null)
			return;

		// Original inline parts are copied only when the outgoing body is HTML, because only HTML
		// can reference them by CID.
		foreach (EmailAttachment inline in original.Attachments.Where(a => a.IsInline))
		{
			if (string.IsNullOrEmpty(inline.ContentId))
				continue;

			// Content ids already added by EmbedLocalImagesAsCid win; without this check the same
			// CID could appear twice in the outgoing message.
			bool alreadyPresent = outgoing.Attachments.Any(a => a.ContentId == inline.ContentId);

			if (!alreadyPresent)
			{
				outgoing.Attachments.Add(new EmailAttachment(inline.FileName, inline.Content)
				{
					IsInline = true,
					ContentId = inline.ContentId,
				});
			}
		}
	}

	/// <summary>
	/// Fügt jede in diesem Lauf als Datei gespeicherte Nachricht als Datei-Anhang bei.
	/// </summary>
	private static void AttachStoredEmlFiles(EmailMessage outgoing, ProcessingContext context)
	{
		foreach (string path in CollectStoredEmlPaths(context))
		{
			try
			{
				// A stored file that cannot be read is logged and left out; the forward is still
				// sent without it.
				byte[] bytes = File.ReadAllBytes(path);
				outgoing.Attachments.Add(new EmailAttachment(Path.GetFileName(path), bytes));
			}
			catch (Exception ex)
			{
				ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
			}
		}
	}

	/// <summary>
	/// Filtert die Anhänge des Originals, stellt ausgelagerte Anhänge ggf. wieder her, entpackt
	/// ZIP-Archive und wandelt, falls konfiguriert, in PDF um, bevor sie angehängt werden.
	/// </summary>
	private static void AddForwardedAttachments(EmailMessage outgoing, EmailMessage original, TaskSettingsForward settings)
	{
		string zipPassword = settings.GetZipPassword();

		List<EmailAttachment> filtered = [.. AttachmentFilterHelper.ApplyFilter(
			ResolveExternalizedAttachments(
				[.. original.Attachments!.Where(a => !a.IsInline)],
				settings.RestoreOutsourcedAttachments),
			settings.AttachmentFilter ?? new AttachmentFilterSettings())];

		foreach (EmailAttachment attachment in filtered)
		{
			// ZIP contents replace the archive itself; each extracted file is run through PDF
			// conversion on its own. The inline check is always true here, since inline parts were
			// filtered out above.
			if (settings.ExtractZipArchives && TaskExecutorSaveAttachments.IsZipFile(attachment.FileName) && !attachment.IsInline)
			{
				foreach (ZipExtractedFile file in ZipExtractor.ExtractFiles(attachment.Content, zipPassword, new ZipOptions()))
					outgoing.Attachments.Add(ApplyAttachmentPdfConversion(new EmailAttachment(file.Name, file.Content), settings));
			}
			else
			{
				outgoing.Attachments.Add(ApplyAttachmentPdfConversion(attachment, settings));
			}
		}
	}

	/// <summary>
	/// Wandelt auf Platte ausgelagerte Anhänge (Platzhalter-Eintrag,
	/// <see cref="EmailAttachment.IsAttachmentLink"/>) vor der Weitergabe zurück in den
	/// eingebetteten Anhang, falls das Flag aktiv ist.
	/// </summary>
	private static List<EmailAttachment> ResolveExternalizedAttachments(List<EmailAttachment> attachments, bool restoreOutsourced)
	{
		List<EmailAttachment> resolved = new(attachments.Count);

		foreach (EmailAttachment attachment in attachments)
		{
			if (!attachment.IsAttachmentLink)
			{
				resolved.Add(attachment);
				continue;
			}

			if (!restoreOutsourced)
			{
				resolved.Add(attachment);
				continue;
			}

			string? targetPath = attachment.GetAttachmentLinkTargetPath();

			// A missing link target aborts the whole forward through the catch in ExecuteAsync
			// instead of silently dropping the attachment.
			if (string.IsNullOrEmpty(targetPath) || !File.Exists(targetPath))
				throw new Exception(SharedGlobalStrings.FolgendeZuvorAusgelagerteDateiExistiertNichtMehr + ": " + targetPath);

			// Strips the last seven characters of the placeholder's file name to get the original
			// name; this assumes every link entry carries a fixed seven-character suffix, and a
			// shorter name throws ArgumentOutOfRangeException.
			string name = attachment.FileName[..^7];
			resolved.Add(new EmailAttachment(name, File.ReadAllBytes(targetPath))
			{
				IsInline = attachment.IsInline,
				ContentId = attachment.ContentId,
			});
		}

		return resolved;
	}

	/// <summary>
	/// Wandelt einen Anhang per Aufgabe um, falls die Aufgabe eine <see cref="PdfConversionSettings"/>-Konfiguration
	/// trägt und diese aktiv ist; sonst wird der unveränderte Anhang zurückgegeben.
	/// </summary>
	private static EmailAttachment ApplyAttachmentPdfConversion(EmailAttachment attachment, TaskSettingsForward settings)
	{
		// Inline images are never converted, so CID references in the HTML stay valid.
		if (settings.PdfConversion is null || !settings.PdfConversion.GetIsActive() || attachment.IsInline)
			return attachment;

		byte[]? converted = AttachmentPdfConverter.ConvertToPdfIfConfigured(attachment.Content, attachment.FileName, settings.PdfConversion);

		// A null result means the conversion does not apply to this file, so the attachment passes
		// through unchanged.
		if (converted is null)
			return attachment;

		// Only the extension changes, for example "report.docx" becomes "report.pdf"; a null file
		// name gives "Anhang.pdf".
		string baseName = Path.GetFileNameWithoutExtension(attachment.FileName ?? "Anhang");
		return new EmailAttachment(baseName + ".pdf", converted);
	}
}
