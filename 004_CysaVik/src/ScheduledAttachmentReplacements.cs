using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace CysaVik;

/// <summary>
/// Thread-safe store for scheduled attachment replacement records.
/// Persists to a JSON Lines backing file on every change so pending records survive
/// a process restart.
///
/// On-disk format (append-only delta log):
///   - The backing file ({cFileName}) is a JSON Lines file: each line is the full
///     JSON of one <see cref="ScheduledAttachmentReplacement"/> record.
///   - Every <see cref="Add"/> appends the record as a new last line. A later line
///     with the same Id supersedes every earlier line for that Id during replay,
///     while the Id keeps the position of its first line.
///   - <see cref="Remove"/>, <see cref="Clear"/> and <see cref="RemoveForMessage"/>
///     rewrite the backing file from the in-memory list at once; <see cref="Add"/>
///     rewrites it after <see cref="AppendsBetweenCompacts"/> appends (temp file + move).
///
/// Delta replay semantics:
///   - A line that parses => it is the newest state of that Id.
///   - A line that fails to parse (or has an empty Id) => it is SKIPPED and counted
///     (debug log at the end of Initialize); the rest of the file keeps being parsed.
///   - A file that cannot be read at all leaves the store empty.
///
/// Threading note:
///   The in-memory list is guarded by an <see cref="object"/> lock (<c>_Lock</c>).
///   Every public method takes the lock for its full duration, including disk I/O.
/// </summary>
public class ScheduledAttachmentReplacements
{
    // Backing file name — JSON Lines format.
    public const string cFileName = "ScheduledAttachmentReplacements.jsonl";

    // Provides BOM-less UTF-8 encoding used when persisting the file to disk.
    private static readonly Encoding _Utf8NoBom = new UTF8Encoding(false);

    // -------------------------------------------------------------------------
    // Dependencies
    // -------------------------------------------------------------------------

    // Absolute path to the backing JSON Lines file.
    private readonly string _FilePath;

    // -------------------------------------------------------------------------
    // State
    // -------------------------------------------------------------------------

    // Thread-safety lock guarding _Entries.
    private readonly object _Lock = new();

    // In-memory list of pending replacement records. Every accessor/mutator holds _Lock.
    private readonly List<ScheduledAttachmentReplacement> _Entries = new();

    /// <summary>Maximum re-schedule attempts before a replacement is abandoned.</summary>
    public const int MaxSearchAttempts = 5;

    // Number of Add() calls performed since the last rewrite of the file. Once it
    // reaches AppendsBetweenCompacts, Add() rewrites the whole file.
    private int _AppendsSinceCompact;

    // Compact after this many Add() calls.
    private int _AppendsBetweenCompacts = 100;

    /// <summary>
    /// Number of appends between full compactions of the delta log.
    /// </summary>
    public int AppendsBetweenCompacts
	{
        get => _AppendsBetweenCompacts;
        set => _AppendsBetweenCompacts = value;
    }

	/// <summary>
	/// Gets the full path to the backing JSON Lines file.
	/// </summary>
	public string FilePath => _FilePath;

    /// <summary>
    /// Gets the count of replacement records currently persisted.
    /// </summary>
    public int Count
    {
        get
        {
            lock (_Lock)
            {
                return _Entries.Count;
            }
        }
    }

    /// <summary>
    /// Initializes a new instance using the given folder path.
    /// </summary>
    /// <param name="folderPath">
    /// Folder that contains (or will contain) <see cref="cFileName"/>.
    /// </param>
    public ScheduledAttachmentReplacements(string folderPath)
    {
        // The file is neither read nor created here. Initialize loads it, and the first write
        // creates the folder.
        _FilePath = Path.Combine(folderPath, cFileName);
    }

