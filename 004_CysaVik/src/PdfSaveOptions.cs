/*
 * Holds the settings for a PDF save as plain values: a page format, an orientation flag, flags
 * about embedding the email and nested emails, flags for attachments, inline images, appended
 * pages, bookmarks and message placement, and two attachment filter settings. Every property is a
 * plain get and set with no validation. No property changes another, so any rule between options,
 * such as Msg and Eml embedding both being on, is left to the code that reads them.
 */
namespace CysaVik
{
    /// <summary>
    /// A mutable settings object with a default constructor, so callers create it and then set only
    /// the options they need.
    /// </summary>
    public class PdfSaveOptions
    {
        #region Enums

        /// <summary>
        /// A4 is the first member and so has the value 0, which is what an unset page format holds.
        /// </summary>
        public enum PdfPageFormat
        {
            A4,
            A5,
            Letter,
            Legal
        }

        #endregion

        #region Members

        /// <summary>
        /// Starts as A4 because an enum field defaults to 0 and no initializer is given.
        /// </summary>
        private PdfPageFormat _pageFormat;
        /// <summary>
        /// False by default, so the orientation is not landscape unless a caller sets this.
        /// </summary>
        private bool _landscape;
        /// <summary>
        /// All flags from here down start false, so a new instance turns on no embedding, no
        /// appending, no bookmarks and no message-at-end placement.
        /// </summary>
        private bool _embedEmailAsMsg;
        private bool _embedEmailRetainEncryption;
        private bool _embedEmailAsEml;
        private bool _embedEmailAsEmlRetainEncryption;
        private bool _embedNestedEmailsAsMsg;
        private bool _embedNestedEmailsRetainEncryption;
        private bool _embedNestedEmailsAsEml;
        private bool _embedNestedEmailsAsEmlRetainEncryption;

        /// <summary>
        /// These flags are stored separately from the email flags above, and nothing here ties one
        /// group to the other.
        /// </summary>
        private bool _embedAttachments;
        private bool _embedInlineImages;
        private bool _appendAttachmentsAsPages;
        private bool _appendInlineImagesAsPages;
        private bool _addBookmarks;
        private bool _preserveOriginalPdfBookmarks;
        private bool _messageAtEnd;

        /// <summary>
        /// Each new instance creates its own filter objects, so both filters start initialised and
        /// are not shared between instances.
        /// </summary>
        private AttachmentFilterSettings _embedFilter = new AttachmentFilterSettings();
        private AttachmentFilterSettings _appendFilter = new AttachmentFilterSettings();

        #endregion

        #region Constructors

        /// <summary>
        /// Does nothing itself; all defaults come from the field initialisers and the language's
        /// zero values.
        /// </summary>
        public PdfSaveOptions()
        {
        }

        #endregion

        #region Properties

        public PdfPageFormat PageFormat
        {
            get
            {
                return _pageFormat;
            }
            set
            {
                _pageFormat = value;
            }
        }

        public bool Landscape
        {
            get
            {
                return _landscape;
            }
            set
            {
                _landscape = value;
            }
        }

        public bool EmbedEmailAsMsg
        {
            get
            {
                return _embedEmailAsMsg;
            }
            set
            {
                _embedEmailAsMsg = value;
            }
        }

        public bool EmbedEmailRetainEncryption
        {
            get
            {
                return _embedEmailRetainEncryption;
            }
            set
            {
                _embedEmailRetainEncryption = value;
            }
        }

        public bool EmbedEmailAsEml
        {
            get
            {
                return _embedEmailAsEml;
            }
            set
            {
                _embedEmailAsEml = value;
            }
        }

        public bool EmbedEmailAsEmlRetainEncryption
        {
            get
            {
                return _embedEmailAsEmlRetainEncryption;
            }
            set
            {
                _embedEmailAsEmlRetainEncryption = value;
            }
        }

        public bool EmbedNestedEmailsAsMsg
        {
            get
            {
                return _embedNestedEmailsAsMsg;
            }
            set
            {
                _embedNestedEmailsAsMsg = value;
            }
        }

        public bool EmbedNestedEmailsRetainEncryption
        {
            get
            {
                return _embedNestedEmailsRetainEncryption;
            }
            set
            {
                _embedNestedEmailsRetainEncryption = value;
            }
        }

        public bool EmbedNestedEmailsAsEml
        {
            get
            {
                return _embedNestedEmailsAsEml;
            }
            set
            {
                _embedNestedEmailsAsEml = value;
            }
        }

        public bool EmbedNestedEmailsAsEmlRetainEncryption
        {
            get
            {
                return _embedNestedEmailsAsEmlRetainEncryption;
            }
            set
            {
                _embedNestedEmailsAsEmlRetainEncryption = value;
            }
        }

        public bool EmbedAttachments
        {
            get
            {
                return _embedAttachments;
            }
            set
            {
                _embedAttachments = value;
            }
        }

        public bool EmbedInlineImages
        {
            get
            {
                return _embedInlineImages;
            }
            set
            {
                _embedInlineImages = value;
            }
        }

        public bool AppendAttachmentsAsPages
        {
            get
            {
                return _appendAttachmentsAsPages;
            }
            set
            {
                _appendAttachmentsAsPages = value;
            }
        }

        public bool AppendInlineImagesAsPages
        {
            get
            {
                return _appendInlineImagesAsPages;
            }
            set
            {
                _appendInlineImagesAsPages = value;
            }
        }

        public bool AddBookmarks
        {
            get
            {
                return _addBookmarks;
            }
            set
            {
                _addBookmarks = value;
            }
        }

        public bool PreserveOriginalPdfBookmarks
        {
            get
            {
                return _preserveOriginalPdfBookmarks;
            }
            set
            {
                _preserveOriginalPdfBookmarks = value;
            }
        }

        public bool MessageAtEnd
        {
            get
            {
                return _messageAtEnd;
            }
            set
            {
                _messageAtEnd = value;
            }
        }

        /// <summary>
        /// The setter stores the given value with no check and the getter returns it as stored.
        /// </summary>
        public AttachmentFilterSettings EmbedFilter
        {
            get
            {
                return _embedFilter;
            }
            set
            {
                _embedFilter = value;
            }
        }

        /// <summary>
        /// Kept apart from EmbedFilter, so the settings for embedded and appended attachments can
        /// differ.
        /// </summary>
        public AttachmentFilterSettings AppendFilter
        {
            get
            {
                return _appendFilter;
            }
            set
            {
                _appendFilter = value;
            }
        }

        #endregion
    }
}
