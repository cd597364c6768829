/*
 * Flattens one email into a set of plain properties (sender, one chosen recipient, subject, body,
 * dates, attachment name, folder chain) for later use. One constructor copies them from a task's
 * EmailInfo and its interop or Redemption attachment. The other builds the same shape from preview
 * data. Both choose a single recipient or take it as given, cut the folder chain with
 * ReadParentFolders, and pass the texts through CleanupProperties, whose behaviour depends on the
 * ReplaceNonAlphaNumericsInProperties option. The static helpers read dates, reply state, header,
 * message id and SMTP addresses from Outlook MailItems or Redemption RDOMail objects, and most of
 * them catch failures and return an empty string, false or a fallback date.
 */
using Microsoft.Office.Interop.Outlook;
using Redemption;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static CysaVik.EmailInfo;

namespace CysaVik
{
    /// <summary>
    /// The fields start with defaults, so if the first constructor fails partway the instance keeps
    /// those defaults for everything not yet assigned.
    /// </summary>
    public class MailWrapper
    {
        #region Fields
        private AdressInfo _sender  = new AdressInfo();
        private AdressInfo _recipient = new AdressInfo();
        private int _numberOfDirectRecipients = 0;
        private string _subject = string.Empty;
        private string _body = string.Empty;
        private string _rawSubject = string.Empty;
        private string _rawBody = string.Empty;
        private DateTime _emailReceivedDate = DateTime.MinValue;
        private DateTime _todaysDate = DateTime.Now;
        /// <summary>
        /// Starts as the placeholder name, so an email whose task has neither kind of attachment
        /// keeps this value (then cleaned) as its FileName.
        /// </summary>
        private string _fileName = Strings.TO_BE_FILLED_IN_DURING_EMAIL_PARSING;
        private string _fileExtension = string.Empty;
        private string _messageHeader = string.Empty;
        private int _numberOfAttachments = 0;
        private string _messageId = string.Empty;
        private string _categories = string.Empty;
        #endregion

        /// <summary>
        /// Keys are folder levels counted from 1. ReadParentFolders rebuilds it with consecutive
        /// keys, which its loop relies on because reading stops at the first missing key.
        /// </summary>
        public Dictionary<int, string> ParentFolders = new Dictionary<int, string>();

