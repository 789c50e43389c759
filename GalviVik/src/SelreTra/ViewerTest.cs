/*
 * Shows a modal dialog for browsing folders, with a thumbnail for each .cwr file in the chosen
 * folder, and returns the graphics of the file the user picks. On the Win32Windows platform it
 * builds its own drive tree (tvForm) with shell32 icons and reads child folders only when a node
 * expands; on load it walks that tree down to DocumentManager.TemplateFolder. On other platforms
 * it hides tvForm and shows treeViewFolderBrowser2 instead. Selecting a folder in either tree
 * calls FillImages, which rebuilds lvImages and the shared imageList together. Execute shows the
 * dialog and, on OK, loads the selected item's file path through CWRToBitmap.
 */
#region using

using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using DocToolkit;
using DrawTools;

#endregion

namespace GalviVik.SelreTra
{
	public class ViewerTest : BaseDialogForm
	{
		private System.ComponentModel.IContainer components;
		public string fullPathFolderSelected;
		private ImageList imageList;
		private Panel panel2;
		private ListView listView1;
		private Raccoom.Windows.Forms.TreeViewFolderBrowser treeViewFolderBrowser2;
		private Splitter splitter1;
		private ProgressBar progress;
		private ListView lvImages;
		private TreeView tvForm ;
		private ImageList imlist;

		/// <summary>
		/// With iconIndex -1 and null arrays this returns the icon count; otherwise it fills only
		/// the small-icon array here.
		/// </summary>
		[DllImport("Shell32.dll")]
		public static extern int ExtractIconEx(string nomFich,int iconIndex, IntPtr[] tabLargeIcon, IntPtr[] tabSmallIcon, int nbIcons );


		/// <summary>
		/// Numbering matches GetDriveType's return codes; AddDrives gives icons only to Removeable,
		/// Fixed and Cdrom.
		/// </summary>
		public enum DriveType
		{
			Unknown				=	0,
			NoRoot				=	1,
			Removeable		=	2,
			Fixed					=	3,
			Remote				=	4,
			Cdrom					=	5,
			Ramdisk			=	6,
		}
 
		[DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)] 
		public static extern DriveType GetDriveType(string drivename); 
 

		/// <summary>
		/// Walks nextPath one backslash-separated segment per tree level, matching child nodes by
		/// Text; e.g. "A\B" recurses into child "A" with "B", then handles "B" as the last segment.
		/// </summary>
		private void Expand(TreeNode treeNode,string nextPath, string fullPath)
		{
			// Expanding fires AfterExpand, so TVExpand replaces the placeholder children before
			// they are matched below.
			treeNode.Expand();     
			int pos = nextPath.IndexOf("\\");
			if (pos < 0)
			{
				for (int j = 0; j < treeNode.Nodes.Count; j++)
					if (treeNode.Nodes[j].Text == nextPath)
					{
						// Fills the matched node's children before expanding it, so the target
						// folder opens showing its subfolders.
						TVExpand(tvForm, new TreeViewEventArgs(treeNode.Nodes[j], TreeViewAction.Expand));
						treeNode.Nodes[j].Expand();
					}
				// Thrown after the last segment so the whole recursive walk stops; ViewerTest_Load
				// swallows it.
				throw (new Exception(""));
			}
			else 
			{
				string first = nextPath.Substring(0,pos);
				string next = nextPath.Substring(pos+1 , nextPath.Length - pos - 1);
				for (int i = 0; i < treeNode.Nodes.Count; i++)
					if (treeNode.Nodes[i].Text == first)
						Expand(treeNode.Nodes[i], next, fullPath);
			}
		}

