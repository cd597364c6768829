/*
 * Adds configured categories to an email, with one overload for an Outlook interop MailItem and
 * one for a Redemption RDOMail; both bodies take the same steps. Category strings are split and
 * joined using the list separator of AppData.OriginalCultureInfo. The email is then saved, and the
 * result is written into the TaskData that the caller passes in. Exceptions are caught, recorded
 * on taskData and added to ErrorLog.Instance rather than rethrown.
 */
using Microsoft.Office.Interop.Outlook;
using System;
using System.Linq;
using System.Collections.Generic;


using Redemption;

using TextInfo = System.Globalization.TextInfo;


namespace CysaVik
{
    public class CategoryManager
    {
        public CategoryManager()
        {
        }


        public static void AssignCategories(Microsoft.Office.Interop.Outlook.MailItem email, TaskData taskData, CategoryOptions categoryOptions)
        {
            // This early return leaves taskData untouched, so its status stays whatever the caller
            // set.
            if ( ! categoryOptions.AssignCategories || string.IsNullOrWhiteSpace(categoryOptions.CategoryNames))
            {
                return;
            }
            try
            {
                string listSeparator = AppData.OriginalCultureInfo.TextInfo.ListSeparator;
                // New names are not trimmed, but existing ones are. Union compares exactly, so
                // with separator ';', an existing 'Red' and the new ' Red' from 'Blue; Red' both
                // end up in the result.
                List<string> newCategories = categoryOptions.CategoryNames.Split(listSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
                List<string> existingCategories = !string.IsNullOrWhiteSpace(email.Categories) ? email.Categories.Split(listSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList() : new List<string>();

                if (!existingCategories.Any())
                {
                    // With no existing categories, the raw setting string is written unchanged,
                    // including its spacing and any empty entries.
                    email.Categories = categoryOptions.CategoryNames;
                }
                else
                {
                    // Union keeps the existing categories first, appends new names not yet
                    // present, and drops exact duplicates.
                    email.Categories = string.Join(listSeparator, existingCategories.Union(newCategories));
                }
                // Save runs inside the try block, so a failed save is reported as an error instead
                // of as a success.
                email.Save();

                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
            }
            catch (System.Exception ex)
            {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                // Reports the inner exception's message when there is one, otherwise the outer
                // exception's message.
                taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }


        /// <summary>
        /// Takes the same steps as the MailItem overload, applied to a Redemption RDOMail.
        /// </summary>
        public static void AssignCategories(Redemption.RDOMail email, TaskData taskData, CategoryOptions categoryOptions)
        {
            if ( ! categoryOptions.AssignCategories || string.IsNullOrWhiteSpace(categoryOptions.CategoryNames))
            {
                return;
            }
            try
            {
                TextInfo clientCultureTextInfo = AppData.OriginalCultureInfo.TextInfo;
                string listSeparator = clientCultureTextInfo.ListSeparator;
                List<string> newCategories = categoryOptions.CategoryNames.Split(listSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
                List<string> existingCategories = !string.IsNullOrWhiteSpace(email.Categories) ? email.Categories.Split(listSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList() : new List<string>();

                if (!existingCategories.Any())
                {
                    email.Categories = categoryOptions.CategoryNames;
                }
                else
                {
                    email.Categories = string.Join(listSeparator, existingCategories.Union(newCategories));
                }
                email.Save();

                taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
            }
            catch (System.Exception ex)
            {
                taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;
                taskData.ErrorMessage = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }
    }
}
