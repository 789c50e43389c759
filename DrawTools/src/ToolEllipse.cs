/*
 * A rectangle-tool variant that loads an ellipse cursor and starts a one-by-one DrawEllipse
 * wherever the mouse is pressed.
 */
using System.Windows.Forms;

namespace DrawTools
{
	public class ToolEllipse : ToolRectangle
	{
		public ToolEllipse()
		{
			Cursor = new Cursor(GetType(), "Ellipse.cur");
		}

		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e) 
		{
			AddNewObject(drawArea, new DrawEllipse(e.X, e.Y, 1, 1));
		}
	}
}
