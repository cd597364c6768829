/*
 * Builds a read-only preview of what a profile would do with one sample message, without running
 * any task. The sample comes from the profile's first example file, or from the profile's manual
 * preview data when there is no file or it fails to load. The same message is then run through the
 * profile's filter, the postponement calculation, the active tasks and the notification settings.
 * Results go into three panels that are cleared and refilled on each refresh. Each line carries a
 * ResultKind, which picks a theme brush for its colour.
 */
using System.Collections.Generic;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using AutomaticEmailProcessor.Localization;
using CysaVik;

namespace AutomaticEmailProcessor.Views.ProfileSettings;

/// <summary>
/// Zeigt eine Vorschau zum aktuell geladenen Profil an. Es ist keine Mock-
/// Verarbeitung – die Übersicht und die Ergebnisanzeige basieren auf den
/// gleichen Settings-Strukturen, welche auch im echten Verarbeitungslauf
/// verwendet werden.
/// </summary>
public partial class PS_ErgebnisvorschauPage : UserControl
{
    /// <summary>
    /// Stays null until SetProfile is called; RefreshPreview returns early while it is null, so a
    /// refresh before that draws nothing.
    /// </summary>
    private Profile _profile = null!;

    public PS_ErgebnisvorschauPage()
    {
        InitializeComponent();        
    }

    /// <summary>
    /// Wird beim Wechsel der Settings-Seite mit dem geladenen Profil aufgerufen
    /// und aktualisiert die Vorschau.
    /// </summary>
    public void SetProfile(Profile profile)
    {
        // The profile is kept so the refresh handler can rebuild the preview later from the same
        // instance, including any edits made to it in the meantime.
        _profile = profile;
        RefreshPreview();
    }

    /// <summary>
    /// Event handler with the routed-event signature; it re-runs the whole preview for the profile
    /// already stored, and ignores its arguments.
    /// </summary>
    private void OnRefreshPreview(object? sender, RoutedEventArgs e)
    {
        RefreshPreview();
    }

