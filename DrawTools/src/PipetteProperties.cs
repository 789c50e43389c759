using System.Drawing;

namespace DrawTools
{
	/// <summary>
	/// Pipette settings: the colour last read under the cursor and the screen point it was read
	/// at.
	/// </summary>
	public class PipetteProperties : ToolProperties
	{
		private Color pipetteColor = Color.Empty;
		private Point screenPosition = Point.Empty;

		public PipetteProperties()
		{
		}

		/// <summary>
		/// Colour read by the last RefreshProperties; Color.Empty until the pipette has moved.
		/// </summary>
		public Color PipetteColor
		{
			get { return pipetteColor; }
		}

		/// <summary>
		/// Screen point of the last RefreshProperties.
		/// </summary>
		public Point ScreenPosition
		{
			get { return screenPosition; }
		}

		/// <summary>
		/// Stores the colour under the cursor and the screen point (x, y) it was read at.
		/// </summary>
		public void RefreshProperties(Color clr, int x, int y)
		{
			pipetteColor = clr;
			screenPosition = new Point(x, y);
		}
	}
}
