/*
 * Places a NomeArticolo item on the drawing area at the clicked point, using settings that other
 * code stores through the Set methods before the click. The settings are static fields, so every
 * instance of this tool shares one set of values. A later left-button drag moves handle 5, the
 * bottom-right corner, of the item at index 0 of the drawing area's list, then repaints.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

namespace DrawTools
{
    public class ToolTabellaNutrizionale10 : ToolObject
    {
        /// <summary>
        /// Size, scale factors and style values passed unchanged to each new NomeArticolo; gg and
        /// tipo have no Set method here and keep their initial 0 and 1 unless assigned directly.
        /// </summary>
        public static int altez = 0, larg = 0;
        public static string _nome1;
        public static string imm;
        public static float gra = 1;
        public static float gra2 = 1;
        public static int ff = 12, gg = 0, tipo = 1;
        public static string blocco = "NO";

        #region "PROPERTIES"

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
            imm =im;
        }
        public static string GetImm()
        {
            return imm;
        }

        #endregion

        public ToolTabellaNutrizionale10()
        {
            // Loads the Rectangle.cur cursor from the resources of the assembly holding this type.
            Cursor = new Cursor(GetType(), "Rectangle.cur");
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            System.Console.WriteLine("Nome 1 in toolText1: " + _nome1);
          
            // The item starts as a 1x1 box at the click point and takes the current static
            // settings as its text, size, scale and style.
            AddNewObject(drawArea, new NomeArticolo(e.X, e.Y, e.X + 1, e.Y + 1, _nome1, altez,larg,gra,gra2,ff,gg,tipo));
            System.Console.WriteLine("%%%%%%%%%%%%%%%%%Selezionato: " + _nome1);
           
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;
            if ((e.Button == MouseButtons.Left))
            {
                Point point = new Point(e.X, e.Y);
                // Handle 5 is the bottom-right corner, so dragging with the left button moves that
                // corner of the item at index 0 to the pointer.
                drawArea.GraphicsList[0].MoveHandleTo(point, 5);
                drawArea.Refresh();
            }
        }

       

        /// <summary>
        /// Forces a repaint of the drawing area on demand.
        /// </summary>
        public void aggiorna(DrawArea drawArea)
        {
            drawArea.Refresh();
        }

    }
}
