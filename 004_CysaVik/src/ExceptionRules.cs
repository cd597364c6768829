/*
 * Checks one set of exception criteria against an email, and counts how many of those criteria are
 * switched on. IsValidMail goes through the criteria in a fixed order. It returns false as soon as
 * any active criterion reports a match, so true means no active criterion matched. A text
 * criterion is active when it is non-empty. A typed filter object is active when its operator or
 * type is not Any, when it has checked categories, or when its own GetIsActive says so.
 * GetFilterCount reuses these same activity tests to report a total.
 */
using System;
using System.Linq;
using CysaVik.Classes._Filter;
using CysaVik.Classes._Filter.BaseFilter;
using Decryption;
using EML_Bearbeiter.Classes.PlaceholderResolver;
using ErrorLog = AEPShared.ErrorLog;
using ErrorLogItem = CysaVik.Classes.ExceptionHandling.ErrorLogItem;

namespace CysaVik
{
    /// <summary>
    /// Holds the criteria as plain settable properties. IsValidMail and GetFilterCount only read
    /// them, so one instance can be reused for many emails without any reset.
    /// </summary>
    public class ExceptionRules : Filter
    {
        #region properties

        /// <summary>
        /// Each string criterion starts empty. Both IsValidMail and GetFilterCount skip a null or
        /// empty value, so setting a criterion to empty or null turns it off.
        /// </summary>
        private string subject = string.Empty;

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        private string senderAddress = string.Empty;

        public string SenderAddress
        {
            get { return senderAddress; }
            set { senderAddress = value; }
        }

        private string recipientAddress = string.Empty;

        public string RecipientAddress
        {
            get { return recipientAddress; }
            set { recipientAddress = value; }
        }

        private string attachmentName = string.Empty;

        public string AttachmentName
        {
            get { return attachmentName; }
            set { attachmentName = value; }
        }

        private string messageHeader = string.Empty;

        public string MessageHeader
        {
            get { return messageHeader; }
            set { messageHeader = value; }
        }

        private string body = string.Empty;

        public string Body
        {
            get { return body; }
            set { body = value; }
        }

        private string emailPath = string.Empty;

        public string EmailPath
        {
            get { return emailPath; }
            set { emailPath = value; }
        }

        // do not contain
        private string subjectDNC = string.Empty;

        /// <summary>
        /// Each DNC variant is checked with DoesNotContain against the same email field as its
        /// Contains counterpart. Both may be set at once, and each is tested on its own.
        /// </summary>
        public string SubjectDNC
        {
            get { return subjectDNC; }
            set { subjectDNC = value; }
        }

        private string senderAddressDNC = string.Empty;

        public string SenderAddressDNC
        {
            get { return senderAddressDNC; }
            set { senderAddressDNC = value; }
        }

        private string recipientAddressDNC = string.Empty;

        public string RecipientAddressDNC
        {
            get { return recipientAddressDNC; }
            set { recipientAddressDNC = value; }
        }

        private string attachmentNameDNC = string.Empty;

        public string AttachmentNameDNC
        {
            get { return attachmentNameDNC; }
            set { attachmentNameDNC = value; }
        }

        private string messageHeaderDNC = string.Empty;

        public string MessageHeaderDNC
        {
            get { return messageHeaderDNC; }
            set { messageHeaderDNC = value; }
        }

        private string bodyDNC = string.Empty;

        public string BodyDNC
        {
            get { return bodyDNC; }
            set { bodyDNC = value; }
        }

        private string emailPathDNC = string.Empty;

        public string EmailPathDNC
        {
            get { return emailPathDNC; }
            set { emailPathDNC = value; }
        }

        /// <summary>
        /// IsValidMail passes this same FileSizeFilter instance to the AttachmentFilter it builds,
        /// so the attachment checks see whatever operator is currently set here.
        /// </summary>
        private FileSizeFilter fileSize = new FileSizeFilter();

        public FileSizeFilter FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }

        private NumberFilter attachmentCount = new NumberFilter();

        public NumberFilter AttachmentCount
        {
            get { return attachmentCount; }
            set { attachmentCount = value; }
        }

        private DateFilter date = new DateFilter();

        public DateFilter Date
        {
            get { return date; }
            set { date = value; }
        }

