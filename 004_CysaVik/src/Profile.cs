using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Xml.Serialization;

namespace CysaVik;

/// <summary>
/// Root container for all Outlook Export & Print user profiles.
/// </summary>
public class Profile
{
  /// <summary>
  /// Current file format version written by this build.
  /// </summary>
  public const int cCurrentVersion = 8;

  /// <summary>
  /// The profile file format version.
  /// </summary>
  public int Version { get; set; } = 1;

  /// <summary>
  /// General profile settings.
  /// </summary>
  public General General { get; set; } = new General();

  /// <summary>
  /// The list of Outlook accounts to monitor.
  /// </summary>
  private List<MonitoredAccount> _monitoredAccounts = new List<MonitoredAccount>();

  /// <summary>
  /// Inclusion and exclusion filters.
  /// </summary>
  public FilterSet Filter { get; set; } = new FilterSet();

  /// <summary>
  /// The ordered list of export and print tasks.
  /// </summary>
  public Tasks Tasks { get; set; } = new Tasks();

  /// <summary>
  /// Paths to preview example files used for template preview and print preview.
  /// </summary>
  public List<string> ExampleFiles { get; set; } = new List<string>();

  /// <summary>
  /// Example email data for template preview and export result preview.
  /// </summary>
  public PreviewEmailData PreviewEmailData { get; set; } = new PreviewEmailData();

  /// <summary>
  /// Notification settings for email export result notifications.
  /// </summary>
  public NotificationSettings NotificationSettings { get; set; } = new NotificationSettings();

  /// <summary>
  /// Runtime status of the profile. Never serialized.
  /// </summary>
  [Newtonsoft.Json.JsonIgnore]
  public ProfileStatus Status { get; set; } = new ProfileStatus();

  public Profile()
  {
  }

  // TypeNameHandling is enabled so that Tasks.List can deserialize polymorphic TaskSettings
  // subclasses.
  private static readonly Newtonsoft.Json.JsonSerializerSettings _jsonSettings =
    new Newtonsoft.Json.JsonSerializerSettings
    {
      TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Auto,
      Formatting = Newtonsoft.Json.Formatting.Indented,
      Converters = { new Newtonsoft.Json.Converters.StringEnumConverter() }
    };

  /// <summary>
  /// The list of Outlook accounts to monitor. Always returns the internal list (even when empty)
  /// so callers can safely call .Add() without a null check; assigning null resets to empty.
  /// </summary>
  public List<MonitoredAccount> MonitoredAccounts
  {
    // Never returns null: the setter swaps a null assignment (for example an explicit null in
    // JSON) for a new empty list.
    get { return _monitoredAccounts; }
    set { _monitoredAccounts = value ?? new List<MonitoredAccount>(); }
  }

  /// <summary>
  /// Upgrades this profile to the current format version.
  /// Must be called after deserialization.
  /// Calls each version upgrade method in sequence until Version reaches cCurrentVersion,
  /// then applies the version independent fixups.
  /// </summary>
  public void UpgradeIfNeeded()
  {
    // The checks are sequential ifs, not else-ifs, so a version 1 profile runs through every later
    // step in one call. Each upgrade sets Version in a finally block, so the next check sees the
    // new value even when a step returns early or throws.
    if (this.Version == 1)
    {
      UpgradeToV2();
    }
    if (this.Version == 2)
    {
      UpgradeToV3();
    }
    if (this.Version == 3)
    {
      UpgradeToV4();
    }
    if (this.Version == 4)
    {
      UpgradeToV5();
    }
    if (this.Version == 5)
    {
      UpgradeToV6();
    }
    if (this.Version == 6)
    {
      UpgradeToV7();
    }
    if (this.Version == 7)
    {
      UpgradeToV8();
    }
    // These fixups run for every version, after the step upgrades, so they also repair profiles
    // that were already at the current version.
    EnsureForwardStoredMessageOrder();
    MigrateForwardLegacyAttachmentFilters();
    // A profile whose JSON lacks these objects or sets them to null gets empty defaults, so later
    // code can read the templates without null checks.
    if (NotificationSettings == null)
    {
      NotificationSettings = new NotificationSettings();
    }
    if (NotificationSettings.TemplateOnSuccess == null)
    {
      NotificationSettings.TemplateOnSuccess = new NotificationTemplate();
    }
    if (NotificationSettings.TemplateOnError == null)
    {
      NotificationSettings.TemplateOnError = new NotificationTemplate();
    }
    if (NotificationSettings.TemplateOnNoMatch == null)
    {
      NotificationSettings.TemplateOnNoMatch = new NotificationTemplate();
    }
    if (NotificationSettings.TemplateOnMissingAttachments == null)
    {
      NotificationSettings.TemplateOnMissingAttachments = new NotificationTemplate();
    }
    // Runs after the notification defaults and is idempotent, so running it again on an already
    // split profile changes nothing.
    SplitDynamicMoveCopyPaths();
  }

