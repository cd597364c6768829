/*
 * Turns one JSON task object into either a download settings object or a save-to-database settings
 * object. Each parser returns null unless the task's enable flag is true, then copies optional
 * nested sections; any missing section leaves the defaults of the new settings object. The
 * database parser also shares state with the rest of the class. It loads the oConnections list on
 * first need, reuses a matching connection or adds a new one, and sets bConnectionsChanged
 * whenever it adds one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace CysaVik
{
    public partial class ProfileImporterV3
    {
        /// <summary>
        /// Builds download settings from a task object, or returns null for a disabled task;
        /// messages is only handed on to GetFileCopyOptionsFromJson.
        /// </summary>
        private TaskSettingsDownload ParseDownloadSettings(JObject taskObject, List<string> messages)
        {
            // A missing flag gives null here, so absent and false are both treated as disabled.
            bool? enabled = taskObject.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732506));
            if (enabled != true)
            {
                return null;
            }

            TaskSettingsDownload settings = new TaskSettingsDownload();
            // Active is set unconditionally because disabled tasks have already returned.
            settings.Active = true;

            // The as cast yields null both when the key is absent and when it holds a non-object,
            // and either case skips the whole URL filter section.
            JObject urlFilter = taskObject[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458641968)] as JObject;
            if (urlFilter != null)
            {
                JArray array = urlFilter[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458641985)] as JArray;
                if (array != null)
                {
                    // Array entries are flattened into one string joined by a fixed separator, so
                    // an array of two entries becomes first + separator + second, and an empty
                    // array gives an empty string.
                    settings.UrlPrefixes = string.Join(
                        dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458715271),
                        array.Select(token => token.ToString()));
                }

                array = urlFilter[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642003)] as JArray;
                if (array != null)
                {
                    settings.ExcludedUrlParts = string.Join(
                        dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458715271),
                        array.Select(token => token.ToString()));
                }
            }

            JObject fileFilter = taskObject[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458731572)] as JObject;
            if (fileFilter != null)
            {
                // Missing filter keys become empty strings rather than null, so later code gets a
                // string for every filter field present in this section.
                settings.FilterFileName = fileFilter.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642026)) ?? string.Empty;
                settings.FilterFileNameExclude = fileFilter.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642041)) ?? string.Empty;
                settings.FilterFileExtension = fileFilter.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458644538)) ?? string.Empty;
                settings.FilterFileExtensionExclude = fileFilter.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458644566)) ?? string.Empty;
            }

            JObject destination = taskObject[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645197)] as JObject;
            if (destination != null)
            {
                // Folder and file name pattern both pass through MigrateV3Placeholders, after a
                // null value has been replaced with an empty string.
                settings.DestinationFolder = MigrateV3Placeholders(destination.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645210)) ?? string.Empty);
                settings.FileNamePattern = MigrateV3Placeholders(destination.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458731897)) ?? string.Empty);

                // An absent key falls back to a fixed default string. One value selects Overwrite,
                // a second selects Skip, and any value matching neither ends up as AddNumber.
                string existsAction = destination.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645258)) ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645285);
                settings.FileExistsAction =
                    existsAction == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645296) ? FileExistsAction.Overwrite :
                    existsAction == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645312) ? FileExistsAction.Skip :
                    FileExistsAction.AddNumber;

                // Comparing with true makes a missing or null flag count as false.
                settings.DestinationFolderMustExist = destination.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645371)) == true;
                string statusValue = destination.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645412)) ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645460);
                // Success is chosen only on an exact match with one value; any other or missing
                // value gives Error.
                settings.ProcessStatusIfDestinationFolderNotExists = 
                    statusValue == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645464) ? TaskProcessStatus.Success : TaskProcessStatus.Error;

                settings.ParentFolderNameToStopAt = destination.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645486)) ?? string.Empty;
            }

            JObject copyOptions = taskObject[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458644659)] as JObject;
            if (copyOptions != null)
            {
                // Copy options are only replaced when the section exists, and the helper can add
                // entries to messages.
                settings.FileCopyOptions = GetFileCopyOptionsFromJson(copyOptions, messages);
            }

            JObject execution = taskObject[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458637800)] as JObject;
            if (execution != null)
            {
                // ExecutionOptions is created only when the run flag is true. Otherwise it keeps
                // its default, even if a program name is present.
                if (execution.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458644999)) == true)
                {
                    settings.ExecutionOptions = new ExecutionOptions()
                    {
                        RunProgram = true,
                        ProgramFilename = execution.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645008)) ?? string.Empty,
                        ProgramParameter = execution.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645038)) ?? string.Empty,
                        RunHidden = execution.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645061)) == true,
                        RunOnlyOnce = execution.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645077)) == true
                    };
                }
            }

            JObject errorOptions = taskObject[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642059)] as JObject;
            if (errorOptions != null)
            {
                // Error options are built whenever the section object exists, with a missing move
                // flag read as false and a missing folder as empty.
                settings.ErrorOptions = new ErrorOptionsFolderDidNotExist()
                {
                    MoveEmail = errorOptions.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458641157)) == true,
                    ErrorFolder = errorOptions.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642103)) ?? string.Empty
                };
            }

            return settings;
        }

        /// <summary>
        /// Builds database settings from a task object, or returns null when the same enable flag
        /// used for downloads is not true.
        /// </summary>
        private TaskSettingsSaveToDatabase ParseSaveToDatabaseSettings(JObject taskObject)
        {
            bool? enabled = taskObject.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732506));
            if (enabled != true)
            {
                return null;
            }

            TaskSettingsSaveToDatabase settings = new TaskSettingsSaveToDatabase();
            settings.Active = true;
            settings.ProcessInlineAttachments = taskObject.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645227)) == true;
            settings.RemoveHeaderFromMessageText = taskObject.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642113)) == true;

            // With no value, the fallback string is used. Only the string that also selects
            // Overwrite for downloads maps to Overwrite here; every other value, including the
            // fallback, gives Cancel.
            string entryExists = taskObject.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642147)) ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645312);
            settings.EntryExistsOption =
                entryExists == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458645296) ? TaskSettingsSaveToDatabase.EntryExistsOptions.Overwrite :
                TaskSettingsSaveToDatabase.EntryExistsOptions.Cancel;

            // The null-conditional index means that if the outer section is absent or not an
            // object, sqlServer is null and everything below is skipped.
            JObject sqlServer = (taskObject[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642171)] as JObject)?[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642194)] as JObject;
            if (sqlServer != null)
            {
                settings.SQLServerSettings.DatabaseName = sqlServer.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642218)) ?? string.Empty;
                settings.SQLServerSettings.TableName = sqlServer.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642245)) ?? string.Empty;

                JObject serverObject = sqlServer[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642261)] as JObject;
                // When the server object is missing, both names become empty strings instead of
                // failing.
                SQLServerInfo serverInfo = new SQLServerInfo()
                {
                    ServerName = serverObject?.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642278)) ?? string.Empty,
                    InstanceName = serverObject?.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642295)) ?? string.Empty
                };
                // Windows authentication is picked only on an exact match; a missing or different
                // value means SQL Server authentication.
                SQLServerSettings.Authentifications authentication = 
                    sqlServer.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642306)) == dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642329) ? SQLServerSettings.Authentifications.Windows : SQLServerSettings.Authentifications.SQLServer;
                // The user name is kept only for SQL Server authentication. Windows always uses an
                // empty name, which also leaves the user part out of the display name built below.
                string userName = 
                    authentication != SQLServerSettings.Authentifications.SQLServer ? string.Empty : 
                        sqlServer.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642345)) ?? string.Empty;

                // A connection is looked up or created only when serverInfo reports itself
                // configured; otherwise DatabaseConnectionId keeps its default.
                if (serverInfo.GetIsConfigured())
                {
                    // The connections list is a field, loaded once on first need and then reused
                    // by later calls on this importer.
                    if (oConnections == null)
                    {
                        oConnections = DatabaseConnections.Load();
                    }

                    // Reusing a connection that matches server, user and authentication keeps
                    // tasks that share a server from adding duplicate entries.
                    DatabaseConnection connection = oConnections.FindMatching(serverInfo, userName, authentication);
                    if (connection == null)
                    {
                        // A new entry gets a fresh Guid. Its display name is the server's full
                        // display name, plus the user name wrapped in two fixed strings when a
                        // user name is present.
                        connection = new DatabaseConnection()
                        {
                            Id = Guid.NewGuid(),
                            DisplayName = serverInfo.GetFullNameForDisplay() + (string.IsNullOrEmpty(userName) ? string.Empty : dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458716236) + userName + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458716179)),
                            ServerInfo = serverInfo,
                            Authentication = authentication,
                            UserName = userName,
                        };

                        oConnections.Add(connection);
                        // This flag records that the in-memory list now differs from what was
                        // loaded.
                        bConnectionsChanged = true;
                    }

                    // The settings store only the connection's Id, not the connection itself.
                    settings.SQLServerSettings.DatabaseConnectionId = connection.Id;
                }

                JObject columns = sqlServer[dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642360)] as JObject;
                if (columns != null)
                {
                    // Only columns already defined by MessageDataTable are visited, each looked up
                    // by its Identifier, so JSON keys with no matching column are ignored.
                    foreach (DBColumn column in settings.SQLServerSettings.MessageDataTable.GetColumns())
                    {
                        JObject columnObject = columns[column.Identifier] as JObject;
                        if (columnObject != null)
                        {
                            // A missing name or enabled value keeps the column's current value
                            // instead of clearing it.
                            column.Name = columnObject.Value<string>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732415)) ?? column.Name;
                            column.Enabled = columnObject.Value<bool?>(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458642391)) ?? column.Enabled;
                        }
                    }
                }
            }

            return settings;
        }
    }
}
