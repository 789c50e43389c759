/*
 * Tool that adds a DrawText2 object at a position stored beforehand in static fields, not where
 * the user clicks. SetX, SetY and SetNome1 must run before the click, because OnMouseDown reads
 * _x, _y and _nome1 as they are at that moment. A left-button drag afterwards moves handle 5 of
 * the first object in the graphics list.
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
    public class ToolText2 : ToolObject
    {
        public static string _nome1;
        public static int _x;
        public static int _y;

        public static void SetX(int id)
        {
            _x = id;
        }
        public static int GetX()
        {
            return _x;
        }
        public static void SetY(int id)
        {
            _y = id;
        }
        public static int GetY()
        {
            return _y;
        }

        public static void SetNome1(string id)
        {
            _nome1 = id;
        }

        public static string GetNome1()
        {
            return _nome1;
        }

        public ToolText2()
        {
            Console.WriteLine("T2  Sono nella classe tool Text22222222222... ");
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
            Console.WriteLine(" T2 Nome 1 in toolText2: " + _nome1);

            Console.WriteLine(" T2 XXX in toolText2: " + _x);
            Console.WriteLine(" T2 YYY 1 in toolText2: " + _y);
            // The click position is ignored: with _x = 40 and _y = 60 the object receives 40, 60,
            // 41, 61 wherever the click lands.
            AddNewObject(drawArea, new DrawText2(_x, _y, _x + 1, _y + 1, _nome1));


        }

        public override void OnMouseMove(DrawArea drawArea, System.Windows.Forms.MouseEventArgs e)
        {
            drawArea.Cursor = this.Cursor;
            // Without the left button, a move only sets the cursor.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
             
                    Point pt = new Point(e.X, e.Y);
                    drawArea.GraphicsList[0].MoveHandleTo(pt, 5);
                
                drawArea.Refresh();
            }
        }
    }
}
