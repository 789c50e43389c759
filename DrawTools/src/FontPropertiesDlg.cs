/*
 * Edits a TextProperties object through a font dialog that lists the installed font families, the
 * styles each family supports, preset sizes and strikeout/underline effects. Execute pushes the
 * current values into the controls with inLoading set, so the change handlers skip their work, and
 * then shows the dialog modally. When Settings.RealTimeChanges is on, each handler writes its
 * change straight into textProperties and redraws, and a cancel copies back a snapshot taken
 * before loading. When it is off, the controls only change the dialog itself and SaveDetails
 * copies them into textProperties. Typing in the font box is debounced by timer1, which then
 * selects a matching family.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Text;

namespace DrawTools
{
	/// <summary>
	/// Font properties dialog.
	/// </summary>
	public class FontPropertiesDlg : BaseDlgForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox lbFonts;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListBox lbStyles;
		private System.Windows.Forms.TextBox tbFont;
		private System.Windows.Forms.TextBox tbStyle;
		private System.Windows.Forms.CheckBox cbStrikeout;
		private System.Windows.Forms.CheckBox cbUnderline;
		private System.Windows.Forms.ListBox lbSizes;
		private System.Windows.Forms.NumericUpDown tbSizes;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.GroupBox gbSample;
		private System.Windows.Forms.Panel panelSample;
		private System.Windows.Forms.Label lbSample;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The object being edited, set by Execute; every handler and SaveDetails write into it.
		/// </summary>
		private TextProperties	textProperties = null;
		/// <summary>
		/// Snapshot of the values before editing, created only in real-time mode and owned by this
		/// dialog, which disposes it.
		/// </summary>
		private TextProperties	oldTextProperties = null;
		/// <summary>
		/// True while values are pushed into controls; handlers that check it return early so
		/// loading does not write back into textProperties.
		/// </summary>
		private bool			inLoading = false;
		/// <summary>
		/// Set by every real-time handler; on cancel it decides whether the draw area must be
		/// redrawn after the snapshot is restored.
		/// </summary>
		private bool			modifiedData = false;

		public FontPropertiesDlg()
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
				if(components != null)
					components.Dispose();
			}

			// The snapshot is released even when disposing is false, and nulled so a second
			// Dispose does not release it twice.
			if (oldTextProperties != null)
			{
				oldTextProperties.Dispose();
				oldTextProperties = null;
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
			components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lbFonts = new System.Windows.Forms.ListBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbUnderline = new System.Windows.Forms.CheckBox();
			this.cbStrikeout = new System.Windows.Forms.CheckBox();
			this.tbFont = new System.Windows.Forms.TextBox();
			this.tbStyle = new System.Windows.Forms.TextBox();
			this.lbStyles = new System.Windows.Forms.ListBox();
			this.lbSizes = new System.Windows.Forms.ListBox();
			this.tbSizes = new System.Windows.Forms.NumericUpDown();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.gbSample = new System.Windows.Forms.GroupBox();
			this.panelSample = new System.Windows.Forms.Panel();
			this.lbSample = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbSizes)).BeginInit();
			this.gbSample.SuspendLayout();
			this.panelSample.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(30, 16);
			this.label1.TabIndex = 101;
			this.label1.Text = "Font:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(200, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.TabIndex = 102;
			this.label2.Text = "Font style:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(312, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 16);
			this.label3.TabIndex = 103;
			this.label3.Text = "Size:";
			// 
			// lbFonts
			// 
			this.lbFonts.Location = new System.Drawing.Point(16, 64);
			this.lbFonts.Name = "lbFonts";
			this.lbFonts.Size = new System.Drawing.Size(176, 160);
			this.lbFonts.TabIndex = 104;
			this.lbFonts.SelectedIndexChanged += new System.EventHandler(this.lbFonts_SelectedIndexChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbUnderline);
			this.groupBox1.Controls.Add(this.cbStrikeout);
			this.groupBox1.Location = new System.Drawing.Point(16, 232);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(168, 96);
			this.groupBox1.TabIndex = 105;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Effects";
			// 
			// cbUnderline
			// 
			this.cbUnderline.Location = new System.Drawing.Point(16, 56);
			this.cbUnderline.Name = "cbUnderline";
			this.cbUnderline.TabIndex = 1;
			this.cbUnderline.Text = "Underline";
			this.cbUnderline.CheckedChanged += new System.EventHandler(this.cbUnderline_CheckedChanged);
			// 
			// cbStrikeout
			// 
			this.cbStrikeout.Location = new System.Drawing.Point(16, 24);
			this.cbStrikeout.Name = "cbStrikeout";
			this.cbStrikeout.TabIndex = 0;
			this.cbStrikeout.Text = "Strikeout";
			this.cbStrikeout.CheckedChanged += new System.EventHandler(this.cbStrikeout_CheckedChanged);
			// 
			// tbFont
			// 
			this.tbFont.Location = new System.Drawing.Point(16, 40);
			this.tbFont.Name = "tbFont";
			this.tbFont.Size = new System.Drawing.Size(176, 20);
			this.tbFont.TabIndex = 106;
			this.tbFont.Text = "";
			this.tbFont.TextChanged += new System.EventHandler(this.tbFont_TextChanged);
			// 
			// tbStyle
			// 
			this.tbStyle.Location = new System.Drawing.Point(200, 40);
			this.tbStyle.Name = "tbStyle";
			this.tbStyle.ReadOnly = true;
			this.tbStyle.Size = new System.Drawing.Size(104, 20);
			this.tbStyle.TabIndex = 107;
			this.tbStyle.Text = "textBox2";
			// 
			// lbStyles
			// 
			this.lbStyles.Location = new System.Drawing.Point(200, 64);
			this.lbStyles.Name = "lbStyles";
			this.lbStyles.Size = new System.Drawing.Size(104, 160);
			this.lbStyles.TabIndex = 108;
			this.lbStyles.SelectedIndexChanged += new System.EventHandler(this.lbStyles_SelectedIndexChanged);
			// 
			// lbSizes
			// 
			this.lbSizes.Location = new System.Drawing.Point(312, 64);
			this.lbSizes.Name = "lbSizes";
			this.lbSizes.Size = new System.Drawing.Size(100, 160);
			this.lbSizes.TabIndex = 110;
			this.lbSizes.SelectedIndexChanged += new System.EventHandler(this.lbSizes_SelectedIndexChanged);
			// 
			// tbSizes
			// 
			this.tbSizes.DecimalPlaces = 2;
			this.tbSizes.Location = new System.Drawing.Point(312, 40);
			this.tbSizes.Name = "tbSizes";
			this.tbSizes.Size = new System.Drawing.Size(100, 20);
			this.tbSizes.TabIndex = 111;
			this.tbSizes.ValueChanged += new System.EventHandler(this.tbSizes_ValueChanged);
			this.tbSizes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbSizes_KeyUp);
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// gbSample
			// 
			this.gbSample.Controls.Add(this.panelSample);
			this.gbSample.Location = new System.Drawing.Point(192, 232);
			this.gbSample.Name = "gbSample";
			this.gbSample.Size = new System.Drawing.Size(216, 96);
			this.gbSample.TabIndex = 112;
			this.gbSample.TabStop = false;
			this.gbSample.Text = "Sample";
			// 
			// panelSample
			// 
			this.panelSample.AutoScroll = true;
			this.panelSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelSample.Controls.Add(this.lbSample);
			this.panelSample.Location = new System.Drawing.Point(8, 24);
			this.panelSample.Name = "panelSample";
			this.panelSample.Size = new System.Drawing.Size(200, 64);
			this.panelSample.TabIndex = 0;
			// 
			// lbSample
			// 
			this.lbSample.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbSample.Location = new System.Drawing.Point(0, 0);
			this.lbSample.Name = "lbSample";
			this.lbSample.Size = new System.Drawing.Size(196, 60);
			this.lbSample.TabIndex = 0;
			this.lbSample.Text = "AaBbYyZz 12345";
			this.lbSample.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// FontPropertiesDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(418, 384);
			this.Controls.Add(this.gbSample);
			this.Controls.Add(this.tbSizes);
			this.Controls.Add(this.lbSizes);
			this.Controls.Add(this.lbStyles);
			this.Controls.Add(this.tbStyle);
			this.Controls.Add(this.tbFont);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lbFonts);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "FontPropertiesDlg";
			this.Text = "Font";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.lbFonts, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.tbFont, 0);
			this.Controls.SetChildIndex(this.tbStyle, 0);
			this.Controls.SetChildIndex(this.lbStyles, 0);
			this.Controls.SetChildIndex(this.lbSizes, 0);
			this.Controls.SetChildIndex(this.tbSizes, 0);
			this.Controls.SetChildIndex(this.gbSample, 0);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbSizes)).EndInit();
			this.gbSample.ResumeLayout(false);
			this.panelSample.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Rebuilds the style list with only the styles the family reports as available, then
		/// selects the first entry.
		/// </summary>
		private	void FillStylesList(string fontName)
		{
			FontStyle	myStyle = FontStyle.Regular;
			lbStyles.Items.Clear();

			FontFamily	ff = new FontFamily(fontName);

			myStyle = FontStyle.Regular;
			if (ff.IsStyleAvailable(myStyle) == true)
				lbStyles.Items.Add("Regular");

			myStyle = FontStyle.Italic;
			if (ff.IsStyleAvailable(myStyle) == true)
				lbStyles.Items.Add("Italic");

			myStyle = FontStyle.Bold;
			if (ff.IsStyleAvailable(myStyle) == true)
				lbStyles.Items.Add("Bold");

			// myStyle still holds Bold here, so this tests Bold|Italic.
			myStyle |= FontStyle.Italic;
			if (ff.IsStyleAvailable(myStyle) == true)
				lbStyles.Items.Add("Bold Italic");

			// Saves and restores the flag, so a call from LoadDetails leaves inLoading true while
			// a call from the font list handler puts it back to false.
			bool	wasInLoading = inLoading;
			inLoading = true;
			lbStyles.SelectedIndex = 0;
			if (wasInLoading == false)
				inLoading = false;

			ff.Dispose();
			ff = null;
		}

		private void RefreshSampleText()
		{
			lbSample.Font = textProperties.GetRefreshFont();
		}

		protected override void LoadDetails()
		{
			// Load common details
			base.LoadDetails();

			cbStrikeout.Checked = (bool)textProperties.StrikeOut.PropValue;
			cbUnderline.Checked = (bool)textProperties.Underline.PropValue;

			tbFont.Text = ((Font)textProperties.TextFont.PropValue).Name;
			FillStylesList(tbFont.Text);
			// Starts from the first available style, then overrides it from the Bold/Italic flags;
			// with both true only the combined entry is chosen.
			tbStyle.Text = lbStyles.Items[0].ToString();
			lbStyles.SelectedIndex = 0;
			if (((bool)textProperties.Bold.PropValue == true)&&((bool)textProperties.Italic.PropValue == true))
			{
				tbStyle.Text = "Bold Italic";
				lbStyles.SelectedItem = "Bold Italic";
			}
			else
			{
				if ((bool)textProperties.Bold.PropValue == true)
				{
					tbStyle.Text = "Bold";
					lbStyles.SelectedItem = "Bold";
				}
				if ((bool)textProperties.Italic.PropValue == true)
				{
					tbStyle.Text = "Italic";
					lbStyles.SelectedItem = "Italic";
				}
			}
			// NumericUpDown rejects a Value above Maximum, so a stored size above the current
			// maximum raises the maximum first.
			decimal textSize = Convert.ToDecimal(textProperties.TextSize.PropValue);
			if (textSize > tbSizes.Maximum)
				tbSizes.Maximum = textSize;
			tbSizes.Value = textSize;

			// Preset sizes; choosing one copies it into tbSizes.
			lbSizes.Items.Clear();
			lbSizes.Items.Add(8);
			lbSizes.Items.Add(9);
			lbSizes.Items.Add(10);
			lbSizes.Items.Add(11);
			lbSizes.Items.Add(12);
			lbSizes.Items.Add(14);
			lbSizes.Items.Add(16);
			lbSizes.Items.Add(18);
			lbSizes.Items.Add(20);
			lbSizes.Items.Add(22);
			lbSizes.Items.Add(24);
			lbSizes.Items.Add(26);
			lbSizes.Items.Add(28);
			lbSizes.Items.Add(36);
			lbSizes.Items.Add(48);
			lbSizes.Items.Add(72);

			// Lists every installed family and selects the one named like the current font; the
			// resulting SelectedIndexChanged is ignored because inLoading is set.
			lbFonts.Items.Clear();
			InstalledFontCollection ifc = new InstalledFontCollection();
			for (int i = 0; i <= ifc.Families.Length - 1; i++)
			{
				lbFonts.Items.Add(ifc.Families[i].Name);
				if (((Font)textProperties.TextFont.PropValue).Name == ifc.Families[i].Name)
					lbFonts.SelectedIndex = i;
			}
			ifc.Dispose();
			ifc = null;

			RefreshSampleText();
		}

		/// <summary>
		/// Returns true when the dialog closes with OK. Otherwise, in real-time mode, the snapshot
		/// is copied back so changes made while the dialog was open are undone.
		/// </summary>
		public bool Execute(TextProperties textProperties)
		{
			this.textProperties = textProperties;

			if (Settings.RealTimeChanges == true)
			{
				oldTextProperties = new TextProperties();
				oldTextProperties.Assign(textProperties);
			}
			inLoading = true;
			LoadDetails();
			inLoading = false;

			SetFormPosition();
			if (this.ShowDialog() == DialogResult.OK) 
				return true;
			if (Settings.RealTimeChanges == true)
			{
				textProperties.Assign(oldTextProperties);
				if (modifiedData == true)
					textProperties.RefreshDrawArea();
			}
			return false;
		}

		/// <summary>
		/// Real-time only: applies the effect at once and refreshes both the drawing and the
		/// sample; otherwise the value waits for SaveDetails.
		/// </summary>
		private void cbStrikeout_CheckedChanged(object sender, System.EventArgs e)
		{
			if (Settings.RealTimeChanges == false)
				return;
			textProperties.StrikeOut.PropValue = cbStrikeout.Checked;
			textProperties.RefreshDrawArea();
			RefreshSampleText();
			modifiedData = true;
		}

		private void cbUnderline_CheckedChanged(object sender, System.EventArgs e)
		{
			if (Settings.RealTimeChanges == false)
				return;
			textProperties.Underline.PropValue = cbUnderline.Checked;
			textProperties.RefreshDrawArea();
			RefreshSampleText();
			modifiedData = true;
		}

		/// <summary>
		/// The style box follows the selection in both modes, but Bold and Italic are written only
		/// in real-time mode.
		/// </summary>
		private void lbStyles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (inLoading == true)
				return;
			tbStyle.Text = lbStyles.Items[lbStyles.SelectedIndex].ToString();

			if (Settings.RealTimeChanges == false)
				return;

			switch (lbStyles.Items[lbStyles.SelectedIndex].ToString()) 
			{
				case "Regular":
					textProperties.Bold.PropValue = false;
					textProperties.Italic.PropValue = false;
					break;
				case "Italic":
					textProperties.Italic.PropValue = true;
					textProperties.Bold.PropValue = false;
					break;
				case "Bold":
					textProperties.Italic.PropValue = false;
					textProperties.Bold.PropValue = true;
					break;
				case "Bold Italic":
					textProperties.Italic.PropValue = true;
					textProperties.Bold.PropValue = true;
					break;
			}

			textProperties.RefreshDrawArea();
			RefreshSampleText();
			modifiedData = true;
		}

		/// <summary>
		/// tbSizes.Value is set even while loading; that raises tbSizes_ValueChanged, which also
		/// writes the size in real-time mode.
		/// </summary>
		private void lbSizes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lbSizes.SelectedIndex < 0)
				return;
			tbSizes.Value = Convert.ToDecimal(lbSizes.Items[lbSizes.SelectedIndex]);

			if ((inLoading == true)||(Settings.RealTimeChanges == false))
				return;

			textProperties.TextSize.PropValue = Convert.ToDouble(lbSizes.Items[lbSizes.SelectedIndex]);
			textProperties.RefreshDrawArea();
			RefreshSampleText();
			modifiedData = true;
		}

		/// <summary>
		/// Real-time mode has already applied every change, so only non-real-time mode copies the
		/// controls into textProperties here.
		/// </summary>
		protected override void SaveDetails()
		{
			if (Settings.RealTimeChanges == true)
				return;

			// TextSize is stored first because it is the size passed to GetRefreshFont below.
			textProperties.TextSize.PropValue = Convert.ToDouble(tbSizes.Value);
			// The old Font is disposed after a new one replaces it; if building the new font
			// fails, TextFont keeps the old font.
			Font oldFont = (Font)textProperties.TextFont.PropValue;
			try
			{
				textProperties.TextFont.PropValue = textProperties.GetRefreshFont(Convert.ToSingle(textProperties.TextSize.PropValue), 
																				  lbFonts.Items[lbFonts.SelectedIndex].ToString(), 
																				  GetFontStyle());
			}
			catch
			{
				MessageBox.Show("Can not set font");
			}
			// The old font is released only when a different font object has replaced it, so a
			// failed rebuild keeps the font in use.
			if (oldFont != null && (Font)textProperties.TextFont.PropValue != oldFont)
				oldFont.Dispose();
			try
			{
				switch (lbStyles.Items[lbStyles.SelectedIndex].ToString()) 
				{
					case "Regular":
						textProperties.Bold.PropValue = false;
						textProperties.Italic.PropValue = false;
						break;
					case "Italic":
						textProperties.Italic.PropValue = true;
						textProperties.Bold.PropValue = false;
						break;
					case "Bold":
						textProperties.Italic.PropValue = false;
						textProperties.Bold.PropValue = true;
						break;
					case "Bold Italic":
						textProperties.Italic.PropValue = true;
						textProperties.Bold.PropValue = true;
						break;
				}
			}
			catch
			{
				MessageBox.Show("Can not set font style");
			}
			textProperties.StrikeOut.PropValue = cbStrikeout.Checked;
			textProperties.Underline.PropValue = cbUnderline.Checked;
		}

		private void tbSizes_ValueChanged(object sender, System.EventArgs e)
		{
			if (inLoading == true || Settings.RealTimeChanges == false)
				return;

			// A zero value keeps the previous size, but the drawing and sample are still
			// refreshed.
			if (tbSizes.Value != 0)
				textProperties.TextSize.PropValue = Convert.ToDouble(tbSizes.Value);
			textProperties.RefreshDrawArea();
			RefreshSampleText();
			modifiedData = true;
		}

		/// <summary>
		/// Combines the selected style with the visible, checked effects; for example "Bold" with
		/// Strikeout checked gives Bold|Strikeout.
		/// </summary>
		private FontStyle GetFontStyle()
		{
			FontStyle fs = FontStyle.Regular;
			
			switch (lbStyles.Items[lbStyles.SelectedIndex].ToString()) 
			{
				case "Regular":
					break;
				case "Italic":
					fs |= FontStyle.Italic;
					break;
				case "Bold":
					fs |= FontStyle.Bold;
					break;
				case "Bold Italic":
					fs |= FontStyle.Italic | FontStyle.Bold;
					break;
			}
			if (cbStrikeout.Visible == true && cbStrikeout.Checked == true)
				fs |= FontStyle.Strikeout;
			if (cbUnderline.Visible == true && cbUnderline.Checked == true)
				fs |= FontStyle.Underline;
			return fs;
		}

		private void lbFonts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (inLoading == true)
				return;
			FillStylesList(lbFonts.Items[lbFonts.SelectedIndex].ToString());

			if (Settings.RealTimeChanges == false)
				return;
			// The current font is released before a new one is built from the chosen family, the
			// spin box size and GetFontStyle.
			if ( (Font)textProperties.TextFont.PropValue != null)
			{
				((Font)textProperties.TextFont.PropValue).Dispose();
				textProperties.TextFont.PropValue = null;
			}
			textProperties.TextFont.PropValue = textProperties.GetRefreshFont(Convert.ToSingle(tbSizes.Value), 
																			lbFonts.Items[lbFonts.SelectedIndex].ToString(), 
																			GetFontStyle());
			textProperties.RefreshDrawArea();
			RefreshSampleText();
			modifiedData = true;
		}

		/// <summary>
		/// Reads the typed text, so the size is applied while typing, before the spin box commits
		/// its Value; zero or unparsable text keeps the old size.
		/// </summary>
		private void tbSizes_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (inLoading == true || Settings.RealTimeChanges == false)
				return;
			double typedSize;
			if (tbSizes.Value != 0 && double.TryParse(tbSizes.Text, out typedSize) && typedSize != 0)
				textProperties.TextSize.PropValue = typedSize;
			textProperties.RefreshDrawArea();
			RefreshSampleText();
			modifiedData = true;
		}

		/// <summary>
		/// Switching the timer off and on restarts its 500 ms interval, so the search runs only
		/// after typing pauses.
		/// </summary>
		private void tbFont_TextChanged(object sender, System.EventArgs e)
		{
			if (inLoading == true)
				return;
			timer1.Enabled = false;
			timer1.Enabled = true;
		}

		/// <summary>
		/// Empty text selects the first family. Otherwise the first family whose name starts with
		/// the text, ignoring case, is selected; for example "ari" matches the first such family in
		/// list order.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if (tbFont.Text.Trim() == "")
			{
				lbFonts.SelectedIndex = 0;
				timer1.Enabled = false;
				return;
			}
			// With no match the timer stays enabled, so the search repeats on each tick until the
			// text changes.
			for (int i = 0; i < lbFonts.Items.Count; i++)
			{
				if (lbFonts.Items[i].ToString().ToUpper().StartsWith(tbFont.Text.ToUpper()) == true)
				{
					timer1.Enabled = false;
					lbFonts.SelectedIndex = i;
					break;
				}
			}
		}
	}
}