    private void RefreshPreview()
    {
        // Guards against a refresh before SetProfile, because every later step reads from the
        // profile.
        if (_profile == null) return;

        EmailMessage? preview = null;
        string? sourceInfo = null;
        string? loadError = null;
        // Starts as Muted so that, when no example file is set, the source line is shown in the
        // neutral colour.
        ResultKind sourceKind = ResultKind.Muted;

        // Only the first example file is used; any further entries in the list are ignored by the
        // preview.
        if (_profile.ExampleFiles != null && _profile.ExampleFiles.Count > 0)
        {
            string path = _profile.ExampleFiles![0];
            string fileName = System.IO.Path.GetFileName(path);

            // A missing file is reported with both its name and its full path, so the user can see
            // which location was tried; preview stays null and the manual data is used below.
            if (!System.IO.File.Exists(path))
            {
                loadError = string.Format(
                    UIStrings.PS_VorschauBeispielnachrichtLadefehler,
                    fileName + " (" + path + ")");
                sourceKind = ResultKind.Error;
            }
            else
            {
                try
                {
                    // Any exception from loading is caught and its message is put next to the file
                    // name, so a broken sample file never stops the rest of the preview from
                    // rendering.
                    preview = SampleMessageLoader.LoadFromFile(path);
                    sourceInfo = string.Format(UIStrings.PS_VorschauBeispielnachrichtGeladen, fileName);
                    sourceKind = ResultKind.Success;
                }
                catch (System.Exception ex)
                {
                    loadError = string.Format(
                        UIStrings.PS_VorschauBeispielnachrichtLadefehler,
                        fileName + ": " + ex.Message);
                    sourceKind = ResultKind.Error;
                }
            }
        }

        // Falls back to the profile's manual preview data, or to a default PreviewEmailData when
        // none is stored, so the rest of the method always has a message to work with.
        if (preview == null)
        {
            preview = (_profile.PreviewEmailData ?? new PreviewEmailData()).ToEmailMessage();

            // sourceInfo is still null both when no example file is set and when loading failed.
            // After a failure, sourceKind stays Error, and the overview below shows loadError
            // instead of this manual-data label.
            if (sourceInfo == null)
            {
                sourceInfo = UIStrings.PS_VorschauManuelleDaten;
                if (loadError == null)
                {
                    sourceKind = ResultKind.Muted;
                }
            }
        }

        // When Sender is null, both parts fall back to empty, so the line reads " <>" rather than
        // throwing.
        PreviewSender.Text = preview.Sender?.Name + " <" + preview.Sender?.Address + ">";
        // Only the first To recipient is shown. An empty list gives an empty field, not an error.
        PreviewRecipient.Text = preview.To.Count > 0
            ? preview.To[0].Name + " <" + preview.To[0].Address + ">"
            : string.Empty;
        PreviewSubject.Text = preview.Subject ?? string.Empty;
        PreviewAttachment.Text = preview.Attachments.Count > 0
            ? string.Join(", ", preview.Attachments.Select(a => a.FileName))
            : UIStrings.KeineAnhaenge;

        // All three panels are cleared first, so repeated refreshes replace the old lines instead
        // of adding to them.
        OverviewPanel.Children.Clear();
        ResultsPanel.Children.Clear();
        NotificationsPanel.Children.Clear();

        // A load error takes priority over the source label. For example, a missing file produces
        // the error text in the Error colour, even though the preview was built from manual data.
        if (loadError != null)
        {
            AddOverviewLine(UIStrings.PS_VorschauBeispielnachricht, loadError, ResultKind.Error);
        }
        else if (sourceInfo != null)
        {
            AddOverviewLine(UIStrings.PS_VorschauBeispielnachricht, sourceInfo, sourceKind);
        }

        // A new evaluator is created on each refresh, so changes to the options-based filter lists
        // show up the next time the preview is refreshed.
        FilterEvaluator filterEvaluator = new(new OptionsFilterListProvider());
        bool filterConfigured;
        bool filterMatch = EvaluateFilterSet(filterEvaluator, _profile.Filter, preview, out filterConfigured);

        // There are three states: no active criteria gives Muted "not configured", a match gives
        // Success, and no match gives Error.
        AddOverviewLine(
            UIStrings.PS_VorschauNachrichtenfilter,
            !filterConfigured
                ? UIStrings.PS_VorschauFilterNichtKonfiguriert
                : filterMatch ? UIStrings.PS_VorschauFilterTrifftZu : UIStrings.PS_VorschauFilterTrifftNichtZu,
            !filterConfigured ? ResultKind.Muted : filterMatch ? ResultKind.Success : ResultKind.Error);

        PostponementOptions? postponement = _profile.General?.Postponement;
        // Postponement counts only when it is explicitly turned on. A missing General or
        // Postponement section is treated as no delay.
        if (postponement?.PostponeProcessing == true)
        {
            // The earliest processing time is computed from the sample's received date and shown
            // to the second, for example 05.03.2024 14:30:00 style formatting.
            System.DateTime earliest = PostponementManager.GetEarliestProcessingTime(preview.ReceivedDate, postponement);
            AddOverviewLine(
                UIStrings.PS_VorschauVerzoegerteVerarbeitung,
                string.Format(UIStrings.PS_VorschauVerzoegerungBis, earliest.ToString("dd.MM.yyyy HH:mm:ss")),
                ResultKind.Info);
        }
        else
        {
            AddOverviewLine(UIStrings.PS_VorschauVerzoegerteVerarbeitung, UIStrings.PS_VorschauVerzoegerungKeine, ResultKind.Muted);
        }

        // An unconfigured filter lets every message through. Tasks are therefore previewed as
        // executing when no criterion is active, or when the active criteria match. Only a
        // configured filter that does not match greys them out.
        bool wouldExecuteTasks = !filterConfigured || filterMatch;

        // A single context is shared by all tasks. ProcessedDate is taken once, so every task's
        // placeholders resolve against the same moment, and CurrentTask is reassigned before each
        // task is rendered.
        ProcessingContext context = new()
        {
            Email = preview,
            Profile = _profile,
            ProcessedDate = System.DateTime.Now
        };

        // A null task list and an empty one are both shown as "no tasks configured".
        if (_profile.Tasks?.List == null || _profile.Tasks.List.Count == 0)
        {
            AddResultHeader(UIStrings.PS_KeineAufgabenKonfiguriert, ResultKind.Muted);
        }
        else
        {
            // Inactive tasks are left out completely and get no greyed-out line.
            List<TaskSettings> activeTasks = _profile.Tasks.List.Where(t => t.Active).ToList();
            // A task is inline only if it is neither flagged for deferred execution nor of a type
            // that is always deferred. The deferred list below uses the exact opposite test, so
            // every active task lands in exactly one list.
            List<TaskSettings> inlineTasks = activeTasks.Where(t => !t.ExecuteDeferred && !t.GetTaskType().IsAlwaysDeferred()).ToList();
            // OrderBy is a stable sort, so tasks with equal priority keep their configured order.
            // MarkAsRead and SendReadReceipt both have priority 6, and all unlisted types share
            // 99.
            List<TaskSettings> deferredTasks = activeTasks
                .Where(t => t.ExecuteDeferred || t.GetTaskType().IsAlwaysDeferred())
                .OrderBy(t => GetDeferredPriority(t.GetTaskType()))
                .ToList();

            foreach (TaskSettings task in inlineTasks)
            {
                // CurrentTask is set before rendering, because placeholder resolution inside the
                // task preview reads it from the context.
                context.CurrentTask = task;
                RenderTaskPreview(task, context, preview, wouldExecuteTasks);
            }

            // The phase separator is added only when at least one deferred task exists, so
            // profiles with only inline tasks show a single block.
            if (deferredTasks.Count > 0)
            {
                AddPhaseSeparator(UIStrings.PS_VorschauPhaseImAnschluss);

                foreach (TaskSettings task in deferredTasks)
                {
                    context.CurrentTask = task;
                    RenderTaskPreview(task, context, preview, wouldExecuteTasks);
                }
            }
        }

        // Notifications are rendered regardless of the filter result, since they depend only on
        // the profile settings.
        RenderNotifications(_profile);
    }

    /// <summary>
    /// Wertet ein FilterSet gegenüber einer Beispielnachricht aus.
    /// Rückgabewert: <c>true</c>, wenn das Set aktive Kriterien hat und diese durch die Nachricht
    /// erfüllt werden; bei inaktivem Set <c>false</c> mit <paramref name="isConfigured"/> = <c>false</c>.
    /// </summary>
    private static bool EvaluateFilterSet(FilterEvaluator evaluator, FilterSet? filterSet, EmailMessage email, out bool isConfigured)
    {
        // An active criterion is needed to count as configured. A null set, null criteria, or
        // criteria that are all inactive all give false here.
        isConfigured = filterSet?.Criteria?.Any(c => c.Active) == true;
        if (!isConfigured)
        {
            return false;
        }

        // An exception during evaluation is reported as "no match" while isConfigured stays true.
        // The overview therefore shows the filter as configured but not matching, in the Error
        // colour.
        try
        {
            return evaluator.Evaluate(filterSet!, email);
        }
        catch
        {
            return false;
        }
    }


