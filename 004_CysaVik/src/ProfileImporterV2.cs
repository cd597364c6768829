/*
 * Converts V2 configuration JSON (a bare profile array, or an object that holds one under the
 * Profiles key) into V3 Profile objects and a matching list of new email accounts. Import parses
 * the text once and calls CollectDistinctAccountSourcePaths over all profiles to build one
 * case-insensitive map from account name to a new Guid. It creates one EmailAccountSettings per
 * map entry, then runs each profile through ConvertProfile, which hands each V2 section to its own
 * Convert method. The same map is passed down so that monitored accounts and move/copy tasks carry
 * the Guids of the created accounts. Errors become warnings: a failing profile is skipped, while a
 * parse error fails the whole import.
 */
using Newtonsoft.Json.Linq;

namespace CysaVik;

/// <summary>
/// Importiert Konfigurationsprofile aus V2-JSON-Daten in das neue V3-Profil-Modell.
/// </summary>
public class ProfileImporterV2
{
  
  #region Public

  /// <summary>
  /// Erstellt einen neuen <see cref="ProfileImporterV2"/>.
  /// </summary>
  public ProfileImporterV2() { }

  /// <summary>
  /// Importiert ein V2-JSON (Settings-Objekt oder Profil-Array) in neue Profile.
  /// </summary>
  /// <param name="v2Json">Inhalt einer V2-Settings- oder Profil-Export-JSON.</param>
  /// <returns>Ein <see cref="ProfileImportResult"/> mit erfolgreich importierten Profilen.</returns>
  public ProfileImportResult Import(string v2Json)
  {
    // The result gathers warnings, created accounts and imported profiles, and it is returned on
    // every path, including failures.
    var result = new ProfileImportResult();

    // Any exception not caught further down, such as malformed JSON, ends in the outer catch and
    // sets the status to Failed with the exception message.
    try
    {
      // Akzeptiert sowohl ein nacktes Profil-Array als auch ein Settings-Objekt mit "Profiles"-Array
      var parsed = JToken.Parse(v2Json);

      JArray? profileArray;
      if (parsed is JArray directArray)
      {
        profileArray = directArray;
      }
      else if (parsed is JObject settingsObject)
      {
        // A missing Profiles key or a non-array value yields null through the as-cast and is
        // reported like a file without profiles.
        profileArray = settingsObject[V2StaticClassV3.Profiles] as JArray;
        if (profileArray == null)
        {
          result.Warnings.Add(SharedGlobalStrings.Import_KeineProfileInV2Datei);
          result.ImportStatus = ProfileImportResult.ImportStatuses.Failed;
          return result;
        }
      }
      else
      {
        // Reached for JSON that parses to a plain value, for example the text 42, which is neither
        // an array nor an object.
        result.Warnings.Add(SharedGlobalStrings.Import_KeineProfileInV2Datei);
        result.ImportStatus = ProfileImportResult.ImportStatuses.Failed;
        return result;
      }

      // Eindeutige Konto-Quellpfade einmal sammeln -- Outlook-Konten, die in einem Profil
      // referenziert werden, als E-Mail-Konten anlegen.
      var deduplicatedSourcePaths = CollectDistinctAccountSourcePaths(profileArray);
      // The account Ids are the map's Guids, so EmailAccountId values set later on monitored
      // accounts and move/copy tasks point to these accounts. The accounts are added before any
      // profile is converted, so they stay in the result even when every profile then fails and
      // the status ends as Failed.
      result.CreatedEmailAccounts.AddRange(deduplicatedSourcePaths.Select(kvp => new EmailAccountSettings
      {
        Id = kvp.Value,
        DisplayName = kvp.Key,
        // Konten mit typischer Microsoft-365-Domäne als Graph-Konto vorbelegen, die übrigen als IMAP.
        ProviderType = Microsoft365AccountHeuristic.LooksLikeMicrosoft365Account(kvp.Key)
          ? EmailProviderType.Graph
          : EmailProviderType.Imap
      }).ToList());

      // The cast to JObject cannot throw here, because CollectDistinctAccountSourcePaths already
      // walked the same array with the same cast.
      foreach (JObject v2Profile in profileArray)
      {
        try
        {
          // The shared warnings list is passed in so that each section converter can add its own
          // hints while the profile is being built.
          var newProfile = ConvertProfile(v2Profile, deduplicatedSourcePaths, result.Warnings);
          if (newProfile != null)
          {
            // Jeden Ordnerpfad-Warnhinweis pro Profil zu den Importergebnis-Warnungen anhängen
            result.Warnings.AddRange(newProfile.CollectPathWarnings());
            result.ImportedProfiles.Add(newProfile);
          }
        }
        catch (Exception profileException)
        {
          // Only this profile is dropped. Warnings it added before the exception stay in the list.
          result.Warnings.Add(string.Format(SharedGlobalStrings.Import_ProfilKonvertierungFehlgeschlagen, profileException.Message));
        }
      }

      // Success needs at least one imported profile. Warnings never lower the status, so a result
      // can be Success with many warnings.
      result.ImportStatus = result.ImportedProfiles.Count > 0
        ? ProfileImportResult.ImportStatuses.Success
        : ProfileImportResult.ImportStatuses.Failed;
    }
    catch (Exception exception)
    {
      result.Warnings.Add(string.Format(SharedGlobalStrings.Import_V2ImportFehler, exception.Message));
      result.ImportStatus = ProfileImportResult.ImportStatuses.Failed;
    }

    return result;
  }

