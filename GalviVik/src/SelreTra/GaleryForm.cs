/*
 * A modal gallery dialog that filters, sorts and pages through labels fetched by Filter, shows
 * details for the clicked one, and returns the local path of the label the user opens. Execute
 * fills the category, format and sort lists, shows the dialog, and returns CwrFilePath, or null on
 * cancel. Apply Filter builds a Filter from the controls and the current page window (_LimitStart,
 * _Limit), gets back one page plus the total RecordCount, and rebuilds the list view. The paging
 * buttons move _LimitStart and rerun the same handler. Open Label shows a licence dialog, then
 * either reuses a matching entry from cwrs or downloads the selection into the temp folder.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Net;
using System.IO;

namespace GalviVik.SelreTra
{
	/// <summary>
	/// Summary description for GaleryForm.
	/// </summary>
	public class GaleryForm : BaseDialogForm
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lbCategory;
		private ColorButton.ColorButton btnApplyFilter;
		private System.Windows.Forms.ComboBox cbCategories;
		private System.Windows.Forms.Label lbOwnerName;
		private System.Windows.Forms.TextBox tbOwnerName;
		private System.Windows.Forms.Label lbLabelFormat;
		private System.Windows.Forms.Label lbDate;
		private System.Windows.Forms.ComboBox cbLabelFormat;
		private System.Windows.Forms.DateTimePicker tbDate;
		private System.Windows.Forms.DateTimePicker tpDate;
		private System.Windows.Forms.GroupBox gbSortOrder;
		private System.Windows.Forms.Label lbSortBy;
		private System.Windows.Forms.ComboBox cbSortBy;
		private System.Windows.Forms.RadioButton rbDesc;
		private System.Windows.Forms.RadioButton rbAsc;
		private ColorButton.ColorButton btnSelect;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ListView lvLabels;
		private System.Windows.Forms.Label lbOne;
		private ColorButton.ColorButton btnNext;
		private ColorButton.ColorButton btnPrior;
		private ColorButton.ColorButton btnFirst;
		private ColorButton.ColorButton btnLast;
		private System.Windows.Forms.Label lbWait;
		private ColorButton.ColorButton colorButton1;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox tbIOwnerName;
		private System.Windows.Forms.TextBox tbICategoryName;
		private System.Windows.Forms.TextBox tbILabelDate;
		private System.Windows.Forms.TextBox tbILabelUpdate;
		private System.Windows.Forms.TextBox tbIVotos;
		private System.Windows.Forms.TextBox tbIRating;
		private System.Windows.Forms.TextBox tbIDescription;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// Result handed back by Execute; filled by btnSelect_Click and set to null when the dialog
		/// ends with Cancel.
		/// </summary>
		private string[] CwrFilePath;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Page size (records per request) and the zero-based offset of the first record on the
		/// current page; the paging handlers keep _LimitStart a multiple of _Limit.
		/// </summary>
		private int _Limit = 20;
		private int _LimitStart = 0;

		
		/// <summary>
		/// Total number of matching records, written by filter.Apply through ref; the Next and Last
		/// bounds and the status text depend on it.
		/// </summary>
		private int RecordCount = 0;

		/// <summary>
		/// False until a paging button has run; after that, every direct Apply Filter click sends
		/// _LimitStart back to 0 before querying.
		/// </summary>
		private bool needReset = false;
		/// <summary>
		/// Items supplied by the caller; btnSelect_Click compares their text with the selected
		/// label's file name.
		/// </summary>
		private ListView.ListViewItemCollection cwrs = null;
		

		public GaleryForm()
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
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.tbIRating = new System.Windows.Forms.TextBox();
			this.tbIDescription = new System.Windows.Forms.TextBox();
			this.tbILabelDate = new System.Windows.Forms.TextBox();
			this.tbICategoryName = new System.Windows.Forms.TextBox();
			this.tbIOwnerName = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tbIVotos = new System.Windows.Forms.TextBox();
			this.tbILabelUpdate = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lvLabels = new System.Windows.Forms.ListView();
			this.panel2 = new System.Windows.Forms.Panel();
			this.colorButton1 = new ColorButton.ColorButton();
			this.lbWait = new System.Windows.Forms.Label();
			this.btnLast = new ColorButton.ColorButton();
			this.btnFirst = new ColorButton.ColorButton();
			this.lbOne = new System.Windows.Forms.Label();
			this.btnNext = new ColorButton.ColorButton();
			this.btnPrior = new ColorButton.ColorButton();
			this.btnSelect = new ColorButton.ColorButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbSortBy = new System.Windows.Forms.ComboBox();
			this.lbSortBy = new System.Windows.Forms.Label();
			this.gbSortOrder = new System.Windows.Forms.GroupBox();
			this.rbDesc = new System.Windows.Forms.RadioButton();
			this.rbAsc = new System.Windows.Forms.RadioButton();
			this.tpDate = new System.Windows.Forms.DateTimePicker();
			this.cbLabelFormat = new System.Windows.Forms.ComboBox();
			this.lbDate = new System.Windows.Forms.Label();
			this.lbLabelFormat = new System.Windows.Forms.Label();
			this.tbOwnerName = new System.Windows.Forms.TextBox();
			this.lbOwnerName = new System.Windows.Forms.Label();
			this.tbName = new System.Windows.Forms.TextBox();
			this.lbName = new System.Windows.Forms.Label();
			this.cbCategories = new System.Windows.Forms.ComboBox();
			this.btnApplyFilter = new ColorButton.ColorButton();
			this.lbCategory = new System.Windows.Forms.Label();
			this.tbDate = new System.Windows.Forms.DateTimePicker();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.gbSortOrder.SuspendLayout();
			this.SuspendLayout();
			// 
			// Layer22_CenterPanel
			// 
			this.Layer22_CenterPanel.Name = "Layer22_CenterPanel";
			this.Layer22_CenterPanel.Size = new System.Drawing.Size(718, 654);
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(100, 100);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Controls.Add(this.lvLabels);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Location = new System.Drawing.Point(24, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(680, 632);
			this.panel1.TabIndex = 205;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.groupBox2);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel3.Location = new System.Drawing.Point(520, 152);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(160, 440);
			this.panel3.TabIndex = 3;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.tbIRating);
			this.groupBox2.Controls.Add(this.tbIDescription);
			this.groupBox2.Controls.Add(this.tbILabelDate);
			this.groupBox2.Controls.Add(this.tbICategoryName);
			this.groupBox2.Controls.Add(this.tbIOwnerName);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.tbIVotos);
			this.groupBox2.Controls.Add(this.tbILabelUpdate);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(160, 440);
			this.groupBox2.TabIndex = 14;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Additional info";
			// 
			// tbIRating
			// 
			this.tbIRating.Location = new System.Drawing.Point(10, 240);
			this.tbIRating.Name = "tbIRating";
			this.tbIRating.ReadOnly = true;
			this.tbIRating.Size = new System.Drawing.Size(142, 20);
			this.tbIRating.TabIndex = 11;
			this.tbIRating.Text = "";
			// 
			// tbIDescription
			// 
			this.tbIDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbIDescription.Location = new System.Drawing.Point(8, 280);
			this.tbIDescription.Multiline = true;
			this.tbIDescription.Name = "tbIDescription";
			this.tbIDescription.ReadOnly = true;
			this.tbIDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbIDescription.Size = new System.Drawing.Size(144, 152);
			this.tbIDescription.TabIndex = 13;
			this.tbIDescription.Text = "";
			// 
			// tbILabelDate
			// 
			this.tbILabelDate.Location = new System.Drawing.Point(10, 120);
			this.tbILabelDate.Name = "tbILabelDate";
			this.tbILabelDate.ReadOnly = true;
			this.tbILabelDate.Size = new System.Drawing.Size(142, 20);
			this.tbILabelDate.TabIndex = 8;
			this.tbILabelDate.Text = "";
			// 
			// tbICategoryName
			// 
			this.tbICategoryName.Location = new System.Drawing.Point(10, 80);
			this.tbICategoryName.Name = "tbICategoryName";
			this.tbICategoryName.ReadOnly = true;
			this.tbICategoryName.Size = new System.Drawing.Size(142, 20);
			this.tbICategoryName.TabIndex = 7;
			this.tbICategoryName.Text = "";
			// 
			// tbIOwnerName
			// 
			this.tbIOwnerName.Location = new System.Drawing.Point(10, 40);
			this.tbIOwnerName.Name = "tbIOwnerName";
			this.tbIOwnerName.ReadOnly = true;
			this.tbIOwnerName.Size = new System.Drawing.Size(142, 20);
			this.tbIOwnerName.TabIndex = 6;
			this.tbIOwnerName.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(10, 144);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "Label Update";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Owner Name";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 64);
			this.label2.Name = "label2";
			this.label2.TabIndex = 1;
			this.label2.Text = "Category Name";
			// 
			// tbIVotos
			// 
			this.tbIVotos.Location = new System.Drawing.Point(10, 200);
			this.tbIVotos.Name = "tbIVotos";
			this.tbIVotos.ReadOnly = true;
			this.tbIVotos.Size = new System.Drawing.Size(142, 20);
			this.tbIVotos.TabIndex = 10;
			this.tbIVotos.Text = "";
			// 
			// tbILabelUpdate
			// 
			this.tbILabelUpdate.Location = new System.Drawing.Point(10, 160);
			this.tbILabelUpdate.Name = "tbILabelUpdate";
			this.tbILabelUpdate.ReadOnly = true;
			this.tbILabelUpdate.Size = new System.Drawing.Size(142, 20);
			this.tbILabelUpdate.TabIndex = 9;
			this.tbILabelUpdate.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(10, 104);
			this.label3.Name = "label3";
			this.label3.TabIndex = 2;
			this.label3.Text = "Label Date";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(10, 184);
			this.label5.Name = "label5";
			this.label5.TabIndex = 4;
			this.label5.Text = "Votes";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(10, 264);
			this.label7.Name = "label7";
			this.label7.TabIndex = 12;
			this.label7.Text = "Description";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(10, 224);
			this.label6.Name = "label6";
			this.label6.TabIndex = 5;
			this.label6.Text = "Rating";
			// 
			// lvLabels
			// 
			this.lvLabels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvLabels.HideSelection = false;
			this.lvLabels.LargeImageList = this.imageList;
			this.lvLabels.Location = new System.Drawing.Point(2, 157);
			this.lvLabels.MultiSelect = false;
			this.lvLabels.Name = "lvLabels";
			this.lvLabels.Size = new System.Drawing.Size(512, 435);
			this.lvLabels.StateImageList = this.imageList;
			this.lvLabels.TabIndex = 2;
			this.lvLabels.Click += new System.EventHandler(this.lvLabels_Click);
			this.lvLabels.DoubleClick += new System.EventHandler(this.lvLabels_DoubleClick);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.colorButton1);
			this.panel2.Controls.Add(this.lbWait);
			this.panel2.Controls.Add(this.btnLast);
			this.panel2.Controls.Add(this.btnFirst);
			this.panel2.Controls.Add(this.lbOne);
			this.panel2.Controls.Add(this.btnNext);
			this.panel2.Controls.Add(this.btnPrior);
			this.panel2.Controls.Add(this.btnSelect);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 592);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(680, 40);
			this.panel2.TabIndex = 1;
			// 
			// colorButton1
			// 
			this.colorButton1.Active = true;
			this.colorButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.colorButton1.ButtonStyle = ColorButton.ColorButton.ButtonStyles.Standard;
			this.colorButton1.Font = new System.Drawing.Font("Verdana", 9F);
			this.colorButton1.GradientStyle = ColorButton.ColorButton.GradientStyles.Reverse;
			this.colorButton1.HoverBorderColor = System.Drawing.Color.Wheat;
			this.colorButton1.HoverColorA = System.Drawing.Color.Wheat;
			this.colorButton1.HoverColorB = System.Drawing.Color.White;
			this.colorButton1.Location = new System.Drawing.Point(504, 3);
			this.colorButton1.Name = "colorButton1";
			this.colorButton1.NormalBorderColor = System.Drawing.Color.Teal;
			this.colorButton1.NormalColorA = System.Drawing.Color.PowderBlue;
			this.colorButton1.NormalColorB = System.Drawing.Color.Honeydew;
			this.colorButton1.Size = new System.Drawing.Size(64, 32);
			this.colorButton1.SmoothingQuality = ColorButton.ColorButton.SmoothingQualities.HighQuality;
			this.colorButton1.TabIndex = 7;
			this.colorButton1.Text = "Close";
			this.colorButton1.Click += new System.EventHandler(this.colorButton1_Click);
			// 
			// lbWait
			// 
			this.lbWait.Location = new System.Drawing.Point(160, 8);
			this.lbWait.Name = "lbWait";
			this.lbWait.Size = new System.Drawing.Size(160, 23);
			this.lbWait.TabIndex = 6;
			this.lbWait.Text = "Downloading labels ...";
			this.lbWait.Visible = false;
			// 
			// btnLast
			// 
			this.btnLast.Active = true;
			this.btnLast.ButtonStyle = ColorButton.ColorButton.ButtonStyles.Standard;
			this.btnLast.Font = new System.Drawing.Font("Verdana", 9F);
			this.btnLast.GradientStyle = ColorButton.ColorButton.GradientStyles.Reverse;
			this.btnLast.HoverBorderColor = System.Drawing.Color.Wheat;
			this.btnLast.HoverColorA = System.Drawing.Color.Wheat;
			this.btnLast.HoverColorB = System.Drawing.Color.White;
			this.btnLast.Location = new System.Drawing.Point(109, 2);
			this.btnLast.Name = "btnLast";
			this.btnLast.NormalBorderColor = System.Drawing.Color.Teal;
			this.btnLast.NormalColorA = System.Drawing.Color.PowderBlue;
			this.btnLast.NormalColorB = System.Drawing.Color.Honeydew;
			this.btnLast.Size = new System.Drawing.Size(32, 32);
			this.btnLast.SmoothingQuality = ColorButton.ColorButton.SmoothingQualities.HighQuality;
			this.btnLast.TabIndex = 5;
			this.btnLast.Text = ">|";
			this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
			// 
			// btnFirst
			// 
			this.btnFirst.Active = true;
			this.btnFirst.ButtonStyle = ColorButton.ColorButton.ButtonStyles.Standard;
			this.btnFirst.Font = new System.Drawing.Font("Verdana", 9F);
			this.btnFirst.GradientStyle = ColorButton.ColorButton.GradientStyles.Reverse;
			this.btnFirst.HoverBorderColor = System.Drawing.Color.Wheat;
			this.btnFirst.HoverColorA = System.Drawing.Color.Wheat;
			this.btnFirst.HoverColorB = System.Drawing.Color.White;
			this.btnFirst.Location = new System.Drawing.Point(1, 2);
			this.btnFirst.Name = "btnFirst";
			this.btnFirst.NormalBorderColor = System.Drawing.Color.Teal;
			this.btnFirst.NormalColorA = System.Drawing.Color.PowderBlue;
			this.btnFirst.NormalColorB = System.Drawing.Color.Honeydew;
			this.btnFirst.Size = new System.Drawing.Size(32, 32);
			this.btnFirst.SmoothingQuality = ColorButton.ColorButton.SmoothingQualities.HighQuality;
			this.btnFirst.TabIndex = 4;
			this.btnFirst.Text = "|<";
			this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
			// 
			// lbOne
			// 
			this.lbOne.AutoSize = true;
			this.lbOne.Location = new System.Drawing.Point(172, 12);
			this.lbOne.Name = "lbOne";
			this.lbOne.Size = new System.Drawing.Size(64, 16);
			this.lbOne.TabIndex = 3;
			this.lbOne.Text = "No Records";
			this.lbOne.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnNext
			// 
			this.btnNext.Active = true;
			this.btnNext.ButtonStyle = ColorButton.ColorButton.ButtonStyles.Standard;
			this.btnNext.Font = new System.Drawing.Font("Verdana", 9F);
			this.btnNext.GradientStyle = ColorButton.ColorButton.GradientStyles.Reverse;
			this.btnNext.HoverBorderColor = System.Drawing.Color.Wheat;
			this.btnNext.HoverColorA = System.Drawing.Color.Wheat;
			this.btnNext.HoverColorB = System.Drawing.Color.White;
			this.btnNext.Location = new System.Drawing.Point(73, 2);
			this.btnNext.Name = "btnNext";
			this.btnNext.NormalBorderColor = System.Drawing.Color.Teal;
			this.btnNext.NormalColorA = System.Drawing.Color.PowderBlue;
			this.btnNext.NormalColorB = System.Drawing.Color.Honeydew;
			this.btnNext.Size = new System.Drawing.Size(32, 32);
			this.btnNext.SmoothingQuality = ColorButton.ColorButton.SmoothingQualities.HighQuality;
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = ">>";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnPrior
			// 
			this.btnPrior.Active = true;
			this.btnPrior.ButtonStyle = ColorButton.ColorButton.ButtonStyles.Standard;
			this.btnPrior.Font = new System.Drawing.Font("Verdana", 9F);
			this.btnPrior.GradientStyle = ColorButton.ColorButton.GradientStyles.Reverse;
			this.btnPrior.HoverBorderColor = System.Drawing.Color.Wheat;
			this.btnPrior.HoverColorA = System.Drawing.Color.Wheat;
			this.btnPrior.HoverColorB = System.Drawing.Color.White;
			this.btnPrior.Location = new System.Drawing.Point(37, 2);
			this.btnPrior.Name = "btnPrior";
			this.btnPrior.NormalBorderColor = System.Drawing.Color.Teal;
			this.btnPrior.NormalColorA = System.Drawing.Color.PowderBlue;
			this.btnPrior.NormalColorB = System.Drawing.Color.Honeydew;
			this.btnPrior.Size = new System.Drawing.Size(32, 32);
			this.btnPrior.SmoothingQuality = ColorButton.ColorButton.SmoothingQualities.HighQuality;
			this.btnPrior.TabIndex = 1;
			this.btnPrior.Text = "<<";
			this.btnPrior.Click += new System.EventHandler(this.btnPrior_Click);
			// 
			// btnSelect
			// 
			this.btnSelect.Active = true;
			this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelect.ButtonStyle = ColorButton.ColorButton.ButtonStyles.Standard;
			this.btnSelect.Font = new System.Drawing.Font("Verdana", 9F);
			this.btnSelect.GradientStyle = ColorButton.ColorButton.GradientStyles.Reverse;
			this.btnSelect.HoverBorderColor = System.Drawing.Color.Wheat;
			this.btnSelect.HoverColorA = System.Drawing.Color.Wheat;
			this.btnSelect.HoverColorB = System.Drawing.Color.White;
			this.btnSelect.Location = new System.Drawing.Point(576, 3);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.NormalBorderColor = System.Drawing.Color.Teal;
			this.btnSelect.NormalColorA = System.Drawing.Color.PowderBlue;
			this.btnSelect.NormalColorB = System.Drawing.Color.Honeydew;
			this.btnSelect.Size = new System.Drawing.Size(96, 32);
			this.btnSelect.SmoothingQuality = ColorButton.ColorButton.SmoothingQualities.HighQuality;
			this.btnSelect.TabIndex = 0;
			this.btnSelect.Text = "Open Label";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbSortBy);
			this.groupBox1.Controls.Add(this.lbSortBy);
			this.groupBox1.Controls.Add(this.gbSortOrder);
			this.groupBox1.Controls.Add(this.tpDate);
			this.groupBox1.Controls.Add(this.cbLabelFormat);
			this.groupBox1.Controls.Add(this.lbDate);
			this.groupBox1.Controls.Add(this.lbLabelFormat);
			this.groupBox1.Controls.Add(this.tbOwnerName);
			this.groupBox1.Controls.Add(this.lbOwnerName);
			this.groupBox1.Controls.Add(this.tbName);
			this.groupBox1.Controls.Add(this.lbName);
			this.groupBox1.Controls.Add(this.cbCategories);
			this.groupBox1.Controls.Add(this.btnApplyFilter);
			this.groupBox1.Controls.Add(this.lbCategory);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(680, 152);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Filter";
			// 
			// cbSortBy
			// 
			this.cbSortBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSortBy.Location = new System.Drawing.Point(336, 22);
			this.cbSortBy.Name = "cbSortBy";
			this.cbSortBy.Size = new System.Drawing.Size(320, 21);
			this.cbSortBy.TabIndex = 13;
			this.cbSortBy.SelectedIndexChanged += new System.EventHandler(this.cbSortBy_SelectedIndexChanged);
			// 
			// lbSortBy
			// 
			this.lbSortBy.Location = new System.Drawing.Point(288, 24);
			this.lbSortBy.Name = "lbSortBy";
			this.lbSortBy.Size = new System.Drawing.Size(48, 23);
			this.lbSortBy.TabIndex = 12;
			this.lbSortBy.Text = "Sort By";
			// 
			// gbSortOrder
			// 
			this.gbSortOrder.Controls.Add(this.rbDesc);
			this.gbSortOrder.Controls.Add(this.rbAsc);
			this.gbSortOrder.Location = new System.Drawing.Point(296, 51);
			this.gbSortOrder.Name = "gbSortOrder";
			this.gbSortOrder.Size = new System.Drawing.Size(360, 48);
			this.gbSortOrder.TabIndex = 11;
			this.gbSortOrder.TabStop = false;
			this.gbSortOrder.Text = "Sort Direction";
			// 
			// rbDesc
			// 
			this.rbDesc.Location = new System.Drawing.Point(104, 16);
			this.rbDesc.Name = "rbDesc";
			this.rbDesc.Size = new System.Drawing.Size(112, 24);
			this.rbDesc.TabIndex = 1;
			this.rbDesc.Text = "Descending";
			this.rbDesc.Click += new System.EventHandler(this.rbDesc_Click);
			// 
			// rbAsc
			// 
			this.rbAsc.Checked = true;
			this.rbAsc.Location = new System.Drawing.Point(16, 16);
			this.rbAsc.Name = "rbAsc";
			this.rbAsc.Size = new System.Drawing.Size(88, 24);
			this.rbAsc.TabIndex = 0;
			this.rbAsc.TabStop = true;
			this.rbAsc.Text = "Ascending";
			this.rbAsc.Click += new System.EventHandler(this.rbAsc_Click);
			// 
			// tpDate
			// 
			this.tpDate.Checked = false;
			this.tpDate.CustomFormat = "yyyy";
			this.tpDate.Location = new System.Drawing.Point(88, 96);
			this.tpDate.Name = "tpDate";
			this.tpDate.ShowCheckBox = true;
			this.tpDate.Size = new System.Drawing.Size(184, 20);
			this.tpDate.TabIndex = 10;
			this.tpDate.ValueChanged += new System.EventHandler(this.tpDate_ValueChanged);
			// 
			// cbLabelFormat
			// 
			this.cbLabelFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLabelFormat.Location = new System.Drawing.Point(88, 96);
			this.cbLabelFormat.Name = "cbLabelFormat";
			this.cbLabelFormat.Size = new System.Drawing.Size(184, 21);
			this.cbLabelFormat.TabIndex = 9;
			this.cbLabelFormat.Visible = false;
			// 
			// lbDate
			// 
			this.lbDate.Location = new System.Drawing.Point(16, 100);
			this.lbDate.Name = "lbDate";
			this.lbDate.Size = new System.Drawing.Size(56, 13);
			this.lbDate.TabIndex = 8;
			this.lbDate.Text = "From";
			// 
			// lbLabelFormat
			// 
			this.lbLabelFormat.Location = new System.Drawing.Point(16, 100);
			this.lbLabelFormat.Name = "lbLabelFormat";
			this.lbLabelFormat.Size = new System.Drawing.Size(75, 23);
			this.lbLabelFormat.TabIndex = 7;
			this.lbLabelFormat.Text = "Label Format";
			this.lbLabelFormat.Visible = false;
			// 
			// tbOwnerName
			// 
			this.tbOwnerName.Location = new System.Drawing.Point(88, 71);
			this.tbOwnerName.Name = "tbOwnerName";
			this.tbOwnerName.Size = new System.Drawing.Size(184, 20);
			this.tbOwnerName.TabIndex = 6;
			this.tbOwnerName.Text = "";
			this.tbOwnerName.TextChanged += new System.EventHandler(this.tbOwnerName_TextChanged);
			// 
			// lbOwnerName
			// 
			this.lbOwnerName.Location = new System.Drawing.Point(16, 74);
			this.lbOwnerName.Name = "lbOwnerName";
			this.lbOwnerName.Size = new System.Drawing.Size(72, 23);
			this.lbOwnerName.TabIndex = 5;
			this.lbOwnerName.Text = "Owner Name";
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(88, 45);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(184, 20);
			this.tbName.TabIndex = 4;
			this.tbName.Text = "";
			this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
			// 
			// lbName
			// 
			this.lbName.Location = new System.Drawing.Point(16, 49);
			this.lbName.Name = "lbName";
			this.lbName.Size = new System.Drawing.Size(64, 23);
			this.lbName.TabIndex = 3;
			this.lbName.Text = "Name";
			// 
			// cbCategories
			// 
			this.cbCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCategories.Location = new System.Drawing.Point(88, 19);
			this.cbCategories.Name = "cbCategories";
			this.cbCategories.Size = new System.Drawing.Size(184, 21);
			this.cbCategories.TabIndex = 2;
			this.cbCategories.SelectedIndexChanged += new System.EventHandler(this.cbCategories_SelectedIndexChanged);
			// 
			// btnApplyFilter
			// 
			this.btnApplyFilter.Active = true;
			this.btnApplyFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnApplyFilter.ButtonStyle = ColorButton.ColorButton.ButtonStyles.Standard;
			this.btnApplyFilter.Font = new System.Drawing.Font("Verdana", 10F);
			this.btnApplyFilter.GradientStyle = ColorButton.ColorButton.GradientStyles.Reverse;
			this.btnApplyFilter.HoverBorderColor = System.Drawing.Color.Wheat;
			this.btnApplyFilter.HoverColorA = System.Drawing.Color.Wheat;
			this.btnApplyFilter.HoverColorB = System.Drawing.Color.White;
			this.btnApplyFilter.Location = new System.Drawing.Point(424, 112);
			this.btnApplyFilter.Name = "btnApplyFilter";
			this.btnApplyFilter.NormalBorderColor = System.Drawing.Color.Teal;
			this.btnApplyFilter.NormalColorA = System.Drawing.Color.PowderBlue;
			this.btnApplyFilter.NormalColorB = System.Drawing.Color.Honeydew;
			this.btnApplyFilter.Size = new System.Drawing.Size(232, 32);
			this.btnApplyFilter.SmoothingQuality = ColorButton.ColorButton.SmoothingQualities.HighQuality;
			this.btnApplyFilter.TabIndex = 1;
			this.btnApplyFilter.Text = "Apply Filter";
			this.btnApplyFilter.Click += new System.EventHandler(this.btnApplyFilter_Click);
			// 
			// lbCategory
			// 
			this.lbCategory.Location = new System.Drawing.Point(16, 23);
			this.lbCategory.Name = "lbCategory";
			this.lbCategory.Size = new System.Drawing.Size(56, 24);
			this.lbCategory.TabIndex = 0;
			this.lbCategory.Text = "Category";
			// 
			// tbDate
			// 
			this.tbDate.Location = new System.Drawing.Point(0, 0);
			this.tbDate.Name = "tbDate";
			this.tbDate.TabIndex = 0;
			// 
			// GaleryForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(728, 670);
			this.Controls.Add(this.panel1);
			this.Name = "GaleryForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Gallery";
			this.Controls.SetChildIndex(this.panel1, 0);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.gbSortOrder.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Adds the category, then recurses into each entry whose ParentID equals its CategoryID,
		/// so the combo lists each parent followed depth-first by its subtree.
		/// </summary>
		private void AddCategory(Category category, ArrayList categories)
		{
			cbCategories.Items.Add(category);
			for(int i=0;i<categories.Count;i++)
				if(((Category)categories[i]).ParentID==category.CategoryID)
					AddCategory((Category)categories[i], categories);
		}

		/// <summary>
		/// Entries with both IDs equal to -1 are added as they are, and roots (ParentID 0) are
		/// added with their subtree; SelectedIndex 0 needs at least one of these. Setting cbSortBy
		/// to index 5 selects label_update, and the SelectedIndexChanged handler then checks
		/// Descending.
		/// </summary>
		public string[] Execute(ArrayList _Categories, ListView.ListViewItemCollection cwrs)
		{
			this.cwrs = cwrs;
			cbCategories.Items.Clear();
			for(int i=0;i<_Categories.Count;i++)
			{
				if(((Category)_Categories[i]).ParentID==-1 && ((Category)_Categories[i]).CategoryID==-1)
					cbCategories.Items.Add((Category)_Categories[i]);
				if(((Category)_Categories[i]).ParentID==0)
					AddCategory((Category)_Categories[i], _Categories);
			}
			cbCategories.SelectedIndex = 0;

			for (int i = 0; i < DrawTools.LabelType.List.Count; i++)
				cbLabelFormat.Items.Add(DrawTools.LabelType.List[i]);
			cbLabelFormat.SelectedIndex = 0;

			cbSortBy.Items.Add(new SortBy("", ""));
			cbSortBy.Items.Add(new SortBy("category_name", "Category"));
			cbSortBy.Items.Add(new SortBy("Name", "Name"));
			cbSortBy.Items.Add(new SortBy("owner_name", "Owner Name"));
			cbSortBy.Items.Add(new SortBy("label_date", "Created Date"));
			cbSortBy.Items.Add(new SortBy("label_update", "Changed Date"));
			cbSortBy.Items.Add(new SortBy("licence", "Licence"));
			cbSortBy.Items.Add(new SortBy("votos", "Votes"));
			cbSortBy.Items.Add(new SortBy("rating", "Rating"));
			cbSortBy.SelectedIndex = 5;

			ShowDialog();
			if (DialogResult == DialogResult.Cancel) CwrFilePath = null;
			return CwrFilePath;
		}
		
		/// <summary>
		/// Shows the dialog without filling any list, so the combos keep whatever they already
		/// hold.
		/// </summary>
		public string[] Execute(ListView.ListViewItemCollection cwrs)
		{
			this.cwrs = cwrs;			
			ShowDialog();
			if (DialogResult == DialogResult.Cancel) CwrFilePath = null;
			return CwrFilePath;
		}


		private void listView1_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Refresh repaints the wait label at once, because the query in btnApplyFilter_Click
		/// blocks the UI thread and no paint would happen until it returns.
		/// </summary>
		private void SetEnableControls(bool value)
		{
			btnApplyFilter.Enabled = value;
			btnFirst.Enabled = value;
			btnLast.Enabled = value;
			btnPrior.Enabled = value;
			btnNext.Enabled = value;
			btnSelect.Enabled = value;
			lbOne.Visible = value;
			lbWait.Visible = !value;
			lbWait.Refresh();
		}
		
		/// <summary>
		/// The date goes to Filter as year, month and day, and tpDate.Checked tells it whether the
		/// date applies at all. Controls are disabled around the blocking Apply call, and the
		/// status label is updated only after the new list is built.
		/// </summary>
		private void btnApplyFilter_Click(object sender, System.EventArgs e)
		{
			DateTime date = tpDate.Value;
			Category category = (Category)cbCategories.SelectedItem;
			SortDirection sortDir;
			if (rbAsc.Checked)
				sortDir = SortDirection.Ascending;
			else
				sortDir = SortDirection.Descending;

			if (needReset) _LimitStart = 0;
			Filter filter = new Filter(
				category.CategoryID, 
				tbName.Text, 
				tbOwnerName.Text, 
				cbLabelFormat.SelectedItem.ToString(),
				date.Year, date.Month, date.Day,
				(SortBy)cbSortBy.SelectedItem, sortDir,
				_Limit, _LimitStart, tpDate.Checked);
			SetEnableControls(false);
			ArrayList cwrLabels = filter.Apply(ref RecordCount);
			CwrLabel.AssignImagesBuildList(cwrLabels, imageList, lvLabels);
			SetEnableControls(true);
			UpdateStatusLabel();
		}

		/// <summary>
		/// The shown range comes from the offset and the items actually listed: with _LimitStart
		/// 40, 17 items and RecordCount 57 it reads "Records 41 - 57 from 57".
		/// </summary>
		private void UpdateStatusLabel()
		{
			if (RecordCount>0)
			{
				lbOne.Text = "Records   "+(_LimitStart+1).ToString()+" - "+(lvLabels.Items.Count+_LimitStart).ToString()+"   from  "+RecordCount.ToString();
			}
			else
				lbOne.Text = "No Records";
		}

		/// <summary>
		/// Nothing happens unless the licence dialog for the first selected label returns OK. If
		/// that label's file name, without extension, matches the text of any item in cwrs, only
		/// that name is returned and nothing is downloaded. Otherwise each selected file is
		/// downloaded into the temp folder, stopping with a message if its name is empty or
		/// resolves outside that folder.
		/// </summary>
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			if (lvLabels.SelectedItems.Count == 0) return;
			DownloadDeclaimerForm df = new DownloadDeclaimerForm();
			df.FillLicence((CwrLabel)lvLabels.SelectedItems[0].Tag);
			bool result = df.ShowDialog()==DialogResult.OK;
			df.Dispose();
			if (!result) return;

			if (lvLabels.SelectedItems.Count == 0) return;
			WebClient wc = new WebClient();
			for (int i = 0; i < cwrs.Count; i++)
				if (Path.GetFileNameWithoutExtension(((CwrLabel)lvLabels.SelectedItems[0].Tag).FileName).Trim() ==
					Path.GetFileNameWithoutExtension(cwrs[i].Text.Trim()))
				{
					CwrFilePath = new string[lvLabels.SelectedItems.Count];
					CwrFilePath[0] = ((CwrLabel)lvLabels.SelectedItems[0].Tag).FileName;
					DialogResult = DialogResult.OK;
					return;
				}

			CwrFilePath = new string[lvLabels.SelectedItems.Count];
			for (int i = 0; i < lvLabels.SelectedItems.Count; i++)
			{
				if (((CwrLabel)lvLabels.SelectedItems[i].Tag).FileName == "")
				{
					MessageBox.Show("The label is broken. It can not be opened.");
					return;
				}
				string uri = "http://labels.example/community/modules/rmdp/uploads/" + ((CwrLabel)lvLabels.SelectedItems[i].Tag).FileName;
				string tempPath = System.IO.Path.GetTempPath();
				CwrFilePath[i] = tempPath + ((CwrLabel)lvLabels.SelectedItems[i].Tag).FileName;
				if (!IsInsideFolder(tempPath, CwrFilePath[i]))
				{
					MessageBox.Show("The label is broken. It can not be opened.");
					return;
				}
				wc.DownloadFile(uri, CwrFilePath[i]);
			}
			wc.Dispose();
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Both paths are made absolute, and the base gets a trailing separator so a sibling such
		/// as C:\Temp2 does not count as inside C:\Temp. The prefix check ignores case; a file name
		/// of ..\x.cwr under C:\Temp\ resolves to C:\x.cwr and returns false.
		/// </summary>
		private static bool IsInsideFolder(string baseFolder, string path)
		{
			string basePath = Path.GetFullPath(baseFolder);
			if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
				basePath += Path.DirectorySeparatorChar;
			return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Gives panel1 the same default back colour that the base form applies.
		/// </summary>
		protected override void SetBackColor()
		{
			base.SetBackColor();
			panel1.BackColor = GetDefaultBackColor();
		}

		/// <summary>
		/// Each paging handler follows this pattern: set the offset, clear needReset so the filter
		/// handler keeps it, rerun the query, then set needReset so the next direct Apply Filter
		/// click starts again at page one.
		/// </summary>
		private void btnFirst_Click(object sender, System.EventArgs e)
		{
			_LimitStart = 0;
			needReset = false;
			btnApplyFilter_Click(null,null);
			needReset = true;
		}								

		/// <summary>
		/// Moves back only when the previous page start is not negative: 20 becomes 0, and at 0
		/// nothing happens.
		/// </summary>
		private void btnPrior_Click(object sender, System.EventArgs e)
		{
			if(_LimitStart-_Limit>=0)
			{
				_LimitStart -= _Limit;
				needReset = false;
				btnApplyFilter_Click(null,null);
				needReset = true;
			}
		}

		/// <summary>
		/// Moves forward only when the next offset is still below RecordCount: with 45 records, 40
		/// + 20 = 60 is not below 45, so the click is ignored.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if(_LimitStart+_Limit<RecordCount)
			{
				_LimitStart += _Limit;
				needReset = false;
				btnApplyFilter_Click(null,null);
				needReset = true;
			}
		}

		/// <summary>
		/// Integer division finds the last page start: 45 records give 40. An exact multiple steps
		/// back one page, so 40 records give 20 (records 21-40). With no records and the offset at
		/// 0, the early return skips the query.
		/// </summary>
		private void btnLast_Click(object sender, System.EventArgs e)
		{
			if (_LimitStart==RecordCount) return;
			_LimitStart = RecordCount/_Limit * _Limit;
			if (_LimitStart==RecordCount) _LimitStart -= _Limit;
			needReset = false;
			btnApplyFilter_Click(null,null);
			needReset = true;
		}

		/// <summary>
		/// Cancel makes Execute return null.
		/// </summary>
		private void colorButton1_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Double-clicking follows the same licence and open path as the Open Label button.
		/// </summary>
		private void lvLabels_DoubleClick(object sender, System.EventArgs e)
		{
			btnSelect_Click(null, null);
		}

		/// <summary>
		/// Fills the info panel from the CwrLabel stored in the first selected item's Tag; without
		/// a selection, the previous text stays.
		/// </summary>
		private void lvLabels_Click(object sender, System.EventArgs e)
		{
			if (lvLabels.SelectedItems.Count > 0)
			{
				CwrLabel cwrlb = (CwrLabel)lvLabels.SelectedItems[0].Tag;
				tbICategoryName.Text = cwrlb.CategoryName;
				tbIDescription.Text = cwrlb.Description;
				tbILabelDate.Text = cwrlb.LabelDate;
				tbILabelUpdate.Text = cwrlb.LabelUpdate;
				tbIOwnerName.Text = cwrlb.OwnerName;
				tbIRating.Text = cwrlb.Rating;
				tbIVotos.Text = cwrlb.Votos;
			}
		}

		/// <summary>
		/// Picks a default direction: ascending for text and licence fields, descending for counts
		/// and dates. The empty first entry leaves the direction unchanged.
		/// </summary>
		private void cbSortBy_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (((SortBy)cbSortBy.SelectedItem).FieldName)
			{
				case "category_name": rbAsc.Checked = true; break;
				case "Name": rbAsc.Checked = true; break;
				case "owner_name": rbAsc.Checked = true; break;
				case "licence": rbAsc.Checked = true; break;
				case "votos": rbDesc.Checked = true; break;
				case "rating": rbDesc.Checked = true; break;
				case "label_date": rbDesc.Checked = true; break;
				case "label_update": rbDesc.Checked = true; break;
			}
			ClearPage();
		}

		/// <summary>
		/// Called by each filter-change handler; its body is empty, so the list and page offset
		/// stay as they are until a query runs.
		/// </summary>
		private void ClearPage()
		{
		}

		private void cbCategories_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ClearPage();
		}

		private void tpDate_ValueChanged(object sender, System.EventArgs e)
		{
			ClearPage();
		}

		private void rbAsc_Click(object sender, System.EventArgs e)
		{
			ClearPage();
		}

		private void rbDesc_Click(object sender, System.EventArgs e)
		{
			ClearPage();
		}

		private void tbName_TextChanged(object sender, System.EventArgs e)
		{
			ClearPage();
		}

		private void tbOwnerName_TextChanged(object sender, System.EventArgs e)
		{
			ClearPage();
		}

	}
}
