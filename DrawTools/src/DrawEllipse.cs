using System.Drawing;

namespace DrawTools
{
	/// <summary>
	/// Ellipse shape: a DrawRectangle drawn as the ellipse inscribed in its rectangle.
	/// </summary>
	public class DrawEllipse : DrawRectangle
	{
		public DrawEllipse()
		{
		}

		public DrawEllipse(int x, int y, int width, int height) : base(x, y, width, height)
		{
		}

		public DrawEllipse(float x, float y, float width, float height, ShapeProperties shapeToolProperties)
			: base(x, y, width, height, shapeToolProperties)
		{
		}

		public override void Draw(Graphics g)
		{
			Pen pen = new Pen(Color, PenWidth);
			g.DrawEllipse(pen, GetNormalizedRectangle(Rectangle));
			pen.Dispose();
		}
	}
}