  #endregion
  #region Private

  /// <summary>
  /// Dedupliziert Quell-/Ordnerpfade referenzierende Outlook-Konten aus allen Profilen und erstellt Pfad-zu-GUID-Zuordnung.
  /// </summary>
  private Dictionary<string, Guid> CollectDistinctAccountSourcePaths(JArray profileArray)
  {
    var accountPathMap = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);

    // A profile element that is not a JSON object throws InvalidCastException here. Import catches
    // it in its outer catch, so the whole import fails before any account or profile is created.
    foreach (JObject profile in profileArray)
    {
      // MonitoredAccounts
      var monitoredAccountsArray = profile[V2StaticClassV3.Monitoring]?[V2StaticClassV3.MonitoredAccounts] as JArray;
      if (monitoredAccountsArray != null)
      {
        foreach (var monitoredAccountElement in monitoredAccountsArray)
        {
          // Every monitored folder path is offered. Repeated paths are merged through the
          // case-insensitive map.
          ProfileImporterV3.AddAccountFromOutlookPath(accountPathMap, monitoredAccountElement?.ToString());
        }
      }

      // Verschiebe- und Kopierziele
      var moveTo = profile[V2StaticClassV3.MoveTo] as JObject;
      if (moveTo != null)
      {
        // EMail and ToFolder are the fields ConvertMoveEmail later reads as move and copy
        // destinations, so each destination account gets an entry and a Guid here.
        ProfileImporterV3.AddAccountFromOutlookPath(accountPathMap, moveTo.Value<string>(V2StaticClassV3.EMail));
        ProfileImporterV3.AddAccountFromOutlookPath(accountPathMap, moveTo.Value<string>(V2StaticClassV3.ToFolder));
      }
    }

