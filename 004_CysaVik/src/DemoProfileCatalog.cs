/*
 * Builds demo Profile objects, one per DemoScenario, in German or another language. It also builds
 * the client list and CSV mapping that one of these profiles refers to. Create sends a scenario to
 * a private builder, and CreateAll runs every enum value through Create and renumbers the results
 * into one Profiles container. Each builder fills the same shape: a General block from
 * sdje_CreateGeneral, a fresh monitored-account list from sdje_CreateMonitoredAccounts, a
 * FilterSet and a task list. The fixed Guid fields tie every profile to the demo account and tie
 * the CSV guide's folder token to the mapping from CreateCsvZuordnungDemoMapping.
 */
namespace CysaVik;

/// <summary>15 Beispiel-Szenarien: 8 Aufgaben-Demos + 7 Guide-Demos.</summary>
public static class DemoProfileCatalog
{
    /// <summary>
    /// Snapshot of the enum values, taken once when the class is initialized. Enum.GetValues
    /// returns them ordered by numeric value, and that is the order in which CreateAll assigns Ids.
    /// Because the list is built from the enum itself, a value added to DemoScenario appears here
    /// without edits. Such a value then needs an arm in Create, or CreateAll throws.
    /// </summary>
    private static readonly IReadOnlyList<DemoScenario> sdje_AllScenarios = [.. Enum.GetValues(typeof(DemoScenario)).Cast<DemoScenario>()];

    /// <summary>
    /// Fixed Ids keep the demo data identical from call to call. DemoAccountId is the account that
    /// every profile monitors through sdje_CreateMonitoredAccounts.
    /// </summary>
    public static readonly Guid DemoAccountId = new("ded00000-0000-0000-0000-0000000000a1");
    /// <summary>
    /// This Id appears in two places: inside the CSV guide's destination-folder token, and as the
    /// Id of the mapping from CreateCsvZuordnungDemoMapping. Changing it changes both at once.
    /// </summary>
    public static readonly Guid DemoMandantenMappingId = new("ded00000-0000-0000-0000-0000000000f1");
    /// <summary>
    /// Id of the demo managed list; the mapping points back to it through ManagedListId.
    /// </summary>
    public static readonly Guid DemoMandantenListId = new("ded00000-0000-0000-0000-0000000000f2");
    /// <summary>
    /// The list uses this Id for its domain column, and the mapping's filter mapping uses the same
    /// Id as its lookup key.
    /// </summary>
    public static readonly Guid DemoMandantenDomainColumnId = new("ded00000-0000-0000-0000-0000000000f3");
    /// <summary>
    /// The list uses this Id for its name column, and the mapping uses it as ResultColumnId, which
    /// names the column whose value the mapping returns.
    /// </summary>
    public static readonly Guid DemoMandantenNameColumnId = new("ded00000-0000-0000-0000-0000000000f4");

    /// <summary>Alle Demo-Szenarien.</summary>
    public static IReadOnlyList<DemoScenario> AllScenarios => sdje_AllScenarios;

    /// <summary>Erzeugt ein Demo-Profil zu einem Szenario in der angegebenen Sprache ("de"/"en").</summary>
    public static Profile Create(DemoScenario scenario, string language = "de")
    {
        // Each arm hands the language unchanged to one private builder. A value with no arm, such
        // as an integer cast to DemoScenario with no named member, reaches the discard and throws
        // ArgumentException. The profile keeps the Id its builder passed to sdje_CreateGeneral, so
        // every guide profile built here carries Id 1.
        return scenario switch
        {
            DemoScenario.SaveInvoiceAttachments => sdje_SaveInvoice(language),
            DemoScenario.ArchiveEmailsWithFilter => sdje_Archive(language),
            DemoScenario.ForwardToColleague => sdje_Forward(language),
            DemoScenario.PrintAndSaveAttachments => sdje_PrintAndSave(language),
            DemoScenario.ImportToDatabase => sdje_DatabaseImport(language),
            DemoScenario.DownloadLinksFromEmail => sdje_LinkDownload(language),
            DemoScenario.MultiTaskWorkflow => sdje_MultiTask(language),
            DemoScenario.AutoReplyWithCondition => sdje_AutoReply(language),
            DemoScenario.ErsteSchritteGuide => sdje_ErsteSchritteGuide(language),
            DemoScenario.AnhaengeSpeichernGuide => sdje_AnhaengeSpeichernGuide(language),
            DemoScenario.EmailsSpeichernGuide => sdje_EmailsSpeichernGuide(language),
            DemoScenario.EmailsWeiterleitenGuide => sdje_EmailsWeiterleitenGuide(language),
            DemoScenario.DruckenGuide => sdje_DruckenGuide(language),
            DemoScenario.CsvZuordnungGuide => sdje_CsvZuordnungGuide(language),
            DemoScenario.RegexExtraktionGuide => sdje_RegexExtraktionGuide(language),
            _ => throw new ArgumentException($"Unbekanntes Demo-Szenario: {scenario}")
        };
    }