        private SenderEmailTypeFilter senderEmailType = new SenderEmailTypeFilter();

        public SenderEmailTypeFilter SenderEmailType
        {
            get { return senderEmailType; }
            set { senderEmailType = value; }
        }

        private EmailReadStatusFilter emailReadStatus = new EmailReadStatusFilter();

        public EmailReadStatusFilter EmailReadStatus
        {
            get { return emailReadStatus; }
            set { emailReadStatus = value; }
        }

        private HasRepliedStatusFilter hasRepliedStatus = new HasRepliedStatusFilter();

        public HasRepliedStatusFilter HasRepliedStatus
        {
            get { return hasRepliedStatus; }
            set { hasRepliedStatus = value; }
        }

        private TaskStatusFilter taskStatus = new TaskStatusFilter();

        public TaskStatusFilter TaskStatus
        {
            get { return taskStatus; }
            set { taskStatus = value; }
        }

        private RecipientTypeFilter recipientType = new RecipientTypeFilter();

        public RecipientTypeFilter RecipientType
        {
            get { return recipientType; }
            set { recipientType = value; }
        }

        /// <summary>
        /// CategoryC and CategoryDNC share a type. CategoryC goes through GetContainsIsValid with
        /// Contains, and CategoryDNC through GetDoesNotContainIsValid with DoesNotContain. Each is
        /// checked only when it has checked categories.
        /// </summary>
        private CategoryFilter categoryC = new CategoryFilter();

        public CategoryFilter CategoryC
        {
            get { return categoryC; }
            set { categoryC = value; }
        }

        private CategoryFilter categoryDNC = new CategoryFilter();

        public CategoryFilter CategoryDNC
        {
            get { return categoryDNC; }
            set { categoryDNC = value; }
        }

        EInvoiceTypeFilter eInvoiceType = new EInvoiceTypeFilter();

        public EInvoiceTypeFilter EInvoiceType
        {
            get { return eInvoiceType; }
            set { eInvoiceType = value; }
        }

        /// <summary>
        /// Passed to every text comparison through IsValidText and copied into the
        /// AttachmentFilter, so it applies to all string criteria alike.
        /// </summary>
        private bool evaluateLeadingAndTrailingSpaces;

        public bool EvaluateLeadingAndTrailingSpaces
        {
            get { return evaluateLeadingAndTrailingSpaces; }
            set { evaluateLeadingAndTrailingSpaces = value; }
        }
        #endregion

        #region methods