		/// <summary>
		/// Splits the template path just after its first backslash, so "C:\A\B" gives root "C:\",
		/// which matches a drive node's text from GetLogicalDrives, plus "A\B" for Expand.
		/// </summary>
		private void ExpandTemplateFolder()
		{
			string templateFolderName = DocumentManager.TemplateFolder;
			int pos = templateFolderName.IndexOf("\\");
			string first = templateFolderName.Substring(0,pos + 1 );
			string next = templateFolderName.Substring(pos + 1, templateFolderName.Length - pos - 1);
			for (int i = 0; i < tvForm.Nodes.Count; i++)
				if (tvForm.Nodes[i].Text == first)
					Expand(tvForm.Nodes[i], next, templateFolderName);
		}

		
		public ViewerTest()
		{

			
			InitializeComponent();

			// The loading form is shown while the constructor builds the tree; DoEvents lets it
			// paint before the slow work starts.
			LoadingForm 
				load = new LoadingForm();
			load.StartPosition = FormStartPosition.CenterScreen;
			load.Show();
			Application.DoEvents();

			string strShellLibraryPath=System.Environment.SystemDirectory; 
			IntPtr[] tabicon = new IntPtr[1]; 
			int resultValue=ExtractIconEx(strShellLibraryPath +@"\shell32.dll",42,null,tabicon,1); 
			System.Drawing.Icon icon=System.Drawing.Icon.FromHandle(tabicon[0]); 
			this.Icon  =icon;


			// Only this platform uses the hand-built tree and its event handlers; the
			// folder-browser control serves all other platforms.
			if (Environment.OSVersion.Platform == PlatformID.Win32Windows)
			{

				LoadImageList();
				AddDrives();

				tvForm.ImageList = this.imlist;
				tvForm.AfterExpand +=new TreeViewEventHandler (TVExpand);
				tvForm.AfterSelect +=new TreeViewEventHandler (TVItemSelected);

			}
			else
			{
				tvForm.Visible = false;
				treeViewFolderBrowser2.Visible = true;
				treeViewFolderBrowser2.DataSource = new Raccoom.Windows.Forms.TreeViewFolderBrowserDataProvider();
				treeViewFolderBrowser2.DriveTypes = (Raccoom.Windows.Forms.DriveTypes)110;
				treeViewFolderBrowser2.RootFolder = Environment.SpecialFolder.Desktop;
				treeViewFolderBrowser2.CheckboxBehaviorMode = Raccoom.Windows.Forms.CheckboxBehaviorMode.None;
				treeViewFolderBrowser2.Populate();
				treeViewFolderBrowser2.Nodes[0].Expand();
				// Selects the template folder if the control can find it; the selection then
				// drives FillImages through AfterSelect.
				treeViewFolderBrowser2.ShowFolder(DocumentManager.TemplateFolder);
				if (treeViewFolderBrowser2.SelectedNode != null)
					treeViewFolderBrowser2.SelectedNode.Expand();
			}


			load.Dispose();

		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.treeViewFolderBrowser2 = new Raccoom.Windows.Forms.TreeViewFolderBrowser();
			this.panel2 = new System.Windows.Forms.Panel();
			this.listView1 = new System.Windows.Forms.ListView();
			this.lvImages = new System.Windows.Forms.ListView();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.progress = new System.Windows.Forms.ProgressBar();
			this.tvForm = new System.Windows.Forms.TreeView();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// Layer22_CenterPanel
			// 
			this.Layer22_CenterPanel.Name = "Layer22_CenterPanel";
			this.Layer22_CenterPanel.Size = new System.Drawing.Size(630, 350);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList.ImageSize = new System.Drawing.Size(100, 100);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// treeViewFolderBrowser2
			// 
			this.treeViewFolderBrowser2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.treeViewFolderBrowser2.DataSource = null;
			this.treeViewFolderBrowser2.HideSelection = false;
			this.treeViewFolderBrowser2.Location = new System.Drawing.Point(13, 10);
			this.treeViewFolderBrowser2.Name = "treeViewFolderBrowser2";
			this.treeViewFolderBrowser2.Size = new System.Drawing.Size(270, 342);
			this.treeViewFolderBrowser2.TabIndex = 205;
			this.treeViewFolderBrowser2.Visible = false;
			this.treeViewFolderBrowser2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFolderBrowser1_AfterSelect);
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.Controls.Add(this.listView1);
			this.panel2.Location = new System.Drawing.Point(116, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(164, 326);
			this.panel2.TabIndex = 206;
			// 
			// listView1
			// 
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.HideSelection = false;
			this.listView1.LargeImageList = this.imageList;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(164, 326);
			this.listView1.TabIndex = 208;
			// 
			// lvImages
			// 
			this.lvImages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvImages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvImages.HideSelection = false;
			this.lvImages.LargeImageList = this.imageList;
			this.lvImages.Location = new System.Drawing.Point(288, 10);
			this.lvImages.MultiSelect = false;
			this.lvImages.Name = "lvImages";
			this.lvImages.Size = new System.Drawing.Size(248, 342);
			this.lvImages.TabIndex = 210;
			this.lvImages.DoubleClick += new System.EventHandler(this.lvImages_DoubleClick);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(0, 8);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 350);
			this.splitter1.TabIndex = 211;
			this.splitter1.TabStop = false;
			// 
			// progress
			// 
			this.progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.progress.Location = new System.Drawing.Point(16, 328);
			this.progress.Name = "progress";
			this.progress.Size = new System.Drawing.Size(544, 24);
			this.progress.TabIndex = 212;
			this.progress.Visible = false;
			// 
			// tvForm
			// 
			this.tvForm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.tvForm.ImageIndex = -1;
			this.tvForm.Location = new System.Drawing.Point(16, 10);
			this.tvForm.Name = "tvForm";
			this.tvForm.SelectedImageIndex = -1;
			this.tvForm.Size = new System.Drawing.Size(264, 342);
			this.tvForm.TabIndex = 213;
			// 
			// ViewerTest
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.ClientSize = new System.Drawing.Size(640, 366);
			this.Controls.Add(this.progress);
			this.Controls.Add(this.tvForm);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.lvImages);
			this.Controls.Add(this.treeViewFolderBrowser2);
			this.Name = "ViewerTest";
			this.Text = "SelreTra Viewer (only for .cwr files)";
			this.Load += new System.EventHandler(this.ViewerTest_Load);
			this.Controls.SetChildIndex(this.treeViewFolderBrowser2, 0);
			this.Controls.SetChildIndex(this.lvImages, 0);
			this.Controls.SetChildIndex(this.splitter1, 0);
			this.Controls.SetChildIndex(this.tvForm, 0);
			this.Controls.SetChildIndex(this.progress, 0);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void TVItemSelected(object sender, TreeViewEventArgs e)
		{
			if (e.Node == null) return ;
			string path = e.Node.FullPath;

			// The list is built from the current selection's FullPath; failures are swallowed, so
			// the list keeps its old contents.
			if (tvForm.SelectedNode == null) return ;
			try 
			{
				FillImages(tvForm.SelectedNode.FullPath);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns without touching the list if the folder is missing or cannot be listed.
		/// Otherwise lvImages and imageList are cleared together, so each item's ImageIndex points
		/// at its own thumbnail.
		/// </summary>
		private void FillImages(string path)
		{
			if (!Directory.Exists(path)) return ;
			string[] files;

			try
			{
				files = Directory.GetFiles(path, "*.cwr");
			}
			catch 
			{
				return;
			}

			lvImages.Items.Clear();

			imageList.Images.Clear();
			
			progress.Visible = true;
			for (int i = 0; i < files.Length; i ++)
			{
				// For 4 files the bar shows 0, 25, 50, 75, then resets to 0 and hides after the
				// loop.
				progress.Value = 100 * i / files.Length;
				progress.Invalidate();
				// A file that fails to convert is skipped; nothing is added for it unless its
				// image was already stored.
				try
				{
					ListViewItem lvi = new ListViewItem();
					lvi.Text = Path.GetFileName(files[i]);
					lvi.Tag = files[i];

					Image bitmap = null;
					bitmap = CWRToBitmap.GetBitmapFromCWRFile(files[i]);

					// A clone goes into the image list so the original bitmap can be disposed
					// straight away.
					Image bitmap2 = (Image) bitmap.Clone();
					imageList.Images.Add(bitmap2);
					lvi.ImageIndex = imageList.Images.Count - 1;

					bitmap.Dispose();

					lvImages.Items.Add(lvi);
					lvImages.Invalidate();
				}
					
				catch
				{
				}
			}
			progress.Value = 0;
			progress.Visible = false;
		}

		/// <summary>
		/// Each drive gets a single " " child so the tree shows an expand sign before any folders
		/// are read.
		/// </summary>
		private void AddDrives()

		{


			string[] strDrives = Environment.GetLogicalDrives();

			foreach (string rootDirectoryPath in strDrives)

			{

				TreeNode node = new TreeNode(rootDirectoryPath);


				// Other drive types keep the node's default image.
				switch (GetDriveType(rootDirectoryPath ))

				{

					case ViewerTest.DriveType.Removeable:
						node.ImageIndex = node.SelectedImageIndex = 2;

						break;

					case ViewerTest.DriveType.Fixed:
						node.ImageIndex = node.SelectedImageIndex = 3;

						break;

					case ViewerTest.DriveType.Cdrom:
						node.ImageIndex = node.SelectedImageIndex = 4;

						break;
				}
 
				TreeNode temp = new TreeNode(" ");

				node.Nodes.Add(temp);

				tvForm.Nodes.Add(node);
 
			}


		}


		/// <summary>
		/// Builds a file-system path from node texts. A drive root's text already ends in a
		/// backslash, and a backslash follows a node only if it has children; e.g. C:\ &gt; A &gt;
		/// B (childless) gives "C:\A\B".
		/// </summary>
		private string GetParentString(TreeNode node)

		{

			if(node == null )
				return string.Empty;
			else if(node.Parent == null)
				return node.Text;
			else
				return GetParentString(node.Parent) + node.Text + (node.Nodes.Count == 0 ?"":"\\" );


		}


		/// <summary>
		/// Rebuilds the expanded node's children on every expand. Each visible subfolder gets its
		/// own subfolders as grandchildren so it shows an expand sign; those grandchildren are
		/// replaced when it expands in turn.
		/// </summary>
		private  void TVExpand(object sender, TreeViewEventArgs e)

		{


			if (e.Node == null) return ;

			string FullPath = GetParentString(e.Node);


			e.Node.Nodes.Clear();
			DirectoryInfo d = new DirectoryInfo(FullPath);
			DirectoryInfo[] directories;
			try
			{
				directories = d.GetDirectories();
			}
			catch
			{
				// The node stays empty when its folder cannot be listed, because its children were
				// already cleared.
				return;
			}
			this.Cursor = Cursors.WaitCursor;

			foreach (DirectoryInfo info in directories)
			{
				string s = info.FullName;
				FileAttributes attributes = File.GetAttributes(s);
 
				// Hidden folders are left out of the tree.
				if ( (attributes & FileAttributes.Hidden) == 0 )
				{
					TreeNode t = new TreeNode(info.Name);
					t.ImageIndex = 0;
					try
					{
						DirectoryInfo[] subdirectories = info.GetDirectories();
						foreach (DirectoryInfo inf in subdirectories)
						{
							TreeNode f = new TreeNode(inf.Name);
							t.Nodes.Add(f);
						}
					}
					catch
					{
					}
					e.Node.Nodes.Add(t);
				}
			}
 
			this.Cursor = Cursors.Default;

		}


		/// <summary>
		/// Image order fixes the indices used elsewhere: 0 for folders in TVExpand and 2 to 4 for
		/// drives in AddDrives.
		/// </summary>
		private void LoadImageList()
		{
			imlist = new ImageList();

			string strShellLibraryPath=System.Environment.SystemDirectory; 
			int resultValue=ExtractIconEx(strShellLibraryPath +@"\shell32.dll",-1,null,null,0); 
			IntPtr[] tabicon = new IntPtr[1]; 
			resultValue=ExtractIconEx(strShellLibraryPath +@"\shell32.dll",3,null,tabicon,1); 
			System.Drawing.Icon icon=System.Drawing.Icon.FromHandle(tabicon[0]); 
			imlist.Images.Add(icon);

			resultValue=ExtractIconEx(strShellLibraryPath +@"\shell32.dll",4,null,tabicon,1); 
			icon=System.Drawing.Icon.FromHandle(tabicon[0]); 
			imlist.Images.Add(icon);

			resultValue=ExtractIconEx(strShellLibraryPath +@"\shell32.dll",6,null,tabicon,1); 
			icon=System.Drawing.Icon.FromHandle(tabicon[0]); 
			imlist.Images.Add(icon);

			resultValue=ExtractIconEx(strShellLibraryPath +@"\shell32.dll",8,null,tabicon,1); 
			icon=System.Drawing.Icon.FromHandle(tabicon[0]); 
			imlist.Images.Add(icon);

			resultValue=ExtractIconEx(strShellLibraryPath +@"\shell32.dll",11,null,tabicon,1); 
			icon=System.Drawing.Icon.FromHandle(tabicon[0]); 
			imlist.Images.Add(icon);

			resultValue=ExtractIconEx(strShellLibraryPath +@"\shell32.dll",42,null,tabicon,1); 
			icon=System.Drawing.Icon.FromHandle(tabicon[0]); 
			imlist.Images.Add(icon);
			// The last icon loaded also becomes the window icon.
			this.Icon = icon;

		}


		private void treeViewFolderBrowser1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (e.Node == null) return ;
			// The folder-browser control's nodes carry their file-system path directly, so no text
			// assembly is needed.
			string path = ((Raccoom.Windows.Forms.TreeNodePath) e.Node).Path;
			FillImages(path);
		}

		/// <summary>
		/// Moves OK right by a platform-dependent amount and stacks Cancel 10 pixels below it.
		/// </summary>
		protected override void SetButtonPosition()
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32Windows)
				this.BtnOk.Left = this.BtnOk.Left + 310;
			else this.BtnOk.Left = this.BtnOk.Left + 570;
			this.BtnCancel.Left = this.BtnOk.Left;

			this.BtnOk.Top = 10;
			this.BtnCancel.Top = 10 + this.BtnOk.Height + 10;
		}


		/// <summary>
		/// selectedPath keeps its incoming value when no item is selected. Returns null on cancel
		/// or when the path is empty.
		/// </summary>
		public GraphicsList Execute(ref string selectedPath)
		{
			if (this.ShowDialog() == DialogResult.OK)
			{
				Application.DoEvents();

				if (lvImages.SelectedItems.Count > 0) 
					selectedPath = lvImages.SelectedItems[0].Tag.ToString();

				if (selectedPath != "")
					return CWRToBitmap.GetGraphicsListFromFile(selectedPath);
				else return null;
			}
			else return null;
		}

		private void lvImages_DoubleClick(object sender, System.EventArgs e)
		{
			if (lvImages.SelectedItems.Count <= 0) return ;
			// Setting DialogResult closes the modal dialog with OK, so Execute then reads the
			// selection.
			DialogResult = DialogResult.OK; 
			Application.DoEvents();
		}

		private void ViewerTest_Load(object sender, System.EventArgs e)
		{
			
			try
			{

				// Only the hand-built tree needs walking; any exception, including the one Expand
				// throws to stop its walk, is swallowed.
				if (Environment.OSVersion.Platform == PlatformID.Win32Windows)
					ExpandTemplateFolder();


			}
			catch
			{

			}
 
		

		}



	}


}