  /// <summary>
  /// Splits concatenated literal + &lt;Placeholder&gt; folder paths on MoveEmail and CopyEmail
  /// tasks into separate BaseFolder and DynamicSubFolder values.
  /// Handles both directions:
  /// forward merge — Base="ToFolder&lt;SenderAddress&gt;", Dynamic="";
  /// reverse merge — Base="", Dynamic="ToFolder&lt;SenderAddress&gt;".
  /// Idempotent: paths with no placeholder are left untouched, and a non-empty
  /// DynamicSubFolder is never overwritten even when the BaseFolder carries a
  /// placeholder.
  /// </summary>
  public void SplitDynamicMoveCopyPaths()
  {
    if (Tasks?.List == null)
    {
      return;
    }

    foreach (TaskSettings task in Tasks.List)
    {
      if (task is TaskSettingsMoveEmail move)
      {
        if (NeedsSplit(move.BaseFolder, move.DynamicSubFolder))
        {
          var (literal, dynamic) = FolderPathPlaceholderSplitter.Split(move.BaseFolder);
          move.BaseFolder = literal;
          move.DynamicSubFolder = dynamic;
        }
        else if (NeedsReverseSplit(move.BaseFolder, move.DynamicSubFolder))
        {
          var (literal, dynamic) = FolderPathPlaceholderSplitter.Split(move.DynamicSubFolder);
          move.BaseFolder = literal;
          move.DynamicSubFolder = dynamic;
        }
      }
      else if (task is TaskSettingsCopyEmail copy)
      {
        if (NeedsSplit(copy.BaseFolder, copy.DynamicSubFolder))
        {
          var (literal, dynamic) = FolderPathPlaceholderSplitter.Split(copy.BaseFolder);
          copy.BaseFolder = literal;
          copy.DynamicSubFolder = dynamic;
        }
        else if (NeedsReverseSplit(copy.BaseFolder, copy.DynamicSubFolder))
        {
          var (literal, dynamic) = FolderPathPlaceholderSplitter.Split(copy.DynamicSubFolder);
          copy.BaseFolder = literal;
          copy.DynamicSubFolder = dynamic;
        }
      }
    }

    // Forward case: the base folder holds a '<' and no dynamic part is set yet. A set
    // DynamicSubFolder is never overwritten.
    static bool NeedsSplit(string? baseFolder, string? dynamicSub)
    {
      return !string.IsNullOrEmpty(baseFolder)
        && baseFolder.IndexOf('<') >= 0
        && string.IsNullOrEmpty(dynamicSub);
    }

    // Reverse case: the base is empty and the dynamic part holds a '<' after at least one
    // character. The "> 0" skips values that start with '<', which are already pure placeholders
    // and have no literal prefix to move.
    static bool NeedsReverseSplit(string? baseFolder, string? dynamicSub)
    {
      return string.IsNullOrEmpty(baseFolder)
        && !string.IsNullOrEmpty(dynamicSub)
        && dynamicSub.IndexOf('<') > 0;
    }
  }

  /// <summary>
  /// Lets every Forward task migrate its legacy attachment filter settings.
  /// Runs from UpgradeIfNeeded for every profile version. Returns the number of
  /// tasks migrated.
  /// </summary>
  public int MigrateForwardLegacyAttachmentFilters()
  {
    int migrated = 0;
    if (Tasks?.List == null)
    {
      return migrated;
    }
    foreach (TaskSettings t in Tasks.List)
    {
      // MigrateLegacyAttachmentFilter returns true only for tasks it changed, so the count
      // reflects actual migrations.
      if (t is TaskSettingsForward forward && forward.MigrateLegacyAttachmentFilter())
      {
        migrated++;
      }
    }
    return migrated;
  }

