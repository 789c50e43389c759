/*
 * Draws a rectangular header text box on a WinForms canvas on top of DrawObject, with a paint
 * routine, eight resize handles, hit testing, movement and stream persistence. The constructor
 * with parameters writes sizing, scale and style values into static fields shared by every
 * instance, so the last object built decides the font and scale used whenever any instance is
 * painted. Construction and each Move format the top-left corner as zero-padded strings of at
 * least four characters and pass them to CoordinateTxt.scrivi. Draw pushes the current
 * GraphicsList selection into a Form1 label and into the shared testo, which Move later checks
 * before writing coordinates.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Globalization;
using System.Windows.Forms;

namespace DrawTools
{
    /// <summary>
    /// Header-box drawing object whose geometry lives in the rectangle field and whose text style
    /// comes from the static fields below.
    /// </summary>
    public class Intestazione5 : DrawObject
    {
        /// <summary>
        /// Prefix for the serialization key; combined with the order number, object 3 is stored
        /// under "Rect3".
        /// </summary>
        private const string entryRectangle = "Rect";
        #region Member Variables

        /// <summary>
        /// Horizontal and vertical text scale factors used by Draw's ScaleTransform; being static,
        /// every instance shares them and each call to the constructor with parameters overwrites
        /// them.
        /// </summary>
        public static float grandezza = 1.0F;
        public static float grandezza1 = 1.0F;

        public static int ff = 12;
        public static int gg = 0;

        /// <summary>
        /// In Draw, 1 selects regular weight and any other value selects bold.
        /// </summary>
        public static int tipologia = 1;
        public static double rotation = 0.0;

        /// <summary>
        /// Static copy of the last constructed height; Draw switches on it to choose the font size,
        /// so it affects all instances.
        /// </summary>
        public static int altezza = 0;
        public static int larghezza = 0;
        /// <summary>
        /// Float copies of the rectangle, refreshed at the start of each Draw.
        /// </summary>
        public float width;
        public float height;

        /// <summary>
        /// Overwritten by Draw with the current selection; Move writes coordinates only when it
        /// equals "Intestazione Linea 5".
        /// </summary>
        public static String testo;
        public Rectangle rectangle;
        /// <summary>
        /// Read by IntersectsWith and MoveHandleTo; the other members use the field directly.
        /// </summary>
        public Rectangle Rectangle
        {
            get
            {
                return rectangle;
            }
            set
            {
                rectangle = value;
            }
        }
        /// <summary>
        /// Replaced with a new CoordinateTxt each time coordinates are written.
        /// </summary>
        CoordinateTxt ctx;

        /// <summary>
        /// Starting values only; Draw overwrites both from the rectangle before they are used.
        /// </summary>
        public float x = 150.0F;
        public float y = 50.0F;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds a 50x50 box at (130,250) and leaves the shared style fields at their current
        /// values; the assignments after SetText replace its 0,0,1,1 bounds.
        /// </summary>
        public Intestazione5()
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
        /// Position comes from x1/y1 and size from a and b; b also becomes the shared altezza that
        /// selects the font in Draw.
        /// </summary>
        public Intestazione5
            (int x1, int y1, int width1, int height1, string testo5, int a, int b, float grand, float grand1, int f, int g, int tipo)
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

            StringBuilder sb_xrel = new StringBuilder();
            StringBuilder sb_yrel = new StringBuilder();

            // Prepends one zero per missing digit to reach four characters: X=7 has length 1, so
            // the loop runs for i=1,2,3 and yields "0007"; values of four or more digits get no
            // padding.
            for (int i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                {
                    sb_xrel.Append("0");
                }

            }
            sb_xrel.Append(rectangle.X.ToString());

            for (int i = rectangle.Y.ToString().Length; i < 4; i++)
            {
                if (rectangle.Y.ToString().Length < 4)
                {
                    sb_yrel.Append("0");
                }

            }
            sb_yrel.Append(rectangle.Y.ToString());

            ctx = new CoordinateTxt();
            // Reports the new box's padded corner, with fixed "0000" strings for the last three
            // arguments.
            ctx.scrivi("Intestazione Linea 5", sb_xrel, sb_yrel, "0000", "0000", "0000");
            sb_xrel.Remove(0, sb_xrel.Length);
            sb_yrel.Remove(0, sb_yrel.Length);
            Initialize();
        }

        #endregion

        // Draw the object on the specified graphics surface.
        public override void Draw(Graphics g)
        {
            Pen selectPen = new Pen(Color.White, PenWidth);
            String text = Testo1;
            // On every paint, the form label and the shared testo follow GraphicsList.selezionato,
            // which is the value Move later compares.
            Form1.label6.Text = GraphicsList.selezionato;
            testo = GraphicsList.selezionato;
            Font font = null;
            // Font size depends only on the shared altezza: 15 or 32 give 12pt, 19 or 38 give
            // 16pt, and 25, 50 or 75 give 20pt. Any other height leaves font null for the fallback
            // below.
            switch (altezza)
            {
                case 15:
                    if (tipologia == 1)
                    {
                        font = new Font("Arial", 12.0F);
                    }
                    else
                    {
                        font = new Font("Arial", 12.0F, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 32:
                    if (tipologia == 1)
                    {

                        font = new Font("Arial", 12.0F);
                    }

                    else
                    {
                        font = new Font("Arial", 12.0F, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 19:
                    if (tipologia == 1)
                    {

                        font = new Font("Arial", 16.0F);
                    }
                    else
                    {
                        font = new Font("Arial", 16.0F, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 38:
                    if (tipologia == 1)
                    {

                        font = new Font("Arial", 16.0F);
                    }
                    else
                    {
                        font = new Font("Arial", 16.0F, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 25:
                    if (tipologia == 1)
                    {

                        font = new Font("Arial", 20.0F);
                    }
                    else
                    {
                        font = new Font("Arial", 20.0F, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 50:
                    if (tipologia == 1)
                    {

                        font = new Font("Arial", 20.0F);
                    }
                    else
                    {
                        font = new Font("Arial", 20.0F, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 75:

                    if (tipologia == 1)
                    {

                        font = new Font("Arial", 20.0F);
                    }
                    else
                    {
                        font = new Font("Arial", 20.0F, System.Drawing.FontStyle.Bold);
                    }
                    break;
            }

            SolidBrush brush = new SolidBrush(System.Drawing.Color.Black);
            StringFormat stringFormat = null;



            this.x = rectangle.X;
            this.y = rectangle.Y;
            this.width = rectangle.Width;
            this.height = rectangle.Height;
            RectangleF pos = new RectangleF(x, y, width, height);
            Pen p = new Pen(System.Drawing.Color.Orange, 3);

            Graphics dc = g;
            // Dividing the origin by the scale cancels the ScaleTransform applied later, so the
            // text starts at the box corner: X=200 with grandezza 2 gives 100, which is drawn back
            // at 200 while the glyphs are doubled. Width and height are not divided.
            float scalingFactor = pos.X / Intestazione5.grandezza;
            float scalingFactor1 = pos.Y / Intestazione5.grandezza1;
            pos.X = scalingFactor;
            pos.Y = scalingFactor1;
            // The outline is drawn before the transform, so it stays at its unscaled size.
            g.DrawRectangle(p, this.x, this.y, this.width, this.height);
            // Writes the drawn box back into the rectangle on every paint.
            SetText((int)Math.Ceiling(this.x), (int)Math.Ceiling(this.y), (int)Math.Ceiling(this.width), (int)Math.Ceiling(this.height));

            // Draw the text string scaled inside the rectangle.
            dc.ScaleTransform(Intestazione5.grandezza, Intestazione5.grandezza1);
            // Heights outside the switch cases fall back to 20pt regular.
            if (font == null)
            {
                font = new Font("Arial", 20.0F);
            }
            dc.DrawString(text, font, brush, pos, stringFormat);
            // The reset leaves later drawing on the same Graphics unscaled.
            dc.ResetTransform();

            selectPen.Dispose();
        }

        // Set the rectangle to the specified location and size.
        protected void SetText(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }

        #region Overriden methods

        // Return the number of handles that this object has.
        public override int HandleCount
        {
            // Handles 1 to 8 run clockwise from the top-left corner, matching GetHandle,
            // GetHandleCursor and MoveHandleTo.
            get { return 8; }
        }

        // Return the point associated with the handle.
        public override Point GetHandle(int handleNumber)
        {
            // Each handle query also refreshes the form's labels with the text and the corner.
            Form1.label6.Text = Testo1;
            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();

            int x, y;
            // Integer division: width 51 at X=130 gives a centre of 155.
            int xCenter = rectangle.X + rectangle.Width / 2;
            int yCenter = rectangle.Y + rectangle.Height / 2;
            // These defaults make any number outside 1 to 8 return the top-left corner.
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

        // Hit test.
        // Return value: -1 - no hit
        //                0 - hit anywhere
        //                > 1 - handle number
        public override int HitTest(Point point)
        {
            // Handles are tested only when the object is selected and before the body, so a click
            // on a handle inside the box reports the handle number instead of 0.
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
                return 0;

            return -1;
        }

        // Test whether the point is inside the object
        protected override bool PointInObject(Point point)
        {
            // Contains excludes the right and bottom edges, so a point at exactly X+Width is a
            // miss.
            return rectangle.Contains(point);
        }

        // Return a cursor corresponding to the handle number
        public override Cursor GetHandleCursor(int handleNumber)
        {
            switch (handleNumber)
            {
                // Opposite corners share a diagonal cursor, and opposite edge midpoints share a
                // straight one.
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

        // Handle moves do not change the object.
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            // Edges start at the current bounds, and each handle replaces only the coordinates it
            // controls; handle 1 moves both left and top.
            int left = Rectangle.Left;
            int top = Rectangle.Top;
            int right = Rectangle.Right;
            int bottom = Rectangle.Bottom;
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

        // Test whether the object intersects with a rectangle
        public override bool IntersectsWith(Rectangle rectangle)
        {
            // The property refers to this object's rectangle, so the parameter's name does not
            // hide it here.
            return Rectangle.IntersectsWith(rectangle);
        }

        // Move the object
        public override void Move(int deltaX, int deltaY)
        {
            // The delta is applied only while both coordinates are positive. Otherwise the box
            // moves by +1 on each axis regardless of the delta: at (0,40) a drag of (-5,3) gives
            // (1,41).
            if (rectangle.X > 0 && rectangle.Y > 0)
            {
                rectangle.X += deltaX;
                rectangle.Y += deltaY;

            }
            else
            {
                rectangle.X = rectangle.X + 1;
                rectangle.Y = rectangle.Y + 1;
            }


            // After every move, the form labels and setters receive the new corner.
            Form1.SetX(rectangle.X.ToString());
            Form1.SetLabel6(rectangle.X.ToString());
            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();
            StringBuilder sb_xrel = new StringBuilder();
            StringBuilder sb_yrel = new StringBuilder();
            for (int i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                {
                    sb_xrel.Append("0");
                }

            }
            sb_xrel.Append(rectangle.X.ToString());

            for (int i = rectangle.Y.ToString().Length; i < 4; i++)
            {
                if (rectangle.Y.ToString().Length < 4)
                {
                    sb_yrel.Append("0");
                }

            }
            sb_yrel.Append(rectangle.Y.ToString());

            // Coordinates are written only when the shared testo, last set by Draw from the
            // selection, equals this header's label.
            if (Intestazione5.testo.Equals("Intestazione Linea 5"))
            {

                ctx = new CoordinateTxt();
                ctx.scrivi(Intestazione5.testo, sb_xrel, sb_yrel, "0000", "0000", "0000");
                sb_xrel.Remove(0, sb_xrel.Length);
                sb_yrel.Remove(0, sb_yrel.Length);
            }
        }

        // Dump the bounds of the rectangle
        public override void Dump()
        {
            base.Dump();
            // Invariant culture keeps the trace output independent of the user's locale.
            System.Diagnostics.Trace.WriteLine("rectangle.X = " + rectangle.X.ToString(CultureInfo.InvariantCulture));
            System.Diagnostics.Trace.WriteLine("rectangle.Y = " + rectangle.Y.ToString(CultureInfo.InvariantCulture));
            System.Diagnostics.Trace.WriteLine("rectangle.Width = " + rectangle.Width.ToString(CultureInfo.InvariantCulture));
            System.Diagnostics.Trace.WriteLine("rectangle.Height = " + rectangle.Height.ToString(CultureInfo.InvariantCulture));
        }

        // Normalize the rectangle
        public override void Normalize()
        {
            // Replaces a rectangle of negative size with the equivalent one of positive width and
            // height.
            rectangle = GetNormalizedRectangle(rectangle);
        }

        // Save and load the object to and from the stream
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            // The rectangle is saved before the base fields; LoadFromStream builds the same key
            // the same way.
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), this.rectangle);

            base.SaveToStream(info, orderNumber);
        }

        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            // The key must match SaveToStream exactly, "Rect3" for order 3;
            // SerializationInfo.GetValue throws SerializationException if it is missing.
            this.rectangle = (Rectangle)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), typeof(Rectangle));

            base.LoadFromStream(info, orderNumber);
        }
        #endregion

        #region Utility methods

        // Return a normalized rectangle
        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            // Make x2,y2 always greater that x1/y1
            if (x2 < x1)
            {
                int temp = x2;
                x2 = x1;
                x1 = temp;
            }
            if (y2 < y1)
            {
                int temp = y2;
                y2 = y1;
                y1 = temp;
            }
            // For (50,80,10,20) both pairs are swapped, giving X=10, Y=20, Width=40, Height=60.
            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        // Return a normalized rectangle
        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        // Return a normalized rectangle
        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            // Size is first turned into a far corner: X=100 with Width=-30 gives corners 100 and
            // 70, so the result starts at 70 with width 30.
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }
        #endregion
    }
}
