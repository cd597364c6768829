using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace CysaVik;

/// <summary>
/// Provides functionality to replace placeholders in templates with actual values.
/// Placeholders use the form [PropertyName].
/// </summary>
public partial class PlaceholderReplacer
{
    /// <summary>
    /// Delegate to check if a date is a business holiday. Can be replaced by the application.
    /// </summary>
    public static Func<DateTime, bool> GetIsHolidayForWorkday = date => 
    {
        // A failure to read the holiday settings counts the day as a working day, so workday
        // calculation never throws.
        try
        {
            return Options.Instance.BusinessHours.GetIsHoliday(date);
        }
        catch
        {
            return false;
        }
    };

    #region Public Methods

    /// <summary>
    /// Replaces both content and property placeholders in the input text.
    /// This is the master method that combines content and property replacement.
    /// </summary>
    /// <param name="input">The text containing placeholders to be replaced</param>
    /// <param name="context">The processing context containing email and content placeholders</param>
    /// <param name="cleanupSubject">Whether to clean up the subject for use in folders</param>
    /// <param name="sanitizePathSegments">Whether to sanitize the replaced values for path safety</param>
    /// <returns>The input text with all placeholders replaced with their actual values</returns>
    public static string Replace(string input, ProcessingContext context, bool cleanupSubject = false, bool sanitizePathSegments = false)
    {
        if (string.IsNullOrEmpty(input))
            return input ?? string.Empty;

        string contentResult = input;
        
        // First replace content placeholders (which may contain additional placeholders)
        if (context?.ContentPlaceholders != null)
        {
            // Content placeholders are inserted first so that any placeholders inside their values
            // are resolved by the later steps. Their keys are replaced literally, in list order.
            foreach (var kvp in context.ContentPlaceholders)
            {
                contentResult = contentResult.Replace(kvp.Item1, 
                    sanitizePathSegments ? ReplaceInvalidFileNameChars(kvp.Item2) : kvp.Item2);
            }
        }

        // Then do property placeholders
        string result = ReplaceProperties(contentResult, context, cleanupSubject, sanitizePathSegments);

        // Then replace mappings
        result = MappingReplacer.ReplaceMappings(result, context, sanitizePathSegments);
        
        // Then do regex replacements
        result = ReplaceRegex(result, context, sanitizePathSegments);
        
        // Finally replace environment variables
        result = ReplaceEnvironmentVariables(result);

        return result;
    }


    /// <summary>
    /// Replaces email property placeholders in the input text with their actual values from the email message.
    /// This method handles all the placeholders defined in the EmailProperty enum.
    /// </summary>
    /// <param name="input">The text containing placeholders to be replaced</param>
    /// <param name="context">The processing context containing information about the email message being processed</param>
    /// <param name="cleanupSubject">Whether to clean up prefixes in the subject according to options</param>
    /// <param name="sanitizePathSegments">Whether to sanitize the replaced values for use in file/folder names</param>
    /// <returns>The input text with placeholders replaced with their actual values</returns>
    public static string ReplaceProperties(string input, ProcessingContext context, bool cleanupSubject = false, bool sanitizePathSegments = false)
    {
        if (string.IsNullOrEmpty(input))
            return input ?? string.Empty;

        // Determine if we have date-based placeholders.
        bool doWeHaveEmailAdjustingPlaceholders = 
            new[] { "PriorEmailMonth", "PriorEmailMonthName", "PriorEmailMonthNameAbbreviated" }
                .Any(prefix => input.Contains("[" + prefix + "]"));
        
        // This is a plain substring test. Any occurrence of "NextWorkdayAfter" moves EmailYear,
        // EmailMonth, month names and PriorEmailDay back one day, so they agree with a
        // next-workday date taken from the day before.
        bool isNextWorkdayPlaceholders = input.Contains("NextWorkdayAfter");
        string result = input;

        // Enum values are processed in declaration order, and String.Replace substitutes the whole
        // bracketed name, so an exact name such as [EmailYear4] is never partially consumed by a
        // shorter one.
        foreach (EmailProperty prop in Enum.GetValues(typeof(EmailProperty)))
        {
            string placeholder = $"[{prop}]";
            if (result.Contains(placeholder))
            {
                string propValue = GetPropertyValueForPlaceholderReplacement(prop, context, 
                    doWeHaveEmailAdjustingPlaceholders, isNextWorkdayPlaceholders);
                
                // Clean prefixes if requested
                if (cleanupSubject)
                {
                    propValue = CleanPropertyIfNecessary(prop, propValue);
                }
                
                // Sanitize for path segments (except PathSeparator which is the separator itself)
                if (sanitizePathSegments && prop != EmailProperty.PathSeparator)
                {
                    propValue = ReplaceInvalidFileNameChars(propValue);
                }
                
                result = result.Replace(placeholder, propValue);
            }
        }

        // Folder pathings
        result = ReplaceParentFolderNameOfLevelPlaceholders(result, context, cleanupSubject, sanitizePathSegments);
        // This runs after the plain replacement, so parameterised forms such as [SubjectPartL_3_5]
        // are left for this step, because their text differs from the bare [Subject] placeholder.
        result = DevelopSubstringPlaceholders(result, context, cleanupSubject, 
                doWeHaveEmailAdjustingPlaceholders, isNextWorkdayPlaceholders, sanitizePathSegments);

        return result;      
    }

