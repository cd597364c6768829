using System.Text;

namespace CysaVik;

// Persistiert pro Graph-Account-Folder den Delta-Link, damit Folder-Syncs
// nach dem ersten Vollabgleich nur noch den Delta-Anteil abrufen.
public class GraphDeltaTokenRecord
{
    public string FolderRawId { get; set; } = string.Empty;
    public string DeltaLink { get; set; } = string.Empty;
    public Guid AccountId { get; set; }
    public DateTime LastUpdatedUtc { get; set; } = DateTime.UtcNow;
}

// Singleton-Store fuer den Graph-Delta-State. Pro (AccountId, FolderId)-Tuple
// eine eigene JSON-Datei im Store-Verzeichnis unterhalb des AppData-Pfads.
// CleanupOrphans raeumt Eintraege fuer nicht mehr vorhandene Accounts weg.
//
// Bewusst KEIN verschluesselter Store: der Delta-Link enthaelt keinen
// Credential-Wert (nur die Resume-Position im Graph).
public class GraphDeltaTokens
{
	public GraphDeltaTokens()
	{
	}

	/// <summary>
	/// Lazy uses thread-safe initialization by default, so concurrent first access creates one
	/// instance. The public constructor still allows separate instances, and each has its own lock.
	/// </summary>
	private static readonly Lazy<GraphDeltaTokens> _instance = new(() => new());
	public static GraphDeltaTokens Instance => _instance.Value;

	// Test-Override: zwingt Store auf eine bestimmte Ablagen-Location.
	public static string? DirectoryOverrideForTesting { get; set; }

	public string Directory
	{
		get
		{
			// The override is read on every access. Changing it redirects all later calls.
			if (string.IsNullOrEmpty(DirectoryOverrideForTesting) == false)
			{
				return DirectoryOverrideForTesting!;
			}
			return Path.Combine(AppData.GetAppDataPath(), "GraphSyncState");
		}
	}

	private readonly object _syncLock = new();

	// Liefert den aktuell gespeicherten Delta-Link fuer das Tuple. Null wenn kein
	// Eintrag vorhanden ist (zwingt Voll-Sync-Pfad).
	public string? Get(Guid accountId, string folderRawId)
	{
		// Rejecting an empty id or folder means no file is ever looked up for it.
		if (accountId == Guid.Empty || string.IsNullOrEmpty(folderRawId))
		{
			return null;
		}

		lock (_syncLock)
		{
			GraphDeltaTokenRecord? entry = LoadRecord(GetTokenPath(accountId, folderRawId));
			return entry?.DeltaLink;
		}
	}

	// Setzt den Delta-Link fuer das Tuple. Wenn der Wert null oder leer ist,
	// wird der Eintrag NICHT geschrieben (das waere gleichbed. mit "kein
	// Delta-Token"). Atomar via Temp-File + Move.
	public void Set(Guid accountId, string folderRawId, string deltaLink)
	{
		// Invalid keys are silently ignored, so a caller gets no signal that nothing was stored.
		if (accountId == Guid.Empty || string.IsNullOrEmpty(folderRawId))
		{
			return;
		}

		if (string.IsNullOrEmpty(deltaLink))
		{
			return;
		}

		lock (_syncLock)
		{
			try
			{
				System.IO.Directory.CreateDirectory(this.Directory);
				string target = GetTokenPath(accountId, folderRawId);
				GraphDeltaTokenRecord record = new GraphDeltaTokenRecord
				{
					AccountId = accountId,
					FolderRawId = folderRawId,
					DeltaLink = deltaLink,
					LastUpdatedUtc = DateTime.UtcNow
				};
				string json = Newtonsoft.Json.JsonConvert.SerializeObject(record, Newtonsoft.Json.Formatting.Indented, Serializer.JsonSettings);
				// The temp name still ends in ".json" and starts with the account prefix. The
				// "*.json" scans in LoadAll, RemoveAllForAccount and CleanupOrphans can therefore
				// also find a temp file left behind.
				string tempFile = target + ".tmp." + Guid.NewGuid().ToString("N") + ".json";
				FileHelper.WriteAllTextFlushed(tempFile, json, Encoding.UTF8);
				// If the move fails, the earlier target file stays unchanged and the new value is
				// dropped.
				if (!FileHelper.TryMoveFile(tempFile, target, overwrite: true, out _))
				{
					FileHelper.DeleteFile(tempFile);
				}
			}
			catch (Exception ex)
			{
				// A write failure is only logged. Callers see it the same way as a missing token
				// on the next Get.
				ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
			}
		}
	}

