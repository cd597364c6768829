using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CysaVik
{
    /// <summary>
    /// A single reprocess request. Matched on RFC Message-ID equality (case insensitive) when either
    /// side has a Message-ID; otherwise on account, folder and UID.
    /// </summary>
    public class ReprocessRequest
    {
        public string MessageId { get; set; } = string.Empty;
        public string UniqueId { get; set; } = string.Empty;
        public Guid EmailAccountId { get; set; } = Guid.Empty;
        public string FolderPath { get; set; } = string.Empty;
        public string Subject { get; set; } = string.Empty;

        public ReprocessRequest() { }

        public bool IsSameEmail(ReprocessRequest? other)
        {
            if (other == null)
                return false;

            // If either side has a Message-ID, only the IDs decide. One side empty and the other
            // set never match, even when folder and UID are equal.
            if (!string.IsNullOrEmpty(MessageId) || !string.IsNullOrEmpty(other.MessageId))
                return string.Equals(MessageId, other.MessageId, StringComparison.OrdinalIgnoreCase);

            // No Message-ID on either side — stable, account-scoped folder+UID matching only.
            return EmailAccountId == other.EmailAccountId
                && string.Equals(FolderPath ?? string.Empty, other.FolderPath ?? string.Empty, StringComparison.OrdinalIgnoreCase)
                && string.Equals(UniqueId ?? string.Empty, other.UniqueId ?? string.Empty, StringComparison.Ordinal);
        }
    }

    /// <summary>
    /// Inter-process queue of <see cref="ReprocessRequest"/>s, persisted to the app data folder via
    /// <see cref="Serializer"/>.
    /// </summary>
    public class ReprocessRequests
    {
        public const string cFileName = "ReprocessRequests.json";

        /// <summary>
        /// Kept in insertion order. AddIfNew holds at most one entry per email.
        /// </summary>
        public List<ReprocessRequest> Requests { get; set; } = new();

        public ReprocessRequests() { }

        /// <summary>
        /// Adds <paramref name="request"/> unless a request for the same email (see
        /// <see cref="ReprocessRequest.IsSameEmail"/>) is already queued.
        /// </summary>
        public bool AddIfNew(ReprocessRequest request)
        {
            if (request == null)
                return false;

            // Compares against every queued entry, so each add costs time in proportion to the
            // queue length.
            if (Requests.Any(r => r.IsSameEmail(request)))
                return false;

            Requests.Add(request);
            return true;
        }

        public static ReprocessRequests Load()
        {
            string path = AppData.GetAppDataPath(cFileName);
            new Serializer(path).Load(out ReprocessRequests? ret);
            // A missing or unreadable file gives an empty queue.
            return ret ?? new ReprocessRequests();
        }

        public void Save()
        {
            string path = AppData.GetAppDataPath(cFileName);
            // A failed save is reported to the user and not thrown. The message shows the error
            // text or, when that is empty, the path.
            if (!new Serializer(path).TrySave(this, out string? error))
                UINotificationItems.Instance.AddError(string.Format(SharedGlobalStrings.DateiKonnteNichtGespeichertWerden, (string.IsNullOrEmpty(error) ? path : error)), string.Empty, "ReprocessRequests.Save");
        }

        /// <summary>
        /// Consumes the whole queue: returns the requests currently queued and deletes the file.
        /// </summary>
        public static ReprocessRequests LoadAndDelete()
        {
            // The file is read first and then deleted. A request saved between those two steps is
            // deleted without being returned.
            ReprocessRequests requests = Load();

            try
            {
                string path = AppData.GetAppDataPath(cFileName);
                // If deletion fails, the error is only logged and the requests are still returned,
                // so they may be processed again on the next load.
                if (File.Exists(path))
                    File.Delete(path);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return requests;
        }
    }

    public class ReprocessRunResult
    {
        public int Processed { get; set; }
        public int Matched { get; set; }
        public int NotFound { get; set; }
        public int Errors { get; set; }
    }
}
