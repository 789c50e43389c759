/*
 * A dialog that gathers what is needed to upload a label: a community login and password, name,
 * version, licence, category, long description, a link with its title, and agreement to a
 * disclaimer. Neither the constructor nor the designer setup fills the licence and category lists
 * or the login fields, so a caller must run LoadValues first. ValidateValues stops at the first
 * missing entry and shows a message box. SaveChanges copies the text and the chosen items' IDs
 * into the properties, and writes the login and password back to DrawTools.Settings.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DrawTools;

namespace GalviVik.SelreTra
{
	public class UploadLabelForm : BaseDialogForm
	{
		#region Windows Form Designer generated code

		private System.Windows.Forms.Label lbLongDesc;
		private System.Windows.Forms.TextBox tbLongDesc;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label lbVersion;
		private System.Windows.Forms.TextBox tbVersion;
		private System.Windows.Forms.Label lbLogin;
		private System.Windows.Forms.GroupBox gbSubmit;
		private System.Windows.Forms.Label lbPassword;
		private System.Windows.Forms.TextBox tbLogin;
		private System.Windows.Forms.TextBox tbPassword;
		private System.Windows.Forms.Label lbLicence;
		private System.Windows.Forms.ComboBox cbLicence;
		private System.Windows.Forms.Label lbCategory;
		private System.Windows.Forms.ComboBox cbCategory;
		private System.Windows.Forms.Label lbUrlTitle;
		private System.Windows.Forms.TextBox tbUrl;
		private System.Windows.Forms.TextBox tbUrlTitle;
		private System.Windows.Forms.Label lbUrl;
		private System.Windows.Forms.Label lbSampleName;
		private System.Windows.Forms.Label lbSampleVersion;
		private System.Windows.Forms.Label lbSampleUrl;
		private System.Windows.Forms.Label lbSampleUrlTitle;
		private System.Windows.Forms.Label lbDeclaimer;
		private System.Windows.Forms.TextBox tbDeclaimer;
		private System.Windows.Forms.CheckBox cbAgree;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		public UploadLabelForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbLongDesc = new System.Windows.Forms.Label();
			this.lbName = new System.Windows.Forms.Label();
			this.lbVersion = new System.Windows.Forms.Label();
			this.tbLongDesc = new System.Windows.Forms.TextBox();
			this.tbName = new System.Windows.Forms.TextBox();
			this.tbVersion = new System.Windows.Forms.TextBox();
			this.lbLogin = new System.Windows.Forms.Label();
			this.gbSubmit = new System.Windows.Forms.GroupBox();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.tbLogin = new System.Windows.Forms.TextBox();
			this.lbPassword = new System.Windows.Forms.Label();
			this.lbLicence = new System.Windows.Forms.Label();
			this.cbLicence = new System.Windows.Forms.ComboBox();
			this.lbCategory = new System.Windows.Forms.Label();
			this.cbCategory = new System.Windows.Forms.ComboBox();
			this.lbUrl = new System.Windows.Forms.Label();
			this.lbUrlTitle = new System.Windows.Forms.Label();
			this.tbUrl = new System.Windows.Forms.TextBox();
			this.tbUrlTitle = new System.Windows.Forms.TextBox();
			this.lbSampleName = new System.Windows.Forms.Label();
			this.lbSampleVersion = new System.Windows.Forms.Label();
			this.lbSampleUrl = new System.Windows.Forms.Label();
			this.lbSampleUrlTitle = new System.Windows.Forms.Label();
			this.lbDeclaimer = new System.Windows.Forms.Label();
			this.tbDeclaimer = new System.Windows.Forms.TextBox();
			this.cbAgree = new System.Windows.Forms.CheckBox();
			this.gbSubmit.SuspendLayout();
			this.SuspendLayout();
			// 
			// Layer22_CenterPanel
			// 
			this.Layer22_CenterPanel.Name = "Layer22_CenterPanel";
			this.Layer22_CenterPanel.Size = new System.Drawing.Size(558, 446);
			// 
			// lbLongDesc
			// 
			this.lbLongDesc.Location = new System.Drawing.Point(24, 208);
			this.lbLongDesc.Name = "lbLongDesc";
			this.lbLongDesc.Size = new System.Drawing.Size(70, 40);
			this.lbLongDesc.TabIndex = 205;
			this.lbLongDesc.Text = "Long Description";
			// 
			// lbName
			// 
			this.lbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lbName.Location = new System.Drawing.Point(24, 104);
			this.lbName.Name = "lbName";
			this.lbName.Size = new System.Drawing.Size(64, 23);
			this.lbName.TabIndex = 206;
			this.lbName.Text = "Name";
			// 
			// lbVersion
			// 
			this.lbVersion.Location = new System.Drawing.Point(24, 128);
			this.lbVersion.Name = "lbVersion";
			this.lbVersion.Size = new System.Drawing.Size(72, 23);
			this.lbVersion.TabIndex = 207;
			this.lbVersion.Text = "Version";
			// 
			// tbLongDesc
			// 
			this.tbLongDesc.AcceptsReturn = true;
			this.tbLongDesc.Location = new System.Drawing.Point(112, 206);
			this.tbLongDesc.Multiline = true;
			this.tbLongDesc.Name = "tbLongDesc";
			this.tbLongDesc.Size = new System.Drawing.Size(248, 48);
			this.tbLongDesc.TabIndex = 219;
			this.tbLongDesc.Text = "";
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(112, 104);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(248, 20);
			this.tbName.TabIndex = 215;
			this.tbName.Text = "";
			// 
			// tbVersion
			// 
			this.tbVersion.Location = new System.Drawing.Point(112, 128);
			this.tbVersion.Name = "tbVersion";
			this.tbVersion.Size = new System.Drawing.Size(248, 20);
			this.tbVersion.TabIndex = 216;
			this.tbVersion.Text = "";
			// 
			// lbLogin
			// 
			this.lbLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lbLogin.Location = new System.Drawing.Point(16, 24);
			this.lbLogin.Name = "lbLogin";
			this.lbLogin.Size = new System.Drawing.Size(64, 23);
			this.lbLogin.TabIndex = 211;
			this.lbLogin.Text = "Login";
			// 
			// gbSubmit
			// 
			this.gbSubmit.Controls.Add(this.tbPassword);
			this.gbSubmit.Controls.Add(this.tbLogin);
			this.gbSubmit.Controls.Add(this.lbPassword);
			this.gbSubmit.Controls.Add(this.lbLogin);
			this.gbSubmit.Location = new System.Drawing.Point(24, 17);
			this.gbSubmit.Name = "gbSubmit";
			this.gbSubmit.Size = new System.Drawing.Size(336, 79);
			this.gbSubmit.TabIndex = 212;
			this.gbSubmit.TabStop = false;
			this.gbSubmit.Text = "community/forum";
			// 
			// tbPassword
			// 
			this.tbPassword.Location = new System.Drawing.Point(88, 48);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '*';
			this.tbPassword.Size = new System.Drawing.Size(232, 20);
			this.tbPassword.TabIndex = 214;
			this.tbPassword.Text = "";
			// 
			// tbLogin
			// 
			this.tbLogin.Location = new System.Drawing.Point(88, 24);
			this.tbLogin.Name = "tbLogin";
			this.tbLogin.Size = new System.Drawing.Size(232, 20);
			this.tbLogin.TabIndex = 213;
			this.tbLogin.Text = "";
			// 
			// lbPassword
			// 
			this.lbPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lbPassword.Location = new System.Drawing.Point(16, 48);
			this.lbPassword.Name = "lbPassword";
			this.lbPassword.Size = new System.Drawing.Size(72, 23);
			this.lbPassword.TabIndex = 212;
			this.lbPassword.Text = "Password";
			// 
			// lbLicence
			// 
			this.lbLicence.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lbLicence.Location = new System.Drawing.Point(24, 155);
			this.lbLicence.Name = "lbLicence";
			this.lbLicence.Size = new System.Drawing.Size(78, 23);
			this.lbLicence.TabIndex = 213;
			this.lbLicence.Text = "Licence";
			// 
			// cbLicence
			// 
			this.cbLicence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLicence.Location = new System.Drawing.Point(112, 152);
			this.cbLicence.Name = "cbLicence";
			this.cbLicence.Size = new System.Drawing.Size(248, 21);
			this.cbLicence.TabIndex = 217;
			// 
			// lbCategory
			// 
			this.lbCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lbCategory.Location = new System.Drawing.Point(24, 184);
			this.lbCategory.Name = "lbCategory";
			this.lbCategory.Size = new System.Drawing.Size(78, 23);
			this.lbCategory.TabIndex = 215;
			this.lbCategory.Text = "Category";
			// 
			// cbCategory
			// 
			this.cbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.cbCategory.Location = new System.Drawing.Point(112, 178);
			this.cbCategory.Name = "cbCategory";
			this.cbCategory.Size = new System.Drawing.Size(248, 21);
			this.cbCategory.TabIndex = 218;
			// 
			// lbUrl
			// 
			this.lbUrl.Location = new System.Drawing.Point(24, 256);
			this.lbUrl.Name = "lbUrl";
			this.lbUrl.Size = new System.Drawing.Size(78, 23);
			this.lbUrl.TabIndex = 217;
			this.lbUrl.Text = "Url";
			// 
			// lbUrlTitle
			// 
			this.lbUrlTitle.Location = new System.Drawing.Point(25, 283);
			this.lbUrlTitle.Name = "lbUrlTitle";
			this.lbUrlTitle.Size = new System.Drawing.Size(77, 23);
			this.lbUrlTitle.TabIndex = 218;
			this.lbUrlTitle.Text = "Url Title";
			// 
			// tbUrl
			// 
			this.tbUrl.Location = new System.Drawing.Point(112, 256);
			this.tbUrl.Name = "tbUrl";
			this.tbUrl.Size = new System.Drawing.Size(248, 20);
			this.tbUrl.TabIndex = 220;
			this.tbUrl.Text = "";
			// 
			// tbUrlTitle
			// 
			this.tbUrlTitle.Location = new System.Drawing.Point(112, 280);
			this.tbUrlTitle.Name = "tbUrlTitle";
			this.tbUrlTitle.Size = new System.Drawing.Size(248, 20);
			this.tbUrlTitle.TabIndex = 221;
			this.tbUrlTitle.Text = "";
			// 
			// lbSampleName
			// 
			this.lbSampleName.Location = new System.Drawing.Point(360, 104);
			this.lbSampleName.Name = "lbSampleName";
			this.lbSampleName.Size = new System.Drawing.Size(128, 23);
			this.lbSampleName.TabIndex = 222;
			this.lbSampleName.Text = "sample \"Birthday Party\"";
			// 
			// lbSampleVersion
			// 
			this.lbSampleVersion.Location = new System.Drawing.Point(360, 128);
			this.lbSampleVersion.Name = "lbSampleVersion";
			this.lbSampleVersion.TabIndex = 223;
			this.lbSampleVersion.Text = "sample \"7.0\"";
			// 
			// lbSampleUrl
			// 
			this.lbSampleUrl.Location = new System.Drawing.Point(360, 260);
			this.lbSampleUrl.Name = "lbSampleUrl";
			this.lbSampleUrl.Size = new System.Drawing.Size(195, 16);
			this.lbSampleUrl.TabIndex = 224;
			this.lbSampleUrl.Text = "sample \"http://www.your-domain.com\"";
			// 
			// lbSampleUrlTitle
			// 
			this.lbSampleUrlTitle.Location = new System.Drawing.Point(360, 283);
			this.lbSampleUrlTitle.Name = "lbSampleUrlTitle";
			this.lbSampleUrlTitle.Size = new System.Drawing.Size(144, 16);
			this.lbSampleUrlTitle.TabIndex = 225;
			this.lbSampleUrlTitle.Text = "sample \"My home page\"";
			// 
			// lbDeclaimer
			// 
			this.lbDeclaimer.Location = new System.Drawing.Point(24, 312);
			this.lbDeclaimer.Name = "lbDeclaimer";
			this.lbDeclaimer.Size = new System.Drawing.Size(72, 23);
			this.lbDeclaimer.TabIndex = 226;
			this.lbDeclaimer.Text = "Disclaimer";
			// 
			// tbDeclaimer
			// 
			this.tbDeclaimer.BackColor = System.Drawing.Color.White;
			this.tbDeclaimer.Location = new System.Drawing.Point(112, 304);
			this.tbDeclaimer.Multiline = true;
			this.tbDeclaimer.Name = "tbDeclaimer";
			this.tbDeclaimer.ReadOnly = true;
			this.tbDeclaimer.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbDeclaimer.Size = new System.Drawing.Size(248, 104);
			this.tbDeclaimer.TabIndex = 227;
			this.tbDeclaimer.Text = "By submitting a design, you agree that selretra members may download and\r\n" +
				"use your work for fun or profit on any printable item. \r\n" +
				" \r\n" +
				"You attest that there are NO COPYRIGHTED images on your design and that you\r\n" +
				"are authorized to share the images contained on your submission.\r\n" +
				" \r\n" +
				"You agree that you are legally responsible for the material included in your\r\n" +
				"design.\r\n" +
				" \r\n" +
				"Note, uploading to the selretra server may take several minutes depending\r\n" +
				"on the file size and your internet connection.  If your program becomes\r\n" +
				"unresponsive, please close it.";
			// 
			// cbAgree
			// 
			this.cbAgree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.cbAgree.Location = new System.Drawing.Point(112, 408);
			this.cbAgree.Name = "cbAgree";
			this.cbAgree.Size = new System.Drawing.Size(72, 24);
			this.cbAgree.TabIndex = 228;
			this.cbAgree.Text = "I Agree";
			// 
			// UploadLabelForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(568, 462);
			this.Controls.Add(this.cbAgree);
			this.Controls.Add(this.tbDeclaimer);
			this.Controls.Add(this.lbDeclaimer);
			this.Controls.Add(this.lbSampleUrlTitle);
			this.Controls.Add(this.lbSampleUrl);
			this.Controls.Add(this.lbSampleVersion);
			this.Controls.Add(this.lbSampleName);
			this.Controls.Add(this.tbUrlTitle);
			this.Controls.Add(this.tbUrl);
			this.Controls.Add(this.lbUrlTitle);
			this.Controls.Add(this.lbUrl);
			this.Controls.Add(this.cbCategory);
			this.Controls.Add(this.lbCategory);
			this.Controls.Add(this.cbLicence);
			this.Controls.Add(this.lbLicence);
			this.Controls.Add(this.gbSubmit);
			this.Controls.Add(this.tbVersion);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.tbLongDesc);
			this.Controls.Add(this.lbVersion);
			this.Controls.Add(this.lbName);
			this.Controls.Add(this.lbLongDesc);
			this.Name = "UploadLabelForm";
			this.Text = "Upload Label";
			this.Controls.SetChildIndex(this.lbLongDesc, 0);
			this.Controls.SetChildIndex(this.lbName, 0);
			this.Controls.SetChildIndex(this.lbVersion, 0);
			this.Controls.SetChildIndex(this.tbLongDesc, 0);
			this.Controls.SetChildIndex(this.tbName, 0);
			this.Controls.SetChildIndex(this.tbVersion, 0);
			this.Controls.SetChildIndex(this.gbSubmit, 0);
			this.Controls.SetChildIndex(this.lbLicence, 0);
			this.Controls.SetChildIndex(this.cbLicence, 0);
			this.Controls.SetChildIndex(this.lbCategory, 0);
			this.Controls.SetChildIndex(this.cbCategory, 0);
			this.Controls.SetChildIndex(this.lbUrl, 0);
			this.Controls.SetChildIndex(this.lbUrlTitle, 0);
			this.Controls.SetChildIndex(this.tbUrl, 0);
			this.Controls.SetChildIndex(this.tbUrlTitle, 0);
			this.Controls.SetChildIndex(this.lbSampleName, 0);
			this.Controls.SetChildIndex(this.lbSampleVersion, 0);
			this.Controls.SetChildIndex(this.lbSampleUrl, 0);
			this.Controls.SetChildIndex(this.lbSampleUrlTitle, 0);
			this.Controls.SetChildIndex(this.lbDeclaimer, 0);
			this.Controls.SetChildIndex(this.tbDeclaimer, 0);
			this.Controls.SetChildIndex(this.cbAgree, 0);
			this.gbSubmit.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		#region Properties
		
		private string ownerEmail;
		private string ownerName;
		private string ownerTitle;
		/// <summary>
		/// These fields hold the values SaveChanges captures, and the properties below read them
		/// back.
		/// </summary>
		private string labelName;
		private string version;
		private int licenceID;
		private int categoryID;
		private string longDesc;
		private string url;
		private string urlTitle;
		
		public string LabelName 
		{  
			get { return this.labelName; }
			set { this.labelName = value; }
		}
		
		public string Version 
		{  
			get { return this.version; }
			set { this.version = value; }
		}

		public string LongDesc 
		{ 
			get { return longDesc; }
			set { this.longDesc = value; }
		}

		public string Url 
		{ 
			get { return url; }
			set { this.url = value; }
		}

		public string UrlTitle 
		{ 
			get { return urlTitle; }
			set { this.urlTitle = value; }
		}

		public int LicenceID 
		{ 
			get { return licenceID; }
			set { this.licenceID = value; }
		}

		public int CategoryID 
		{ 
			get { return categoryID; }
			set { this.categoryID = value; }
		}
		#endregion

		protected override void SetBackColor()
		{
			// The group box, labels and check box take GetDefaultBackColor. The text boxes and
			// combo boxes keep their own colour, so the disclaimer box stays white.
			gbSubmit.BackColor = GetDefaultBackColor();
			lbCategory.BackColor = GetDefaultBackColor();
			lbLicence.BackColor = GetDefaultBackColor();
			lbLogin.BackColor = GetDefaultBackColor();
			lbLongDesc.BackColor = GetDefaultBackColor();
			lbName.BackColor = GetDefaultBackColor();
			lbPassword.BackColor = GetDefaultBackColor();
			lbUrlTitle.BackColor = GetDefaultBackColor();
			lbUrl.BackColor = GetDefaultBackColor();
			lbVersion.BackColor = GetDefaultBackColor();
			lbSampleName.BackColor = GetDefaultBackColor();
			lbSampleUrl.BackColor = GetDefaultBackColor();
			lbSampleUrlTitle.BackColor = GetDefaultBackColor();
			lbSampleVersion.BackColor = GetDefaultBackColor();
			// The OK button's caption is changed to "Upload" here, alongside the colour setup.
			ColorButtonOk.Text= "Upload";
			lbDeclaimer.BackColor = GetDefaultBackColor();
			cbAgree.BackColor = GetDefaultBackColor();
		}

		protected override void SaveChanges()
		{
			LabelName = this.tbName.Text;
			// Writing to the shared DrawTools.Settings means the next LoadValues call shows these
			// credentials again.
			DrawTools.Settings.Login = this.tbLogin.Text;
			DrawTools.Settings.Password = this.tbPassword.Text;
			longDesc = this.tbLongDesc.Text;
			url = this.tbUrl.Text;
			urlTitle = this.tbUrlTitle.Text;
			version = this.tbVersion.Text;
			// With no selection the ID keeps its previous value, which is 0 on a fresh form. The
			// cast assumes the items are the Category objects added by LoadValues.
			if(cbCategory.SelectedItem != null)
				categoryID = ((Category)cbCategory.SelectedItem).CategoryID;
			if(cbLicence.SelectedItem != null)
				licenceID = ((Licence)cbLicence.SelectedItem).LicenceID;
		}

		private void btnCancelAgree_Click (object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		public void LoadValues()
		{
			// Clearing both lists before adding means that calling this twice does not duplicate
			// entries.
			tbLogin.Text = DrawTools.Settings.Login;
			tbPassword.Text = DrawTools.Settings.Password;
			ArrayList licences = Licence.LoadLicences();
			ArrayList categories = Category.LoadCategories();
			// The first loaded category is dropped and never offered. An empty list from
			// LoadCategories makes RemoveAt throw ArgumentOutOfRangeException.
			categories.RemoveAt(0);
			cbCategory.Items.Clear();
			cbLicence.Items.Clear();
			for(int row = 0; row < categories.Count; row++)
			{
				cbCategory.Items.Add(categories[row]);
			}
			for(int row = 0; row < licences.Count; row++)
			{
				cbLicence.Items.Add(licences[row]);
			}
		}

		protected override bool ValidateValues()
		{
			// The checks run in a fixed order and only the first failure is reported. The text
			// checks compare to "" only, so a login of spaces passes.
			if(tbLogin.Text == "")
			{
				System.Windows.Forms.MessageBox.Show("Please specify a Login");
				return false;
			}
			if(tbPassword.Text == "")
			{
				System.Windows.Forms.MessageBox.Show("Please specify a Password");
				return false;
			}
			if(tbName.Text == "")
			{
				System.Windows.Forms.MessageBox.Show("Please specify a Name");
				return false;
			}
			if(cbLicence.SelectedItem == null)
			{
				System.Windows.Forms.MessageBox.Show("Please specify a Licence");
				return false;
			}
			if(cbCategory.SelectedItem == null)
			{
				System.Windows.Forms.MessageBox.Show("Please specify a Category");
				return false;
			}
			// Unless the disclaimer box is ticked, validation fails even when every field is
			// filled.
			if(cbAgree.Checked == false)
			{
				System.Windows.Forms.MessageBox.Show("Plase accept Disclaimer");
				return false;
			}
			return true;
		}

		protected override void SetButtonPosition()
		{
			BtnOk.Left = 300;
			BtnOk.Top = 10;
			// Cancel shares OK's left edge and sits one button height plus 10 pixels lower. A
			// 23-pixel-high OK button gives Cancel a top of 10 + 23 + 10 = 43.
			BtnCancel.Left = BtnOk.Left;
			BtnCancel.Top = 10 + BtnOk.Height + 10;
		}
	}
}
