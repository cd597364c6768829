/*
 * Expands lists of monitored Outlook folder paths into flat, duplicate-free lists that can include
 * every subfolder. One set of methods works through the Outlook object model and a parallel set
 * works through Redemption RDO objects. Each public entry point builds a dictionary from path to
 * read state and hands each root to AddOrEditSubfolderReadState. That method keeps listing the
 * children of unread folders in the root's subtree until none remain, and the entry point returns
 * the dictionary's keys. Child paths are rebuilt from folder names with slashes escaped, and
 * OutlookHelper.Collect is called at regular counts throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CysaVik
{
  public static class SubFolderHelper
  {
    #region Outlook
    /// <summary>
    /// Each profile's own IncludingSubFolders flag applies to its folders, and the returned keys
    /// include the roots themselves, even roots that could not be opened, because a root is added
    /// before any lookup.
    /// </summary>
    public static List<string> GetFolderPathsO(List<Profile> profiles)
    {
      Dictionary<string, SubfolderReadStates> allPaths = new Dictionary<string, SubfolderReadStates>();

      int i = 0;
      foreach (Profile p in profiles)
      {
        foreach (string folderPath in p.MonitoredFolders.Folders)
        {
          bool readSubfolders = p.MonitoredFolders.IncludingSubFolders;
          // A known path is re-entered only if it is still NotYetRead and this profile wants
          // subfolders: if profile A lists \\Mailbox\Inbox without subfolders and profile B lists
          // it with them, B's entry triggers the expansion, but in the reverse order A's entry is
          // skipped because Inbox is already Read.
          if (!allPaths.ContainsKey(folderPath) || (allPaths[folderPath] == SubfolderReadStates.NotYetRead && readSubfolders))
          {
            AddOrEditSubfolderReadState(allPaths, folderPath, readSubfolders, SubfolderReadStates.NotYetRead);
            // i counts only accepted paths, so OutlookHelper.Collect runs for the 1st, 11th, 21st
            // accepted path and after every path whose subfolders were read.
            if (i++ % 10 == 0 || readSubfolders)
              OutlookHelper.Collect();
          }
        }
      }

      return allPaths.Keys.ToList();
    }

    /// <summary>
    /// With one flag for every path, a duplicate path is always skipped: either its first
    /// occurrence was expanded and marked Read, or the flag is false.
    /// </summary>
    public static List<string> GetFolderPathsO(List<string> folderPaths, bool readSubFolders)
    {
      Dictionary<string, SubfolderReadStates> allPaths = new Dictionary<string, SubfolderReadStates>();

      int i = 0;
      foreach (string folderPath in folderPaths)
      {
        if (!allPaths.ContainsKey(folderPath) || (allPaths[folderPath] == SubfolderReadStates.NotYetRead && readSubFolders))
        {
          AddOrEditSubfolderReadState(allPaths, folderPath, readSubFolders, SubfolderReadStates.NotYetRead);
          if (i++ % 10 == 0 || readSubFolders)
            OutlookHelper.Collect();
        }
      }

      return allPaths.Keys.ToList();
    }

    /// <summary>
    /// Adds the path if new, then, if requested, reads unread folders at or below that path
    /// breadth-first until none of them is left unread. Paths of folders already marked Read are
    /// never expanded again, so each folder is listed at most once.
    /// </summary>
    private static void AddOrEditSubfolderReadState(Dictionary<string, SubfolderReadStates> allPaths, string folderPath, bool readSubfolders, SubfolderReadStates editData)
    {
      if (!allPaths.ContainsKey(folderPath))
        allPaths.Add(folderPath, editData);

      if (readSubfolders)
      {
        int i = 0;
        // wg. Exception, wenn Auflistung in Collection verändert wird, muss hier schleife gebildet werden

        do
        {
          // Only unread paths at or below folderPath are taken, so roots added elsewhere without
          // subfolder reading are left alone; the list is a snapshot, and children added during a
          // pass are read in the next one. Example: for \\Mailbox\Inbox, pass one reads Inbox and
          // adds \\Mailbox\Inbox\A and \\Mailbox\Inbox\B, pass two reads A and B, and the loop
          // ends if neither had children.
          List<string> notYetReadFolders = allPaths.Where(x => x.Value == SubfolderReadStates.NotYetRead && IsAtOrBelow(x.Key, folderPath)).Select(x => x.Key).ToList();
          if (notYetReadFolders.Any())
          {
            foreach (string notYetReadFolder in notYetReadFolders)
            {
              GetSubFoldersO(notYetReadFolder, allPaths);
              // Within one call, Collect also runs on every fifth folder read, counting from the
              // first.
              if (i++ % 5 == 0)
                OutlookHelper.Collect();
            }

            OutlookHelper.Collect();
          }
        } while (allPaths.Any(x => x.Value == SubfolderReadStates.NotYetRead && IsAtOrBelow(x.Key, folderPath)));
      }
    }

    /// <summary>
    /// Case-insensitive match on the path itself or on the root followed by a backslash; the
    /// appended separator keeps \\Mailbox\Inbox2 from counting as below \\Mailbox\Inbox, and
    /// TrimEnd lets a root given with a trailing backslash match without a doubled one.
    /// </summary>
    private static bool IsAtOrBelow(string path, string rootPath)
    {
      return string.Equals(path, rootPath, StringComparison.OrdinalIgnoreCase)
        || path.StartsWith(rootPath.TrimEnd('\\') + @"\", StringComparison.OrdinalIgnoreCase);
    }

    private static void GetSubFoldersO(string folderPath, Dictionary<string, SubfolderReadStates> allPaths)
    {
      try
      {
        // Set before the lookup that can throw or return null, so this path never stays NotYetRead
        // and the caller's do-while can end even for folders that cannot be opened.
        allPaths[folderPath] = SubfolderReadStates.Read;

        Microsoft.Office.Interop.Outlook.Folder folder = OutlookHelper.GetFolderFromPathO(folderPath, false);

        if (folder == null)
          return;

        Microsoft.Office.Interop.Outlook.Folders subFolders = folder.Folders;

        // Outlook collections are indexed from 1, so the loop runs from 1 to Count inclusive; each
        // child is handled by its own call so one failing child is logged and the rest are still
        // added.
        for (int i = 1; i <= subFolders.Count; i++)
        {
          AddSubfolderPathsO(subFolders, i, allPaths);

          if (i % 10 == 0)
            OutlookHelper.Collect();
        }
      }
      catch (Exception e)
      {
        // Children added before the failure stay in allPaths, and this path stays Read.
        ErrorLog.Instance.Add(new ErrorLogItem(e, folderPath));
      }
    }

    /// <summary>
    /// Escapes both slash kinds inside one folder name so it stays one segment when names are
    /// joined with backslashes, e.g. "A/B" becomes "A&amp;slash;B"; null or empty gives an empty
    /// string.
    /// </summary>
    public static string ReplaceSlashesWithEntities(string s)
    {
      if (string.IsNullOrEmpty(s))
        return string.Empty;

      return s.Replace("/", "&slash;").Replace(@"\", "&bslash;");
    }

    /// <summary>
    /// Reverses ReplaceSlashesWithEntities, e.g. "A&amp;bslash;B" becomes "A\B"; null or empty
    /// gives an empty string.
    /// </summary>
    public static string ReplaceEntitiesWithSlashes(string s)
    {
      if (string.IsNullOrEmpty(s))
        return string.Empty;

      return s.Replace("&slash;", "/").Replace("&bslash;", @"\");
    }

    private static void AddSubfolderPathsO(Microsoft.Office.Interop.Outlook.Folders subFolders, int index, Dictionary<string, SubfolderReadStates> allPaths)
    {
      try
      {

        // The as-cast gives null for items that are not a Folder; those and nameless folders are
        // skipped.
        Microsoft.Office.Interop.Outlook.Folder subFolder = (subFolders[index] as Microsoft.Office.Interop.Outlook.Folder);

        if (subFolder != null && !string.IsNullOrEmpty(subFolder.Name))
        {
          string folderPath = ReplaceSlashesWithEntities(subFolder.Name);

          // Walks up the Parent chain, prepending each escaped name, until an ancestor is not a
          // Folder or has no name. Example: Sub under Inbox under Mailbox, where Mailbox's parent
          // ends the walk, gives Mailbox\Inbox\Sub, which becomes \\Mailbox\Inbox\Sub below.
          for (Microsoft.Office.Interop.Outlook.Folder parentFolder = subFolder.Parent;

            parentFolder != null && !string.IsNullOrEmpty(parentFolder.Name);
            parentFolder = parentFolder.Parent as Microsoft.Office.Interop.Outlook.Folder)
          {
            folderPath = ReplaceSlashesWithEntities(parentFolder.Name) + @"\" + folderPath;
          }

          folderPath = @"\\" + folderPath;

          // An existing entry is not overwritten, so a child already Read is not listed again.
          if (!allPaths.ContainsKey(folderPath))
            allPaths.Add(folderPath, SubfolderReadStates.NotYetRead);
        }
      }
      catch (Exception e)
      {
        // The path is not known at this point, so the error is logged with an empty string.
        ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
      }
    }
    #endregion Outlook

    #region RDO
    /// <summary>
    /// Same merge as GetFolderPathsO, but one storeIDs map, from a Redemption folder's FolderPath
    /// to the string used as its key in allPaths, is shared across all roots of the call.
    /// </summary>
    public static List<string> GetFolderPathsRDO(List<Profile> profiles)
    {
      Dictionary<string, SubfolderReadStates> allPaths = new Dictionary<string, SubfolderReadStates>();
      Dictionary<string, string> storeIDs = new Dictionary<string, string>();

      int i = 0;
      foreach (Profile p in profiles)
      {
        foreach (string folderPath in p.MonitoredFolders.Folders)
        {
          bool readSubfolders = p.MonitoredFolders.IncludingSubFolders;
          if (!allPaths.ContainsKey(folderPath) || (allPaths[folderPath] == SubfolderReadStates.NotYetRead && readSubfolders))
          {
            AddOrEditSubfolderReadState(allPaths, storeIDs, folderPath, readSubfolders, SubfolderReadStates.NotYetRead);
            if (i++ % 10 == 0 || readSubfolders)
              OutlookHelper.Collect();
          }
        }
      }

      return allPaths.Keys.ToList();
    }

    /// <summary>
    /// Single-flag RDO variant; as with GetFolderPathsO, a duplicate path is always skipped.
    /// </summary>
    public static List<string> GetFolderPathsRDO(List<string> folderPaths, bool readSubFolders)
    {
      Dictionary<string, SubfolderReadStates> allPaths = new Dictionary<string, SubfolderReadStates>();
      Dictionary<string, string> storeIDs = new Dictionary<string, string>();

      int i = 0;
      foreach (string folderPath in folderPaths)
      {
        if (!allPaths.ContainsKey(folderPath) || (allPaths[folderPath] == SubfolderReadStates.NotYetRead && readSubFolders))
        {
          AddOrEditSubfolderReadState(allPaths, storeIDs, folderPath, readSubFolders, SubfolderReadStates.NotYetRead);
          if (i++ % 10 == 0 || readSubFolders)
            OutlookHelper.Collect();
        }
      }

      return allPaths.Keys.ToList();
    }

    /// <summary>
    /// Follows the Outlook variant, with one addition: storeIDs records how each Redemption folder
    /// maps back to a key in allPaths.
    /// </summary>
    private static void AddOrEditSubfolderReadState(Dictionary<string, SubfolderReadStates> allPaths, Dictionary<string, string> storeIDs, string folderPath, bool readSubfolders, SubfolderReadStates editData)
    {
      if (!allPaths.ContainsKey(folderPath))
        allPaths.Add(folderPath, editData);

      if (readSubfolders)
      {
        // The root's FolderPath is mapped to folderPath exactly as the caller wrote it, so
        // children build their keys from that string and stay inside the IsAtOrBelow filter. A
        // root that is not an RDOFolder2 gets no mapping, and an exception from this lookup is not
        // caught here and reaches the caller.
        Redemption.RDOFolder2 folder = OutlookProvider.GetOutlookInstance(true).Session.GetFolderFromPath(folderPath) as Redemption.RDOFolder2;
        if (folder != null && !storeIDs.ContainsKey(folder.FolderPath))
          storeIDs.Add(folder.FolderPath, folderPath);

        int i = 0;

        // wg. Exception, wenn Auflistung in Collection verändert wird, muss hier schleife gebildet werden
        do
        {
          List<string> notYetReadFolders = allPaths.Where(x => x.Value == SubfolderReadStates.NotYetRead && IsAtOrBelow(x.Key, folderPath)).Select(x => x.Key).ToList();
          if (notYetReadFolders.Any())
          {
            foreach (string notYetReadFolder in notYetReadFolders)
            {
              GetSubFoldersRDO(notYetReadFolder, allPaths, storeIDs);
              if (i++ % 5 == 0)
                OutlookHelper.Collect();
            }

            OutlookHelper.Collect();
          }
        } while (allPaths.Any(x => x.Value == SubfolderReadStates.NotYetRead && IsAtOrBelow(x.Key, folderPath)));
      }
    }

    private static void GetSubFoldersRDO(string folderPath, Dictionary<string, SubfolderReadStates> allPaths, Dictionary<string, string> storeIDs)
    {
      try
      {
        allPaths[folderPath] = SubfolderReadStates.Read;

        // The folder is looked up again by its key string; a key the session cannot resolve gives
        // null or a logged exception, and that folder's children are then not listed.
        Redemption.RDOFolder folder = OutlookProvider.GetOutlookInstance(true).Session.GetFolderFromPath(folderPath);

        if (folder == null)
          return;

        Redemption.RDOFolders subFolders = folder.Folders;

        for (int i = 1; i <= subFolders.Count; i++)
        {
          AddSubfolderPathsRDO(subFolders, i, allPaths, storeIDs);

          if (i % 10 == 0)
            OutlookHelper.Collect();
        }
      }
      catch (Exception e)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(e, folderPath));
      }
    }

    private static void AddSubfolderPathsRDO(Redemption.RDOFolders subFolders, int index, Dictionary<string, SubfolderReadStates> allPaths, Dictionary<string, string> storeIDs)
    {
      // z. B. Store\Subfolder\Subsubfolder
      try
      {

        Redemption.RDOFolder2 subFolder = (subFolders[index] as Redemption.RDOFolder2);

        if (subFolder != null && !string.IsNullOrEmpty(subFolder.Name))
        {
          string folderPath = ReplaceSlashesWithEntities(subFolder.Name);

          Redemption.RDOFolder2 parentFolder = subFolder.Parent as Redemption.RDOFolder2;

          // If the parent is not an RDOFolder2, the key is the escaped name alone and nothing is
          // mapped.
          if (parentFolder != null)
          {
            // Example: with \\Mailbox\Inbox mapped from the root, a child named A/B gets
            // \\Mailbox\Inbox\A&slash;B, which is stored under the child's FolderPath so
            // grandchildren extend it in turn; an unmapped parent makes the child use its raw,
            // unescaped FolderPath instead.
            if (storeIDs.ContainsKey(parentFolder.FolderPath))
              folderPath = storeIDs[parentFolder.FolderPath] + @"\" + folderPath;
            else
              folderPath = subFolder.FolderPath;

            if (!storeIDs.ContainsKey(subFolder.FolderPath))
              storeIDs.Add(subFolder.FolderPath, folderPath);
          }

          if (!allPaths.ContainsKey(folderPath))
            allPaths.Add(folderPath, SubfolderReadStates.NotYetRead);
        }
      }
      catch (Exception e)
      {
        ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
      }
    }

    #endregion RDO

    #region Types

    /// <summary>
    /// NotYetRead marks a path whose children have not been listed, including roots added without
    /// subfolder reading; Read marks a path whose listing was attempted, whether or not it
    /// succeeded.
    /// </summary>
    public enum SubfolderReadStates
    {
      Read,
      NotYetRead
    }

    #endregion Types
  }
}
