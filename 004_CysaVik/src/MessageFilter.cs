/*
 * Holds the criteria of one email filter and decides whether an EmailInfo satisfies all of them.
 * Text criteria come in pairs: one is checked with Contains and its DNC counterpart with
 * DoesNotContain, all through the instance helper IsValidProperty so that the
 * EvaluateLeadingAndTrailingSpaces setting applies to every text check. The remaining criteria are
 * separate filter objects, and each one judges its own part of the email. IsValidMail ANDs every
 * single result and returns false if any step throws. GetFilterCount counts how many criteria are
 * set, judging each by an empty string, a None or All value, a checked category, or GetIsActive.
 */
using System;
using System.Linq;
using CysaVik.Classes._Filter;

namespace CysaVik
{
    /// <summary>
    /// Filter for messages.
    /// </summary>
    public class MessageFilter : Filter
    {
        /// <summary>
        /// Passed into every text comparison through IsValidProperty and copied onto the
        /// AttachmentFilter built in IsValidMail. It is the only field that GetFilterCount does not
        /// count.
        /// </summary>
        private bool evaluateLeadingAndTrailingSpaces;
        /// <summary>
        /// Text criteria checked with Contains in IsValidMail. They start empty, and GetFilterCount
        /// treats empty as inactive.
        /// </summary>
        private string subject = string.Empty;
        private string senderName = string.Empty;
        private string senderAddress = string.Empty;
        private string recipientName = string.Empty;
        private string recipientAddress = string.Empty;
        private string attachmentName = string.Empty;
        private string messageHeader = string.Empty;
        private string body = string.Empty;
        private string emailPath = string.Empty;

        /// <summary>
        /// Counterparts checked with DoesNotContain against the same email value as the unsuffixed
        /// field of the same name.
        /// </summary>
        private string subjectDNC = string.Empty;
        private string senderNameDNC = string.Empty;
        private string senderAddressDNC = string.Empty;
        private string recipientNameDNC = string.Empty;
        private string recipientAddressDNC = string.Empty;
        private string attachmentNameDNC = string.Empty;
        private string messageHeaderDNC = string.Empty;
        private string bodyDNC = string.Empty;
        private string emailPathDNC = string.Empty;

        /// <summary>
        /// The structured criteria are created up front, so IsValidMail and GetFilterCount can call
        /// into a fresh instance's sub-filters without null checks.
        /// </summary>
        private FileSizeFilter fileSize = new FileSizeFilter();
        private NumberFilter attachmentCount = new NumberFilter();
        private DateFilter date = new DateFilter();
        private SenderEmailTypeFilter senderEmailType = new SenderEmailTypeFilter();
        private EmailReadStatusFilter emailReadStatus = new EmailReadStatusFilter();
        private HasRepliedStatusFilter hasRepliedStatus = new HasRepliedStatusFilter();
        private RecipientTypeFilter recipientType = new RecipientTypeFilter();
        private TaskStatusFilter taskStatus = new TaskStatusFilter();
        /// <summary>
        /// categoryC is evaluated with GetContainsIsValid and categoryDNC with
        /// GetDoesNotContainIsValid, both against the email's Categories.
        /// </summary>
        private CategoryFilter categoryC = new CategoryFilter();
        private CategoryFilter categoryDNC = new CategoryFilter();
        private EInvoiceTypeFilter eInvoiceType = new EInvoiceTypeFilter();

        /// <summary>
        /// Constructor for a new filter instance.
        /// </summary>
        public MessageFilter()
        {
        }

        /// <summary>Gets or sets the Subject.</summary>
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        /// <summary>Gets or sets the SenderName.</summary>
        public string SenderName
        {
            get { return senderName; }
            set { senderName = value; }
        }

        /// <summary>Gets or sets the SenderAddress.</summary>
        public string SenderAddress
        {
            get { return senderAddress; }
            set { senderAddress = value; }
        }

