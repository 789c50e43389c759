using System.Drawing;

namespace DrawTools
{
	/// <summary>
	/// Straight line: a DrawPolygon of two points, handle 1 the start and handle 2 the end.
	/// </summary>
	public class DrawLine : DrawPolygon
	{
		public DrawLine()
		{
		}

		public DrawLine(int x1, int y1, int x2, int y2) : base(x1, y1, x2, y2)
		{
		}

		/// <summary>
		/// A line placed in inches with its own LineProperties; its ends are kept as given.
		/// </summary>
		public DrawLine(float x1, float y1, float x2, float y2, LineProperties lineToolProperties)
			: base((int)x1, (int)y1, (int)x2, (int)y2)
		{
			StartPoint = new PointF(x1, y1);
			EndPoint = new PointF(x2, y2);
			DrawObjectProperties = lineToolProperties;
		}

		public PointF StartPoint { get; private set; }

		public PointF EndPoint { get; private set; }
	}
}
