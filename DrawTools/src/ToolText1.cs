using System.Drawing;
using System.Windows.Forms;


namespace DrawTools
{
    /// <summary>
    /// Places a DrawText1, as ToolText2 places a DrawText2. The settings are static, so every
    /// instance of this tool shares the name, the position and the text frame size.
    /// </summary>
    public class ToolText1 : ToolObject
    {
        public static string _nome1;
        public static int _x;
        public static int _y;
        public static int altez = 0;
        public static int larg = 0;

        public static void SetX(int id)
        {
            _x = id;
        }

        public static void SetY(int id)
        {
            _y = id;
        }

        public static void SetNome1(string id)
        {
            _nome1 = id;
        }

        public static void SetAltez(int id)
        {
            altez = id;
        }

        public static void SetLarg(int id)
        {
            larg = id;
        }

        public ToolText1()
        {
            Cursor = new Cursor(GetType(), "Rectangle.cur");
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // The object is placed at the stored _x, _y, not at the click point. altez and larg go
            // in as a and b, in the order the field tools use.
            AddNewObject(drawArea, new DrawText1(_x, _y, _x + 1, _y + 1, _nome1, altez, larg));
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = Cursor;
            if (e.Button == MouseButtons.Left)
            {
                // Handle 5 of the item at index 0 follows the mouse while the left button is held.
                drawArea.GraphicsList[0].MoveHandleTo(new Point(e.X, e.Y), 5);
                drawArea.Refresh();
            }
        }
    }
}
