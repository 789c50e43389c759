using System.Drawing;
using System.Windows.Forms;

namespace GalviVik.SelreTra
{
	// The other half of LabelEditForm: its constructor and the press that MouseUp hit-tests.
	public partial class LabelEditForm
	{
		public LabelEditForm()
		{
			InitializeComponent();
		}

		private void lvCustomFormats_MouseDown(object sender, MouseEventArgs e)
		{
			mouseDownPoint = new Point(e.X, e.Y);
		}
	}
}