	// Entfernt den Delta-Link fuer das Tuple.
	public void Remove(Guid accountId, string folderRawId)
	{
		if (accountId == Guid.Empty || string.IsNullOrEmpty(folderRawId))
		{
			return;
		}

		lock (_syncLock)
		{
			string target = GetTokenPath(accountId, folderRawId);
			if (File.Exists(target))
			{
				FileHelper.DeleteFile(target);
			}
		}
	}

	// Entfernt alle Delta-Links des angegebenen Accounts.
	public void RemoveAllForAccount(Guid accountId)
	{
		if (accountId == Guid.Empty)
		{
			return;
		}

		lock (_syncLock)
		{
			if (!System.IO.Directory.Exists(this.Directory))
			{
				return;
			}

			// The underscore in the pattern keeps the match to whole account prefixes only.
			string pattern = accountId.ToString("N") + "_*.json";
			foreach (string file in System.IO.Directory.GetFiles(this.Directory, pattern))
			{
				FileHelper.DeleteFile(file);
			}
		}
	}

	// Gibt alle persistierten Eintraege als Diagnose-Dump zurueck (z.B. fuer
	// Settings-UI oder Logging). Im Lock geholt.
	public List<GraphDeltaTokenRecord> LoadAll()
	{
		lock (_syncLock)
		{
			List<GraphDeltaTokenRecord> result = new List<GraphDeltaTokenRecord>();
			if (!System.IO.Directory.Exists(this.Directory))
			{
				return result;
			}

			foreach (string file in System.IO.Directory.GetFiles(this.Directory, "*.json"))
			{
				GraphDeltaTokenRecord? record = LoadRecord(file);
				if (record != null)
				{
					result.Add(record);
				}
			}
			return result;
		}
	}

	// Raeumt Eintraege ab, deren Account nicht mehr existiert.
	// Gibt die Anzahl der entfernten Eintraege zurück (nur fuer Diagnose).
	public int CleanupOrphans(IEnumerable<Guid> knownAccountIds)
	{
		if (knownAccountIds == null)
		{
			return 0;
		}

		HashSet<string> set = new HashSet<string>();
		foreach (Guid id in knownAccountIds)
		{
			if (id != Guid.Empty)
			{
				// The "N" format matches the prefix that GetTokenPath writes, so plain string
				// comparison works.
				set.Add(id.ToString("N"));
			}
		}

		int removed = 0;
		lock (_syncLock)
		{
			if (!System.IO.Directory.Exists(this.Directory))
			{
				return 0;
			}

			// Wir suchen die erste '_'-Position: alles davor ist die AccountId.
			foreach (string file in System.IO.Directory.GetFiles(this.Directory, "*.json"))
			{
				string fileName = Path.GetFileNameWithoutExtension(file);
				int sep = fileName.IndexOf('_');
				// Names with no underscore, or one at position 0, have no account part and are
				// never deleted here.
				if (sep <= 0)
				{
					continue;
				}
				string accountToken = fileName.Substring(0, sep);
				if (!set.Contains(accountToken))
				{
					if (FileHelper.DeleteFile(file))
					{
						removed++;
					}
				}
			}

			// Temp-Files aus fehlgeschlagenem Move ebenfalls wegraeumen.
			foreach (string temp in System.IO.Directory.GetFiles(this.Directory, "*.tmp.*"))
			{
				if (FileHelper.DeleteFile(temp))
				{
					removed++;
				}
			}
		}

		return removed;
	}

	private GraphDeltaTokenRecord? LoadRecord(string path)
	{
		if (!File.Exists(path))
		{
			return null;
		}

		try
		{
			string json = File.ReadAllText(path, Encoding.UTF8);
			// A file that deserializes to null is treated the same as a missing entry.
			return Newtonsoft.Json.JsonConvert.DeserializeObject<GraphDeltaTokenRecord>(json, Serializer.JsonSettings);
		}
		catch
		{
			// Korrupte Datei zaehlt wie fehlender Eintrag.
			return null;
		}
	}

	private string GetTokenPath(Guid accountId, string folderRawId)
	{
		// Kompakte, pfad-sichere Tuple-Repraesentation: ein Hex-Hash der
		// rohen Folder-Id vermeidet Sonderzeichen im Dateinamen. 8 Byte reichen
		// als stabiler Filename.
		string folderHash = Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(Encoding.UTF8.GetBytes(folderRawId ?? string.Empty)).AsSpan(0, 8));
		// The file name is the account id as 32 hex digits without dashes, an underscore, then the
		// 16-character folder hash. RemoveAllForAccount and CleanupOrphans both depend on this
		// layout.
		return Path.Combine(this.Directory, $"{accountId:N}_{folderHash}.json");
	}
}
