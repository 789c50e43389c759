using System.Drawing;
using System.Windows.Forms;

namespace DrawTools
{
	/// <summary>
	/// Polygon tool: a press starts a DrawPolygon, and dragging with the left button adds a point
	/// each time the pointer gets minDistance from the last point added.
	/// </summary>
	public class ToolPolygon : ToolObject
	{
		/// <summary>
		/// Comparing squared distances means the check needs no square root.
		/// </summary>
		private const int minDistance = 225; // the minimum 15 ( squared ) pixel distance between two points
		private int lastX, lastY;
		private DrawPolygon newPolygon;

		public ToolPolygon()
		{
			Cursor = new Cursor(GetType(), "Pencil.cur");
		}

		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
			newPolygon = new DrawPolygon(e.X, e.Y, e.X + 1, e.Y + 1);
			AddNewObject(drawArea, newPolygon);
			lastX = e.X;
			lastY = e.Y;
		}

		public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
		{
			drawArea.Cursor = Cursor;
			if (e.Button != MouseButtons.Left)
				return;
			if (newPolygon == null)
				return;
			Point point = new Point(e.X, e.Y);
			// Avoid creation of handles which are too close together
			int distance = (e.X - lastX) * (e.X - lastX) + (e.Y - lastY) * (e.Y - lastY);
			if (distance < minDistance)
			{
				// move the last handle
				newPolygon.MoveHandleTo(point, newPolygon.HandleCount);
			}
			else
			{
				// far enough: the point becomes a new handle, and distances are measured from it
				newPolygon.AddPoint(point);
				lastX = e.X;
				lastY = e.Y;
			}
			drawArea.Refresh();
		}

		public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
		{
			// Clearing the polygon means later moves without a new press do nothing.
			newPolygon = null;
			base.OnMouseUp(drawArea, e);
		}
	}
}