        /// <summary>Gets or sets the RecipientName.</summary>
        public string RecipientName
        {
            get { return recipientName; }
            set { recipientName = value; }
        }

        /// <summary>Gets or sets the RecipientAddress.</summary>
        public string RecipientAddress
        {
            get { return recipientAddress; }
            set { recipientAddress = value; }
        }

        /// <summary>Gets or sets the AttachmentName.</summary>
        public string AttachmentName
        {
            get { return attachmentName; }
            set { attachmentName = value; }
        }

        /// <summary>Gets or sets the MessageHeader.</summary>
        public string MessageHeader
        {
            get { return messageHeader; }
            set { messageHeader = value; }
        }

        /// <summary>Gets or sets the Body.</summary>
        public string Body
        {
            get { return body; }
            set { body = value; }
        }

        /// <summary>Gets or sets the EmailPath.</summary>
        public string EmailPath
        {
            get { return emailPath; }
            set { emailPath = value; }
        }

        /// <summary>Gets or sets the SubjectDNC.</summary>
        public string SubjectDNC
        {
            get { return subjectDNC; }
            set { subjectDNC = value; }
        }

        /// <summary>Gets or sets the SenderNameDNC.</summary>
        public string SenderNameDNC
        {
            get { return senderNameDNC; }
            set { senderNameDNC = value; }
        }

        /// <summary>Gets or sets the SenderAddressDNC.</summary>
        public string SenderAddressDNC
        {
            get { return senderAddressDNC; }
            set { senderAddressDNC = value; }
        }

        /// <summary>Gets or sets the RecipientNameDNC.</summary>
        public string RecipientNameDNC
        {
            get { return recipientNameDNC; }
            set { recipientNameDNC = value; }
        }

        /// <summary>Gets or sets the RecipientAddressDNC.</summary>
        public string RecipientAddressDNC
        {
            get { return recipientAddressDNC; }
            set { recipientAddressDNC = value; }
        }

        /// <summary>Gets or sets the AttachmentNameDNC.</summary>
        public string AttachmentNameDNC
        {
            get { return attachmentNameDNC; }
            set { attachmentNameDNC = value; }
        }

        /// <summary>Gets or sets the MessageHeaderDNC.</summary>
        public string MessageHeaderDNC
        {
            get { return messageHeaderDNC; }
            set { messageHeaderDNC = value; }
        }

        /// <summary>Gets or sets the BodyDNC.</summary>
        public string BodyDNC
        {
            get { return bodyDNC; }
            set { bodyDNC = value; }
        }

        /// <summary>Gets or sets the EmailPathDNC.</summary>
        public string EmailPathDNC
        {
            get { return emailPathDNC; }
            set { emailPathDNC = value; }
        }

        /// <summary>Gets or sets the FileSize.</summary>
        public FileSizeFilter FileSize
        {
            get { return fileSize; }
            // The assigned object is handed to the AttachmentFilter built in IsValidMail, so size
            // is judged there together with the attachment name criteria rather than on its own.
            set { fileSize = value; }
        }

        /// <summary>Gets or sets the AttachmentCount.</summary>
        public NumberFilter AttachmentCount
        {
            get { return attachmentCount; }
            // Compared against emailInfo.Attachments.Count, not against AttachmentInfos, which the
            // name and size criteria use.
            set { attachmentCount = value; }
        }

        /// <summary>Gets or sets the Date.</summary>
        public DateFilter Date
        {
            get { return date; }
            set { date = value; }
        }

        /// <summary>Gets or sets the SenderEmailType.</summary>
        public SenderEmailTypeFilter SenderEmailType
        {
            get { return senderEmailType; }
            set { senderEmailType = value; }
        }

        /// <summary>Gets or sets the EmailReadStatus.</summary>
        public EmailReadStatusFilter EmailReadStatus
        {
            get { return emailReadStatus; }
            set { emailReadStatus = value; }
        }