    /// <summary>Erzeugt einen Profiles-Container mit allen Demo-Profilen.</summary>
    public static Profiles CreateAll(string language = "de")
    {
        // The container starts empty, and s_id counts up from 1 in AllScenarios order.
        var s_profiles = new Profiles();
        var s_id = 1;
        foreach (var s_scenario in AllScenarios)
        {
            // If Create throws for any scenario, the whole call fails and no partial container is
            // returned.
            var s_profile = Create(s_scenario, language);
            // Overwrites the Id the builder set, so the first enum value gets 1, the second 2, and
            // so on. The hard-coded Ids from the builders do not survive here.
            s_profile.General.Id = s_id++;
            s_profiles.List.Add(s_profile);
        }
        return s_profiles;
    }



    /// <summary>Anzeigename des Demo-Profils zu einem Szenario in der angegebenen Sprache.</summary>
    public static string GetDisplayName(DemoScenario scenario, string language = "de")
    {
        // Only the eight task demos have localized names here. Every guide scenario falls to the
        // discard and returns its enum member name. For example, ErsteSchritteGuide yields
        // "ErsteSchritteGuide", while the profile built for it is named "Erste Schritte" or
        // "Getting Started". Unlike Create, an unmatched value does not throw here.
        return scenario switch
        {
            DemoScenario.SaveInvoiceAttachments => LocalizedTestData.ProfileName_SaveInvoice(language),
            DemoScenario.ArchiveEmailsWithFilter => LocalizedTestData.ProfileName_Archive(language),
            DemoScenario.ForwardToColleague => LocalizedTestData.ProfileName_Forward(language),
            DemoScenario.PrintAndSaveAttachments => LocalizedTestData.ProfileName_PrintSave(language),
            DemoScenario.ImportToDatabase => LocalizedTestData.ProfileName_Database(language),
            DemoScenario.DownloadLinksFromEmail => LocalizedTestData.ProfileName_Download(language),
            DemoScenario.MultiTaskWorkflow => LocalizedTestData.ProfileName_MultiTask(language),
            DemoScenario.AutoReplyWithCondition => LocalizedTestData.ProfileName_AutoReply(language),
            _ => scenario.ToString()
        };
    }


    /// <summary>
    /// Saves attachments of matching emails. Three criteria are chained with And: the localized
    /// invoice word in the subject, a fixed text in the sender address, and having attachments. The
    /// profile name comes from the same LocalizedTestData helper that GetDisplayName uses, so the
    /// two stay in step.
    /// </summary>
    private static Profile sdje_SaveInvoice(string sdje_lang)
    {
        return new Profile
        {
            General = sdje_CreateGeneral(1, LocalizedTestData.ProfileName_SaveInvoice(sdje_lang), "#4472C4"),
            MonitoredAccounts = sdje_CreateMonitoredAccounts(),
            Filter = new FilterSet
            {
                Criteria =
                [
                    new FilterCriteria { Property = FilterProperty.Subject, Operator = FilterOperator.Contains, TextValue = LocalizedTestData.FilterValue_Invoice(sdje_lang), Active = true },
                    new FilterCriteria { Property = FilterProperty.SenderAddress, Operator = FilterOperator.Contains, TextValue = "rechnungen.de", Active = true, Connector = FilterLogicConnector.And },
                    new FilterCriteria { Property = FilterProperty.HasAttachments, Operator = FilterOperator.IsTrue, Active = true, Connector = FilterLogicConnector.And }
                ]
            },
            Tasks = new Tasks { List =
            [
                new TaskSettingsSaveAttachments
                {
                    // Folder and file-name pattern both come from LocalizedTestData, so the paths
                    // change with the language. FilterFileExtension restricts this task to ".pdf",
                    // and AddNumber is chosen for name clashes.
                    Active = true, DestinationFolder = LocalizedTestData.InvoiceFolder(sdje_lang), FileNamePattern = LocalizedTestData.InvoiceFileNamePattern(sdje_lang),
                    FilterFileExtension = ".pdf", FileExistsAction = FileExistsAction.AddNumber
                }
            ]}
        };
    }

