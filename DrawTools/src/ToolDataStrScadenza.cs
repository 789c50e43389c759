/*
 * Adds a DataStrScadenza object at each mouse press, built from static settings that other code
 * stores through the setters before the press. Every field is static, so all instances of the tool
 * and every object they create share the last values set. While the left button is held, a mouse
 * move drags handle 5 of the object at index 0 of the area's GraphicsList and repaints. OnMouseUp
 * is not overridden here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrawTools {
	public class ToolDataStrScadenza : ToolObject {
        public static int altez = 0;
        public static int larg = 0;
        public static float gra=1;
        public static float gra2 = 1;
        public static int ff=12;
        /// <summary>
        /// gg and tipo have no setter pair; as public static fields they can be assigned directly.
        /// </summary>
        public static int gg=0;
        public static string blocco = "NO";
        public static int tipo=1;
        public static string _nome1;
        public static string imm;
        public ToolDataStrScadenza() {
            Console.WriteLine("Sono nella classe tool data str confezione");
            this.Cursor = new Cursor(this.GetType(), "Rectangle.cur");
			}
        public static void SetBlocco(string id)
        {
            blocco = id;
        }
        public static string GetBlocco()
        {
            return blocco;
        }
        public static void SetAltez(int id)
        {
            altez = id;
        }
        public static int GetAltez()
        {
            return altez;
        }
        public static void SetLarg(int id)
        {
            larg = id;
        }
        public static int GetLarg()
        {
            return larg;
        }
        public static void SetGra(float id)
        {
            gra = id;
        }
        public static float GetGra()
        {
            return gra;
        }public static void SetGra2(float id)
        {
            gra2 = id;
        }
        public static float GetGra2()
        {
            return gra2;
        }
        public static void SetFf(int id)
        {
            ff = id;
        }
        public static int GetFf()
        {
            return ff;
        }
        public static void SetNome1(string id)
        {
            _nome1 = id;
        }
        public static string GetNome1()
        {
            return _nome1;
        }
        public static void SetImm(string im)
        {
            imm = im;
        }
        public static string GetImm()
        {
            return imm;
        }
		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e) {
            Console.WriteLine("Nome 1 in toolText1: " + _nome1);
			// The settings are passed by value at the moment of the press, so a later call to a
			// setter does not change the arguments this object received.
			AddNewObject(drawArea, new DataStrScadenza(e.X, e.Y, e.X + 1, e.Y + 1,_nome1,altez,larg,gra,gra2,ff,gg,tipo));
            Console.WriteLine("%%%%%%%%%%%%%%%%%Selezionato: " + _nome1);
		}
        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e) {
			drawArea.Cursor = this.Cursor;
				if ( e.Button == MouseButtons.Left ) {
					Point point = new Point(e.X, e.Y);
					// Always targets the object at index 0 of GraphicsList, not a reference kept
					// from OnMouseDown.
					drawArea.GraphicsList[0].MoveHandleTo(point, 5);
					drawArea.Refresh();
				}
        }
        /// <summary>
        /// Only repaints the given area; it creates or changes no object.
        /// </summary>
        public void aggiorna(DrawArea drawArea) { 
            drawArea.Refresh();
        }
        		
	}
}
