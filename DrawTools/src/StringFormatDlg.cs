/*
 * Shows a dialog of check boxes for the layout flags of a StringFormatExt and writes them back in
 * one of two ways, chosen by Settings.RealTimeChanges. Execute stores the format, fills the boxes
 * through LoadDetails and shows the form modally. In real-time mode each CheckedChanged handler
 * writes its flag straight into the shared stringFormat and redraws, and a cancel copies back a
 * snapshot taken before editing. Otherwise the handlers do nothing and SaveDetails copies all nine
 * boxes into the format at once.
 */
namespace DrawTools
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Microsoft.Win32;

	/// <summary>
	/// This Class represents the String Format Form that enables
	/// the user to Modify the Format of Text
	/// </summary>
	public class StringFormatDlg : BaseDlgForm
	{
		/// <summary>
		/// Reference of StringFormatExt
		/// </summary>
		StringFormatExt stringFormat = null;
		/// <summary>
		/// Copy of the original StringFormatExt
		/// </summary>
		StringFormatExt oldStringFormat = new StringFormatExt();
		/// <summary>
		/// Set by any real-time handler and never cleared here; the cancel path in Execute uses it
		/// to decide whether the restored format must be redrawn.
		/// </summary>
		bool modifiedData = false;
		private System.Windows.Forms.CheckBox cbDirectionVertical;
		private System.Windows.Forms.CheckBox cbDisplayFormatControl;
		private System.Windows.Forms.CheckBox cbFitBlackBox;
		private System.Windows.Forms.CheckBox cbLineLimit;
		private System.Windows.Forms.CheckBox cbMeasureTrailingSpaces;
		private System.Windows.Forms.CheckBox cbNoClip;
		private System.Windows.Forms.CheckBox cbNoWrap;
		private System.Windows.Forms.CheckBox cbNoFontFallback;
		private System.Windows.Forms.CheckBox cbDirectionRightToLeft;
		private System.ComponentModel.IContainer components = null;
		

		/// <summary>
		/// Constructor
		/// </summary>
		public StringFormatDlg()
		{			
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer container; a finalizer call passes
			// straight to the base class.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Boxes given no Size keep the CheckBox default size. Each SetChildIndex(…, 0) moves a box
		/// to the front, so cbNoFontFallback ends up first in the z-order.
		/// </summary>
		private void InitializeComponent()
		{
			this.cbDirectionRightToLeft = new System.Windows.Forms.CheckBox();
			this.cbDirectionVertical = new System.Windows.Forms.CheckBox();
			this.cbDisplayFormatControl = new System.Windows.Forms.CheckBox();
			this.cbFitBlackBox = new System.Windows.Forms.CheckBox();
			this.cbLineLimit = new System.Windows.Forms.CheckBox();
			this.cbMeasureTrailingSpaces = new System.Windows.Forms.CheckBox();
			this.cbNoClip = new System.Windows.Forms.CheckBox();
			this.cbNoWrap = new System.Windows.Forms.CheckBox();
			this.cbNoFontFallback = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// cbDirectionRightToLeft
			// 
			this.cbDirectionRightToLeft.Location = new System.Drawing.Point(16, 16);
			this.cbDirectionRightToLeft.Name = "cbDirectionRightToLeft";
			this.cbDirectionRightToLeft.Size = new System.Drawing.Size(128, 24);
			this.cbDirectionRightToLeft.TabIndex = 1;
			this.cbDirectionRightToLeft.Text = "DirectionRightToLeft";
			this.cbDirectionRightToLeft.CheckedChanged += new System.EventHandler(this.cbDirectionRightToLeft_CheckedChanged);
			// 
			// cbDirectionVertical
			// 
			this.cbDirectionVertical.Location = new System.Drawing.Point(144, 16);
			this.cbDirectionVertical.Name = "cbDirectionVertical";
			this.cbDirectionVertical.Size = new System.Drawing.Size(112, 24);
			this.cbDirectionVertical.TabIndex = 2;
			this.cbDirectionVertical.Text = "DirectionVertical";
			this.cbDirectionVertical.CheckedChanged += new System.EventHandler(this.cbDirectionVertical_CheckedChanged);
			// 
			// cbDisplayFormatControl
			// 
			this.cbDisplayFormatControl.Location = new System.Drawing.Point(264, 14);
			this.cbDisplayFormatControl.Name = "cbDisplayFormatControl";
			this.cbDisplayFormatControl.Size = new System.Drawing.Size(137, 24);
			this.cbDisplayFormatControl.TabIndex = 3;
			this.cbDisplayFormatControl.Text = "DisplayFormatControl";
			this.cbDisplayFormatControl.CheckedChanged += new System.EventHandler(this.cbDisplayFormatControl_CheckedChanged);
			// 
			// cbFitBlackBox
			// 
			this.cbFitBlackBox.Location = new System.Drawing.Point(16, 48);
			this.cbFitBlackBox.Name = "cbFitBlackBox";
			this.cbFitBlackBox.TabIndex = 4;
			this.cbFitBlackBox.Text = "FitBlackBox";
			this.cbFitBlackBox.CheckedChanged += new System.EventHandler(this.cbFitBlackBox_CheckedChanged);
			// 
			// cbLineLimit
			// 
			this.cbLineLimit.Location = new System.Drawing.Point(144, 47);
			this.cbLineLimit.Name = "cbLineLimit";
			this.cbLineLimit.TabIndex = 5;
			this.cbLineLimit.Text = "LineLimit";
			this.cbLineLimit.CheckedChanged += new System.EventHandler(this.cbLineLimit_CheckedChanged);
			// 
			// cbMeasureTrailingSpaces
			// 
			this.cbMeasureTrailingSpaces.Location = new System.Drawing.Point(264, 46);
			this.cbMeasureTrailingSpaces.Name = "cbMeasureTrailingSpaces";
			this.cbMeasureTrailingSpaces.Size = new System.Drawing.Size(144, 24);
			this.cbMeasureTrailingSpaces.TabIndex = 6;
			this.cbMeasureTrailingSpaces.Text = "MeasureTrailingSpaces";
			this.cbMeasureTrailingSpaces.CheckedChanged += new System.EventHandler(this.cbMeasureTrailingSpaces_CheckedChanged);
			// 
			// cbNoClip
			// 
			this.cbNoClip.Location = new System.Drawing.Point(16, 80);
			this.cbNoClip.Name = "cbNoClip";
			this.cbNoClip.TabIndex = 7;
			this.cbNoClip.Text = "NoClip";
			this.cbNoClip.CheckedChanged += new System.EventHandler(this.cbNoClip_CheckedChanged);
			// 
			// cbNoWrap
			// 
			this.cbNoWrap.Location = new System.Drawing.Point(264, 78);
			this.cbNoWrap.Name = "cbNoWrap";
			this.cbNoWrap.TabIndex = 9;
			this.cbNoWrap.Text = "NoWrap";
			this.cbNoWrap.CheckedChanged += new System.EventHandler(this.cbNoWrap_CheckedChanged);
			// 
			// cbNoFontFallback
			// 
			this.cbNoFontFallback.Location = new System.Drawing.Point(144, 80);
			this.cbNoFontFallback.Name = "cbNoFontFallback";
			this.cbNoFontFallback.TabIndex = 8;
			this.cbNoFontFallback.Text = "NoFontFallback";
			this.cbNoFontFallback.CheckedChanged += new System.EventHandler(this.cbNoFontFallback_CheckedChanged);
			// 
			// StringFormatDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(410, 151);
			this.Controls.Add(this.cbNoFontFallback);
			this.Controls.Add(this.cbNoWrap);
			this.Controls.Add(this.cbNoClip);
			this.Controls.Add(this.cbMeasureTrailingSpaces);
			this.Controls.Add(this.cbLineLimit);
			this.Controls.Add(this.cbFitBlackBox);
			this.Controls.Add(this.cbDisplayFormatControl);
			this.Controls.Add(this.cbDirectionVertical);
			this.Controls.Add(this.cbDirectionRightToLeft);
			this.Name = "StringFormatDlg";
			this.Text = "String Format Properties";
			this.Controls.SetChildIndex(this.cbDirectionRightToLeft, 0);
			this.Controls.SetChildIndex(this.cbDirectionVertical, 0);
			this.Controls.SetChildIndex(this.cbDisplayFormatControl, 0);
			this.Controls.SetChildIndex(this.cbFitBlackBox, 0);
			this.Controls.SetChildIndex(this.cbLineLimit, 0);
			this.Controls.SetChildIndex(this.cbMeasureTrailingSpaces, 0);
			this.Controls.SetChildIndex(this.cbNoClip, 0);
			this.Controls.SetChildIndex(this.cbNoWrap, 0);
			this.Controls.SetChildIndex(this.cbNoFontFallback, 0);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// This function loads the Details of String passed
		/// </summary>
		protected override void LoadDetails()
		{
			// Setting Checked raises CheckedChanged when the value differs from the current one.
			// In real-time mode, loading a true flag therefore runs its handler, which writes the
			// same value back, refreshes and sets modifiedData.
			cbDirectionVertical.Checked = stringFormat.DirectionVertical;
			cbDirectionRightToLeft.Checked = stringFormat.DirectionRightToLeft;
			cbDisplayFormatControl.Checked = stringFormat.DisplayFormatControl;
			cbFitBlackBox.Checked = stringFormat.FitBlackBox;
			cbLineLimit.Checked = stringFormat.LineLimit;
			cbMeasureTrailingSpaces.Checked = stringFormat.MeasureTrailingSpace;
			cbNoClip.Checked = stringFormat.NoClip;
			cbNoWrap.Checked = stringFormat.NoWrap;
			cbNoFontFallback.Checked = stringFormat.NoFontFallback;
		}

		/// <summary>
		/// This function Saves the Details of String passed
		/// </summary>
		protected override void SaveDetails()
		{
            // In real-time mode the handlers have already written every change, so copying the
            // boxes again is skipped.
            if (Settings.RealTimeChanges)
                return;

			stringFormat.DirectionVertical = cbDirectionVertical.Checked;
			stringFormat.DirectionRightToLeft = cbDirectionRightToLeft.Checked;
			stringFormat.DisplayFormatControl = cbDisplayFormatControl.Checked;
			stringFormat.FitBlackBox = cbFitBlackBox.Checked;
			stringFormat.LineLimit = cbLineLimit.Checked;
			stringFormat.MeasureTrailingSpace = cbMeasureTrailingSpaces.Checked;
			stringFormat.NoClip = cbNoClip.Checked;
			stringFormat.NoWrap = cbNoWrap.Checked;
			stringFormat.NoFontFallback = cbNoFontFallback.Checked;
		}

		/// <summary>
		/// This function Executes the Form and if changes are applied then 
		/// returns true else returns false
		/// </summary>
		/// <param name="aStringFormat">Reference of StringFormatExt passed
		/// that contains the details</param>
		/// <returns>true if sucess else false</returns>
		public bool Execute(StringFormatExt aStringFormat)
		{
			// Must be assigned before LoadDetails, because LoadDetails and the handlers it can
			// trigger dereference stringFormat.
			stringFormat = aStringFormat;

			// The snapshot is taken before LoadDetails, so the values restored on cancel are the
			// ones the format had on entry. Without real-time mode nothing is written before
			// SaveDetails, so no snapshot is needed.
			if(Settings.RealTimeChanges)
				oldStringFormat.Assign(aStringFormat);

			LoadDetails();
			SetFormPosition();

			if (ShowDialog() == DialogResult.OK)
				return true;
			else
			{
				// Any result other than OK, including closing the window, counts as a cancel.
				if(Settings.RealTimeChanges)
				{
					// The flags are restored first; the area is marked dirty and repainted only if
					// some handler changed the live format, which avoids a redraw when nothing
					// moved.
					aStringFormat.Assign(oldStringFormat);
					if(modifiedData)
					{
						aStringFormat.TextPropertiesData.MainDrawArea.SetDirty();
						aStringFormat.TextPropertiesData.MainDrawArea.Refresh();
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Every handler below follows one pattern: it returns early unless real-time mode is on,
		/// then copies its box into the matching flag, redraws through TextPropertiesData and
		/// records the change in modifiedData.
		/// </summary>
		private void cbDirectionRightToLeft_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!Settings.RealTimeChanges)
				return;

			stringFormat.DirectionRightToLeft = cbDirectionRightToLeft.Checked;
			stringFormat.TextPropertiesData.RefreshDrawArea();
			modifiedData = true;
		}

		private void cbFitBlackBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!Settings.RealTimeChanges)
				return;

			stringFormat.FitBlackBox = cbFitBlackBox.Checked;
			stringFormat.TextPropertiesData.RefreshDrawArea();
			modifiedData = true;
		}

		private void cbNoClip_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!Settings.RealTimeChanges)
				return;

			stringFormat.NoClip = cbNoClip.Checked;
			stringFormat.TextPropertiesData.RefreshDrawArea();
			modifiedData = true;
		}

		private void cbDirectionVertical_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!Settings.RealTimeChanges)
				return;

			stringFormat.DirectionVertical = cbDirectionVertical.Checked;
			stringFormat.TextPropertiesData.RefreshDrawArea();
			modifiedData = true;
		}

		private void cbLineLimit_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!Settings.RealTimeChanges)
				return;

			stringFormat.LineLimit = cbLineLimit.Checked;
			stringFormat.TextPropertiesData.RefreshDrawArea();
			modifiedData = true;
		}

		private void cbNoFontFallback_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!Settings.RealTimeChanges)
				return;

			stringFormat.NoFontFallback = cbNoFontFallback.Checked;
			stringFormat.TextPropertiesData.RefreshDrawArea();
			modifiedData = true;
		}

		private void cbDisplayFormatControl_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!Settings.RealTimeChanges)
				return;

			stringFormat.DisplayFormatControl = cbDisplayFormatControl.Checked;
			stringFormat.TextPropertiesData.RefreshDrawArea();
			modifiedData = true;		
		}

		private void cbMeasureTrailingSpaces_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!Settings.RealTimeChanges)
				return;

			// The property is named MeasureTrailingSpace, without the plural used by the check
			// box.
			stringFormat.MeasureTrailingSpace = cbMeasureTrailingSpaces.Checked;
			stringFormat.TextPropertiesData.RefreshDrawArea();
			modifiedData = true;
		}

		private void cbNoWrap_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!Settings.RealTimeChanges)
				return;

			stringFormat.NoWrap = cbNoWrap.Checked;
			stringFormat.TextPropertiesData.RefreshDrawArea();
			modifiedData = true;
		}
	}
}