    /// <summary>
    /// Replaces regex placeholders in the input text with values extracted using regex.
    /// </summary>
    /// <param name="input">The text containing regex placeholders to be processed</param>
    /// <param name="context">The processing context containing the email message to extract from</param>
    /// <param name="sanitizePathSegments">Whether to sanitize the extracted values for use in file/folder names</param>
    /// <returns>The input text with regex placeholders replaced by extracted values</returns>
    public static string ReplaceRegex(string input, ProcessingContext context, bool sanitizePathSegments = false)
    {
        if (string.IsNullOrEmpty(input) || !ContainsRegexPlaceholder(input))
            return input ?? string.Empty;

        string result = input;
        int matchCounter = 1;
        string previousResult = string.Empty;
        
        // Continue processing until no more regex placeholders or no more changes
        while (ContainsRegexPlaceholder(result) && previousResult != result)
        {
            previousResult = result;
            
            // Find the regex placeholder with the lowest index (leftmost in the string)
            var firstPlaceholder = Enum.GetValues<EmailRegexProperty>()
                .Cast<EmailRegexProperty>()
                .Select(prop => new { Property = prop, Index = result.IndexOf(GetPlaceholderForEmailRegex(prop)) })
                .Where(x => x.Index >= 0) // Only include properties that exist in the string
                .OrderBy(x => x.Index)    // Order by index to find the first placeholder
                .FirstOrDefault();
            
            // If no placeholders found, exit the loop
            if (firstPlaceholder == null)
                break;
                
            // Extract the regex pattern from the first placeholder
            int placeholderStart = firstPlaceholder.Index;
            string endMarker = GetGUIDEndPatternPlaceholder();
            // The search for the end marker starts at the placeholder itself, so an end marker
            // earlier in the text is never paired with this placeholder. Without a closing marker,
            // this and every later regex placeholder stay in the text.
            int placeholderEnd = result.IndexOf(endMarker, placeholderStart);
            if (placeholderEnd < 0) break;
            
            placeholderEnd += endMarker.Length;
            
            // Extract the full placeholder including regex
            string fullPlaceholder = result.Substring(placeholderStart, placeholderEnd - placeholderStart);
            
            // Extract just the regex part (between start placeholder and end placeholder, exclusive)
            string regexPattern = fullPlaceholder
                .Replace(GetPlaceholderForEmailRegex(firstPlaceholder.Property), string.Empty)
                .Replace(endMarker, string.Empty);
            
            // Get the content to extract from
            string contentToProcess = string.Empty;
            if (context?.Email != null)
            {
                contentToProcess = firstPlaceholder.Property switch
                {
                    EmailRegexProperty.Subject => context.Email.Subject ?? string.Empty,
                    EmailRegexProperty.Body => context.Email.GetBodyText() ?? string.Empty,
                    _ => string.Empty
                };
            }
            
            try
            {
                // Apply regex to extract value
                var regex = new Regex(regexPattern);
                var matches = regex.Matches(contentToProcess);
                
                // Process all matches
                var processedValues = new HashSet<string>(); // To avoid duplicates
                
                foreach (Match match in matches)
                {
                    if (!processedValues.Contains(match.Value))
                    {
                        // A pattern with no capturing groups exposes only the whole match, which
                        // is then numbered 1; with capturing groups the whole match (group 0) is
                        // skipped and groups keep their own numbers. For example, "(\d+)-(\d+)" on
                        // "12-34" fills [Group1] with "12" and [Group2] with "34".
                        bool noCapturingGroups = match.Groups.Count == 1;
                        int groupStartsAtIndex = noCapturingGroups ? 1 : 0;
                        // Replace all Group tags (e.g., [Group0], [Group1], etc.)
                        for (int groupIndex = noCapturingGroups ? 0 : 1; groupIndex < match.Groups.Count; groupIndex++)
                        {
                            string groupValue = match.Groups[groupIndex].Value.Trim();
                            
                            // Sanitize the extracted regex value if requested
                            if (sanitizePathSegments)
                                groupValue = ReplaceInvalidFileNameChars(groupValue);
                            
                            // Replace [Group{matchCounter}_{groupIndex}] with value
                            string groupPlaceholder = $"[Group{matchCounter}_{groupIndex + groupStartsAtIndex}]";
                            // The first distinct match fills [Group1_n], the second fills
                            // [Group2_n], and so on. Duplicate match texts are skipped and do not
                            // advance the counter.
                            result = result.Replace(groupPlaceholder, groupValue);
                            
                            // Also replace [Group{groupIndex}] for backward compatibility with single match
                            groupPlaceholder = $"[Group{groupIndex + groupStartsAtIndex}]";
                            // The unnumbered [Groupn] form is replaced by the first match that
                            // reaches it, so later matches cannot overwrite it.
                            result = result.Replace(groupPlaceholder, groupValue);
                        }
                        
                        // Replace the regex pattern placeholder with empty string
                        result = result.Replace(fullPlaceholder, string.Empty);

                        matchCounter++;
                        processedValues.Add(match.Value);
                    }
                }
                
                // If no matches found, replace with empty string to avoid leftover placeholders
                if (matches.Count == 0)
                {
                    // Removing the placeholder when nothing matches, or when the pattern is
                    // invalid, guarantees that each pass of the outer loop removes at least this
                    // placeholder.
                    result = result.Replace(fullPlaceholder, string.Empty);
                }
            }
            catch
            {
                // If regex is invalid, just remove the placeholder
                result = result.Replace(fullPlaceholder, string.Empty);
            }
        }
        
        return result;
    }

