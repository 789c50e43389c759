/*
 * Draws a movable box with text and writes its position through CoordinateTxt as four-digit,
 * zero-padded coordinates under the name NomeCampo. Font choice, scale, size and text live in
 * static fields that all instances share. The parameterized constructor overwrites these fields,
 * Draw copies GraphicsList.selezionato into testo, and Move writes coordinates only when that text
 * equals NomeCampo. Draw scales the text with a transform but draws the blue frame unscaled, and
 * GetHandle and Move also update labels on Form1. Only the rectangle is serialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Globalization;

namespace DrawTools
{
    /// <summary>
    /// Traceability text object
    /// </summary>
    public class Tracciabilita5 : DrawObject
    {
        // Nome del campo (Testo1) e della sua riga nel file di layout; le classi derivate lo cambiano.
        protected virtual string NomeCampo { get { return "Tracciabilita 5"; } }

        #region Private Data
        /// <summary>
        /// Prefix of the serialization key. SaveToStream and LoadFromStream append the order
        /// number, so object 3 uses "Rect3".
        /// </summary>
        private const string entryRectangle = "Rect";
        public float width;
        public float height;
        /// <summary>
        /// These statics belong to the class, not to one object: each parameterized construction
        /// overwrites them and Draw reads them, so the last values apply to every instance drawn
        /// afterwards. In Draw, grandezza and grandezza1 are the horizontal and vertical scale, and
        /// ff is the size of the fallback font.
        /// </summary>
        public static float grandezza = 1;
        public static float grandezza1 = 1;
        public static int ff = 12;
        public static int gg = 0;
        public static int tipologia = 1;
        public static string testo;
        public static double rotation = 0;
        /// <summary>
        /// altezza and larghezza hold b and a from the last constructor call. Draw chooses the font
        /// size from altezza.
        /// </summary>
        public static int altezza = 0;
        public static int larghezza = 0;
        #endregion

        #region Properties
        /// <summary>
        /// The property below returns a copy of this struct, so changes must go through this field
        /// or the setter, as SetText and Move do.
        /// </summary>
        public Rectangle rectangle;
        /// <summary>
        /// Gets or sets the Rectangle of the object.
        /// </summary>
        public Rectangle Rectangle
        {
            get { return rectangle; }
            set { rectangle = value; }
        }
        #endregion
        public float x = 150;
        public float y = 50;
        CoordinateTxt ctx;
        /// <summary>
        /// Sets a 0,0,1,1 rectangle through SetText and then replaces it with 130,250 and a 50 by
        /// 50 size. No coordinates are written and no static field changes.
        /// </summary>
        public Tracciabilita5()
        {
            SetText(0, 0, 1, 1);
            rectangle.X = 130;
            rectangle.Y = 250;
            Console.WriteLine("X:  " + rectangle.X);
            Console.WriteLine("Y:  " + rectangle.Y);
            rectangle.Width = 50;
            rectangle.Height = 50;
            Initialize();
        }

        /// <summary>
        /// Position comes from x1 and y1, and size from a (width) and b (height). The remaining
        /// arguments are copied into the shared statics before the coordinates are written.
        /// </summary>
        public Tracciabilita5(int x1, int y1, int width1, int height1, string testo5, int a, int b, float grand,float grand1,int f,int g,int tipo)
        {
            rectangle.X = x1;
            rectangle.Y = y1;
            rectangle.Width = a;
            rectangle.Height = b;
            altezza = b;
            larghezza = a;
            testo = testo5;
            tipologia = tipo;
            gg = g;
            ff = f;
            grandezza = grand;
            grandezza1 = grand1;


            StringBuilder coordinataX = new StringBuilder();
            StringBuilder coordinataY = new StringBuilder();


            // Zero-pads to four digits: X = 75 becomes "0075". A value with four or more digits,
            // such as 12345, is appended unchanged.
            for (int i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                {
                    coordinataX.Append("0");
                }

            }
            coordinataX.Append(rectangle.X.ToString());

            for (int j = rectangle.Y.ToString().Length; j < 4; j++)
            { if (rectangle.Y.ToString().Length < 4) { coordinataY.Append("0"); } }
            coordinataY.Append(rectangle.Y.ToString());

            ctx = new CoordinateTxt();

            // Passing NomeCampo lets a derived class write under its own name. The three "0000"
            // strings go through unchanged.
            ctx.scrivi(NomeCampo, coordinataX, coordinataY, "0000", "0000", "0000");// "Tracciabilita 5" è il nome dell'oggetto
            coordinataX.Remove(0, coordinataX.Length);
            coordinataY.Remove(0, coordinataY.Length);







            Initialize();



        }

        public override void Draw(Graphics g)
        {
            Pen drawPen = new Pen(Color.White, PenWidth);




            // On every redraw the selected name from GraphicsList.selezionato goes to label6 and
            // into the shared testo, which Move compares with NomeCampo.
            Form1.label6.Text = GraphicsList.selezionato;


            testo = GraphicsList.selezionato;



            // Lucida Sans Typewriter at size ff stays only when altezza matches no case. Heights
            // 15 and 32 give Arial 12, heights 19 and 38 give Arial 16, and heights 25, 50 and 75
            // give Arial 20. Tipologia 1 keeps the font regular and any other value makes it bold,
            // so altezza 38 with tipologia 2 gives Arial 16 bold.
            Font font = new Font("Lucida Sans Typewriter", ff);
            switch (altezza)
            {
                case 15:
                    if (tipologia == 1)
                        font = new Font("Arial", 12);
                    else font = new Font("Arial", 12, FontStyle.Bold);
                    break;
                case 32:
                    if (tipologia == 1)
                        font = new Font("Arial", 12);
                    else font = new Font("Arial", 12, FontStyle.Bold);
                    break;
                case 19:
                    if (tipologia == 1)
                        font = new Font("Arial", 16);
                    else font = new Font("Arial", 16, FontStyle.Bold);
                    break;
                case 38:
                    if (tipologia == 1)
                        font = new Font("Arial", 16);
                    else font = new Font("Arial", 16, FontStyle.Bold);
                    break;
                case 25:
                    if (tipologia == 1)
                        font = new Font("Arial", 20);
                    else font = new Font("Arial", 20, FontStyle.Bold);
                    break;
                case 50:
                    if (tipologia == 1)
                        font = new Font("Arial", 20);
                    else font = new Font("Arial", 20, FontStyle.Bold);
                    break;

                case 75:
                    if (tipologia == 1)
                        font = new Font("Arial", 20);
                    else font = new Font("Arial", 20, FontStyle.Bold);
                    break;

            }





            SolidBrush drawBrush = new SolidBrush(Color.Black);
            StringFormat drawFormat = null;

            x = rectangle.X;
            y = rectangle.Y;
            // The size comes from this instance's rectangle.
            width = rectangle.Width;
            height = rectangle.Height;




            RectangleF drawRect = new RectangleF(x, y, width, height);






            Pen p = new Pen(Color.Blue, 3);
            Graphics gfx = g;




            // The position is divided by the scale because ScaleTransform below multiplies it
            // back. With X = 200 and grandezza = 2, drawRect.X is 100 and the text lands at 200 on
            // screen, while the glyphs and the layout box are twice as large.
            float gfX = drawRect.X / grandezza;

            float gfy = drawRect.Y / grandezza1;



            drawRect.X = gfX;
            drawRect.Y = gfy;



             // Drawn before the transform, so the frame keeps the rectangle's unscaled size.
             g.DrawRectangle(p, x, y, width, height);
             // Rewrites the rectangle with the drawn size, so hit testing and handles follow the
             // drawn box.
             SetText((int)Math.Ceiling(x), (int)Math.Ceiling(y), (int)Math.Ceiling(width), (int)Math.Ceiling(height));
            gfx.ScaleTransform(grandezza, grandezza1);


            if (font == null)
                font = new Font("Arial", 20);
            gfx.DrawString(Testo1, font, drawBrush, drawRect, drawFormat);


            // Returns the Graphics to the identity transform so the scaling does not reach objects
            // drawn after this one.
            gfx.ResetTransform();
          
            drawPen.Dispose();



        }

        protected void SetText(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }
        public override int HandleCount
        {
            get { return 8; }
        }

        public override Point GetHandle(int handleNumber)
        {
            // Each call also pushes the text and the top-left coordinates to Form1's labels, so
            // they follow whichever object last had a handle queried.
            Form1.label6.Text = Testo1;

            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();


            int x, y;
            // Integer division: a rectangle at X = 100 with width 61 has xCenter 130.
            int xCenter = rectangle.X + rectangle.Width / 2;
            int yCenter = rectangle.Y + rectangle.Height / 2;

            x = rectangle.X;
            y = rectangle.Y;
            // Handles run clockwise from the top-left: 1 top-left, 2 top middle, 3 top-right, 4
            // right middle, 5 bottom-right, 6 bottom middle, 7 bottom-left, 8 left middle. Any
            // other number keeps the top-left set above.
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
        /// Returns 1 to 8 for a handle (only when selected), 0 inside the body and -1 elsewhere.
        /// Handles are tested first, so a handle inside the rectangle wins over the body.
        /// </summary>
        public override int HitTest(Point point)
        {
            if (Selected)
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    if (GetHandleRectangle(i).Contains(point))
                        return i;
                }
            }
            if (PointInObject(point))
                return 0;

            return -1;
        }

        protected override bool PointInObject(Point point)
        {




            // Rectangle.Contains excludes the right and bottom edges, so a point at X + Width
            // counts as outside.
            return Rectangle.Contains(point);
        }

        public override Cursor GetHandleCursor(int handleNumber)
        {
            // Uses the same numbering as GetHandle: corners get diagonal sizing cursors and side
            // midpoints get straight ones.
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

        public override void MoveHandleTo(Point point, int handleNumber)
        {

            // Create a local variable to hold the return
            // value from Rectangle property.
            Rectangle tmpRectangle = Rectangle;
            int left = tmpRectangle.Left;
            int top = tmpRectangle.Top;
            int right = tmpRectangle.Right;
            int bottom = tmpRectangle.Bottom;

            // Each handle number picks the edges that take the point's coordinates: corners change
            // two edges and side midpoints one.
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
        /// The parameter hides the field of the same name, so the object's own bounds are read
        /// through the Rectangle property.
        /// </summary>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            return Rectangle.IntersectsWith(rectangle);
        }

        public override void Move(int deltaX, int deltaY)
        {
            // Deltas apply only while X and Y are both above zero. Otherwise both grow by 1
            // whatever the delta, so X = 0, Y = 10 with a delta of 5,5 ends at 1,11.
            if(rectangle.X > 0 && rectangle.Y > 0)
            {
            rectangle.X += deltaX;
            rectangle.Y += deltaY;
            }
            else
            {
                rectangle.X = rectangle.X + 1;
                rectangle.Y = rectangle.Y + 1;
            }
           
            Form1.SetX(rectangle.X.ToString());
            Form1.SetLabel6(rectangle.X.ToString());
            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();


            StringBuilder coordinataX;
            StringBuilder coordinataY;
            

            coordinataX = new StringBuilder();
            coordinataY = new StringBuilder();

            for (int i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                {
                    coordinataX.Append("0");
                }
                
            }
            coordinataX.Append(rectangle.X.ToString());
            
            for (int i = rectangle.Y.ToString().Length; i < 4; i++)
            { if (rectangle.Y.ToString().Length < 4) { coordinataY.Append("0"); } }
            coordinataY.Append(rectangle.Y.ToString());
            // Coordinates are written only when the shared testo, last set by Draw or the
            // constructor, equals NomeCampo. Testo must be non-null here for Equals to be called.
            if(Tracciabilita5.testo.Equals(NomeCampo))
            {
            ctx = new CoordinateTxt();

            ctx.scrivi(Tracciabilita5.testo, coordinataX, coordinataY, "0000", "0000", "0000");// "Tracciabilita 5" è il nome dell'oggetto
            coordinataX.Remove(0, coordinataX.Length);
            coordinataY.Remove(0, coordinataY.Length);
        }

            
        }

        public override void Dump()
        {
            base.Dump();
            Trace.WriteLine("rectangle.X = " + rectangle.X.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Y = " + rectangle.Y.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Width = " + rectangle.Width.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Height = " + rectangle.Height.ToString(CultureInfo.InvariantCulture));
        }



        public override void Normalize()
        {
            rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }

        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            // Only the rectangle goes into the stream; the shared static settings are not saved.
            // The key must match the one LoadFromStream rebuilds.
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), rectangle);
            base.SaveToStream(info, orderNumber);
        }

        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            rectangle = (Rectangle)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), typeof(Rectangle));
            base.LoadFromStream(info, orderNumber);
        }

        /// <summary>
        /// Swaps coordinates so the first corner is top-left: (50, 80, 10, 20) gives X 10, Y 20,
        /// width 40, height 60.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            if (x2 < x1)
            {
                int tmp = x2;
                x2 = x1;
                x1 = tmp;
            }
            if (y2 < y1)
            {
                int tmp = y2;
                y2 = y1;
                y1 = tmp;
            }
            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            // Converts to two corners first, so width -30 at X = 100 becomes X 70 with width 30.
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }


    }
}
