/*
 * Edits a LinearGradient brush through two colour buttons and a gradient-mode combo. LoadDetails
 * copies the brush's colours into color1, color2 and the button backgrounds, and lists every
 * LinearGradientMode value. With Settings.RealTimeChanges, each handler writes its change into
 * FLineBrush at once and calls LiveChange. Otherwise the choices are copied into the brush only in
 * SaveDetails. Both colour buttons share the single colorDlg.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace DrawTools
{
	/// <summary>
	/// Edits a LinearGradient brush: the two gradient colours and the gradient direction.
	/// </summary>
	public class BrushLinearGradientDlg : BaseBrushDlg
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnColor1;
		private System.Windows.Forms.Button btnColor2;
		private System.Windows.Forms.ComboBox cbGradientMode;
		private System.Windows.Forms.ColorDialog colorDlg;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Colours chosen in this dialog; without RealTimeChanges they reach the brush in
		/// SaveDetails.
		/// </summary>
		private Color color1;
		private Color color2;

		public BrushLinearGradientDlg()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
				// colorDlg is never added to components, so it is disposed here by itself and the
				// field is cleared.
				if (colorDlg != null)
				{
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
			this.label3 = new System.Windows.Forms.Label();
			this.btnColor1 = new System.Windows.Forms.Button();
			this.btnColor2 = new System.Windows.Forms.Button();
			this.cbGradientMode = new System.Windows.Forms.ComboBox();
			this.colorDlg = new System.Windows.Forms.ColorDialog();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 1;
			this.label1.Text = "Color 1";
			// 
			// btnColor1
			// 
			this.btnColor1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnColor1.Location = new System.Drawing.Point(112, 12);
			this.btnColor1.Name = "btnColor1";
			this.btnColor1.Size = new System.Drawing.Size(40, 21);
			this.btnColor1.TabIndex = 2;
			this.btnColor1.Click += new System.EventHandler(this.btnColor1_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.TabIndex = 3;
			this.label2.Text = "Color 2";
			// 
			// btnColor2
			// 
			this.btnColor2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnColor2.Location = new System.Drawing.Point(112, 44);
			this.btnColor2.Name = "btnColor2";
			this.btnColor2.Size = new System.Drawing.Size(40, 21);
			this.btnColor2.TabIndex = 4;
			this.btnColor2.Click += new System.EventHandler(this.btnColor2_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 80);
			this.label3.Name = "label3";
			this.label3.TabIndex = 5;
			this.label3.Text = "Gradient Mode";
			// 
			// cbGradientMode
			// 
			this.cbGradientMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbGradientMode.Location = new System.Drawing.Point(112, 77);
			this.cbGradientMode.Name = "cbGradientMode";
			this.cbGradientMode.Size = new System.Drawing.Size(160, 21);
			this.cbGradientMode.TabIndex = 6;
			this.cbGradientMode.SelectedIndexChanged += new System.EventHandler(this.cbGradientMode_SelectedIndexChanged);
			// 
			// BrushLinearGradientDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 181);
			this.Controls.Add(this.cbGradientMode);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnColor2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnColor1);
			this.Controls.Add(this.label1);
			this.Name = "BrushLinearGradientDlg";
			this.Text = "Linear Gradient Brush";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.btnColor1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.btnColor2, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.cbGradientMode, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		protected override BrushExt CreateOldBrush(BrushExt brushFrom)
		{
			// Builds a new LinearGradient filled from brushFrom by Assign rather than returning
			// brushFrom.
			LinearGradient linearGradient = new LinearGradient();
			linearGradient.Assign(brushFrom);
			return linearGradient;
		}

		protected override void LoadDetails()
		{
			// The cast means this dialog expects a LinearGradient; any other brush type throws
			// InvalidCastException.
			LinearGradient linearGradient = (LinearGradient)FLineBrush;

			color1 = linearGradient.Color1;
			color2 = linearGradient.Color2;
			btnColor1.BackColor = color1;
			btnColor2.BackColor = color2;

			cbGradientMode.Items.Clear();
			Array gradientModes = Enum.GetValues(typeof(LinearGradientMode));
			for (int i = 0; i < gradientModes.Length; i++)
				cbGradientMode.Items.Add(gradientModes.GetValue(i));
			// Selecting the item raises SelectedIndexChanged, which changes the brush only when
			// inLoading is false.
			cbGradientMode.SelectedItem = linearGradient.GradientMode;
		}

		protected override void SaveDetails()
		{
			// In real-time mode each handler has already written its value, so this returns
			// without copying.
			if (Settings.RealTimeChanges) return;
			LinearGradient linearGradient = (LinearGradient)FLineBrush;
			linearGradient.Color1 = color1;
			linearGradient.Color2 = color2;
			linearGradient.GradientMode = (LinearGradientMode)cbGradientMode.SelectedItem;
		}

		private void btnColor1_Click(object sender, System.EventArgs e)
		{
			// The shared dialog is primed with color1 on every open, so it never shows the colour
			// left over from the other button.
			colorDlg.Color = color1;
			// Cancelling the picker leaves color1, the button and the brush as they were.
			if (colorDlg.ShowDialog() != DialogResult.OK) return;

			color1 = colorDlg.Color;
			btnColor1.BackColor = color1;
			if (!Settings.RealTimeChanges) return;

			((LinearGradient)FLineBrush).Color1 = color1;
			LiveChange();
		}

		private void btnColor2_Click(object sender, System.EventArgs e)
		{
			// Primed with color2 for the same reason as color1 above.
			colorDlg.Color = color2;
			if (colorDlg.ShowDialog() != DialogResult.OK) return;

			color2 = colorDlg.Color;
			btnColor2.BackColor = color2;
			if (!Settings.RealTimeChanges) return;

			((LinearGradient)FLineBrush).Color2 = color2;
			LiveChange();
		}

		private void cbGradientMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skipped while inLoading is set, so filling the list does not write a mode into the
			// brush.
			if (inLoading) return;
			if (!Settings.RealTimeChanges) return;

			((LinearGradient)FLineBrush).GradientMode = (LinearGradientMode)cbGradientMode.SelectedItem;
			LiveChange();
		}
	}
}
