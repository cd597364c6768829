/*
 * Declares the fixed option sets the app chooses from: handling of an existing target file, the UI
 * theme, and the named demo scenarios.
 */
using System.Runtime.Serialization;

namespace CysaVik;

/// <summary>
/// A serializer that honors EnumMember writes and reads AddDateAndTimeProcessed under the name
/// "AddTimeProcessed".
/// </summary>
public enum FileExistsAction { AddNumber, Overwrite, Skip, AddDateProcessed, [EnumMember(Value = "AddTimeProcessed")] AddDateAndTimeProcessed }

public enum AppTheme { System, Light, Dark }

public enum DemoScenario
{
    SaveInvoiceAttachments,
    ArchiveEmailsWithFilter,
    ForwardToColleague,
    PrintAndSaveAttachments,
    ImportToDatabase,
    DownloadLinksFromEmail,
    MultiTaskWorkflow,
    AutoReplyWithCondition,
    ErsteSchritteGuide,
    AnhaengeSpeichernGuide,
    EmailsSpeichernGuide,
    EmailsWeiterleitenGuide,
    DruckenGuide,
    CsvZuordnungGuide,
    RegexExtraktionGuide
}
