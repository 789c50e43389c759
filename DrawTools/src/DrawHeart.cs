namespace DrawTools
{
	/// <summary>
	/// Heart placed by ToolHeart: a DrawRectangle with its own ShapeProperties.
	/// </summary>
	public class DrawHeart : DrawRectangle
	{
		public DrawHeart()
		{
		}

		public DrawHeart(float x, float y, float width, float height, ShapeProperties shapeToolProperties)
			: base(x, y, width, height, shapeToolProperties)
		{
		}
	}
}