        /// <summary>Gets or sets the HasRepliedStatus.</summary>
        public HasRepliedStatusFilter HasRepliedStatus
        {
            get { return hasRepliedStatus; }
            set { hasRepliedStatus = value; }
        }

        /// <summary>Gets or sets the RecipientType.</summary>
        public RecipientTypeFilter RecipientType
        {
            get { return recipientType; }
            // Unlike the other status filters, this one reports its activity through GetIsActive,
            // and its check receives both the recipients and EnvelopeTo.
            set { recipientType = value; }
        }

        /// <summary>Gets or sets the TaskStatus.</summary>
        public TaskStatusFilter TaskStatus
        {
            get { return taskStatus; }
            set { taskStatus = value; }
        }

        /// <summary>Gets or sets the CategoryC.</summary>
        public CategoryFilter CategoryC
        {
            get { return categoryC; }
            set { categoryC = value; }
        }

        /// <summary>Gets or sets the CategoryDNC.</summary>
        public CategoryFilter CategoryDNC
        {
            get { return categoryDNC; }
            set { categoryDNC = value; }
        }

        /// <summary>Gets or sets the EInvoiceType.</summary>
        public EInvoiceTypeFilter EInvoiceType
        {
            get { return eInvoiceType; }
            set { eInvoiceType = value; }
        }

        /// <summary>Gets or sets the EvaluateLeadingAndTrailingSpaces.</summary>
        public bool EvaluateLeadingAndTrailingSpaces
        {
            get { return evaluateLeadingAndTrailingSpaces; }
            set { evaluateLeadingAndTrailingSpaces = value; }
        }