    return accountPathMap;
  }

  /// <summary>
  /// Teilt einen V2-Ordnerpfad (<c>&lt;konto&gt;\&lt;ordner&gt;</c>) in
  /// <c>(accountDisplayName, folderPath)</c> auf.
  /// Bsp.: <c>"xy@domain.example\Inbox\SubFolder"</c> → <c>("xy@domain.example", "Inbox/SubFolder")</c>.
  /// Der Ordnerteil wird über <see cref="ProfileImporterV3.NormalizeOutlookFolderPath(string?)"/> normalisiert
  /// und bei Bedarf mit dem Inbox-Präfix versehen.
  /// </summary>
  public static (string AccountDisplayName, string FolderPath) ParseV2FolderPath(string v2Path)
  {
    // Null, empty or whitespace input gives two empty strings. ConvertProfile skips entries whose
    // account name is empty.
    if (string.IsNullOrWhiteSpace(v2Path))
    {
      return (string.Empty, string.Empty);
    }

    // Führende Backslashes entfernen
    var trimmedPath = v2Path.TrimStart('\\');

    var backslashIndex = trimmedPath.IndexOf('\\');
    // A path such as "acc" has no folder part and returns ("acc", "").
    if (backslashIndex < 0)
    {
      // Kein Ordneranteil nach dem Konto
      return (trimmedPath, string.Empty);
    }

    var accountDisplayName = trimmedPath[..backslashIndex];
    var folderPath = trimmedPath[(backslashIndex + 1)..].Replace('\\', '/');

    // Normalization runs first, so the Inbox prefix check sees the normalized path.
    folderPath = ProfileImporterV3.NormalizeOutlookFolderPath(folderPath);
    folderPath = ProfileImporterV3.EnsureInboxNamespaceForCustomFolder(folderPath);

    return (accountDisplayName, folderPath);
  }

  /// <summary>
  /// Konvertiert V2-Profildaten in neue V3-Profilmodell.
  /// </summary>
  private Profile? ConvertProfile(JObject v2Profile, Dictionary<string, Guid> accountPathMap, List<string> warnings)
  {
    var profile = new Profile();

    // Generelles
    profile.General.Id = v2Profile.Value<int?>(V2StaticClassV3.Id) ?? 0;
    profile.General.Active = v2Profile.Value<bool?>(V2StaticClassV3.Active) ?? true;
    profile.General.Name = v2Profile.Value<string?>(V2StaticClassV3.Name) ?? SharedGlobalStrings.Import_DefaultProfilName;
    profile.General.Comment = v2Profile.Value<string?>(V2StaticClassV3.Comment) ?? "";
    // V2 data provides no creation time here, so the import time in UTC is used.
    profile.General.CreationTime = DateTime.UtcNow;

    var stopAfter = v2Profile.Value<bool?>(V2StaticClassV3.StopProcessingAfterApplying);
    // The V3 default for StopProcessingAfterApplying is only replaced when the key is present with
    // a bool value.
    if (stopAfter.HasValue)
    {
      profile.General.StopProcessingAfterApplying = stopAfter.Value;
    }

    // Abarbeitungs-Farbe aus Hex-Wert, falls vorhanden
    var colorHint = v2Profile.Value<string?>(V2StaticClassV3.ColorHint);
    if (!string.IsNullOrEmpty(colorHint))
    {
      try
      {
        // The parsed color is written back as "#RRGGBB" and any alpha is dropped. For example
        // "#FF8000" gives R=255, G=128, B=0 and so "#FF8000".
        var parsedColor = System.Drawing.ColorTranslator.FromHtml(colorHint);
        profile.General.Color = $"#{parsedColor.R:X2}{parsedColor.G:X2}{parsedColor.B:X2}";
      }
      catch
      {
        // Hex-Parsen fehlgeschlagen, Versuch benannter Farbenname
        try
        {
          var namedColor = System.Drawing.Color.FromName(colorHint);
          // Color.FromName returns a color with all-zero ARGB for unknown names, so A greater than
          // 0 accepts only known names. Otherwise Color keeps its default.
          if (namedColor.A > 0) // Bekannte Farbe
          {
            profile.General.Color = $"#{namedColor.R:X2}{namedColor.G:X2}{namedColor.B:X2}";
          }
        }
        catch { /* Leer belassen */ }
      }
    }

    // Überwachung
    var monitoring = v2Profile[V2StaticClassV3.Monitoring] as JObject;
    if (monitoring != null)
    {
      var monitoredAccountsArray = monitoring[V2StaticClassV3.MonitoredAccounts] as JArray;
      // A single IncludeSubFolders value from V2 is applied to every monitored folder of the
      // profile.
      var includeSubFolders = monitoring.Value<bool?>(V2StaticClassV3.IncludeSubFolders) ?? false;
      // An empty or missing array adds no monitored accounts and no assignment warning.
      if (monitoredAccountsArray != null && monitoredAccountsArray.Count > 0)
      {
        // Ordnerpfade je Konto gruppieren
        var foldersByAccount = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        foreach (var srcToken in monitoredAccountsArray)
        {
          var (accountDisplayName, folderPath) = ParseV2FolderPath(srcToken.ToString());

          if (!string.IsNullOrEmpty(accountDisplayName))
          {
            // The account entry is created even when its path has no folder part, which gives a
            // MonitoredAccount with an empty Folders list.
            if (!foldersByAccount.ContainsKey(accountDisplayName))
            {
              foldersByAccount[accountDisplayName] = new List<string>();
            }

            if (!string.IsNullOrEmpty(folderPath))
            {
              foldersByAccount[accountDisplayName].Add(folderPath);
            }
          }
        }

        foreach (var accountFolders in foldersByAccount)
        {
          var accountEntry = new MonitoredAccount
          {
            Folders = accountFolders.Value.Select(folder => new MonitoredFolder(folder, includeSubFolders)).ToList()
          };

          // If the account name is not in the map, EmailAccountId keeps the MonitoredAccount
          // default.
          if (accountPathMap != null && accountPathMap.ContainsKey(accountFolders.Key))
          {
            accountEntry.EmailAccountId = accountPathMap[accountFolders.Key];
          }

          profile.MonitoredAccounts.Add(accountEntry);
        }

        // Added once per profile that has monitored paths, whether or not the accounts were found
        // in the map.
        warnings.Add(string.Format(SharedGlobalStrings.Import_OrdnerpfadeKontoZuweisung, profile.General.Name));
      }
    }

    // E-Mail filters
    var emailFilter = v2Profile[V2StaticClassV3.EMailFilter] as JObject;
    if (emailFilter != null)
    {
      // Filter criteria are appended in a fixed order: the seven text fields, then the attachment
      // name.
      ConvertFilter(emailFilter, profile, warnings);
    }

    // Benachrichtigungen
    var notify = v2Profile[V2StaticClassV3.Notify] as JObject;
    if (notify != null)
    {
      ConvertNotification(notify, profile);
    }

    // E-Mail verschieben (Move)
    var moveTo = v2Profile[V2StaticClassV3.MoveTo] as JObject;
    if (moveTo != null)
    {
      ConvertMoveEmail(moveTo, profile, accountPathMap, warnings);
    }

    // Anhänge speichern
    var saveAttachments = v2Profile[V2StaticClassV3.SaveAttachments] as JObject;
    // Save-attachments, save-email, print and HTTP sections are converted only when their Active
    // value is exactly true. A missing or false Active skips them without a warning.
    if (saveAttachments != null && saveAttachments.Value<bool?>(V2StaticClassV3.Active) == true)
    {
      ConvertSaveAttachments(saveAttachments, profile, warnings);
    }

    // E-Mail speichern
    var saveEmail = v2Profile[V2StaticClassV3.SaveEmail] as JObject;
    if (saveEmail != null && saveEmail.Value<bool?>(V2StaticClassV3.Active) == true)
    {
      ConvertSaveEmail(saveEmail, profile, warnings);
    }

    // Drucken: muss manuell konfiguriert werden
    var print = v2Profile[V2StaticClassV3.Print] as JObject;
    // Print settings create no task, only a warning telling the user to set them up by hand.
    if (print != null && print.Value<bool?>(V2StaticClassV3.Active) == true)
    {
      warnings.Add(string.Format(SharedGlobalStrings.Import_DruckaufgabeManuellKonfigurieren, profile.General.Name));
    }

    // HTTP-Bestätigung
    var http = v2Profile[V2StaticClassV3.Http] as JObject;
    if (http != null && http.Value<bool?>(V2StaticClassV3.Active) == true)
    {
      ConvertHttpConfirmation(http, profile);
    }

    // Tasks are in the order their sections are handled above: move-section tasks first, then
    // saving, then confirmation.
    return profile;
  }

  /// <summary>
  /// Konvertiert V2-E-Mail-filter in Filter.Criteria-Listen (v2E-Mail-Filter).
  /// </summary>
  private void ConvertFilter(JObject v2EmailFilter, Profile profile, List<string> warnings)
  {
    // Nachrichten-Regeln
    ConvertFilterString(
      v2EmailFilter,
      profile,
      V2StaticClassV3.Subject,
      V2StaticClassV3.MatchingType,
      FilterProperty.Subject);

    // Each call pairs a text key with its own matching-type key. The subject call above is the
    // only one that uses the plain MatchingType key.
    ConvertFilterString(
      v2EmailFilter,
      profile,
      V2StaticClassV3.SenderName,
      V2StaticClassV3.MatchingTypeSenderName,
      FilterProperty.SenderName);

    ConvertFilterString(
      v2EmailFilter,
      profile,
      V2StaticClassV3.SenderMailAddress,
      V2StaticClassV3.MatchingTypeSenderMailAddress,
      FilterProperty.SenderAddress);

    ConvertFilterString(
      v2EmailFilter,
      profile,
      V2StaticClassV3.RecipientName,
      V2StaticClassV3.MatchingTypeRecipientName,
      FilterProperty.RecipientName);

    ConvertFilterString(
      v2EmailFilter,
      profile,
      V2StaticClassV3.RecipientMailAddress,
      V2StaticClassV3.MatchingTypeRecipientMailAddress,
      FilterProperty.RecipientAddress);

    ConvertFilterString(
      v2EmailFilter,
      profile,
      V2StaticClassV3.MessageBody,
      V2StaticClassV3.MatchingTypeMessageBody,
      FilterProperty.Body);

    ConvertFilterString(
      v2EmailFilter,
      profile,
      V2StaticClassV3.MessageHeader,
      V2StaticClassV3.MatchingTypeMessageHeader,
      FilterProperty.MessageHeader);

    // Anhang
    var attachmentFileName = v2EmailFilter.Value<string>(V2StaticClassV3.AttachmentFilename) ?? string.Empty;
    var matchingTypeAttachment = v2EmailFilter.Value<string>(V2StaticClassV3.MatchingTypeAttachmentFilename) ?? string.Empty;
    if (!string.IsNullOrEmpty(attachmentFileName))
    {
      profile.Filter.Criteria.Add(new FilterCriteria
      {
        Active = true,
        Property = FilterProperty.AttachmentName,
        Operator = matchingTypeAttachment == V2StaticClassV3.Is ? FilterOperator.IsEqualTo : FilterOperator.Contains,
        TextValue = attachmentFileName
      });
    }
  }

  /// <summary>
  /// Konvertiert einen V2-Textfilter in eine neue Filter-Bedingung und fügt ihn der Profil-Liste hinzu.
  /// </summary>
  private void ConvertFilterString(JObject v2EmailFilter, Profile profile, string textProperty, string matchingTypeProperty,
    FilterProperty filterProperty
  )
  {
    // A missing key and an empty string both become empty and add no criterion. Whitespace-only
    // text is not empty and is kept as a criterion.
    var text = v2EmailFilter.Value<string>(textProperty) ?? string.Empty;
    var matchingType = v2EmailFilter.Value<string>(matchingTypeProperty) ?? string.Empty;

    if (string.IsNullOrEmpty(text))
    {
      return;
    }

    profile.Filter.Criteria.Add(new FilterCriteria
    {
      Active = true,
      Property = filterProperty,
      Operator = matchingType == V2StaticClassV3.Is ? FilterOperator.IsEqualTo : FilterOperator.Contains,
      TextValue = text
    });
  }

  /// <summary>
  /// Konvertiert V2-Benachrichtigungseinstellungen in neue Profil-NotificationSettings.
  /// </summary>
  private void ConvertNotification(JObject v2NotificationSettings, Profile profile)
  {
    // Each missing flag becomes false and each missing string becomes empty. The values overwrite
    // whatever the new Profile had before.
    profile.NotificationSettings.NotifyOnSuccess = v2NotificationSettings.Value<bool?>(V2StaticClassV3.SUCCESS) ?? false;
    profile.NotificationSettings.NotifyOnError = v2NotificationSettings.Value<bool?>(V2StaticClassV3.ERROR) ?? false;
    profile.NotificationSettings.NotifyOnNoMatch = v2NotificationSettings.Value<bool?>(V2StaticClassV3.NOMATCH) ?? false;
    profile.NotificationSettings.PlaySound = v2NotificationSettings.Value<bool?>(V2StaticClassV3.PlaySound) ?? false;
    profile.NotificationSettings.SoundFilePath = v2NotificationSettings.Value<string>(V2StaticClassV3.SoundFilePath) ?? string.Empty;
    profile.NotificationSettings.RecipientsOnSuccess = v2NotificationSettings.Value<string>(V2StaticClassV3.EMailRecipientOnSuccess) ?? string.Empty;
    profile.NotificationSettings.RecipientsOnError = v2NotificationSettings.Value<string>(V2StaticClassV3.EMailRecipientOnError) ?? string.Empty;
    profile.NotificationSettings.RecipientsOnNoMatch = v2NotificationSettings.Value<string>(V2StaticClassV3.EMailRecipientOnNoMatch) ?? string.Empty;
  }

  /// <summary>
  /// Konvertiert die V2-Folgeaktionen (gelesen markieren, kennzeichnen, Kategorie, Betreff-Präfix,
  /// verschieben, kopieren) in neue TaskSettings und meldet nicht übertragbare Einstellungen als Warnung.
  /// </summary>
  private void ConvertMoveEmail(JObject moveTo, Profile profile, Dictionary<string, Guid> accountPathMap, List<string> warnings)
  {
    // E-Mail als gelesen markieren
    var markAsRead = moveTo.Value<bool?>(V2StaticClassV3.MarkAsRead) ?? false;
    if (markAsRead)
    {
      // Mark-as-read, flag and subject-prefix tasks set ExecuteDeferred. Category, move and copy
      // tasks keep their class defaults.
      profile.Tasks.List.Add(new TaskSettingsMarkAsRead { Active = true, ExecuteDeferred = true });
    }

    // E-Mail kennzeichnen
    var markAsUnread = moveTo.Value<bool?>(V2StaticClassV3.MarkAsUnread) ?? false;
    if (markAsUnread)
    {
      profile.Tasks.List.Add(new TaskSettingsFlagEmail { Active = true, ExecuteDeferred = true, SetFlag = true });
    }

    // Kategorie hinzufügen
    var addCategory = moveTo.Value<bool?>(V2StaticClassV3.AddCategory) ?? false;
    if (addCategory)
    {
      var categoriesString = moveTo.Value<string>(V2StaticClassV3.Categories) ?? string.Empty;
      profile.Tasks.List.Add(new TaskSettingsSetCategory
      {
        Active = true,
        Categories = categoriesString.Split([';', ','], StringSplitOptions.RemoveEmptyEntries)
          .Select(s => s.Trim())
          .Where(s => s.Length > 0)
          .ToList()
      });
    }

    // Betreff-Präfix hinzufügen
    var prefixSubject = moveTo.Value<bool?>(V2StaticClassV3.PrefixFromSubject) ?? false;
    if (prefixSubject)
    {
      // The PrefixFromSubject flag enables the step and PrefixSubject holds the text. An empty
      // text adds no task.
      var prefix = moveTo.Value<string>(V2StaticClassV3.PrefixSubject) ?? string.Empty;
      if (!string.IsNullOrEmpty(prefix))
      {
        profile.Tasks.List.Add(new TaskSettingsAddSubjectPrefix
        {
          Active = true,
          ExecuteDeferred = true,
          Prefix = prefix
        });
      }
    }

    // Weiterleitungsregeln müssen manuell konfiguriert werden
    if (moveTo[V2StaticClassV3.ForwardTo] is JObject)
    {
      warnings.Add(string.Format(SharedGlobalStrings.Import_WeiterleitungsregelnManuellKonfigurieren, profile.General.Name));
    }

    // Umleiten wird nicht unterstützt
    var redirect = moveTo.Value<bool?>(V2StaticClassV3.RedirectTo) ?? false;
    if (redirect)
    {
      warnings.Add(string.Format(SharedGlobalStrings.Import_RedirectNichtUnterstuetzt, profile.General.Name));
    }

    // E-Mail verschieben
    var moveEmail = moveTo.Value<bool?>(V2StaticClassV3.MoveEmail) ?? false;
    if (moveEmail)
    {
      // Move reads its destination from EMail and copy from ToFolder, the two fields whose
      // accounts were registered in CollectDistinctAccountSourcePaths.
      var (destAccountId, destBaseFolder, destSubFolder) = CollectMoveCopyDestination(
        moveTo.Value<string>(V2StaticClassV3.EMail),
        moveTo.Value<string>(V2StaticClassV3.MoveSubFolder),
        accountPathMap);
      profile.Tasks.List.Add(new TaskSettingsMoveEmail
      {
        Active = true,
        BaseFolder = destBaseFolder,
        DynamicSubFolder = destSubFolder,
        EmailAccountId = destAccountId
      });
      // The warning is added after every move task, because the converted destination folder may
      // need checking.
      warnings.Add(string.Format(SharedGlobalStrings.Import_MoveZielordnerPruefen, profile.General.Name));
    }

    // E-Mail kopieren
    var copyEmail = moveTo.Value<bool?>(V2StaticClassV3.CopyEmail) ?? false;
    if (copyEmail)
    {
      var (destAccountId, destBaseFolder, destSubFolder) = CollectMoveCopyDestination(
        moveTo.Value<string>(V2StaticClassV3.ToFolder),
        moveTo.Value<string>(V2StaticClassV3.CopySubFolder),
        accountPathMap);
      profile.Tasks.List.Add(new TaskSettingsCopyEmail
      {
        Active = true,
        BaseFolder = destBaseFolder,
        DynamicSubFolder = destSubFolder,
        EmailAccountId = destAccountId
      });
      warnings.Add(string.Format(SharedGlobalStrings.Import_CopyZielordnerPruefen, profile.General.Name));
    }
  }

  /// <summary>
  /// Ermittelt aus einem V2-Zielpfad und Unterordner das Zielkonto, den Basisordner und den
  /// dynamischen Unterordner für eine Verschiebe-/Kopieraufgabe.
  /// </summary>
  private static (Guid AccountId, string BaseFolder, string SubFolder) CollectMoveCopyDestination(
    string? accountPath, string? subFolder, Dictionary<string, Guid> accountPathMap)
  {
    // A null path is passed on as an empty string. The account Id and base folder come from
    // ProfileImporterV3 using the shared map.
    var (accountId, baseFolder) = ProfileImporterV3.TryNormalizeMoveCopyDest(accountPath ?? string.Empty, accountPathMap);
    // The subfolder is trimmed and its backslashes become slashes before placeholders are
    // migrated. For example " Archiv\\2020 " becomes "Archiv/2020".
    var dynamicSubFolder = ProfileImporterV3.MigrateV3Placeholders((subFolder ?? string.Empty).Trim().Replace('\\', '/'));
    return (accountId, baseFolder, dynamicSubFolder);
  }

  /// <summary>
  /// Konvertiert V2-Anhänge-Speichern → TaskSettingsSaveAttachments.
  /// </summary>
  private void ConvertSaveAttachments(JObject saveAttachments, Profile profile, List<string> warnings)
  {
    var newSaveAttachments = new TaskSettingsSaveAttachments
    {
      Active = true
    };

    var destination = saveAttachments[V2StaticClassV3.DestinationFolder] as JObject;
    // Without a DestinationFolder object the task is still added, with only Active set and the
    // other fields at their class defaults.
    if (destination != null)
    {
      newSaveAttachments.DestinationFolder = CombinePath(
        destination.Value<string>(V2StaticClassV3.DestinationFolderPath) ?? string.Empty,
        destination.Value<string>(V2StaticClassV3.DestinationFolderSubFolder) ?? string.Empty);
      // A missing FileNameFormat falls back to the "[Attachment]" pattern.
      newSaveAttachments.FileNamePattern = destination.Value<string>(V2StaticClassV3.FileNameFormat) ?? "[Attachment]";
      newSaveAttachments.FileExistsAction = MapFileExistsAction(destination.Value<string>(V2StaticClassV3.FileExists));
    }

    profile.Tasks.List.Add(newSaveAttachments);
  }

  /// <summary>
  /// Konvertiert den V2-Aufgabenanteil von SaveEmail → TaskSettingsSaveEmail.
  /// </summary>
  private void ConvertSaveEmail(JObject saveEmail, Profile profile, List<string> warnings)
  {
    var newSaveEmail = new TaskSettingsSaveEmail
    {
      Active = true
    };

    // A missing ExportType defaults to MSG. The value is upper-cased, so comparison with the
    // ExportType constants happens on the upper-case form.
    var exportType = (saveEmail.Value<string>(V2StaticClassV3.ExportType) ?? V2StaticClassV3.ExportTypeMsg).ToUpperInvariant();

    newSaveEmail.FileFormat =
      exportType == V2StaticClassV3.ExportTypeMsg ? TaskSettingsSaveEmail.EmailFileFormat.MSG
        : exportType == V2StaticClassV3.ExportTypeEml ? TaskSettingsSaveEmail.EmailFileFormat.EML
          : exportType == V2StaticClassV3.ExportTypeHtm || exportType == V2StaticClassV3.ExportTypeHtml ? TaskSettingsSaveEmail.EmailFileFormat.HTML
            : exportType == V2StaticClassV3.ExportTypeTxt ? TaskSettingsSaveEmail.EmailFileFormat.TXT
              : exportType == V2StaticClassV3.ExportTypePdf ? TaskSettingsSaveEmail.EmailFileFormat.PDF
                : TaskSettingsSaveEmail.EmailFileFormat.EML;

    var destination = saveEmail[V2StaticClassV3.DestinationFolder] as JObject;
    if (destination != null)
    {
      newSaveEmail.DestinationFolder = CombinePath(
        destination.Value<string>(V2StaticClassV3.DestinationFolderPath) ?? string.Empty,
        destination.Value<string>(V2StaticClassV3.DestinationFolderSubFolder) ?? string.Empty);
      // A missing FileNameFormat falls back to a date and subject pattern with an .eml extension,
      // whatever FileFormat was chosen.
      newSaveEmail.FileNamePattern = destination.Value<string>(V2StaticClassV3.FileNameFormat) ?? "[MessageDateTime]_[Subject].eml";
      newSaveEmail.FileExistsAction = MapFileExistsAction(destination.Value<string>(V2StaticClassV3.FileExists));
    }

    profile.Tasks.List.Add(newSaveEmail);
  }

  /// <summary>
  /// Konvertiert V2-HTTP-Bestätigung in TaskSettingsConfirm.
  /// </summary>
  private void ConvertHttpConfirmation(JObject http, Profile profile)
  {
    var newConfirm = new TaskSettingsConfirm
    {
      Active = true,
      UrlPrefix = http.Value<string>(V2StaticClassV3.UrlPrefix) ?? string.Empty,
      MandatoryPartOfResult = http.Value<string>(V2StaticClassV3.MandatoryPartOfResult) ?? string.Empty
    };
    // The confirmation task is added even when both the URL prefix and the mandatory result text
    // are empty.
    profile.Tasks.List.Add(newConfirm);
  }

  #endregion
  #region File/path helpers

  /// <summary>
  /// Both parts are trimmed, and an empty part returns the other unchanged. For example ("C:\\Data
  /// ", " Sub") gives "C:\\Data\\Sub" on Windows. If subFolder is rooted, Path.Combine returns
  /// subFolder alone.
  /// </summary>
  private static string CombinePath(string folder, string subFolder)
  {
    folder = folder?.Trim() ?? string.Empty;
    subFolder = subFolder?.Trim() ?? string.Empty;
    if (string.IsNullOrEmpty(subFolder)) return folder;
    if (string.IsNullOrEmpty(folder)) return subFolder;
    return Path.Combine(folder, subFolder);
  }

  /// <summary>
  /// Null, empty and unknown values all map to AddNumber. The value is lower-cased before the
  /// switch, so the case constants are matched in that form.
  /// </summary>
  private static FileExistsAction MapFileExistsAction(string? fileExists)
  {
    if (string.IsNullOrEmpty(fileExists))
    {
      return FileExistsAction.AddNumber;
    }
    switch (fileExists.ToLowerInvariant())
    {
      case V2StaticClassV3.FileExistsOverwrite:
        return FileExistsAction.Overwrite;
      case V2StaticClassV3.FileExistsSkip:
        return FileExistsAction.Skip;
      default:
        return FileExistsAction.AddNumber;
    }
  }

  #endregion
}
