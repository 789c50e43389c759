using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DrawTools
{
	/// <summary>
	/// Base of the property dialogs. It brings the OK and Cancel buttons along the bottom edge;
	/// each dialog fills its controls in LoadDetails before it is shown, SaveDetails runs when it
	/// closes with OK, and SetFormPosition opens it where the last dialog of its kind was left.
	/// </summary>
	public class BaseDlgForm : Form
	{
		private static Dictionary<Type, Point> lastPositions = new Dictionary<Type, Point>();

		protected Button btnOK;
		protected Button btnCancel;

		public BaseDlgForm()
		{
			btnOK = new Button();
			btnCancel = new Button();
			SuspendLayout();
			ClientSize = new Size(296, 181);
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(128, 148);
			btnOK.Size = new Size(75, 23);
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.TabIndex = 100;
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(211, 148);
			btnCancel.Size = new Size(75, 23);
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.TabIndex = 101;
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			KeyPreview = true;
			StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
		}

		protected virtual void LoadDetails()
		{
		}

		protected virtual void SaveDetails()
		{
		}

		/// <summary>
		/// Called before ShowDialog: the first dialog of a kind opens centred on its parent.
		/// </summary>
		protected void SetFormPosition()
		{
			Point position;
			if (lastPositions.TryGetValue(GetType(), out position))
			{
				StartPosition = FormStartPosition.Manual;
				Location = position;
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
				SaveDetails();
			lastPositions[GetType()] = Location;
			base.OnFormClosing(e);
		}
	}
}
