using System.Drawing;
using System.Windows.Forms;

namespace DrawTools
{
    /// <summary>
    /// Places Tracciabilita3 fields, as ToolTracciabilita4 does for its own. The settings are static fields of this tool
    /// alone, shared by its instances, and each new field takes the values current at the click.
    /// </summary>
    public class ToolTracciabilita3 : ToolObject
    {
        public static int altez = 0;
        public static int larg = 0;
        public static float gra = 1;
        public static float gra2 = 1;
        public static int ff = 12;
        public static int gg = 0;
        public static int tipo = 1;
        public static string _nome1;
        public static string blocco = "NO";

        public static void SetBlocco(string id)
        {
            blocco = id;
        }

        public static void SetAltez(int id)
        {
            altez = id;
        }

        public static void SetLarg(int id)
        {
            larg = id;
        }

        public static void SetGra(float id)
        {
            gra = id;
        }

        public static void SetGra2(float id)
        {
            gra2 = id;
        }

        public static void SetFf(int id)
        {
            ff = id;
        }

        public static void SetNome1(string id)
        {
            _nome1 = id;
        }

        public ToolTracciabilita3()
        {
            Cursor = new Cursor(GetType(), "Rectangle.cur");
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // The field starts at the click point with corners one pixel apart.
            AddNewObject(drawArea, new Tracciabilita3(e.X, e.Y, e.X + 1, e.Y + 1, _nome1, altez, larg, gra, gra2, ff, gg, tipo));
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;

            if (e.Button == MouseButtons.Left)
            {
                // Handle 5 (bottom-right) of the field just added, at index 0, follows the mouse.
                drawArea.GraphicsList[0].MoveHandleTo(new Point(e.X, e.Y), 5);
                drawArea.Refresh();
            }
        }
    }
}
