/*
 * Heart tool. A press adds a 1x1 DrawHeart holding a copy of the tool's ShapeProperties and shows
 * them. The inherited ToolRectangle drag then sizes it.
 */
using System.Windows.Forms;

namespace DrawTools {
	public class ToolHeart : ToolRectangle
	{
		public ToolHeart() : base()
		{
			Cursor = new Cursor(this.GetType(), "Heart.cur");
		}

		public override void OnMouseDown(DrawArea drawArea, DrawMouseEventArgs e)
		{
			KeepPosition(e);

			ShapeProperties newSP = new ShapeProperties();
			newSP.Assign(ToolShapeProperties);

			DrawHeart o = new DrawHeart(e.X, e.Y, 1, 1, newSP);
			AddNewObject(drawArea, o);
      o.DisplayToolObjectProperties();
      SetDrawingValues(newSP.MainDrawArea);
		}
	}
}
