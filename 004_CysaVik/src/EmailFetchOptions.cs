using System;

namespace CysaVik
{
    /// <summary>
    /// Filter and behaviour settings for one fetch; every null or false field means that
    /// restriction is not applied.
    /// </summary>
    public class EmailFetchOptions
    {
        private DateTime? _sinceDate;
        private DateTime? _beforeDate;
        /// <summary>
        /// Null means no limit on the number of messages.
        /// </summary>
        private int?      _maxMessages;
        private bool      _headersOnly;
        private bool      _unreadOnly;
        private bool      _bypassIncrementalSync;
        /// <summary>
        /// Called with (loaded so far, total); left null when no progress reporting is wanted.
        /// </summary>
        private Action<int, int> _listingProgress;

        public EmailFetchOptions() { }

        public DateTime? SinceDate
        {
            get { return _sinceDate; }
            set { _sinceDate = value; }
        }

        public DateTime? BeforeDate
        {
            get { return _beforeDate; }
            set { _beforeDate = value; }
        }

        public int? MaxMessages
        {
            get { return _maxMessages; }
            set { _maxMessages = value; }
        }

        /// <summary>
        /// Wenn true wird nur der Header geladen (kein Body, keine Anlagen-Bytes).
        /// </summary>
        public bool HeadersOnly
        {
            get { return _headersOnly; }
            set { _headersOnly = value; }
        }

        /// <summary>
        /// Wenn true werden nur ungelesene Mails geholt.
        /// </summary>
        public bool UnreadOnly
        {
            get { return _unreadOnly; }
            set { _unreadOnly = value; }
        }

        /// <summary>
        /// Wenn true wird der inkrementelle Folder-Cache-Pfad im Provider uebersprungen.
        /// </summary>
        public bool BypassIncrementalSync
        {
            get { return _bypassIncrementalSync; }
            set { _bypassIncrementalSync = value; }
        }

        /// <summary>
        /// Optionaler Callback fuer Fortschrittsinfo waehrend des Listing-Stadiums
        /// (bisher geladene Anzahl, Gesamtanzahl).
        /// </summary>
        public Action<int, int> ListingProgress
        {
            get { return _listingProgress; }
            set { _listingProgress = value; }
        }
    }
}
