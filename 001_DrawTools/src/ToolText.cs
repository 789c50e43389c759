using System.Resources;
using System.Windows.Forms;
using System.Drawing;

namespace DrawTools
{
	/// <summary>
	/// Places text. A press adds a 1x1 DrawText1 showing DrawObject.LastTesto1, and dragging sizes
	/// it through handle 5 of GraphicsList[0].
	/// </summary>
	public class ToolText : ToolObject
	{
		public ToolText()
		{
			Cursor = new Cursor(this.GetType(), "Rectangle.cur");
		}
		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
			DrawText1 o = new DrawText1(e.X, e.Y, 1, 1, DrawObject.LastTesto1, 1, 1);
			AddNewObject(drawArea, o);
		}

		public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
		{
			drawArea.Cursor = Cursor;

			if(e.Button == MouseButtons.Left)
			{			
				Point point = new Point(e.X, e.Y);
				drawArea.GraphicsList[0].MoveHandleTo(point, 5);

				drawArea.Refresh();
			}
		}
	}
}
