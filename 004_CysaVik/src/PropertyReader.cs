/*
 * Turns one email's data into text pieces for building file or folder names, and supplies help
 * text for each field that can be chosen. GetPropertyValue takes a value from a MailWrapper by
 * EmailProperty. It can cut that value with GetNamePartL or GetNamePartR, using a start and a
 * length read from regex groups 2 and 3. It then replaces invalid path characters and directory
 * separators with '-' and trims the ends. Date fields read either the email's received date or the
 * wrapper's TodaysDate, and the two flags set in the constructor can move some received-date
 * fields back by a month or a day. The static GetDescription overloads map each enum member to
 * text from PropertyDescriptions, and the two regex helpers return template strings obtained from
 * StringDecryptor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace CysaVik
{
    /// <summary>
    /// Instances differ only in the two date flags, so one reader applies the same date shifts to
    /// every email passed to it; the static members need no instance.
    /// </summary>
    public class PropertyReader
    {
        /// <summary>
        /// Each member is handled by one case in GetPropertyValue and one in GetDescription; a
        /// member with no case falls to the default branch in both and gives an empty string.
        /// Members take implicit values from their position, starting at 0.
        /// </summary>
        public enum EmailProperty
        {
            SenderName,
            SenderUsername,
            SenderAddress,
            SenderDomain,
            SenderNamePartR,
            SenderNamePartL,
            SenderNameInitials,
            SenderUsernamePartR,
            SenderUsernamePartL,
            SenderUsernameInitials,
            RecipientName,
            RecipientUsername,
            RecipientAddress,
            RecipientDomain,
            RecipientNamePartR,
            RecipientNamePartL,
            RecipientNameInitials,
            RecipientUsernamePartR,
            RecipientUsernamePartL,
            RecipientUsernameInitials,
            Subject,
            SubjectPartL,
            SubjectPartR,
            /// <summary>
            /// Email members read the received date, Todays members read the wrapper's TodaysDate,
            /// and PriorEmail members read the received date stepped back by a year or a month.
            /// </summary>
            EmailYear4,
            EmailYear2,
            EmailMonth,
            EmailDay,
            EmailHour,
            EmailMinute,
            EmailSecond,
            EmailMonthName,
            EmailMonthNameAbbreviated,
            TodaysYear4,
            TodaysYear2,
            TodaysMonth,
            TodaysDay,
            TodaysHour,
            TodaysMinute,
            TodaysSecond,
            TodaysMonthName,
            TodaysMonthNameAbbreviated,
            PriorEmailYear4,
            PriorEmailYear2,
            PriorEmailMonth,
            PriorEmailMonthName,
            PriorEmailMonthNameAbbreviated,
            PriorEmailDay,
            FileName,
            FileNamePartL,
            FileNamePartR,
            /// <summary>
            /// The level number comes from regex group 2 and is looked up in the wrapper's
            /// ParentFolders dictionary; with no groups the lookup uses level 0.
            /// </summary>
            ParentFolderNameOfLevel,
            MessageHeader,
            NumberOfDirectRecipients,
            NumberOfAttachments,
            MessageId,
            Categories,
            /// <summary>
            /// GetPropertyValue produces no value for this member and returns an empty string; only
            /// its description is supplied.
            /// </summary>
            PathSeparator
        }

        public enum EmailMappingProperty
        {
            CSVMapping,
            SimpleMapping
        }

        /// <summary>
        /// The member name is inserted into the template built by GetFullEmailRegexProperty.
        /// </summary>
        public enum EmailRegexProperty
        {
            Subject,
            Body
        }

        /// <summary>
        /// When true, the year fields of the received date (EmailYear4, EmailYear2,
        /// PriorEmailYear4, PriorEmailYear2) are read from one month earlier; the month, month name
        /// and day fields ignore this flag.
        /// </summary>
        private bool readPriorEmailMonth;
        /// <summary>
        /// When true, EmailYear4, EmailYear2, EmailMonth, both EmailMonthName fields,
        /// PriorEmailYear4, PriorEmailYear2 and PriorEmailDay step back one day first; EmailDay,
        /// hour, minute, second and the three PriorEmailMonth fields ignore it.
        /// </summary>
        private bool readPriorEmailDay;

        /// <summary>
        /// The flags are fixed for the reader's lifetime, so unshifted dates need a separate
        /// reader.
        /// </summary>
        public PropertyReader(bool readPriorEmailMonth, bool readPriorEmailDay) {
            this.readPriorEmailMonth = readPriorEmailMonth;
            this.readPriorEmailDay = readPriorEmailDay;
        }

        /// <summary>
        /// Fills a template from StringDecryptor with the member's name, Subject or Body, because
        /// string.Format writes an enum value by its name.
        /// </summary>
        public static string GetFullEmailRegexProperty(EmailRegexProperty property) { return string.Format(StringDecryptor.Decrypt(2049785951), property); }
        /// <summary>
        /// Returns a fixed string from StringDecryptor; it takes no input and reads no instance
        /// state.
        /// </summary>
        public static string GetRegexEndProperty() { return StringDecryptor.Decrypt(2049785975); }

        /// <summary>
        /// Fills requestedData from one switch case, then runs the same clean-up on every case:
        /// null or blank becomes an empty string, invalid path characters and directory separators
        /// become '-', and the outer whitespace is cut. In args, group 2 holds a start or level
        /// number and group 3 holds a length; only the PartL, PartR and ParentFolderNameOfLevel
        /// cases read it.
        /// </summary>
        public string GetPropertyValue(MailWrapper mailWrapper, EmailProperty property, GroupCollection args = null) {
            string requestedData = string.Empty;
            DateTime dateTime;

            switch (property) {
                case EmailProperty.SenderName:
                    // Whitespace is trimmed first, then straight and curly quotes at both ends, so
                    // "'Sales Team'" becomes "Sales Team"; a null Name becomes an empty string.
                    requestedData = (mailWrapper.Sender.Name ?? string.Empty).Trim().Trim(new[] { '\'', '"', '‘', '’' });
                    break;
                case EmailProperty.SenderNameInitials:
                    // Initials come from the sender object's own method; args is not read.
                    requestedData = mailWrapper.Sender.GetNameInitials();
                    break;
                case EmailProperty.SenderNamePartL:
                    // If args is null, a null Name passes through GetNamePartL unchanged and is
                    // then caught by the blank check below.
                    requestedData = GetNamePartL(mailWrapper.Sender.Name, args);
                    break;
                case EmailProperty.SenderNamePartR:
                    requestedData = GetNamePartR(mailWrapper.Sender.Name, args);
                    break;
                case EmailProperty.SenderUsername:
                    requestedData = mailWrapper.Sender.GetUsername();
                    break;
                case EmailProperty.SenderUsernamePartL:
                    requestedData = GetNamePartL(mailWrapper.Sender.GetUsername(), args);
                    break;
                case EmailProperty.SenderUsernamePartR:
                    requestedData = GetNamePartR(mailWrapper.Sender.GetUsername(), args);
                    break;
                case EmailProperty.SenderUsernameInitials:
                    requestedData = mailWrapper.Sender.GetUsernameInitials();
                    break;
                case EmailProperty.SenderAddress:
                    // The address is used as it is here; the shared clean-up below still replaces
                    // path characters in it.
                    requestedData = mailWrapper.Sender.Address;
                    break;
                case EmailProperty.SenderDomain:
                    requestedData = mailWrapper.Sender.GetDomain();
                    break;
                case EmailProperty.RecipientName:
                    // Same trimming as SenderName, applied to the recipient.
                    requestedData = (mailWrapper.Recipient.Name ?? string.Empty).Trim().Trim(new[] { '\'', '"', '‘', '’' });
                    break;
                case EmailProperty.RecipientNameInitials:
                    requestedData = mailWrapper.Recipient.GetNameInitials();
                    break;
                case EmailProperty.RecipientNamePartL:
                    requestedData = GetNamePartL(mailWrapper.Recipient.Name, args);
                    break;
                case EmailProperty.RecipientNamePartR:
                    requestedData = GetNamePartR(mailWrapper.Recipient.Name, args);
                    break;
                case EmailProperty.RecipientUsername:
                    requestedData = mailWrapper.Recipient.GetUsername();
                    break;
                case EmailProperty.RecipientUsernamePartL:
                    requestedData = GetNamePartL(mailWrapper.Recipient.GetUsername(), args);
                    break;
                case EmailProperty.RecipientUsernamePartR:
                    requestedData = GetNamePartR(mailWrapper.Recipient.GetUsername(), args);
                    break;
                case EmailProperty.RecipientUsernameInitials:
                    requestedData = mailWrapper.Recipient.GetUsernameInitials();
                    break;
                case EmailProperty.RecipientAddress:
                    requestedData = mailWrapper.Recipient.Address;
                    break;
                case EmailProperty.RecipientDomain:
                    requestedData = mailWrapper.Recipient.GetDomain();
                    break;
                case EmailProperty.Subject:
                    // A null subject is allowed here; the blank check below turns it into an empty
                    // string.
                    requestedData = mailWrapper.Subject;
                    break;
                case EmailProperty.SubjectPartL:
                    requestedData = GetNamePartL(mailWrapper.Subject, args);
                    break;
                case EmailProperty.SubjectPartR:
                    requestedData = GetNamePartR(mailWrapper.Subject, args);
                    break;
                case EmailProperty.EmailYear4:
                    dateTime = mailWrapper.EmailReceivedDate;
                    // The month step runs before the day step. With both flags, 1 January 2024
                    // becomes 1 December 2023 and then 30 November 2023, giving "2023".
                    if (readPriorEmailMonth == true) { dateTime = dateTime.AddMonths(-1); }
                    if (readPriorEmailDay == true) { dateTime = dateTime.AddDays(-1); }
                    requestedData = dateTime.Year.ToString();
                    break;
                case EmailProperty.EmailYear2:
                    dateTime = mailWrapper.EmailReceivedDate;
                    if (readPriorEmailMonth == true) { dateTime = dateTime.AddMonths(-1); }
                    if (readPriorEmailDay == true) { dateTime = dateTime.AddDays(-1); }
                    // Substring(2) drops the first two characters of the year text, so 2024 gives
                    // "24".
                    requestedData = dateTime.Year.ToString().Substring(2);
                    break;
                case EmailProperty.EmailMonth:
                    dateTime = mailWrapper.EmailReceivedDate;
                    // Only the day flag applies here. With it, 1 March 2024 reads as 29 February
                    // and gives month 2.
                    if (readPriorEmailDay == true) { dateTime = dateTime.AddDays(-1); }
                    // The month number is formatted with a format string from StringDecryptor. The
                    // same string is used for every numeric day, month, hour, minute and second
                    // field in this switch.
                    requestedData = dateTime.Month.ToString(StringDecryptor.Decrypt(2049785954));
                    break;
                case EmailProperty.EmailMonthName:
                    dateTime = mailWrapper.EmailReceivedDate;
                    if (readPriorEmailDay == true) { dateTime = dateTime.AddDays(-1); }
                    // The whole date is formatted with a pattern from StringDecryptor instead of
                    // the month number. The other MonthName cases use the same pattern.
                    requestedData = dateTime.ToString(StringDecryptor.Decrypt(2049785963));
                    break;
                case EmailProperty.EmailMonthNameAbbreviated:
                    dateTime = mailWrapper.EmailReceivedDate;
                    if (readPriorEmailDay == true) { dateTime = dateTime.AddDays(-1); }
                    requestedData = dateTime.ToString(StringDecryptor.Decrypt(2049785886));
                    break;
                case EmailProperty.PriorEmailYear4:
                    dateTime = mailWrapper.EmailReceivedDate;
                    // The year is always stepped back first, and then the flags apply as in
                    // EmailYear4. With the month flag, 10 January 2024 becomes 10 January 2023 and
                    // then 10 December 2022, giving "2022".
                    dateTime = dateTime.AddYears(-1);
                    if (readPriorEmailMonth == true) { dateTime = dateTime.AddMonths(-1); }
                    if (readPriorEmailDay == true) { dateTime = dateTime.AddDays(-1); }
                    requestedData = dateTime.Year.ToString();
                    break;
                case EmailProperty.PriorEmailYear2:
                    dateTime = mailWrapper.EmailReceivedDate;
                    dateTime = dateTime.AddYears(-1);
                    if (readPriorEmailMonth == true) { dateTime = dateTime.AddMonths(-1); }
                    if (readPriorEmailDay == true) { dateTime = dateTime.AddDays(-1); }
                    requestedData = dateTime.Year.ToString().Substring(2);
                    break;
                case EmailProperty.PriorEmailMonth:
                    dateTime = mailWrapper.EmailReceivedDate;
                    // Always one month back, whatever the flags. AddMonths clamps to the end of a
                    // shorter month, so 31 March 2024 becomes 29 February 2024.
                    dateTime = dateTime.AddMonths(-1);
                    requestedData = dateTime.Month.ToString(StringDecryptor.Decrypt(2049785954));
                    break;
                case EmailProperty.PriorEmailMonthName:
                    dateTime = mailWrapper.EmailReceivedDate;
                    dateTime = dateTime.AddMonths(-1);
                    requestedData = dateTime.ToString(StringDecryptor.Decrypt(2049785963));
                    break;
                case EmailProperty.PriorEmailMonthNameAbbreviated:
                    dateTime = mailWrapper.EmailReceivedDate;
                    dateTime = dateTime.AddMonths(-1);
                    requestedData = dateTime.ToString(StringDecryptor.Decrypt(2049785886));
                    break;
                case EmailProperty.EmailDay:
                    dateTime = mailWrapper.EmailReceivedDate;
                    // EmailDay never applies the day flag; PriorEmailDay below is the field that
                    // does.
                    requestedData = dateTime.Day.ToString(StringDecryptor.Decrypt(2049785954));
                    break;
                case EmailProperty.PriorEmailDay:
                    dateTime = mailWrapper.EmailReceivedDate;
                    // Without the day flag, this gives the same value as EmailDay.
                    if (readPriorEmailDay == true) { dateTime = dateTime.AddDays(-1); }
                    requestedData = dateTime.Day.ToString(StringDecryptor.Decrypt(2049785954));
                    break;
                case EmailProperty.EmailHour:
                    dateTime = mailWrapper.EmailReceivedDate;
                    // Hour, minute and second use the same numeric format string as the day field
                    // and never apply either flag.
                    requestedData = dateTime.Hour.ToString(StringDecryptor.Decrypt(2049785954));
                    break;
                case EmailProperty.EmailMinute:
                    dateTime = mailWrapper.EmailReceivedDate;
                    requestedData = dateTime.Minute.ToString(StringDecryptor.Decrypt(2049785954));
                    break;
                case EmailProperty.EmailSecond:
                    dateTime = mailWrapper.EmailReceivedDate;
                    requestedData = dateTime.Second.ToString(StringDecryptor.Decrypt(2049785954));
                    break;
                case EmailProperty.TodaysYear4:
                    // TodaysDate comes from the wrapper, not from the clock here, and no flag
                    // shifts it.
                    dateTime = mailWrapper.TodaysDate;
                    requestedData = dateTime.Year.ToString();
                    break;
                case EmailProperty.TodaysYear2:
                    dateTime = mailWrapper.TodaysDate;
                    requestedData = dateTime.Year.ToString().Substring(2);
                    break;
                case EmailProperty.TodaysMonth:
                    dateTime = mailWrapper.TodaysDate;
                    requestedData = dateTime.Month.ToString(StringDecryptor.Decrypt(2049785954));
                    break;
                case EmailProperty.TodaysMonthName:
                    dateTime = mailWrapper.TodaysDate;
                    requestedData = dateTime.ToString(StringDecryptor.Decrypt(2049785963));
                    break;
                case EmailProperty.TodaysMonthNameAbbreviated:
                    dateTime = mailWrapper.TodaysDate;
                    requestedData = dateTime.ToString(StringDecryptor.Decrypt(2049785886));
                    break;
                case EmailProperty.TodaysDay:
                    dateTime = mailWrapper.TodaysDate;
                    requestedData = dateTime.Day.ToString(StringDecryptor.Decrypt(2049785954));
                    break;
                case EmailProperty.TodaysHour:
                    dateTime = mailWrapper.TodaysDate;
                    requestedData = dateTime.Hour.ToString(StringDecryptor.Decrypt(2049785954));
                    break;
                case EmailProperty.TodaysMinute:
                    dateTime = mailWrapper.TodaysDate;
                    requestedData = dateTime.Minute.ToString(StringDecryptor.Decrypt(2049785954));
                    break;
                case EmailProperty.TodaysSecond:
                    dateTime = mailWrapper.TodaysDate;
                    requestedData = dateTime.Second.ToString(StringDecryptor.Decrypt(2049785954));
                    break;
                case EmailProperty.FileName:
                    // The file name gets the same clean-up as every other value, so any separator
                    // in it becomes '-'.
                    requestedData = mailWrapper.FileName;
                    break;
                case EmailProperty.FileNamePartL:
                    requestedData = GetNamePartL(mailWrapper.FileName, args);
                    break;
                case EmailProperty.FileNamePartR:
                    requestedData = GetNamePartR(mailWrapper.FileName, args);
                    break;
                case EmailProperty.MessageHeader:
                    requestedData = mailWrapper.MessageHeader;
                    break;
                case EmailProperty.ParentFolderNameOfLevel:
                    // The level comes from group 2 of args; a level with no entry in the
                    // dictionary gives an empty string.
                    requestedData = GetParentFolderName(mailWrapper.ParentFolders, args);
                    break;
                case EmailProperty.NumberOfDirectRecipients:
                    // A count of 0 gives "0", which passes the blank check and is returned.
                    requestedData = mailWrapper.NumberOfDirectRecipients.ToString();
                    break;
                case EmailProperty.NumberOfAttachments:
                    requestedData = mailWrapper.NumberOfAttachments.ToString();
                    break;
                case EmailProperty.MessageId:
                    // Angle brackets and spaces are cut from the ends only, so "<abc>" becomes
                    // "abc" and inner characters stay; a null id becomes an empty string.
                    requestedData = (mailWrapper.MessageId ?? string.Empty).Trim(new[] { '<', '>', ' ' });
                    break;
                case EmailProperty.Categories:
                    requestedData = mailWrapper.Categories;
                    break;
                case EmailProperty.PathSeparator:
                    // Leaves requestedData empty, so the blank check returns an empty string.
                    break;
                default:
                    // Values outside the enum, such as a cast integer, also leave requestedData
                    // empty.
                    break;
            }

            // Every null, empty or whitespace-only result stops here, so the later steps never see
            // null.
            if (string.IsNullOrWhiteSpace(requestedData) == true) { return string.Empty; }

            // Both steps swap single characters for '-', so the text keeps its length until the
            // final Trim.
            requestedData = GetInvalidPathCharsReplaced(requestedData);
            requestedData = GetPathSeparatorsReplaced(requestedData);

            // The final Trim removes whitespace left at the ends after the replacements, for
            // example around a value of " .. " that has become " -- ".
            return requestedData.Trim();
        }

        /// <summary>
        /// Directory separators and the volume separator (':' on Windows) become '-', so the value
        /// cannot add path levels.
        /// </summary>
        private static string GetPathSeparatorsReplaced(string value) {
            string updateString = value
                .Replace(Path.DirectorySeparatorChar, '-')
                .Replace(Path.AltDirectorySeparatorChar, '-')
                .Replace(Path.VolumeSeparatorChar, '-');
            // When only dots remain inside outer whitespace, every dot becomes '-'. For example,
            // ".." becomes "--", so the value cannot name the current or parent folder. A value
            // such as ". ." keeps its dots, because the inner space survives both trims.
            if (updateString.Trim().Trim('.').Length == 0) { updateString = updateString.Replace('.', '-'); }
            return updateString;
        }

        /// <summary>
        /// Public and static, so other code can clean any string the same way. It runs one
        /// full-string replace per character from Path.GetInvalidPathChars, and that set depends on
        /// the platform.
        /// </summary>
        public static string GetInvalidPathCharsReplaced(string value) {
            string updateString = value;
            foreach (char invalidPathChar in Path.GetInvalidPathChars()) {
                updateString = updateString.Replace(invalidPathChar, '-');
            }
            return updateString;
        }

        /// <summary>
        /// Returns group 2 as an integer. It gives 0 when matches is null or the group text is not
        /// a number, because int.TryParse leaves 0 on failure.
        /// </summary>
        private int CheckStartIndexForArgs(GroupCollection matches) {
            int startIndex = 0;
            if (matches?[2] != null) {
                int.TryParse(matches[2].ToString(), out startIndex);
            }
            return startIndex;
        }

        /// <summary>
        /// Item1 is the start from group 2 and Item2 the length from group 3. Each falls back to 0
        /// when its text does not parse, so 0 also means "not given".
        /// </summary>
        private System.Tuple<int, int> GetIndexAndLengthForArgs(GroupCollection matches) {
            int startIndex = 0;
            int partLength = 0;

            if (matches == null) { return System.Tuple.Create(0, 0); }

            if (matches[2] != null) {
                int.TryParse(matches[2].ToString(), out startIndex);
            }

            if (matches[3] != null) {
                int.TryParse(matches[3].ToString(), out partLength);
            }
            
            return System.Tuple.Create(startIndex, partLength);
        }

        /// <summary>
        /// Cuts from the left: the start counts from index 0 and the length runs to the right from
        /// it. With "Hello World", start 2 and length 3 give "llo", length 5 alone gives "Hello",
        /// and start 6 alone gives "World".
        /// </summary>
        private string GetNamePartL(string sourceString, GroupCollection matches) {
            int startIndex = 0;
            int partLength = 0;

            System.Tuple<int, int> parsedIndices = GetIndexAndLengthForArgs(matches);

            // With no match groups the whole source comes back, unlike a zero-length request,
            // which gives an empty string. A null source is returned here as null; the caller then
            // turns it into an empty string. Once matches are given, a null source gives an
            // empty string.
            if (matches == null) { return sourceString; }
            if (sourceString == null) { return string.Empty; }

            // Because 0 means "not given", a start of 0 with a length goes to the length-only
            // branch, which gives the same cut.
            if (parsedIndices.Item1 != 0 && parsedIndices.Item2 != 0) {
                // Fully specified
                startIndex = parsedIndices.Item1;
                partLength = parsedIndices.Item2;
            } else if (parsedIndices.Item1 == 0) {
                // Length only specified
                startIndex = 0;
                partLength = parsedIndices.Item2;
            } else {
                // Start index only specified
                startIndex = parsedIndices.Item1;
                // Computed from the raw start, before clamping. A start past the end gives a
                // negative length, which the clamp below sets to 0.
                partLength = sourceString.Length - startIndex;
            }

            // The clamps keep Substring in range. With "Hello World" (11 characters), start 20
            // becomes 11 and the length becomes 0, giving an empty string; a negative start
            // becomes 0.
            if (startIndex < 0) { startIndex = 0; }
            if (startIndex > sourceString.Length) { startIndex = sourceString.Length; }
            if (partLength < 0) { partLength = 0; }

            // A length that runs past the end is cut to what remains: start 8 with length 10 gives
            // "rld".
            if (startIndex + partLength > sourceString.Length) { partLength = sourceString.Length - startIndex; }

            return sourceString.Substring(startIndex, partLength);
        }

        /// <summary>
        /// Counts from the right end: the start says how many characters back the cut begins, and
        /// the length runs to the right from there. With "Hello World", start 3 and length 2 give
        /// "rl", length 5 alone gives "World", and start 3 alone gives "rld".
        /// </summary>
        private string GetNamePartR(string sourceString, GroupCollection matches) {
            int startIndex = 0;
            int partLength = 0;

            System.Tuple<int, int> parsedIndices = GetIndexAndLengthForArgs(matches);

            // Same null handling as GetNamePartL: no groups returns the source as it is, including
            // null.
            if (matches == null) { return sourceString; }
            if (sourceString == null) { return string.Empty; }

            if (parsedIndices.Item1 != 0 && parsedIndices.Item2 != 0) {
                // Fully specified
                startIndex = sourceString.Length - parsedIndices.Item1;
                partLength = parsedIndices.Item2;
            } else if (parsedIndices.Item1 == 0) {
                // Length only specified
                startIndex = sourceString.Length - parsedIndices.Item2;
                // A length longer than the source gives a negative start, which is clamped to 0
                // below, so length 20 returns the whole of "Hello World".
                partLength = parsedIndices.Item2;
            } else {
                // Start index only specified
                startIndex = sourceString.Length - parsedIndices.Item1;
                // With only a start, the cut runs from that point to the end, so the length equals
                // the start.
                partLength = parsedIndices.Item1;
            }

            // Only the start is clamped here. A start counted back past the beginning becomes 0,
            // so start 20 with length 3 gives "Hel".
            if (startIndex < 0) { startIndex = 0; }
            if (startIndex > sourceString.Length) { startIndex = sourceString.Length; }

            // Shortens a length that runs past the end. When both numbers are 0, the length-only
            // branch gives start 11 and length 0 on "Hello World", an empty string.
            if (startIndex + partLength > sourceString.Length) { partLength = sourceString.Length - startIndex; }

            return sourceString.Substring(startIndex, partLength);
        }

        /// <summary>
        /// Looks up the level number from group 2 in parentFolders. A missing key gives an empty
        /// string, and a null entry is treated as empty before trimming.
        /// </summary>
        private string GetParentFolderName(Dictionary<int, string> parentFolders, GroupCollection matches) {
            string result = string.Empty;
            int startIndex = CheckStartIndexForArgs(matches);
            if (parentFolders.ContainsKey(startIndex)) { result = (parentFolders[startIndex] ?? string.Empty).Trim(); }
            return result;
        }

        /// <summary>
        /// Maps each EmailProperty to help text from PropertyDescriptions. The Email and Todays
        /// date fields share the same descriptions, the PriorEmail fields have their own, and
        /// values outside the enum give an empty string.
        /// </summary>
        public static string GetDescription(EmailProperty emailProperty) {
            switch (emailProperty) {
                case EmailProperty.SenderName:
                    return PropertyDescriptions.PropertyValueDescription();
                case EmailProperty.SenderUsername:
                    return PropertyDescriptions.PropertyValueDescription();
                case EmailProperty.SenderAddress:
                    return PropertyDescriptions.PropertyValueDescription();
                case EmailProperty.SenderDomain:
                    return PropertyDescriptions.DomainDescription();
                case EmailProperty.SenderNamePartR:
                    return PropertyDescriptions.RightPartDescription();
                case EmailProperty.SenderNamePartL:
                    return PropertyDescriptions.LeftPartDescription();
                case EmailProperty.SenderNameInitials:
                    return PropertyDescriptions.InitialsDescription();
                case EmailProperty.SenderUsernamePartR:
                    return PropertyDescriptions.RightPartDescription();
                case EmailProperty.SenderUsernamePartL:
                    return PropertyDescriptions.LeftPartDescription();
                case EmailProperty.SenderUsernameInitials:
                    return PropertyDescriptions.InitialsDescription();
                case EmailProperty.RecipientName:
                    return PropertyDescriptions.PropertyValueDescription();
                case EmailProperty.RecipientUsername:
                    return PropertyDescriptions.PropertyValueDescription();
                case EmailProperty.RecipientAddress:
                    return PropertyDescriptions.PropertyValueDescription();
                case EmailProperty.RecipientDomain:
                    return PropertyDescriptions.DomainDescription();
                case EmailProperty.RecipientNamePartR:
                    return PropertyDescriptions.RightPartDescription();
                case EmailProperty.RecipientNamePartL:
                    return PropertyDescriptions.LeftPartDescription();
                case EmailProperty.RecipientNameInitials:
                    return PropertyDescriptions.InitialsDescription();
                case EmailProperty.RecipientUsernamePartR:
                    return PropertyDescriptions.RightPartDescription();
                case EmailProperty.RecipientUsernamePartL:
                    return PropertyDescriptions.LeftPartDescription();
                case EmailProperty.RecipientUsernameInitials:
                    return PropertyDescriptions.InitialsDescription();
                case EmailProperty.Subject:
                    return PropertyDescriptions.PropertyValueDescription();
                case EmailProperty.SubjectPartL:
                    return PropertyDescriptions.LeftPartDescription();
                case EmailProperty.SubjectPartR:
                    return PropertyDescriptions.RightPartDescription();
                case EmailProperty.EmailYear4:
                    return PropertyDescriptions.FourDigitYearDescription();
                case EmailProperty.EmailYear2:
                    return PropertyDescriptions.TwoDigitYearDescription();
                case EmailProperty.EmailMonth:
                    return PropertyDescriptions.MonthDescription();
                case EmailProperty.EmailDay:
                    return PropertyDescriptions.DayDescription();
                case EmailProperty.EmailHour:
                    return PropertyDescriptions.HourDescription();
                case EmailProperty.EmailMinute:
                    return PropertyDescriptions.MinuteDescription();
                case EmailProperty.EmailSecond:
                    return PropertyDescriptions.SecondDescription();
                case EmailProperty.EmailMonthName:
                    return PropertyDescriptions.MonthNameDescription();
                case EmailProperty.EmailMonthNameAbbreviated:
                    return PropertyDescriptions.MonthNameAbbreviatedDescription();
                case EmailProperty.PriorEmailYear4:
                    return PropertyDescriptions.PriorFourDigitYearDescription();
                case EmailProperty.PriorEmailYear2:
                    return PropertyDescriptions.PriorTwoDigitYearDescription();
                case EmailProperty.PriorEmailMonth:
                    return PropertyDescriptions.PriorMonthDescription();
                case EmailProperty.PriorEmailMonthName:
                    return PropertyDescriptions.PriorMonthNameDescription();
                case EmailProperty.PriorEmailMonthNameAbbreviated:
                    return PropertyDescriptions.PriorMonthNameAbbreviatedDescription();
                case EmailProperty.PriorEmailDay:
                    return PropertyDescriptions.PriorDayDescription();
                case EmailProperty.TodaysYear4:
                    return PropertyDescriptions.FourDigitYearDescription();
                case EmailProperty.TodaysYear2:
                    return PropertyDescriptions.TwoDigitYearDescription();
                case EmailProperty.TodaysMonth:
                    return PropertyDescriptions.MonthDescription();
                case EmailProperty.TodaysDay:
                    return PropertyDescriptions.DayDescription();
                case EmailProperty.TodaysHour:
                    return PropertyDescriptions.HourDescription();
                case EmailProperty.TodaysMinute:
                    return PropertyDescriptions.MinuteDescription();
                case EmailProperty.TodaysSecond:
                    return PropertyDescriptions.SecondDescription();
                case EmailProperty.TodaysMonthName:
                    return PropertyDescriptions.MonthNameDescription();
                case EmailProperty.TodaysMonthNameAbbreviated:
                    return PropertyDescriptions.MonthNameAbbreviatedDescription();
                case EmailProperty.FileName:
                    return PropertyDescriptions.PropertyValueDescription();
                case EmailProperty.FileNamePartL:
                    return PropertyDescriptions.LeftPartDescription();
                case EmailProperty.FileNamePartR:
                    return PropertyDescriptions.RightPartDescription();
                case EmailProperty.ParentFolderNameOfLevel:
                    return PropertyDescriptions.ParentFolderNameDescription();
                case EmailProperty.MessageHeader:
                    return PropertyDescriptions.MessageHeaderDescription();
                case EmailProperty.NumberOfDirectRecipients:
                    return PropertyDescriptions.NumberOfDirectRecipientsDescription();
                case EmailProperty.NumberOfAttachments:
                    return PropertyDescriptions.NumberOfAttachmentsDescription();
                case EmailProperty.MessageId:
                    return PropertyDescriptions.MessageIdDescription();
                case EmailProperty.Categories:
                    return PropertyDescriptions.CategoriesDescription();
                case EmailProperty.PathSeparator:
                    return PropertyDescriptions.PathSeparatorDescription();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Subject and Body share one description; other values give an empty string.
        /// </summary>
        public static string GetDescription(EmailRegexProperty emailRegexProperty) {
            switch (emailRegexProperty) {
                case EmailRegexProperty.Subject:
                    return PropertyDescriptions.RegexDescription();
                case EmailRegexProperty.Body:
                    return PropertyDescriptions.RegexDescription();
                default:
                    return string.Empty;
            }
        }
    }
}
