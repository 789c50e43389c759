// Stand-in for Raccoom.Windows.Forms' folder tree (TreeViewFolderBrowser), an outside control no
// registry serves. Only what ViewerTest uses: a tree of the machine's real folders under the
// drives of the chosen kinds, filled a level at a time as nodes open, and ShowFolder to open the
// tree down to a folder and select it.
using System;
using System.IO;
using System.Windows.Forms;

namespace Raccoom.Windows.Forms
{
    /// <summary>Drive kinds, one bit for each System.IO.DriveType value.</summary>
    [Flags]
    public enum DriveTypes
    {
        NoRootDirectory = 1 << DriveType.NoRootDirectory,
        RemovableDisk = 1 << DriveType.Removable,
        LocalDisk = 1 << DriveType.Fixed,
        NetworkDrive = 1 << DriveType.Network,
        CompactDisc = 1 << DriveType.CDRom,
        RAMDisk = 1 << DriveType.Ram
    }

    public enum CheckboxBehaviorMode
    {
        None
    }

    /// <summary>A tree node that stands for a folder.</summary>
    public class TreeNodePath : TreeNode
    {
        public TreeNodePath(string text, string path) : base(text)
        {
            Path = path;
            // A placeholder child gives the node its expander until it is opened.
            Nodes.Add(new TreeNode());
        }

        public string Path { get; private set; }
    }

    /// <summary>Reads the folders the tree shows.</summary>
    public class TreeViewFolderBrowserDataProvider
    {
        public virtual void AddDrives(TreeNodeCollection nodes, DriveTypes driveTypes)
        {
            foreach (DriveInfo drive in DriveInfo.GetDrives())
                if (((int)driveTypes & (1 << (int)drive.DriveType)) != 0)
                    nodes.Add(new TreeNodePath(drive.Name, drive.RootDirectory.FullName));
        }

        public virtual void AddFolders(TreeNodePath parent)
        {
            parent.Nodes.Clear();
            string[] folders;
            try
            {
                folders = Directory.GetDirectories(parent.Path);
            }
            catch (Exception e)
            {
                if (e is IOException || e is UnauthorizedAccessException)
                    return;
                throw;
            }
            Array.Sort(folders, StringComparer.OrdinalIgnoreCase);
            foreach (string folder in folders)
                parent.Nodes.Add(new TreeNodePath(System.IO.Path.GetFileName(folder), folder));
        }
    }

    public class TreeViewFolderBrowser : TreeView
    {
        public TreeViewFolderBrowserDataProvider DataSource { get; set; }

        public DriveTypes DriveTypes { get; set; }

        public Environment.SpecialFolder RootFolder { get; set; }

        public CheckboxBehaviorMode CheckboxBehaviorMode { get; set; }

        /// <summary>
        /// One root node, the root folder, holding the drives of the chosen kinds.
        /// </summary>
        public void Populate()
        {
            Nodes.Clear();
            string root = Environment.GetFolderPath(RootFolder);
            TreeNodePath rootNode = new TreeNodePath(Path.GetFileName(root), root);
            rootNode.Nodes.Clear();
            DataSource.AddDrives(rootNode.Nodes, DriveTypes);
            Nodes.Add(rootNode);
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            TreeNodePath node = e.Node as TreeNodePath;
            if (node != null && node.Parent != null)
                DataSource.AddFolders(node);
            base.OnBeforeExpand(e);
        }

        /// <summary>
        /// Opens the drive that holds the folder and each folder on the way, and selects the folder
        /// itself; a folder that is not in the tree leaves the selection as it is.
        /// </summary>
        public void ShowFolder(string folder)
        {
            if (Nodes.Count == 0 || string.IsNullOrEmpty(folder))
                return;
            string target = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar);
            TreeNodePath found = null;
            TreeNodeCollection level = Nodes[0].Nodes;
            while (level != null)
            {
                TreeNodePath next = null;
                foreach (TreeNode n in level)
                {
                    TreeNodePath p = n as TreeNodePath;
                    string path = p == null ? null : p.Path.TrimEnd(Path.DirectorySeparatorChar);
                    if (p != null && (target == path || target.StartsWith(path + Path.DirectorySeparatorChar) || path.Length == 0)
                        && (next == null || p.Path.Length > next.Path.Length))
                        next = p;
                }
                if (next == null)
                    break;
                found = next;
                if (next.Path.TrimEnd(Path.DirectorySeparatorChar) == target)
                    break;
                next.Expand();
                level = next.Nodes;
            }
            if (found != null && found.Path.TrimEnd(Path.DirectorySeparatorChar) == target)
                SelectedNode = found;
        }
    }
}