    /// <summary>
    /// Stores matching emails in EML format. The second subject criterion uses Or and the third
    /// uses And. As in every builder here, the first criterion carries no Connector, so each
    /// connector sits on the later criterion of a pair.
    /// </summary>
    private static Profile sdje_Archive(string sdje_lang)
    {
        return new Profile
        {
            General = sdje_CreateGeneral(2, LocalizedTestData.ProfileName_Archive(sdje_lang), "#70AD47"),
            MonitoredAccounts = sdje_CreateMonitoredAccounts(),
            Filter = new FilterSet
            {
                Criteria =
                [
                    new FilterCriteria { Property = FilterProperty.Subject, Operator = FilterOperator.Contains, TextValue = LocalizedTestData.FilterValue_Invoice(sdje_lang), Active = true },
                    new FilterCriteria { Property = FilterProperty.Subject, Operator = FilterOperator.Contains, TextValue = LocalizedTestData.FilterValue_Order(sdje_lang), Active = true, Connector = FilterLogicConnector.Or },
                    new FilterCriteria { Property = FilterProperty.HasAttachments, Operator = FilterOperator.IsTrue, Active = true, Connector = FilterLogicConnector.And }
                ]
            },
            Tasks = new Tasks { List =
            [
                new TaskSettingsSaveEmail
                {
                    Active = true, DestinationFolder = LocalizedTestData.ArchiveFolder(sdje_lang), FileNamePattern = LocalizedTestData.ArchiveFileNamePattern(sdje_lang),
                    FileFormat = TaskSettingsSaveEmail.EmailFileFormat.EML
                }
            ]}
        };
    }

    /// <summary>
    /// Forwards emails whose subject contains the localized report word to one localized colleague
    /// address with a localized subject prefix. Two more tasks follow on the same list: mark as
    /// read, and set a flag with SetFlag true.
    /// </summary>
    private static Profile sdje_Forward(string sdje_lang)
    {
        return new Profile
        {
            General = sdje_CreateGeneral(3, LocalizedTestData.ProfileName_Forward(sdje_lang), "#ED7D31"),
            MonitoredAccounts = sdje_CreateMonitoredAccounts(),
            Filter = new FilterSet
            {
                Criteria =
                [
                    new FilterCriteria { Property = FilterProperty.Subject, Operator = FilterOperator.Contains, TextValue = LocalizedTestData.FilterValue_Report(sdje_lang), Active = true }
                ]
            },
            Tasks = new Tasks { List =
            [
                new TaskSettingsForward
                {
                    Active = true, Recipients = [LocalizedTestData.ColleagueAddress(sdje_lang)],
                    SubjectPrefix = LocalizedTestData.SubjectPrefix_Forward(sdje_lang)
                },
                new TaskSettingsMarkAsRead { Active = true },
                new TaskSettingsFlagEmail { Active = true, SetFlag = true }
            ]}
        };
    }

    /// <summary>
    /// The only profile in this class with an empty FilterSet, so it holds no criteria at all. It
    /// prints the message with its header, then saves attachments to the localized print-output
    /// folder. No FileNamePattern is set, so that task keeps whatever default
    /// TaskSettingsSaveAttachments has.
    /// </summary>
    private static Profile sdje_PrintAndSave(string sdje_lang)
    {
        return new Profile
        {
            General = sdje_CreateGeneral(4, LocalizedTestData.ProfileName_PrintSave(sdje_lang), "#FFC000"),
            MonitoredAccounts = sdje_CreateMonitoredAccounts(),
            Filter = new FilterSet(),
            Tasks = new Tasks { List =
            [
                new TaskSettingsPrintMessage { Active = true, PrintMessageHeader = true },
                new TaskSettingsSaveAttachments
                {
                    Active = true, DestinationFolder = LocalizedTestData.PrintOutputFolder(sdje_lang),
                    FileExistsAction = FileExistsAction.AddNumber
                }
            ]}
        };
    }

    /// <summary>
    /// Writes emails whose subject contains the localized order word into a SQL Server table. The
    /// server name is a fixed LocalizedTestData property, while the database and table names vary
    /// with the language.
    /// </summary>
    private static Profile sdje_DatabaseImport(string sdje_lang)
    {
        return new Profile
        {
            General = sdje_CreateGeneral(5, LocalizedTestData.ProfileName_Database(sdje_lang), "#9E1F63"),
            MonitoredAccounts = sdje_CreateMonitoredAccounts(),
            Filter = new FilterSet
            {
                Criteria =
                [
                    new FilterCriteria { Property = FilterProperty.Subject, Operator = FilterOperator.Contains, TextValue = LocalizedTestData.FilterValue_Order(sdje_lang), Active = true }
                ]
            },
            Tasks = new Tasks { List =
            [
                new TaskSettingsSaveToDatabase
                {
                    Active = true,
                    SQLServerSettings = new SQLServerSettings
                    {
                        ServerInfo = new SQLServerInfo { ServerName = LocalizedTestData.DatabaseServer },
                        DatabaseName = LocalizedTestData.DatabaseName(sdje_lang), TableName = LocalizedTestData.DatabaseTable(sdje_lang)
                    }
                }
            ]}
        };
    }