        /// <summary>
        /// Filters the given email for all active filter properties.
        /// </summary>
        /// <param name="emailInfo">The EmailInfo to filter.</param>
        /// <returns>True if the email matched the filter criteria otherwise false.</returns>
        public bool IsValidMail(EmailInfo emailInfo)
        {
            // Stays false unless the final combination is reached, so an exception thrown while
            // evaluating any criterion turns the email into a non-match after logging.
            bool isMatched = false;
            try
            {
                // Each group first defaults to passing when its criterion text is empty. These
                // defaults are what let an email match when none of that group's criteria are set.
                bool pathCompareResult = string.IsNullOrEmpty(this.EmailPath);
                bool dncPathCompareResult = string.IsNullOrEmpty(this.EmailPathDNC);

                // Once either path criterion is set, both are re-evaluated by the helper. The
                // empty one's result then comes from Filter.IsValidProperty rather than from the
                // passing default.
                if (!pathCompareResult || !dncPathCompareResult)
                {
                    pathCompareResult = this.IsValidProperty(this.EmailPath, emailInfo.CurrentEmailFolderPath, Filter.ComparisonOperators.Contains);
                    dncPathCompareResult = this.IsValidProperty(this.EmailPathDNC, emailInfo.CurrentEmailFolderPath, Filter.ComparisonOperators.DoesNotContain);
                }

                bool senderNameCompareResult = string.IsNullOrEmpty(this.SenderName);
                bool senderAddressCompareResult = string.IsNullOrEmpty(this.SenderAddress);
                bool senderNameDNCCompareResult = string.IsNullOrEmpty(this.SenderNameDNC);
                bool senderAddressDNCCompareResult = string.IsNullOrEmpty(this.SenderAddressDNC);

                // Same pattern for the four sender criteria: one non-empty value sends all four,
                // the empty ones included, through IsValidProperty against Sender.Name and
                // Sender.Address.
                if (!senderNameCompareResult || !senderAddressCompareResult || !senderNameDNCCompareResult || !senderAddressDNCCompareResult)
                {
                    senderNameCompareResult = this.IsValidProperty(this.SenderName, emailInfo.Sender.Name, Filter.ComparisonOperators.Contains);
                    senderAddressCompareResult = this.IsValidProperty(this.SenderAddress, emailInfo.Sender.Address, Filter.ComparisonOperators.Contains);
                    senderNameDNCCompareResult = this.IsValidProperty(this.SenderNameDNC, emailInfo.Sender.Name, Filter.ComparisonOperators.DoesNotContain);
                    senderAddressDNCCompareResult = this.IsValidProperty(this.SenderAddressDNC, emailInfo.Sender.Address, Filter.ComparisonOperators.DoesNotContain);
                }

                bool recipientNameCompareResult = string.IsNullOrEmpty(this.RecipientName);
                bool recipientAddressCompareResult = string.IsNullOrEmpty(this.RecipientAddress);
                bool recipientNameDNCCompareResult = string.IsNullOrEmpty(this.RecipientNameDNC);
                bool recipientAddressDNCCompareResult = string.IsNullOrEmpty(this.RecipientAddressDNC);

                // Recipients are judged across the whole list. The Contains results keep their
                // empty-criterion defaults and are OR-ed, so one matching recipient is enough. The
                // DNC results are reset to true and AND-ed, so every recipient must pass.
                if (!recipientNameCompareResult || !recipientAddressCompareResult || !recipientNameDNCCompareResult || !recipientAddressDNCCompareResult)
                {
                    // Resetting to true makes an email with no recipients pass both DNC checks. A
                    // set RecipientName or RecipientAddress, by contrast, stays false on an empty
                    // list because nothing is OR-ed into its false default.
                    recipientNameDNCCompareResult = true;
                    recipientAddressDNCCompareResult = true;
                    foreach (EmailInfo.AdressInfo recipient in emailInfo.Recipients)
                    {
                        // Example: RecipientName "ali" with recipients "bob" then "alice" gives
                        // false, then false | true = true, assuming the Contains comparison finds
                        // "ali" in "alice". With RecipientNameDNC "bob" the same list gives true &
                        // false = false.
                        recipientNameCompareResult |= this.IsValidProperty(this.RecipientName, recipient.Name, Filter.ComparisonOperators.Contains);
                        recipientAddressCompareResult |= this.IsValidProperty(this.RecipientAddress, recipient.Address, Filter.ComparisonOperators.Contains);
                        recipientNameDNCCompareResult &= this.IsValidProperty(this.RecipientNameDNC, recipient.Name, Filter.ComparisonOperators.DoesNotContain);
                        recipientAddressDNCCompareResult &= this.IsValidProperty(this.RecipientAddressDNC, recipient.Address, Filter.ComparisonOperators.DoesNotContain);
                    }
                }

                // Subject and body use a short-circuit OR, so the helper is called only when that
                // criterion itself is set, independently of its partner.
                bool subjectCompareResult = (string.IsNullOrEmpty(this.Subject) || this.IsValidProperty(this.Subject, emailInfo.Subject, Filter.ComparisonOperators.Contains));
                bool subjectDNCCompareResult = (string.IsNullOrEmpty(this.SubjectDNC) || this.IsValidProperty(this.SubjectDNC, emailInfo.Subject, Filter.ComparisonOperators.DoesNotContain));

                // The header pair follows the path pattern: both comparisons run once either
                // criterion is set.
                bool messageHeaderCompareResult = string.IsNullOrEmpty(this.MessageHeader);
                bool messageHeaderDNCCompareResult = string.IsNullOrEmpty(this.MessageHeaderDNC);

                if (!messageHeaderCompareResult || !messageHeaderDNCCompareResult)
                {
                    messageHeaderCompareResult = this.IsValidProperty(this.MessageHeader, emailInfo.MessageHeader, Filter.ComparisonOperators.Contains);
                    messageHeaderDNCCompareResult = this.IsValidProperty(this.MessageHeaderDNC, emailInfo.MessageHeader, Filter.ComparisonOperators.DoesNotContain);
                }

                bool bodyCompareResult = (string.IsNullOrEmpty(this.Body) || this.IsValidProperty(this.Body, emailInfo.Body, Filter.ComparisonOperators.Contains));
                bool bodyDNCCompareResult = (string.IsNullOrEmpty(this.BodyDNC) || this.IsValidProperty(this.BodyDNC, emailInfo.Body, Filter.ComparisonOperators.DoesNotContain));

                // These sub-filters are always consulted with no activity check here. Whatever
                // each returns is ANDed into the result unchanged, so each one must itself decide
                // what an unset state means.
                bool dateCompareResult = this.Date.GetIsValidDate(emailInfo.ReceivedDate);
                bool emailTypeCompareResult = this.SenderEmailType.GetIsValidType(emailInfo.SenderEmailType);
                bool readStatusCompareResult = this.EmailReadStatus.GetIsValidStatus(emailInfo.EmailHasBeenRead);
                bool hasRepliedStatusCompareResult = this.HasRepliedStatus.GetIsValidStatus(emailInfo.EmailHasBeenRepliedTo);
                bool recipientTypeCompareResult = this.RecipientType.GetIsValidStatus(emailInfo.Recipients, emailInfo.EnvelopeTo);
                bool taskStatusCompareResult = this.TaskStatus.GetIsValidStatus(emailInfo.IsMarkedAsTask);
                bool categoriesCompareResult = this.CategoryC.GetContainsIsValid(emailInfo.Categories, Filter.ComparisonOperators.Contains);
                // The categories pair uses two different methods on two separate CategoryFilter
                // instances, and each is also given its operator.
                bool categoriesDNCCompareResult = this.CategoryDNC.GetDoesNotContainIsValid(emailInfo.Categories, Filter.ComparisonOperators.DoesNotContain);

                // Judged over AttachmentInfos, the same collection the attachment name and size
                // check below uses.
                bool eInvoiceTypeCompareResult = this.EInvoiceType.GetIsValidMessage(emailInfo.AttachmentInfos);

                // A new AttachmentFilter is built on every call from the current attachment names,
                // spaces setting and FileSize. Changes to these properties between calls are
                // therefore always picked up.
                AttachmentFilter attachmentFilter = new AttachmentFilter();
                attachmentFilter.AttachmentName = this.AttachmentName;
                attachmentFilter.AttachmentNameDNC = this.AttachmentNameDNC;
                attachmentFilter.EvaluateLeadingAndTrailingSpaces = this.EvaluateLeadingAndTrailingSpaces;
                attachmentFilter.FileSize = this.FileSize;

                // Passes when no name or size criterion is set, or when at least one attachment
                // satisfies all attachment criteria at once. A set FileSize alone is checked here
                // even when both names are empty.
                bool attachmentNameCompareResult = string.IsNullOrEmpty(this.AttachmentName) && string.IsNullOrEmpty(this.AttachmentNameDNC) && this.FileSize.Operator == Filter.RangeComparisonOperators.None || emailInfo.AttachmentInfos.Any(atmInfo => attachmentFilter.GetIsValidAttachmentInfo(atmInfo));

                // Counts emailInfo.Attachments, a different collection from AttachmentInfos. The
                // NumberFilter decides whether that count passes.
                bool attachmentCountCompareResult = this.AttachmentCount.GetIsValid(emailInfo.Attachments.Count);

                // All 27 results are computed before this single AND, so every sub-filter runs
                // even when an earlier criterion has already failed.
                isMatched = pathCompareResult
                    && dncPathCompareResult
                    && senderNameCompareResult
                    && senderNameDNCCompareResult
                    && senderAddressCompareResult
                    && senderAddressDNCCompareResult
                    && recipientNameCompareResult
                    && recipientNameDNCCompareResult
                    && recipientAddressCompareResult
                    && recipientAddressDNCCompareResult
                    && subjectCompareResult
                    && subjectDNCCompareResult
                    && messageHeaderCompareResult
                    && messageHeaderDNCCompareResult
                    && bodyCompareResult
                    && bodyDNCCompareResult
                    && dateCompareResult
                    && emailTypeCompareResult
                    && readStatusCompareResult
                    && hasRepliedStatusCompareResult
                    && recipientTypeCompareResult
                    && taskStatusCompareResult
                    && categoriesCompareResult
                    && categoriesDNCCompareResult
                    && eInvoiceTypeCompareResult
                    && attachmentNameCompareResult
                    && attachmentCountCompareResult;
            }
            catch (Exception exp)
            {
                // The exception is logged with an empty second argument and swallowed, so the
                // caller only sees false.
                ErrorLog.Instance.Add(new ErrorLogItem(exp, string.Empty));
            }
            return isMatched;
        }

