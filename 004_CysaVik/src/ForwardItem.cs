/*
 * Holds the settings of one forwarding rule: recipients, sender, attachment and ZIP handling,
 * filename filters, message text, format flags and PDF conversion options. Two helpers turn the
 * semicolon-separated Recipients string into a list, one of them after filling in placeholders
 * from a mail.
 */
using System.Linq;
using System.Collections.Generic;

namespace CysaVik
{
    public class ForwardItem
    {
        /// <summary>
        /// String fields start empty rather than null. ForwardAttachments and
        /// RestoreOutsourcedAttachments are the only flags that default to true.
        /// </summary>
        private string recipients = string.Empty;
        private string sender = string.Empty;
        private bool forwardStoredMessage;
        private bool evaluateLeadingAndTrailingSpaces;
        private bool extractZIPArchives;
        private bool forwardAttachments = true;
        private bool restoreOutsourcedAttachments = true;
        private string filterForFilename = string.Empty;
        private string filterForFilenameDNC = string.Empty;
        private string zipPassword = string.Empty;
        private string message = string.Empty;
        private bool forceHTMLFormat;
        private bool removeOriginalMessageText;
        private PDFConversionOptions pdfConversionOptions = new PDFConversionOptions();

        public ForwardItem()
        {
        }

        public string Recipients
        {
            get { return this.recipients; }
            set { this.recipients = value; }
        }

        public string Sender
        {
            get { return this.sender; }
            set { this.sender = value; }
        }

        public bool ForwardStoredMessage
        {
            get { return this.forwardStoredMessage; }
            set { this.forwardStoredMessage = value; }
        }

        public bool ForwardAttachments
        {
            get { return this.forwardAttachments; }
            set { this.forwardAttachments = value; }
        }

        public bool RestoreOutsourcedAttachments
        {
            get { return this.restoreOutsourcedAttachments; }
            set { this.restoreOutsourcedAttachments = value; }
        }

        public string FilterForFilename
        {
            get { return this.filterForFilename; }
            set { this.filterForFilename = value; }
        }

        public string FilterForFilenameDNC
        {
            get { return this.filterForFilenameDNC; }
            set { this.filterForFilenameDNC = value; }
        }

        public bool EvaluateLeadingAndTrailingSpaces
        {
            get { return this.evaluateLeadingAndTrailingSpaces; }
            set { this.evaluateLeadingAndTrailingSpaces = value; }
        }

        public bool ExtractZIPArchives
        {
            get { return this.extractZIPArchives; }
            set { this.extractZIPArchives = value; }
        }

        public string ZIPPassword
        {
            get { return this.zipPassword; }
            set { this.zipPassword = value; }
        }

        public string Message
        {
            get { return this.message; }
            set { this.message = value; }
        }

        public bool ForceHTMLFormat
        {
            get { return this.forceHTMLFormat; }
            set { this.forceHTMLFormat = value; }
        }

        public bool RemoveOriginalMessageText
        {
            get { return this.removeOriginalMessageText; }
            set { this.removeOriginalMessageText = value; }
        }

        public PDFConversionOptions PDFConversionOptions
        {
            get { return this.pdfConversionOptions; }
            set { this.pdfConversionOptions = value; }
        }

        /// <summary>
        /// Treats a null Recipients as empty, splits on ';' only, trims each part and drops blank
        /// ones. For " a@x; ;b@y ;" the result is ["a@x", "b@y"].
        /// </summary>
        public List<string> GetRecipientList()
        {
            return (this.Recipients ?? string.Empty).Trim().Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries).Select(r => r.Trim()).Where(r => r.Length > 0).ToList();
        }

        /// <summary>
        /// Same parsing as the overload without arguments. The difference is that placeholders in
        /// Recipients are first replaced by MappingReplacer using the given mail wrapper, and a
        /// null result counts as an empty list.
        /// </summary>
        public List<string> GetRecipientList(MailWrapper wrapper)
        {
            return (MappingReplacer.GetRecipientPlaceholdersReplaced(this.Recipients, wrapper) ?? string.Empty).Trim().Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries).Select(r => r.Trim()).Where(r => r.Length > 0).ToList();
        }
    }
}