    private void RenderTaskPreview(TaskSettings task, ProcessingContext context, EmailMessage email, bool wouldExecuteTasks)
    {
        // The task label is built from the display-name mapping and then prefixed with the generic
        // "task" label.
        string displayName = GetTaskDisplayName(task);
        displayName = UIStrings.PS_VorschauAufgabe + displayName;

        // When the filter would block the message, only a muted header is added. No paths,
        // placeholders or details are resolved for that task.
        if (!wouldExecuteTasks)
        {
            AddResultHeader(displayName, ResultKind.Muted);

            return;
        }

        // Success is the default. Only branches that find a missing destination, an unmet
        // condition or a failing lookup replace it.
        ResultKind kind = ResultKind.Success;
        string text;
        List<(string Text, ResultKind Kind)> details = new();

        // Any exception in a branch turns the header into that exception's message in Error
        // colour. Detail lines added before the exception are still rendered underneath.
        try
        {
            switch (task)
            {
                case TaskSettingsSaveAttachments saveAttachments:
                    if (string.IsNullOrEmpty(saveAttachments.DestinationFolder))
                    {
                        text = UIStrings.PS_KeinZielverzeichnis;
                        kind = ResultKind.Error;
                    }
                    else
                    {
                        // The storage path is resolved with the preview context, so placeholders
                        // in the folder and file-name pattern show the sample's values. No
                        // extension is passed here.
                        text = StorageManager.GetStoragePath(
                            saveAttachments.DestinationFolder,
                            saveAttachments.FileNamePattern,
                            string.Empty,
                            context,
                            true);

                        // Adds how many main and inline attachments survive this task's filters,
                        // using the SaveAttachments overload.
                        AppendAttachmentFilterDetail(details, email, saveAttachments);

                        // Null option blocks are treated as inactive throughout this branch, so
                        // each extra detail line appears only when its feature is actually
                        // switched on.
                        if (saveAttachments.PdfConversionOptions?.GetIsActive() ?? false)
                        {
                            details.Add((UIStrings.PS_VorschauPdfKonvertierungAktiv, ResultKind.Info));
                        }

                        if (saveAttachments.ZipOptions?.UnpackZipArchives ?? false)
                        {
                            details.Add((UIStrings.PS_VorschauZipEntpacken, ResultKind.Info));
                        }

                        if (saveAttachments.FileCopyOptions?.Active ?? false)
                        {
                            // Extra copies are reported only when copying is active and at least
                            // one destination is listed. The count shown is the number of
                            // destinations.
                            if (saveAttachments.FileCopyOptions.Destinations?.Count > 0)
                            {
                                details.Add((string.Format(
                                    UIStrings.PS_VorschauZusaetzlicheKopien,
                                    saveAttachments.FileCopyOptions.Destinations.Count),
                                    ResultKind.Info));
                            }
                        }

                        if (saveAttachments.ReplaceExtractedAttachments)
                        {
                            // A positive ReplacementPostponementDays selects the delayed wording
                            // with the day count. For example, 3 gives the delayed text with 3,
                            // while 0 or less gives the immediate wording.
                            details.Add((saveAttachments.ReplacementPostponementDays > 0
                                ? string.Format(UIStrings.PS_VorschauAnhaengeErsetzenVerzoegert, saveAttachments.ReplacementPostponementDays)
                                : UIStrings.PS_VorschauAnhaengeErsetzen,
                                ResultKind.Info));
                        }

                        AppendExecutionOptionDetail(details, saveAttachments.ExecutionOptions);
                    }

                    break;

                case TaskSettingsSaveEmail saveEmail:
                    if (string.IsNullOrEmpty(saveEmail.DestinationFolder))
                    {
                        text = UIStrings.PS_KeinZielverzeichnis;
                        kind = ResultKind.Error;
                    }
                    else
                    {
                        // The extension follows the chosen file format. Any value not listed maps
                        // to an empty extension, so the path is still shown, just without a
                        // suffix.
                        string extension = saveEmail.FileFormat switch
                        {
                            TaskSettingsSaveEmail.EmailFileFormat.MSG => ".msg",
                            TaskSettingsSaveEmail.EmailFileFormat.HTML => ".html",
                            TaskSettingsSaveEmail.EmailFileFormat.TXT => ".txt",
                            TaskSettingsSaveEmail.EmailFileFormat.EML => ".eml",
                            TaskSettingsSaveEmail.EmailFileFormat.PDF => ".pdf",
                            _ => string.Empty
                        };

                        text = StorageManager.GetStoragePath(
                            saveEmail.DestinationFolder,
                            saveEmail.FileNamePattern,
                            extension,
                            context,
                            true);

                        AppendExecutionOptionDetail(details, saveEmail.ExecutionOptions);
                    }

                    break;

                case TaskSettingsDownload download:
                    if (string.IsNullOrEmpty(download.DestinationFolder))
                    {
                        text = UIStrings.PS_KeinZielverzeichnis;
                        kind = ResultKind.Error;
                    }
                    else
                    {
                        // Download previews resolve the path the same way as saved attachments,
                        // with an empty extension.
                        text = StorageManager.GetStoragePath(
                            download.DestinationFolder,
                            download.FileNamePattern,
                            string.Empty,
                            context,
                            true);

                        AppendExecutionOptionDetail(details, download.ExecutionOptions);
                    }

                    break;

                // This branch has no destination check, so the header stays Success. Only the
                // attachment-filter details can flag an Error.
                case TaskSettingsPrintAttachments printAttachments:
                    text = UIStrings.PS_AnhaengeDrucken;

                    AppendAttachmentFilterDetail(details, email, printAttachments.AttachmentFilter);

                    if (printAttachments.ProcessInlineAttachments)
                    {
                        // A null attachment list is treated as empty. Inline attachments are
                        // filtered with their own filter, separately from the main ones.
                        List<EmailAttachment> inline = email.Attachments?.Where(a => a.IsInline).ToList() ?? new List<EmailAttachment>();
                        if (inline.Count > 0)
                        {
                            List<EmailAttachment> inlinePassed = AttachmentFilterHelper.ApplyFilter(
                                inline, printAttachments.InlineAttachmentFilter);

                            AppendAttachmentFilterDetail(details, inline, inlinePassed);
                        }
                    }

                    if (printAttachments.ZipOptions?.UnpackZipArchives ?? false)
                    {
                        details.Add((UIStrings.PS_VorschauZipEntpacken, ResultKind.Info));
                    }
                    break;
                case TaskSettingsPrintMessage:
                    text = UIStrings.PS_NachrichtDrucken;
                    break;
                case TaskSettingsMarkAsRead:
                    text = UIStrings.PS_AlsGelesenMarkieren;
                    break;
                case TaskSettingsSendReadReceipt:
                    text = UIStrings.PS_AngefragteLesebestaetigungSenden;
                    break;
                case TaskSettingsFlagEmail flag:
                    // Uses the same rule as GetTaskDisplayName: setting a flag or marking as a
                    // task means "flag", and neither means "remove flag".
                    text = flag.SetFlag || flag.MarkAsTask ? UIStrings.PS_NachrichtKennzeichnen : UIStrings.PS_FlaggeEntfernen;
                    break;
                case TaskSettingsDeleteEmail:
                    text = UIStrings.PS_EmailLoeschen;
                    break;
                case TaskSettingsMoveEmail move:
                {
                    // The base folder and the dynamic subfolder are combined after placeholder
                    // replacement. A result that is blank after resolving counts as having no
                    // destination.
                    string resolvedMoveFolder = ResolveDestinationFolderPreview(move.BaseFolder, move.DynamicSubFolder, context);
                    text = string.IsNullOrWhiteSpace(resolvedMoveFolder)
                        ? UIStrings.PS_KeinZielverzeichnis
                        : UIStrings.PS_Ziel + resolvedMoveFolder;
                    kind = string.IsNullOrWhiteSpace(resolvedMoveFolder) ? ResultKind.Error : ResultKind.Success;
                    break;
                }
                case TaskSettingsCopyEmail copy:
                {
                    string resolvedCopyFolder = ResolveDestinationFolderPreview(copy.BaseFolder, copy.DynamicSubFolder, context);
                    text = string.IsNullOrWhiteSpace(resolvedCopyFolder)
                        ? UIStrings.PS_KeinZielverzeichnis
                        : UIStrings.PS_Ziel + resolvedCopyFolder;
                    kind = string.IsNullOrWhiteSpace(resolvedCopyFolder) ? ResultKind.Error : ResultKind.Success;
                    // For copies, the account line is added only when a specific account is
                    // chosen. Forwarding below always adds it and shows the default account for
                    // Guid.Empty.
                    if (copy.EmailAccountId != System.Guid.Empty)
                    {
                        details.Add((FormatAccountLine(copy.EmailAccountId), ResultKind.Info));
                    }
                    break;
                }
                case TaskSettingsSetCategory setCategory:
                {
                    // A null or empty category list is shown as "not configured" in Muted colour
                    // rather than as an error.
                    text = setCategory.Categories?.Any() ?? false
                        ? string.Join(", ", setCategory.Categories)
                        : UIStrings.PS_VorschauFilterNichtKonfiguriert;
                    bool categoriesConfigured = setCategory.Categories?.Any() ?? false;
                    kind = categoriesConfigured ? ResultKind.Success : ResultKind.Muted;
                    break;
                }
                case TaskSettingsAddSubjectPrefix prefix:
                    // Shows the subject as it would look after prefixing. For example, prefix "X"
                    // and subject "Y" produce the label followed by "X: Y".
                    text = UIStrings.PS_BetreffPraefixHinzufuegen + prefix.Prefix + ": " + email.Subject;
                    break;
                case TaskSettingsReply reply:
                    // The reply helper sets the kind through its out parameter and adds its own
                    // per-condition detail lines to the shared list.
                    text = BuildReplyConditionsText(reply, email, out kind, details);
                    break;
                case TaskSettingsForward forward:
                {
                    // An active pre-filter is checked first. If it fails, the task is shown as
                    // Muted and none of the recipient or attachment logic runs. An exception here
                    // falls through to the outer catch.
                    bool hasPre = forward.GetHasActivePreFilter();

                    if (hasPre)
                    {
                        bool pre = new FilterEvaluator(new OptionsFilterListProvider()).Evaluate(forward.PreFilter, email);
                        if (!pre)
                        {
                            text = UIStrings.PS_VorschauVorabFilterNichtErfuellt;
                            kind = ResultKind.Muted;
                            // This break leaves the switch, so the header is rendered with the
                            // pre-filter text and no detail lines.
                            break;
                        }
                    }

                    List<EmailAttachment>? allAttachments = null;
                    List<EmailAttachment>? passedAttachments = null;

                    if (forward.ForwardAttachments)
                    {
                        // Only non-inline attachments are considered. A null AttachmentFilter is
                        // replaced by default settings, so the filter call always receives an
                        // instance.
                        allAttachments = email.Attachments?.Where(a => !a.IsInline).ToList() ?? new List<EmailAttachment>();
                        passedAttachments = AttachmentFilterHelper.ApplyFilter(
                            allAttachments, forward.AttachmentFilter ?? new AttachmentFilterSettings());

                        // Forwarding is shown as skipped only when all three hold: skipping is
                        // enabled, no attachment passes, and the stored message is not forwarded
                        // instead.
                        if (forward.SkipIfNoAttachmentLeft && passedAttachments.Count == 0 && !forward.ForwardStoredMessage)
                        {
                            text = UIStrings.PS_VorschauKeinAnhangKeineWeiterleitung;
                            kind = ResultKind.Muted;

                            break;
                        }
                    }

                    // Recipients are listed comma-separated. Missing recipients make the header an
                    // Error, because the forward would have no target.
                    text = forward.Recipients?.Any() ?? false
                        ? string.Join(", ", forward.Recipients)
                        : UIStrings.PS_VorschauKeineEmpfaenger;
                    bool recipientsConfigured = forward.Recipients?.Any() ?? false;
                    kind = recipientsConfigured ? ResultKind.Success : ResultKind.Error;

                    if (hasPre)
                    {
                        details.Add((UIStrings.PS_VorschauVorabFilterErfuellt, ResultKind.Info));
                    }

                    // The attachment detail is added only when attachment forwarding was evaluated
                    // and the sample had at least one main attachment.
                    if (allAttachments != null && allAttachments.Count > 0 && passedAttachments != null)
                    {
                        AppendAttachmentFilterDetail(details, allAttachments!, passedAttachments);
                    }

                    // The sending account is always listed for forwards; Guid.Empty is shown as
                    // the default account.
                    details.Add((FormatAccountLine(forward.EmailAccountId), ResultKind.Info));

                    break;
                }
                case TaskSettingsConfirm confirm:
                    text = BuildConfirmResultText(confirm, email, out kind);
                    break;
                case TaskSettingsSaveToDatabase:
                    text = UIStrings.PS_InDatenbankSpeichern;
                    break;
                default:
                    // Task types without a branch of their own fall back to the enum name, with
                    // the default Success kind.
                    text = task.GetTaskType().ToString();
                    break;
            }
        }
        catch (System.Exception ex)
        {
            text = ex.Message;
            kind = ResultKind.Error;
        }

        // The header comes first and the detail lines follow in the order they were added, each
        // drawn as an indented-looking sub-line.
        AddResultHeader(displayName + ": " + text, kind);

        foreach ((string detailText, ResultKind detailKind) in details)
        {
            AddResultDetail(detailText, detailKind);
        }
    }

