using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrawTools
{
	/// <summary>
	/// Image tool
	/// </summary>
	public class ToolImage : ToolObject
	{
        private static int cont = 0;
        public static string _nome1;

        /// <summary>
        /// Comparing squared distances means the check needs no square root.
        /// </summary>
        private const int minDistance = 225; // the minimum 15 ( squared ) pixel distance between two points 
        private int lastX, lastY;
        private DrawImage newImage;

        /// <summary>
        /// This is an instance setter, but the field is static, so it changes the name for every
        /// ToolImage.
        /// </summary>
        public void SetNome1(string id)
        {
            _nome1 = id;
        }

        public string GetNome1()
        {
            return _nome1;
        }
        public ToolImage()
		{
            Console.WriteLine("Sono nella classe tool Image... ");
            this.Cursor = new Cursor(this.GetType(), "Pencil.cur");
            Console.WriteLine("Il PRIMO contatore di ToolImage vale: " + cont);
            Console.WriteLine("Il contatore di ToolImage vale: " + cont);
        }

		public override void OnMouseDown(DrawArea drawArea, System.Windows.Forms.MouseEventArgs e)
		{
            Console.WriteLine("Il nome del file in toolImage è " + _nome1);
            newImage = new DrawImage(e.X, e.Y, e.X + 1, e.Y + 1,_nome1);
            AddNewObject(drawArea, newImage);
            lastX = e.X;
            lastY = e.Y;
		}

		public override void OnMouseMove(DrawArea drawArea, System.Windows.Forms.MouseEventArgs e)
		{
            drawArea.Cursor = this.Cursor;
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return; // only if mouse button is pressed
            if (newImage == null)
                return;
            Point newPoint = new Point(e.X, e.Y);
            // Move the last handle while the mouse is within
            // minDistance pixels from the last position
            int dx = (e.X - lastX) * (e.X - lastX) + (e.Y - lastY) * (e.Y - lastY); // take the square of the distance.
            if (dx < minDistance)
            { // move the last handle
                newImage.MoveHandleTo(newPoint, newImage.HandleCount);
            }
            lastX = e.X;
            lastY = e.Y;
            drawArea.Refresh();
		}

		public override void OnMouseUp(DrawArea drawArea, System.Windows.Forms.MouseEventArgs e)
		{
            // Clearing the object means later moves without a new press do nothing.
            newImage = null;
            base.OnMouseUp(drawArea,e);
		}
	}
}
