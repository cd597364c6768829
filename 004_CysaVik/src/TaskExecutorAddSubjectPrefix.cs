using System.Collections.Generic;

namespace CysaVik;

/// <summary>
/// Executor für den Betreff-Präfix (Aufgabentyp AddSubjectPrefix).
/// Stellt der aktuellen Mail den voraufgelösten Text voran – Idempotenz: beginnt der Betreff bereits mit dem Prefix, wird nichts geändert.
/// Nach erfolgreichem Update im Provider wird <see cref="ProcessingContext.Email"/>.Subject angepasst, damit Folgeaufgaben den neuen Betreff sehen.
/// </summary>
public class TaskExecutorAddSubjectPrefix : ITaskExecutor
{
	/// <summary>
	/// Returns an empty list when the task does not apply or the mail is already done or gone; only
	/// a result with a status is meant to be recorded.
	/// </summary>
	public async Task<List<TaskData>> ExecuteAsync(ProcessingContext context, TaskExecutionContext services, CancellationToken ct = default)
	{
		if (context.CurrentTask is not TaskSettingsAddSubjectPrefix ts)
		{ return []; }     // falsches Task-Settings (sollte nicht passieren)

		TaskDataAddSubjectPrefix td = new TaskDataAddSubjectPrefix { TaskSettingsId = ts.Id };
		// A null subject is treated as empty here and in the prefix check below.
		td.OriginalSubject = context.Email.Subject ?? string.Empty;

		// An empty prefix is recorded as Skipped, with the subject shown as unchanged, rather than
		// omitted.
		if (string.IsNullOrEmpty(ts.Prefix))
		{
			td.ProcessStatus = TaskProcessStatus.Skipped;
			td.NewSubject = td.OriginalSubject;
			return [td];
		}

		if (services.EmailProvider == null)
		{
			td.ProcessStatus = TaskProcessStatus.Error;
			td.ErrorMessage = SharedGlobalStrings.KeinEmailProviderVerfuegbar;
			return [td];
		}

		// bereits vorhandener Präfix? Erst auflösen – sonst würde nach einem Lauf mit z. B. {CurrentDateTime} der Präfix intern
		// etwas anderes stehen als aufgelöst, und ein nochmaliger Lauf würde den Präfix erneut setzen.
		string resolved = SubjectPrefixTemplate.ResolveLeadingPrefix(ts.Prefix, context);
		string currentSubject = context.Email.Subject ?? string.Empty;
		// An empty resolved prefix would match every subject, so the length check keeps it from
		// counting as already present; the match ignores case.
		if (resolved.Length > 0 && currentSubject.StartsWith(resolved, System.StringComparison.OrdinalIgnoreCase))
		{ return []; }      // Präfix bereits vorhanden → EarlyReturn, nicht in Historie

		string newSubject = SubjectPrefixTemplate.BuildSubject(ts.Prefix, currentSubject, context);
		// Compared ordinally, so a case-only change still counts as a new subject.
		if (string.Equals(newSubject, currentSubject, System.StringComparison.Ordinal))
		{ return []; }      // Betreff unverändert – EarlyReturn

		try
		{
			string? newUniqueId = await services.EmailProvider.UpdateMessageSubjectAsync(
				context.Email.FolderPath,
				context.Email.UniqueId,
				newSubject,
				ct).ConfigureAwait(false);
			// The context is updated only after the provider call returns, so a failed update
			// leaves the subject later tasks see unchanged.
			context.Email.Subject = newSubject;
			// The provider may return a new id for the rewritten message; later steps must address
			// it by that id.
			if (!string.IsNullOrEmpty(newUniqueId))
			{ context.Email.UniqueId = newUniqueId!; }
			td.NewSubject = newSubject;
			td.ProcessStatus = TaskProcessStatus.Success;
		}
		catch (MessageNotFoundException)
		{
			// Mail bereits woanders verschoben / gelöscht → EarlyReturn
			return [];
		}
		catch (System.Exception ex)
		{
			td.ProcessStatus = TaskProcessStatus.Error;
			// The inner exception's message is preferred when present, as it usually names the
			// real cause.
			td.ErrorMessage = string.Format(SharedGlobalStrings.UnerwarteterFehler, (ex.InnerException ?? ex).Message);
			ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
		}

		return [td];
	}
}