    /// <summary>
    /// Downloads links from emails whose subject contains the localized download word. The single
    /// task sets nothing but Active and a localized destination folder.
    /// </summary>
    private static Profile sdje_LinkDownload(string sdje_lang)
    {
        return new Profile
        {
            General = sdje_CreateGeneral(6, LocalizedTestData.ProfileName_Download(sdje_lang), "#0A8DC8"),
            MonitoredAccounts = sdje_CreateMonitoredAccounts(),
            Filter = new FilterSet
            {
                Criteria =
                [
                    new FilterCriteria { Property = FilterProperty.Subject, Operator = FilterOperator.Contains, TextValue = LocalizedTestData.FilterValue_Download(sdje_lang), Active = true }
                ]
            },
            Tasks = new Tasks { List =
            [
                new TaskSettingsDownload { Active = true, DestinationFolder = LocalizedTestData.DownloadFolder(sdje_lang) }
            ]}
        };
    }

    /// <summary>
    /// Combines six tasks under one attachment criterion: save attachments, save the email as PDF,
    /// forward, set a category, mark as read, and move. It reuses the invoice and archive folders
    /// of the first two demos. Only the category and mark-as-read tasks set ExecuteDeferred, and
    /// the move task is last in the list.
    /// </summary>
    private static Profile sdje_MultiTask(string sdje_lang)
    {
        return new Profile
        {
            General = sdje_CreateGeneral(7, LocalizedTestData.ProfileName_MultiTask(sdje_lang), "#145482"),
            MonitoredAccounts = sdje_CreateMonitoredAccounts(),
            Filter = new FilterSet
            {
                Criteria =
                [
                    new FilterCriteria { Property = FilterProperty.HasAttachments, Operator = FilterOperator.IsTrue, Active = true }
                ]
            },
            Tasks = new Tasks { List =
            [
                new TaskSettingsSaveAttachments { Active = true, DestinationFolder = LocalizedTestData.InvoiceFolder(sdje_lang), FileExistsAction = FileExistsAction.AddNumber },
                new TaskSettingsSaveEmail { Active = true, DestinationFolder = LocalizedTestData.ArchiveFolder(sdje_lang), FileFormat = TaskSettingsSaveEmail.EmailFileFormat.PDF },
                new TaskSettingsForward { Active = true, Recipients = [LocalizedTestData.ColleagueAddress(sdje_lang)], SubjectPrefix = LocalizedTestData.SubjectPrefix_Forward(sdje_lang) },
                new TaskSettingsSetCategory { Active = true, Categories = [LocalizedTestData.Category_Processed(sdje_lang)], ExecuteDeferred = true },
                new TaskSettingsMarkAsRead { Active = true, ExecuteDeferred = true },
                new TaskSettingsMoveEmail { Active = true, BaseFolder = LocalizedTestData.MoveDestination(sdje_lang) }
            ]}
        };
    }

    /// <summary>
    /// Replies unless the sender address contains either of two fixed words. Both criteria use
    /// DoesNotContain and are joined by And. TaskSettingsReply sets only Active, so its other
    /// settings keep the class defaults.
    /// </summary>
    private static Profile sdje_AutoReply(string sdje_lang)
    {
        return new Profile
        {
            General = sdje_CreateGeneral(8, LocalizedTestData.ProfileName_AutoReply(sdje_lang), "#ED7D31"),
            MonitoredAccounts = sdje_CreateMonitoredAccounts(),
            Filter = new FilterSet
            {
                Criteria =
                [
                    new FilterCriteria { Property = FilterProperty.SenderAddress, Operator = FilterOperator.DoesNotContain, TextValue = "noreply", Active = true },
                    new FilterCriteria { Property = FilterProperty.SenderAddress, Operator = FilterOperator.DoesNotContain, TextValue = "newsletter", Active = true, Connector = FilterLogicConnector.And }
                ]
            },
            Tasks = new Tasks { List =
            [
                new TaskSettingsReply { Active = true }
            ]}
        };
    }

