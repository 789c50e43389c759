namespace DrawTools
{
	using System;
	using System.Drawing;

	/// <summary>
	/// Holds screen and drawing settings so points can be converted between screen, drawing and
	/// object coordinates. Zoom is a percentage, and calibration factors of 1 leave values
	/// unchanged.
	/// </summary>
	public class Measure
	{
		// Store measure data here - to use Xform methods

		#region private fields

		GraphicsUnit screenUnit;
		float screenDpiX;
		float screenDpiY;
		GraphicsUnit drawUnit;
		float drawDpiX;
		float drawDpiY;
		float drawZoom = 100f;
		RectangleF drawClipBounds; // the rectangle rendered in the drawarea
		float hrullerHeight; // to translate y value for screen
		float vrullerWidth;	// to translate x value for screen
		PointF objectZeroPoint; // datum object
		float xScreenCalibration = 1f;
		float yScreenCalibration = 1f;
		float xPrinterCalibration = 1f;
		float yPrinterCalibration = 1f;
		#endregion

		#region properties

		// ------------------------------------
		public GraphicsUnit ScreenUnit
		{
			get { return screenUnit; }
			set { screenUnit = value; }
		}

		// ---------------------------
		public float ScreenDpiX
		{
			get { return screenDpiX; }
			set { screenDpiX = value; }
		}

		// ---------------------------
		public float ScreenDpiY
		{
			get { return screenDpiY; }
			set { screenDpiY = value; }
		}

		// ---------------------------------
		public GraphicsUnit DrawUnit
		{
			get { return drawUnit; }
			set { drawUnit = value; }
		}

		// ---------------------------
		public float DrawDpiX
		{
			get { return drawDpiX; }
			set { drawDpiX = value; }
		}

		// ---------------------------
		public float DrawDpiY
		{
			get { return drawDpiY; }
			set { drawDpiY = value; }
		}

		// ---------------------------
		public float DrawZoom
		{
			get { return drawZoom; }
			set	{ drawZoom = value; }
		}

		// -----------------------------------
		public RectangleF DrawClipBounds
		{
			get { return drawClipBounds; }
			set { drawClipBounds = value; }
		}

		public float HrullerHeight
		{
			get { return hrullerHeight; }
			set { hrullerHeight = value; }
		}

		public float VrullerWidth
		{
			get { return vrullerWidth; }
			set { vrullerWidth = value; }
		}

		// --------------------------------------
		public PointF ObjectZeroPoint
		{
			get { return objectZeroPoint; }
			set { objectZeroPoint = value; }
		}

		// --------------------------------------
		public float XScreenCalibration
		{
			get { return xScreenCalibration; }
			set { xScreenCalibration = value; }
		}

		// --------------------------------------
		public float YScreenCalibration
		{
			get { return yScreenCalibration; }
			set { yScreenCalibration = value; }
		}

		// ---------------------------------------
		public float XPrinterCalibration
		{
			get { return xPrinterCalibration; }
			set { xPrinterCalibration = value; }
		}

		// ---------------------------------------
		public float YPrinterCalibration
		{
			get { return yPrinterCalibration; }
			set { yPrinterCalibration = value; }
		}

		#endregion
		#region Methods

		public Measure()
		{
		}

		// --------------------------------------------
		public PointF ScreenToDraw(PointF point)
		{
			// Inputs:	Screen coordinates

			PointF result = new PointF(point.X, point.Y);

			// Every unit except Inch is divided by the screen DPI, so the result is in inches. For
			// example, Pixel 192 at 96 dpi gives 2. Inch input passes through unchanged.
			switch (this.ScreenUnit)
			{
				case GraphicsUnit.Display:
					result.X = result.X/screenDpiX;
					result.Y = result.Y/screenDpiY;
					break;
				case GraphicsUnit.Document:
					result.X = result.X/screenDpiX;
					result.Y = result.Y/screenDpiY;
					break;
				case GraphicsUnit.Inch:
					break;
				case GraphicsUnit.Millimeter:
					result.X = result.X/screenDpiX;
					result.Y = result.Y/screenDpiY;
					break;
				case GraphicsUnit.Pixel:
					result.X = result.X/screenDpiX;
					result.Y = result.Y/screenDpiY;
					break;
				case GraphicsUnit.Point:
					result.X = result.X/screenDpiX;
					result.Y = result.Y/screenDpiY;
					break;
				case GraphicsUnit.World:
					result.X = result.X/screenDpiX;
					result.Y = result.Y/screenDpiY;
					break;
			}

			// Calibration

			result.X = result.X/XScreenCalibration;
			result.Y = result.Y/YScreenCalibration;

			return result;
			// Outputs:	object coordinates in draw unit
		}

		// --------------------------------------------
		public PointF ObjectToDraw(PointF point)
		{
			// Inputs: Object coordinates in draw unit
			
			PointF result = new PointF(point.X, point.Y);

			// Compensate for objects with negative x's and y's
	
			if (!this.objectZeroPoint.IsEmpty)
			{
				result.X += ObjectZeroPoint.X; 
				result.Y += ObjectZeroPoint.Y; 
			}

			// Conversion to draw units
			if (this.drawUnit != GraphicsUnit.Inch) result = FromInch(this.drawUnit, result);

			// DrawZoom is a percentage. For example, 150 turns 4 into 6, and at 100 the scaling is
			// skipped.
			if (this.drawZoom != 100)
			{
				result.X = result.X*this.drawZoom/100;
				result.Y = result.Y*this.drawZoom/100;
			}

			return result;
			// Outputs:	Draw coordinates
		}

		// --------------------------------------------
		public PointF DrawToObject(PointF point)
		{
			// Inputs: draw coordinates

			PointF result = new PointF(point.X, point.Y);

			// Inverse of the zoom step in ObjectToDraw, so 6 at 150 goes back to 4. A zoom of zero
			// divides by zero.
			if (this.drawZoom != 100)
			{
				result.X = result.X*100/this.drawZoom;
				result.Y = result.Y*100/this.drawZoom;
			}

			// Compensate for non-zero draw area.
			PointF t = new PointF(DrawClipBounds.Left, DrawClipBounds.Top);
			if (drawUnit != GraphicsUnit.Inch) t = FromInch(drawUnit, t);
			result.X -= t.X*100/DrawZoom;
			result.Y -= t.Y*100/DrawZoom;

			// now get back to object coordinates in object draw unit
			if (!this.objectZeroPoint.IsEmpty)	
			{
				// As ObjectToDraw adds it: unscaled.
				result.X -= objectZeroPoint.X; 
				result.Y -= objectZeroPoint.Y;
			}

			return result;
			// Outputs:	Object coordinates in draw unit
		}

		// --------------------------------------------
		public PointF ScreenToObject(PointF point)
		{
			// Inputs: Screen coordinates

			return DrawToObject(ScreenToDraw(point));	
			// Outputs:	Object coordinates in draw unit 
		}

		// ---------------------------------------------
		public PointF ToInch(GraphicsUnit unit, PointF point)
		{
			// Inputs: point in a defined unit and its unit

			PointF result = new PointF(point.X, point.Y);

			// Pixel, Display, Document, Point and World are all divided by the draw DPI.
			// Millimeter is divided by 25.4, so 25.4 becomes 1.
			switch (unit)
			{
				case GraphicsUnit.Display:
					result.X = result.X/drawDpiX;
					result.Y = result.Y/drawDpiY;
					break;
				case GraphicsUnit.Document:
					result.X = result.X/drawDpiX;
					result.Y = result.Y/drawDpiY;
					break;
				case GraphicsUnit.Inch:
					break;
				case GraphicsUnit.Millimeter:
					result.X = result.X/GraphicsList.InchConst;
					result.Y = result.Y/GraphicsList.InchConst;
					break;
				case GraphicsUnit.Pixel:
					result.X = result.X/drawDpiX;
					result.Y = result.Y/drawDpiY;
					break;
				case GraphicsUnit.Point:
					result.X = result.X/drawDpiX;
					result.Y = result.Y/drawDpiY;
					break;
				case GraphicsUnit.World:
					result.X = result.X/drawDpiX;
					result.Y = result.Y/drawDpiY;
					break;
			}
			return result;
			// Outputs: point in inches
		}

		// ---------------------------------------------
		public PointF FromInch(GraphicsUnit unit, PointF point)
		{
			// Inputs: point and destination unit
			PointF result = new PointF(point.X, point.Y);
			switch (unit)
			{
				// Multiplies by the draw DPI, for example 2 inches at 96 dpi gives 192. Millimeter
				// is multiplied by 25.4, so 1 becomes 25.4.
				case GraphicsUnit.Display:
					result.X = result.X*drawDpiX;
					result.Y = result.Y*drawDpiY;
					break;
				case GraphicsUnit.Document:
					result.X = result.X*drawDpiX;
					result.Y = result.Y*drawDpiY;
					break;
				case GraphicsUnit.Inch:
					break;
				case GraphicsUnit.Millimeter:
					result.X = result.X*GraphicsList.InchConst;
					result.Y = result.Y*GraphicsList.InchConst;
					break;
				case GraphicsUnit.Pixel:
					result.X = result.X*drawDpiX;
					result.Y = result.Y*drawDpiY;
					break;
				case GraphicsUnit.Point:
					result.X = result.X*drawDpiX;
					result.Y = result.Y*drawDpiY;
					break;
				case GraphicsUnit.World:
					result.X = result.X*drawDpiX;
					result.Y = result.Y*drawDpiY;
					break;
			}
			return result;
			// Outputs: point in draw unit
		}
		#endregion
	}
}
