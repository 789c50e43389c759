/*
 * Picture tool. A press does nothing. A left drag moves handle 5 of GraphicsList[0] when the point
 * has changed, then stores the point and repaints. Property display goes to the tool's
 * PictureProperties.
 */
using System.Resources;
using System.Windows.Forms;
using System.Drawing;

namespace DrawTools
{
	public class ToolPicture : ToolObject
	{
		private PictureProperties toolPictureProperties = new PictureProperties();
		public  PictureProperties ToolPictureProperties
		{
			get { return toolPictureProperties; }
		}

		public ToolPicture()
		{
			Cursor = new Cursor(this.GetType(), "Picture.cur");
		}

		/// <summary>
		/// Left empty, so this tool adds no object; the drag acts on whatever is GraphicsList[0].
		/// </summary>
		public override void OnMouseDown(DrawArea drawArea, DrawMouseEventArgs e){}
		
		public override void OnMouseMove(DrawArea drawArea, DrawMouseEventArgs e)
		{
			drawArea.Cursor = Cursor;

			if(e.Button == MouseButtons.Left)
			{			
				if(e.X != X || e.Y != Y)
				{
					System.Drawing.PointF point = new System.Drawing.PointF(e.X, e.Y);
					drawArea.GraphicsList[0].MoveHandleTo(point, 5);
				}

				X = e.X;
				Y = e.Y;	

				drawArea.Refresh();
			}
		}

    public override void DisplayActiveToolProperties(Control aParent, Color aColor, DrawArea drawArea)
    {
      ToolPictureProperties.DisplayActiveToolProperties(aParent, aColor, drawArea, panelProperties);
    }
	}
}
