/*
 * Fills a WinForms TreeView with Outlook folders. The top level comes from FillList, and each
 * node's children are added later, through AddChildNodes. Options.Instance.Outlook.UseRedemption
 * picks the backend: Redemption (RDO stores and folders) or Outlook Interop. When a Redemption
 * call fails, the code logs the error and repeats the same work through Interop. A node that has
 * subfolders gets an empty placeholder child, so the tree can show it as expandable. AddChildNodes
 * rebuilds a folder path from the node's ancestors to find which folder to list. Most failures are
 * written to ErrorLog.Instance and are not rethrown.
 */
using System;
using Outlook = Microsoft.Office.Interop.Outlook;
using RD = Redemption;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CysaVik
{
    public class FolderLister
    {
        /// <summary>
        /// FolderPaths makes the node text the folder's full FolderPath and is used for top-level
        /// entries. FolderNames uses only Name and is used for children. AddChildNodes relies on
        /// this split: it treats the topmost ancestor's text as a complete path and every level
        /// below it as a single name.
        /// </summary>
        private enum Modes
        {
            FolderPaths = 1,
            FolderNames = 0
        }

        public FolderLister()
        {
        }

        /// <summary>
        /// Returns silently if GetOutlookInstance(true) gives null or has no OutlookApplication.
        /// Otherwise any exception from the chosen backend is logged, and OutlookHelper.Collect
        /// runs only after a fill that succeeds.
        /// </summary>
        public void FillList(TreeView tv)
        {
            if (OutlookProvider.GetOutlookInstance(true)?.OutlookApplication == null)
            {
                return;
            }

            try
            {
                if (Options.Instance.Outlook.UseRedemption)
                {
                    this.FillListRedemption(tv);
                }
                else
                {
                    this.FillListInterop(tv);
                }

                OutlookHelper.Collect();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Unlike FillList, this method has no Outlook check and no outer catch. Exceptions that
        /// the backend method does not catch itself reach the caller.
        /// </summary>
        public void AddChildNodes(TreeNode node)
        {

            if (Options.Instance.Outlook.UseRedemption)
            {
                this.AddChildNodesRedemption(node);
            }
            else
            {
                this.AddChildNodesInterop(node);
            }

            OutlookHelper.Collect();
        }

        /// <summary>
        /// Walks the namespace's top-level folders with COM-style 1-based indexes (1 to Count).
        /// Each entry has its own try, so one failing folder is logged and the loop goes on.
        /// Collect runs after every entry.
        /// </summary>
        private void FillListInterop(TreeView list)
        {
            Outlook.Folders folders = OutlookProvider.GetOutlookInstance(true).OutlookNameSpace.Folders;

            for (int i = 1; i <= folders.Count; i++)
            {
                try
                {
                    AddItem(folders, i, list.Nodes, Modes.FolderPaths);

                    OutlookHelper.Collect();
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
            }
        }

        private void AddChildNodesInterop(TreeNode node)
        {
            // The stack collects the node's text, then each ancestor's text up to the root,
            // skipping ancestors with empty text. The root's full path therefore ends up on top.
            Stack<string> folders = new Stack<string>();
            folders.Push(node.Text);

            TreeNode parent = node.Parent;

            while (parent != null)
            {
                if (!string.IsNullOrEmpty(parent.Text))
                {
                    folders.Push(parent.Text);
                }

                parent = parent.Parent;
            }

            // The root's path is taken as it is. Each lower level is appended after
            // Constants.StoreSeparator and passed through
            // SubFolderHelper.ReplaceSlashesWithEntities. For root R, child "Inbox" and the
            // expanded node "X", this gives R + separator + converted "Inbox" + separator +
            // converted "X".
            string folderName = folders.Pop();

            while (folders.Any())
            {
                folderName = folderName + Constants.StoreSeparator + SubFolderHelper.ReplaceSlashesWithEntities(folders.Pop());
            }

            Outlook.Folder folder = OutlookHelper.GetFolderFromPathO(folderName, false);

            // If the path does not resolve to a folder, the node is left as it is and nothing is
            // added.
            if (folder == null)
            {
                return;
            }

            Outlook.Folders subfolders = folder.Folders;

            for (int i = 1; i <= subfolders.Count; i++)
            {
                try
                {
                    AddItem(subfolders, i, node.Nodes, Modes.FolderNames);

                    // Collects only on every 20th subfolder. With 45 subfolders it runs at i = 20
                    // and i = 40.
                    OutlookHelper.CollectWhen(i % 20 == 0);
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
            }
        }

        /// <summary>
        /// Adds one Interop folder, at a position that keeps the collection in CompareTo order.
        /// Elements that are not Outlook.Folder are skipped without an error.
        /// </summary>
        private static void AddItem(Outlook.Folders folders, int index, TreeNodeCollection nodes, Modes mode)
        {
            try
            {
                dynamic tempFolder = folders[index];

                if (tempFolder is Outlook.Folder folder)
                {
                    string name = mode == Modes.FolderPaths ? folder.FolderPath : folder.Name;
                    int insertIndex = 0;

                    foreach (TreeNode node in nodes)
                    {
                        // The insert index is the count of leading nodes whose text sorts before
                        // the new name. Given "Archive", "Inbox", "Sent", the name "Drafts" stops
                        // at "Inbox" and goes in at index 1. A name equal to an existing one goes
                        // in front of it.
                        if (node.Text.CompareTo(name) >= 0)
                        {
                            break;
                        }

                        insertIndex++;
                    }

                    TreeNode newNode = nodes.Insert(insertIndex, name);

                    // Only folders that have subfolders get the empty placeholder child. The tree
                    // shows these as expandable, which is what leads to AddChildNodes being used
                    // for them.
                    if (folder.Folders.Count > 0)
                    {
                        newNode.Nodes.Add(string.Empty); // childs addable
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// One try covers each store. The outer try catches failures outside those per-store
        /// blocks, such as reading Session.Stores.
        /// </summary>
        private void FillListRedemption(TreeView list)
        {
            try
            {
                RD.RDOStores stores = OutlookProvider.GetOutlookInstance(true).Session.Stores;

                for (int i = 1; i <= stores.Count; i++)
                {
                    try
                    {
                        this.AddItem(stores, i, list.Nodes, Modes.FolderPaths);

                        OutlookHelper.Collect();
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the error, then fills the whole list again through Interop. Nodes already
                // added for earlier stores are not removed first.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));

                // try in Interop
                this.FillListInterop(list);
            }
        }

        /// <summary>
        /// Builds the folder path the same way as AddChildNodesInterop, then resolves it through
        /// the Redemption session. Any failure not caught per subfolder is logged, and the whole
        /// expansion is repeated through Interop.
        /// </summary>
        private void AddChildNodesRedemption(TreeNode node)
        {
            try
            {
                RD.RDOStores stores = OutlookProvider.GetOutlookInstance(true).Session.Stores;

                Stack<string> folders = new Stack<string>();
                folders.Push(node.Text);

                TreeNode parent = node.Parent;

                while (parent != null)
                {
                    if (!string.IsNullOrEmpty(parent.Text))
                    {
                        folders.Push(parent.Text);
                    }

                    parent = parent.Parent;
                }

                string folderName = folders.Pop();

                while (folders.Any())
                {
                    folderName = folderName + Constants.StoreSeparator + SubFolderHelper.ReplaceSlashesWithEntities(folders.Pop());
                }

                RD.RDOFolder folder = OutlookProvider.GetOutlookInstance(true).Session.GetFolderFromPath(folderName);

                if (folder == null)
                {
                    return;
                }

                RD.RDOFolders subfolders = folder.Folders;

                for (int i = 1; i <= subfolders.Count; i++)
                {
                    try
                    {
                        this.AddItem(subfolders, i, node.Nodes, Modes.FolderNames);

                        OutlookHelper.CollectWhen(i % 20 == 0);
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));

                // try in Interop
                this.AddChildNodesInterop(node);
            }
        }

        /// <summary>
        /// Store entries are appended in store order, with no sorted insert. FolderPaths reads the
        /// store's IPMRootFolder as RDOFolder2 for FolderPath. FolderNames uses the root folder's
        /// Name. If the cast gives null, or there is no root, the store is skipped.
        /// </summary>
        private void AddItem(RD.RDOStores stores, int index, TreeNodeCollection nodes, Modes mode)
        {
            try
            {
                if (mode == Modes.FolderPaths)
                {
                    RD.RDOFolder2 folder2 = stores[index].IPMRootFolder as RD.RDOFolder2;

                    if (folder2 != null)
                    {
                        TreeNode newNode = nodes.Add(folder2.FolderPath);

                        if (folder2.Folders.Count > 0)
                        {
                            newNode.Nodes.Add(string.Empty); // childs addable
                        }
                    }
                }
                else if (mode == Modes.FolderNames)
                {
                    RD.RDOFolder folder = stores[index].IPMRootFolder;

                    if (folder != null)
                    {
                        TreeNode newNode = nodes.Add(folder.Name);

                        if (folder.Folders.Count > 0)
                        {
                            newNode.Nodes.Add(string.Empty); // childs addable
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Makes two independent attempts, each with its own try and log. The first handles the
        /// element through dynamic as an Outlook.Folder. The second handles it as a Redemption
        /// folder, using FolderPath (through RDOFolder2) or Name depending on mode. Both use the
        /// same sorted insert and placeholder rules.
        /// </summary>
        private void AddItem(RD.RDOFolders folders, int index, TreeNodeCollection nodes, Modes mode)
        {
            try
            {
                dynamic tempFolder = folders[index];

                if (tempFolder is Outlook.Folder folder)
                {
                    string name = mode == Modes.FolderPaths ? folder.FolderPath : folder.Name;
                    int insertIndex = 0;

                    foreach (TreeNode node in nodes)
                    {
                        if (node.Text.CompareTo(name) >= 0)
                        {
                            break;
                        }

                        insertIndex++;
                    }

                    TreeNode newNode = nodes.Insert(insertIndex, name);

                    if (folder.Folders.Count > 0)
                    {
                        newNode.Nodes.Add(string.Empty); // childs addable
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            try
            {
                if (mode == Modes.FolderPaths)
                {
                    RD.RDOFolder2 folder2 = folders[index] as RD.RDOFolder2;

                    if (folder2 != null)
                    {
                        string name = folder2.FolderPath;
                        int insertIndex2 = 0;

                        foreach (TreeNode node in nodes)
                        {
                            if (node.Text.CompareTo(name) >= 0)
                            {
                                break;
                            }

                            insertIndex2++;
                        }

                        TreeNode newNode = nodes.Insert(insertIndex2, name);

                        if (folder2.Folders.Count > 0)
                        {
                            newNode.Nodes.Add(string.Empty); // childs addable
                        }
                    }
                }
                else if (mode == Modes.FolderNames)
                {
                    RD.RDOFolder folder = folders[index];

                    if (folder != null)
                    {
                        string name = folder.Name;
                        int insertIndex2 = 0;

                        foreach (TreeNode node in nodes)
                        {
                            if (node.Text.CompareTo(name) >= 0)
                            {
                                break;
                            }

                            insertIndex2++;
                        }

                        TreeNode newNode = nodes.Insert(insertIndex2, name);

                        if (folder.Folders.Count > 0)
                        {
                            newNode.Nodes.Add(string.Empty); // childs addable
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }
    }
}
