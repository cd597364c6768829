/*
 * Keeps a persisted record of messages moved to trash, each with its account and move time, so
 * expired ones can be found later. Entries live in memory and in a line-per-entry text file. Add
 * appends one line, while Remove and every AppendsBetweenCompacts-th Add rewrite the whole file
 * from memory through a temporary file. Initialize must be called to load the file; until then the
 * list is empty. One lock guards the list, the file and the append counter. File errors are logged
 * rather than thrown, so memory can run ahead of disk.
 */
using System.Globalization;
using System.Text;

namespace CysaVik;

public class TrashTracking
{
    private readonly string _filePath;

    /// <summary>
    /// Counts Adds since the last full rewrite. It is reset whenever Add or Remove runs Compact.
    /// </summary>
    private int _appendsSinceCompaction;

    private readonly List<TrashEntry> _entries = new List<TrashEntry>();

    private readonly object _lock = new object();

    private int _appendsBetweenCompacts = 100;

    private static readonly Encoding UTF8EncodingNoBom = new UTF8Encoding(false);

    /// <summary>
    /// This is the rewrite threshold. A value of 0 or less makes every Add compact, because the
    /// counter is at least 1 when it is compared.
    /// </summary>
    public int AppendsBetweenCompacts
    {
        get
        {
            return _appendsBetweenCompacts;
        }
        set
        {
            _appendsBetweenCompacts = value;
        }
    }

    public int Count
    {
        get
        {
            lock (_lock)
            {
                return _entries.Count;
            }
        }
    }

    public TrashTracking(string folderPath)
    {
        // The file name is fixed. File.AppendAllText does not create the folder, so the folder
        // must already exist.
        _filePath = Path.Combine(folderPath, dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458680620));
    }

    public TrashTracking()
        : this(AppData.GetAppDataPath(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458715385)))
    {
    }

    public void Initialize()
    {
        lock (_lock)
        {
            // Clearing first makes this a full reload, so calling it twice does not duplicate
            // entries.
            _entries.Clear();
            if (File.Exists(_filePath))
            {
                try
                {
                    string[] array = File.ReadAllLines(_filePath, Encoding.UTF8);
                    foreach (string line in array)
                    {
                        // Blank or malformed lines are skipped silently and are not kept in
                        // memory.
                        TrashEntry? trashEntry = Parse(line);
                        if (trashEntry != null)
                        {
                            _entries.Add(trashEntry);
                        }
                    }

                    return;
                }
                catch (Exception ex)
                {
                    // After a read failure, entries parsed before the error stay in memory.
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    return;
                }
            }
        }
    }

    public void Add(string messageId, Guid accountId, DateTime movedToTrashUtc)
    {
        if (string.IsNullOrEmpty(messageId))
        {
            return;
        }

        TrashEntry entry = new TrashEntry
        {
            MessageId = messageId,
            AccountId = accountId,
            MovedToTrashUtc = movedToTrashUtc
        };
        lock (_lock)
        {
            // The entry is added to memory before the write, so it is tracked for this session
            // even if the append fails. Duplicate ids are not checked.
            _entries.Add(entry);
            try
            {
                string line = Serialize(entry);
                File.AppendAllText(_filePath, line + Environment.NewLine, UTF8EncodingNoBom);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            _appendsSinceCompaction++;
            // With the default of 100, the 100th append triggers a rewrite. The rewrite also
            // restores lines lost to failed appends.
            if (_appendsSinceCompaction >= AppendsBetweenCompacts)
            {
                Compact();
                _appendsSinceCompaction = 0;
            }
        }
    }

    public List<TrashEntry> GetExpiredEntries(int days)
    {
        // Non-positive retention means nothing ever expires.
        if (days <= 0)
        {
            return new List<TrashEntry>();
        }

        // With days = 30, entries moved 30 or more days ago are returned. ToList copies the
        // matches, so callers can call Remove while iterating the result.
        DateTime cutoff = DateTime.UtcNow.AddDays(-days);
        lock (_lock)
        {
            return _entries.Where((TrashEntry e) => e.MovedToTrashUtc <= cutoff).ToList();
        }
    }

    public void Remove(string messageId)
    {
        if (string.IsNullOrEmpty(messageId))
        {
            return;
        }

        lock (_lock)
        {
            // Matching ignores case and removes every entry with that id. The file is rewritten
            // even if nothing matched.
            _entries.RemoveAll((TrashEntry e) => e.MessageId.Equals(messageId, StringComparison.OrdinalIgnoreCase));
            Compact();
            _appendsSinceCompaction = 0;
        }
    }

    /// <summary>
    /// Callers must already hold _lock.
    /// </summary>
    private void Compact()
    {
        try
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (TrashEntry entry in _entries)
            {
                stringBuilder.AppendLine(Serialize(entry));
            }

            // The real file is untouched until the move, so a failed write leaves it intact. The
            // move result is ignored.
            string text = _filePath + dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458709401);
            FileHelper.WriteAllTextFlushed(text, stringBuilder.ToString(), UTF8EncodingNoBom);
            FileHelper.TryMoveFile(text, _filePath, overwrite: true, out var _);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    private static string Serialize(TrashEntry entry)
    {
        // The round-trip "o" format lets Parse with RoundtripKind restore the same value and
        // DateTimeKind.
        return $"{entry.MessageId}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458716187)}{entry.AccountId}{dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458716187)}{entry.MovedToTrashUtc:o}";
    }

    private static TrashEntry? Parse(string line)
    {
        if (string.IsNullOrWhiteSpace(line))
        {
            return null;
        }

        // A line needs at least three '|'-separated fields, and extra fields are ignored. The
        // first field becomes the message id. An unparsable account id or time drops the line.
        string[] array = line.Split('|');
        if (array.Length < 3)
        {
            return null;
        }

        if (!Guid.TryParse(array[1], out var result))
        {
            return null;
        }

        if (!DateTime.TryParse(array[2], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var result2))
        {
            return null;
        }

        return new TrashEntry
        {
            MessageId = array[0],
            AccountId = result,
            MovedToTrashUtc = result2
        };
    }
}
