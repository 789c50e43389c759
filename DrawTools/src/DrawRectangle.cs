using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Globalization;

namespace DrawTools
{
	/// <summary>
	/// Rectangle shape, drawn with the object's colour and pen width. Handles are numbered 1 to 8
	/// clockwise from the top-left corner, as in the label fields.
	/// </summary>
	public class DrawRectangle : DrawObject
	{
		private const string entryRectangle = "Rect";

		private RectangleF rectangle;

		/// <summary>
		/// Float, so that the shapes placed in inches keep their size; the label fields use whole
		/// pixels.
		/// </summary>
		protected RectangleF Rectangle
		{
			get { return rectangle; }
			set { rectangle = value; }
		}

		public RectangleF RectangleReadOnly
		{
			get { return rectangle; }
		}

		/// <summary>
		/// Used when a saved drawing is loaded; LoadFromStream then sets the rectangle.
		/// </summary>
		public DrawRectangle() : this(0, 0, 1, 1)
		{
		}

		public DrawRectangle(int x, int y, int width, int height)
		{
			rectangle = new Rectangle(x, y, width, height);
			Initialize();
		}

		public DrawRectangle(float x, float y, float width, float height, ShapeProperties shapeToolProperties)
		{
			SetRectangle(x, y, width, height);
			DrawObjectProperties = shapeToolProperties;
			Initialize();
		}

		protected void SetRectangle(float x, float y, float width, float height)
		{
			rectangle = new RectangleF(x, y, width, height);
		}

		/// <summary>
		/// The rectangle with its corners in order, whichever way it was dragged.
		/// </summary>
		public RectangleF GetRealRect()
		{
			return GetNormalizedRectangle(rectangle);
		}

		public override void Draw(Graphics g)
		{
			Pen pen = new Pen(Color, PenWidth);
			RectangleF r = GetNormalizedRectangle(rectangle);
			g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
			pen.Dispose();
		}

		public override int HandleCount
		{
			get { return 8; }
		}

		public override Point GetHandle(int handleNumber)
		{
			Rectangle rectangle = System.Drawing.Rectangle.Truncate(this.rectangle);
			int xCenter = rectangle.X + rectangle.Width / 2;
			int yCenter = rectangle.Y + rectangle.Height / 2;
			switch (handleNumber)
			{
				case 2:
					return new Point(xCenter, rectangle.Y);
				case 3:
					return new Point(rectangle.Right, rectangle.Y);
				case 4:
					return new Point(rectangle.Right, yCenter);
				case 5:
					return new Point(rectangle.Right, rectangle.Bottom);
				case 6:
					return new Point(xCenter, rectangle.Bottom);
				case 7:
					return new Point(rectangle.X, rectangle.Bottom);
				case 8:
					return new Point(rectangle.X, yCenter);
				default:
					return new Point(rectangle.X, rectangle.Y);
			}
		}

		// Return value: -1 no hit, 0 hit anywhere, 1 ... HandleCount hit on handle
		public override int HitTest(Point point)
		{
			if (Selected)
			{
				for (int i = 1; i <= HandleCount; i++)
				{
					if (GetHandleRectangle(i).Contains(point))
						return i;
				}
			}
			if (PointInObject(point))
				return 0;
			return -1;
		}

		protected override bool PointInObject(Point point)
		{
			return rectangle.Contains(point);
		}

		public override Cursor GetHandleCursor(int handleNumber)
		{
			switch (handleNumber)
			{
				case 1:
				case 5:
					return Cursors.SizeNWSE;
				case 2:
				case 6:
					return Cursors.SizeNS;
				case 3:
				case 7:
					return Cursors.SizeNESW;
				case 4:
				case 8:
					return Cursors.SizeWE;
				default:
					return Cursors.Default;
			}
		}

		/// <summary>
		/// Moves only the edges that belong to the handle. Dragging past the opposite edge gives a
		/// negative size, which Normalize turns back into a positive one.
		/// </summary>
		public override void MoveHandleTo(Point point, int handleNumber)
		{
			float left = rectangle.Left;
			float top = rectangle.Top;
			float right = rectangle.Right;
			float bottom = rectangle.Bottom;
			switch (handleNumber)
			{
				case 1:
					left = point.X;
					top = point.Y;
					break;
				case 2:
					top = point.Y;
					break;
				case 3:
					right = point.X;
					top = point.Y;
					break;
				case 4:
					right = point.X;
					break;
				case 5:
					right = point.X;
					bottom = point.Y;
					break;
				case 6:
					bottom = point.Y;
					break;
				case 7:
					left = point.X;
					bottom = point.Y;
					break;
				case 8:
					left = point.X;
					break;
			}
			rectangle = new RectangleF(left, top, right - left, bottom - top);
		}

		public override bool IntersectsWith(Rectangle r)
		{
			return GetNormalizedRectangle(rectangle).IntersectsWith(r);
		}

		public override void Move(int deltaX, int deltaY)
		{
			rectangle.X += deltaX;
			rectangle.Y += deltaY;
		}

		public override void Normalize()
		{
			rectangle = GetNormalizedRectangle(rectangle);
		}

		public override void SaveToStream(SerializationInfo info, int orderNumber)
		{
			info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), rectangle);
			base.SaveToStream(info, orderNumber);
		}

		public override void LoadFromStream(SerializationInfo info, int orderNumber)
		{
			rectangle = (RectangleF)info.GetValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), typeof(RectangleF));
			base.LoadFromStream(info, orderNumber);
		}

		/// <summary>
		/// Swaps corners so width and height are never negative: (10, 20) to (4, 5) gives X 4, Y 5,
		/// width 6, height 15.
		/// </summary>
		public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
		{
			if (x2 < x1)
			{
				int tmp = x2;
				x2 = x1;
				x1 = tmp;
			}
			if (y2 < y1)
			{
				int tmp = y2;
				y2 = y1;
				y1 = tmp;
			}
			return new Rectangle(x1, y1, x2 - x1, y2 - y1);
		}

		public static Rectangle GetNormalizedRectangle(Rectangle r)
		{
			return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
		}

		public static RectangleF GetNormalizedRectangle(RectangleF r)
		{
			return GetNormalizedRectangle(r.Location, new PointF(r.Right, r.Bottom));
		}

		public static RectangleF GetNormalizedRectangle(PointF p1, PointF p2)
		{
			return RectangleF.FromLTRB(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y));
		}
	}
}
