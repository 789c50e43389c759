using System.Drawing;
using System.Windows.Forms;

namespace GalviVik.SelreTra
{
	/// <summary>
	/// Small borderless notice shown while a window fills itself; the caller shows it first and
	/// disposes it when the work is done.
	/// </summary>
	public class LoadingForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbLoading;

		public LoadingForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lbLoading = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lbLoading
			// 
			this.lbLoading.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbLoading.Name = "lbLoading";
			this.lbLoading.Text = "Loading...";
			this.lbLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LoadingForm
			// 
			this.ClientSize = new System.Drawing.Size(200, 60);
			this.Controls.Add(this.lbLoading);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.Name = "LoadingForm";
			this.ResumeLayout(false);
		}
	}
}