    /// <summary>
    /// Hängt einen Ergebnis-Detaileintrag zur Dateifilterung für Anhänge-speichern an.
    /// Gibt an, wie viele Anhänge vor/nach Anwendung der konfigurierten Dateifilter bleiben.
    /// </summary>
    private static void AppendAttachmentFilterDetail(
        List<(string Text, ResultKind Kind)> details,
        EmailMessage email,
        TaskSettingsSaveAttachments settings)
    {
        // Main attachments are all non-inline ones. A null attachment list is treated as empty, in
        // which case no main-attachment detail is added.
        List<EmailAttachment> mainAttachments = email.Attachments?.Where(a => !a.IsInline).ToList() ?? new List<EmailAttachment>();

        if (mainAttachments.Count > 0)
        {
            // Main attachments go through the save-attachments executor's filter method. Inline
            // ones further down use AttachmentFilterHelper with the separate inline filter.
            List<EmailAttachment> mainPassed = TaskExecutorSaveAttachments.ApplyAttachmentFilter(mainAttachments, settings);
            AppendAttachmentFilterDetail(details, mainAttachments, mainPassed);
        }

        // Inline attachments are reported only when the task is set to process them, and only if
        // the sample has any.
        if (settings.ProcessInlineAttachments)
        {
            List<EmailAttachment> inlineAttachments = email.Attachments?.Where(a => a.IsInline).ToList() ?? new List<EmailAttachment>();

            if (inlineAttachments.Count > 0)
            {
                List<EmailAttachment> inlinePassed = AttachmentFilterHelper.ApplyFilter(inlineAttachments, settings.InlineAttachmentFilter);
                AppendAttachmentFilterDetail(details, inlineAttachments, inlinePassed);
            }
        }
    }

