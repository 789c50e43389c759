using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DrawTools
{
	/// <summary>
	/// Edits a picture's tolerance colours: the colours between the darker (LowerColor) and the
	/// lighter (UpperColor) one are drawn transparent. In real-time mode each change goes straight
	/// to the picture and is undone on cancel.
	/// </summary>
	public class ToleranceColorsDlg : BaseDlgForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnLowerColor;
		private System.Windows.Forms.Button btnUpperColor;
		private System.Windows.Forms.ColorDialog colorDlg;
		private System.ComponentModel.IContainer components = null;

		private PictureProperties pictureProperties = null;
		/// <summary>
		/// Colours chosen in this dialog; without RealTimeChanges they are written in SaveDetails.
		/// </summary>
		private Color lowerColor = Color.Empty;
		private Color upperColor = Color.Empty;
		private Color oldLowerColor = Color.Empty;
		private Color oldUpperColor = Color.Empty;
		private bool modifiedData = false;

		public ToleranceColorsDlg()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
				if (colorDlg != null)
				{
					// colorDlg is created without a container, so components does not release it.
					colorDlg.Dispose();
					colorDlg = null;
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
			this.btnLowerColor = new System.Windows.Forms.Button();
			this.btnUpperColor = new System.Windows.Forms.Button();
			this.colorDlg = new System.Windows.Forms.ColorDialog();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 1;
			this.label1.Text = "Darker Color";
			// 
			// btnLowerColor
			// 
			this.btnLowerColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnLowerColor.Location = new System.Drawing.Point(112, 12);
			this.btnLowerColor.Name = "btnLowerColor";
			this.btnLowerColor.Size = new System.Drawing.Size(40, 21);
			this.btnLowerColor.TabIndex = 2;
			this.btnLowerColor.Click += new System.EventHandler(this.btnLowerColor_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.TabIndex = 3;
			this.label2.Text = "Lighter Color";
			// 
			// btnUpperColor
			// 
			this.btnUpperColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnUpperColor.Location = new System.Drawing.Point(112, 44);
			this.btnUpperColor.Name = "btnUpperColor";
			this.btnUpperColor.Size = new System.Drawing.Size(40, 21);
			this.btnUpperColor.TabIndex = 4;
			this.btnUpperColor.Click += new System.EventHandler(this.btnUpperColor_Click);
			// 
			// ToleranceColorsDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 181);
			this.Controls.Add(this.btnUpperColor);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnLowerColor);
			this.Controls.Add(this.label1);
			this.Name = "ToleranceColorsDlg";
			this.Text = "Tolerance Colors";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.btnLowerColor, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.btnUpperColor, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		protected override void LoadDetails()
		{
			// PropValue is cast to Color; a value of another type throws InvalidCastException.
			lowerColor = (Color)pictureProperties.LowerColor.PropValue;
			upperColor = (Color)pictureProperties.UpperColor.PropValue;
			btnLowerColor.BackColor = lowerColor;
			btnUpperColor.BackColor = upperColor;
		}

		protected override void SaveDetails()
		{
			// In real-time mode the click handlers have already written both colours.
			if (Settings.RealTimeChanges) return;
			pictureProperties.LowerColor.PropValue = lowerColor;
			pictureProperties.UpperColor.PropValue = upperColor;
		}

		public bool Execute(PictureProperties apictureProperties)
		{
			// Must be set before LoadDetails and the click handlers, which all read or write it.
			pictureProperties = apictureProperties;

			if (Settings.RealTimeChanges)
			{
				// Copies taken before any live edit so Cancel can restore them.
				oldLowerColor = (Color)pictureProperties.LowerColor.PropValue;
				oldUpperColor = (Color)pictureProperties.UpperColor.PropValue;
			}

			LoadDetails();
			SetFormPosition();

			// Any result other than OK, such as closing the window, counts as cancel.
			if (ShowDialog() == DialogResult.OK)
				return true;
			else
			{
				if (Settings.RealTimeChanges)
				{ //undo any changes
					// Both colours are restored even if only one was edited live.
					pictureProperties.LowerColor.PropValue = oldLowerColor;
					pictureProperties.UpperColor.PropValue = oldUpperColor;
					// Redraw only if a live edit actually changed the picture.
					if (modifiedData) pictureProperties.RefreshDrawArea();
				}
				return false;
			}
		}

		private void btnLowerColor_Click(object sender, EventArgs e)
		{
			colorDlg.Color = lowerColor;
			// Cancelling the picker leaves the stored colour, the button and the picture
			// unchanged.
			if (colorDlg.ShowDialog() != DialogResult.OK) return;

			lowerColor = colorDlg.Color;
			btnLowerColor.BackColor = lowerColor;
			// Without real-time mode the picture is left alone until SaveDetails.
			if (!Settings.RealTimeChanges) return;

			pictureProperties.LowerColor.PropValue = lowerColor;
			pictureProperties.RefreshDrawArea();
			// Tells Execute that a cancel must redraw the restored colours.
			modifiedData = true;
		}

		private void btnUpperColor_Click(object sender, EventArgs e)
		{
			colorDlg.Color = upperColor;
			if (colorDlg.ShowDialog() != DialogResult.OK) return;

			upperColor = colorDlg.Color;
			btnUpperColor.BackColor = upperColor;
			if (!Settings.RealTimeChanges) return;

			pictureProperties.UpperColor.PropValue = upperColor;
			pictureProperties.RefreshDrawArea();
			modifiedData = true;
		}
	}
}
