using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace DrawTools
{
	public class ToolRectangle : ToolObject
	{
    public ToolRectangle()
		{
			Cursor = new Cursor(this.GetType(), "Rectangle.cur");
		}

		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
			// Starts as a 1x1 shape at the press point. Dragging then sizes it.
			AddNewObject(drawArea, new DrawRectangle(e.X, e.Y, 1, 1));
		}

		public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
		{
			drawArea.Cursor = Cursor;

			if(e.Button == MouseButtons.Left)
			{			
				Point point = new Point(e.X, e.Y);
				// Dragging a newly placed shape always moves handle 5 of GraphicsList[0].
				drawArea.GraphicsList[0].MoveHandleTo(point, 5);

				drawArea.Refresh();
			}
		}
	}
}
