/*
 * Mouse tool that creates a Tracciabilita4 object at each click. It passes the name and the
 * numeric settings held in public static fields, which every instance of the tool shares. Those
 * fields must be set, through the static setters or directly for gg and tipo, before the click. A
 * left-button drag then moves handle 5 of the first object in the graphics list and repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DrawTools
{
    /// <summary>
    /// Text tool
    /// </summary>
    /// 
    public class ToolTracciabilita4 : ToolObject
    {
        /// <summary>
        /// These start values hold until a setter changes them: altez and larg are 0, gra and gra2
        /// are 1, ff is 12, gg is 0 and tipo is 1.
        /// </summary>
        public static int altez = 0;
        public static int larg = 0;
        public static float gra = 1;
        public static float gra2 = 1;
        public static int ff = 12;
        public static int gg = 0;
        public static int tipo = 1;
        public static string _nome1;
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
        /// <summary>
        /// The cursor comes from the "Rectangle.cur" resource embedded with this type and is
        /// reapplied to the draw area on each mouse move.
        /// </summary>
        public ToolTracciabilita4()
        {
            this.Cursor = new Cursor(this.GetType(), "Rectangle.cur");

        }
        /// <summary>
        /// Process a mouse down event
        /// </summary>
        /// <param name="drawArea"></param>
        /// <param name="e"></param>
        /// 

        public override void OnMouseDown(DrawArea drawArea, System.Windows.Forms.MouseEventArgs e)
        {
            Console.WriteLine("Nome 1 in toolText1: " + _nome1);
            // The arguments are the click point, the click point plus one, then _nome1, altez,
            // larg, gra, gra2, ff, gg and tipo, all read at the moment of the click.
            AddNewObject(drawArea, new Tracciabilita4(e.X, e.Y, e.X + 1, e.Y + 1, _nome1, altez, larg, gra, gra2, ff,gg,tipo));
            Console.WriteLine("%%%%%%%%%%%%%%%%%Selezionato: " + _nome1);


        }

        public override void OnMouseMove(DrawArea drawArea, System.Windows.Forms.MouseEventArgs e)
        {
            drawArea.Cursor = this.Cursor;
            // The drag acts on index 0 of the graphics list, not on a stored reference to the
            // object just added.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
             
                    Point pt = new Point(e.X, e.Y);
                    drawArea.GraphicsList[0].MoveHandleTo(pt, 5);
                  
                drawArea.Refresh();
            }
        }
        public void aggiorna(DrawArea drawArea)
        {
            drawArea.Refresh();
        }
    }
}
