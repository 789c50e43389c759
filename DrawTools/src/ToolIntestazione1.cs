/*
 * Mouse tool that adds an Intestazione1 object at the clicked point and then, during a left-button
 * drag, moves a handle of the first object in the draw area's graphics list. Every value handed to
 * the new object lives in public static fields, so all instances of the tool share them. Set them
 * through the static setters, or directly for gg and tipo, before the click that creates the
 * object.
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
    public class ToolIntestazione1 : ToolObject
    {
        /// <summary>
        /// These defaults apply until a setter runs: altez and larg are zero, gra and gra2 are 1,
        /// ff is 12, gg is 0 and tipo is 1.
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
        /// Loads the cursor from the "Rectangle.cur" resource embedded with this type. OnMouseMove
        /// puts it back on the draw area on every move.
        /// </summary>
        public ToolIntestazione1()
        {
            Console.WriteLine("Sono nella classe tool Intestazione11111111111.....");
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
            // The new object starts at the click, with a second point one pixel right and down. It
            // receives the static settings as they are at this moment.
            AddNewObject(drawArea, new Intestazione1(e.X, e.Y, e.X + 1, e.Y + 1, _nome1, altez, larg, gra, gra2, ff,gg,tipo));
            Console.WriteLine("%%%%%%%%%%%%%%%%%Selezionato: " + _nome1);


        }

        public override void OnMouseMove(DrawArea drawArea, System.Windows.Forms.MouseEventArgs e)
        {
            drawArea.Cursor = this.Cursor;
            // Only a left-button drag changes anything: handle 5 of the object at index 0 follows
            // the pointer and the area is repainted. Other moves only reset the cursor.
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
