/*
 * Rectangle tool and base for the shape tools. Its ShapeProperties are created on first read
 * through the virtual GetNewShapeProperties, so a subclass picks the properties type. A press adds
 * a 1x1 object carrying a copy of those properties and shows them. A left drag moves handle 5 of
 * GraphicsList[0] and repaints.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace DrawTools
{
	public class ToolRectangle : ToolObject
	{
		private ShapeProperties toolShapeProperties = null;
		public  ShapeProperties ToolShapeProperties
		{
			get 
			{ 
				// Built on first read through the virtual factory, which lets ToolCropExt and
				// ToolStar supply their own properties type.
				if (toolShapeProperties == null)
					CreateShapeProperties();
				return toolShapeProperties;
			}
		}

    protected void CreateShapeProperties()
    {
      toolShapeProperties = GetNewShapeProperties();
    }

    protected virtual ShapeProperties GetNewShapeProperties()
    {
      return new ShapeProperties();
    }

    public ToolRectangle()
		{
			Cursor = new Cursor(this.GetType(), "Rectangle.cur");
		}

		/// <summary>
		/// These MouseEventArgs overloads add a DrawRectangle without properties and skip the X, Y
		/// bookkeeping.
		/// </summary>
		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
			AddNewObject(drawArea, new DrawRectangle(e.X, e.Y, 1, 1));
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

		public override void OnMouseDown(DrawArea drawArea, DrawMouseEventArgs e)
		{
			KeepPosition(e);

			ShapeProperties newSP = GetNewShapeProperties();
			newSP.Assign(ToolShapeProperties);

			DrawRectangle o = new DrawRectangle(e.X, e.Y, 1, 1, newSP);
			AddNewObject(drawArea, o);
      o.DisplayToolObjectProperties();
      SetDrawingValues(newSP.MainDrawArea);
		}

		public override void OnMouseMove(DrawArea drawArea, DrawMouseEventArgs e)
		{
			drawArea.Cursor = Cursor;

			if(e.Button == MouseButtons.Left)
			{			
				// An unchanged point skips the handle move but still repaints.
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
      ToolShapeProperties.DisplayActiveToolProperties(aParent, aColor, drawArea, panelProperties);
    }
	}
}
