/*
 * A click adds a DrawLine from the pointer to a point one pixel away. A left-button drag then
 * moves handle 2 of the first object in the graphics list to the pointer and repaints the area.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DrawTools
{
	/// <summary>
	/// Line tool
	/// </summary>
	public class ToolLine : ToolObject
	{
		public ToolLine()
		{
			this.Cursor = new Cursor(this.GetType(), "Line.cur");
		}

		public override void OnMouseDown(DrawArea drawArea, System.Windows.Forms.MouseEventArgs e)
		{
            AddNewObject(drawArea, new DrawLine(e.X, e.Y, e.X + 1, e.Y + 1));
		}

		public override void OnMouseMove(DrawArea drawArea, System.Windows.Forms.MouseEventArgs e)
		{
            drawArea.Cursor = this.Cursor;
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
             
                    Point pt = new Point(e.X, e.Y);
                    drawArea.GraphicsList[0].MoveHandleTo(pt, 2);
                

                drawArea.Refresh();
            }
		}
		
	}
}