        /// <summary>
        /// Copies a task's email data into the wrapper. Sender is set before recipient selection
        /// because IsNotOneselfOrACcRecipient compares every candidate against it. When
        /// cleanUpPropertyValues is false the stored texts stay as read.
        /// </summary>
        public MailWrapper(TaskObjects taskObjects, string parentFolderNameToStopAt, bool cleanUpPropertyValues = true)
        {
            // Any exception is logged and swallowed, so the caller always gets an instance,
            // possibly holding only part of the data.
            try
            {
                EmailInfo emailInfo = taskObjects.EmailInfo;
                TodaysDate = taskObjects.ProcessedDate;
                MessageHeader = emailInfo.MessageHeader;
                MessageId = emailInfo.MessageId;
                Categories = string.Join(Strings.SEMICOLON_WITH_SPACE_STANDARD, emailInfo.Categories) ?? string.Empty;

                Sender = Serializer.GetObjectCopy(emailInfo.Sender);

                List<AdressInfo> recipients = emailInfo.Recipients;

                // With no recipients, Recipient stays the default empty AdressInfo and
                // NumberOfDirectRecipients stays 0.
                if (recipients.Count > 0)
                {
                    // Counts every To recipient, including ones the unwanted-address option would
                    // filter out of the recipient choice below.
                    NumberOfDirectRecipients = recipients.Count(r => r.RecipientType == EmailInfo.AdressInfo.RecipientTypes.To);
                    AdressInfo recipient = recipients.FirstOrDefault(r => IsNotOneselfOrACcRecipient(r));

                    // If every recipient is the sender or in the sender's domain, it takes the
                    // first legitimate one, and if none is legitimate an empty AdressInfo.
                    if (recipient == null)
                        recipient = recipients.FirstOrDefault(r => IsLegitimateRecipient(r)) ?? new AdressInfo();

                    Recipient = recipient;
                    Recipient = Serializer.GetObjectCopy(Recipient);
                }

                // The Raw properties are assigned before CleanupProperties runs and it never
                // touches them, so they keep the text as read while Subject and Body get cleaned.
                RawSubject = Subject = Serializer.GetObjectCopy(emailInfo.Subject);
                RawBody = Body = Serializer.GetObjectCopy(emailInfo.Body);
                EmailReceivedDate = emailInfo.ReceivedDate;
                // Keeps only the folder levels below the configured stop folder.
                ReadParentFolders(emailInfo.ParentFolders, parentFolderNameToStopAt);

                // An interop attachment wins. The Redemption attachment is only looked at when the
                // task holds no interop one.
                if (taskObjects.Attachment is Microsoft.Office.Interop.Outlook.Attachment attachment)
                {
                    string filename = attachment.FileName;
                    // For "report.v2.pdf" this gives FileName "report.v2" and FileExtension
                    // ".pdf". The dot is kept here and dealt with in CleanupProperties.
                    FileName = System.IO.Path.GetFileNameWithoutExtension(filename) ?? string.Empty;
                    FileExtension = System.IO.Path.GetExtension(filename) ?? string.Empty;
                }
                else if (taskObjects.AttachmentRDO is Redemption.RDOAttachment rdoAttachment)
                {
                    string filename = rdoAttachment.FileName;
                    FileName = System.IO.Path.GetFileNameWithoutExtension(filename) ?? string.Empty;
                    FileExtension = System.IO.Path.GetExtension(filename) ?? string.Empty;
                }
                // This is the email's total attachment count, not whether this task carries an
                // attachment.
                NumberOfAttachments = emailInfo.Attachments.Count;

                // Cleanup runs last so it sees the final values of every field it rewrites.
                if (cleanUpPropertyValues)
                    CleanupProperties();

            }
            catch (System.Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        /// <summary>
        /// Builds a wrapper from preview data with fixed counts and current dates. Unlike the first
        /// constructor it has no try/catch and always runs CleanupProperties.
        /// </summary>
        public MailWrapper(PreviewMailData data)
        {
            Sender = data.Sender;
            Recipient = data.Recipient;
            NumberOfDirectRecipients = 1;

            Subject = data.Subject;
            RawSubject = data.Subject;

            Body = data.MessageText;
            RawBody = data.MessageText;

            MessageHeader = string.Empty;
            MessageId = Strings.VALUE_NOT_FOUND;
            Categories = Strings.EMPTY;

            EmailReceivedDate = DateTime.Now;
            TodaysDate = DateTime.Now;
            NumberOfAttachments = 1;

            // When no folder names are given, a default two-level chain is used so the preview
            // still has folders.
            List<string> tempParentFolders = !data.ParentFolderNames.Any() ? new List<string>()
                { Strings.INBOX, Strings.TEST_DOCUMENTS } : data.ParentFolderNames;

            // Keys start at 1 because ReadParentFolders begins its walk at key 1. A 0-based key
            // would leave the dictionary unread.
            for (int i = 0; i < tempParentFolders.Count; i++)
            {
                ParentFolders.Add(i + 1, tempParentFolders[i]);
            }

            // ReadParentFolders clears ParentFolders before reading its argument. The argument
            // therefore has to be a separate dictionary from ParentFolders, or nothing would be
            // read.
            ReadParentFolders(Serializer.GetObjectCopy(ParentFolders), data.ParentFolderNameToStopAt);

            // Without an attachment name, the placeholder name and a PDF extension are used so the
            // file fields are never blank.
            if (string.IsNullOrWhiteSpace(data.AttachmentName))
            {
                FileName = Strings.TO_BE_FILLED_IN_DURING_EMAIL_PARSING;
                FileExtension = Strings.DOT + Strings.PDF;
            }
            else
            {
                FileName = Path.GetFileNameWithoutExtension(data.AttachmentName);
                FileExtension = Path.GetExtension(data.AttachmentName);
            }

            CleanupProperties();
        }

        /// <summary>
        /// The <see cref="Sender"/> is the person the email is from
        /// </summary>
        public AdressInfo Sender { get => _sender; set => _sender = value; }
        /// <summary>
        /// The <see cref="Recipient"/> is the receiver of the email
        /// This is listed in the 'To' address entries
        /// </summary>
        public AdressInfo Recipient { get => _recipient; set => _recipient = value; }

        /// <summary>
        /// A recipient is only wanted if it is legitimate and neither
        /// has the sender's address nor is within the sender's domain
        /// </summary>
        private bool IsNotOneselfOrACcRecipient(AdressInfo adressInfo)
        {
            return IsLegitimateRecipient(adressInfo) &&
                !string.Equals(adressInfo.Address, Sender.Address, StringComparison.CurrentCultureIgnoreCase)
                && !string.Equals(adressInfo.GetDomain(), Sender.GetDomain(), StringComparison.CurrentCultureIgnoreCase);
        }

        private static HashSet<string> GetUnwantedRecipients()
        {
            if (!Options.Instance.Other.IgnoreRecipientAdresses || string.IsNullOrWhiteSpace(Options.Instance.Other.UnwantedRecipientAdresses))
                return new HashSet<string>();

            return Options.Instance.Other.UnwantedRecipientAdresses.ToLower().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToHashSet();
        }

        /// <summary>
        /// Rebuilds the unwanted set from the current options on every call, so option changes
        /// apply at once. A recipient is rejected if either its Name or its Address, lowercased,
        /// matches an entry exactly.
        /// </summary>
        internal static bool IsLegitimateRecipient(AdressInfo adressInfo)
        {
            HashSet<string> unwantedRecipients = GetUnwantedRecipients();

            // Expects Name and Address to be non-null, since ToLower is called on both.
            return !unwantedRecipients.Contains(adressInfo.Name.ToLower()) && !unwantedRecipients.Contains(adressInfo.Address.ToLower());
        }

        /// <summary>
        /// Amount of direct recipients of the email
        /// </summary>
        public int NumberOfDirectRecipients  { get => _numberOfDirectRecipients; set => _numberOfDirectRecipients = value; }
        /// <summary>
        /// The email subject, can be from the inner email if the email is an .MSG attachment
        /// </summary>
        public string Subject { get => _subject; set => _subject = value; }
        /// <summary>
        /// Email body
        /// </summary>
        public string Body { get => _body; set => _body = value; }
        /// <summary>
        /// The original, 'uncleaned' email subject
        /// </summary>
        public string RawSubject { get => _rawSubject; set => _rawSubject = value; }
        /// <summary>
        /// The original, 'uncleaned' email body
        /// </summary>
        public string RawBody { get => _rawBody; set => _rawBody = value; }
        /// <summary>
        /// Email received time
        /// </summary>
        public DateTime EmailReceivedDate { get => _emailReceivedDate; set => _emailReceivedDate = value; }
        /// <summary>
        /// Processed time
        /// </summary>
        public DateTime TodaysDate { get => _todaysDate; set => _todaysDate = value; }
        /// <summary>
        /// Attachment filename
        /// </summary>
        public string FileName { get => _fileName; set => _fileName = value; }
        /// <summary>
        /// Attachment FileExtension
        /// </summary>
        public string FileExtension { get => _fileExtension; set => _fileExtension = value; }
        /// <summary>
        /// The email message header
        /// </summary>
        public string MessageHeader { get => _messageHeader; set => _messageHeader = value; }
        /// <summary>
        /// The amount of attachments the email has
        /// </summary>
        public int NumberOfAttachments { get => _numberOfAttachments; set => _numberOfAttachments = value; }
        /// <summary>
        /// The email MessageId
        /// </summary>
        public string MessageId { get => _messageId; set => _messageId = value; }
        /// <summary>
        /// Email categories
        /// </summary>
        public string Categories { get => _categories; set => _categories = value; }

        /// <summary>
        /// Walks parentFolderDict at keys 1, 2, 3 and so on, copying entries until a key is missing
        /// or the stop folder is met. The stop folder itself is excluded. With {1:"Invoices",
        /// 2:"\Inbox\", 3:"Mailbox"} and stop name "Inbox", only {1:"Invoices"} is kept. Errors are
        /// logged and leave whatever was copied so far.
        /// </summary>
        public void ReadParentFolders(Dictionary<int, string> parentFolderDict, string parentFolderNameToStopAt)
        {
            try
            {
                // Clearing first means entries from an earlier call or from the preview
                // constructor never mix with the new chain.
                ParentFolders.Clear();

                // A null stop name becomes empty, and surrounding spaces and backslashes are
                // dropped so "\Inbox\ " matches a folder named "Inbox".
                parentFolderNameToStopAt = (parentFolderNameToStopAt ?? string.Empty).Trim().Trim('\\');

                //Reading parent folder structure
                //The user can specify how far the outlook mail folder structure should be read from
                //since the folder structure may go higher up to more important folders than it should
                for (int i = 1; parentFolderDict.ContainsKey(i); i++)
                {
                    // Each folder name is trimmed the same way. A second comparison tries the stop
                    // name with '/' turned into '\', so "Inbox/Sub" matches a folder stored as
                    // "Inbox\Sub".
                    if (parentFolderDict[i].Trim().Trim('\\').Equals(parentFolderNameToStopAt, StringComparison.CurrentCultureIgnoreCase)
                        || parentFolderDict[i].Trim().Trim('\\').Equals(parentFolderNameToStopAt.Replace("/", "\\"), StringComparison.CurrentCultureIgnoreCase))
                        break;

                    ParentFolders.Add(i, parentFolderDict[i]);
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        /// <summary>
        /// Reads ReceivedTime and falls back to SentOn when that read throws or yields year 4501 or
        /// MinValue. Reads that throw are treated as MinValue.
        /// </summary>
        public static DateTime GetReceivedTime(MailItem email, bool isNeededForRegularProcessing = false)
        {
            //This fixes the "The item has been moved or deleted" exception on MailItems
            DateTime returnDate;

            try
            {
                returnDate = email.ReceivedTime;
            }
            catch
            {
                returnDate = DateTime.MinValue;
            }

            // A year of 4501 is handled exactly like a failed read, so such a value is never
            // returned from ReceivedTime.
            if (returnDate.Year == 4501 || returnDate == DateTime.MinValue)
            {
                try
                {
                    returnDate = email.SentOn;
                }
                catch
                {
                    returnDate = DateTime.MinValue;
                }
            }

            // With isNeededForRegularProcessing, a date that could not be found becomes MaxValue
            // instead of MinValue. The caller then never gets MinValue from this path.
            if (isNeededForRegularProcessing && returnDate == DateTime.MinValue)
                returnDate = DateTime.MaxValue;

            return returnDate;
        }

        /// <summary>
        /// Returns true when the property read through PropertyAccessor gives a non-empty value.
        /// Any failure, including a missing property, counts as not replied.
        /// </summary>
        public static bool GetEmailHasBeenRepliedTo(MailItem email)
        {
            const string PROPERTY_TO_FETCH = Strings.LAST_VERB_EXECUTED_PROPERTY_PR_LAST_VERB_EXECUTED;

            try
            {
                var result = email.PropertyAccessor.GetProperty(PROPERTY_TO_FETCH);
                return !string.IsNullOrEmpty(result);
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same check as the MailItem overload, but reads the property through the Redemption
        /// indexer.
        /// </summary>
        public static bool GetEmailHasBeenRepliedTo(RDOMail email)
        {
            const string PROPERTY_TO_FETCH = Strings.LAST_VERB_EXECUTED_PROPERTY_PR_LAST_VERB_EXECUTED;

            try
            {
                var result = email[PROPERTY_TO_FETCH];
                return !string.IsNullOrEmpty(result);
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same fallback chain as the MailItem overload: ReceivedTime, then SentOn, then MinValue,
        /// or MaxValue when isNeededForRegularProcessing is set.
        /// </summary>
        public static DateTime GetReceivedTime(RDOMail email, bool isNeededForRegularProcessing = false)
        {
            //This fixes the "The item has been moved or deleted" exception on MailItems
            DateTime returnDate;

            try
            {
                returnDate = email.ReceivedTime;
            }
            catch
            {
                returnDate = DateTime.MinValue;
            }

            if (returnDate.Year == 4501 || returnDate == DateTime.MinValue)
            {
                try
                {
                    returnDate = email.SentOn;
                }
                catch
                {
                    returnDate = DateTime.MinValue;
                }
            }

            if (isNeededForRegularProcessing && returnDate == DateTime.MinValue)
                returnDate = DateTime.MaxValue;

            return returnDate;
        }

        /// <summary>
        /// A missing PropertyAccessor or a non-string property value both end up as an empty
        /// string. Exceptions are logged rather than thrown.
        /// </summary>
        public static string GetOutlookMailHeader(MailItem mail)
        {
            string result = string.Empty;

            try
            {
                result = mail.PropertyAccessor?.GetProperty(Strings.OUTLOOK_PR_TRANSPORT_HEADER) as string;
            }
            catch (System.Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return result ?? string.Empty;
        }

        /// <summary>
        /// Reads the message id the same way as the header: non-string or failed reads give an
        /// empty string, and failures are logged.
        /// </summary>
        public static string GetOutlookMessageId(MailItem mail)
        {
            string result = string.Empty;

            try
            {
                result = mail.PropertyAccessor?.GetProperty(Strings.OUTLOOK_PR_INTERNET_MESSAGE_ID) as string;
            }
            catch (System.Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return result ?? string.Empty;
        }

        /// <summary>
        /// Redemption variant. The indexer result is used directly, and a null result or an
        /// exception both give an empty string.
        /// </summary>
        public static string GetRDOMailHeader(RDOMail mail)
        {
            string result = string.Empty;

            try
            {
                result = mail[Strings.OUTLOOK_PR_TRANSPORT_HEADER];
            }
            catch (System.Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return result ?? string.Empty;
        }

        /// <summary>
        /// Same pattern as GetRDOMailHeader, for the message id property.
        /// </summary>
        public static string GetRDOMessageId(RDOMail mail)
        {
            string result = string.Empty;

            try
            {
                result = mail[Strings.OUTLOOK_PR_INTERNET_MESSAGE_ID];
            }
            catch (System.Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return result ?? string.Empty;
        }

        /// <summary>
        /// For an Exchange sender the address is resolved through GetSMTPAddress. Otherwise
        /// Sender.Address is used, and when it is empty or lacks the at-sign constant,
        /// SenderEmailAddress is used instead.
        /// </summary>
        public static string GetSenderSMTPAddress(MailItem mail)
        {
            string smtpAddress = string.Empty;

            try
            {
                if (mail.SenderEmailType == Strings.EX)
                {
                    smtpAddress = GetSMTPAddress(mail.Sender);
                }
                else
                {
                    smtpAddress = mail.Sender?.Address;
                    
                    //smtp address is sometimes in the 'ex' property
                    if (string.IsNullOrEmpty(smtpAddress) || !smtpAddress.Contains(Strings.AT_SIGN_OUTSIDE_QUOTES))
                    {
                        smtpAddress = mail.SenderEmailAddress;
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return smtpAddress ?? string.Empty;
        }

        /// <summary>
        /// Uses recipient.Address when it looks like an SMTP address, otherwise resolves the
        /// AddressEntry. A null recipient or a failure gives an empty string.
        /// </summary>
        public static string GetRecipientSMTPAddress(Recipient recipient)
        {
            string smtpAddress = string.Empty;

            try
            {
                if (recipient != null)
                {
                    smtpAddress = recipient.Address;

                    if (string.IsNullOrEmpty(smtpAddress) || !smtpAddress.Contains(Strings.AT_SIGN_OUTSIDE_QUOTES))
                    {
                        smtpAddress = GetSMTPAddress(recipient.AddressEntry);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return smtpAddress ?? string.Empty;
        }

        /// <summary>
        /// Tries several sources in order until one contains the at-sign constant: the Exchange
        /// user's primary SMTP address or the entry's Address, then the entry-id-tag property, then
        /// the string array from the recipient-type-tag property. Whatever is found has the SMTP
        /// prefixes removed. Each property read swallows its own errors so the next source is still
        /// tried.
        /// </summary>
        public static string GetSMTPAddress(Microsoft.Office.Interop.Outlook.AddressEntry addressEntry)
        {
            string smtpAddress = string.Empty;

            try
            {
                if (addressEntry != null)
                {
                    if (addressEntry.Type == Strings.EX)
                    {
                        ExchangeUser exchUser = addressEntry.GetExchangeUser();
                        if (exchUser != null)
                        {
                            smtpAddress = exchUser.PrimarySmtpAddress;
                        }
                    }
                    else
                    {
                        smtpAddress = addressEntry.Address;
                    }

                    if (addressEntry.PropertyAccessor is PropertyAccessor propAccessor)
                    {
                        if (string.IsNullOrEmpty(smtpAddress) || !smtpAddress.Contains(Strings.AT_SIGN_OUTSIDE_QUOTES))
                        {
                            try
                            {
                                smtpAddress = propAccessor.GetProperty(Strings.OUTLOOK_ENTRY_ID_TAG) as string;
                            }
                            catch   {       }
                        }

                        if (string.IsNullOrEmpty(smtpAddress) || !smtpAddress.Contains(Strings.AT_SIGN_OUTSIDE_QUOTES))
                        {
                            try
                            {
                                // Only entries that contain the protocol marker and the at-sign
                                // constant are kept. Non-array values skip this source.
                                if (propAccessor.GetProperty(Strings.OUTLOOK_RECIPIENT_TYPE_TAG) is string[] distListemailAdresses)
                                {
                                    distListemailAdresses = distListemailAdresses.Where(email =>
                                        email != null
                                        && email.IndexOf(Strings.PROT_SMTP, StringComparison.OrdinalIgnoreCase) >= 0
                                        && email.Contains(Strings.AT_SIGN_OUTSIDE_QUOTES))?.ToArray();

                                    if (distListemailAdresses.Any())
                                    {
                                        // Among the kept entries, one containing the SMTP_COLON
                                        // text is preferred. Otherwise the first kept entry is
                                        // used.
                                        smtpAddress = distListemailAdresses
                                            .FirstOrDefault(email => email.IndexOf(Strings.SMTP_COLON, StringComparison.InvariantCulture) >= 0)
                                            ?? distListemailAdresses.First();
                                    }
                                }
                            }
                            catch   {   }
                        }
                    }

                    if (!string.IsNullOrEmpty(smtpAddress))
                    {
                        // Both prefix forms are removed and the result trimmed, so a value read
                        // from the array becomes a bare address.
                        smtpAddress = smtpAddress.Replace(Strings.SMTP_COLON, string.Empty).Replace(Strings.PROT_SMTP, string.Empty).Trim();
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return smtpAddress ?? string.Empty;
        }

        /// <summary>
        /// Redemption sender: Address, then SMTPAddress, then the mail's SenderEmailAddress, each
        /// used only while the previous one is empty or lacks the at-sign constant. Unlike the
        /// interop overload this has no try/catch, so exceptions reach the caller.
        /// </summary>
        public static string GetSenderSMTPAddress(RDOMail mail)
        {
            string smtpAddress = string.Empty;

            var sender = mail.Sender;

            if (sender != null)
            {
                smtpAddress = sender.Address;

                if (string.IsNullOrEmpty(smtpAddress) || !smtpAddress.Contains(Strings.AT_SIGN_OUTSIDE_QUOTES))
                {
                    smtpAddress = sender.SMTPAddress;
                }
            }

            //smtp address is sometimes in the 'ex' property
            if (string.IsNullOrEmpty(smtpAddress) || !smtpAddress.Contains(Strings.AT_SIGN_OUTSIDE_QUOTES))
            {
                smtpAddress = mail.SenderEmailAddress;
            }
            return smtpAddress ?? string.Empty;
        }

        /// <summary>
        /// Uses Address and falls back to SMTPAddress when it is empty or lacks the at-sign
        /// constant. A null recipient gives an empty string. Exceptions are not caught here.
        /// </summary>
        public static string GetRecipientSMTPAddress(RDORecipient recipient)
        {
            string smtpAddress = string.Empty;

            if (recipient != null)
            {
                smtpAddress = recipient.Address;

                if (string.IsNullOrEmpty(smtpAddress) || !smtpAddress.Contains(Strings.AT_SIGN_OUTSIDE_QUOTES))
                {
                    smtpAddress = recipient.SMTPAddress;
                }
            }

            return smtpAddress ?? string.Empty;
        }

        /// <summary>
        /// Rewrites the sender and recipient names and addresses, Subject, Body, FileName and
        /// FileExtension in place. The Raw fields are untouched. Sender and Recipient must be
        /// non-null.
        /// </summary>
        private void CleanupProperties()
        {
            Sender.Name = GetPropertyWithoutSpecialCharacters(Sender.Name);
            Sender.Address = GetPropertyWithoutSpecialCharacters(Sender.Address);

            Recipient.Name = GetPropertyWithoutSpecialCharacters(Recipient.Name);
            Recipient.Address = GetPropertyWithoutSpecialCharacters(Recipient.Address);

            Subject = GetPropertyWithoutSpecialCharacters(Subject);
            Body = GetPropertyWithoutSpecialCharacters(Body);

            FileName = GetPropertyWithoutSpecialCharacters(FileName);
            FileExtension = GetPropertyWithoutSpecialCharacters(FileExtension);

            /* Adding a . since extension most often is 3 characters which means the . is not removed as it should be */
            if (!string.IsNullOrWhiteSpace(FileExtension))
            {
                // With ReplaceNonAlphaNumericsInProperties on, the dot was stripped by the line
                // above, so it is put back: ".pdf" becomes "pdf" and then ".pdf" again. With the
                // option off, no dot is added and the extension simply goes through
                // GetFileNameWithoutInvalidCharacters a second time.
                FileExtension = (Options.Instance.Other.ReplaceNonAlphaNumericsInProperties ? Strings.DOT : string.Empty) + GetPropertyWithoutSpecialCharacters(FileExtension);
            }
        }

        /// <summary>
        /// Null or empty input is returned as is. With the option on, every character that is not a
        /// letter or digit is replaced by Strings.EMPTY; the text is then rescanned until no double
        /// Strings.EMPTY remains and none is left at the start or end. With the option off, only
        /// the characters listed in GetFileNameWithoutInvalidCharacters are handled.
        /// </summary>
        public static string GetPropertyWithoutSpecialCharacters(string property)
        {
            if (string.IsNullOrEmpty(property)) return property;

            string result = property;

            if (Options.Instance.Other.ReplaceNonAlphaNumericsInProperties)
            {
                result = string.Empty;

                foreach (var prop in property)
                {
                    // Letters and digits of any script pass through. Spaces, punctuation and
                    // symbols, such as the space and '#' in "Report #1", are each replaced.
                    result += char.IsLetterOrDigit(prop) ? prop.ToString() : Strings.EMPTY;
                }

                /* Sometimes there are still empty characters left so we remove those as well */
                while (result.Contains(Strings.TWO_EMPTY_CHARS))
                {
                    // Replace is repeated because one pass over three or more consecutive
                    // replacements can leave a new double behind.
                    result = result.Replace(Strings.TWO_EMPTY_CHARS, Strings.EMPTY);
                }

                /* Remove empty first character if there is any */
                while (result.StartsWith(Strings.EMPTY))
                {
                    result = result.Substring(1);
                }

                /* Remove empty last character if there is any */
                while (result.EndsWith(Strings.EMPTY))
                {
                    result = result.Substring(0, result.Length - 1);
                }
            }
            else
            {
                result = GetFileNameWithoutInvalidCharacters(result);
            }

            return result;
        }

        /// <summary>
        /// Gets a string without certain special characters
        /// </summary>
        public static string GetFileNameWithoutInvalidCharacters(string fileName)
        {
            // Expects a non-null string. Each listed string is handled in turn: repeated copies at
            // the start and end are cut off one character at a time, then remaining copies inside
            // are replaced by Strings.EMPTY. For "#Invoice#2#" and HASH, the ends are cut to
            // "Invoice#2", then the inner '#' is replaced. Trimming comes before the replace so
            // side characters vanish rather than becoming replacements.
            string correctFileName = fileName;

            //Remove characters we do not want at the start or end of a string
            string[] charsToRemoveOnSides = { Strings.FORWARD_SLASH, Strings.FORWARD_SLASH_ESCAPED, Strings.PERCENT,
                Strings.COLON, Strings.HASH, Strings.AT_SIGN, Strings.BACKSLASH, Strings.INVERTED_BACKSLASH, Strings.COMMA };

            foreach (string s in charsToRemoveOnSides)
            {
                while (correctFileName.StartsWith(s))
                {
                    correctFileName = correctFileName.Substring(1);
                }
                while (correctFileName.EndsWith(s))
                {
                    correctFileName = correctFileName.Substring(0, correctFileName.Length - 1);
                }

                correctFileName = correctFileName.Replace(s, Strings.EMPTY);
            }

            return correctFileName;
        }
    }
}
