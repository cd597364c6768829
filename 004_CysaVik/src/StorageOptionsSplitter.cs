/*
 * Expands a folder path that embeds regex placeholders into one storage options copy per distinct
 * match in the mail's subject or body. Copies are processed through a FIFO queue. Each dequeued
 * copy has its earliest placeholder resolved, giving one new copy per distinct match, with
 * captured values substituted and the placeholder block removed. The loop stops when the queue is
 * empty or its head has no placeholder left, and what remains in the queue becomes the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CysaVik
{
    public class StorageOptionsSplitter
    {
        /// <summary>
        /// Split on code replacements text
        /// </summary>
        /// <param name="storageOptions"></param>
        /// <param name="mailWrapper"></param>
        /// <returns>One or more storage options objects</returns>
        public static List<StorageOptions> GetIndividualStorageOptions(StorageOptions storageOptions, MailWrapper mailWrapper)
        {
            var ret = new List<StorageOptions>();
            // Without a placeholder the same instance is returned rather than a copy, so later
            // changes to it reach the caller's object.
            if (!GetIsRegexComplex(storageOptions.FolderPath))
            { 
                ret.Add(storageOptions);
            }
            else
            {
                var destinationStorageOptions = Serializer.GetObjectCopy(storageOptions);
                var destinationStorageOptionsQueue = new Queue<StorageOptions>(new StorageOptions[] { destinationStorageOptions });
                while (true)
                {
                    if (!destinationStorageOptionsQueue.Any())
                    { 
                        break;
                    }
                    // Peek comes before Dequeue so that a head with no placeholder stays in the
                    // queue and is returned. New copies go to the tail, so copies are handled in
                    // breadth order.
                    StorageOptions currentDestinationStorageOptions = destinationStorageOptionsQueue.Peek();
                    if (currentDestinationStorageOptions == null || !GetIsRegexComplex(currentDestinationStorageOptions.FolderPath))
                    {
                        break;
                    }
                    currentDestinationStorageOptions = destinationStorageOptionsQueue.Dequeue();

                    // Picks the property whose start marker appears earliest in the path. First()
                    // always finds an element here because the head was just checked to contain at
                    // least one marker.
                    var underscoreNames = GetEmailRegexPropertyList().Select(n => new { PropertyName =  n, IndexStart = currentDestinationStorageOptions.FolderPath.IndexOf(PropertyReader.GetFullEmailRegexProperty(n)) })
                        .Where(n => n.IndexStart > -1)
                        .OrderBy(n => n.IndexStart)
                        .First();
                    int ixStart = underscoreNames.IndexStart;
                    // The end is the first end marker in the whole path, and the block runs from
                    // the start marker through that end marker. The pattern is whatever remains
                    // after both markers are removed from the block.
                    int ixEnd = currentDestinationStorageOptions.FolderPath.IndexOf(PropertyReader.GetRegexEndProperty()) + PropertyReader.GetRegexEndProperty().Length;
                    string underscoreNameForThis = currentDestinationStorageOptions.FolderPath.Substring(ixStart, ixEnd - ixStart);
                    
                    string regexText = underscoreNameForThis.Replace(PropertyReader.GetFullEmailRegexProperty(underscoreNames.PropertyName), string.Empty).Replace(PropertyReader.GetRegexEndProperty(), string.Empty);
                    string emailProperty = string.Empty;
                    // Only Subject and Body select text. For any other enum value the input stays
                    // empty and yields no matches.
                    switch (underscoreNames.PropertyName)
                    {
                        case PropertyReader.EmailRegexProperty.Subject:
                            emailProperty = mailWrapper.RawSubject;
                            break;
                        case PropertyReader.EmailRegexProperty.Body:
                            emailProperty = mailWrapper.RawBody;
                            break;
                    }
                    // Duplicates are detected by the whole match text, so repeated occurrences of
                    // one value make only one copy. A dequeued copy whose pattern matches nothing
                    // adds nothing and drops out of the result, and an invalid pattern makes the
                    // Regex constructor throw.
                    var regexValuesAlreadyProcessed = new HashSet<string>();
                    Regex regex = new Regex(regexText);
                    foreach (Match match in regex.Matches(emailProperty))
                    {
                        if (!regexValuesAlreadyProcessed.Contains(match.Value))
                        {
                            destinationStorageOptions = Serializer.GetObjectCopy(currentDestinationStorageOptions);
                            // When the match has capture groups, groups 1 to n fill slots 1 to n
                            // with indexAdjust 0; without groups, group 0 fills slot 1. Example:
                            // pattern (\d+)-(\w+) on "12-ab" puts "12" in slot 1 and "ab" in slot
                            // 2, while pattern \d+ on "12" puts "12" in slot 1.
                            bool hasGroups = match.Groups.Count != 1;
                            int indexAdjust = match.Groups.Count == 1 ? 1 : 0;
                            for (int i = hasGroups ? 1 : 0; i < match.Groups.Count; i++)
                            {
                                string underscoreValue = match.Groups[i].Value.Trim();
                                underscoreValue = MailWrapper.GetPropertyWithoutSpecialCharacters(underscoreValue);
                                // The name placeholder uses the current copy's GenerationIndex,
                                // which grows with every step.
                                string underscoreReplace = string.Format(Messages.GetStorageOptionsSplitterRegexPropertyName(), currentDestinationStorageOptions.GenerationIndex, i + indexAdjust);
                                destinationStorageOptions.FolderPath = destinationStorageOptions.FolderPath.Replace(underscoreReplace, underscoreValue);
                                // Each slot also has a form without the generation index, and it
                                // is replaced with the same value.
                                underscoreReplace = string.Format(Messages.GetStorageOptionsSplitterRegexPropertyValue(), i + indexAdjust);
                                destinationStorageOptions.FolderPath = destinationStorageOptions.FolderPath.Replace(underscoreReplace, underscoreValue);
                            }
                            // Removing the block keeps this copy from being expanded again on the
                            // same marker. The increment makes the next round's slot names use the
                            // child's generation.
                            destinationStorageOptions.FolderPath = destinationStorageOptions.FolderPath.Replace(underscoreNameForThis, string.Empty);
                            destinationStorageOptions.GenerationIndex++;
                            destinationStorageOptionsQueue.Enqueue(destinationStorageOptions);
                            regexValuesAlreadyProcessed.Add(match.Value);
                        }
                    }
                }
                ret = destinationStorageOptionsQueue.ToList();
            }
            return ret;
        }

        private static bool GetIsRegexComplex(string folderPath)
        {
            return GetEmailRegexPropertyList().Any(n => (folderPath).Contains(PropertyReader.GetFullEmailRegexProperty(n)));
        }

        private static List<PropertyReader.EmailRegexProperty> GetEmailRegexPropertyList()
        {
            return Enum.GetValues(typeof(PropertyReader.EmailRegexProperty)).Cast<PropertyReader.EmailRegexProperty>().ToList();
        }
    }
}