    /// <summary>
    /// Convenience constructor. Resolves the default location through
    /// <see cref="AppData.GetAppDataPath(string)"/>.
    /// </summary>
    public ScheduledAttachmentReplacements() : this(AppData.GetAppDataPath(@"\"))
    {
    }

    /// <summary>
    /// Loads the backing JSON Lines file — one JSON record per line. Missing files are
    /// silently treated as an empty store; bad lines are skipped individually and counted
    /// in a single diagnostic line.
    /// </summary>
    public void Initialize()
    {
        lock (_Lock)
        {
            // Initialize replaces the state rather than merging it, so calling it again reloads
            // from disk and drops anything added in memory that never reached the file.
            _Entries.Clear();

            if (!File.Exists(_FilePath))
            {
                return;
            }

            int BadLineCount = 0;

            // The index gives first-scheduled order; the fresh copy per id is the
            // last valid line — the record's most recent state.
            Dictionary<Guid, ScheduledAttachmentReplacement> FreshById = new();
            List<Guid> OrderedIds = new();

            string[] Lines = ReadLinesWithRetry();

            // The list has already been cleared, so a file that cannot be read leaves the store
            // empty instead of holding the old contents.
            if (Lines == null)
                return;

			// Delta log: a line carrying a newer state for an Id supersedes the older
			// one — it REPLACES the entry while the Id keeps the position of its first
			// line. Blank lines are ignored. A line that fails to parse is SKIPPED, not
			// fatal: the rest of the file keeps being parsed.
			foreach (string Line in Lines)
            {
                if (string.IsNullOrWhiteSpace(Line))
                {
                    continue;
                }

                ScheduledAttachmentReplacement Entry = null;

                try
                {
                    Entry = JsonConvert.DeserializeObject<ScheduledAttachmentReplacement>(Line, Serializer.JsonSettings);
                }
                catch
                {
                    // Counted as a bad line below.
                }

                // An Id of Guid.Empty is treated like a parse failure. Add never stores such a
                // record, so a line with it cannot be a valid record.
                if ((Entry == null) || (Entry.Id == System.Guid.Empty))
                {
                    BadLineCount++;

                    continue;
                }

                // Only the first sighting records the position. Later lines overwrite the stored
                // record but leave its place in OrderedIds.
                if (!FreshById.ContainsKey(Entry.Id))
                {
                    OrderedIds.Add(Entry.Id);
                }

                FreshById[Entry.Id] = Entry;
            }

            foreach (System.Guid Id in OrderedIds)
            {
                _Entries.Add(FreshById[Id]);
            }

            if (BadLineCount > 0)
            {
                // One debug line per load is enough; the per-line detail would be
                // noise if the file were badly corrupted.
                DiagnosticsLog.WriteLine($"ScheduledAttachmentReplacements: skipped {BadLineCount.ToString()} bad line(s) in {cFileName}");
            }
        }
    }

    /// <summary>
    /// Reads the backing file's lines, riding out short-lived sharing violations. Up to
    /// three attempts are made, sleeping 50 ms and then 100 ms between them. Only
    /// IOException is retried; any other failure is logged and ends the read at once.
    /// </summary>
    /// <returns>The file's lines, or null when they could not be read.</returns>
	private string[] ReadLinesWithRetry()
	{
		const int MaxAttempts = 3;

		for (int Attempt = 1; Attempt <= MaxAttempts; Attempt++)
		{
			try
			{
				return File.ReadAllLines(_FilePath, Encoding.UTF8);
			}
			catch (IOException Ex)
			{
				if (Attempt < MaxAttempts)
				{
					// The waits are 50 ms after the first failure and 100 ms after the second. No
					// wait follows the third, which logs and gives up.
					Thread.Sleep(50 * Attempt);

					continue;
				}

				DiagnosticsLog.WriteLine($"ScheduledAttachmentReplacements: could not read {cFileName} after {MaxAttempts.ToString()} attempts — continuing with what is loaded ({Ex.Message})");
			}
			catch (Exception Ex)
			{
				// Non-IO failures will not clear on a retry — single attempt only.
				ErrorLog.Instance.Add(new ErrorLogItem(Ex, string.Empty));
			}

			// Reached after the final IOException or any other exception, so the loop never
			// retries a non-IO failure.
			break;
		}

		return null;
    }

    /// <summary>
    /// Queues a new pending replacement. Removes any record with the same Id from the
    /// in-memory list, adds the record at its end, appends it as the newest line of the
    /// backing file and rewrites the file once <see cref="AppendsBetweenCompacts"/>
    /// appends have accumulated.
    /// </summary>
    /// <param name="entry">The record to add. A null entry or entry with Guid.Empty Id is silently discarded. If an entry with the same Id already exists it is replaced.</param>
    public void Add(ScheduledAttachmentReplacement entry)
    {
        if ((entry == null) || (entry.Id == System.Guid.Empty))
        {
            return;
        }

        lock (_Lock)
        {
            // Dropping any earlier copy before adding moves a re-added Id to the end of the
            // in-memory list. On replay the Id keeps the position of its first line in the file,
            // so order in memory and after a reload can differ until the next rewrite.
            _Entries.RemoveAll(Item => Item.Id == entry.Id);

            _Entries.Add(entry);

            // Append ONLY this record as a new last line.
            try
            {
                string Folder = Path.GetDirectoryName(_FilePath);

                if (!string.IsNullOrEmpty(Folder))
                {
                    Directory.CreateDirectory(Folder);
                }

                // Only the new line is written, so the cost of Add does not grow with the store.
                // Superseded lines stay in the file until RewriteFile collapses them.
                File.AppendAllText(_FilePath, SerializeRecord(entry) + Environment.NewLine, _Utf8NoBom);
            }
            catch (Exception Ex)
            {
                // The in-memory list already holds the record; the next rewrite persists it.
                ErrorLog.Instance.Add(new ErrorLogItem(Ex, string.Empty));
            }

            // The counter advances even when the append failed, so a failed write still moves the
            // next compaction closer.
            _AppendsSinceCompact++;

            // With the default of 100, the 100th Add rewrites the file and resets the counter. A
            // value of 0 or less makes every Add rewrite the file.
            if (_AppendsSinceCompact >= AppendsBetweenCompacts)
            {
                RewriteFile();

                _AppendsSinceCompact = 0;
            }
        }
    }

    /// <summary>
    /// Returns all records whose discovery window has elapsed as of the supplied UTC time.
    /// </summary>
    /// <param name="nowUtc">The current UTC timestamp to evaluate against.</param>
    /// <returns>A list containing all records whose <see cref="ScheduledAttachmentReplacement.DueUtc"/> is at or before <paramref name="nowUtc"/>, ordered by due time.</returns>
	public List<ScheduledAttachmentReplacement> GetDueEntries(System.DateTime nowUtc)
	{
		lock (_Lock)
		{
			// The list is copied under the lock, so callers can iterate it without holding _Lock.
			// The records themselves are shared with the store.
			return _Entries.Where(Item => Item.DueUtc <= nowUtc)
				.OrderBy(Item => Item.DueUtc)
				.ToList();
		}
	}

	/// <summary>
	/// Returns a snapshot of all records regardless of their due date.
	/// </summary>
	/// <returns>A new list containing every record in the store.</returns>
	public List<ScheduledAttachmentReplacement> GetAll()
    {
        lock (_Lock)
        {
            return new List<ScheduledAttachmentReplacement>(_Entries);
        }
    }

    /// <summary>
    /// Removes the record with the specified identifier and rewrites the file immediately.
    /// </summary>
    /// <param name="id">The identifier of the record to remove.</param>
    public void Remove(System.Guid id)
    {
        lock (_Lock)
        {
            if (_Entries.RemoveAll(Item => Item.Id == id) == 0)
            {
                return;
            }

            // A removal rewrites the whole file at once, because a removal cannot be expressed as
            // an appended line in this log.
            RewriteFile();

            // The rewrite has just compacted the file, so the append count starts again from zero.
            _AppendsSinceCompact = 0;
        }
    }

    /// <summary>
    /// Removes all records and immediately writes an empty file.
    /// </summary>
    public void Clear()
	{
		lock (_Lock)
		{
			// An empty store skips the rewrite, so an existing file that already holds only bad
			// lines is left untouched by Clear.
			if (_Entries.Count == 0)
			{
				return;
			}

			_Entries.Clear();

			RewriteFile();

			_AppendsSinceCompact = 0;
		}
	}

	/// <summary>
	/// Removes all scheduled attachment replacement records that reference the specified e-mail message.
	/// </summary>
	/// <param name="messageId">The Message-ID header value of the e-mail message (case-insensitive).</param>
	/// <param name="accountId">The account GUID that owns the message.</param>
	/// <param name="folderPath">The folder path the message was stored in.</param>
	/// <param name="uniqueId">The unique provider identifier of the message.</param>
	/// <returns>The number of records removed from the store.</returns>
	public int RemoveForMessage(string messageId, System.Guid accountId, string folderPath, string uniqueId)
	{
		lock (_Lock)
		{
			int Removed = _Entries.RemoveAll(Item =>
			{
				if (!string.IsNullOrEmpty(messageId) && !string.IsNullOrEmpty(Item.MessageId))
				{
					// Both ids are trimmed of whitespace and then of angle brackets, so "<a@b>"
					// and " a@b " match. When both sides carry a Message-ID this comparison alone
					// decides the result, and a mismatch never falls through to the uid/folder
					// test.
					return string.Equals(Item.MessageId.Trim().Trim('<', '>'), messageId.Trim().Trim('<', '>'), StringComparison.OrdinalIgnoreCase);
				}

				// This fallback is reached only when either Message-ID is empty. It needs a
				// non-empty account and uid and the same account on the record, otherwise the
				// record is kept.
				if (accountId == System.Guid.Empty || string.IsNullOrEmpty(uniqueId) || Item.EmailAccountId != accountId)
				{
					return false;
				}

				// The uid may match either the current or the logged uid, and the folder may match
				// either the current or the logged folder path. The two matches are tested
				// independently, so the uid and the folder can each come from a different pair.
				bool UidMatch = string.Equals(Item.UniqueId, uniqueId, StringComparison.Ordinal)
					|| string.Equals(Item.LogUniqueId, uniqueId, StringComparison.Ordinal);

				// A null folderPath is compared as an empty string, so it matches only records
				// whose folder is empty.
				bool FolderMatch = string.Equals(Item.FolderPath, folderPath ?? string.Empty, StringComparison.OrdinalIgnoreCase)
					|| string.Equals(Item.LogFolderPath, folderPath ?? string.Empty, StringComparison.OrdinalIgnoreCase);

				return UidMatch && FolderMatch;
			});

			if (Removed > 0)
			{
				RewriteFile();

				_AppendsSinceCompact = 0;
			}

			return Removed;
		}
	}

	// -------------------------------------------------------------------------
	// Private impl
	// -------------------------------------------------------------------------

	/// <summary>
	/// Rewrites the backing file from the current in-memory list via a temp file and a move.
	/// Must be called while holding <c>_Lock</c>. This is the compaction step of the
	/// delta log — it collapses the appended history down to one line per live record.
	/// </summary>
	private void RewriteFile()
    {
        try
        {
            // When the list is empty this produces an empty string, so the file ends up
            // zero-length and still exists.
            StringBuilder Sb = new StringBuilder();

            foreach (ScheduledAttachmentReplacement Entry in _Entries)
            {
                Sb.AppendLine(SerializeRecord(Entry));
            }

            string Folder = Path.GetDirectoryName(_FilePath);

            if (!string.IsNullOrEmpty(Folder))
            {
                Directory.CreateDirectory(Folder);
            }

            // The full content is written to the temp file first, so a crash part-way through
            // leaves the old file whole. The move then replaces it with overwrite set.
            string TempPath = _FilePath + ".tmp";

            FileHelper.WriteAllTextFlushed(TempPath, Sb.ToString(), _Utf8NoBom);

			// The result of the move is discarded. If the move fails, the old file stays in place
			// and the next rewrite tries again.
			FileHelper.TryMoveFile(TempPath, _FilePath, true, out _);
        }
        catch (Exception Ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(Ex, string.Empty));
        }
    }

    /// <summary>
    /// Serializes one record to its single-line JSON form — shared by the append
    /// path and the compaction rewrite.
    /// </summary>
    private static string SerializeRecord(ScheduledAttachmentReplacement record)
	{
		// Formatting.None keeps each record on one line, which the one-record-per-line replay in
		// Initialize depends on.
		return JsonConvert.SerializeObject(record, Formatting.None, Serializer.JsonSettings);
	}
}
