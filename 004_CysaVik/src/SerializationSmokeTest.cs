/*
 * Runs a fixed set of JSON round-trip checks over the program's persisted model types. Each test
 * builds an object with known values, serializes it, deserializes the text back and compares
 * selected fields. RunAll sends every test through Run, which turns a null return into a pass, a
 * returned string into a failure carrying that text, and a thrown exception into a failure, so one
 * broken test does not stop the rest. The tests share no state and each builds its own objects.
 * All tests except the profile test use JsonConvert with Serializer.JsonSettings on both sides;
 * the profile test uses Profile's own SerializeToJson and DeserializeFromJson pair.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace CysaVik
{
    /// <summary>
    /// Round-trip smoke tests for JSON serialization of the persisted models.
    /// </summary>
    public static class SerializationSmokeTest
    {
        /// <summary>
        /// One result row per test. Detail holds "OK" on a pass, the test's first mismatch message
        /// on a failure, or "Exception: " followed by the exception message when the test threw.
        /// </summary>
        public class TestResult
        {
            public string Name { get; set; }
            public bool Passed { get; set; }
            public string Detail { get; set; }
        }

        /// <summary>
        /// Returns thirteen results in the order they are listed here. The list initializer
        /// evaluates each Run call in sequence, so the tests execute one after another, and a
        /// failure in one does not skip the others.
        /// </summary>
        public static List<TestResult> RunAll()
        {
            return new List<TestResult>
            {
                Run("Profile", TestProfile),
                Run("Options", TestOptions),
                Run("EmailAccounts", TestEmailAccounts),
                Run("DatabaseConnections", TestDatabaseConnections),
                Run("PrinterDefinitions", TestPrinterDefinitions),
                Run("Settings", TestSettings),
                Run("LogFilter", TestLogFilter),
                Run("CatchUpInfo", TestCatchUpInfo),
                Run("FullyReadFolders", TestFullyReadFolders),
                Run("LinkEditingInfo", TestLinkEditingInfo),
                Run("ReportSettings", TestReportSettings),
                Run("ProfileStatus", TestProfileStatus),
                Run("ErrorLog", TestErrorLog),
            };
        }

        /// <summary>
        /// The contract for testFn is that it returns null on success or a short message naming the
        /// first field that did not survive. Every exception is caught here, including index or
        /// null errors raised by checks that dereference loaded members directly, so those also
        /// appear as failed rows instead of propagating.
        /// </summary>
        private static TestResult Run(string name, Func<string> testFn)
        {
            try
            {
                string error = testFn();
                // Passed is derived only from whether the message is null. For example, a return
                // of "General.Name mismatch" gives Passed false and that text as Detail, and a
                // null return gives Passed true and Detail "OK".
                return new TestResult { Name = name, Passed = error == null, Detail = error ?? "OK" };
            }
            catch (Exception ex)
            {
                return new TestResult { Name = name, Passed = false, Detail = "Exception: " + ex.Message };
            }
        }

        /// <summary>
        /// Covers the deepest model: nested accounts and folders, a task list holding two different
        /// task types, nested option objects inside a task, and filter criteria. The index-based
        /// checks below assume that list order survives the round trip.
        /// </summary>
        private static string TestProfile()
        {
            // The test writes into General, MonitoredAccounts, Tasks.List and Filter.Criteria
            // immediately after construction, so it depends on the constructor creating them. A
            // null there surfaces through Run as an exception failure.
            Profile original = new Profile();
            original.General.Name = "SmokeTest Profile";
            original.General.Comment = "Round-trip comment";
            original.General.Active = true;

            original.MonitoredAccounts.Add(new MonitoredAccount
            {
                EmailAccountId = Guid.NewGuid(),
                Folders = new List<MonitoredFolder>
                {
                    new MonitoredFolder("Inbox", true),
                    new MonitoredFolder("Inbox/Sub", true),
                }
            });

            // Fills ExecutionOptions and FileCopyOptions so the round trip also covers objects
            // nested inside one element of the task list, not only top-level values.
            TaskSettingsSaveAttachments saveAtt = new TaskSettingsSaveAttachments
            {
                Active = true,
                DestinationFolder = @"C:\Temp",
                FileNamePattern = "{name}",
                DestinationFolderMustExist = true,
                ExecutionOptions = new ExecutionOptions
                {
                    RunProgram = true,
                    ProgramFilename = @"C:\Temp\run.bat",
                    ProgramParameter = "-q --flag",
                    RunHidden = true
                },
                FileCopyOptions = new FileCopyOptions
                {
                    Active = true,
                    Destinations = new List<string> { @"C:\A", @"C:\B" }
                }
            };
            original.Tasks.List.Add(saveAtt);
            original.Tasks.List.Add(new TaskSettingsSaveEmail
            {
                Active = true,
                DestinationFolder = @"D:\Mails",
                FileFormat = TaskSettingsSaveEmail.EmailFileFormat.EML
            });

            original.Filter.Criteria.Add(new FilterCriteria
            {
                Active = true,
                Property = FilterProperty.Subject,
                Operator = FilterOperator.Contains,
                TextValue = "Invoice"
            });

            // Uses the Profile's own serialize and deserialize pair, so this test checks whatever
            // settings that pair applies rather than Serializer.JsonSettings directly.
            Profile loaded = Profile.DeserializeFromJson(original.SerializeToJson());

            if (loaded.General.Name != "SmokeTest Profile") return "General.Name mismatch";
            if (loaded.MonitoredAccounts[0].Folders.Count != 2) return "MonitoredAccount.Folders.Count mismatch";
            if (loaded.Tasks.List.Count != 2) return "Tasks.List.Count mismatch";

            // The as cast yields null when the element at index 0 comes back as any other type.
            // That case gets its own message, so lost type information is reported instead of
            // causing a null dereference further down.
            TaskSettingsSaveAttachments loadedAtt = loaded.Tasks.List[0] as TaskSettingsSaveAttachments;
            if (loadedAtt == null) return "TaskSettingsSaveAttachments polymorphic cast failed";
            if (loadedAtt.DestinationFolder != @"C:\Temp") return "TaskSettingsSaveAttachments.DestinationFolder lost";
            // If ExecutionOptions comes back null, the null-conditional gives null, which is
            // unequal to the path, and the test reports it as lost. This is why the unguarded
            // RunHidden access two lines later cannot hit a null.
            if (loadedAtt.ExecutionOptions?.ProgramFilename != @"C:\Temp\run.bat") return "ExecutionOptions.ProgramFilename lost";
            // A missing FileCopyOptions or Destinations list yields a null int?, and null compared
            // with 2 is unequal, so either case returns this message.
            if (loadedAtt.FileCopyOptions?.Destinations?.Count != 2) return "FileCopyOptions.Destinations lost";
            if (!loadedAtt.ExecutionOptions.RunHidden) return "ExecutionOptions.RunHidden lost";

            TaskSettingsSaveEmail loadedMail = loaded.Tasks.List[1] as TaskSettingsSaveEmail;
            if (loadedMail == null) return "TaskSettingsSaveEmail polymorphic cast failed";
            if (loadedMail.FileFormat != TaskSettingsSaveEmail.EmailFileFormat.EML) return "TaskSettingsSaveEmail.FileFormat lost";

            if (loaded.Filter.Criteria.Count != 1) return "Filter.Criteria.Count mismatch";
            if (loaded.Filter.Criteria[0].TextValue != "Invoice") return "Filter.Criteria TextValue lost";
            if (loaded.Filter.Criteria[0].Property != FilterProperty.Subject) return "Filter.Criteria Property lost";

            return null;
        }

        /// <summary>
        /// Uses a large value, 512 × 1024 × 1024 = 536870912. A limit of this size would be
        /// corrupted if it were written or read through a narrower numeric type.
        /// </summary>
        private static string TestOptions()
        {
            Options original = new Options();
            original.General.Language = "en-US";
            original.Processing.LogErrors = true;
            original.Processing.MaxAttachmentBytesForLoad = 536870912;
            original.Backup.BackupDirectory = @"C:\Backup";

            Options loaded = JsonConvert.DeserializeObject<Options>(
                JsonConvert.SerializeObject(original, Serializer.JsonSettings), Serializer.JsonSettings);

            if (loaded.General.Language != "en-US") return "Options.General.Language lost";
            if (!loaded.Processing.LogErrors) return "Options.Processing.LogErrors lost";
            if (loaded.Processing.MaxAttachmentBytesForLoad != 536870912) return "Options.MaxAttachmentBytesForLoad lost";
            if (loaded.Backup.BackupDirectory != @"C:\Backup") return "Options.Backup.BackupDirectory lost";
            return null;
        }

        /// <summary>
        /// The account is added through Add and read back through Accounts. The Id is compared with
        /// the original Guid so the check confirms that identity is kept, not just display text.
        /// </summary>
        private static string TestEmailAccounts()
        {
            EmailAccounts original = new EmailAccounts();
            EmailAccountSettings a = new EmailAccountSettings
            {
                Id = Guid.NewGuid(),
                DisplayName = "Test account",
                IncomingServer = "imap.test.local",
                Username = "test"
            };
            original.Add(a);

            EmailAccounts loaded = JsonConvert.DeserializeObject<EmailAccounts>(
                JsonConvert.SerializeObject(original, Serializer.JsonSettings), Serializer.JsonSettings);

            if (loaded.Accounts.Count != 1) return "Accounts.Count mismatch";
            EmailAccountSettings b = loaded.Accounts[0];
            if (b.DisplayName != "Test account") return "Account.DisplayName lost";
            if (b.IncomingServer != "imap.test.local") return "Account.IncomingServer lost";
            if (b.Id != a.Id) return "Account.Id mismatch";
            return null;
        }

        /// <summary>
        /// ServerInfo is dereferenced without a null check. If the nested object is lost, the test
        /// fails with an exception through Run instead of a named message.
        /// </summary>
        private static string TestDatabaseConnections()
        {
            DatabaseConnections original = new DatabaseConnections();
            DatabaseConnection conn = new DatabaseConnection
            {
                Id = Guid.NewGuid(),
                DisplayName = "TestDb",
                Authentication = SQLServerSettings.Authentifications.SQLServer,
                UserName = "sa",
                ServerInfo = new SQLServerInfo { ServerName = "localhost", InstanceName = "SQLEXPRESS" }
            };
            original.Add(conn);

            DatabaseConnections loaded = JsonConvert.DeserializeObject<DatabaseConnections>(
                JsonConvert.SerializeObject(original, Serializer.JsonSettings), Serializer.JsonSettings);

            if (loaded.Connections.Count != 1) return "Connections.Count mismatch";
            DatabaseConnection c = loaded.Connections[0];
            if (c.DisplayName != "TestDb") return "DisplayName lost";
            if (c.UserName != "sa") return "UserName lost";
            if (c.ServerInfo.ServerName != "localhost") return "ServerName lost";
            if (c.ServerInfo.InstanceName != "SQLEXPRESS") return "InstanceName lost";
            if (c.Authentication != SQLServerSettings.Authentifications.SQLServer) return "Authentication lost";
            return null;
        }

        /// <summary>
        /// The collection initializer on Printers adds to the list the constructor already created
        /// rather than assigning a new one, so a null Printers list would throw during setup.
        /// </summary>
        private static string TestPrinterDefinitions()
        {
            PrinterDefinitions original = new PrinterDefinitions { Printers = { new PrinterDefinition { Id = Guid.NewGuid(), DisplayName = "MyPrinter", SystemPrinterName = "Microsoft Print to PDF" } } };
            PrinterDefinitions loaded = JsonConvert.DeserializeObject<PrinterDefinitions>(
                JsonConvert.SerializeObject(original, Serializer.JsonSettings), Serializer.JsonSettings);

            if (loaded.Printers.Count != 1) return "Printers.Count mismatch";
            if (loaded.Printers[0].DisplayName != "MyPrinter") return "DisplayName lost";
            if (loaded.Printers[0].SystemPrinterName != "Microsoft Print to PDF") return "SystemPrinterName lost";
            return null;
        }

        /// <summary>
        /// Plain scalar round trip. MainFormMaximized is set to true, which also catches a flag
        /// that silently drops back to false.
        /// </summary>
        private static string TestSettings()
        {
            Settings original = new Settings
            {
                MainFormWidth = 1234,
                MainFormHeight = 567,
                MainFormMaximized = true
            };

            Settings loaded = JsonConvert.DeserializeObject<Settings>(
                JsonConvert.SerializeObject(original, Serializer.JsonSettings), Serializer.JsonSettings);

            if (loaded.MainFormWidth != 1234) return "MainFormWidth lost";
            if (loaded.MainFormHeight != 567) return "MainFormHeight lost";
            if (!loaded.MainFormMaximized) return "MainFormMaximized lost";
            return null;
        }

        /// <summary>
        /// Adds one item to the existing List through a collection initializer. After the round
        /// trip, only Criterion and Value1 are compared.
        /// </summary>
        private static string TestLogFilter()
        {
            LogFilter original = new LogFilter
            {
                List = { new LogFilterItem { Criterion = LogFilterItem.Criteria.Subject, Operator = LogFilterItem.ComparisonOperators.Contains, Value1 = "Invoice" } }
            };

            LogFilter loaded = JsonConvert.DeserializeObject<LogFilter>(
                JsonConvert.SerializeObject(original, Serializer.JsonSettings), Serializer.JsonSettings);

            if (loaded.List.Count != 1) return "LogFilter.List.Count mismatch";
            if (loaded.List[0].Criterion != LogFilterItem.Criteria.Subject) return "LogFilter.Criterion lost";
            if (loaded.List[0].Value1 != "Invoice") return "LogFilter.Value1 lost";
            return null;
        }

        /// <summary>
        /// The flags mix true and false, so a setting that falls back to a default of either value
        /// fails. Checking index 1 against 5 confirms order as well as count. DateTime equality
        /// compares ticks and ignores Kind, so a value shifted by a time-zone conversion during the
        /// round trip is caught.
        /// </summary>
        private static string TestCatchUpInfo()
        {
            CatchUpInfo original = new CatchUpInfo
            {
                ProfileIDs = new List<int> { 1, 5, 12 },
                LimitPeriod = true,
                DateFrom = new DateTime(2026, 1, 1),
                DateTo = new DateTime(2026, 3, 31),
                SendAutoReplies = true,
                SendNotifications = false,
                IgnorePreviouslySuccessfullyProcessedItems = true,
                IgnorePostponements = true,
            };

            CatchUpInfo loaded = JsonConvert.DeserializeObject<CatchUpInfo>(
                JsonConvert.SerializeObject(original, Serializer.JsonSettings), Serializer.JsonSettings);

            if (loaded.ProfileIDs.Count != 3) return "CatchUpInfo.ProfileIDs.Count mismatch";
            if (loaded.ProfileIDs[1] != 5) return "CatchUpInfo.ProfileIDs value lost";
            if (!loaded.LimitPeriod) return "CatchUpInfo.LimitPeriod lost";
            if (loaded.DateFrom != new DateTime(2026, 1, 1)) return "CatchUpInfo.DateFrom lost";
            if (!loaded.SendAutoReplies) return "CatchUpInfo.SendAutoReplies lost";
            if (loaded.SendNotifications) return "CatchUpInfo.SendNotifications lost";
            if (!loaded.IgnorePreviouslySuccessfullyProcessedItems) return "CatchUpInfo.IgnorePreviouslySuccessfullyProcessedItems lost";
            if (!loaded.IgnorePostponements) return "CatchUpInfo.IgnorePostponements lost";
            return null;
        }

        /// <summary>
        /// Two folders are added under the same account Guid. A count of 2 shows that entries
        /// sharing an account are not merged, and the Contains calls check that the lookup still
        /// works on the deserialized instance.
        /// </summary>
        private static string TestFullyReadFolders()
        {
            FullyReadFolders original = new FullyReadFolders();
            Guid accountId = Guid.NewGuid();
            original.Add(accountId, "Inbox");
            original.Add(accountId, "Inbox/Sub");

            FullyReadFolders loaded = JsonConvert.DeserializeObject<FullyReadFolders>(
                JsonConvert.SerializeObject(original, Serializer.JsonSettings), Serializer.JsonSettings);

            if (loaded.Items.Count != 2) return "FullyReadFolders.Items.Count mismatch";
            if (!loaded.Contains(accountId, "Inbox")) return "FullyReadFolders lost 'Inbox' entry";
            if (!loaded.Contains(accountId, "Inbox/Sub")) return "FullyReadFolders lost 'Inbox/Sub' entry";
            return null;
        }

        /// <summary>
        /// The Filter = { Criteria = { … } } syntax is a nested object initializer. It fills the
        /// Filter and Criteria objects the constructor created instead of replacing them, so both
        /// must exist after construction.
        /// </summary>
        private static string TestLinkEditingInfo()
        {
            LinkEditingInfo original = new LinkEditingInfo
            {
                EmailAccountId = Guid.NewGuid(),
                FolderPaths = new List<string> { "Inbox", "Archive/2025" },
                IncludeSubFolders = false,
                LimitPeriod = true,
                PeriodFrom = new DateTime(2025, 6, 1),
                PeriodTo = new DateTime(2025, 12, 31),
                OldPathPrefix = @"C:[\\/]Mailbox",
                Filter =
                {
                    Criteria =
                    {
                        new FilterCriteria
                        {
                            // FolderPaths, period bounds, the prefix and this criterion together
                            // check that a filter embedded in another model survives as well as
                            // the top-level profile filter does.
                            Active = true,
                            Property = FilterProperty.AttachmentName,
                            Operator = FilterOperator.Contains,
                            TextValue = "Invoice"
                        }
                    }
                }
            };

            LinkEditingInfo loaded = JsonConvert.DeserializeObject<LinkEditingInfo>(
                JsonConvert.SerializeObject(original, Serializer.JsonSettings), Serializer.JsonSettings);

            if (loaded.FolderPaths.Count != 2) return "LinkEditingInfo.FolderPaths.Count mismatch";
            if (loaded.IncludeSubFolders) return "LinkEditingInfo.IncludeSubFolders lost";
            if (!loaded.LimitPeriod) return "LinkEditingInfo.LimitPeriod lost";
            if (loaded.PeriodFrom != new DateTime(2025, 6, 1)) return "LinkEditingInfo.PeriodFrom lost";
            // The prefix holds backslashes and square brackets. The backslashes need JSON
            // escaping, so an exact string match confirms that escaping and unescaping are
            // symmetric.
            if (loaded.OldPathPrefix != @"C:[\\/]Mailbox") return "LinkEditingInfo.OldPathPrefix lost";
            if (loaded.Filter.Criteria.Count != 1) return "LinkEditingInfo.Filter.Criteria.Count mismatch";
            if (loaded.Filter.Criteria[0].TextValue != "Invoice") return "LinkEditingInfo.Filter.Criteria TextValue lost";
            return null;
        }

        /// <summary>
        /// Enum fields from two different types are round-tripped. LastXDays 14 and
        /// AddDateToFileName false check that a number and a false flag are not replaced by
        /// defaults.
        /// </summary>
        private static string TestReportSettings()
        {
            ReportSettings original = new ReportSettings
            {
                OutputTarget = ReportSettings.OutputTargets.Email,
                Period = ReportGenerator.Periods.LastXDays,
                LastXDays = 14,
                DateFrom = new DateTime(2026, 2, 1),
                DateTo = new DateTime(2026, 2, 28),
                StorageDirectory = @"C:\Reports",
                AddDateToFileName = false,
                OpenReportAfterCreating = false,
            };

            ReportSettings loaded = JsonConvert.DeserializeObject<ReportSettings>(
                JsonConvert.SerializeObject(original, Serializer.JsonSettings), Serializer.JsonSettings);

            if (loaded.OutputTarget != ReportSettings.OutputTargets.Email) return "ReportSettings.OutputTarget lost";
            if (loaded.Period != ReportGenerator.Periods.LastXDays) return "ReportSettings.Period lost";
            if (loaded.LastXDays != 14) return "ReportSettings.LastXDays lost";
            if (loaded.StorageDirectory != @"C:\Reports") return "ReportSettings.StorageDirectory lost";
            if (loaded.AddDateToFileName) return "ReportSettings.AddDateToFileName lost";
            return null;
        }

        /// <summary>
        /// LastApplicationTime carries a time of day of 10:30, so the comparison checks hours and
        /// minutes as well as the date. The other dates are midnight values.
        /// </summary>
        private static string TestProfileStatus()
        {
            ProfileStatus original = new ProfileStatus
            {
                ProfileId = 42,
                LastApplicationTime = new DateTime(2026, 3, 15, 10, 30, 0),
                LastCaughtUpTime = new DateTime(2026, 3, 16),
                CaughtUpFrom = new DateTime(2026, 3, 10),
                CaughtUpTo = new DateTime(2026, 3, 16),
            };

            ProfileStatus loaded = JsonConvert.DeserializeObject<ProfileStatus>(
                JsonConvert.SerializeObject(original, Serializer.JsonSettings), Serializer.JsonSettings);

            if (loaded.ProfileId != 42) return "ProfileStatus.ProfileId lost";
            if (loaded.LastApplicationTime != new DateTime(2026, 3, 15, 10, 30, 0)) return "ProfileStatus.LastApplicationTime lost";
            if (loaded.CaughtUpFrom != new DateTime(2026, 3, 10)) return "ProfileStatus.CaughtUpFrom lost";
            if (loaded.CaughtUpTo != new DateTime(2026, 3, 16)) return "ProfileStatus.CaughtUpTo lost";
            return null;
        }

        /// <summary>
        /// ApplicationName is set on both the log and its single item, and the two are checked
        /// separately. A value dropped at either level is then reported on its own.
        /// </summary>
        private static string TestErrorLog()
        {
            ErrorLog original = new ErrorLog
            {
                ApplicationName = ErrorLog.ApplicationNames.Processor,
                Items =
                {
                    new ErrorLogItem
                    {
                        // The item is added through a collection initializer on Items, so the
                        // constructor must have created that list.
                        ApplicationName = ErrorLog.ApplicationNames.Processor,
                        OccurrenceTime = new DateTime(2026, 4, 1, 12, 0, 0),
                        ExceptionMessage = "Server error: 450 SPAM",
                        StackTrace = "at AEPShared.Smtp.Generator.SendMessage(...)"
                    }
                }
            };

            ErrorLog loaded = JsonConvert.DeserializeObject<ErrorLog>(
                JsonConvert.SerializeObject(original, Serializer.JsonSettings), Serializer.JsonSettings);

            if (loaded.ApplicationName != ErrorLog.ApplicationNames.Processor) return "ErrorLog.ApplicationName lost";
            if (loaded.Items.Count != 1) return "ErrorLog.Items.Count mismatch";
            // The message contains a colon and the stack trace contains dots and parentheses.
            // Exact string matches confirm that such characters come back unchanged.
            if (loaded.Items[0].ExceptionMessage != "Server error: 450 SPAM") return "ErrorLog.Items ExceptionMessage lost";
            if (loaded.Items[0].StackTrace != "at AEPShared.Smtp.Generator.SendMessage(...)") return "ErrorLog.Items StackTrace lost";
            if (loaded.Items[0].ApplicationName != ErrorLog.ApplicationNames.Processor) return "ErrorLog.Items ApplicationName lost";
            return null;
        }
    }
}
