/*
 * A drawing tool that places an Ingredienti object where the mouse is pressed. It uses settings
 * kept in static fields, which the setters change for every tool instance. A press creates the
 * object with the path to barCode.bmp in the bmp folder under the startup directory. A left-drag
 * moves its last handle while the pointer stays near the press point, and release ends the
 * creation.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DrawTools;
namespace DrawTools
{
    public class ToolIngredienti : ToolObject
    {
        /// <summary>
        /// Compared with a squared distance, so the limit is 15 pixels: a move of 10,10 gives 200
        /// and still drags the handle, while 12,10 gives 244 and does not.
        /// </summary>
        const int minDistance = 225;
        private int lastX, lastY;
        /// <summary>
        /// Counts constructed tools across all instances; it is only printed to the console.
        /// </summary>
        static int cont = 0;
        private Ingredienti newIngredienti;

        public static int altez = 0;
        public static int larg = 0;
        public static float gra = 1;
        public static float gra2 = 1;

        public static Int32 ff = 12;
        public static int gg = 0;
        public static int tipo = 1;
        public static string blocco = "NO";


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

        /// <summary>
        /// Static, so the instance setter and getter change one name shared by all tools;
        /// OnMouseDown always overwrites it with "barCode.bmp".
        /// </summary>
        public static string _nome1;

        public void SetNome1(String id)
        {

            _nome1 = id;
        }

        public String GetNome1()
        {

            return _nome1;
        }

        public ToolIngredienti()
        {
            Console.WriteLine("Sono nella classe tool Image... ");
            // Loads Pencil.cur as an embedded resource scoped to this type's namespace, so it must
            // be embedded under that name.
            Cursor = new System.Windows.Forms.Cursor(GetType(), "Pencil.cur");
            Console.WriteLine("Il PRIMO contatore di ToolImage vale: " + cont);
            Console.WriteLine("Il contatore di ToolImage vale: " + cont);
            cont++;
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            Console.WriteLine("Il nome del file in toolImage è " + _nome1);
            string origpath = Application.StartupPath + "\\bmp\\barCode.bmp";
            
            _nome1 = "barCode.bmp";
            // The new object starts at the press point with its far corner one pixel away, and
            // gets altez, larg, gra, gra2, ff, gg and tipo as they are at this moment.
            newIngredienti = new Ingredienti(e.X, e.Y, e.X + 1, e.Y + 1, origpath, altez, larg, gra, gra2, ff, gg, tipo);
            AddNewObject(drawArea, newIngredienti);
            lastX = e.X;
            lastY = e.Y;
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;
            if (e.Button != MouseButtons.Left)
                return;
            if (newIngredienti == null)
                return;
            Point newPoint = new Point(e.X, e.Y);
            int distance = (e.X - lastX) * (e.X - lastX) + (e.Y - lastY) * (e.Y - lastY);
            if (distance < minDistance)
            {
                // HandleCount serves as the handle number, so the last handle is moved; beyond 15
                // pixels the handle stays put, but the area is still refreshed.
                newIngredienti.MoveHandleTo(newPoint, newIngredienti.HandleCount);
            }
            drawArea.Refresh();
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            // Clearing the reference makes later moves do nothing until the next press.
            newIngredienti = null;
            base.OnMouseUp(drawArea, e);
        }
    }
}