  /// <summary>
  /// Makes sure every Forward task that forwards the stored message is preceded by an
  /// active Save Email task. When no active Save Email task precedes such a Forward task,
  /// the first active Save Email task following it is moved directly in front of it.
  /// Runs from UpgradeIfNeeded for every profile version.
  /// </summary>
  public void EnsureForwardStoredMessageOrder()
  {
    if (Tasks?.List == null)
    {
      return;
    }

    List<TaskSettings> list = Tasks.List;
    for (int i = 0; i < list.Count; i++)
    {
      if (list[i] is TaskSettingsForward forward && forward.ForwardStoredMessage)
      {
        bool saveBefore = false;
        // Any active Save Email task anywhere before the Forward task is enough; it need not be
        // directly adjacent.
        for (int p = 0; p < i; p++)
        {
          if (list[p] is TaskSettingsSaveEmail save && save.Active)
          {
            saveBefore = true;
            break;
          }
        }
        if (!saveBefore)
        {
          for (int n = i + 1; n < list.Count; n++)
          {
            if (list[n] is TaskSettingsSaveEmail save && save.Active)
            {
              TaskSettings saveTask = list[n];
              // Removing at n > i and inserting at i moves the Save task in front of the Forward
              // task. The Forward task shifts to i + 1.
              list.RemoveAt(n);
              list.Insert(i, saveTask);
              // Skips past the shifted Forward task so the loop doesn't test it again. Example:
              // [Fwd, X, Save] becomes [Save, Fwd, X], and i goes from 0 to 1.
              i++;
              break;
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// V2 profile upgrade: converts combined "Print" (V2) tasks into separate
  /// PrintMessage and/or PrintAttachments (V3) tasks.
  /// Called when Version == 1.
  /// Updates Version to 2 even if no print tasks are found.
  /// </summary>
  private void UpgradeToV2()
  {
    // The finally block marks the version as upgraded even if the conversion throws, so a failing
    // step is never retried and the upgrade chain can't loop.
    try
    {
      ConvertLegacyPrintTasks();
    }
    finally
    {
      Version = 2;
    }
  }

  /// <summary>
  /// V3 profile upgrade: normalizes every monitored folder path.
  /// Called when Version == 2.
  /// </summary>
  private void UpgradeToV3()
  {
    try
    {
      NormalizeMonitoredFolderPaths();
    }
    finally
    {
      Version = 3;
    }
  }

  private void NormalizeMonitoredFolderPaths()
  {
    if (MonitoredAccounts == null)
    {
      return;
    }
    foreach (MonitoredAccount account in MonitoredAccounts)
    {
      if (account?.Folders != null)
      {
        for (int i = 0; i < account.Folders.Count; i++)
        {
          MonitoredFolder folder = account.Folders[i];
          if (folder != null)
          {
            // Each folder is written back in place; null folders and accounts without a folder
            // list are skipped.
            folder.Path = ProfileImporterV3.NormalizeOutlookFolderPath(folder.Path);
          }
        }
      }
    }
  }

  /// <summary>
  /// V4 profile upgrade: moves the account level IncludingSubFolders flag down to every
  /// monitored folder of that account and resets it on the account.
  /// Called when Version == 3.
  /// </summary>
  private void UpgradeToV4()
  {
    try
    {
      if (MonitoredAccounts == null)
      {
        // This return still passes through the finally block, so Version becomes 4 even with no
        // accounts.
        return;
      }
      foreach (MonitoredAccount account in MonitoredAccounts)
      {
        if (account?.Folders != null && account.IncludingSubFolders)
        {
          foreach (MonitoredFolder folder in account.Folders)
          {
            if (folder != null)
            {
              folder.IncludingSubFolders = true;
            }
          }
          // Reset only after the flag has moved to the folders, so the account no longer carries
          // it. Accounts with the flag but no folder list keep it.
          account.IncludingSubFolders = false;
        }
      }
    }
    finally
    {
      Version = 4;
    }
  }

  /// <summary>
  /// V5 profile upgrade: resets the legacy default print margins 100/100/100/100 of
  /// PrintMessage and PrintAttachments tasks to 50/50/50/50. Any other value is kept.
  /// Called when Version == 4.
  /// </summary>
  private void UpgradeToV5()
  {
    try
    {
      if (Tasks?.List == null)
      {
        return;
      }
      foreach (TaskSettings task in Tasks.List)
      {
        if (task is TaskSettingsPrintMessage message)
        {
          ResetLegacyDefaultMargins(message.MessagePrintSettings);
          // The continue keeps a task from being handled by both branches.
          continue;
        }
        if (task is TaskSettingsPrintAttachments attachments)
        {
          ResetLegacyDefaultMargins(attachments.AttachmentPrintSettings);
        }
      }
    }
    finally
    {
      Version = 5;
    }
  }

  /// <summary>
  /// V6 profile upgrade: decrypts the zip passwords stored in the V3 format
  /// on SaveAttachments, PrintAttachments, Print and Forward tasks.
  /// Called when Version == 5.
  /// </summary>
  private void UpgradeToV6()
  {
    try
    {
      if (Tasks?.List == null)
      {
        return;
      }
      foreach (TaskSettings task in Tasks.List)
      {
        if (task is TaskSettingsSaveAttachments saveAttachments)
        {
          if (saveAttachments.ZipOptions != null)
          {
            saveAttachments.ZipOptions.Password = ProfileImporterV3.DecryptV3ZipPassword(saveAttachments.ZipOptions.Password);
          }
        }
        else if (task is TaskSettingsPrintAttachments printAttachments)
        {
          if (printAttachments.ZipOptions != null)
          {
            printAttachments.ZipOptions.Password = ProfileImporterV3.DecryptV3ZipPassword(printAttachments.ZipOptions.Password);
          }
        }
        else if (task is TaskSettingsPrint print)
        {
          if (print.ZipOptions != null)
          {
            print.ZipOptions.Password = ProfileImporterV3.DecryptV3ZipPassword(print.ZipOptions.Password);
          }
        }
        else if (task is TaskSettingsForward forward)
        {
          // A failing Forward password read or decrypt is swallowed, so one bad task can't stop
          // the other tasks from being upgraded.
          try
          {
            string storedPassword = forward.GetZipPassword();
            string decryptedPassword = ProfileImporterV3.DecryptV3ZipPassword(storedPassword);
            // SetZipPassword is called only when decryption changed the value, so passwords that
            // were never in the V3 form are left as stored.
            if (decryptedPassword != storedPassword)
            {
              forward.SetZipPassword(decryptedPassword);
            }
          }
          catch
          {
          }
        }
      }
    }
    finally
    {
      Version = 6;
    }
  }

  /// <summary>
  /// V7 profile upgrade: stores the zip passwords of SaveAttachments, PrintAttachments
  /// and Print tasks in encrypted form.
  /// Called when Version == 6.
  /// </summary>
  private void UpgradeToV7()
  {
    try
    {
      if (Tasks?.List == null)
      {
        return;
      }
      foreach (TaskSettings task in Tasks.List)
      {
        if (task is TaskSettingsSaveAttachments saveAttachments)
        {
          MigrateZipPasswordToEncrypted(saveAttachments.ZipOptions);
        }
        else if (task is TaskSettingsPrintAttachments printAttachments)
        {
          MigrateZipPasswordToEncrypted(printAttachments.ZipOptions);
        }
        else if (task is TaskSettingsPrint print)
        {
          MigrateZipPasswordToEncrypted(print.ZipOptions);
        }
      }
    }
    finally
    {
      Version = 7;
    }
  }

  /// <summary>
  /// V8 profile upgrade: switches off the no-match notification and resets its
  /// recipients and template.
  /// Called when Version == 7.
  /// </summary>
  private void UpgradeToV8()
  {
    try
    {
      if (NotificationSettings == null)
      {
        return;
      }
      // This runs before the TemplateOnNoMatch default in UpgradeIfNeeded, so the template
      // replaced here is kept afterwards.
      NotificationSettings.NotifyOnNoMatch = false;
      NotificationSettings.RecipientsOnNoMatch = string.Empty;
      NotificationSettings.TemplateOnNoMatch = new NotificationTemplate();
    }
    finally
    {
      Version = 8;
    }
  }

  private static void MigrateZipPasswordToEncrypted(ZipOptions? zipOptions)
  {
    // Null options and empty passwords are left as they are, so no empty value is run through
    // SetPassword.
    if (zipOptions == null || string.IsNullOrEmpty(zipOptions.Password))
    {
      return;
    }
    // The plain Password value is handed to SetPassword, which stores it in encrypted form.
    zipOptions.SetPassword(zipOptions.Password);
  }

  /// <summary>
  /// Replaces the exact legacy default margins 100/100/100/100 with 50/50/50/50.
  /// </summary>
  private static void ResetLegacyDefaultMargins(PrintSettings? printSettings)
  {
    if (printSettings == null)
    {
      return;
    }
    // Only the exact 100/100/100/100 set is reset. A profile where even one side differs, for
    // example 100/100/100/80, keeps all of its margins.
    if (printSettings.MarginLeft == 100
        && printSettings.MarginRight == 100
        && printSettings.MarginTop == 100
        && printSettings.MarginBottom == 100)
    {
      printSettings.MarginLeft = 50;
      printSettings.MarginRight = 50;
      printSettings.MarginTop = 50;
      printSettings.MarginBottom = 50;
    }
  }

  /// <summary>
  /// Checks the destination folders and copy destinations of SaveAttachments, SaveEmail
  /// and Download tasks with PathSafetyValidator and returns one warning line per
  /// suspicious path. Has no side effects.
  /// </summary>
  public List<string> CollectPathWarnings()
  {
    var warnings = new List<string>();
    if (Tasks?.List == null)
    {
      return warnings;
    }
    foreach (TaskSettings task in Tasks.List)
    {
      // The runtime type name is used in the warning label, so subclasses report their own name.
      string taskType = task.GetType().Name;
      if (task is TaskSettingsSaveAttachments saveAttachments)
      {
        AddIfSuspicious(taskType + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732050), saveAttachments.DestinationFolder);
        if (saveAttachments.FileCopyOptions?.Destinations != null)
        {
          foreach (string destinationFolder in saveAttachments.FileCopyOptions.Destinations)
          {
            AddIfSuspicious(taskType + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732075), destinationFolder);
          }
        }
      }
      else if (task is TaskSettingsSaveEmail saveEmail)
      {
        AddIfSuspicious(taskType + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732050), saveEmail.DestinationFolder);
        if (saveEmail.FileCopyOptions?.Destinations != null)
        {
          foreach (string destinationFolder in saveEmail.FileCopyOptions.Destinations)
          {
            AddIfSuspicious(taskType + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732075), destinationFolder);
          }
        }
      }
      else if (task is TaskSettingsDownload download)
      {
        AddIfSuspicious(taskType + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732050), download.DestinationFolder);
        if (download.FileCopyOptions?.Destinations != null)
        {
          foreach (string destinationFolder in download.FileCopyOptions.Destinations)
          {
            AddIfSuspicious(taskType + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458732075), destinationFolder);
          }
        }
      }
    }
    return warnings;

    void AddIfSuspicious(string label, string? path)
    {
      // Validate returns null for a path it accepts. Any non-null result becomes one warning line.
      string? warning = PathSafetyValidator.Validate(path);
      if (warning != null)
      {
        warnings.Add(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458717787)
          + (General?.Name ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458709121))
          + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719940)
          + label
          + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458717795)
          + warning);
      }
    }
  }

  /// <summary>
  /// V2 profile backward compatibility: converts a combined Print task into separate
  /// PrintMessage and/or PrintAttachments V3 tasks.
  /// Each combined Print task generates up to 2 replacement tasks:
  ///   - PrintMessageTask: when PrintMessage==true
  ///   - PrintAttachmentsTask: when PrintAttachments==true
  /// Order preserved: PrintMessageTask(if message) then PrintAttachmentsTask(if attachments).
  /// Called from UpgradeToV2() when Version == 1.
  /// </summary>
  private void ConvertLegacyPrintTasks()
  {
    if (Tasks?.List == null)
    {
      return;
    }
    // ToList takes a snapshot first, because the loop removes and inserts items in Tasks.List.
    foreach (TaskSettingsPrint legacyPrint in Tasks.List.OfType<TaskSettingsPrint>().ToList())
    {
      // The position is looked up again on each pass, because earlier replacements may have
      // shifted indexes.
      int position = Tasks.List.IndexOf(legacyPrint);
      // The legacy task is removed even when both flags are false. In that case it disappears
      // without a replacement.
      Tasks.List.Remove(legacyPrint);
      if (legacyPrint.PrintMessage)
      {
        var printMessageTask = new TaskSettingsPrintMessage
        {
          Active = legacyPrint.Active,
          PrinterDefinitionId = legacyPrint.PrinterDefinitionId,
          MessagePrintSettings = legacyPrint.MessagePrintSettings,
          UseCustomMessageFontSettings = legacyPrint.UseCustomMessageFontSettings,
          MessageFontSettings = legacyPrint.MessageFontSettings
        };
        Tasks.List.Insert(position, printMessageTask);
        // Moves the insert point past the message task, so the attachments task lands right after
        // it, in the original slot.
        position++;
      }
      if (legacyPrint.PrintAttachments)
      {
        var printAttachmentsTask = new TaskSettingsPrintAttachments
        {
          Active = legacyPrint.Active,
          PrinterDefinitionId = legacyPrint.PrinterDefinitionId,
          AttachmentPrintSettings = legacyPrint.AttachmentPrintSettings,
          PlainTextFontSettings = legacyPrint.PlainTextFontSettings,
          AttachmentFilter = legacyPrint.AttachmentFilter,
          InlineAttachmentFilter = legacyPrint.InlineAttachmentFilter,
          ZipOptions = legacyPrint.ZipOptions,
          ProcessInlineAttachments = legacyPrint.ProcessInlineAttachments
        };
        Tasks.List.Insert(position, printAttachmentsTask);
      }
    }
  }

  /// <summary>
  /// Serializes the profile to JSON, preserving enum values as strings
  /// and enabling polymorphic task type serialization via TypeNameHandling.Auto.
  /// </summary>
  /// <returns>JSON string representation of this profile.</returns>
  public string SerializeToJson()
  {
    return Newtonsoft.Json.JsonConvert.SerializeObject(this, _jsonSettings);
  }

  /// <summary>
  /// Deserializes a profile from a JSON string.
  /// </summary>
  /// <param name="json">JSON string to deserialize.</param>
  /// <returns>Deserialized Profile instance, or null if deserialization fails.</returns>
  public static Profile? DeserializeFromJson(string json)
  {
    // Checked before deserializing because TypeNameHandling.Auto lets "$type" choose the type that
    // gets built. Any other type makes this throw instead of returning null.
    EnsureProfileTypeNames(json);
    return Newtonsoft.Json.JsonConvert.DeserializeObject<Profile>(json, _jsonSettings);
  }

  /// <summary>
  /// Accepts only "$type" names of TaskSettings types or of types from the profile assembly.
  /// </summary>
  private static void EnsureProfileTypeNames(string json)
  {
    if (json == null)
    {
      return;
    }
    using var reader = new Newtonsoft.Json.JsonTextReader(new StringReader(json));
    // Scans the whole token stream, so "$type" names at any nesting depth are checked.
    while (reader.Read())
    {
      if (reader.TokenType == Newtonsoft.Json.JsonToken.PropertyName
          && (reader.Value as string) == "$type"
          && reader.Read())
      {
        string? typeName = reader.Value as string;
        // With throwOnError false, an unknown or unloadable name gives null and is rejected below,
        // just like an empty name.
        Type? type = string.IsNullOrEmpty(typeName) ? null : Type.GetType(typeName, false);
        if (type == null
            || !(typeof(TaskSettings).IsAssignableFrom(type) || type.Assembly == typeof(Profile).Assembly))
        {
          throw new Newtonsoft.Json.JsonSerializationException("Type is not allowed in a profile: " + typeName);
        }
      }
    }
  }

  /// <summary>
  /// Overwrites the serialized settings of this instance with those of the profile
  /// deserialized from the given JSON, keeping this instance itself. Version and Status
  /// are left untouched.
  /// </summary>
  public void RestoreFromJson(string json)
  {
    // Exceptions from the type check or from deserializing propagate, and this instance stays
    // unchanged. A null result is ignored.
    Profile? source = DeserializeFromJson(json);
    if (source == null)
    {
      return;
    }
    // Assigns references from the freshly deserialized source, so nothing is shared with other
    // profiles. UpgradeIfNeeded isn't called here.
    General = source.General;
    MonitoredAccounts = source.MonitoredAccounts;
    Filter = source.Filter;
    Tasks = source.Tasks;
    ExampleFiles = source.ExampleFiles;
    PreviewEmailData = source.PreviewEmailData;
    NotificationSettings = source.NotificationSettings;
  }
}
