/*
 * Rounded rectangle tool. It keeps its own RectangleRoundedProperties apart from the inherited
 * ToolShapeProperties. A press copies them into a new 1x1 DrawRoundedRectangle, and that panel is
 * shown while the tool is active. Dragging uses ToolRectangle's handle-5 resize.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

using CustomUIControls;

namespace DrawTools
{
	public class ToolRoundedRectangle : ToolRectangle
	{

		private RectangleRoundedProperties toolRRProperties = new RectangleRoundedProperties();
		public  RectangleRoundedProperties ToolRRProperties
		{
			get 
			{ 
				return toolRRProperties;
			}
		}

		public ToolRoundedRectangle() : base()
		{
			Cursor = new Cursor(this.GetType(), "Rectangle.cur");
		}

		public override void OnMouseDown(DrawArea drawArea, DrawMouseEventArgs e)
		{
			KeepPosition(e);

			RectangleRoundedProperties newRR = new RectangleRoundedProperties();
			newRR.Assign(ToolRRProperties);

			DrawRoundedRectangle o = new DrawRoundedRectangle(e.X, e.Y, 1, 1, newRR);
			AddNewObject(drawArea, o);

      o.DisplayToolObjectProperties();
			SetDrawingValues(newRR.MainDrawArea);
		}

    public override void DisplayActiveToolProperties(Control aParent, Color aColor, DrawArea drawArea)
    {
      ToolRRProperties.DisplayActiveToolProperties(aParent, aColor, drawArea, panelProperties);
    }
	}
}