    /// <summary>
    /// Wertet einen Anhang-Filter direkt auf die Anhänge der Beispielnachricht aus (für Druck-Vorgänge).
    /// </summary>
    private static void AppendAttachmentFilterDetail(
        List<(string Text, ResultKind Kind)> details,
        EmailMessage email,
        AttachmentFilterSettings filter)
    {
        // Returns early when the sample has no main attachments, so an empty message does not
        // produce a "no matching attachments" error line.
        List<EmailAttachment> all = email.Attachments?.Where(a => !a.IsInline).ToList() ?? new List<EmailAttachment>();
        if (all.Count == 0)
        {
            return;
        }

        List<EmailAttachment> passed = AttachmentFilterHelper.ApplyFilter(all, filter);
        AppendAttachmentFilterDetail(details, all, passed);
    }

    /// <summary>
    /// Shared summary rule for all filter previews. If nothing passed, it adds an Error line. If
    /// everything passed, it adds nothing. Otherwise it adds an Info line with counts and names;
    /// for example, 2 of 3 passing gives the formatted 2/3 summary followed by the two file names.
    /// </summary>
    private static void AppendAttachmentFilterDetail(
        List<(string Text, ResultKind Kind)> details,
        List<EmailAttachment> all,
        List<EmailAttachment> passed)
    {
        if (passed.Count == 0)
        {
            details.Add((UIStrings.PS_VorschauKeinePassendenAnhaenge, ResultKind.Error));

            return;
        }

        if (passed.Count == all.Count)
        {
            return;
        }

        string summary = string.Format(UIStrings.PS_VorschauAnhaengePassend, passed.Count, all.Count);
        string names = string.Join(", ", passed.Select(a => a.FileName));
        details.Add((summary + ": " + names, ResultKind.Info));
    }

