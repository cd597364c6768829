/*
 * Resolves Outlook folder paths, accounts and message encryption flags, choosing between the
 * Outlook object model and Redemption RDO objects according to
 * Options.Instance.Outlook.UseRedemption, and also decodes byte buffers to text. Folder lookups
 * trim the path, split it into segments, match the first segment against a top-level folder or
 * store, and then walk or delegate the rest. The public folder getters force a full garbage
 * collection afterwards so that released COM wrappers are finalized. Several lookups turn failures
 * into an ErrorLog.Instance entry plus a null or false result instead of throwing.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Office.Interop.Outlook;
using Redemption;
using MailItem = Microsoft.Office.Interop.Outlook.MailItem;
using Exception = System.Exception;
using Rebex.Net;

namespace CysaVik
{
    public static class OutlookHelper
    {
        /// <summary>
        /// Filter string that matches items whose property equals 'IPM' or begins with 'IPM.Note'
        /// or 'IPM.Mail'; the % after Like is the wildcard.
        /// </summary>
        public const string cMessageClassFilter = "\"http://schemas.microsoft.com/mapi/proptag/0x001a001e\" = 'IPM' or " +
                                                    "\"http://schemas.microsoft.com/mapi/proptag/0x001a001e\" Like 'IPM.Note%' or " +
                                                    "\"http://schemas.microsoft.com/mapi/proptag/0x001a001e\" Like 'IPM.Mail%'";

        public const string cPlaceholderBackslash = "%5C";

        public const string cPlaceholderSlash = "%2F";

        /// <summary>
        /// Does the same as Collect, then blocks the calling thread for 15 ms.
        /// </summary>
        public static void CollectWithPause()
        {
            Collect();
            Thread.Sleep(15);
        }

        /// <summary>
        /// Runs two collect-and-wait passes. The first lets finalizers of unreachable objects, such
        /// as COM wrappers, run. The second reclaims whatever those finalizers released. It is
        /// called after folder lookups so temporary Outlook objects are not kept alive.
        /// </summary>
        public static void Collect()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public static void Collect(bool collectWithPause)
        {
            if (collectWithPause)
            {
                CollectWithPause();
            }
            else
            {
                Collect();
            }
        }

        public static void CollectWhen(bool condition)
        {
            if (condition)
            {
                Collect();
            }
        }

        /// <summary>
        /// Uses whichever API the options select and never creates folders. Any failure inside the
        /// lookup counts as not existing, because the private resolvers return null when they catch
        /// an exception.
        /// </summary>
        public static bool GetDirectoryExists(string folderPath)
        {
            if (!Options.Instance.Outlook.UseRedemption)
            {
                return GetFolderFromPathO(folderPath) != null;
            }
            return GetFolderFromPathRDO(folderPath) != null;
        }
        /// <summary>
        /// Wraps the resolver and runs Collect before returning, so intermediate folder and
        /// collection objects from the walk are released while the returned folder stays
        /// referenced.
        /// </summary>
        public static Folder GetFolderFromPathO(string folderPath, bool createMissingFolders = false)
        {
            Folder folder = GetFolderFromPathOO(folderPath, createMissingFolders);
            Collect();
            return folder;
        }

        /// <summary>
        /// The Redemption counterpart of GetFolderFromPathO, with the same collection step after
        /// the lookup.
        /// </summary>
        public static RDOFolder GetFolderFromPathRDO(string folderPath, bool createMissingFolders = false)
        {
            RDOFolder folder = GetFolderFromPathRDOO(folderPath, createMissingFolders);
            Collect();
            return folder;
        }

        /// <summary>
        /// Resolves the first segment by trying three things in order: top-level folder name, store
        /// display name, then the Folders indexer. It then descends through the remaining segments,
        /// creating missing ones only when createMissingFolders is set.
        /// </summary>
        private static Folder GetFolderFromPathOO(string folderPath, bool createMissingFolders = false)
        {
            Folder oFolder = null;
            string DirSep = Constants.cSeparatorBackslash;
            try
            {
                // Trimming turns " \Box\Inbox\ " into "Box\Inbox". If nothing remains, dirs is
                // empty, and dirs.First() below throws; the catch turns that into a null result.
                folderPath = PrepareFolderPath(folderPath);
                string[] dirs = folderPath.Split(DirSep.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < dirs.Length; i++)
                {
                    // Turns rebuild tokens back into separator characters after the split, so a
                    // folder name that contained a separator is matched as a single segment.
                    dirs[i] = dirs[i].Replace(Constants.cSeparatorBackslashRebuild,
                        Constants.cSeparatorSlash).Replace(Constants.cSeparatorSlashRebuild,
                        Constants.cSeparatorBackslash);
                }
                // First attempt: a top-level folder whose Name equals the first segment. The
                // Outlook collections are 1-based, so i runs from 1 to Count.
                if (oFolder == null)
                {
                    //try to find folder with top-level folder
                    for (int i = 1; i <= OutlookProvider.GetOutlookInstance().OutlookNameSpace.Folders.Count; i++)
                    {
                        if (OutlookProvider.GetOutlookInstance().OutlookNameSpace.Folders[i].Name == dirs.First())
                        {
                            oFolder = OutlookProvider.GetOutlookInstance().OutlookNameSpace.Folders[i] as Folder;
                            if (oFolder != null)
                                break;
                        }
                    }
                }
                // Second attempt: a store whose DisplayName equals the first segment, using its
                // root folder as the starting point.
                if (oFolder == null)
                {
                    //try to find folder with top-level store id
                    for (int i = 1; i <= OutlookProvider.GetOutlookInstance().OutlookNameSpace.Stores.Count; i++)
                    {
                        if (OutlookProvider.GetOutlookInstance().OutlookNameSpace.Stores[i].DisplayName == dirs.First())
                        {
                            oFolder = OutlookProvider.GetOutlookInstance().OutlookNameSpace.Stores[i].GetRootFolder() as Folder;
                            if (oFolder != null)
                                break;
                        }
                    }
                }
                // Last attempt: the indexer by name. It can throw when nothing matches, and the
                // outer catch then logs the error and returns null.
                if (oFolder == null)
                {
                    oFolder = OutlookProvider.GetOutlookInstance().OutlookNameSpace.Folders[dirs.First()] as Folder;
                }
                if (oFolder != null)
                {
                    var oFolderPath = PrepareFolderPath(oFolder.FolderPath);
                    var oFolderPath2 = folderPath.Replace(Constants.cSeparatorBackslashRebuild,
                        Constants.cSeparatorSlash).Replace(Constants.cSeparatorSlashRebuild,
                        Constants.cSeparatorBackslash);
                    // If the matched folder's own trimmed path already equals the whole request,
                    // either as given or with tokens restored, it is returned without walking any
                    // children.
                    if (oFolderPath.Equals(folderPath, StringComparison.CurrentCultureIgnoreCase) ||
                        oFolderPath.Equals(oFolderPath2, StringComparison.CurrentCultureIgnoreCase))
                        return oFolder;
                    // Walks one level per remaining segment. A missing child, whether the indexer
                    // throws or yields a non-Folder, is handled the same way: it is created when
                    // createMissingFolders is set, otherwise the walk stops with null.
                    var names = dirs.Skip(1);
                    foreach (string name in names)
                    {
                        Folders folders = oFolder.Folders;
                        try
                        {
                            oFolder = folders[name] as Folder;
                        }
                        catch
                        {
                            oFolder = null;
                        }
                        if (oFolder == null)
                        {
                            if (createMissingFolders)
                                oFolder = folders.Add(name) as Folder;
                            else
                                return null;
                        }


                    }

                }
                return oFolder;
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e, folderPath));
                return null;
            }


        }

        /// <summary>
        /// In the Redemption variant only the first segment is matched here, against store Name.
        /// The remaining segments are handed to RDOStore2.GetFolderFromPath along with
        /// createMissingFolders. Rebuild tokens are not restored, and no top-level folder lookup is
        /// tried.
        /// </summary>
        private static RDOFolder GetFolderFromPathRDOO(string folderPath, bool createMissingFolders = false)
        {
            string DirSep = Constants.cSeparatorBackslash;
            try
            {
                folderPath = PrepareFolderPath(folderPath);
                string[] dirs = folderPath.Split(DirSep.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                // Segments after the store name are joined again; for example [Box, Inbox, Sub]
                // becomes Inbox and Sub joined by DirSep.
                var dirs2 = dirs.Skip(1);
                string newPath = String.Join(DirSep, dirs2);

                for (int i = 1; i <= OutlookProvider.GetOutlookInstance().Session.Stores.Count; i++)
                {

                    if (OutlookProvider.GetOutlookInstance().Session.Stores[i].Name == dirs.First())
                    {
                        RDOStore2 r = OutlookProvider.GetOutlookInstance().Session.Stores[i] as RDOStore2;
                        // A matching store that is not an RDOStore2 ends the search with null, and
                        // later stores are not tried.
                        if (r == null)
                            break;
                        else
                            return r.GetFolderFromPath(newPath, createMissingFolders);
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e, folderPath));
                return null;
            }

        }

        /// <summary>
        /// Removes only leading and trailing spaces and backslashes; inner separators are kept.
        /// </summary>
        private static string PrepareFolderPath(string oFolderPath)
        {
            oFolderPath = oFolderPath.Trim(new char[] { ' ', '\\' });
            return oFolderPath;
        }
        /// <summary>
        /// A charset in the Content-Type value overrides the supplied encoding, so 'text/plain;
        /// charset=utf-8' decodes as UTF-8 whatever encoding was passed. A malformed header or an
        /// unknown charset throws from ContentType or GetEncoding. StreamReader also honours a byte
        /// order mark at the start of the data, which takes precedence over both.
        /// </summary>
        public static string GetString(byte[] data, string contentTypeValue, Encoding encoding)
        {
            if (!string.IsNullOrEmpty(contentTypeValue))
            {
                System.Net.Mime.ContentType ct = new System.Net.Mime.ContentType(contentTypeValue);
                if (!string.IsNullOrEmpty(ct.CharSet))
                    encoding = Encoding.GetEncoding(ct.CharSet);
            }

            using (MemoryStream stream = new MemoryStream(data, false))
            {
                using (StreamReader reader = new StreamReader(stream, encoding))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Compares case-insensitively against each account's current user SMTP address, obtained
        /// through MailWrapper.GetSMTPAddress. When nothing matches it returns false and leaves
        /// errorMsg empty. Only an exception fills errorMsg, prefixed with a message ID, and
        /// triggers a collection.
        /// </summary>
        public static bool TryGetAccountForEmailAddressO(string smtpAdress, out Account customAccount, out string errorMsg)
        {
            customAccount = null;
            errorMsg = string.Empty;
            try
            {
                Accounts accounts = OutlookProvider.GetOutlookInstance().OutlookNameSpace.Accounts;
                for (int i = 1; i <= accounts.Count; i++)
                {
                    if (MailWrapper.GetSMTPAddress(accounts[i].CurrentUser.AddressEntry).ToLower() == smtpAdress.ToLower())
                    {
                        customAccount = accounts[i];
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                customAccount = null;
                errorMsg = MessageLogManager.GetMessageID() + "Error in GetAccountForEmailAddress, the selected Email template address with the name " + smtpAdress
                                         + " was not found in the Outlook profile: " + (ex.InnerException ?? ex).Message;
                CollectWhen(true);
            }
            return false;
        }
        /// <summary>
        /// Uses an exact, case-sensitive comparison with Account.SmtpAddress and returns the first
        /// match or null. Exceptions from Outlook are not caught here.
        /// </summary>
        public static Account GetAccountForEmailAddressO(string smtpAddress)
        {
            //check address of Outlook instance
            foreach (Account account in OutlookProvider.GetOutlookInstance().OutlookNameSpace.Accounts)
            {
                if (account.SmtpAddress == smtpAddress)
                    return account;
            }
            return null;
        }

        /// <summary>
        /// Performs the same lookup through the Redemption session, comparing each account's
        /// CurrentUser.SMTPAddress exactly.
        /// </summary>
        public static RDOAccount GetAccountForEmailAddressRDO(string smtpAddress)
        {
            //check address of Outlook instance
            foreach (RDOAccount account in OutlookProvider.GetOutlookInstance().Session.Accounts)
            {
                if (account.CurrentUser.SMTPAddress == smtpAddress)
                    return account;
            }
            return null;
        }

        /// <summary>
        /// With Redemption enabled, encryption is judged by the RDO message type. Otherwise it
        /// reads an integer property of the item, and any nonzero value means encrypted. A failed
        /// lookup, a missing property or a non-mail item gives false.
        /// </summary>
        public static bool GetEmailIsEncrypted(string entryId)
        {
            if (Options.Instance.Outlook.UseRedemption)
            {
                return GetMessageIsEncryptedRDO(entryId);
            }
            try
            {
                var item = OutlookProvider.GetOutlookInstance().OutlookNameSpace.GetItemFromID(entryId) as MailItem;
                return (item != null && (int)item.PropertyAccessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x36030003") != 0);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            return false;
        }

        /// <summary>
        /// Reads the property from an item that is already open. If that fails, it falls back to
        /// the Redemption type check by entry ID, regardless of the UseRedemption option.
        /// </summary>
        public static bool GetEmailIsEncrypted(string entryId, MailItem email)
        {
            try
            {
                return ((int)email.PropertyAccessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x36030003") != 0);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            return GetMessageIsEncryptedRDO(entryId);
        }
        /// <summary>
        /// If GetMessageFromID throws, item stays null and the type test yields false, so lookup
        /// errors read as not encrypted.
        /// </summary>
        private static bool GetMessageIsEncryptedRDO(string entryId)
        {
            RDOMail item = null;
            try
            {
                item = OutlookProvider.GetOutlookInstance().Session.GetMessageFromID(entryId);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            return (item is RDOEncryptedMessage);
        }
    }
}
