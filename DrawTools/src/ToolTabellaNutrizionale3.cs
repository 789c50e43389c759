/*
 * A canvas tool that places a NomeArticolo field where the mouse is pressed and stretches it while
 * the left button is held. Size, scale, font and name settings sit in static fields that callers
 * set through the Set methods before the click. Each new object takes the values present at that
 * moment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace DrawTools
{
    public class ToolTabellaNutrizionale3 : ToolObject
    {
        public static int altez = 0;
        public static int larg = 0;
        public static float gra = 1.0f;

        public static float gra2 = 1.0f;
        public static string _nome1;
        public static int ff = 12;
        public static int gg = 0;
        public static int tipo = 1;

        public static string imm;
        /// <summary>
        /// This starts as "NO", and ImpostaBlocco sets it to "NO" again when "Tabella Nutrizionale
        /// 3" is passed. GetBlocco returns whatever was last set.
        /// </summary>
        public static string blocco = "NO";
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

        public static void SetImm(string im) {
            imm = im;
        }

        public static string GetImm() {
            return imm;
        }

        public ToolTabellaNutrizionale3() {
            // Loads the cursor from the resource named Rectangle.cur in this type's assembly.
            Cursor = new Cursor(GetType(), "Rectangle.cur");
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e) {
            Console.WriteLine("Nome 1 in toolText1: " + _nome1);
            // The new object is one pixel wide and tall at the click point. It receives the
            // current static values, including gg and tipo, which have no setter in this class.
            AddNewObject(drawArea, new NomeArticolo(e.X, e.Y, e.X + 1, e.Y + 1, _nome1, altez, larg, gra, gra2, ff, gg, tipo));
            Console.WriteLine("%%%%%%%%%%%%%%%%%Selezionato: " + _nome1);
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;
            if (e.Button == MouseButtons.Left)
            {
                // update the last object in the GraphicsList
                Point point = new Point(e.X, e.Y);
                // Handle 5 is the bottom-right corner, so dragging moves that corner of the object
                // at index 0 to the pointer.
                drawArea.GraphicsList[0].MoveHandleTo(point, 5);

                drawArea.Refresh();
            }
        }

        public void aggiorna(DrawArea drawArea) {
            drawArea.Refresh();
        }

    }
}
