/*
 * Ellipse tool. A press adds a 1x1 DrawEllipse holding a copy of the tool's ShapeProperties and
 * shows them. The inherited ToolRectangle drag then sizes it.
 */
using System.Windows.Forms;

namespace DrawTools
{
	public class ToolEllipse : ToolRectangle
	{
		public ToolEllipse() : base()
		{
			Cursor = new Cursor(this.GetType(), "Ellipse.cur");
		}

		public override void OnMouseDown(DrawArea drawArea, DrawMouseEventArgs e)
		{
			KeepPosition(e);

			ShapeProperties newSP = new ShapeProperties();
			newSP.Assign(ToolShapeProperties);

			DrawEllipse o = new DrawEllipse(e.X, e.Y, 1, 1, newSP);
			AddNewObject(drawArea, o);
      o.DisplayToolObjectProperties();
      SetDrawingValues(newSP.MainDrawArea);
		}
	}
}
