/*
 * Edits a Hatch brush through a style combo and two colour buttons. LoadDetails fills the combo
 * and copies the brush's style and colours into the controls and the foreColor and backColor
 * fields. With Settings.RealTimeChanges, each handler writes its change straight into FLineBrush
 * and calls LiveChange. Otherwise choices wait in the combo and fields until SaveDetails copies
 * them into the brush.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace DrawTools
{
	/// <summary>
	/// Edits a Hatch brush: hatch style, fore colour and back colour. The colours are picked with
	/// the Hatch's own colour dialogs, so their custom colours stay with the brush.
	/// </summary>
	public class BrushHatchDlg : BaseBrushDlg
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbHatchStyle;
		private System.Windows.Forms.Button btnForeColor;
		private System.Windows.Forms.Button btnBackColor;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Colours chosen in this dialog; without RealTimeChanges they reach the brush in
		/// SaveDetails.
		/// </summary>
		private Color foreColor;
		private Color backColor;

		public BrushHatchDlg()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cbHatchStyle = new System.Windows.Forms.ComboBox();
			this.btnForeColor = new System.Windows.Forms.Button();
			this.btnBackColor = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 1;
			this.label1.Text = "Hatch Style";
			// 
			// cbHatchStyle
			// 
			this.cbHatchStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbHatchStyle.Location = new System.Drawing.Point(112, 13);
			this.cbHatchStyle.Name = "cbHatchStyle";
			this.cbHatchStyle.Size = new System.Drawing.Size(160, 21);
			this.cbHatchStyle.TabIndex = 2;
			this.cbHatchStyle.SelectedIndexChanged += new System.EventHandler(this.cbHatchStyle_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.TabIndex = 3;
			this.label2.Text = "Fore Color";
			// 
			// btnForeColor
			// 
			this.btnForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnForeColor.Location = new System.Drawing.Point(112, 44);
			this.btnForeColor.Name = "btnForeColor";
			this.btnForeColor.Size = new System.Drawing.Size(40, 21);
			this.btnForeColor.TabIndex = 4;
			this.btnForeColor.Click += new System.EventHandler(this.btnForeColor_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 80);
			this.label3.Name = "label3";
			this.label3.TabIndex = 5;
			this.label3.Text = "Back Color";
			// 
			// btnBackColor
			// 
			this.btnBackColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnBackColor.Location = new System.Drawing.Point(112, 76);
			this.btnBackColor.Name = "btnBackColor";
			this.btnBackColor.Size = new System.Drawing.Size(40, 21);
			this.btnBackColor.TabIndex = 6;
			this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
			// 
			// BrushHatchDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 181);
			this.Controls.Add(this.btnBackColor);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnForeColor);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbHatchStyle);
			this.Controls.Add(this.label1);
			this.Name = "BrushHatchDlg";
			this.Text = "Hatch Brush";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.cbHatchStyle, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.btnForeColor, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.btnBackColor, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Returns a new Hatch filled from brushFrom by Assign, not brushFrom itself.
		/// </summary>
		protected override BrushExt CreateOldBrush(BrushExt brushFrom)
		{
			Hatch hatch = new Hatch();
			hatch.Assign(brushFrom);
			return hatch;
		}

		protected override void LoadDetails()
		{
			// The cast means this dialog only works on a Hatch; any other brush type throws
			// InvalidCastException here.
			Hatch hatch = (Hatch)FLineBrush;

			cbHatchStyle.Items.Clear();
			// HatchStyle has several names for one value (Min, Max, LargeGrid), so each value is
			// listed once.
			Array hatchStyles = Enum.GetValues(typeof(HatchStyle));
			for (int i = 0; i < hatchStyles.Length; i++)
				if (!cbHatchStyle.Items.Contains(hatchStyles.GetValue(i)))
					cbHatchStyle.Items.Add(hatchStyles.GetValue(i));
			// Setting SelectedItem raises SelectedIndexChanged; the handler writes to the brush
			// only when inLoading is false.
			cbHatchStyle.SelectedItem = hatch.LineHatchStyle;

			// The colours are kept in fields so that, without real-time changes, the brush stays
			// untouched until SaveDetails.
			foreColor = hatch.ForeColor;
			backColor = hatch.BackColor;
			btnForeColor.BackColor = foreColor;
			btnBackColor.BackColor = backColor;
		}

		protected override void SaveDetails()
		{
			// In real-time mode the handlers have already written every choice to the brush, so
			// nothing is left to copy.
			if (Settings.RealTimeChanges) return;
			Hatch hatch = (Hatch)FLineBrush;
			hatch.LineHatchStyle = (HatchStyle)cbHatchStyle.SelectedItem;
			hatch.ForeColor = foreColor;
			hatch.BackColor = backColor;
		}

		private void cbHatchStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (inLoading) return;
			if (!Settings.RealTimeChanges) return;

			((Hatch)FLineBrush).LineHatchStyle = (HatchStyle)cbHatchStyle.SelectedItem;
			LiveChange();
		}

		private void btnForeColor_Click(object sender, System.EventArgs e)
		{
			Hatch hatch = (Hatch)FLineBrush;
			// The picker starts from the colour chosen so far in this dialog, which can differ
			// from the brush's colour before SaveDetails.
			hatch.ColorForeDlg.Color = foreColor;
			// Cancelling the picker leaves foreColor, the button and the brush unchanged.
			if (hatch.ColorForeDlg.ShowDialog() != DialogResult.OK) return;

			foreColor = hatch.ColorForeDlg.Color;
			// The button shows the pending colour in both modes, even when the brush does not get
			// it until SaveDetails.
			btnForeColor.BackColor = foreColor;
			if (!Settings.RealTimeChanges) return;

			hatch.ForeColor = foreColor;
			LiveChange();
		}

		private void btnBackColor_Click(object sender, System.EventArgs e)
		{
			Hatch hatch = (Hatch)FLineBrush;
			hatch.ColorBackDlg.Color = backColor;
			// Same flow as the fore colour, using the Hatch's separate back-colour dialog.
			if (hatch.ColorBackDlg.ShowDialog() != DialogResult.OK) return;

			backColor = hatch.ColorBackDlg.Color;
			btnBackColor.BackColor = backColor;
			if (!Settings.RealTimeChanges) return;

			hatch.BackColor = backColor;
			LiveChange();
		}
	}
}
