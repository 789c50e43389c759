/*
 * Text tool with two input paths. The DrawMouseEventArgs press adds a 1x1 DrawTextExt holding a
 * copy of the tool's TextProperties and shows them. A left drag moves handle 5 of GraphicsList[0]
 * to size the box and updates the stored X, Y. Property display uses the same TextProperties.
 */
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
		private TextProperties FToolTextProperties = new TextProperties();
		public TextProperties ToolTextProperties
		{
			get { return FToolTextProperties; }
		}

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

		/// <summary>
		/// Unlike the MouseEventArgs press, this one calls KeepPosition before adding the object.
		/// </summary>
		public override void OnMouseDown(DrawArea drawArea, DrawMouseEventArgs e)
		{
			KeepPosition(e);

			TextProperties newTP = new TextProperties();
			newTP.Assign(ToolTextProperties);

			DrawTextExt o = new DrawTextExt(e.X, e.Y, 1, 1, newTP);
			AddNewObject(drawArea, o);
      o.DisplayToolObjectProperties();
      SetDrawingValues(newTP.MainDrawArea);
		}

		public override void OnMouseMove(DrawArea drawArea, DrawMouseEventArgs e)
		{
			drawArea.Cursor = Cursor;

			if(e.Button == MouseButtons.Left)
			{			
				// A move to the stored X, Y leaves the handle alone but still repaints.
				if(e.X != X || e.Y != Y)
				{
					PointF point = new PointF(e.X, e.Y);
					drawArea.GraphicsList[0].MoveHandleTo(point, 5);
				}

				X = e.X;
				Y = e.Y;	

				drawArea.Refresh();
			}
		}

    public override void DisplayActiveToolProperties(Control aParent, Color aColor, DrawArea drawArea)
    {
      ToolTextProperties.DisplayActiveToolProperties(aParent, aColor, drawArea, panelProperties);
    }
	}
}