        private bool IsValidProperty(string filterProperty, string emailProperty, Filter.ComparisonOperators comparisonOperator)
        {
            // Binds this instance's EvaluateLeadingAndTrailingSpaces to the static comparison, so
            // every text check in IsValidMail uses the same setting.
            return Filter.IsValidProperty(filterProperty, emailProperty, comparisonOperator, this.EvaluateLeadingAndTrailingSpaces);
        }

        /// <summary>
        /// Gets the number of active filter properties.
        /// </summary>
        /// <returns>Returns the number of active filter properties.</returns>
        public int GetFilterCount()
        {
            // Counts set criteria, not matches. Each non-empty string adds one and each structured
            // criterion adds at most one, so the result lies between 0 and 29. Example: SenderName
            // "x", SubjectDNC "y" and a read status other than All give 3.
            int filterCount = 0;

            // All eighteen text criteria in both Contains and DNC form. Null or empty entries are
            // skipped by the loop below.
            string[] stringFilters = new string[] { this.SenderName, this.SenderNameDNC, this.SenderAddress, this.SenderAddressDNC,
                this.RecipientName, this.RecipientNameDNC, this.RecipientAddress, this.RecipientAddressDNC,
                this.Subject, this.SubjectDNC, this.AttachmentName, this.AttachmentNameDNC, this.Body, this.BodyDNC,
                this.MessageHeader, this.MessageHeaderDNC, this.EmailPath, this.EmailPathDNC };

            foreach (string flt in stringFilters)
            {
                if (!string.IsNullOrEmpty(flt))
                {
                    filterCount++;
                }
            }

            // FileSize counts here as a criterion of its own, even though IsValidMail applies it
            // only through the attachment check.
            if (this.FileSize.Operator != Filter.RangeComparisonOperators.None)
            {
                filterCount++;
            }

            if (this.AttachmentCount.Operator != Filter.RangeComparisonOperators.None)
            {
                filterCount++;
            }

            if (this.Date.Operator != Filter.DayComparisonOperators.None)
            {
                filterCount++;
            }

            // The filters with a type or status value count as active whenever that value differs
            // from All.
            if (this.SenderEmailType.FilterType != SenderEmailTypeFilter.SenderEmailTypeFilterType.All)
            {
                filterCount++;
            }

            if (this.EmailReadStatus.StatusType != EmailReadStatusFilter.EmailReadStatusFilterType.All)
            {
                filterCount++;
            }

            if (this.HasRepliedStatus.StatusType != HasRepliedStatusFilter.HasRepliedStatusFilterType.All)
            {
                filterCount++;
            }

            // RecipientType and EInvoiceType report activity through GetIsActive instead of an
            // exposed operator or status value.
            if (this.RecipientType.GetIsActive())
            {
                filterCount++;
            }

            if (this.TaskStatus.StatusType != TaskStatusFilter.TaskStatusFilterType.All)
            {
                filterCount++;
            }

            // Each category filter adds exactly one when any category is checked, however many are
            // checked.
            if (this.CategoryC.CheckedCategories.Any())
            {
                filterCount++;
            }

            if (this.CategoryDNC.CheckedCategories.Any())
            {
                filterCount++;
            }

            if (this.EInvoiceType.GetIsActive())
            {
                filterCount++;
            }

            return filterCount;
        }
    }
}
