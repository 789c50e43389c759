/*
 * Edits three boolean settings through check boxes. Execute reloads all values from Settings
 * before showing the form, then copies the boxes back and persists them with SetAllValues when the
 * dialog ends with OK, so Cancel writes nothing.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using DocToolkit;
using DrawTools;

namespace GalviVik.SelreTra
{
	/// <summary>
	/// Summary description for SettingsForm.
	/// </summary>
	public class SettingsForm : BaseDialogForm
	{
		private System.Windows.Forms.CheckBox cbDrawImageGray;
		private System.Windows.Forms.CheckBox cbPrintOutside;
		private System.Windows.Forms.CheckBox cbRealTimeChanges;

		private System.ComponentModel.IContainer components = null;

		public SettingsForm()
		{
			InitializeComponent();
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
			this.cbDrawImageGray = new System.Windows.Forms.CheckBox();
			this.cbPrintOutside = new System.Windows.Forms.CheckBox();
			this.cbRealTimeChanges = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// Layer22_CenterPanel
			// 
			this.Layer22_CenterPanel.Name = "Layer22_CenterPanel";
			this.Layer22_CenterPanel.Size = new System.Drawing.Size(358, 110);
			// 
			// cbDrawImageGray
			// 
			this.cbDrawImageGray.Location = new System.Drawing.Point(24, 24);
			this.cbDrawImageGray.Name = "cbDrawImageGray";
			this.cbDrawImageGray.TabIndex = 205;
			this.cbDrawImageGray.Text = "GreyGhost";
			// 
			// cbPrintOutside
			// 
			this.cbPrintOutside.Location = new System.Drawing.Point(24, 48);
			this.cbPrintOutside.Name = "cbPrintOutside";
			this.cbPrintOutside.Size = new System.Drawing.Size(144, 24);
			this.cbPrintOutside.TabIndex = 206;
			this.cbPrintOutside.Text = "Print Outside Borders";
			// 
			// cbRealTimeChanges
			// 
			this.cbRealTimeChanges.Location = new System.Drawing.Point(24, 72);
			this.cbRealTimeChanges.Name = "cbRealTimeChanges";
			this.cbRealTimeChanges.Size = new System.Drawing.Size(152, 24);
			this.cbRealTimeChanges.TabIndex = 207;
			this.cbRealTimeChanges.Text = "Real Time Changes";
			// 
			// SettingsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(368, 126);
			this.Controls.Add(this.cbRealTimeChanges);
			this.Controls.Add(this.cbPrintOutside);
			this.Controls.Add(this.cbDrawImageGray);
			this.Name = "SettingsForm";
			this.Text = "Settings";
			this.Controls.SetChildIndex(this.cbDrawImageGray, 0);
			this.Controls.SetChildIndex(this.cbPrintOutside, 0);
			this.Controls.SetChildIndex(this.cbRealTimeChanges, 0);
			this.ResumeLayout(false);

		}
		#region supporting

			/// <summary>
			/// This makes no base call and colors only the three check boxes.
			/// </summary>
			protected override void SetBackColor()
		{
			this.cbDrawImageGray.BackColor = GetDefaultBackColor();
			this.cbPrintOutside.BackColor = GetDefaultBackColor();
			this.cbRealTimeChanges.BackColor = GetDefaultBackColor();
		}

		
		#endregion

		public void Execute()
		{
			// Reloading first means the boxes show the stored values even after an earlier
			// cancelled edit.
			Settings.GetAllValues();
			this.cbDrawImageGray.Checked = Settings.GreyGhost;
			this.cbPrintOutside.Checked = Settings.PrintOutsideBorders;
			this.cbRealTimeChanges.Checked = Settings.RealTimeChanges;

			if(this.ShowDialog() == DialogResult.OK)
			{
				Settings.GreyGhost = this.cbDrawImageGray.Checked;
				Settings.PrintOutsideBorders = this.cbPrintOutside.Checked;
				Settings.RealTimeChanges = this.cbRealTimeChanges.Checked;
				Settings.SetAllValues();
			}
		}
	}
}
