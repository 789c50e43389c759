/*
 * Lets the user pick one image, either through a standard file-open dialog or by browsing a folder
 * tree rooted at the default directory and double-clicking a thumbnail. Execute builds the tree,
 * shows the form modally and returns the picture field when the dialog ends with OK, otherwise
 * null. The browse button, the double-click and the SaveChanges override all load the chosen file
 * through SetPicture. Choosing a folder refills the thumbnail list, and leaving the edited
 * directory box rebuilds the tree. When RegisterClass.IsRegisterApp is false, the tree holds only
 * a message node and folder selection does nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using DocToolkit;

namespace GalviVik.SelreTra
{
	/// <summary>
	/// Summary description for OpenImageForm.
	/// </summary>
	public class OpenImageForm : BaseDialogForm
	{
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.TreeView tvFolders;
		private System.Windows.Forms.ListView lvImages;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.TextBox tbDefaultDirectory;
	

		/// <summary>
		/// The form's Dispose does not release this image, so the image Execute returns stays
		/// usable after the form is disposed.
		/// </summary>
		private System.Drawing.Image picture;	//Selected image
		
		//Registry storage for window state
		private DocToolkit.PersistWindowState persistState;
		private const string registryPath = @"Software\SelreTra70\OpenImageForm";
		
		public string DefaultDirectory
		{
			get
			{
				return this.tbDefaultDirectory.Text;
			}
		}

		private System.ComponentModel.IContainer components = null;

		public OpenImageForm()
		{
			InitializeComponent();

			persistState = new DocToolkit.PersistWindowState(registryPath, this);

			// This runs after InitializeComponent has set the box to an empty string; an
			// executable in C:\App gives C:\App\Data\Clipart.
			this.tbDefaultDirectory.Text = Path.GetDirectoryName(Application.ExecutablePath) + @"\Data\Clipart";
			

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.tvFolders = new System.Windows.Forms.TreeView();
			this.lvImages = new System.Windows.Forms.ListView();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.tbDefaultDirectory = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// Layer22_CenterPanel
			// 
			this.Layer22_CenterPanel.Name = "Layer22_CenterPanel";
			this.Layer22_CenterPanel.Size = new System.Drawing.Size(414, 365);
			// 
			// btnBrowse
			// 
			this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnBrowse.Location = new System.Drawing.Point(24, 24);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(104, 23);
			this.btnBrowse.TabIndex = 205;
			this.btnBrowse.Text = "Select Image ...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// tvFolders
			// 
			this.tvFolders.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Top);
			this.tvFolders.ImageIndex = -1;
			this.tvFolders.Location = new System.Drawing.Point(16, 112);
			this.tvFolders.Name = "tvFolders";
			this.tvFolders.SelectedImageIndex = -1;
			this.tvFolders.Size = new System.Drawing.Size(152, 256);
			this.tvFolders.TabIndex = 206;
			this.tvFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFolders_AfterSelect);
			// 
			// lvImages
			// 
			this.lvImages.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lvImages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvImages.HideSelection = false;
			this.lvImages.LargeImageList = this.imageList;
			this.lvImages.Location = new System.Drawing.Point(171, 112);
			this.lvImages.MultiSelect = false;
			this.lvImages.Name = "lvImages";
			this.lvImages.Size = new System.Drawing.Size(240, 256);
			this.lvImages.TabIndex = 207;
			this.lvImages.DoubleClick += new System.EventHandler(this.lvImages_DoubleClick);
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(50, 50);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tbDefaultDirectory
			// 
			this.tbDefaultDirectory.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbDefaultDirectory.Location = new System.Drawing.Point(21, 80);
			this.tbDefaultDirectory.Multiline = true;
			this.tbDefaultDirectory.Name = "tbDefaultDirectory";
			this.tbDefaultDirectory.Size = new System.Drawing.Size(384, 24);
			this.tbDefaultDirectory.TabIndex = 209;
			this.tbDefaultDirectory.Text = "";
			this.tbDefaultDirectory.Validated += new System.EventHandler(this.tbDefaultDirectory_Validated);
			// 
			// OpenImageForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(424, 381);
			this.Controls.Add(this.tbDefaultDirectory);
			this.Controls.Add(this.lvImages);
			this.Controls.Add(this.tvFolders);
			this.Controls.Add(this.btnBrowse);
			this.Name = "OpenImageForm";
			this.Text = "Open Image";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OpenImageForm_Closing);
			this.Controls.SetChildIndex(this.btnBrowse, 0);
			this.Controls.SetChildIndex(this.tvFolders, 0);
			this.Controls.SetChildIndex(this.lvImages, 0);
			this.Controls.SetChildIndex(this.tbDefaultDirectory, 0);
			this.ResumeLayout(false);

		}
		#region supporting
		
		/// <summary>
		/// Errors from opening or decoding propagate before picture is touched, so a failed load
		/// keeps the previous image; the clone is taken before the decoded original and its stream
		/// are released.
		/// </summary>
		private void SetPicture(string fileName)
		{
			Image newPicture;
			using(Stream imageStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
  				Image realImage = Image.FromStream(imageStream);
				newPicture = (Image)realImage.Clone();

				realImage.Dispose();
			}

			if(picture != null)
				picture.Dispose();
			picture = newPicture;
			
			
		}

		#endregion

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Image *.bmp;*.gif;*.jpg;*.tif;*.png|*.bmp;*.gif;*.jpg;*.tif;*.png";
			dialog.FilterIndex = 1;
			if(dialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					this.SetPicture(dialog.FileName);
					// Setting DialogResult closes the modal form so Execute returns the new
					// picture; if loading throws, the error is shown and the form stays open.
					this.DialogResult = DialogResult.OK;
				}
				catch(Exception ex)
				{
					MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			dialog.Dispose();
		}


		private void BuildTree()
		{
			this.tvFolders.Nodes.Clear();
			if(!RegisterClass.IsRegisterApp)
			{
				TreeNode node = new TreeNode("Please register your application");
				this.tvFolders.Nodes.Add(node);
				return;
			}
			
			if(!Directory.Exists(DefaultDirectory))
				return;

			// The node text is only the last path segment, while Tag keeps the full path that
			// FillImages reads later.
			TreeNode rootNode = new TreeNode(Path.GetFileName(DefaultDirectory));
			rootNode.Tag = DefaultDirectory;
			this.tvFolders.Nodes.Add(rootNode);
			FillDirectories(DefaultDirectory, rootNode);
			this.tvFolders.ExpandAll();
		}


		public Image Execute()
		{
			this.StartPosition = FormStartPosition.CenterParent;
			
			BuildTree();

			if(this.ShowDialog() == DialogResult.OK)
				return picture;

			return null;
		}

	

		/// <summary>
		/// Recurses depth-first so every subfolder at any depth gets a node tagged with its full
		/// path; an exception from GetDirectories propagates out of BuildTree.
		/// </summary>
		private void FillDirectories(string directory, TreeNode parentNode)
		{
			string[] folders = Directory.GetDirectories(directory);
			
			for(int i = 0; i < folders.Length; i++)
			{
				TreeNode node = new TreeNode(Path.GetFileName(folders[i]));
				node.Tag = folders[i];
				parentNode.Nodes.Add(node);
				FillDirectories(folders[i], node);
			}
		}


		/// <summary>
		/// Both collections are cleared together so each item's ImageIndex matches its position in
		/// imageList; a file that cannot be opened or decoded is skipped by the empty catch before
		/// its item is added, so files returned as a.png, notes.txt, b.jpg yield two items with
		/// indices 0 and 1.
		/// </summary>
		private void FillImages(TreeNode node)
		{
			string[] files = Directory.GetFiles(node.Tag.ToString());
			lvImages.Items.Clear();
			imageList.Images.Clear();	
			
			for(int i = 0; i < files.Length; i++)
			{
								
				try
				{

					ListViewItem item = new ListViewItem();
					item.Tag = files[i];
					item.Text = Path.GetFileName(files[i]);

				
					//Loading a copy through a stream keeps the image file unlocked

					using(Stream imageStream = new FileStream(files[i], FileMode.Open, FileAccess.Read))
					{
				  		Image realImage = Image.FromStream(imageStream);
						Image newImage = (Image)realImage.Clone();
						imageList.Images.Add(newImage);
						item.ImageIndex = imageList.Images.Count -1;

						realImage.Dispose();
					}

					lvImages.Items.Add(item);

				

				}
				catch 
				{}

			}
	
		}


		#region events
 

		private void tvFolders_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{

			if(!RegisterClass.IsRegisterApp)
				return;

			if(tvFolders.SelectedNode == null)
				return;

			FillImages(tvFolders.SelectedNode);
		}


		protected override void SetButtonPosition()
		{
			// OK sits 70 pixels plus its own width in from the form's right edge, with Cancel 10
			// pixels below it; a 434-pixel form and a 75-pixel button give Left = 434 - 70 - 75 =
			// 289.
			this.BtnOk.Left = this.Width - 70 - this.BtnOk.Width;
			this.BtnOk.Top = 10;
			
			this.BtnCancel.Left = this.BtnOk.Left;
			this.BtnCancel.Top = 10 + this.BtnOk.Height + 10;
		}

		protected override void SetBackColor()
		{
			base.SetBackColor ();
			tbDefaultDirectory.BackColor = GetDefaultBackColor();
		}

		private void lvImages_DoubleClick(object sender, System.EventArgs e)
		{
			if(this.lvImages.SelectedItems.Count > 0)
			{
 				this.SetPicture(this.lvImages.SelectedItems[0].Tag.ToString());
				this.DialogResult = DialogResult.OK;
			}
		}


		protected override void SaveChanges()
		{
			//overload user maybe pressed key "enter", not doubleclick

			if(this.lvImages.SelectedItems.Count > 0)
 				this.SetPicture(this.lvImages.SelectedItems[0].Tag.ToString());
		}


		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Validated fires once focus leaves the edited box; a path that does not exist leaves the
		/// tree empty.
		/// </summary>
		private void tbDefaultDirectory_Validated(object sender, System.EventArgs e)
		{
			BuildTree();
		}

		private void OpenImageForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		
		}

		private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
		
		}


		#endregion
	}
}