    /// <summary>
    /// Replaces environment variable placeholders in a string with their actual values.
    /// </summary>
    /// <param name="input">The text containing environment variable placeholders</param>
    /// <returns>The text with environment variable placeholders replaced by their actual values</returns>
    public static string ReplaceEnvironmentVariables(string input)
    {
        if (string.IsNullOrEmpty(input))
            return input ?? string.Empty;
            
        string result = input;
        
        // Replace environment variables (syntax: %ENVVAR% - Windows-style)
        Regex envRegex = new Regex(@"%([^%]+)%");
        var envMatches = envRegex.Matches(result);
        
        foreach (Match match in envMatches)
        {
            string value = Environment.GetEnvironmentVariable(match.Groups[1].Value);
            if (value != null)
            {
                result = result.Replace(match.Value, value);
            }
        }
        
        return result;
    }

    /// <summary>
    /// Gets the value of an email property from the provided context.
    /// Public method for preview and other standalone use cases.
    /// Note: Does not support cleanupSubject option as it's designed for direct property access.
    /// </summary>
    /// <param name="property">The email property to get the value for</param>
    /// <param name="context">The processing context containing email message and other data</param>
    /// <param name="paramStart">Optional starting position parameter for string-based operations</param>
    /// <param name="paramCount">Optional length parameter for string-based operations</param>
    /// <returns>The value of the requested property as a string, or an empty string if not available</returns>
    public static string GetPropertyValue(EmailProperty property, ProcessingContext context, int paramStart = 0, int paramCount = 0)
    {
        return GetPropertyValueForPlaceholderReplacement(property, context, false, false, paramStart, paramCount);
    }

    /// <summary>
    /// Checks if the text contains regex placeholders
    /// </summary>
    /// <param name="text">The text to check</param>
    /// <returns>True if the text contains regex placeholders</returns>
    public static bool ContainsRegexPlaceholder(string text)
    {
        if (string.IsNullOrEmpty(text))
            return false;
            
        return Enum.GetValues<EmailRegexProperty>()
            .Cast<EmailRegexProperty>()
            .Any(prop => text.Contains(GetPlaceholderForEmailRegex(prop)));
    }

    /// <summary>
    /// Replaces invalid path characters in a string with a hyphen.
    /// </summary>
    /// <param name="value">The string to process.</param>
    /// <returns>The string with invalid path characters replaced by hyphens.</returns>
    public static string ReplaceInvalidPathChars(string value)
    {
        if (string.IsNullOrEmpty(value))
            return value ?? string.Empty;
            
        char[] invalidChars = Path.GetInvalidPathChars();
        foreach (char c in invalidChars)
        {
            value = value.Replace(c, '-');
        }
        return value;
    }

    /// <summary>
    /// Replaces invalid file name characters in a string with a hyphen.
    /// </summary>
    /// <param name="value">The string to process.</param>
    /// <returns>The string with invalid file name characters replaced by hyphens.</returns>
    public static string ReplaceInvalidFileNameChars(string value)
    {
        if (string.IsNullOrEmpty(value))
            return value ?? string.Empty;
            
        char[] invalidChars = Path.GetInvalidFileNameChars();
        foreach (char c in invalidChars)
        {
            value = value.Replace(c, '-');
        }
        return value;
    }

    /// <summary>
    /// Gets the subject of an email message as a valid value for use as a path.
    /// </summary>
    /// <param name="context">The processing context containing the email message.</param>
    /// <returns>The subject of the email message with invalid path characters replaced.</returns>
    public static string GetSubjectAsPathValue(ProcessingContext context)
    {
        return ReplaceInvalidFileNameChars(
                CleanupSubjectPrefixes(
                    GetPropertyValueForPlaceholderReplacement(EmailProperty.Subject, context, false, false)));
    }

    /// <summary>
    /// Removes prefixes from the subject if the option is enabled and prefixes are configured.
    /// </summary>
    /// <param name="subject">The subject line to clean up</param>
    /// <returns>The cleaned up subject line</returns>
    /// <summary>
    /// Removes reply/forward prefixes from subject values; other properties stay as they are.
    /// </summary>
    private static string CleanPropertyIfNecessary(EmailProperty property, string value)
    {
        return property is EmailProperty.Subject or EmailProperty.SubjectPartL or EmailProperty.SubjectPartR
            ? CleanupSubjectPrefixes(value)
            : value;
    }