        /// <summary>
        /// method for evaluating, wether the given criteria are evaluated as valid by the mail
        /// </summary>
        /// <param name="emailInfo">email to filter</param>
        /// <returns>true, if the entered criteria for this filter is set to valid for the email</returns>
        public bool IsValidMail(EmailInfo emailInfo)
        {
            // Any exception thrown by the checks is caught and logged below, and the method then
            // falls through to return true.
            try
            {
                // The folder path is checked first. The first active criterion that matches ends
                // the evaluation, so later criteria are never evaluated for that email.
                if (!string.IsNullOrEmpty(EmailPath)
                    && IsValidText(emailInfo.CurrentEmailFolderPath, EmailPath, Filter.ComparisonOperators.Contains))
                {
                    return false;
                }

                if (!string.IsNullOrEmpty(EmailPathDNC)
                    && IsValidText(emailInfo.CurrentEmailFolderPath, EmailPathDNC, Filter.ComparisonOperators.DoesNotContain))
                {
                    return false;
                }

                //// sender filter
                if (!string.IsNullOrEmpty(SenderAddress)
                    && IsValidText(emailInfo.Sender.Address, SenderAddress, Filter.ComparisonOperators.Contains))
                {
                    return false;
                }
                // Sender.Address is only read when a sender criterion is set, because the
                // null/empty test on the criterion runs before IsValidText is called.
                if (!string.IsNullOrEmpty(SenderAddressDNC)
                    && IsValidText(emailInfo.Sender.Address, SenderAddressDNC, Filter.ComparisonOperators.DoesNotContain))
                {
                    return false;
                }

                //// recipient filter
                foreach (EmailInfo.AdressInfo ai in emailInfo.Recipients)
                {
                    // Recipients are tested one at a time, so one recipient matching either
                    // recipient criterion is enough to return false. With no recipients the loop
                    // body never runs, and both recipient criteria are passed over.
                    if (!string.IsNullOrEmpty(RecipientAddress)
                        && IsValidText(ai.Address, RecipientAddress, Filter.ComparisonOperators.Contains))
                    {
                        return false;
                    }
                    if (!string.IsNullOrEmpty(RecipientAddressDNC)
                        && IsValidText(ai.Address, RecipientAddressDNC, Filter.ComparisonOperators.DoesNotContain))
                    {
                        return false;
                    }
                }

                //// subject filter
                if (!string.IsNullOrEmpty(Subject)
                    && IsValidText(emailInfo.Subject, Subject, Filter.ComparisonOperators.Contains))
                {
                    return false;
                }
                if (!string.IsNullOrEmpty(SubjectDNC)
                    && IsValidText(emailInfo.Subject, SubjectDNC, Filter.ComparisonOperators.DoesNotContain))
                {
                    return false;
                }

                //// Message header filter
                if (!string.IsNullOrEmpty(MessageHeader)
                    && IsValidText(emailInfo.MessageHeader, MessageHeader, Filter.ComparisonOperators.Contains))
                {
                    return false;
                }
                if (!string.IsNullOrEmpty(MessageHeaderDNC)
                    && IsValidText(emailInfo.MessageHeader, MessageHeaderDNC, Filter.ComparisonOperators.DoesNotContain))
                {
                    return false;
                }

                //// body filter
                if (!string.IsNullOrEmpty(Body)
                    && IsValidText(emailInfo.Body, Body, Filter.ComparisonOperators.Contains))
                {
                    return false;
                }
                if (!string.IsNullOrEmpty(BodyDNC)
                    && IsValidText(emailInfo.Body, BodyDNC, Filter.ComparisonOperators.DoesNotContain))
                {
                    return false;
                }

                // date filter
                if (Date.Operator != Filter.ComparisonOperators.Any && Date.GetIsValidDate(emailInfo.ReceivedDate))
                {
                    return false;
                }

                // sender email type filter
                if (SenderEmailType.FilterType != EmailFilter.EmailFilterSenderTypes.Any
                    && SenderEmailType.GetIsValidType(emailInfo.SenderEmailType))
                {
                    return false;
                }

                // Like the date and sender-type checks above, each status filter is consulted only
                // when its type differs from Any. The email's read, replied and task flags are
                // handed to the filter's GetIsValidStatus unchanged.
                if (EmailReadStatus.StatusType != EmailFilter.EmailReadStatus.Any
                    && EmailReadStatus.GetIsValidStatus(emailInfo.EmailHasBeenRead))
                {
                    return false;
                }

                if (HasRepliedStatus.StatusType != EmailFilter.EmailHasReplyStatus.Any
                    && HasRepliedStatus.GetIsValidStatus(emailInfo.EmailHasBeenRepliedTo))
                {
                    return false;
                }

                if (TaskStatus.StatusType != EmailFilter.EmailTaskStatus.Any
                    && TaskStatus.GetIsValidStatus(emailInfo.IsMarkedAsTask))
                {
                    return false;
                }

                // The recipient-type and e-invoice filters decide their own activity through
                // GetIsActive. The recipient-type check receives both the recipient list and
                // EnvelopeTo.
                if (RecipientType.GetIsActive()
                    && RecipientType.GetIsValidStatus(emailInfo.Recipients, emailInfo.EnvelopeTo))
                {
                    return false;
                }

                // A category criterion counts as active only when CheckedCategories has at least
                // one entry. An empty selection skips the check entirely.
                if ((CategoryC.CheckedCategories.Any())
                    && CategoryC.GetContainsIsValid(emailInfo.Categories, Filter.ComparisonOperators.Contains))
                {
                    return false;
                }

                if ((CategoryDNC.CheckedCategories.Any()) &&
                    CategoryDNC.GetDoesNotContainIsValid(emailInfo.Categories, Filter.ComparisonOperators.DoesNotContain))
                {
                    return false;
                }

                //// attachment count
                if (AttachmentCount.Operator != Filter.ComparisonOperators.Any
                    && AttachmentCount.GetIsValid(emailInfo.Attachments.Count))
                {
                    return false;
                }

                // einvoice filter
                if (EInvoiceType.GetIsActive()
                    && EInvoiceType.GetIsValidMessage(emailInfo.AttachmentInfos))
                {
                    return false;
                }

                // attachment info filters
                AttachmentFilter attFilter = new AttachmentFilter()
                {
                    AttachmentName = this.AttachmentName,
                    AttachmentNameDNC = this.AttachmentNameDNC,
                    EvaluateLeadingAndTrailingSpaces = this.EvaluateLeadingAndTrailingSpaces,
                    FileSize = this.FileSize
                };

                // The AttachmentFilter above is created on every call. It is only consulted when
                // an attachment name, its DNC variant, or a file-size operator other than Any is
                // set.
                if (!string.IsNullOrEmpty(AttachmentName) || !string.IsNullOrEmpty(AttachmentNameDNC)
                    || FileSize.Operator != Filter.ComparisonOperators.Any)
                {
                    // Any stops at the first attachment info the filter accepts, so one matching
                    // attachment is enough to return false. An email with no attachment infos
                    // passes this step.
                    if (emailInfo.AttachmentInfos.Any(attInfo => attFilter.GetIsValidAttachmentInfo(attInfo)))
                        return false;
                }

            }
            catch (Exception ex)
            {
                // Logs the exception with a fixed, non-localized message. The exception is not
                // rethrown, so the caller only sees the true result returned below.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, Tooltips.TooltipExceptionMessageNotLocalized));
            }

            // Reached when no active criterion matched, or after an exception was logged.
            return true;
        }

