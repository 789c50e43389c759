/*
 * A dialog base whose frame is drawn from skin bitmaps. Three docked panels (top strip, filling
 * middle, bottom strip) each hold left, center and right picture boxes. On Load, SkinInitialize
 * loads bitmaps from a skin folder beside the executable and fits each picture box to the bitmap
 * found under its control Name. Ok and Cancel clicks run fixed steps around virtual hooks
 * (ValidateValues, SaveChanges, CancelChanges) that subclasses override. There are two button
 * sets: hidden plain buttons that swap skin images on mouse events, and visible ColorButtons wired
 * to the same click handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace GalviVik.SelreTra
{
	/// <summary>
	/// Base dialog with a skinned frame and Ok / Cancel buttons.
	/// </summary>
	public class BaseDialogForm : System.Windows.Forms.Form
	{
		#region --SkinImage--

        private System.Windows.Forms.PictureBox Layer23_RightPicture;
        private System.Windows.Forms.PictureBox Layer21_LeftPicture;
        private System.Windows.Forms.Panel Layer1;
        private System.Windows.Forms.Panel Layer2;
        /// <summary>
        /// Protected so derived dialogs can resize the center area, as AboutForm does.
        /// </summary>
        protected System.Windows.Forms.PictureBox Layer22_CenterPanel;
        private System.Windows.Forms.Panel Layer3;
        private System.Windows.Forms.PictureBox Layer11_LeftPicture;
        private System.Windows.Forms.PictureBox Layer33_RightPicture;
        private System.Windows.Forms.PictureBox Layer31_LeftPicture;
        private System.Windows.Forms.PictureBox Layer32_CenterPicture;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.PictureBox Layer13_RightPicture;
        private System.Windows.Forms.PictureBox Layer12_CenterPicture;

        #endregion
        
        private ColorButton.ColorButton colorButtonCancel;
        private ColorButton.ColorButton colorButtonOk;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Holds the loaded skin. GetBitmap is keyed by a control's Name, so renaming a layer
        /// control changes which image it asks for.
        /// </summary>
        private GalviVik.Skin.SkinToolbar skinDialog = new GalviVik.Skin.SkinToolbar();
        /// <summary>
        /// Exposes the hidden plain button, so subclasses can change its visibility or placement.
        /// </summary>
        public Button BtnOk
        {
            get { return buttonOk; }
        }
        public Button BtnCancel
        {
            get { return buttonCancel; }
        }

		public BaseDialogForm()
		{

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
            this.Layer1 = new System.Windows.Forms.Panel();
            this.Layer12_CenterPicture = new System.Windows.Forms.PictureBox();
            this.Layer13_RightPicture = new System.Windows.Forms.PictureBox();
            this.Layer11_LeftPicture = new System.Windows.Forms.PictureBox();
            this.Layer3 = new System.Windows.Forms.Panel();
            this.Layer32_CenterPicture = new System.Windows.Forms.PictureBox();
            this.Layer31_LeftPicture = new System.Windows.Forms.PictureBox();
            this.Layer33_RightPicture = new System.Windows.Forms.PictureBox();
            this.Layer2 = new System.Windows.Forms.Panel();
            this.colorButtonCancel = new ColorButton.ColorButton();
            this.colorButtonOk = new ColorButton.ColorButton();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.Layer22_CenterPanel = new System.Windows.Forms.PictureBox();
            this.Layer21_LeftPicture = new System.Windows.Forms.PictureBox();
            this.Layer23_RightPicture = new System.Windows.Forms.PictureBox();
            this.Layer1.SuspendLayout();
            this.Layer3.SuspendLayout();
            this.Layer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Layer1
            // 
            this.Layer1.Controls.Add(this.Layer12_CenterPicture);
            this.Layer1.Controls.Add(this.Layer13_RightPicture);
            this.Layer1.Controls.Add(this.Layer11_LeftPicture);
            this.Layer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Layer1.Location = new System.Drawing.Point(0, 0);
            this.Layer1.Name = "Layer1";
            this.Layer1.Size = new System.Drawing.Size(376, 8);
            this.Layer1.TabIndex = 202;
            // 
            // Layer12_CenterPicture
            // 
            this.Layer12_CenterPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Layer12_CenterPicture.Location = new System.Drawing.Point(100, 0);
            this.Layer12_CenterPicture.Name = "Layer12_CenterPicture";
            this.Layer12_CenterPicture.Size = new System.Drawing.Size(164, 8);
            this.Layer12_CenterPicture.TabIndex = 206;
            this.Layer12_CenterPicture.TabStop = false;
            // 
            // Layer13_RightPicture
            // 
            this.Layer13_RightPicture.Dock = System.Windows.Forms.DockStyle.Right;
            this.Layer13_RightPicture.Location = new System.Drawing.Point(264, 0);
            this.Layer13_RightPicture.Name = "Layer13_RightPicture";
            this.Layer13_RightPicture.Size = new System.Drawing.Size(112, 8);
            this.Layer13_RightPicture.TabIndex = 205;
            this.Layer13_RightPicture.TabStop = false;
            // 
            // Layer11_LeftPicture
            // 
            this.Layer11_LeftPicture.Dock = System.Windows.Forms.DockStyle.Left;
            this.Layer11_LeftPicture.Location = new System.Drawing.Point(0, 0);
            this.Layer11_LeftPicture.Name = "Layer11_LeftPicture";
            this.Layer11_LeftPicture.Size = new System.Drawing.Size(100, 8);
            this.Layer11_LeftPicture.TabIndex = 204;
            this.Layer11_LeftPicture.TabStop = false;
            // 
            // Layer3
            // 
            this.Layer3.Controls.Add(this.Layer32_CenterPicture);
            this.Layer3.Controls.Add(this.Layer31_LeftPicture);
            this.Layer3.Controls.Add(this.Layer33_RightPicture);
            this.Layer3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Layer3.Location = new System.Drawing.Point(0, 325);
            this.Layer3.Name = "Layer3";
            this.Layer3.Size = new System.Drawing.Size(376, 8);
            this.Layer3.TabIndex = 203;
            // 
            // Layer32_CenterPicture
            // 
            this.Layer32_CenterPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Layer32_CenterPicture.Location = new System.Drawing.Point(104, 0);
            this.Layer32_CenterPicture.Name = "Layer32_CenterPicture";
            this.Layer32_CenterPicture.Size = new System.Drawing.Size(128, 8);
            this.Layer32_CenterPicture.TabIndex = 2;
            this.Layer32_CenterPicture.TabStop = false;
            // 
            // Layer31_LeftPicture
            // 
            this.Layer31_LeftPicture.Dock = System.Windows.Forms.DockStyle.Left;
            this.Layer31_LeftPicture.Location = new System.Drawing.Point(0, 0);
            this.Layer31_LeftPicture.Name = "Layer31_LeftPicture";
            this.Layer31_LeftPicture.Size = new System.Drawing.Size(104, 8);
            this.Layer31_LeftPicture.TabIndex = 1;
            this.Layer31_LeftPicture.TabStop = false;
            // 
            // Layer33_RightPicture
            // 
            this.Layer33_RightPicture.Dock = System.Windows.Forms.DockStyle.Right;
            this.Layer33_RightPicture.Location = new System.Drawing.Point(232, 0);
            this.Layer33_RightPicture.Name = "Layer33_RightPicture";
            this.Layer33_RightPicture.Size = new System.Drawing.Size(144, 8);
            this.Layer33_RightPicture.TabIndex = 0;
            this.Layer33_RightPicture.TabStop = false;
            // 
            // Layer2
            // 
            this.Layer2.Controls.Add(this.colorButtonCancel);
            this.Layer2.Controls.Add(this.colorButtonOk);
            this.Layer2.Controls.Add(this.buttonCancel);
            this.Layer2.Controls.Add(this.buttonOk);
            this.Layer2.Controls.Add(this.Layer22_CenterPanel);
            this.Layer2.Controls.Add(this.Layer21_LeftPicture);
            this.Layer2.Controls.Add(this.Layer23_RightPicture);
            this.Layer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Layer2.Location = new System.Drawing.Point(0, 8);
            this.Layer2.Name = "Layer2";
            this.Layer2.Size = new System.Drawing.Size(376, 317);
            this.Layer2.TabIndex = 204;
            // 
            // colorButtonCancel
            // 
            this.colorButtonCancel.Active = true;
            this.colorButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.colorButtonCancel.ButtonStyle = ColorButton.ColorButton.ButtonStyles.Squared;
            this.colorButtonCancel.Font = new System.Drawing.Font("Times New Roman", 8F);
            this.colorButtonCancel.GradientStyle = ColorButton.ColorButton.GradientStyles.Vertical;
            this.colorButtonCancel.HoverBorderColor = System.Drawing.Color.Gray;
            this.colorButtonCancel.HoverColorA = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(238)), ((System.Byte)(250)));
            this.colorButtonCancel.HoverColorB = System.Drawing.Color.White;
            this.colorButtonCancel.Location = new System.Drawing.Point(280, 48);
            this.colorButtonCancel.Name = "colorButtonCancel";
            this.colorButtonCancel.NormalBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(213)), ((System.Byte)(206)));
            this.colorButtonCancel.NormalColorA = System.Drawing.Color.FromArgb(((System.Byte)(211)), ((System.Byte)(235)), ((System.Byte)(234)));
            this.colorButtonCancel.NormalColorB = System.Drawing.Color.White;
            this.colorButtonCancel.Size = new System.Drawing.Size(72, 24);
            this.colorButtonCancel.SmoothingQuality = ColorButton.ColorButton.SmoothingQualities.High;
            this.colorButtonCancel.TabIndex = 207;
            this.colorButtonCancel.Text = "Cancel";
            this.colorButtonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // colorButtonOk
            // 
            this.colorButtonOk.Active = true;
            this.colorButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.colorButtonOk.ButtonStyle = ColorButton.ColorButton.ButtonStyles.Squared;
            this.colorButtonOk.Font = new System.Drawing.Font("Times New Roman", 8F);
            this.colorButtonOk.GradientStyle = ColorButton.ColorButton.GradientStyles.Vertical;
            this.colorButtonOk.HoverBorderColor = System.Drawing.Color.Gray;
            this.colorButtonOk.HoverColorA = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(238)), ((System.Byte)(250)));
            this.colorButtonOk.HoverColorB = System.Drawing.Color.White;
            this.colorButtonOk.Location = new System.Drawing.Point(280, 16);
            this.colorButtonOk.Name = "colorButtonOk";
            this.colorButtonOk.NormalBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(213)), ((System.Byte)(206)));
            this.colorButtonOk.NormalColorA = System.Drawing.Color.FromArgb(((System.Byte)(211)), ((System.Byte)(235)), ((System.Byte)(234)));
            this.colorButtonOk.NormalColorB = System.Drawing.Color.White;
            this.colorButtonOk.Size = new System.Drawing.Size(72, 24);
            this.colorButtonOk.SmoothingQuality = ColorButton.ColorButton.SmoothingQualities.High;
            this.colorButtonOk.TabIndex = 206;
            this.colorButtonOk.Text = "Ok";
            this.colorButtonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCancel.Location = new System.Drawing.Point(280, 48);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(72, 24);
            this.buttonCancel.TabIndex = 205;
            this.buttonCancel.Visible = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.MouseEnter += new System.EventHandler(this.buttonCancel_MouseEnter);
            this.buttonCancel.MouseLeave += new System.EventHandler(this.buttonCancel_MouseLeave);
            this.buttonCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonCancel_MouseDown);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonOk.Location = new System.Drawing.Point(280, 16);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.TabIndex = 204;
            this.buttonOk.Visible = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            this.buttonOk.MouseEnter += new System.EventHandler(this.buttonOk_MouseEnter);
            this.buttonOk.MouseLeave += new System.EventHandler(this.buttonOk_MouseLeave);
            this.buttonOk.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonOk_MouseDown);
            // 
            // Layer22_CenterPanel
            // 
            this.Layer22_CenterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Layer22_CenterPanel.Location = new System.Drawing.Point(5, 0);
            this.Layer22_CenterPanel.Name = "Layer22_CenterPanel";
            this.Layer22_CenterPanel.Size = new System.Drawing.Size(366, 317);
            this.Layer22_CenterPanel.TabIndex = 4;
            this.Layer22_CenterPanel.TabStop = false;
            // 
            // Layer21_LeftPicture
            // 
            this.Layer21_LeftPicture.Dock = System.Windows.Forms.DockStyle.Left;
            this.Layer21_LeftPicture.Location = new System.Drawing.Point(0, 0);
            this.Layer21_LeftPicture.Name = "Layer21_LeftPicture";
            this.Layer21_LeftPicture.Size = new System.Drawing.Size(5, 317);
            this.Layer21_LeftPicture.TabIndex = 3;
            this.Layer21_LeftPicture.TabStop = false;
            // 
            // Layer23_RightPicture
            // 
            this.Layer23_RightPicture.Dock = System.Windows.Forms.DockStyle.Right;
            this.Layer23_RightPicture.Location = new System.Drawing.Point(371, 0);
            this.Layer23_RightPicture.Name = "Layer23_RightPicture";
            this.Layer23_RightPicture.Size = new System.Drawing.Size(5, 317);
            this.Layer23_RightPicture.TabIndex = 2;
            this.Layer23_RightPicture.TabStop = false;
            // 
            // BaseDialogForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(376, 333);
            this.Controls.Add(this.Layer2);
            this.Controls.Add(this.Layer3);
            this.Controls.Add(this.Layer1);
            this.KeyPreview = true;
            this.Name = "BaseDialogForm";
            this.Text = "BaseDialogForm";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BaseDialogForm_KeyDown);
            this.Load += new System.EventHandler(this.BaseDialogForm_Load);
            this.Layer1.ResumeLayout(false);
            this.Layer3.ResumeLayout(false);
            this.Layer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #region -- Skin Methods --
		/// <remarks>
		/// This event is raised when the BaseDialogForm form is loaded.
		/// </remarks>
		private void BaseDialogForm_Load(object sender, System.EventArgs e)
		{
            // Any exception while loading or applying the skin is discarded. The form then opens
            // with whatever images were applied, and SetBackColor still runs.
            try
            {
                SkinInitialize();
            }
            catch
            {
            }
			SetBackColor();
		}

        #region ButtonOk
        /// <remarks>
        /// This event is raised when the ButtonOk is rised.
        /// </remarks>
        private void buttonOk_MouseEnter(object sender, System.EventArgs e)
        {
            //顯示Ok按鈕上滑鼠移入的影像
            skinDialog.AddSkin((Button)sender, GalviVik.Skin.SkinImage.Type.Hover);
        }

        /// <remarks>
        /// This event is raised when the ButtonOk is leaved.
        /// </remarks>
        private void buttonOk_MouseLeave(object sender, System.EventArgs e)
        {
            //顯示Ok按鈕上滑鼠移出的影像
            skinDialog.AddSkin((Button)sender, GalviVik.Skin.SkinImage.Type.Normal);
        }

        /// <remarks>
        /// This event is raised when the buttonOk is mouse downed.
        /// </remarks>
        private void buttonOk_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //顯示Ok按鈕上滑鼠按下的影像
            skinDialog.AddSkin((Button)sender, GalviVik.Skin.SkinImage.Type.Click);
        }
        #endregion

        #region ButtonCancel
        /// <remarks>
        /// This event is raised when the ButtonCancel is mouse downed.
        /// </remarks>
        private void buttonCancel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //顯示Cancel按鈕上滑鼠按下的影像
            skinDialog.AddSkin((Button)sender, GalviVik.Skin.SkinImage.Type.Click);
        }

        /// <remarks>
        /// This event is raised when the ButtonCancel is rised.
        /// </remarks>
        private void buttonCancel_MouseEnter(object sender, System.EventArgs e)
        {
            //顯示Cancel按鈕上滑鼠移入的影像
            skinDialog.AddSkin((Button)sender, GalviVik.Skin.SkinImage.Type.Hover);
        }

        /// <remarks>
        /// This event is raised when the ButtonCancel is leaved.
        /// </remarks>
        private void buttonCancel_MouseLeave(object sender, System.EventArgs e)
        {
            //顯示Cancel按鈕上滑鼠移出的影像
            skinDialog.AddSkin((Button)sender, GalviVik.Skin.SkinImage.Type.Normal);
        }
        #endregion

        /// <summary>
        /// Runs before DialogResult is set to Cancel, from both a Cancel click and the Escape key.
        /// </summary>
        protected virtual void CancelChanges()
        {}

        protected virtual void SaveChanges()
        {}

        protected virtual void LoadDetails()
        {}

        /// <summary>
        /// The default accepts everything, so Ok closes the dialog unless a subclass rejects the
        /// values.
        /// </summary>
        protected virtual bool ValidateValues()
        {
            return true; 
        }


        /// <remarks>
        /// This event is raised when the ButtonCancel is clicked.
        /// </remarks>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            CancelChanges();
            // On a form shown with ShowDialog, setting DialogResult closes it. The sender and args
            // are unused, which lets the Escape path pass nulls.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <remarks>
        /// This event is raised when the ButtonOk is clicked.
        /// </remarks>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            //保存Dialog中的資料
            if (ValidateValues())
            {
                // Changes are saved only after validation passes. On failure, DialogResult is set
                // to None, which keeps a modal dialog open.
                SaveChanges();
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
                this.DialogResult=DialogResult.None;

        }

        /// <remarks>
        /// This method is used to load the correct image onto a picturebox 
        /// </remarks>
        private void ProcessedLayer(PictureBox aLayer)
        {
            //處理圖層的呈現
			aLayer.Image = skinDialog.GetBitmap(aLayer.Name);
			// When no bitmap exists for this name, the box keeps its designer size. Otherwise it
			// takes the bitmap's size: for example, a 5-pixel-wide side image makes the left layer
			// 5 wide, and the Fill-docked center takes the remaining width.
			if(aLayer.Image != null)
			{
				aLayer.Height = aLayer.Image.Height;
				aLayer.Width = aLayer.Image.Width;
			}  			
			// Looks up the same name a second time and also uses the result as the background.
			aLayer.BackgroundImage = skinDialog.GetBitmap(aLayer.Name);
        }

		/// <remarks>
		/// This method is used to set the color of the background label according to the
		/// Layer22_CenterPicture
		/// </remarks>
		protected void ProcessedLabel(Label aLabel)
		{
			//Get the background of the layer22 :that will be account to 
			//get the color of the background settings for the individual textboxes.
			Bitmap pic = skinDialog.GetBitmap(this.Layer22_CenterPanel.Name);
			// Samples pixel (1,1) of the center bitmap, so that bitmap must be at least 2 pixels
			// wide and high. With no center bitmap, the label keeps its color.
			if(pic != null)
				aLabel.BackColor= pic.GetPixel(1,1);
		}

		/// <remarks>
		/// Load the Skin information.
		/// </remarks>
		protected virtual void SkinInitialize()
		{
            // The path is the executable's directory plus skin\standard\dialog\, with GetFullPath
            // normalizing it.
            skinDialog.Load(Path.GetFullPath(Path.GetDirectoryName(Application.ExecutablePath) + "\\skin\\standard\\dialog\\"));
			ProcessedLayer(this.Layer11_LeftPicture);
			ProcessedLayer(this.Layer21_LeftPicture);
			ProcessedLayer(this.Layer31_LeftPicture);

			ProcessedLayer(this.Layer13_RightPicture);
			ProcessedLayer(this.Layer22_CenterPanel);
			ProcessedLayer(this.Layer23_RightPicture);

			ProcessedLayer(this.Layer12_CenterPicture);
			ProcessedLayer(this.Layer32_CenterPicture);
			ProcessedLayer(this.Layer33_RightPicture);

			// Only the hidden plain buttons are skinned; the ColorButtons keep their designer
			// colors.
			skinDialog.InitializeControl(this.buttonOk);
			skinDialog.InitializeControl(this.buttonCancel);

			// Runs last, so the buttons are placed using their sizes after InitializeControl.
			SetButtonPosition();
		}

		/// <remarks>
		/// ：The locations of Ok and Cancel buttons.
		/// </remarks>
        protected virtual void SetButtonPosition()
        {
            // Places the button 30 pixels in from the form's outer right edge. For example, with
            // Width 392 and a 72-wide button, Left = 392 - 30 - 72 = 290.
            this.buttonOk.Left = (this.Width-30) - this.buttonOk.Width;
            this.buttonOk.Top = 10;

            this.buttonCancel.Left = this.buttonOk.Left;
            // Cancel sits 10 pixels below Ok: with a 24-high Ok, Top = 10 + 24 + 10 = 44. Only the
            // plain buttons move; the ColorButtons keep their designer spots.
            this.buttonCancel.Top = 10 + this.buttonOk.Height + 10;
        }
        #endregion

        /// <summary>
        /// Exposes the visible Ok button, as opposed to the hidden one returned by BtnOk.
        /// </summary>
        public ColorButton.ColorButton ColorButtonOk
        {
            get { return colorButtonOk; }
        }

        protected virtual void SetBackColor()
        {
        }

        /// <summary>
        /// Subclasses read this in their SetBackColor overrides; override it to change that shared
        /// color.
        /// </summary>
        protected virtual Color GetDefaultBackColor()
        {            
            return Color.White;
        }

        private void BaseDialogForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape before the focused control does, and routes it
            // through the same Cancel path.
            if (e.KeyCode == Keys.Escape)
                buttonCancel_Click(null, null);
        }
	}
}
