namespace DrawTools
{
	/// <summary>
	/// Crop frame dragged by ToolCropExt; its CropExtProperties hold the crop mode and the crop
	/// and cancel commands.
	/// </summary>
	public class DrawCropExt : DrawRectangle
	{
		public DrawCropExt()
		{
		}

		public DrawCropExt(float x, float y, float width, float height, CropExtProperties cropToolProperties)
			: base(x, y, width, height, cropToolProperties)
		{
		}
	}
}
