using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CysaVik;

/// <summary>
/// Serializer to save or restore an object from disk using JSON
/// </summary>
public class Serializer
{
  /// <summary>
  /// Enums are written as their names rather than numbers, and parsed DateTime values are converted
  /// to local time. Every read and write here uses these settings, so files stay readable across
  /// both paths.
  /// </summary>
  public static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
  {
    Converters = new List<JsonConverter>
    {
      new StringEnumConverter(),
    },
    DateTimeZoneHandling = DateTimeZoneHandling.Local
  };

  /// <summary>
  /// Instanz-Variable die angibt wo die Datei steht, die de/serialisiert werden muss
  /// </summary>
  private string mFullPathAndFileName;

  /// <summary>
  /// Kurzfristige Sperre gegen Rekursion, falls das Logging selbst
  /// auf eine gesperrte Datei trifft und so wieder in den Logging-Pfad laeuft.
  /// </summary>
  [ThreadStatic]
  private static bool mErrorLogSperre;

  /// <summary>
  /// Instance variable, in which file the object should be de/serialized.
  /// </summary>
  /// <param name="fullPath">Fullpath of the file, including the file name.</param>
  public Serializer(string fullPath)
  {
    // This creates the AppData directory, not the directory of fullPath. Failures are ignored, so
    // construction never throws.
    this.mFullPathAndFileName = fullPath;
    try
    {
      Directory.CreateDirectory(AppData.GetAppDataDirectory());
    }
    catch
    {
    }
  }

  /// <summary>
  /// Number of seconds the load process waits until the file has been written
  /// completely by the other process.
  /// </summary>
  public static int LoadAvailabilityWaitSeconds = 2;

  /// <summary>
  /// Number of attempts to copy the file to its backup before giving up
  /// (configurable; retried on transient sharing violations).
  /// </summary>
  public static int BackupCopyAttempts = 5;

  /// <summary>
  /// Versucht, das Objekt aus der Datei im angegeben Format zu laden und gibt es zurueck
  /// </summary>
  /// <returns>Objekt</returns>
  public bool Load<T>(out T jsonObject) where T : class
  {
    jsonObject = null;

    var success = false;
    var wCountTry = 0;
    if (File.Exists(this.mFullPathAndFileName))
    {
      // AEP checks around every 30 seconds whether data was changed, e.g. the Users.json,
      // therefore there is a chance that the file is being written by the other process.
      FileHelper.WaitUntilFileIsAvailable(this.mFullPathAndFileName, out var wIsAvailable, Serializer.LoadAvailabilityWaitSeconds);
      // If the file does not exist, or never becomes available, the loop is skipped and the
      // logging read below still runs.
      if (wIsAvailable)
      {
        // During live operation the other process writes the file via a temp copy and
        // rename (Save), in rare cases another process still gets in between.
        // Short simple waits: do not let AEP sit on the file for a second.
        do
        {
          // The loop condition `wCountTry <= 10` allows up to 11 silent reads, with 100 ms between
          // them, so about 1.1 s in total before the logging read.
          wCountTry++;
          success = this.SerializeFromFile(this.mFullPathAndFileName, doLogError: false, out jsonObject);
          if (!success)
          {
            Thread.Sleep(100);
          }
        } while (!success && wCountTry <= 10);
      }
    }

    // This read also runs when the file is missing. In that case SerializeFromFile returns false
    // without logging, and the backup is tried next.
    if (!success)
    {
      // Read the file once more, this time logging the error
      success = this.SerializeFromFile(this.mFullPathAndFileName, doLogError: true, out jsonObject);
    }

    // A log entry is written only when the backup loaded. If both files fail, the method returns
    // false and jsonObject stays null.
    if (!success && this.SerializeFromFile(this.getBackUpFileName(), doLogError: true, out jsonObject))
    {
      var wException = new Exception($"{GlobalStrings.SerializerLadenHauptdateiBeschaedigtBackupGeladen} Originaldatei: {Path.GetFileName(this.mFullPathAndFileName)}. Backupdatei: {Path.GetFileName(this.getBackUpFileName())}.");
      TrySaveErrorLog(wException);
    }

    return jsonObject != null;
  }