    /// <summary>
    /// This builder and the other guide builders pick their strings inline. Exactly "de" gives
    /// German; any other value, including "DE" or "de-DE", gives English. The task demos, by
    /// contrast, hand the language to LocalizedTestData.
    /// </summary>
    private static Profile sdje_ErsteSchritteGuide(string sdje_lang)
    {
        var sdje_isDe = sdje_lang == "de";
        var sdje_name = sdje_isDe ? "Erste Schritte" : "Getting Started";
        var sdje_folder = sdje_isDe ? "DemoProfile\\Rechnungen\\" : "DemoProfile\\Invoices\\";
        // The pattern joins the year, month and day of the received time with dashes, then the
        // attachment name. Three other guides repeat the same literal, so a change here does not
        // reach them.
        var sdje_fileNamePattern = "[.%ReceivedTime.yyyy%-%.ReceivedTime.MM%-%.ReceivedTime.dd%]-[.Attachmentname%]";
        // A bare at sign as the sender-address text. It is joined by And with an attachment name
        // ending in ".pdf".
        var sdje_senderFilter = "@";

        return new Profile
        {
            General = sdje_CreateGeneral(1, sdje_name, "#4472C4"),
            MonitoredAccounts = sdje_CreateMonitoredAccounts(),
            Filter = new FilterSet
            {
                Criteria =
                [
                    new FilterCriteria { Property = FilterProperty.SenderAddress, Operator = FilterOperator.Contains, TextValue = sdje_senderFilter, Active = true },
                    new FilterCriteria { Property = FilterProperty.AttachmentName, Operator = FilterOperator.EndsWith, TextValue = ".pdf", Active = true, Connector = FilterLogicConnector.And }
                ]
            },
            Tasks = new Tasks { List =
            [
                new TaskSettingsSaveAttachments
                {
                    // AddNumber is set for name clashes; the folder differs by language, but the
                    // file-name pattern does not.
                    Active = true, DestinationFolder = sdje_folder, FileNamePattern = sdje_fileNamePattern,
                    FileExistsAction = FileExistsAction.AddNumber
                }
            ]}
        };
    }

    /// <summary>
    /// Filters only on having attachments and leaves the narrowing to the task. The task sets an
    /// attachment-name filter, a ".pdf" extension, and ZipOptions that unpack ZIP archives into a
    /// subfolder.
    /// </summary>
    private static Profile sdje_AnhaengeSpeichernGuide(string sdje_lang)
    {
        var sdje_isDe = sdje_lang == "de";
        var sdje_name = sdje_isDe ? "Anhänge speichern" : "Save Attachments";
        var sdje_folder = sdje_isDe ? "DemoProfile\\Rechnungen\\" : "DemoProfile\\Invoices\\";
        var sdje_fileNamePattern = "[.%ReceivedTime.yyyy%-%.ReceivedTime.MM%-%.ReceivedTime.dd%]-[.Attachmentname%]";
        // This attachment-name filter is the German word in both languages, unlike the folder and
        // profile name.
        var sdje_attachmentNameFilter = "Rechnung";

        return new Profile
        {
            General = sdje_CreateGeneral(1, sdje_name, "#4472C4"),
            MonitoredAccounts = sdje_CreateMonitoredAccounts(),
            Filter = new FilterSet
            {
                Criteria =
                [
                    new FilterCriteria { Property = FilterProperty.HasAttachments, Operator = FilterOperator.IsTrue, Active = true }
                ]
            },
            Tasks = new Tasks { List =
            [
                new TaskSettingsSaveAttachments
                {
                    // ZipOptions carries its own ".pdf" filename filter for the unpacked files,
                    // set apart from FilterFileExtension on the task itself.
                    Active = true,
                    DestinationFolder = sdje_folder,
                    FileNamePattern = sdje_fileNamePattern,
                    FilterAttachmentName = sdje_attachmentNameFilter,
                    FilterFileExtension = ".pdf",
                    FileExistsAction = FileExistsAction.AddNumber,
                    ZipOptions = new ZipOptions
                    {
                        UnpackZipArchives = true,
                        ExtractFilesToSubFolder = true,
                        FilterForFilename = ".pdf"
                    }
                }
            ]}
        };
    }

    /// <summary>
    /// Stores emails in EML format. The three MailType criteria set no TextValue. Each instead
    /// carries a MailTypeSettings classification (newsletter, spam, auto reply) with
    /// DoesNotContain, and the three are joined by And.
    /// </summary>
    private static Profile sdje_EmailsSpeichernGuide(string sdje_lang)
    {
        var sdje_isDe = sdje_lang == "de";
        var sdje_name = sdje_isDe ? "E-Mails speichern" : "Save Emails";
        var sdje_folder = sdje_isDe ? "DemoProfile\\E-Mail-Archiv\\" : "DemoProfile\\Email-Archive\\";
        // The second part of this pattern names the subject rather than the attachment. It is
        // written as "[.Subject]", without the percent signs the date parts use.
        var sdje_fileNamePattern = "[.%ReceivedTime.yyyy%-%.ReceivedTime.MM%-%.ReceivedTime.dd%]-[.Subject]";

        return new Profile
        {
            General = sdje_CreateGeneral(1, sdje_name, "#ED7D31"),
            MonitoredAccounts = sdje_CreateMonitoredAccounts(),
            Filter = new FilterSet
            {
                Criteria =
                [
                    new FilterCriteria
                    {
                        Property = FilterProperty.MailType,
                        Operator = FilterOperator.DoesNotContain,
                        MailTypeSettings = new FilterMailTypeSettings
                        {
                            Type = FilterMailTypeSettings.MailTypeClassification.Newsletter
                        },
                        Active = true
                    },
                    new FilterCriteria
                    {
                        Property = FilterProperty.MailType,
                        Operator = FilterOperator.DoesNotContain,
                        MailTypeSettings = new FilterMailTypeSettings
                        {
                            Type = FilterMailTypeSettings.MailTypeClassification.Spam
                        },
                        Active = true,
                        Connector = FilterLogicConnector.And
                    },
                    new FilterCriteria
                    {
                        Property = FilterProperty.MailType,
                        Operator = FilterOperator.DoesNotContain,
                        MailTypeSettings = new FilterMailTypeSettings
                        {
                            Type = FilterMailTypeSettings.MailTypeClassification.AutoReply
                        },
                        Active = true,
                        Connector = FilterLogicConnector.And
                    }
                ]
            },
            Tasks = new Tasks { List =
            [
                new TaskSettingsSaveEmail
                {
                    // Combines the EML format with AddNumber; the EML task in sdje_Archive sets no
                    // FileExistsAction.
                    Active = true, DestinationFolder = sdje_folder, FileNamePattern = sdje_fileNamePattern,
                    FileFormat = TaskSettingsSaveEmail.EmailFileFormat.EML,
                    FileExistsAction = FileExistsAction.AddNumber
                }
            ]}
        };
    }

