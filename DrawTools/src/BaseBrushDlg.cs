using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DrawTools
{
	/// <summary>
	/// Summary description for BaseBrushDlg.
	/// </summary>
	public class BaseBrushDlg : DrawTools.BaseDlgForm
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Points at the caller's brush, not a copy, so edits made through the dialog change the
		/// shape's fill directly.
		/// </summary>
		protected BrushExt FLineBrush = null;
		protected BrushExt oldBrush;
		// Original brush values on entry to this dialog. 
		protected DrawArea brushDrawArea = null;
		protected bool inLoading = false;
		protected bool modifiedData = false;  // whether form data has been changed

		public BaseBrushDlg()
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
			// Runs whether or not disposing is set, because oldBrush belongs to this dialog alone.
			if (oldBrush != null)
			{
				oldBrush.Dispose();
				oldBrush = null;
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
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 181);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BaseBrushDlg";
			this.Text = "Properties";

		}
		#endregion

		public BrushExt LineBrush
		{
			get 
			{ 
				return FLineBrush; 
			}
			set 
				{ 
				FLineBrush = value; 
			}
		}

		/// <summary>
		/// Base version ignores brushFrom and returns a fresh Solid, so RestoreValues copies
		/// nothing back unless a subclass copies the values.
		/// </summary>
		protected virtual BrushExt CreateOldBrush(BrushExt brushFrom)
		{
			return new Solid();

		}


		protected virtual void RestoreValues()
		{
			FLineBrush.Assign(oldBrush);
		}

		/// <summary>
		/// A change written to the brush at once (RealTimeChanges): the drawing is dirty and redrawn.
		/// </summary>
		protected void LiveChange()
		{
			modifiedData = true;
			brushDrawArea.SetDirty();
			brushDrawArea.Refresh();
		}

		/// <summary>
		/// Blocks until the dialog closes; returns true only on OK. On cancel with RealTimeChanges,
		/// the brush is restored from oldBrush.
		/// </summary>
		public virtual bool SetProperties(BrushExt brush, DrawArea drawArea)
		{
			FLineBrush = brush;

			if (Settings.RealTimeChanges) 
			{
				// save current values of brush in case we cancel the dialog
				oldBrush = CreateOldBrush(brush);
			}

			brushDrawArea = drawArea;
			// inLoading stays true while LoadDetails fills the controls, so change handlers can
			// tell loading apart from user edits.
			inLoading = true;
			LoadDetails();
			inLoading = false;
			
			SetFormPosition();  // move the dialog to near the last position
			
			if (ShowDialog() == DialogResult.OK)
			{
				drawArea.SetDirty();
				drawArea.Refresh();

				// properties have already been changed directly when using RealTimeChanges = true
				return true;
			}
			else 
			{
				if (Settings.RealTimeChanges)
				{
					RestoreValues();

					// A cancelled dialog marks the drawing dirty only if something was changed
					// live before the restore.
					if (modifiedData)
					{
						drawArea.SetDirty();
						drawArea.Refresh();
					}
				}
				return false;
			}
		}
	}
}