    public static string CleanupSubjectPrefixes(string subject)
    {
        if (string.IsNullOrEmpty(subject))
            return subject ?? string.Empty;
        
        if (!Options.Instance.Other.RemovePrefixesOfSubjectsUsedForFolderNames)
            return subject;
        
        var prefixes = Options.Instance.Other.UnwantedSubjectPrefixes
            .Split([';'], StringSplitOptions.RemoveEmptyEntries)
            .Select(p => p.Trim())
            .ToList();
        
        string result = subject;
        string previousResult;
        
        // Keep removing prefixes until no more changes are made
        do
        {
            previousResult = result;
            
            foreach (var prefix in prefixes)
            {
                if (result.StartsWith(prefix, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Prefixes are compared case-insensitively with the current culture.
                    // Whitespace after a removed prefix is trimmed, so "RE: FW: x" becomes "x"
                    // across repeated passes.
                    result = result.Substring(prefix.Length).TrimStart();
                }
            }
        }
        while (result != previousResult);
        
        return result;
    }

	/// <summary>
	/// Gets the next workday (Monday through Friday) after the specified date, excluding holidays.
	/// </summary>
	/// <param name="date">The base date.</param>
	/// <returns>The next workday after the specified date.</returns>
	public static DateTime GetNextWorkdayAfter(DateTime date)
	{
        // Start from the next day and find the first weekday that is not a holiday.
		var checkDate = date.Date;
		// The loop is capped at 370 days, a little over a year. If every day were reported as a
		// holiday, the result falls back to the following calendar day.
		for (int i = 0; i < 370; i++) // Prevent infinite loop (ie. in case Options are not set)
		{
			checkDate = checkDate.AddDays(1);
			if (checkDate.DayOfWeek != DayOfWeek.Saturday && 
                checkDate.DayOfWeek != DayOfWeek.Sunday &&
                !GetIsHolidayForWorkday(checkDate))
			{
				return checkDate;
			}
		}

		return date.Date.AddDays(1); // Fallback
	}
    #endregion

    #region Internal Methods

    /// <summary>
    /// Gets the opening marker of a regex placeholder for the given property.
    /// </summary>
    /// <param name="property">The regex property.</param>
    /// <returns>The opening marker of the regex placeholder.</returns>
    private static string GetPlaceholderForEmailRegex(EmailRegexProperty property)
    {
        return $"[Regex{property}:";
    }

    /// <summary>
    /// Gets the closing marker of a regex placeholder.
    /// </summary>
    /// <returns>The closing marker of the regex placeholder.</returns>
    private static string GetGUIDEndPatternPlaceholder()
    {
        return "[00000000-0000-0000-0000-000000000000]";
    }

    /// <summary>
    /// Gets the value of an email property from the provided context.
    /// </summary>
    /// <param name="property">The email property to get the value for</param>
    /// <param name="context">The processing context containing email message and other data</param>
    /// <param name="hasReductionFromEmailDate">Whether the property has reduction from the email date</param>
    /// <param name="isNextWorkdayDay">Whether the property is the next workday</param>
    /// <param name="paramStart">Optional starting position parameter for string-based operations</param>
    /// <param name="paramCount">Optional length parameter for string-based operations</param>
    /// <returns>The value of the requested property as a string, or an empty string if not available</returns>
    private static string GetPropertyValueForPlaceholderReplacement(
        EmailProperty property, ProcessingContext context, 
        bool hasReductionFromEmailDate = false, bool isNextWorkdayDay = false,
        int paramStart = 0, int paramCount = 0)
    {
        string value = string.Empty;
    
        // Get the email message from the context
        EmailMessage email = context?.Email;

        // Get the relevant recipient (maybe ignoring some recipients)
        EmailAddress addressee = GetRecipientEmailAddress(email);
        
        // Determine which date to use - email.SentDate or context.ProcessedDate
        DateTime referenceDate = context?.GetEmailDate() ?? DateTime.Now;
        // Email-based properties use the email date, or the current time when there is no context,
        // converted to local time.
        DateTime dateValue = referenceDate.AsLocal();

        // For specialized date properties, process the date
        DateTime processedDate;
        var processedDateAsLocal = (context?.ProcessedDate ?? DateTime.Now).AsLocal();

        switch (property)
        {
            case EmailProperty.SenderName:
                value = GetNameOrEmailAddress(email?.Sender);
                break;
            case EmailProperty.SenderNameInitials:
                value = GetNameInitials(email?.Sender);
                break;
            case EmailProperty.SenderNamePartL:
                value = PartLStr(GetNameOrEmailAddress(email?.Sender), paramStart, paramCount);
                break;
            case EmailProperty.SenderNamePartR:
                value = PartRStr(GetNameOrEmailAddress(email?.Sender), paramStart, paramCount);
                break;
            case EmailProperty.SenderUsername:
                value = GetUsernameForPlaceholderReplacement(email?.Sender);
                break;
            case EmailProperty.SenderUsernamePartL:
                value = PartLStr(GetUsernameForPlaceholderReplacement(email?.Sender), paramStart, paramCount);
                break;
            case EmailProperty.SenderUsernamePartR:
                value = PartRStr(GetUsernameForPlaceholderReplacement(email?.Sender), paramStart, paramCount);
                break;
            case EmailProperty.SenderUsernameInitials:
                value = email?.Sender?.GetUsernameInitials() ?? string.Empty;
                break;
            case EmailProperty.SenderAddress:
                value = email?.Sender?.Address ?? string.Empty;
                break;
            case EmailProperty.SenderDomain:
                value = email?.Sender?.GetDomain() ?? string.Empty;
                break;
            case EmailProperty.RecipientName:
                value = GetNameOrEmailAddress(addressee);
                break;
            case EmailProperty.RecipientNameInitials:
                value = GetNameInitials(addressee);
                break;
            case EmailProperty.RecipientNamePartL:
                value = PartLStr(GetNameOrEmailAddress(addressee), paramStart, paramCount);
                break;
            case EmailProperty.RecipientNamePartR:
                value = PartRStr(GetNameOrEmailAddress(addressee), paramStart, paramCount);
                break;
            case EmailProperty.RecipientUsername:
                value = GetUsernameForPlaceholderReplacement(addressee);
                break;
            case EmailProperty.RecipientUsernamePartL:
                value = PartLStr(GetUsernameForPlaceholderReplacement(addressee), paramStart, paramCount);
                break;
            case EmailProperty.RecipientUsernamePartR:
                value = PartRStr(GetUsernameForPlaceholderReplacement(addressee), paramStart, paramCount);
                break;
            case EmailProperty.RecipientUsernameInitials:
                value = addressee?.GetUsernameInitials() ?? string.Empty;
                break;
            case EmailProperty.RecipientAddress:
                value = addressee?.Address ?? string.Empty;
                break;
            case EmailProperty.RecipientDomain:
                value = addressee?.GetDomain() ?? string.Empty;
                break;
            case EmailProperty.Subject:
                value = email?.Subject ?? string.Empty;
                break;
            case EmailProperty.SubjectPartL:
                value = PartLStr(email?.Subject ?? string.Empty, paramStart, paramCount);
                break;
            case EmailProperty.SubjectPartR:
                value = PartRStr(email?.Subject ?? string.Empty, paramStart, paramCount);
                break;
            case EmailProperty.EmailYear4:
                processedDate = dateValue;
                if (hasReductionFromEmailDate)
                    processedDate = processedDate.AddMonths(-1);
                if (isNextWorkdayDay)
                    processedDate = processedDate.AddDays(-1);
                value = processedDate.Year.ToString();
                break;
            case EmailProperty.EmailYear2:
                processedDate = dateValue;
                if (hasReductionFromEmailDate)
                    processedDate = processedDate.AddMonths(-1);
                if (isNextWorkdayDay)
                    processedDate = processedDate.AddDays(-1);
                // Substring(2) keeps the last two digits only for four-digit years. For example,
                // 2024 gives "24".
                value = processedDate.Year.ToString().Substring(2);
                break;
            case EmailProperty.EmailMonth:
                processedDate = dateValue;
                if (isNextWorkdayDay)
                    processedDate = processedDate.AddDays(-1);
                value = processedDate.Month.ToString("D2");
                break;
            case EmailProperty.EmailDay:
                value = dateValue.Day.ToString("D2");
                break;
            case EmailProperty.EmailHour:
                value = dateValue.Hour.ToString("D2");
                break;
            case EmailProperty.EmailMinute:
                value = dateValue.Minute.ToString("D2");
                break;
            case EmailProperty.EmailSecond:
                value = dateValue.Second.ToString("D2");
                break;
            case EmailProperty.EmailMonthName:
                processedDate = dateValue;
                if (isNextWorkdayDay)
                    processedDate = processedDate.AddDays(-1);
                value = processedDate.ToString("MMMM");
                break;
            case EmailProperty.EmailMonthNameAbbreviated:
                processedDate = dateValue;
                if (isNextWorkdayDay)
                    processedDate = processedDate.AddDays(-1);
                value = processedDate.ToString("MMM");
                break;
            case EmailProperty.NextWorkdayAfterEmailYear4:
                processedDate = GetNextWorkdayAfter(dateValue);
                value = processedDate.Year.ToString();
                break;
            case EmailProperty.NextWorkdayAfterEmailYear2:
                processedDate = GetNextWorkdayAfter(dateValue);
                value = processedDate.Year.ToString().Substring(2);
                break;
            case EmailProperty.NextWorkdayAfterEmailMonth:
                processedDate = GetNextWorkdayAfter(dateValue);
                value = processedDate.Month.ToString("D2");
                break;
            case EmailProperty.NextWorkdayAfterEmailDay:
                processedDate = GetNextWorkdayAfter(dateValue);
                value = processedDate.Day.ToString("D2");
                break;
            case EmailProperty.NextWorkdayAfterEmailMonthName:
                processedDate = GetNextWorkdayAfter(dateValue);
                value = processedDate.ToString("MMMM");
                break;
            case EmailProperty.NextWorkdayAfterEmailMonthNameAbbreviated:
                processedDate = GetNextWorkdayAfter(dateValue);
                value = processedDate.ToString("MMM");
                break;
            case EmailProperty.PriorEmailYear4:
                processedDate = dateValue.AddYears(-1);
                if (hasReductionFromEmailDate)
                    processedDate = processedDate.AddMonths(-1);
                if (isNextWorkdayDay)
                    processedDate = processedDate.AddDays(-1);
                value = processedDate.Year.ToString();
                break;
            case EmailProperty.PriorEmailYear2:
                processedDate = dateValue.AddYears(-1);
                if (hasReductionFromEmailDate)
                    processedDate = processedDate.AddMonths(-1);
                if (isNextWorkdayDay)
                    processedDate = processedDate.AddDays(-1);
                value = processedDate.Year.ToString().Substring(2);
                break;
            case EmailProperty.PriorEmailMonth:
                // AddMonths clamps to month end. For example, March 31 becomes the last day of
                // February, so the month is always the previous one.
                processedDate = dateValue.AddMonths(-1);
                value = processedDate.Month.ToString("D2");
                break;
            case EmailProperty.PriorEmailMonthName:
                processedDate = dateValue.AddMonths(-1);
                value = processedDate.ToString("MMMM");
                break;
            case EmailProperty.PriorEmailMonthNameAbbreviated:
                processedDate = dateValue.AddMonths(-1);
                value = processedDate.ToString("MMM");
                break;
            case EmailProperty.YearOfPriorEmailMonth:
                processedDate = dateValue.AddMonths(-1);
                value = processedDate.Year.ToString();
                break;
            case EmailProperty.PriorEmailDay:
                processedDate = dateValue;
                if (isNextWorkdayDay)
                    processedDate = processedDate.AddDays(-1);
                value = processedDate.Day.ToString("D2");
                break;

            // Add processing current date properties:
            case EmailProperty.TodaysYear4:
                value = processedDateAsLocal.Year.ToString();
                break;
            case EmailProperty.TodaysYear2:
                value = processedDateAsLocal.Year.ToString().Substring(2);
                break;
            case EmailProperty.TodaysMonth:
                value = processedDateAsLocal.Month.ToString("D2");
                break;
            case EmailProperty.TodaysDay:
                value = processedDateAsLocal.Day.ToString("D2");
                break;
            case EmailProperty.TodaysHour:
                value = processedDateAsLocal.Hour.ToString("D2");
                break;
            case EmailProperty.TodaysMinute:
                value = processedDateAsLocal.Minute.ToString("D2");
                break;
            case EmailProperty.TodaysSecond:
                value = processedDateAsLocal.Second.ToString("D2");
                break;
            case EmailProperty.TodaysMonthName:
                value = processedDateAsLocal.ToString("MMMM");
                break;
            case EmailProperty.TodaysMonthNameAbbreviated:
                value = processedDateAsLocal.ToString("MMM");
                break;

            case EmailProperty.FileName:
                value = context?.CurrentAttachment?.GetFileNameWithoutExtension() ?? string.Empty;
                break;
            case EmailProperty.FileNamePartL:
                value = PartLStr(context?.CurrentAttachment?.GetFileNameWithoutExtension() ?? string.Empty, paramStart, paramCount);
                break;
            case EmailProperty.FileNamePartR:
                value = PartRStr(context?.CurrentAttachment?.GetFileNameWithoutExtension() ?? string.Empty, paramStart, paramCount);

                break;
            case EmailProperty.ParentFolderNameOfLevel:
                value = GetFolderLevel(email?.FolderPath, paramStart, context?.ParentFolderNameToStopAt);
                break;
            case EmailProperty.MessageHeader:
                value = email?.RawHeaders ?? string.Empty;
                break;
            case EmailProperty.NumberOfDirectRecipients:
                value = (email?.To?.Count ?? 0).ToString();
                break;
            case EmailProperty.NumberOfAttachments:
                value = (email?.GetRegularAttachments()?.Count ?? 0).ToString();
                break;
            case EmailProperty.MessageId:
                // Note: RFC 822 does not require < and > but it is a common practice so trim these out
                value = (email?.MessageId ?? string.Empty).Trim('<', '>', ' ');   
                break;
            case EmailProperty.Categories:
                value = string.Join("; ", email?.Categories ?? new List<string>());
                break;
            case EmailProperty.PathSeparator:
                value = Path.DirectorySeparatorChar.ToString();
                break;
        }

        // Universal cleaning of invalid path chars
        value = ReplaceInvalidPathChars(value);

        // Cleanup invalid and closely related characters if Options are set
        if (Options.Instance.Other.ReplaceNonAlphaNumericsInProperties && 
            property != EmailProperty.PathSeparator &&
            property != EmailProperty.MessageHeader)
        {
            // Anything other than word characters, dot, @ and hyphen becomes an underscore. Runs
            // of underscores are then collapsed and trimmed, so "a / b" becomes "a_b". The
            // separator and raw headers are exempt.
            value = Regex.Replace(value, @"[^\w\.@-]", "_");
            value = Regex.Replace(value, @"[_]{2,}", "_").Trim('_');
        }

        return value.Trim();
    }

    /// <summary>
    /// Replaces Message Folder placeholders in the input string.
    /// </summary>
    /// <param name="input">The input string containing placeholders.</param>
    /// <param name="context">The processing context containing email information.</param>
    /// <param name="cleanupSubject">Whether to clean up the subject.</param>
    /// <param name="sanitizePathSegments">Whether to sanitize the replaced values for use in file/folder names.</param>
    /// <returns>The input string with placeholders replaced.</returns>
    private static string ReplaceParentFolderNameOfLevelPlaceholders(string input, 
                            ProcessingContext context, bool cleanupSubject, 
                            bool sanitizePathSegments)
    {
        string result = input;

        Regex patternRegex = new Regex(@"\[(ParentFolderNameOfLevel)_(\d+)\]");
        var patternMatches = patternRegex.Matches(result);
        foreach (Match match in patternMatches)
        {
            string patternKey = match.Groups[0].Value;
            int level = 0;
            // A number too large for an int fails to parse and leaves level 0, and level 0
            // resolves to empty text.
            int.TryParse(match.Groups[2].Value, out level);

            string value = GetFolderLevel(context?.Email?.FolderPath, level, context?.ParentFolderNameToStopAt);

            value = ReplaceInvalidPathChars(value);

            if (sanitizePathSegments)
                value = ReplaceInvalidFileNameChars(value);

            if (cleanupSubject)
                value = CleanPropertyIfNecessary(EmailProperty.ParentFolderNameOfLevel, value);

            result = result.Replace(patternKey, value.Trim());
        }

        return result;
    }

    /// <summary>
    /// Replaces substring placeholders in the input text.
    /// </summary>
    /// <param name="result">The text containing substring placeholders.</param>
    /// <param name="context">The context containing the replacement values.</param>
    /// <param name="cleanupSubject">Whether to clean up subject prefixes.</param>
    /// <param name="hasReductionFromEmailDate">Whether the property has reduction from the email date.</param>
    /// <param name="isNextWorkdayDay">Whether the property is the day of the next workday.</param>
    /// <param name="sanitizePathSegments">Whether to sanitize the replaced values for use in file/folder names.</param>
    /// <returns>The text with substring placeholders replaced.</returns>
    private static string DevelopSubstringPlaceholders(string result, ProcessingContext context, 
            bool cleanupSubject, bool hasReductionFromEmailDate, 
            bool isNextWorkdayDay,
            bool sanitizePathSegments)
    {
        // Loop through each property type
        foreach (EmailProperty prop in Enum.GetValues(typeof(EmailProperty)))
        {
            // Create a regex pattern for this specific property
            Regex patternRegex = new Regex(@"\[(" + prop.ToString() + @")_(\d+)(?:_(\d+))?\]");
            var patternMatches = patternRegex.Matches(result);
            
            foreach (Match match in patternMatches)
            {
                string patternKey = match.Groups[0].Value;
                
                // Parse parameters
                int paramStart = 0;
                int paramLength = 0;

                int.TryParse(match.Groups[2].Value, out paramStart);

                // Only parse paramLength if it exists
                if (match.Groups.Count > 3 && match.Groups[3].Success)
                    int.TryParse(match.Groups[3].Value, out paramLength);

                // Get the value
                string value = GetPropertyValueForPlaceholderReplacement(
                    prop, context, hasReductionFromEmailDate, isNextWorkdayDay, paramStart, paramLength);
                    
                // Apply clean prefix
                if (cleanupSubject)
                {
                    value = CleanPropertyIfNecessary(prop, value);
                }
                
                // Sanitize for path segments (except PathSeparator which is the separator itself)
                if (sanitizePathSegments && prop != EmailProperty.PathSeparator)
                {
                    value = ReplaceInvalidFileNameChars(value);
                }
                
                result = result.Replace(patternKey, value);
            }
        }

        return result;
    }

    /// <summary>
    /// Returns the left-hand part of a string.
    /// </summary>
    /// <param name="input">The input string.</param>
    /// <param name="characterPartL">The length of the left-hand part.</param>
    /// <param name="characterPartR">The length of the right-hand part.</param>
    /// <returns>The left-hand part of the string.</returns>
    private static string PartLStr(string input, int characterPartL, int characterPartR)
    {
        if (string.IsNullOrEmpty(input))
            return string.Empty;

        int start, len;
        // Example for "abcdef": (2,3) gives "cde", (0,3) gives "abc", and (2,0) gives "cdef". Both
        // zero gives empty text.
        if (characterPartL != 0 && characterPartR != 0)
        {
            start = characterPartL;  // Treat start as the starting point
            len = characterPartR;   // Treat length as the number of characters
        }
        else if (characterPartL == 0)
        {
            start = 0;
            len = characterPartR;  // If L is not defined, treat R as the length
        }
        else
        {
            start = characterPartL;
            len = input.Length - start;
        }

        // Ensure start is within valid bounds
        if (start < 0)
            start = 0;
        if (start > input.Length)
            start = input.Length;

        // Ensure that (start + len) doesn't go beyond the length of the string
        if (start + len > input.Length)
            len = input.Length - start;

        if (len < 0)
            len = 0;

        return input.Substring(start, len);
    }

    /// <summary>
    /// Returns the right-hand part of a string.
    /// </summary>
    /// <param name="input">The input string.</param>
    /// <param name="characterPartL">The length of the left-hand part.</param>
    /// <param name="characterPartR">The length of the right-hand part.</param>
    /// <returns>The right-hand part of the string.</returns>
    private static string PartRStr(string input, int characterPartL, int characterPartR)
    {
        if (string.IsNullOrEmpty(input))
            return string.Empty;

        int start, len;
        // Example for "abcdef": (0,2) gives "ef", (2,0) gives "ef", and (4,2) counts 4 from the
        // end and gives "cd". A count larger than the length is clamped to the whole string.
        if (characterPartL != 0 && characterPartR != 0)
        {
            start = input.Length - characterPartL;  // Treat start as the starting point
            len = characterPartR;                   // Treat length as the number of characters
        }
        else if (characterPartL == 0)
        {
            start = input.Length - characterPartR;  // If L is not defined, treat R as the length
            len = characterPartR;
        }
        else
        {
            start = input.Length - characterPartL;
            len = characterPartL;
        }

        // Ensure start is within valid bounds
        if (start < 0)
            start = 0;
        if (start > input.Length)
            start = input.Length;

        // Ensure that (start + len) doesn't go beyond the length of the string
        if (start + len > input.Length)
            len = input.Length - start; // If lengths extend beyond, truncate it

        if (len < 0)
            len = 0;

        return input.Substring(start, len);
    }

    /// <summary>
    /// Gets the folder name at a specified level from a folder path.
    /// </summary>
    /// <param name="folderPath">The folder path to analyze.</param>
    /// <param name="level">The level to retrieve (1-based index).</param>
    /// <param name="stopAtFolder">Optional folder name to stop processing at - if provided, 
    /// only folders BELOW this folder in the path will be considered.</param>
    /// <returns>The folder name at the specified level, or empty string if not found.</returns>
    public static string GetFolderLevel(string folderPath, int level, string stopAtFolder = "")
    {
        if (string.IsNullOrEmpty(folderPath) || level < 1)
            return string.Empty;

        // Exchange paths use a dot as the folder separator, IMAP paths use a slash. 
        // We determine the folder separator by checking whether the path contains a slash.
        char folderSeparator = folderPath.Contains("/") ? '/' : '.';

        // Split the folder path using folder separator and reverse it to get from deepest to root level
        var folders = folderPath.Split(folderSeparator);
        
        // If stopAtFolder is provided, only consider folders BELOW that folder
        if (!string.IsNullOrWhiteSpace(stopAtFolder))
        {
            var subFolders = new List<string>();
            bool foundStopFolder = false;
            
            foreach (var folder in folders)
            {
                // Only the first occurrence of the stop folder counts; names equal to it further
                // down are kept as subfolders. If the stop folder is not found, the whole path is
                // used.
                if (!foundStopFolder && 
                    folder.Trim().Equals(stopAtFolder.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    foundStopFolder = true;
                }
                else if (foundStopFolder)
                {
                    subFolders.Add(folder);
                }
            }
            
            if (foundStopFolder)
            {
                folders = subFolders.ToArray();
            }
        }
        
        // After reversal, level 1 is the deepest folder. For example, "Inbox/A/B" at level 2 gives
        // "A".
        Array.Reverse(folders);

        // Check if the requested level is within range
        if (level <= folders.Length)
        {
            return folders[level - 1].Trim(); // Level - 1 to convert 1-based level to 0-based index
        }

        // Return empty string for levels beyond folder path depth
        return string.Empty;
    }

    /// <summary>
    /// Gets the appropriate recipient email address based on options configuration.
    /// </summary>
    /// <param name="email">The email message to extract recipients from</param>
    /// <returns>The first valid recipient email address or null if no recipients exist</returns>
    private static EmailAddress GetRecipientEmailAddress(EmailMessage email)
    {
        if (email == null)
            return null;
            
        OptionsOther otherOptions = Options.Instance.Other;
        
        // If no exclusions are configured, use the primary recipient
        if (!otherOptions.IgnoreRecipientAddresses || 
            string.IsNullOrWhiteSpace(otherOptions.UnwantedRecipientAddresses))
            return email.GetPrimaryRecipient();
        
        // We have exclusions configured - parse the list once and create a fast lookup set
        var unwantedRecipients = new HashSet<string>(
            otherOptions.UnwantedRecipientAddresses
                .ToLower()
                .Split([';'], StringSplitOptions.RemoveEmptyEntries)
                .Select(r => r.Trim()),
            StringComparer.OrdinalIgnoreCase);
        
        var allRecipients = email.GetAllRecipientsSorted();

        // Find the first recipient that isn't in the unwanted list
        return allRecipients
                   .Where(r => !unwantedRecipients.Contains(r.Name?.ToLower() ?? string.Empty) &&
                               !unwantedRecipients.Contains(r.Address?.ToLower() ?? string.Empty))
                   .FirstOrDefault() ??
               email.GetPrimaryRecipient();
    }

    /// <summary>
    /// Gets the displayable name of an email address.
    /// </summary>
    /// <param name="emailAddress">The email address object.</param>
    /// <returns>The displayable name or email address if no name is available.</returns>
    private static string GetNameOrEmailAddress(EmailAddress emailAddress)
    {
        if (emailAddress == null)
            return string.Empty;
            
        // Prioritize the name part if available
        if (!string.IsNullOrWhiteSpace(emailAddress.Name))
            return emailAddress.Name;
        
        // Default to using the email address if we don't have name
        return emailAddress.Address;
    }

    /// <summary>
    /// Gets the name of an email address in initials (E.g. John Smith becomes JS).
    /// </summary>
    /// <param name="emailAddress">The email address object.</param>
    /// <returns>The name initials, or the email address intials if no name is available.</returns>
    private static string GetNameInitials(EmailAddress emailAddress)
    {
        if (emailAddress == null)
            return string.Empty;

        // Prioritize initials of the name part if available
        if (!string.IsNullOrWhiteSpace(emailAddress.Name))
        {
            return emailAddress.GetNameInitials();
        }

        // Otherwise get initials from the email address.
        EmailAddress tempAddress = new EmailAddress(emailAddress.Address, string.Empty);
        return tempAddress.GetNameInitials();
    }

    /// <summary>
    /// Gets the username from an email address, possibly with username placeholders replaced.
    /// </summary>
    /// <param name="emailAddress">The email address object.</param>
    /// <returns>The username portion of the email address with placeholders replaced if applicable.</returns>
    private static string GetUsernameForPlaceholderReplacement(EmailAddress emailAddress)
    {
        if (emailAddress == null)
            return string.Empty;
            
        string username = emailAddress.GetUsername();
        
        if (string.IsNullOrEmpty(username))
            return string.Empty;
        
        OptionsOther otherOptions = Options.Instance.Other;
        
        if (!otherOptions.ReplaceUsernamePlaceholders || 
            string.IsNullOrWhiteSpace(otherOptions.UsernamePlaceholdersToReplace))
            return username;
        
        string[] placeholders = otherOptions.UsernamePlaceholdersToReplace.Split(
            [';'], StringSplitOptions.RemoveEmptyEntries);
            
        // A username listed as a placeholder is replaced by the domain without its TLD. The list
        // entries are not trimmed, so surrounding spaces prevent a match.
        if (placeholders.Any(p => p.Equals(username, StringComparison.OrdinalIgnoreCase)))
            return emailAddress.GetDomainWithoutTLD();
            
        return username;
    }

    #endregion
}
