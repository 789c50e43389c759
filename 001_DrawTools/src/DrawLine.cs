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
	}
}
