/*
 * Builds ten German-language sample mail-processing profiles, each bound to one given email
 * account, and can write them all to an indented JSON file. Each public Build method returns a new
 * Profile that watches that account's INBOX, fills its filter with criteria made by F, and appends
 * task settings in the order written. BuildAll calls the ten Build methods with their default
 * parameters and one shared account. ExportToJson serializes that list through Json.NET and
 * returns the file path.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CysaVik.SampleData;

/// <summary>
/// Beispielprofile mit aussagekräftigen Inhalten – jedes Profil löst ein konkretes Problem aus dem
/// Postfachalltag. Jedes Profil ist in sich abgeschlossen, bindet genau das EmailAccountSettings ein,
/// das gerade übergeben wird.
/// </summary>
public static class RealisticProfilesFactory
{
    /// <summary>
    /// Filter and Tasks use nested initializers without new, so they fill the Filter object and the
    /// Tasks.List collection that a fresh Profile must already hold, adding entries in written
    /// order. MonitoredAccounts, by contrast, is replaced by a new list. The And logic requires
    /// both a subject containing Rechnung and an attachment name ending in .pdf. The move task gets
    /// account.Id, so the target folder is looked up in the same account that is monitored.
    /// </summary>
    public static Profile BuildEingangsrechnungenProfil(EmailAccountSettings account, string saveFolder = "C:\\Eingang\\Rechnungen", string moveTarget = "INBOX/Verarbeitet") => new()
    {
        General = new() { Active = true, Name = "Eingangsrechnungen automatisch ablegen", Comment = "Alle Eingangsrechnungen inkl. PDF landen in einem Arbeitsordner, gekennzeichnet als »in Bearbeitung«, und wandern danach in den erledigt-Ordner.", CreationTime = DateTime.UtcNow },
        MonitoredAccounts = new List<MonitoredAccount>() { new() { EmailAccountId = account.Id, Folders = [new MonitoredFolder("INBOX")] } },
        Filter = { Logic = FilterSet.LogicMode.And, Criteria =
        {
            F(FilterProperty.Subject, FilterOperator.Contains, "Rechnung"),
            F(FilterProperty.AttachmentName, FilterOperator.EndsWith, ".pdf"),
        } },
        Tasks =
        {
            List =
            {
                new TaskSettingsSaveAttachments() { Active = true, DestinationFolder = saveFolder, FileNamePattern = "{EmailID}_{Subject}_{AttachmentName}", FilterFileExtension = ".pdf", FileExistsAction = FileExistsAction.AddNumber },
                new TaskSettingsAddSubjectPrefix() { Active = true, ExecuteDeferred = true, Prefix = "[in Bearbeitung] " },
                new TaskSettingsMarkAsRead() { Active = true, ExecuteDeferred = true },
                new TaskSettingsMoveEmail() { Active = true, EmailAccountId = account.Id, BaseFolder = moveTarget }
            }
        }
    };

    /// <summary>
    /// No Logic is set here, so the two criteria combine under whatever default a new FilterSet
    /// carries. The file name mixes sender, date and attachment name, and AddNumber is chosen for
    /// name clashes.
    /// </summary>
    public static Profile BuildLieferscheineProfil(EmailAccountSettings account, string saveFolder = "C:\\Eingang\\Lieferscheine") => new()
    {
        General = new() { Active = true, Name = "Lieferscheine sortieren", Comment = "Lieferscheinmails können bis TT/MM/JJJJ beantwortet werden, aber ihre PDF-Beilagen sollen sofort den Weg in einen Scanner-Export-Ordner finden.", CreationTime = DateTime.UtcNow },
        MonitoredAccounts = new List<MonitoredAccount>() { new() { EmailAccountId = account.Id, Folders = [new MonitoredFolder("INBOX")] } },
        Filter = { Criteria = { F(FilterProperty.Subject, FilterOperator.Contains, "Lieferschein"), F(FilterProperty.AttachmentName, FilterOperator.EndsWith, ".pdf") } },
        Tasks =
        {
            List =
            {
                new TaskSettingsSaveAttachments() { Active = true, DestinationFolder = saveFolder, FileNamePattern = "{Sender}_{Date2}_{AttachmentName}", FilterFileExtension = ".pdf", FileExistsAction = FileExistsAction.AddNumber }
            }
        }
    };

    /// <summary>
    /// Unlike the attachment profiles, this one saves the whole message, in PDF format, and matches
    /// on one subject criterion only.
    /// </summary>
    public static Profile BuildNewsletterArchivProfil(EmailAccountSettings account, string saveFolder = "C:\\Archiv\\Newsletter", string moveTarget = "INBOX/Archiv") => new()
    {
        General = new() { Active = true, Name = "Newsletter archivieren", Comment = "Grundsätzlich wertvolle, kurzlebige Inhalte (Branchenupdates, Produktnews): als PDF konservieren und aus dem Sichtbereich räumen.", CreationTime = DateTime.UtcNow },
        MonitoredAccounts = new List<MonitoredAccount>() { new() { EmailAccountId = account.Id, Folders = [new MonitoredFolder("INBOX")] } },
        Filter = { Criteria = { F(FilterProperty.Subject, FilterOperator.Contains, "Newsletter") } },
        Tasks =
        {
            List =
            {
                new TaskSettingsSaveEmail() { Active = true, DestinationFolder = saveFolder, FileNamePattern = "{EmailID}_{Subject}", FileFormat = TaskSettingsSaveEmail.EmailFileFormat.PDF, FileExistsAction = FileExistsAction.AddNumber },
                new TaskSettingsMarkAsRead() { Active = true, ExecuteDeferred = true },
                new TaskSettingsMoveEmail() { Active = true, EmailAccountId = account.Id, BaseFolder = moveTarget }
            }
        }
    };

    /// <summary>
    /// The reply task is built before the object initializer so that its nested
    /// ReplyIfProcessingSuccessful settings can be set statement by statement. It is then placed
    /// first in the task list.
    /// </summary>
    public static Profile BuildKundenanfrageReplyProfil(EmailAccountSettings inboundAccount, string customerDomain = "@kunde.example", string supportRecipient = "support@firma.example")
    {
        TaskSettingsReply reply = new() { Active = true };
        // ReplyIfProcessingSuccessful is not created here, so a new TaskSettingsReply must already
        // supply it. Otherwise these assignments would throw NullReferenceException.
        reply.ReplyIfProcessingSuccessful.Active = true;
        reply.ReplyIfProcessingSuccessful.ReplyText = "Vielen Dank für Ihre Anfrage vom {SenderName}, wir werden uns baldmöglichst damit befassen.";
        // A separate text is kept for messages that arrive outside business hours. Both texts are
        // stored as plain strings with placeholders left unresolved.
        reply.ReplyIfProcessingSuccessful.ReplyTextOutsideBusinessHours = "Ihre Anfrage ist bei uns eingegangen und wird am nächsten Werktag von unserem Supportteam bearbeitet. Vielen Dank für Ihr Verständnis.";

        // The filter is a substring match on the sender address. With the default @kunde.example,
        // any address containing that text matches. Tasks run in list order: reply, flag, then
        // forward to supportRecipient with attachments, sent through the same inbound account.
        return new()
        {
            General = new() { Active = true, Name = "Kundenanfragen beantworten & weiterleiten", Comment = "Direktantwort an Kunden — auf Deutsch statt auf Englisch ausgestattet, inklusive Sonderregel für Anfragen, die außerhalb unserer Geschäftszeiten eingehen.", CreationTime = DateTime.UtcNow },
            MonitoredAccounts = new List<MonitoredAccount>() { new() { EmailAccountId = inboundAccount.Id, Folders = [new MonitoredFolder("INBOX")] } },
            Filter = { Criteria = { F(FilterProperty.SenderAddress, FilterOperator.Contains, customerDomain) } },
            Tasks =
            {
                List =
                {
                    reply,
                    new TaskSettingsFlagEmail() { Active = true, ExecuteDeferred = true, SetFlag = true },
                    new TaskSettingsForward() { Active = true, Recipients = [supportRecipient], EmailAccountId = inboundAccount.Id, ForwardAttachments = true }
                }
            }
        };
    }

    /// <summary>
    /// Or logic means one matching attachment ending is enough. For example, a mail carrying only
    /// an .xml file is forwarded unchanged to buchhaltungRecipient.
    /// </summary>
    public static Profile BuildBuchhaltungWeiterleitungProfil(EmailAccountSettings inboundAccount, string buchhaltungRecipient = "buchhaltung@firma.example") => new()
    {
        General = new() { Active = true, Name = "Buchhaltung benachrichtigen", Comment = "Mails mit bekannten Dokumentanhängen direkt und unverändert an die zuständige Sachbearbeitung weiterleiten.", CreationTime = DateTime.UtcNow },
        MonitoredAccounts = new List<MonitoredAccount>() { new() { EmailAccountId = inboundAccount.Id, Folders = [new MonitoredFolder("INBOX")] } },
        Filter = { Logic = FilterSet.LogicMode.Or, Criteria =
        {
            F(FilterProperty.AttachmentName, FilterOperator.EndsWith, ".xml"),
            F(FilterProperty.AttachmentName, FilterOperator.EndsWith, ".gic"),
            F(FilterProperty.AttachmentName, FilterOperator.EndsWith, ".pdf"),
        } },
        Tasks = { List = { new TaskSettingsForward() { Active = true, Recipients = [buchhaltungRecipient], EmailAccountId = inboundAccount.Id, ForwardAttachments = true } } }
    };

    /// <summary>
    /// Both save tasks write into the same saveFolder. The message is stored as EML, and the
    /// attachment task has no FilterFileExtension, unlike the other attachment tasks in this class.
    /// </summary>
    public static Profile BuildAuftragsbestaetigungProfil(EmailAccountSettings account, string saveFolder = "C:\\Eingang\\Bestellungen") => new()
    {
        General = new() { Active = true, Name = "Bestell-Eingangsbestätigungen ablegen", Comment = "Bestätigungsmails unserer Lieferanten als EML archivieren und sichtbar als erledigt markieren.", CreationTime = DateTime.UtcNow },
        MonitoredAccounts = new List<MonitoredAccount>() { new() { EmailAccountId = account.Id, Folders = [new MonitoredFolder("INBOX")] } },
        Filter = { Criteria = { F(FilterProperty.Subject, FilterOperator.Contains, "Bestellbestätigung") } },
        Tasks =
        {
            List =
            {
                new TaskSettingsSaveEmail() { Active = true, DestinationFolder = saveFolder, FileNamePattern = "{Date2}_{Sender}", FileFormat = TaskSettingsSaveEmail.EmailFileFormat.EML, FileExistsAction = FileExistsAction.AddNumber },
                new TaskSettingsSaveAttachments() { Active = true, DestinationFolder = saveFolder, FileNamePattern = "{Sender}_{AttachmentName}", FileExistsAction = FileExistsAction.AddNumber },
                new TaskSettingsAddSubjectPrefix() { Active = true, ExecuteDeferred = true, Prefix = "[abgelegt] " }
            }
        }
    };

    /// <summary>
    /// The lookup name is spliced into a placeholder. With the default Vertragsnummern, the pattern
    /// becomes {LOOKUP:Vertragsnummern}_{AttachmentName}. The category list holds the single entry
    /// Vertrag.
    /// </summary>
    public static Profile BuildVertragsdokumentProfil(EmailAccountSettings account, string lookupName = "Vertragsnummern", string saveFolder = "C:\\Eingang\\Vertraege") => new()
    {
        General = new() { Active = true, Name = "Vertragsdokumente einordnen", Comment = "Eingehende Vertragsunterlagen mit Anhang: sichtbar markieren und als Datei ablegen.", CreationTime = DateTime.UtcNow },
        MonitoredAccounts = new List<MonitoredAccount>() { new() { EmailAccountId = account.Id, Folders = [new MonitoredFolder("INBOX")] } },
        Filter = { Criteria = { F(FilterProperty.Subject, FilterOperator.Contains, "Vertrag"), F(FilterProperty.AttachmentName, FilterOperator.EndsWith, ".pdf") } },
        Tasks =
        {
            List =
            {
                new TaskSettingsSaveAttachments() { Active = true, DestinationFolder = saveFolder, FileNamePattern = "{LOOKUP:" + lookupName + "}_{AttachmentName}", FilterFileExtension = ".pdf", FileExistsAction = FileExistsAction.AddNumber },
                new TaskSettingsFlagEmail() { Active = true, ExecuteDeferred = true, SetFlag = true },
                new TaskSettingsSetCategory() { Active = true, Categories = new List<string>() { "Vertrag" } }
            }
        }
    };

    /// <summary>
    /// Any one of the three subject phrases is enough under Or. The prefix is added and the message
    /// is then moved to moveTarget in the same account.
    /// </summary>
    public static Profile BuildSpamMarkierungProfil(EmailAccountSettings account, string moveTarget = "INBOX/Junk") => new()
    {
        General = new() { Active = true, Name = "Vermutete Spam an den Posteingang senden", Comment = "Offensichtliche Spam-Versuche mit Warnpräfix versehen und vorsorglich in den Spam-Ordner ziehen.", CreationTime = DateTime.UtcNow },
        MonitoredAccounts = new List<MonitoredAccount>() { new() { EmailAccountId = account.Id, Folders = [new MonitoredFolder("INBOX")] } },
        Filter = { Logic = FilterSet.LogicMode.Or, Criteria =
        {
            F(FilterProperty.Subject, FilterOperator.Contains, "Gewinnbenachrichtigung"),
            F(FilterProperty.Subject, FilterOperator.Contains, "Kredit ohne Betriebssicherheit"),
            F(FilterProperty.Subject, FilterOperator.Contains, "Investieren Sie"),
        } },
        Tasks =
        {
            List =
            {
                new TaskSettingsAddSubjectPrefix() { Active = true, ExecuteDeferred = true, Prefix = "[Vermutlich Spam] " },
                new TaskSettingsMoveEmail() { Active = true, EmailAccountId = account.Id, BaseFolder = moveTarget }
            }
        }
    };

    /// <summary>
    /// No Filter is set, so the profile keeps whatever criteria a new Profile starts with. On
    /// Windows, Path.Combine with the default folder yields
    /// C:\Backup\E-Mails\{Date2:yyyy}\{Date2:MM}. The braces stay literal in the stored path.
    /// </summary>
    public static Profile BuildBackupProfil(EmailAccountSettings account, string saveFolder = "C:\\Backup\\E-Mails") => new()
    {
        General = new() { Active = true, Name = "Monatsend-Backup (EML)", Comment = "Tägliches Ziehen sämtlicher Nachrichten aus dem Posteingang in einen nach Jahr/Monatsordnern gruppierten Ordner als EML.", CreationTime = DateTime.UtcNow },
        MonitoredAccounts = new List<MonitoredAccount>() { new() { EmailAccountId = account.Id, Folders = [new MonitoredFolder("INBOX")] } },
        Tasks =
        {
            List =
            {
                new TaskSettingsSaveEmail() { Active = true, DestinationFolder = Path.Combine(saveFolder, "{Date2:yyyy}", "{Date2:MM}"), FileNamePattern = "{EmailID}_{Subject}", FileFormat = TaskSettingsSaveEmail.EmailFileFormat.EML, FileExistsAction = FileExistsAction.AddNumber }
            }
        }
    };

    /// <summary>
    /// The forwarded copy gets the [Eskalation] subject prefix through the forward task's own
    /// setting. The original message separately receives [Mahnung] through the AddSubjectPrefix
    /// task.
    /// </summary>
    public static Profile BuildMahnungAlertProfil(EmailAccountSettings inboundAccount, string chefRecipient = "chef@firma.example") => new()
    {
        General = new() { Active = true, Name = "Eskalierte Mahnungen melden", Comment = "Kundenseitige Mahneingänge mit Eskalationsvokabular an eine interne Eskalationsadresse durchreichen.", CreationTime = DateTime.UtcNow },
        MonitoredAccounts = new List<MonitoredAccount>() { new() { EmailAccountId = inboundAccount.Id, Folders = [new MonitoredFolder("INBOX")] } },
        Filter = { Criteria = { F(FilterProperty.Subject, FilterOperator.Contains, "Mahnung") } },
        Tasks =
        {
            List =
            {
                new TaskSettingsForward() { Active = true, Recipients = [chefRecipient], EmailAccountId = inboundAccount.Id, ForwardAttachments = true, SubjectPrefix = "[Eskalation] " },
                new TaskSettingsAddSubjectPrefix() { Active = true, ExecuteDeferred = true, Prefix = "[Mahnung] " }
            }
        }
    };

    /// <summary>
    /// Every entry is built anew, with its own DateTime.UtcNow creation time, so two calls return
    /// distinct profiles. The one account serves both the monitored and the acting account of every
    /// profile.
    /// </summary>
    public static List<Profile> BuildAll(EmailAccountSettings account) => new()
    {
        BuildEingangsrechnungenProfil(account),
        BuildLieferscheineProfil(account),
        BuildNewsletterArchivProfil(account),
        BuildKundenanfrageReplyProfil(account),
        BuildBuchhaltungWeiterleitungProfil(account),
        BuildAuftragsbestaetigungProfil(account),
        BuildVertragsdokumentProfil(account),
        BuildSpamMarkierungProfil(account),
        BuildBackupProfil(account),
        BuildMahnungAlertProfil(account),
    };

    /// <summary>
    /// Writes the ten profiles from BuildAll into a fixed file name inside outputFolder and returns
    /// the full path of that file.
    /// </summary>
    public static string ExportToJson(string outputFolder, EmailAccountSettings account)
    {
        // Directory.CreateDirectory creates any missing parent folders and does nothing if the
        // folder already exists. This way the later write does not fail on a new path.
        Directory.CreateDirectory(outputFolder);
        Profiles profileList = new();
        // The profiles are copied one by one into a Profiles container, so the JSON root is that
        // container rather than a plain list.
        foreach (Profile p in BuildAll(account)) { profileList.Add(p); }
        string filePath = Path.Combine(outputFolder, "Beispielprofile-Aussagekraeftig.json");
        // TypeNameHandling.Auto writes a $type entry wherever an object's runtime type differs
        // from its declared type, such as the concrete TaskSettings subclasses in Tasks.List. This
        // lets a reader with the same setting restore them. StringEnumConverter writes enum values
        // as names instead of numbers.
        var settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            Formatting = Formatting.Indented,
            Converters = { new StringEnumConverter() },
        };
        string json = JsonConvert.SerializeObject(profileList, settings);
        // File.WriteAllText replaces an existing file of the same name, so repeated exports to one
        // folder keep only the latest output.
        File.WriteAllText(filePath, json);
        return filePath;
    }

    private static Profile Base(string name, string comment, EmailAccountSettings account) => new()
    {
        General = new() { Active = true, Name = name, Comment = comment, CreationTime = DateTime.UtcNow },
        MonitoredAccounts = new List<MonitoredAccount>() { new() { EmailAccountId = account.Id, Folders = [new MonitoredFolder("INBOX")] } }
    };

    /// <summary>
    /// Short helper used by every filter above. Each criterion it builds is active and compares the
    /// given property against a text value with the given operator.
    /// </summary>
    private static FilterCriteria F(FilterProperty property, FilterOperator op, string value) => new() { Active = true, Property = property, Operator = op, TextValue = value };
}
