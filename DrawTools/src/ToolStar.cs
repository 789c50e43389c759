/*
 * Star tool. Overriding the factory makes ToolShapeProperties a StarProperties. A press adds a 1x1
 * DrawStar with a copied StarProperties and shows it, and the inherited drag sizes it.
 */
using System.Windows.Forms;
using System.Resources;

using CustomUIControls;

namespace DrawTools
{
	public class ToolStar : ToolRectangle
	{
		public ToolStar() : base()
		{
			Cursor = new Cursor(this.GetType(), "Star.cur");
		}

		public override void OnMouseDown(DrawArea drawArea, DrawMouseEventArgs e)
		{
			KeepPosition(e);

			StarProperties newSP = new StarProperties();
			newSP.Assign(ToolShapeProperties);

			DrawStar o = new DrawStar(e.X, e.Y, 1, 1, newSP);
			AddNewObject(drawArea, o);
      o.DisplayToolObjectProperties();
      SetDrawingValues(newSP.MainDrawArea);
		}

    protected override ShapeProperties GetNewShapeProperties()
    {
      return new StarProperties();
    }
	}
}