    /// <summary>
    /// Hängt einen Vorschau-Eintrag an, falls Ausführungsoptionen ein externes Programm
    /// konfigurieren.
    /// </summary>
    private static void AppendExecutionOptionDetail(
        List<(string Text, ResultKind Kind)> details,
        ExecutionOptions? options)
    {
        // A line is added only when RunProgram is explicitly true and a non-blank program file
        // name is set. Null options add nothing.
        if (options?.RunProgram != true || string.IsNullOrWhiteSpace(options.ProgramFilename))
        {
            return;
        }

        details.Add((string.Format(UIStrings.PS_VorschauKonfiguriertesProgramm, options.ProgramFilename), ResultKind.Info));
    }

    /// <summary>
    /// Liefert die Reihenfolge für verzögerte Aufgaben auf Posteingangsebene.
    /// </summary>
    private static int GetDeferredPriority(TaskType type) => type switch
    {
        TaskType.Forward => 1,
        TaskType.CopyEmail => 2,
        TaskType.AddSubjectPrefix => 3,
        TaskType.FlagEmail => 4,
        TaskType.SetCategory => 5,
        TaskType.MarkAsRead => 6,
        TaskType.SendReadReceipt => 6,
        TaskType.MoveEmail => 7,
        TaskType.DeleteEmail => 8,
        _ => 99
    };

    /// <summary>
    /// Kombiniert den Basis-/Dynamischen-Unterordner, ersetzt Platzhalter durch Beispielwerte
    /// und wandelt Mapping-IDs in Ordnernamen um.
    /// </summary>
    private static string ResolveDestinationFolderPreview(string? baseFolder, string? dynamicSubFolder, ProcessingContext context)
    {
        // Placeholders are replaced only in the dynamic subfolder. The base folder is combined as
        // given, and mapping IDs in the combined path are then turned into readable names.
        string placeholders = PlaceholderReplacer.Replace(dynamicSubFolder, context, false, false);
        string combined = FolderPathPlaceholderSplitter.CombineForDisplay(baseFolder, placeholders);
        return MappingReplacer.ReplaceMappingIdsWithNames(combined);
    }

    /// <summary>
    /// Liefert einen lesbaren Konto-Eintrag (E-Mail-Adresse) zur angegebenen Konto-ID.
    /// <see cref="System.Guid.Empty"/> ist das „Standardkonto"-Sentinel.
    /// </summary>
    private static string FormatAccountLine(System.Guid accountId)
    {
        // Guid.Empty is answered with the default-account label without loading the account list.
        if (accountId == System.Guid.Empty)
        {
            return string.Format(UIStrings.PS_VorschauKonto, UIStrings.PS_VorschauStandardKonto);
        }

        // The account list is loaded on every call. An unknown ID is shown as the raw GUID, and a
        // known account shows its display name, or its username when the display name is blank.
        EmailAccountSettings? account = EmailAccounts.Load().GetById(accountId);
        string label = account is null
            ? accountId.ToString()
            : (!string.IsNullOrWhiteSpace(account.DisplayName) ? account.DisplayName : account.Username);

        return string.Format(UIStrings.PS_VorschauKonto, label);
    }

    /// <summary>
    /// A missing URL prefix gives Muted "not configured". Otherwise the sample is searched for a
    /// link with that prefix: a link found is shown in Success colour, none found in Error colour.
    /// </summary>
    private static string BuildConfirmResultText(TaskSettingsConfirm task, EmailMessage email, out ResultKind kind)
    {
        if (string.IsNullOrEmpty(task.UrlPrefix))
        {
            kind = ResultKind.Muted;
            return UIStrings.PS_VorschauFilterNichtKonfiguriert;
        }

        bool found = ConfirmerHelper.TryGetLink(email, task.UrlPrefix, out string? url, out _);

        if (found)
        {
            kind = ResultKind.Success;
            return string.Format(UIStrings.PS_VorschauLinkGefunden, url);
        }

        kind = ResultKind.Error;
        return UIStrings.PS_VorschauKeinPassenderLink;
    }