    /// <summary>
    /// Forwards emails whose subject contains the localized keyword. The task adds a prefix and
    /// extra text, and sets attachment forwarding, restoring of outsourced attachments, ZIP
    /// extraction, and PDF conversion for Word, RTF, Excel and image files.
    /// </summary>
    private static Profile sdje_EmailsWeiterleitenGuide(string sdje_lang)
    {
        var sdje_isDe = sdje_lang == "de";
        var sdje_name = sdje_isDe ? "E-Mails weiterleiten" : "Forward Emails";
        // A fresh one-element list is built on each call, so profiles built separately never share
        // the Recipients list.
        var sdje_recipients = new List<string> { sdje_isDe ? "kollege@firma.de" : "colleague@firma.com" };
        var sdje_subjectPrefix = sdje_isDe ? "[WTG]" : "[FWD]";
        var sdje_additionalText = sdje_isDe ? "Diese E-Mail wurde automatisch weitergeleitet." : "This email was automatically forwarded.";
        // The same keyword feeds both the subject criterion and the task's FilterForFilename, so
        // editing it changes both.
        var sdje_subjectFilter = sdje_isDe ? "Wichtig" : "Important";

        return new Profile
        {
            General = sdje_CreateGeneral(1, sdje_name, "#ED7D31"),
            MonitoredAccounts = sdje_CreateMonitoredAccounts(),
            Filter = new FilterSet
            {
                Criteria =
                [
                    new FilterCriteria { Property = FilterProperty.Subject, Operator = FilterOperator.Contains, TextValue = sdje_subjectFilter, Active = true }
                ]
            },
            Tasks = new Tasks { List =
            [
                new TaskSettingsForward
                {
                    Active = true,
                    Recipients = sdje_recipients,
                    SubjectPrefix = sdje_subjectPrefix,
                    AdditionalText = sdje_additionalText,
                    ForwardAttachments = true,
                    RestoreOutsourcedAttachments = true,
                    FilterForFilename = sdje_subjectFilter,
                    ExtractZipArchives = true,
                    PdfConversion = new PdfConversionOptions
                    {
                        ConvertWordDocuments = true,
                        ConvertRtfDocuments = true,
                        ConvertExcelDocuments = true,
                        ConvertImages = true
                    }
                }
            ]}
        };
    }

    /// <summary>
    /// Two print tasks on emails whose subject contains the localized keyword. The first prints the
    /// message with its header on the printer's own defaults. The second prints attachments with
    /// explicit settings.
    /// </summary>
    private static Profile sdje_DruckenGuide(string sdje_lang)
    {
        var sdje_isDe = sdje_lang == "de";
        var sdje_name = sdje_isDe ? "E-Mails Drucken" : "Print Emails";
        // Shared by the subject criterion and the attachment-name filter of the second print task.
        var sdje_printFilter = sdje_isDe ? "Wichtig" : "Important";

        return new Profile
        {
            General = sdje_CreateGeneral(1, sdje_name, "#FFC000"),
            MonitoredAccounts = sdje_CreateMonitoredAccounts(),
            Filter = new FilterSet
            {
                Criteria =
                [
                    new FilterCriteria { Property = FilterProperty.Subject, Operator = FilterOperator.Contains, TextValue = sdje_printFilter, Active = true }
                ]
            },
            Tasks = new Tasks { List =
            [
                new TaskSettingsPrintMessage
                {
                    // UsePrintersDefaultPrintSettings is true here and false in the attachment
                    // task below. Only the attachment task spells out copies, collation, duplex,
                    // color, orientation, auto-rotate, centering and fit mode, plus converting
                    // Word files to PDF and shrinking oversized images.
                    Active = true,
                    PrintMessageHeader = true,
                    MessagePrintSettings = new PrintSettings
                    {
                        UsePrintersDefaultPrintSettings = true
                    }
                },
                new TaskSettingsPrintAttachments
                {
                    Active = true,
                    AttachmentFilter = new AttachmentFilterSettings
                    {
                        FilterAttachmentName = sdje_printFilter,
                        FilterFileExtension = ".pdf"
                    },
                    AttachmentPrintSettings = new PrintSettings
                    {
                        UsePrintersDefaultPrintSettings = false,
                        Copies = 1,
                        Collate = true,
                        Duplex = PrintSettings.DuplexOptions.Horizontal,
                        Color = false,
                        Landscape = false,
                        AutoRotateOption = PrintSettings.AutoRotateOptions.DoAutoRotate,
                        AutoCenterContent = true,
                        PrintSizeModeOption = PrintSettings.PrintSizeModeOptions.Fit,
                        ConvertWordFilesToPDF = true,
                        ShrinkOversizedImages = true,
                        PrintImagesInActualSize = false
                    }
                }
            ]}
        };
    }