        /// <summary>
        /// The configured criterion text is passed first to the base class's IsValidProperty and
        /// the email's field value second, along with the shared leading/trailing-spaces setting.
        /// </summary>
        private bool IsValidText(string criterionA, string textToSearchFor, ComparisonOperators comparisonOperator)
        {
            return IsValidProperty(textToSearchFor, criterionA, comparisonOperator, this.EvaluateLeadingAndTrailingSpaces);
        }

        /// <summary>
        /// returns how many filter were active
        ///</summary>
        /// <returns>count of the active filters</returns>
        public int GetFilterCount()
        {
            // Counts each active criterion once. For example, Subject "x", SubjectDNC "y" and a
            // Date operator other than Any give 1 + 1 + 1 = 3.
            int activeFilters = 0;

            // check all string values
            var strFilter = new[]
            {
                SenderAddress, SenderAddressDNC, RecipientAddress, RecipientAddressDNC, Subject, SubjectDNC,
                AttachmentName, AttachmentNameDNC, Body, BodyDNC, MessageHeader, MessageHeaderDNC, EmailPath, EmailPathDNC,
            };

            // The array holds fourteen string criteria, and each adds one when non-empty. So a
            // Contains/DNC pair with both values set counts as two.
            foreach (string s in strFilter)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    activeFilters += 1;
                }
            }

            // FileSize counts once here, even though IsValidMail applies it to each attachment
            // separately.
            if (FileSize.Operator != Filter.ComparisonOperators.Any)
                activeFilters += 1;

            if (AttachmentCount.Operator != Filter.ComparisonOperators.Any)
                activeFilters += 1;


            if (Date.Operator != Filter.ComparisonOperators.Any)
                activeFilters += 1;


            if (SenderEmailType.FilterType != EmailFilter.EmailFilterSenderTypes.Any)
                activeFilters += 1;

            if (EmailReadStatus.StatusType != EmailFilter.EmailReadStatus.Any)
                activeFilters += 1;

            if (HasRepliedStatus.StatusType != EmailFilter.EmailHasReplyStatus.Any)
                activeFilters += 1;

            if (TaskStatus.StatusType != EmailFilter.EmailTaskStatus.Any)
                activeFilters += 1;

            // The two category filters count separately, each only when it has at least one
            // checked category.
            if (CategoryC.CheckedCategories.Any())
                activeFilters += 1;
            if (CategoryDNC.CheckedCategories.Any())
                activeFilters += 1;

            // einvoice filter
            if (EInvoiceType.GetIsActive())
            {
                // EInvoiceType uses its own GetIsActive here, the same test IsValidMail applies
                // before checking the attachment infos.
                activeFilters += 1;
            }
            #endregion
            // The result is only a count; IsValidMail does not use it when deciding.
            return activeFilters;
        }
    }
}
