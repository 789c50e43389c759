/*
 * Edits a pen's dash cap and dash offset in a modal dialog, working in one of two modes chosen by
 * Settings.RealTimeChanges. Execute stores the pen and draw area, fills the controls while
 * inLoading is set, and shows the form. In real-time mode the change handlers write each edit
 * straight to the pen and redraw the area, and a cancel restores a copy taken before the dialog
 * opened. Otherwise SaveDetails copies the control values to the pen.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace DrawTools
{
	public class DashPropertiesDlg : BaseDlgForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbDashCap;
		private System.Windows.Forms.NumericUpDown nbDashOffset;
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Set around LoadDetails so the two change handlers ignore the events raised while the
		/// controls are filled from the pen.
		/// </summary>
		bool inLoading = false;
		/// <summary>
		/// Becomes true after any live edit, so a cancel in real-time mode redraws only when the
		/// pen was really changed.
		/// </summary>
		bool modifiedData = false;

		PenExt pen = null;
		DrawArea drawArea = null;
		PenExt oldPen = null;

		public DashPropertiesDlg()
		{
			InitializeComponent();
		}


		protected override void LoadDetails()
		{
			cbDashCap.Items.Clear();
			Array dashCaps = Enum.GetValues(typeof(DashCap));

			for(int i=0;i<dashCaps.Length;i++)
				cbDashCap.Items.Add(dashCaps.GetValue(i));

			cbDashCap.SelectedItem = pen.LineDashCap.PropValue;
			// The value must lie within nbDashOffset's Minimum..Maximum, which the designer code
			// leaves at the control defaults, or the setter throws.
			nbDashOffset.Value = Convert.ToDecimal(pen.DashOffset.PropValue);
		}

		protected override void SaveDetails()
		{
			// In real-time mode the handlers have already written each edit to the pen, so there
			// is nothing left to copy.
			if (Settings.RealTimeChanges) return;
			pen.LineDashCap.PropValue = ((DashCap)cbDashCap.SelectedItem) ;
			pen.DashOffset.PropValue = Convert.ToDouble(nbDashOffset.Value);
		}

		public bool Execute(PenExt apen, DrawArea MainDrawArea)
		{
			pen = apen;
			drawArea = MainDrawArea;

			if (Settings.RealTimeChanges)
			{
				// The snapshot is taken before any edit so that a cancel can copy it back into the
				// same pen object through Assign.
				oldPen = new PenExt();
				oldPen.Assign(apen);
			}
			
			// load the combobox items
			inLoading = true;
			LoadDetails();
			inLoading = false;

			SetFormPosition();

			if (ShowDialog() == DialogResult.OK)
				return true;
			else
			{
				if (Settings.RealTimeChanges)
				{
					apen.Assign(oldPen);
					if (modifiedData)
					{
						drawArea.SetDirty();
						drawArea.Refresh();
					}
				}
				return false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
				components.Dispose();
			if (oldPen!=null)
			{
				oldPen.Dispose(); oldPen=null;
			}
			base.Dispose(disposing);
		}

		#region Windows Forms Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cbDashCap = new System.Windows.Forms.ComboBox();
			this.nbDashOffset = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.nbDashOffset)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 1;
			this.label1.Text = "Dash Cap";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			this.label2.Text = "Dash Offset";
			// 
			// cbDashCap
			// 
			this.cbDashCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDashCap.Location = new System.Drawing.Point(128, 14);
			this.cbDashCap.Name = "cbDashCap";
			this.cbDashCap.Size = new System.Drawing.Size(121, 21);
			this.cbDashCap.TabIndex = 3;
			this.cbDashCap.SelectedIndexChanged += new System.EventHandler(this.cbDashCap_SelectedIndexChanged);
			// 
			// nbDashOffset
			// 
			this.nbDashOffset.DecimalPlaces = 2;
			this.nbDashOffset.Location = new System.Drawing.Point(128, 48);
			this.nbDashOffset.Name = "nbDashOffset";
			this.nbDashOffset.TabIndex = 4;
			this.nbDashOffset.ValueChanged += new System.EventHandler(this.nbDashOffset_ValueChanged);
			// 
			// DashPropertiesDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(258, 119);
			this.Controls.Add(this.nbDashOffset);
			this.Controls.Add(this.cbDashCap);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "DashPropertiesDlg";
			this.Text = "Dash Properties";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.cbDashCap, 0);
			this.Controls.SetChildIndex(this.nbDashOffset, 0);
			((System.ComponentModel.ISupportInitialize)(this.nbDashOffset)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void cbDashCap_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (inLoading) return;
			if (!Settings.RealTimeChanges) return;

			pen.LineDashCap.PropValue = ((DashCap)cbDashCap.SelectedItem) ;
			drawArea.SetDirty();
			drawArea.Refresh();
			modifiedData= true;
		}

		private void nbDashOffset_ValueChanged(object sender, System.EventArgs e)
		{
			if (inLoading) return;
			if (!Settings.RealTimeChanges) return;

			pen.DashOffset.PropValue = Convert.ToDouble(nbDashOffset.Value);
			drawArea.SetDirty();
			drawArea.Refresh();
			modifiedData = true;
		}
	}
}