    /// <summary>
    /// Each active reply condition is named in the header text. Whether it matches the sample
    /// appears only in the detail lines, and the header kind is Success whenever at least one
    /// condition is active.
    /// </summary>
    private static string BuildReplyConditionsText(
        TaskSettingsReply reply,
        EmailMessage email,
        out ResultKind kind,
        List<(string Text, ResultKind Kind)> details)
    {
        List<string> conditionsMet = new();

        if (reply.ReplyIfAttachmentCount?.Active ?? false)
        {
            // Counts non-inline attachments only, and passes the count to the condition's own
            // match test. For example, a sample with two main attachments and one inline image
            // tests with 2.
            int attachments = email.Attachments?.Count(a => !a.IsInline) ?? 0;
            bool attachMatch = reply.ReplyIfAttachmentCount.GetIsMatch(attachments);
            conditionsMet.Add(UIStrings.PS_VorschauBedingungAnhangAnzahl);
            details.Add((UIStrings.PS_VorschauBedingungAnhangAnzahl + ": " + (attachMatch ? UIStrings.PS_VorschauAntwortTrifftZu : UIStrings.PS_VorschauAntwortTrifftNichtZu) + $" ({attachments})",
                attachMatch ? ResultKind.Success : ResultKind.Muted));
        }

        // Processing success cannot be judged from a sample, so this condition is named but gets
        // no detail line.
        if (reply.ReplyIfProcessingSuccessful?.Active ?? false)
        {
            conditionsMet.Add(UIStrings.PS_VorschauBedingungErfolg);
        }

        if (reply.ReplyIfAttachmentIsMissing?.Active ?? false)
        {
            // This flag is true when the sample has at least one main attachment. The condition is
            // shown as matching, in Success colour, only when there is none.
            bool attachMissing = email.Attachments?.Any(a => !a.IsInline) ?? false;
            conditionsMet.Add(UIStrings.PS_VorschauBedingungFehlenderAnhang);
            details.Add((UIStrings.PS_VorschauBedingungFehlenderAnhang + ": " + (!attachMissing ? UIStrings.PS_VorschauAntwortTrifftZu : UIStrings.PS_VorschauAntwortTrifftNichtZu),
                attachMissing ? ResultKind.Muted : ResultKind.Success));
        }

        // With no active condition, the reply task is shown as Muted with the "no condition" text.
        if (conditionsMet.Count == 0)
        {
            kind = ResultKind.Muted;
            return UIStrings.PS_VorschauAntwortKeineBedingung;
        }

        kind = ResultKind.Success;
        return string.Format(UIStrings.PS_VorschauAntwortBedingungen, string.Join(", ", conditionsMet));
    }

    private void RenderNotifications(Profile profile)
    {
        // The null-conditional access lets a null profile show the "no notifications" line instead
        // of throwing.
        NotificationSettings? notifications = profile?.NotificationSettings;

        if (notifications == null)
        {
            AddNotificationLine(UIStrings.PS_VorschauBenachrichtigungenKeine, ResultKind.Muted);
            return;
        }

        // Counts the lines actually added, so the "no notifications" line appears only when every
        // notification type is disabled.
        int count = 0;

        if (notifications.NotifyOnSuccess)
        {
            AddNotificationLine(FormatNotification(
                UIStrings.PS_VorschauBenachrichtigungErfolg, notifications.RecipientsOnSuccess));

            count++;
        }

        if (notifications.NotifyOnError)
        {
            AddNotificationLine(FormatNotification(
                UIStrings.PS_VorschauBenachrichtigungFehler, notifications.RecipientsOnError));

            count++;
        }

        if (notifications.NotifyOnMissingAttachments)
        {
            AddNotificationLine(FormatNotification(
                UIStrings.PS_VorschauBenachrichtigungFehlenderAnhang, notifications.RecipientsOnMissingAttachments));

            count++;
        }

        // The effective inactivity rule is resolved from the profile together with the global
        // processing options, and its day count is inserted into the template before the
        // recipients are formatted in.
        ProfileInactivityRule effective = ProfileInactivityChecker.Resolve(profile!, CysaVik.Options.Instance.Processing);

        if (effective.NotifyEnabled)
        {
            string inactivityTemplate = string.Format(UIStrings.PS_VorschauBenachrichtigungInaktiv, effective.Days);
            AddNotificationLine(FormatNotification(inactivityTemplate, effective.Recipients));
            count++;
        }

        if (count == 0)
        {
            AddNotificationLine(UIStrings.PS_VorschauBenachrichtigungenKeine, ResultKind.Muted);
        }
    }

    /// <summary>
    /// Formatiert eine Benachrichtigungszeile; sind keine Empfänger angegeben,
    /// wird der Eintrag mit einem Hinweis als Fehler markiert.
    /// </summary>
    private static (string Text, ResultKind Kind) FormatNotification(string template, string recipients)
    {
        // Blank recipients turn the line into an Error, with a "recipient missing" hint put in
        // place of the recipient list, so an enabled but unaddressed notification stands out.
        if (string.IsNullOrWhiteSpace(recipients))
        {
            return (string.Format(template, UIStrings.PS_VorschauBenachrichtigungEmpfaengerFehlt), ResultKind.Error);
        }

        return (string.Format(template, recipients), ResultKind.Success);
    }

    /// <summary>
    /// Maps each kind to a theme resource key. Muted, and any other value, falls back to the muted
    /// text brush.
    /// </summary>
    private static string GetResourceKey(ResultKind kind) => kind switch
    {
        ResultKind.Success => "ThemeSuccessBrush",
        ResultKind.Error => "ThemeDangerBrush",
        ResultKind.Info => "AccentBrushKey",
        _ => "ThemeTextMutedBrush"
    };