    /// <summary>
    /// Returns the demo client list and the CSV mapping over it as a pair through out parameters.
    /// Each call creates new objects, but they carry the same fixed Ids from the top of the class,
    /// which match the token built in sdje_CsvZuordnungGuide.
    /// </summary>
    public static void CreateCsvZuordnungDemoMapping(string lang, out ManagedList list, out CSVMapping mapping)
    {
        var sdje_isDe = lang == "de";
        var sdje_name = sdje_isDe ? "Mandanten-Zuordnung" : "Client Assignment";
        // Both branches yield "Domain", so only the name column's header changes with the
        // language.
        var sdje_domainColumn = sdje_isDe ? "Domain" : "Domain";
        var sdje_nameColumn = sdje_isDe ? "Mandant" : "Client";
        var sdje_firstClientName = sdje_isDe ? "Max Mustermann" : "John Doe";

        // Each row lists its values in column order: domain first, then client name. Only the
        // first row's name is localized; the other two rows are identical in both languages.
        list = new ManagedList
        {
            Id = DemoMandantenListId,
            Name = sdje_name,
            Columns =
            [
                new ManagedListColumn { Id = DemoMandantenDomainColumnId, Name = sdje_domainColumn, DataSource = ManagedListColumn.ColumnDataSource.Variable },
                new ManagedListColumn { Id = DemoMandantenNameColumnId, Name = sdje_nameColumn, DataSource = ManagedListColumn.ColumnDataSource.Variable }
            ],
            Rows =
            [
                ["firma-a.de", sdje_firstClientName],
                ["firma-b.de", "Mandant Beta"],
                ["firma-c.de", "Mandant Gamma"]
            ]
        };

        // ManagedListId ties the mapping to the list just built, and ResultColumnId picks the name
        // column as the returned value. The single filter mapping compares the domain column with
        // the sender's domain, with IgnoreCaseOfFilterValues set. For example, a sender whose
        // domain equals the second row's domain is set up to yield "Mandant Beta".
        mapping = new CSVMapping
        {
            Id = DemoMandantenMappingId,
            Name = sdje_name,
            ManagedListId = list.Id,
            ResultColumnId = DemoMandantenNameColumnId,
            FilterMappings = [
                new CSVFilterMapping { ColumnId = DemoMandantenDomainColumnId, EmailProperty = CSVFilterMapping.EmailProperties.SenderDomain }
            ],
            Options = new CSVMappingOptions
            {
                IgnoreCaseOfFilterValues = true
            }
        };
    }