  /// <summary>
  /// Schreibt den Log-Eintrag, sofern nicht bereits von der eigenen Recovery-Logik
  /// (FileHelper/ErrorLog) darauf zurueckgesprungen wird.
  /// </summary>
  private static void TrySaveErrorLog(Exception ex)
  {
    // The flag is ThreadStatic, so each thread guards only its own recursion and no lock is
    // needed.
    if (mErrorLogSperre)
    {
      return;
    }

    mErrorLogSperre = true;
    try
    {
      ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
    }
    catch
    {
      // Logging darf niemals selbst einen Fehlerpfad ausloesen
    }
    finally
    {
      // The flag is reset in finally, so a throwing Add cannot leave logging blocked for this
      // thread.
      mErrorLogSperre = false;
    }
  }

  /// <summary>
  /// Laedt und deserialisiert das Objekt direkt aus der uebergebenen Datei.
  /// Null = Datei fehlt, ist leer oder beschaedigt.
  /// </summary>
  /// <param name="fullPathAndFileName">Datei</param>
  /// <param name="doLogError">auch in den Fehlerlog schreiben</param>
  /// <param name="jsonObject">Ergebnisobjekt</param>
  private bool SerializeFromFile<T>(string fullPathAndFileName, bool doLogError, out T jsonObject) where T : class
  {
    jsonObject = null;

    try
    {
      if (File.Exists(fullPathAndFileName))
      {
        var wJsonString = File.ReadAllText(fullPathAndFileName, Encoding.UTF8).Trim();

        if (!string.IsNullOrWhiteSpace(wJsonString))
        {
          // Only the first and last characters are checked. Content that merely looks like JSON
          // still goes to DeserializeObject, and any exception it throws is caught below.
          var wLooksLikeJson = wJsonString.StartsWith("{") && wJsonString.EndsWith("}");
          var wLooksLikeJsonArray = wJsonString.StartsWith("[") && wJsonString.EndsWith("]");
          if (wLooksLikeJson || wLooksLikeJsonArray)
          {
            jsonObject = JsonConvert.DeserializeObject<T>(wJsonString, JsonSettings);
          }
          else if (doLogError)
          {
            // Beschaedigte Datei protokollieren
            TrySaveErrorLog(new Exception(GlobalStrings.SerializerJsonDeserialisierungsexceptionDateiBeschaedigtPrafixText + Path.GetFileName(fullPathAndFileName) + GlobalStrings.SerializerJsonDeserialisierungsexceptionDateiBeschaedigtPostfixText));
          }
        }
      }
    }
    catch (Exception ex)
    {
      // A partly assigned result is discarded, so callers see either a full object or null.
      jsonObject = null;
      if (doLogError)
      {
        TrySaveErrorLog(ex);
      }
    }

    return jsonObject != null;
  }

  /// <summary>
  /// Try to save object as specified format in file, return value is success status and possible occurred error message.
  /// </summary>
  /// <returns>success</returns>
  public bool TrySave<T>(T objectToSerialize, out string errorMessage) where T : class
  {
    try
    {
      return this.Save(objectToSerialize, out errorMessage);
    }
    catch (Exception ex)
    {
      // The inner exception's message is preferred because it usually names the underlying cause.
      errorMessage = (ex.InnerException ?? ex).Message;
      return false;
    }
  }

  /// <summary>
  /// Save object as specified format in file, throws exceptions at occurrences.
  /// </summary>
  /// <returns>success</returns>
  public void Save<T>(T objectToSerialize) where T : class
  {
    if (!this.Save(objectToSerialize, out var wError))
    {
      throw new IOException(wError);
    }
  }

