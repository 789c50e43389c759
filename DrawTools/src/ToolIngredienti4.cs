/*
 * A drawing tool that creates an Ingredienti4 object at the point where the mouse is pressed and
 * then resizes it while the left button stays down. Every value passed to the new object (text,
 * size, scale factors, font values, style) is read from public static fields. The static Set/Get
 * methods write and read these fields, so callers configure the next placement before the click
 * and every instance sees the same settings. A click starts the object as a box one pixel wide and
 * high; dragging moves handle 5 of list entry 0 to the pointer and repaints.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DrawTools
{
    public class ToolIngredienti4 : ToolObject
    {
        public static int altez = 0;
        public static int larg = 0;
        public static float gra = 1;
        public static float gra2 = 1;

        public static int ff = 12;
        public static int gg = 0;

        public static int tipo = 1;//grassetto o normale

        public static String _nome1;
        public static String blocco = "NO";
        public static String imm;
        public static void SetBlocco(String id)
        {
            blocco = id;
        }

        public static String GetBlocco()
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
        }

        public static void SetGra2(float id)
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

        public static void SetNome1(String id)
        {
            _nome1 = id;
        }

        public static String GetNome1()
        {
            return _nome1;
        }

        public static void SetImm(String im)
        {
            imm = im;
        }

        public static String GetImm()
        {
            return imm;
        }

        public ToolIngredienti4() 
        {
			Cursor = new Cursor(GetType(), "Rectangle.cur");
		}

		public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e) 
		{
        
            Console.WriteLine("Nome 1 in toolText1: " + _nome1);
            // The object starts with its two corner points one pixel apart. Its final size comes
            // from the drag in OnMouseMove or from the values passed after the text.
            AddNewObject(drawArea, new Ingredienti4(e.X, e.Y, e.X + 1, e.Y + 1, _nome1, altez, larg, gra, gra2, ff, gg, tipo));
            Console.WriteLine("%%%%%%%%%%%%%%%%%Selezionato: " + _nome1);
		}

		public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e) 
		{
			drawArea.Cursor = Cursor;

			if (e.Button == MouseButtons.Left) 
			{
				Point point = new Point(e.X, e.Y);
				// Index 0 of GraphicsList is the entry resized here. Handle 5 is the bottom-right
				// corner in Tracciabilita10's handle numbering.
				drawArea.GraphicsList[0].MoveHandleTo(point, 5);
				drawArea.Refresh();
			}
		}
        public void aggiorna(DrawArea drawArea) 
		{
			drawArea.Refresh();
		}
		
	}
}
