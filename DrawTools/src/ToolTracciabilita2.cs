/*
 * A drawing tool that places a Tracciabilita2 object at the clicked point and drags it while the
 * left button is held. Its size, scale, font and style settings are public static fields with
 * Set/Get pairs, so every instance shares them, and each click uses the values set most recently.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DrawTools
{
    public class ToolTracciabilita2 : ToolObject

    {
        /// <summary>
        /// These are passed unchanged into each new Tracciabilita2; gg and tipo have no setter and
        /// stay at 0 and 1 unless assigned directly.
        /// </summary>
        public static int altez = 0;
        public static int larg = 0;

        public static float gra = (float)1.00;
        public static float gra2 = (float)1.00;
        public static int ff = 12;
        public static int gg = 0;

        public static int tipo=1;

        public static string _nome1;

        /// <summary>
        /// blocco and imm are only stored and returned here; this class reads neither one.
        /// </summary>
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



        public ToolTracciabilita2()
        {
            // Loads the cursor from the embedded resource Rectangle.cur, found through this type.
            Cursor = new Cursor(GetType(), "Rectangle.cur");
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
                // The new object's corners are the click point and one pixel right and below it,
                // and it gets the current static values.
                AddNewObject(drawArea, new Tracciabilita2(e.X,e.Y,e.X + 1, e.Y + 1,_nome1,altez,larg,gra,gra2,ff,gg,tipo));
            Console.WriteLine("%%%%%%%%%%%%%%%%%Selezionato: " + _nome1);
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;

            if (e.Button == MouseButtons.Left)
            {
                Point X1 = new Point(e.X, e.Y);
                // Only the object at index 0 of the list is dragged, so the list must hold at
                // least one object while the left button is down.
                drawArea.GraphicsList[0].MoveHandleTo(X1, 5);    //spostamento oggetto con il mouse in posizione 5
                drawArea.Refresh();
            }

        }


      

        public void aggiorna(DrawArea drawArea)
        {
            drawArea.Refresh();

        }
    }
}