  /// <summary>
  /// Save object as specified type in file, in case an error occurs, out lastError will contain an error message.
  /// Provides two-phase writing via a temp file and atomic File.Move (replace) and checks if the file written is valid object kind again before moving.
  /// </summary>
  public bool Save<T>(T objectToSerialize, out string lastError) where T : class
  {
    lastError = string.Empty;

    // Back up the current file before it is overwritten (only if it is valid).
    this.BackUpBeforeSerialize(this.getBackUpFileName());

    // SerializeObject above runs outside the try, so its exceptions reach the caller. TrySave
    // turns them into errorMessage.
    var wSuccess = false;

    // Serialisierung vor dem Schreibversuch, damit ein Fehler beim Serializieren
    // nicht erst nach Neuversuchen sichtbar wird
    var wJsonString = JsonConvert.SerializeObject(objectToSerialize, Formatting.Indented, JsonSettings);
    var wJsonBytes = Encoding.UTF8.GetBytes(wJsonString);

    // Zwei-Phasen-Schreiben: Inhalt zuerst in eine prozess-eigene Temp-Datei schreiben
    // und erst nach erfolgreichem Verifizieren per File.Move (ersetzt) auf die Zieldatei
    // bringen. Effekt: Ein gleichzeitiger Leser sieht nie eine halb geschriebene Datei.
    var wTempPath = this.mFullPathAndFileName + ".tmp" + Environment.ProcessId + ".tmp";

    // The process id in wTempPath keeps two processes saving the same file from writing into one
    // temp file.
    try
    {
      var wAttempt = 0;

      do
      {
        try
        {
          // The loop allows up to 21 attempts. The wait grows by 10 ms per attempt: 20 ms after
          // attempt 1, and 210 ms after attempt 20.
          wAttempt++;

          using (var wStream = new FileStream(wTempPath, FileMode.Create))
          {
            wStream.Write(wJsonBytes, 0, wJsonBytes.Length);
            // Flush(true) forces the bytes to disk before the temp file is read back and moved.
            wStream.Flush(true);
          }

          // Inhalt des geschriebenen Temp-Files pruefen bevor es ersetzt wird
          if (!this.SerializeFromFile<T>(wTempPath, doLogError: false, out _))
          {
            lastError = string.Format(SharedGlobalStrings.SerializerTempDateiNichtLesbar, Path.GetFileName(this.mFullPathAndFileName));
            Thread.Sleep(10 + wAttempt * 10);
            // `continue` in a do-while re-evaluates the condition. If verification fails on the
            // last attempt, the loop ends with the verification message in lastError.
            continue;
          }

          // Ersetzt die Zieldatei atomar - ein Leser sieht entweder die alte
          // oder die neue, nie einen halb geschriebenen Zustand
          File.Move(wTempPath, this.mFullPathAndFileName, true);

          wSuccess = true;
          lastError = string.Empty;
        }
        catch (Exception ex)
        {
          lastError = (ex.InnerException ?? ex).Message;
          // Only an exception on the 21st attempt is logged. Earlier ones are just retried.
          if (wAttempt > 20)
          {
            // Never produce a log notification when storing own settings file fails
            if (!this.mFullPathAndFileName.Contains(Consts.ConfigurationFileName))
            {
              ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            break;
          }

          // Kurzer Retry
          Thread.Sleep(10 + wAttempt * 10);
        }
      } while (!wSuccess && wAttempt <= 20);
    }
    catch (Exception ex)
    {
      lastError = (ex.InnerException ?? ex).Message;

      // Never produce a log notification when storing own settings file fails
      if (!this.mFullPathAndFileName.Contains(Consts.ConfigurationFileName))
      {
        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
      }
    }
    finally
    {
      // Falls das Temp-File uebrig bleibt weil File.Move den Quellpfad nicht verlor
      // oder der Lauf vorzeitig abgebrochen wurde, wird es aufgeraeumt
      try
      {
        // The temp file is also removed after a failed or aborted run, so stale .tmp files do not
        // pile up next to the target.
        if (File.Exists(wTempPath))
        {
          File.Delete(wTempPath);
        }
      }
      catch
      {
      }
    }

    // The generic message is used only when no attempt recorded a more specific error.
    if (!wSuccess && string.IsNullOrEmpty(lastError))
    {
      lastError = string.Format(SharedGlobalStrings.SerializerSpeichernFehlgeschlagen, Path.GetFileName(this.mFullPathAndFileName));
    }

    return wSuccess;
  }

  /// <summary>
  /// Kopiert die Originaldatei vor dem Ueberschreiben als Backup - robust gegen
  /// gelegentliche kurze Sharing-Verletzungen.
  /// </summary>
  /// <param name="serializedPath">Pfad des Backups</param>
  private void BackUpBeforeSerialize(string serializedPath)
  {
    // Math.Max keeps at least one attempt when BackupCopyAttempts is set to 0 or a negative value.
    var wMaxAttempts = Math.Max(1, Serializer.BackupCopyAttempts);
    for (var wAttempt = 1; wAttempt <= wMaxAttempts; wAttempt++)
    {
      try
      {
        // Only to back up if the current file to override is not corrupt
        if (File.Exists(this.mFullPathAndFileName) && IsJsonFileValid(this.mFullPathAndFileName))
        {
          // An existing backup is overwritten only by a current file that passes the shape check.
          // A damaged current file therefore never replaces a good backup.
          File.Copy(this.mFullPathAndFileName, serializedPath, true);
        }
      }
      catch (IOException ioEx)
      {
        if (wAttempt < wMaxAttempts)
        {
          // Only IOException, such as a sharing violation, is retried, with waits of 10, 20, 30 …
          // ms. Other exceptions are logged once.
          Thread.Sleep(10 * wAttempt);
          continue;
        }

        if (!this.mFullPathAndFileName.Contains(Consts.ConfigurationFileName))
        {
          DiagnosticsLog.WriteLine($"Serializer: Backup von { Path.GetFileName(this.mFullPathAndFileName) } nicht kopierbar nach {wMaxAttempts} Versuchen: {ioEx.Message}");
        }
      }
      catch (Exception ex)
      {
        // Never produce a log notification when storing own settings file fails
        if (!this.mFullPathAndFileName.Contains(Consts.ConfigurationFileName))
        {
          ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
      }

      // This is reached after a successful copy, a skipped copy, the final IOException, or any
      // other exception, so the loop never repeats once it gets here.
      break;
    }
  }

  /// <summary>
  /// Get an independend copy of the object by serializing and deserializing into a new object.
  /// </summary>
  /// <returns>Copy of Object</returns>
  /// <exception cref="JsonSerializationException"></exception>
  public static T GetObjectCopy<T>(T objectToSerialize) where T : class
  {
    // A null input serializes to "null" and deserializes back to null.
    var wJsonString = JsonConvert.SerializeObject(objectToSerialize, Formatting.Indented, JsonSettings);

    return JsonConvert.DeserializeObject<T>(wJsonString, JsonSettings);
  }

  /// <summary>
  /// Prueft, ob die Datei nicht leer ist und wie ein JSON-Objekt oder -Array aussieht.
  /// </summary>
  /// <param name="fullPathAndFileName">Datei</param>
  private static bool IsJsonFileValid(string fullPathAndFileName)
  {
    try
    {
      var wJsonString = File.ReadAllText(fullPathAndFileName, Encoding.UTF8).Trim();
      if (string.IsNullOrWhiteSpace(wJsonString))
      {
        return false;
      }

      // This is the same shape test that SerializeFromFile uses. A valid JSON scalar such as a
      // number or a string counts as invalid here.
      return (wJsonString.StartsWith("{") && wJsonString.EndsWith("}"))
        || (wJsonString.StartsWith("[") && wJsonString.EndsWith("]"));
    }
    catch
    {
      return false;
    }
  }

  private string getBackUpFileName()
  {
    var wDirectory = Path.GetDirectoryName(this.mFullPathAndFileName);
    var wFileName = Path.GetFileName(this.mFullPathAndFileName);
    // For example, "C:\data\Users.json" becomes "C:\data\Backup_Users.json". The backup always
    // sits next to the original.
    return Path.Combine(wDirectory, "Backup_" + wFileName);
  }
}
