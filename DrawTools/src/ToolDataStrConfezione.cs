/*
 * Drawing tool that creates DataStrConfezione objects on the canvas. Static fields, filled through
 * the Set methods, hold the name, size, scale, font and style that each click passes to the new
 * object's constructor. OnMouseDown adds the object at the click point. While the left button is
 * held, OnMouseMove drags handle 5 of the object at index 0 in the graphics list and repaints.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DrawTools
{
    public class ToolDataStrConfezione : ToolObject
    {


        /// <summary>
        /// Name passed to each new object. It stays null until SetNome1 is called.
        /// </summary>
        public static string _nome1 = null;

        public static int altez = 0; public static int larg = 0;
        /// <summary>
        /// Scale factors and font values shared by all clicks. Changing them affects only objects
        /// created afterwards.
        /// </summary>
        public static float gra = 1; public static float gra2 = 1; public static int ff = 12; public static int gg = 0;
        public static int tipo = 1;
        /// <summary>
        /// Starts as "NO"; it is only stored and returned here.
        /// </summary>
        public static string blocco = "NO";
        public static string imm;

        public static void SetBlocco(string id)
        {
            ToolDataStrConfezione.blocco = id;
        }

        public static string GetBlocco()
        {
            return ToolDataStrConfezione.blocco;
        }

        public static void SetAltez(int id)
        {
            ToolDataStrConfezione.altez = id;
        }
        public static int GetAltez()
        {
            return ToolDataStrConfezione.altez;
        }

        public static void SetLarg(int id)
        {
            ToolDataStrConfezione.larg = id;
        }
        public static int GetLarg()
        {
            return ToolDataStrConfezione.larg;
        }

        public static void SetGra(float id)
        {
            ToolDataStrConfezione.gra = id;
        }
        public static float GetGra()
        {
            return ToolDataStrConfezione.gra;
        }

        public static void SetGra2(float id)
        {
            ToolDataStrConfezione.gra2 = id;
        }
        public static float GetGra2()
        {
            return ToolDataStrConfezione.gra2;
        }


        public static void SetFf(int id)
        {
            ToolDataStrConfezione.ff = id;
        }
        public static int GetFf()
        {
            return ToolDataStrConfezione.ff;
        }

        public static void SetNome1(string id)
        {
            ToolDataStrConfezione._nome1 = id;
        }
        public static string GetNome1()
        {
            return ToolDataStrConfezione._nome1;
        }

        public static void SetImm(string im)
        {
            ToolDataStrConfezione.imm = im;
        }

        public static string GetImm()
        {
            return ToolDataStrConfezione.imm;
        }

        public ToolDataStrConfezione()
        {
            Console.WriteLine("Sono nella classe tool data str confezione");
            // Loads the cursor from the resource "Rectangle.cur" embedded alongside this type.
            this.Cursor = new System.Windows.Forms.Cursor(this.GetType(), "Rectangle.cur");
        }
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            {
                Console.WriteLine("Nome 1 in toolText1: " +_nome1);
                // The second corner is one pixel right and below the click. Every other argument
                // is read from the static settings at the moment of the click.
                AddNewObject(drawArea, new DataStrConfezione(e.X, e.Y, e.X + 1, e.Y + 1, _nome1, ToolDataStrConfezione.altez, ToolDataStrConfezione.larg, ToolDataStrConfezione.gra, ToolDataStrConfezione.gra2, ToolDataStrConfezione.ff, ToolDataStrConfezione.gg, ToolDataStrConfezione.tipo));
                Console.WriteLine("%%%%%%%%%%%%%%%%%Selezionato: "+ _nome1);
            }
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;
            if (e.Button == MouseButtons.Left)
            {
                Point p = new Point(e.X, e.Y);
                // Moves handle 5 of the object at index 0 to the pointer, then repaints so the
                // change is visible during the drag.
                drawArea.GraphicsList[0].MoveHandleTo(p, 5);
                drawArea.Refresh();
            }
        }
        public void aggiorna(DrawArea drawArea)
        {
            drawArea.Refresh();
        }
        
    }
}
