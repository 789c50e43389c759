/*
 * Draws the current UTC date as dd/MM/yyyy text inside a framed rectangle on the drawing surface,
 * and lets the box be selected, moved and hit-tested through eight handles. The constructors copy
 * layout settings into static fields, so every Data instance shares the last size, font type and
 * scale values given. Draw reads those statics to pick an Arial size and style and to scale the
 * text. Construction and each qualifying move pass the top-left corner, zero-padded to four
 * digits, to CoordinateTxt.scrivi. The rectangle is saved and loaded under a key built from the
 * object's order number.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;

namespace DrawTools
{
    public class Data : DrawObject
    {
        /// <summary>
        /// Prefix of the serialization key; with order number 3 the entry is named Rect3.
        /// </summary>
        private const string entryRectangle = "Rect";
        /// <summary>
        /// Horizontal and vertical scale factors; Draw divides the text position by them and then
        /// applies them as a transform, so the text keeps its place while its size scales.
        /// </summary>
        public static float grandezza = 1, grandezza1 = 1;
        /// <summary>
        /// Static, so shared by all instances; tipologia 1 selects a regular font in Draw and any
        /// other value selects bold.
        /// </summary>
        public static int ff = 12, gg = 0, tipologia = 1;
        /// <summary>
        /// altezza picks the font size in Draw; the parameterized constructor writes it, so the
        /// most recently created instance decides the font for every instance.
        /// </summary>
        public static int altezza = 0, larghezza = 0;
        public Rectangle Rectangle
        {
            get { return rectangle; }
            set { rectangle = value; }
        }

        /// <summary>
        /// Working copies of the rectangle, refreshed from it at the start of each Draw, which
        /// replaces the initial 150 and 50.
        /// </summary>
        public float x = 150, y = 50, width, height;
        public Rectangle rectangle = new Rectangle();
        /// <summary>
        /// Shared label text; Draw sets it from GraphicsList.selezionato, and Move writes
        /// coordinates only while it equals "Data".
        /// </summary>
        public static string testo;
        CoordinateTxt ctx;

        /// <summary>
        /// Starts as a 1x1 box at the origin, then the rectangle becomes a 50x50 box at (130, 250)
        /// before Initialize runs.
        /// </summary>
        public Data()
        {

            SetText(0, 0, 1, 1);
            rectangle.X = 130;
            rectangle.Y = 250;
            System.Console.WriteLine("X:  " + rectangle.X);
            System.Console.WriteLine("Y:  " + rectangle.Y);
            rectangle.Width = 50;
            rectangle.Height = 50;
            ctx = new CoordinateTxt();
            Initialize();
        }

        /// <summary>
        /// x1 and y1 place the box and a and b give its width and height; the remaining arguments
        /// overwrite the shared static settings, so they affect every instance.
        /// </summary>
        public Data(int x1, int y1, int width1, int height1,string testo5,int a,int b,float grand,float grand1,int f,int g,int tipo)
        {
            ///setto x e y con il nuovo rettangolo che contiene il testo
            rectangle.X = x1;
            rectangle.Y = y1;

            rectangle.Width = a;
            rectangle.Height = b;
            altezza = b;
            larghezza = a;
            testo =testo5;
            tipologia = tipo;
            gg = g;
            ff = f;
            grandezza = grand;
            grandezza1 = grand1;
            StringBuilder strX = new StringBuilder();
            StringBuilder strY = new StringBuilder();
            // Pads X with leading zeros to four characters: X = 37 runs two passes and gives
            // "0037", while X = 12345 skips the loop and stays "12345".
            for (int i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                {
                    strX.Append("0");
                }

            }
            strX.Append(rectangle.X.ToString());
            // Same padding for Y, so 250 becomes "0250".
            for (int i = rectangle.Y.ToString().Length; i < 4; i++)
            {
                if (rectangle.Y.ToString().Length < 4)
                {
                    strY.Append("0");
                }
            }
            strY.Append(rectangle.Y.ToString());

            ctx = new CoordinateTxt();
            // Passes the label "Data", the padded corner and three fixed "0000" strings.
            ctx.scrivi("Data", strX, strY,"0000","0000","0000");
            strX.Remove(0,strX.Length); strY.Remove(0,strY.Length);
            Initialize();

        }
    

        /// <summary>
        /// Draws a YellowGreen frame at the unscaled rectangle, then the date inside a scaled copy
        /// of it.
        /// </summary>
        public override void Draw(Graphics g)
        {

            Pen RectPen = new Pen(Color.White, PenWidth);
            string t = Testo1;
            // On each repaint, copies the current selection into the form label and the shared
            // testo.
            Form1.label6.Text = GraphicsList.selezionato;
            testo = GraphicsList.selezionato;

            Font DrawFont = null;
            
            
            // Heights 15 and 32 give 12 pt, 19 and 38 give 16 pt, and 25, 50 and 75 give 20 pt.
            // Any other height leaves DrawFont null, and the check further down falls back to
            // regular 20 pt Arial.
            switch (altezza)
            {
                case 15:
                    if (tipologia == 1)
                    {
                        DrawFont = new System.Drawing.Font("Arial", 12);
                    }
                    else
                    {
                        DrawFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
                    }
  
                    break;
                case 32:

                    if (tipologia == 1)
                    {
                        DrawFont = new System.Drawing.Font("Arial", 12);
                    }
                    else
                    {
                        DrawFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
                    }
                    break;

                case 19:
                    if (tipologia == 1)
                    {
                        DrawFont = new System.Drawing.Font("Arial", 16);
                    }
                    else
                    {
                        DrawFont = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 38:
                    if (tipologia == 1)
                    {
                        DrawFont = new System.Drawing.Font("Arial", 16);
                    }
                    else
                    {
                        DrawFont = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 25:
                    if (tipologia == 1)
                    {
                        DrawFont = new System.Drawing.Font("Arial", 20);
                    }
                    else
                    {
                        DrawFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 50:
                    if (tipologia == 1)
                    {
                        DrawFont = new System.Drawing.Font("Arial", 20);
                    }
                    else
                    {
                        DrawFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 75:
                    if (tipologia == 1)
                    {
                        DrawFont = new System.Drawing.Font("Arial", 20);
                    }
                    else
                    {
                        DrawFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Bold);
                    }
                    break;
            }

            SolidBrush DrawBrush = new SolidBrush(Color.Black);
            StringFormat StrFormat = null;


            x = rectangle.X;
            y = rectangle.Y;
            width =rectangle.Width;
            // Size comes from this rectangle, and SetText below writes it back into the rectangle.
            height = rectangle.Height;
            RectangleF drawRect = new RectangleF(x, y, width, height);
            Pen framePen = new Pen(Color.YellowGreen, 3);
            Graphics formGraphics;
            formGraphics = g;
            // Divides the position by the scale so the transform puts it back: with grandezza 2
            // and x 100 the text box starts at 50, which the 2x transform draws at 100. Width and
            // height are left as they are, so the box grows with the scale.
            float Xnow = drawRect.X / grandezza;
            float Ynow = drawRect.Y / grandezza1;
            drawRect.X = Xnow;
            drawRect.Y = Ynow;

            // The frame is drawn before the transform is applied, so it stays at its unscaled
            // size.
            g.DrawRectangle(framePen, x, y, width, height);

            SetText(
          (int)Math.Ceiling(x),
          (int)Math.Ceiling(y),
          (int)Math.Ceiling(width),
          (int)Math.Ceiling(height));

            formGraphics.ScaleTransform(grandezza, grandezza1);
            // .Date drops the time of day; the "/" in the format string is replaced by the current
            // culture's date separator.
            DateTime DATA = DateTime.UtcNow.Date;
            if (DrawFont == null)
                DrawFont = new System.Drawing.Font("Arial", 20);
            formGraphics.DrawString(DATA.ToString("dd/MM/yyyy"), DrawFont, DrawBrush, drawRect, StrFormat);
            // Clears the scale so later drawing on the same Graphics is not scaled.
            formGraphics.ResetTransform();

            RectPen.Dispose();
        }

        /// <summary>
        /// Overwrites all four rectangle values; the default constructor and Draw both use it.
        /// </summary>
        protected void SetText(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }

        /// <summary>
        /// Eight handles, which HitTest walks from 1 to 8.
        /// </summary>
        public override int HandleCount
        {
            get
            {
                return 8;
            }
        }

        /// <summary>
        /// Handles run clockwise, from 1 at the top-left corner through the corners and edge
        /// midpoints to 8 at the left midpoint. For the 50x50 box at (130, 250), handle 4 is (180,
        /// 275). Any other number returns the top-left corner. Each call also copies the text and
        /// the corner into form labels.
        /// </summary>
        public override Point GetHandle(int handleNumber)
        {
            Form1.label6.Text = Testo1;
            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();

            int x, y;
            int xCenter = rectangle.X + rectangle.Width / 2;
            int yCenter = rectangle.Y + rectangle.Height / 2;

            x = rectangle.X;
            y = rectangle.Y;
            switch (handleNumber)
            {
                case 1:
                    x = rectangle.X;
                    y = rectangle.Y;
                    break;
                case 2:
                    x = xCenter;
                    y = rectangle.Y;
                    break;
                case 3:
                    x = rectangle.Right;
                    y = rectangle.Y;
                    break;
                case 4:
                    x = rectangle.Right;
                    y = yCenter;
                    break;
                case 5:
                    x = rectangle.Right;
                    y = rectangle.Bottom;
                    break;
                case 6:
                    x = xCenter;
                    y = rectangle.Bottom;
                    break;
                case 7:
                    x = rectangle.X;
                    y = rectangle.Bottom;
                    break;
                case 8:
                    x = rectangle.X;
                    y = yCenter;
                    break;
            }

            return new Point(x, y);
        }

        /// <summary>
        /// Handles are tested before the body, so a point on a handle of a selected object returns
        /// that handle's number, 1 to 8. Otherwise the result is 0 inside the rectangle and -1
        /// outside it. Handles are ignored while the object is not selected.
        /// </summary>
        public override int HitTest(Point point)
        {
            if (Selected)
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    if (GetHandleRectangle(i).Contains(point))
                    {
                        return i;
                    }
                }
            }

            if (PointInObject(point))
            {
                return 0;
            }

            return -1;
        }

        protected override bool PointInObject(Point point)
        {
            return rectangle.Contains(point);
        }

        /// <summary>
        /// Corner handles get diagonal cursors, with opposite corners sharing one, and edge handles
        /// get vertical or horizontal ones; numbers outside 1 to 8 get the default cursor.
        /// </summary>
        public override Cursor GetHandleCursor(int handleNumber)
        {
            switch (handleNumber)
            {
                case 1:
                    return Cursors.SizeNWSE;
                case 2:
                    return Cursors.SizeNS;
                case 3:
                    return Cursors.SizeNESW;
                case 4:
                    return Cursors.SizeWE;
                case 5:
                    return Cursors.SizeNWSE;
                case 6:
                    return Cursors.SizeNS;
                case 7:
                    return Cursors.SizeNESW;
                case 8:
                    return Cursors.SizeWE;
                default:
                    return Cursors.Default;
            }
        }

        /// <summary>
        /// Handle numbers map to edges as in GetHandle: a corner handle changes two edge values and
        /// a midpoint handle changes one.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            int left = Rectangle.Left, top = Rectangle.Top,
                right = Rectangle.Right, bottom = Rectangle.Bottom;
            switch (handleNumber)
            {
                case 1:
                    left = point.X;
                    top = point.Y;
                    break;
                case 2:
                    top = point.Y;
                    break;
                case 3:
                    right = point.X;
                    top = point.Y;
                    break;
                case 4:
                    right = point.X;
                    break;
                case 5:
                    right = point.X;
                    bottom = point.Y;
                    break;
                case 6:
                    bottom = point.Y;
                    break;
                case 7:
                    left = point.X;
                    bottom = point.Y;
                    break;
                case 8:
                    left = point.X;
                    break;
            }
        }

        /// <summary>
        /// The parameter hides the field, so the Rectangle property is used to reach the object's
        /// own box.
        /// </summary>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            return Rectangle.IntersectsWith(rectangle);
        }

        /// <summary>
        /// Shifts by the delta only while both X and Y are positive. Otherwise the delta is ignored
        /// and the box moves one pixel right and down, so a box at (0, 40) goes to (1, 41).
        /// </summary>
        public override void Move(int deltaX, int deltaY)
        {
            if(rectangle.X>0 && rectangle.Y>0){
                rectangle.X += deltaX;
                rectangle.Y += deltaY;
            }
            else{
                rectangle.X = rectangle.X + 1;
                rectangle.Y = rectangle.Y + 1;
            }
            
            // Publishes the new X to the form and its labels after every move.
            Form1.SetX((rectangle.X).ToString());
            Form1.SetLabel6((rectangle.X).ToString());

            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();
            StringBuilder strX = new StringBuilder();
            StringBuilder strY = new StringBuilder();
            // Same four-digit zero padding as the constructor.
            for (int i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                {
                    strX.Append("0");
                }
            }
            strX.Append(rectangle.X.ToString());
            for (int i = rectangle.Y.ToString().Length; i < 4; i++)
            {
                if (rectangle.Y.ToString().Length < 4)
                {
                    strY.Append("0");
                }
            }
            
            strY.Append(rectangle.Y.ToString());

            
            // Coordinates are written only while the shared testo, which Draw sets from the
            // selection, equals "Data".
            if (testo.Equals("Data"))
            {
                    ctx = new CoordinateTxt();
                    ctx.scrivi(testo, strX, strY, "0000", "0000", "0000");
                    strX.Remove(0, strX.Length); strY.Remove(0, strY.Length);


            }

        }


        /// <summary>
        /// Adds the rectangle values in invariant culture after the base trace output.
        /// </summary>
        public override void Dump()
        {
            base.Dump();
            Trace.WriteLine("rectangle.X = " + rectangle.X.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Y = " + rectangle.Y.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Width = " + rectangle.Width.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Height = " + rectangle.Height.ToString(CultureInfo.InvariantCulture));
        }

     
        /// <summary>
        /// Replaces the rectangle with the normalized copy returned by DrawRectangle.
        /// </summary>
        public override void Normalize()
        {
            rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }

        /// <summary>
        /// Stores the rectangle under "Rect" plus the order number before the base fields;
        /// LoadFromStream must be given the same number to find it.
        /// </summary>
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            string entry = string.Format(CultureInfo.InvariantCulture, "{0}{1}",
                entryRectangle, orderNumber);
            info.AddValue(entry, rectangle);
            base.SaveToStream(info, orderNumber);
        }

        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            string entry = string.Format(CultureInfo.InvariantCulture, "{0}{1}",
                entryRectangle, orderNumber);
            rectangle = (Rectangle)info.GetValue(entry, typeof(Rectangle));
            base.LoadFromStream(info, orderNumber);
        }

        /// <summary>
        /// Swaps coordinates as needed so width and height are never negative: (50, 40) and (10,
        /// 20) give a rectangle at (10, 20) sized 40 by 20.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            if (x2 < x1) { int tmp = x2; x2 = x1; x1 = tmp; }
            if (y2 < y1) { int tmp = y2; y2 = y1; y1 = tmp; }
            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// Goes through the opposite corner, so negative sizes flip: X 50 with Width -40 becomes X
        /// 10 with Width 40.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }



    }
}
