/*
 * Places a bar-code bitmap on the drawing area where the mouse is pressed, then drags that
 * object's last handle while the left button stays down. OnMouseDown creates the object and stores
 * it in newBarCode, OnMouseMove acts only while newBarCode is set, and OnMouseUp clears it, so the
 * three calls must come in that order. The _nome1 and blocco fields are static and shared by every
 * instance, and cont counts how many tools have been built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;



namespace DrawTools {
	public class ToolBarCode : ToolObject {
		/// <summary>
		/// Compared with the squared step length, so no square root is needed: a step of (10, 10)
		/// gives 200 and moves the handle, while (12, 12) gives 288 and does not.
		/// </summary>
		private const int minDistance = 225;
        private static int cont = 0;
        public static string _nome1;
        /// <summary>
        /// Static, so a value set through SetBlocco is seen by every ToolBarCode; it starts as
        /// "NO".
        /// </summary>
        public static string blocco="NO";
        public static void SetBlocco(string id)
        {
            blocco = id;
        }
        public static string GetBlocco()
        {
            return blocco;
        }
     
        public void SetNome1(string id)
        {
            _nome1 = id;
        }
        public string GetNome1()
        {
            return _nome1;
        }
        
        private int lastX;
		private int lastY;
		private BarCode newBarCode;
        
        public ToolBarCode() {
            Console.WriteLine("Sono nella classe tool Image... ");
            this.Cursor = new Cursor(this.GetType(), "Pencil.cur");
            Console.WriteLine("Il PRIMO contatore di ToolImage vale: " + cont);
            Console.WriteLine("Il contatore di ToolImage vale: " + cont);
            cont++;
        }
		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e) {
            Console.WriteLine("Il nome del file in toolImage è " + _nome1);
            string path = Application.StartupPath + "\\bmp\\barCode.bmp";
            _nome1 = "barCode.bmp";
            // The new object starts as a 1 by 1 box at the click point, with its image read from
            // the bmp folder under the application's startup path.
            newBarCode = new BarCode(e.X, e.Y, e.X + 1, e.Y + 1,path,20,20);
			AddNewObject(drawArea, newBarCode);
			lastX = e.X;
			lastY = e.Y;
            
        }
        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e) {
            drawArea.Cursor = this.Cursor;
			if ( e.Button != MouseButtons.Left )
                return;
            
			if ( newBarCode == null )
                return;

			Point point = new Point(e.X, e.Y);

			// Avoid creation of handles which are too close together
			int distance = (e.X - lastX) * (e.X - lastX) + (e.Y - lastY) * (e.Y - lastY);

			// The handle follows each step of less than 15 px from the last position.
			if ( distance < minDistance )
				newBarCode.MoveHandleTo(point, newBarCode.HandleCount);
			// Updated on every move, even when the handle was not moved, so the threshold compares
			// consecutive mouse events rather than the distance from the handle.
			lastX = e.X;
			lastY = e.Y;
			drawArea.Refresh();
        }
        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e) {
			// Once this is null, later moves return early until a new press creates another
			// object.
			newBarCode = null;
                
			base.OnMouseUp(drawArea, e);
		}
	}
}
