using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace DrawTools
{
	/// <summary>
	/// Edits a Texture brush: the image picked from a file and the wrap mode. The image button
	/// shows the current image.
	/// </summary>
	public class BrushTextureDlg : BaseBrushDlg
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnImage;
		private System.Windows.Forms.ComboBox cbWrapMode;
		private System.Windows.Forms.OpenFileDialog openFileDlg;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Image picked without RealTimeChanges; it goes to the brush in SaveDetails and is
		/// released if the dialog is cancelled.
		/// </summary>
		private Image newImage = null;

		public BrushTextureDlg()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
				if (openFileDlg != null)
				{
					openFileDlg.Dispose();
					openFileDlg = null;
				}
				if (newImage != null)
				{
					newImage.Dispose();
					newImage = null;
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnImage = new System.Windows.Forms.Button();
			this.cbWrapMode = new System.Windows.Forms.ComboBox();
			this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 1;
			this.label1.Text = "Image";
			// 
			// btnImage
			// 
			this.btnImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnImage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnImage.Location = new System.Drawing.Point(112, 12);
			this.btnImage.Name = "btnImage";
			this.btnImage.Size = new System.Drawing.Size(40, 21);
			this.btnImage.TabIndex = 2;
			this.btnImage.Text = "...";
			this.btnImage.Click += new System.EventHandler(this.btnImage_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.TabIndex = 3;
			this.label2.Text = "Wrap Mode";
			// 
			// cbWrapMode
			// 
			this.cbWrapMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbWrapMode.Location = new System.Drawing.Point(112, 45);
			this.cbWrapMode.Name = "cbWrapMode";
			this.cbWrapMode.Size = new System.Drawing.Size(160, 21);
			this.cbWrapMode.TabIndex = 4;
			this.cbWrapMode.SelectedIndexChanged += new System.EventHandler(this.cbWrapMode_SelectedIndexChanged);
			// 
			// openFileDlg
			// 
			this.openFileDlg.Filter = "Images|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.tiff|All files (*.*)|*.*";
			this.openFileDlg.Title = "Texture Image";
			// 
			// BrushTextureDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 181);
			this.Controls.Add(this.cbWrapMode);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnImage);
			this.Controls.Add(this.label1);
			this.Name = "BrushTextureDlg";
			this.Text = "Texture Brush";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.btnImage, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.cbWrapMode, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		protected override BrushExt CreateOldBrush(BrushExt brushFrom)
		{
			Texture texture = new Texture();
			texture.Assign(brushFrom);
			return texture;
		}

		protected override void LoadDetails()
		{
			Texture texture = (Texture)FLineBrush;

			// An image picked in a cancelled opening was never given to the brush.
			if (newImage != null)
			{
				newImage.Dispose();
				newImage = null;
			}
			btnImage.BackgroundImage = texture.LineImage;

			cbWrapMode.Items.Clear();
			Array wrapModes = Enum.GetValues(typeof(WrapMode));
			for (int i = 0; i < wrapModes.Length; i++)
				cbWrapMode.Items.Add(wrapModes.GetValue(i));
			cbWrapMode.SelectedItem = texture.LineWrapMode;
		}

		protected override void SaveDetails()
		{
			// In real-time mode the change handlers have already written these values.
			if (Settings.RealTimeChanges) return;
			Texture texture = (Texture)FLineBrush;
			if (newImage != null)
			{
				if (texture.LineImage != null) texture.LineImage.Dispose();
				texture.LineImage = newImage;
				newImage = null;
			}
			texture.LineWrapMode = (WrapMode)cbWrapMode.SelectedItem;
		}

		private void btnImage_Click(object sender, System.EventArgs e)
		{
			if (openFileDlg.ShowDialog() != DialogResult.OK) return;

			// Copied into a new bitmap, so the file is not kept open while the brush uses it.
			Image image;
			using (Stream stream = File.OpenRead(openFileDlg.FileName))
			using (Image fileImage = Image.FromStream(stream))
				image = new Bitmap(fileImage);
			btnImage.BackgroundImage = image;

			if (Settings.RealTimeChanges)
			{
				// The brush's previous image is not needed for Cancel: oldBrush holds a copy.
				Texture texture = (Texture)FLineBrush;
				if (texture.LineImage != null) texture.LineImage.Dispose();
				texture.LineImage = image;
				LiveChange();
			}
			else
			{
				if (newImage != null) newImage.Dispose();
				newImage = image;
			}
		}

		private void cbWrapMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (inLoading) return;
			if (!Settings.RealTimeChanges) return;

			((Texture)FLineBrush).LineWrapMode = (WrapMode)cbWrapMode.SelectedItem;
			LiveChange();
		}
	}
}
