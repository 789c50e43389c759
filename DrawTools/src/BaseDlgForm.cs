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
			btnOK.Size = new Size(75, 23);
			btnOK.TabIndex = 100;
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Size = new Size(75, 23);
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

		/// <summary>
		/// Each dialog sets its own size after this base is built, so OK and Cancel take their
		/// place in its bottom right corner only when it loads.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			btnCancel.Location = new Point(ClientSize.Width - btnCancel.Width - 10, ClientSize.Height - btnCancel.Height - 10);
			btnOK.Location = new Point(btnCancel.Left - btnOK.Width - 8, btnCancel.Top);
			base.OnLoad(e);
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