    /// <summary>
    /// Saves ".pdf" attachments into a folder path that contains the CSV mapping token, so the last
    /// folder level depends on what the mapping yields for each email. PreviewEmailData supplies a
    /// sample sender, subject and attachment name for this profile.
    /// </summary>
    private static Profile sdje_CsvZuordnungGuide(string sdje_lang)
    {
        var sdje_isDe = sdje_lang == "de";
        var sdje_name = sdje_isDe ? "CSV-Zuordnung" : "CSV Mapping";
        var sdje_baseFolder = sdje_isDe ? "DemoProfile\\CSV-Zuordnung\\" : "DemoProfile\\CSV-Mapping\\";
        // The interpolation puts the mapping Guid inside the token. The folder then reads, in
        // English, "DemoProfile\CSV-Mapping\" followed by the token and a closing backslash, so
        // the resolved client name becomes one folder level.
        var sdje_mappingToken = $"[.%CSV:{DemoMandantenMappingId}%]";
        var sdje_folder = sdje_baseFolder + sdje_mappingToken + "\\";
        var sdje_fileNamePattern = "[.%ReceivedTime.yyyy%-%.ReceivedTime.MM%-%.ReceivedTime.dd%]-[.Attachmentname%]";

        return new Profile
        {
            General = sdje_CreateGeneral(1, sdje_name, "#0A8DC8"),
            MonitoredAccounts = sdje_CreateMonitoredAccounts(),
            PreviewEmailData = new PreviewEmailData
            {
                SenderName = sdje_isDe ? "Max Mustermann" : "John Doe",
                SenderAddress = "sender@demo.example",
                Subject = sdje_isDe ? "Unterlagen zur Zuordnung" : "Documents for assignment",
                AttachmentFileName = sdje_isDe ? "Unterlagen.pdf" : "Documents.pdf"
            },
            Filter = new FilterSet
            {
                Criteria =
                [
                    new FilterCriteria { Property = FilterProperty.HasAttachments, Operator = FilterOperator.IsTrue, Active = true }
                ]
            },
            Tasks = new Tasks { List =
            [
                new TaskSettingsSaveAttachments
                {
                    Active = true,
                    DestinationFolder = sdje_folder,
                    FileNamePattern = sdje_fileNamePattern,
                    FilterFileExtension = ".pdf",
                    FileExistsAction = FileExistsAction.AddNumber
                }
            ]}
        };
    }

    /// <summary>
    /// Saves ".pdf" attachments of emails whose subject contains the localized invoice word. The
    /// destination is a "Regex" subfolder under the CSV guide's base folder, for example
    /// "DemoProfile\CSV-Mapping\Regex\" in English.
    /// </summary>
    private static Profile sdje_RegexExtraktionGuide(string sdje_lang)
    {
        var sdje_isDe = sdje_lang == "de";
        var sdje_name = sdje_isDe ? "Regulärer Ausdruck" : "Regular Expression";
        var sdje_folder = (sdje_isDe ? "DemoProfile\\CSV-Zuordnung\\" : "DemoProfile\\CSV-Mapping\\") + "Regex\\";
        var sdje_fileNamePattern = "[.%ReceivedTime.yyyy%-%.ReceivedTime.MM%-%.ReceivedTime.dd%]-[.Attachmentname%]";
        var sdje_attachmentFilter = sdje_isDe ? "Rechnung" : "Invoice";
        // The preview subject gives the editor a sample with an invoice number and a date to test
        // expressions against. The filter below matches it through "Rechnung" in German and
        // "Invoice" in English.
        var sdje_subject = sdje_isDe ? "Rechnung Nr. 2026-001 vom 18.01.2026" : "Invoice No. 2026-001 dated 01/18/2026";

        return new Profile
        {
            General = sdje_CreateGeneral(1, sdje_name, "#145482"),
            MonitoredAccounts = sdje_CreateMonitoredAccounts(),
            PreviewEmailData = new PreviewEmailData
            {
                SenderName = sdje_isDe ? "Max Mustermann" : "John Doe",
                SenderAddress = "sender@demo.example",
                Subject = sdje_subject,
                AttachmentFileName = sdje_isDe ? "Rechnung_2026-001.pdf" : "Invoice_2026-001.pdf"
            },
            Filter = new FilterSet
            {
                Criteria =
                [
                    new FilterCriteria { Property = FilterProperty.Subject, Operator = FilterOperator.Contains, TextValue = sdje_attachmentFilter, Active = true }
                ]
            },
            Tasks = new Tasks { List =
            [
                new TaskSettingsSaveAttachments
                {
                    Active = true,
                    DestinationFolder = sdje_folder,
                    FileNamePattern = sdje_fileNamePattern,
                    FilterFileExtension = ".pdf",
                    FileExistsAction = FileExistsAction.AddNumber
                }
            ]}
        };
    }

    /// <summary>
    /// Every profile passes through here, so all come out Active with ShowColor set and the given
    /// hex color. CreationTime is a fixed UTC constant rather than the current time, so repeated
    /// builds give identical values.
    /// </summary>
    private static General sdje_CreateGeneral(int sdje_id, string sdje_name, string sdje_color)
    {
        return new General
        {
            Id = sdje_id, Name = sdje_name, Active = true,
            CreationTime = new DateTime(2026, 1, 15, 10, 0, 0, DateTimeKind.Utc),
            Color = sdje_color, ShowColor = true
        };
    }

    /// <summary>
    /// Returns a new list on each call, so no two profiles share one list instance. The list holds
    /// one entry for DemoAccountId watching a single folder.
    /// </summary>
    private static List<MonitoredAccount> sdje_CreateMonitoredAccounts()
    {
        return
        [
            new MonitoredAccount
            {
                // The folder name "Eingang" is used for every language.
                EmailAccountId = DemoAccountId,
                Folders = [new MonitoredFolder("Eingang")]
            }
        ];
    }
}
