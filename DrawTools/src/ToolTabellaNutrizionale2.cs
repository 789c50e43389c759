/*
 * Follows the same flow as the NomeArticolo tool: each mouse press creates a NomeArticolo from
 * this class's own static settings, and a left-button drag moves handle 5 of the object at index 0
 * of the GraphicsList. These static fields are separate from ToolNomeArticolo2's, so setting one
 * tool's values leaves the other's unchanged, though both build the same object type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DocToolkit;
using Microsoft.Win32;


namespace DrawTools
{
	public class ToolTabellaNutrizionale2 : ToolObject
    {
        public static string _nome1;
        public static int altez = 0;
        public static int larg = 0;
        public static float gra = 1;
        public static float gra2 = 1;
        public static int ff = 12;

        /// <summary>
        /// blocco starts as NO and is only stored and returned by SetBlocco and GetBlocco here.
        /// </summary>
        public static string blocco = "NO";
        public static int gg = 0;
        public static int tipo = 1;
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
            ToolTabellaNutrizionale2.altez = id;
        }
        public static int GetAltez()
        {
            return ToolTabellaNutrizionale2.altez;
        }
        public static void SetLarg(int id)
        {
            ToolTabellaNutrizionale2.larg = id;
        }
        public static int GetLarg()
        {
            return ToolTabellaNutrizionale2.larg;
        }
        public static void SetGra(float id)
        {
            ToolTabellaNutrizionale2.gra = id;
        }
        public static float GetGra()
        {
            return ToolTabellaNutrizionale2.gra;
        }
        public static void SetGra2(float id)
        {
            ToolTabellaNutrizionale2.gra2 = id;
        }
        public static float GetGra2()
        {
            return ToolTabellaNutrizionale2.gra2;
        }

        public static void SetFf(int id)
        {
            ToolTabellaNutrizionale2.ff = id;
        }
        public static int GetFf()
        {
            return ToolTabellaNutrizionale2.ff;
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

        public ToolTabellaNutrizionale2()
        {
            // The cursor is loaded from a Rectangle.cur resource found through this type's
            // assembly and namespace.
            Cursor = new Cursor(GetType(), "Rectangle.cur");
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            Console.WriteLine("Nome 1 in toolText1: " + _nome1);
            // Passes the click point, the click point plus 1, the current name, then the static
            // settings in the order NomeArticolo's constructor takes them. gg and tipo have no
            // setter here and keep their values unless assigned directly.
            AddNewObject(drawArea, new NomeArticolo(e.X, e.Y, e.X + 1, e.Y + 1, _nome1, altez, larg, gra, gra2, ff, gg, tipo));
            Console.WriteLine("%%%%%%%%%%%%%%%%%Selezionato: " + _nome1);

        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;
            if (e.Button == MouseButtons.Left)
            {
                Point point = new Point(e.X, e.Y);
                // The drag always works on the object at index 0 of GraphicsList, through handle
                // 5, and repaints after each move.
                DrawObject o = (DrawObject)drawArea.GraphicsList[0];
                o.MoveHandleTo(point, 5);
                drawArea.Refresh();
            }
        }
        /// <summary>
        /// Only forces a repaint of the given drawing area.
        /// </summary>
        public void aggiorna(DrawArea drawArea)
        {

            drawArea.Refresh();

        }

    }
   
}
