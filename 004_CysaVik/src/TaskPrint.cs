/*
 * Holds the settings for a print task, derived from Task, with one group for printing the message
 * itself and one for printing its attachments. The class only stores values; it has no logic of
 * its own, and other code reads these properties to decide what to print and how. Each settings
 * object is created when the task is constructed, so a getter returns null only if a caller has
 * assigned null through the setter.
 */
using System.Threading.Tasks;

namespace CysaVik
{
    public class TaskPrint: Task
    {
        public enum Targets
        {
            Message,
            Attachment
        }

        /// <summary>
        /// Message printing starts enabled, while attachment printing and the custom message font
        /// start disabled, because bool fields default to false.
        /// </summary>
        private bool _printMessage = true;
        private PagePrintSettings _messagePrintSettings = new PagePrintSettings();
        /// <summary>
        /// Custom message fonts are off by default; the MessageFontSettings object exists either
        /// way, so turning this flag on needs no further setup.
        /// </summary>
        private bool _useCustomMessageFontSettings;
        private BasicFontSettings _messageFontSettings = new BasicFontSettings();

        private bool _printAttachments;
        private AttachmentFilters _attachmentFilters = new AttachmentFilters();
        private PagePrintSettings _attachmentPrintSettings = new PagePrintSettings();
        /// <summary>
        /// Plain-text fonts sit in the attachment group and are kept separate from
        /// MessageFontSettings.
        /// </summary>
        private BasicFontSettings _plainTextFontSettings = new BasicFontSettings();
        private ZipOptions _zipOptions = new ZipOptions();
        private bool _excludeInlineAttachments;

        public TaskPrint() {}

        public bool PrintMessage
        {
            get { return _printMessage; }
            set { _printMessage = value; }
        }

        public PagePrintSettings MessagePrintSettings
        {
            get { return _messagePrintSettings; }
            set { _messagePrintSettings = value; }
        }

        public bool UseCustomMessageFontSettings
        {
            get { return _useCustomMessageFontSettings; }
            set { _useCustomMessageFontSettings = value; }
        }

        public BasicFontSettings MessageFontSettings
        {
            get { return _messageFontSettings; }
            set { _messageFontSettings = value; }
        }

        public bool PrintAttachments
        {
            get { return _printAttachments; }
            set { _printAttachments = value; }
        }

        public AttachmentFilters AttachmentFilters
        {
            get { return _attachmentFilters; }
            set { _attachmentFilters = value; }
        }

        public PagePrintSettings AttachmentPrintSettings
        {
            get { return _attachmentPrintSettings; }
            set { _attachmentPrintSettings = value; }
        }

        public BasicFontSettings PlainTextFontSettings
        {
            get { return _plainTextFontSettings; }
            set { _plainTextFontSettings = value; }
        }

        public ZipOptions ZipOptions
        {
            get { return _zipOptions; }
            set { _zipOptions = value; }
        }

        /// <summary>
        /// The value is stored in _excludeInlineAttachments, so this property and that field are
        /// one flag. Code that reads either name must agree on what true means.
        /// </summary>
        public bool ProcessInlineAttachments
        {
            get { return _excludeInlineAttachments; }
            set { _excludeInlineAttachments = value; }
        }

    }

}
