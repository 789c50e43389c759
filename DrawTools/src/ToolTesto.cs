/*
 * Drawing tool that places text objects on the canvas from settings held in static fields. Other
 * code stores the current name, height, width, scale and font values through the Set methods, and
 * each mouse-down builds a NomeArticolo from those values at the click point and adds it to the
 * draw area. While the left button is held, mouse moves drag handle 5 of the object at index 0 of
 * GraphicsList and repaint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace DrawTools
{
    public class ToolTesto : DrawTools.ToolObject
    {
   
        /// <summary>
        /// Static settings shared by every ToolTesto; mouse-down reads their current values, so a
        /// change through a setter affects the next object created.
        /// </summary>
        public static int altez = 0, larg = 0;
        public static float gra = 1, gra2 = 1;
        public static int ff = 12, gg = 0, tipo = 1;
        public static String _nome1;
        public static string blocco = "NO";
      
        public static string imm;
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

        public static void SetNome1(string id)
        {

            _nome1 = id;
        }

        public static String GetNome1()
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
       

        public ToolTesto()
            : base()
        {
            // Loads the cursor from the resource named Rectangle.cur, located relative to this
            // type.
            Cursor = new Cursor(GetType(), "Rectangle.cur");
        }


        public override void  OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {

            System.Console.WriteLine("Nome 1 in toolText1: " + _nome1);
          
            // The object starts as a 1 by 1 box at the click point; gg has no setter in this
            // class, so it stays 0 unless assigned directly.
            AddNewObject(drawArea, new NomeArticolo(e.X, e.Y, e.X + 1, e.Y + 1, _nome1, altez, larg, gra, gra2, ff, gg, tipo));
            System.Console.WriteLine("%%%%%%%%%%%%%%%%%Selezionato: " + _nome1);

           
              
        }
        public override void  OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;
            if (e.Button == MouseButtons.Left)
            {

                Point newPoint = new Point(e.X, e.Y);
                // Targets index 0 of the list, whichever object is stored there, and drags its
                // handle 5 to the pointer before repainting.
                drawArea.GraphicsList[0].MoveHandleTo(newPoint, 5);
                drawArea.Refresh();

                
            }
        }
      
        public void aggiorna(DrawArea drawArea)
        {
           
            drawArea.Refresh();

        }

    }
}
