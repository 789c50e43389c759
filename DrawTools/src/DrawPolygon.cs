using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Globalization;

namespace DrawTools
{
	/// <summary>
	/// Open polygon drawn by ToolPolygon: a chain of points joined by lines. Each point is a
	/// handle, numbered from 1 in the order the points were added, so the last point added is
	/// handle HandleCount.
	/// </summary>
	public class DrawPolygon : DrawObject
	{
		private const string entryLength = "Length";
		private const string entryPoint = "Point";

		// A click within this many pixels of the line still hits it.
		private const int hitWidth = 7;

		private List<Point> points = new List<Point>();

		/// <summary>
		/// Used when a saved drawing is loaded; LoadFromStream then sets the points.
		/// </summary>
		public DrawPolygon()
		{
			Initialize();
		}

		public DrawPolygon(int x1, int y1, int x2, int y2)
		{
			points.Add(new Point(x1, y1));
			points.Add(new Point(x2, y2));
			Initialize();
		}

		public void AddPoint(Point point)
		{
			points.Add(point);
		}

		public override void Draw(Graphics g)
		{
			Pen pen = new Pen(Color, PenWidth);
			g.DrawLines(pen, points.ToArray());
			pen.Dispose();
		}

		public override int HandleCount
		{
			get { return points.Count; }
		}

		public override Point GetHandle(int handleNumber)
		{
			return points[handleNumber - 1];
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

		/// <summary>
		/// True when the point lies within hitWidth / 2 pixels of one of the lines.
		/// </summary>
		protected override bool PointInObject(Point point)
		{
			for (int i = 1; i < points.Count; i++)
			{
				if (4 * SquaredDistance(point, points[i - 1], points[i]) <= hitWidth * hitWidth)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Tested on the rectangle that bounds all the points.
		/// </summary>
		public override bool IntersectsWith(Rectangle rectangle)
		{
			int left = points[0].X, top = points[0].Y, right = left, bottom = top;
			foreach (Point p in points)
			{
				left = Math.Min(left, p.X);
				top = Math.Min(top, p.Y);
				right = Math.Max(right, p.X);
				bottom = Math.Max(bottom, p.Y);
			}
			return Rectangle.FromLTRB(left, top, right + 1, bottom + 1).IntersectsWith(rectangle);
		}

		public override Cursor GetHandleCursor(int handleNumber)
		{
			return Cursors.SizeAll;
		}

		public override void MoveHandleTo(Point point, int handleNumber)
		{
			points[handleNumber - 1] = point;
		}

		public override void Move(int deltaX, int deltaY)
		{
			for (int i = 0; i < points.Count; i++)
				points[i] = new Point(points[i].X + deltaX, points[i].Y + deltaY);
		}

		public override void SaveToStream(SerializationInfo info, int orderNumber)
		{
			info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryLength, orderNumber), points.Count);
			for (int i = 0; i < points.Count; i++)
			{
				info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}-{2}", entryPoint, orderNumber, i), points[i]);
			}
			base.SaveToStream(info, orderNumber);
		}

		public override void LoadFromStream(SerializationInfo info, int orderNumber)
		{
			points.Clear();
			int n = info.GetInt32(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryLength, orderNumber));
			for (int i = 0; i < n; i++)
			{
				points.Add((Point)info.GetValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}-{2}", entryPoint, orderNumber, i), typeof(Point)));
			}
			base.LoadFromStream(info, orderNumber);
		}

		/// <summary>
		/// Squared distance from p to the segment a-b.
		/// </summary>
		private static double SquaredDistance(Point p, Point a, Point b)
		{
			double dx = b.X - a.X, dy = b.Y - a.Y;
			double t = 0;
			if (dx != 0 || dy != 0)
				t = Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / (dx * dx + dy * dy)));
			double ex = a.X + t * dx - p.X, ey = a.Y + t * dy - p.Y;
			return ex * ex + ey * ey;
		}
	}
}