    /// <summary>
    /// Erzeugt eine neue Zeile mit Theme-Farbe, Einzug und Schriftgröße.
    /// Gemeinsame Grundlage für Abschnitt-, Aufgaben- und Benachrichtigungszeilen.
    /// </summary>
    private static TextBlock CreateLine(string text, ResultKind kind, double indent, double fontSize)
    {
        // Text wraps, and only the left margin is taken from indent, with a fixed 2-pixel gap
        // above each line.
        TextBlock tb = new()
        {
            Text = text,
            TextWrapping = Avalonia.Media.TextWrapping.Wrap,
            FontSize = fontSize,
            Margin = new Avalonia.Thickness(indent, 2, 0, 0)
        };

        // When there is no running application, the key is not found, or the resource is not a
        // brush, the default foreground is kept rather than failing.
        if (Avalonia.Application.Current != null &&
            Avalonia.Application.Current.TryFindResource(GetResourceKey(kind), out object? resource) &&
            resource is Avalonia.Media.IBrush brush)
        {
            tb.Foreground = brush;
        }

        return tb;
    }
    /// <summary>
    /// Fügt eine Abschnittzeile mit Bezeichnung und Wert hinzu.
    /// </summary>
    private void AddOverviewLine(string label, string value, ResultKind kind)
    {
        // Uses a fixed 150-pixel label column and a star-sized value column, so labels line up
        // across all overview rows.
        Grid grid = new()
        {
            ColumnDefinitions = new Avalonia.Controls.ColumnDefinitions("150, *"),
            Margin = new Avalonia.Thickness(0, 2, 0, 0)
        };

        TextBlock labelText = new()
        {
            Text = label + ":",
            Opacity = 0.6,
            FontSize = 12,
            VerticalAlignment = Avalonia.Layout.VerticalAlignment.Center
        };

        Grid.SetColumn(labelText, 0);
        grid.Children.Add(labelText);

        // The value reuses CreateLine for its theme colour, then its margin is reset because the
        // grid row already carries the spacing.
        TextBlock valueText = CreateLine(value, kind, indent: 0, fontSize: 12);
        valueText.Margin = new Avalonia.Thickness(0); // Grid manages spacing
        valueText.VerticalAlignment = Avalonia.Layout.VerticalAlignment.Center;
        Grid.SetColumn(valueText, 1);
        grid.Children.Add(valueText);

        OverviewPanel.Children.Add(grid);
    }

    private void AddResultHeader(string text, ResultKind kind)
    {
        ResultsPanel.Children.Add(CreateLine(text, kind, indent: 0, fontSize: 12));
    }

    private void AddResultDetail(string text, ResultKind kind)
    {
        // Detail lines differ from headers only by the corner prefix and the smaller font; both
        // use zero indent.
        ResultsPanel.Children.Add(CreateLine("└ " + text, kind, indent: 0, fontSize: 11));
    }

    /// <summary>
    /// The phase separator is not themed by a ResultKind. It is set apart by semibold weight,
    /// reduced opacity and a larger top margin.
    /// </summary>
    private void AddPhaseSeparator(string text)
    {
        TextBlock tb = new()
        {
            Text = text,
            FontSize = 11,
            FontWeight = Avalonia.Media.FontWeight.SemiBold,
            Opacity = 0.6,
            Margin = new Avalonia.Thickness(0, 8, 0, 0)
        };

        ResultsPanel.Children.Add(tb);
    }

    private void AddNotificationLine(string text, ResultKind kind)
    {
        NotificationsPanel.Children.Add(CreateLine(text, kind, indent: 0, fontSize: 12));
    }

    /// <summary>
    /// Lets the tuple returned by FormatNotification be passed straight through without unpacking
    /// it at each call site.
    /// </summary>
    private void AddNotificationLine((string Text, ResultKind Kind) line)
    {
        AddNotificationLine(line.Text, line.Kind);
    }

    /// <summary>
    /// Picks the theme brush for a line in GetResourceKey. Muted is also used as the neutral
    /// starting value for the source line.
    /// </summary>
    private enum ResultKind
    {
        Success,
        Error,
        Info,
        Muted
    }

    /// <summary>
    /// Flag tasks are named by what they do, flag or remove flag, as in the flag branch of
    /// RenderTaskPreview. Other tasks map by type, and unmapped types show the enum name.
    /// </summary>
    private static string GetTaskDisplayName(TaskSettings task) => task switch
    {
        TaskSettingsFlagEmail flag => flag.SetFlag || flag.MarkAsTask ? UIStrings.PS_NachrichtKennzeichnen : UIStrings.PS_FlaggeEntfernen,
        _ => task.GetTaskType() switch
        {
            TaskType.SaveAttachments => UIStrings.PS_AnhaengeSpeichern,
            TaskType.SaveEmail => UIStrings.PS_EMailSpeichern,
            TaskType.PrintMessage => UIStrings.PS_NachrichtDrucken,
            TaskType.PrintAttachments => UIStrings.PS_AnhaengeDrucken,
            TaskType.Reply => UIStrings.PS_Antworten,
            TaskType.Download => UIStrings.PS_Herunterladen,
            TaskType.SaveToDatabase => UIStrings.PS_InDatenbankSpeichern,
            TaskType.Confirm => UIStrings.PS_Bestaetigen,
            TaskType.SetCategory => UIStrings.PS_KategorieSetzen,
            TaskType.MarkAsRead => UIStrings.PS_AlsGelesenMarkieren,
            TaskType.AddSubjectPrefix => UIStrings.PS_BetreffPraefixHinzufuegen,
            TaskType.SendReadReceipt => UIStrings.PS_AngefragteLesebestaetigungSenden,
            TaskType.DeleteEmail => UIStrings.PS_EmailLoeschen,
            TaskType.MoveEmail => UIStrings.PS_EmailVerschieben,
            TaskType.CopyEmail => UIStrings.PS_EmailKopieren,
            TaskType.Forward => UIStrings.PS_EmailWeiterleiten,
            _ => task.GetTaskType().ToString()
        }
    };
}
