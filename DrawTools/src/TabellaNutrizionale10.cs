/*
 * A drawable, resizable rectangle that renders the Testo1 text inside a blue frame and records its
 * top-left corner through CoordinateTxt. The constructor that takes explicit values fills static
 * settings that Draw then reads: the height used to pick the font, the style type and two scale
 * factors. Every instance therefore shares whatever the last such constructor stored. Draw also
 * copies the current selection name from GraphicsList into the static testo, and Move writes
 * coordinates only when that name matches NomeCampo. Handles, hit testing and cursors use an
 * eight-point layout around the rectangle, and serialization stores the rectangle under a key
 * built from the order number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Globalization;
using System.Diagnostics;
using System.Linq;




namespace DrawTools
{
    /// <summary>
    /// Keeps its bounds in the public rectangle field, which the drawing, handle, hit-test and save
    /// steps all read; most drawing settings are static and so are shared by all instances.
    /// </summary>
    public class TabellaNutrizionale10 : DrawObject
    {
        // Nome del campo (Testo1) e della sua riga nel file di layout; le classi derivate lo cambiano.
        protected virtual string NomeCampo { get { return "Tabella Nutrizionale 10"; } }

        #region Costruttore
        /// <summary>
        /// Places a new object at (130, 250) with a 50 by 50 box. The explicit assignments that
        /// follow replace every value SetText has just stored, and the position is echoed to the
        /// console.
        /// </summary>
        public TabellaNutrizionale10()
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
        /// Prefix of the serialization key; SaveToStream and LoadFromStream append the order
        /// number, so object 3 is stored under "Rect3".
        /// </summary>
        const string entryRectangle = "Rect";
        public Rectangle Rectangle
        {
            get { return rectangle; }
            set { rectangle = value; }
        }
        /// <summary>
        /// Public float copies of the bounds, which Draw refreshes from rectangle on every call
        /// before it builds the text box.
        /// </summary>
        public float x = 150;public float y = 50;
        public float width;
        public float height;
        /// <summary>
        /// Holds the selection name that Draw copies from GraphicsList.selezionato; Move compares
        /// it with NomeCampo before writing coordinates.
        /// </summary>
        public static string testo;
        /// <summary>
        /// Horizontal (grandezza) and vertical (grandezza1) scale factors applied in Draw. They
        /// must be nonzero because Draw divides the text origin by them.
        /// </summary>
        public static float grandezza=1;
        public static float grandezza1 = 1;
        public static int ff=12, gg=0;
        /// <summary>
        /// A value of 1 selects the regular font in Draw; any other value selects bold.
        /// </summary>
        public static int tipologia = 1;
        public Rectangle rectangle;
        /// <summary>
        /// Set from the b argument of the second constructor and used by the switch in Draw to
        /// choose the font size.
        /// </summary>
        public static int altezza = 0;
        public static int larghezza = 0;

        CoordinateTxt ctx;

        /// <summary>
        /// x1 and y1 give the corner, and a and b give the size. b also becomes the static altezza,
        /// so constructing one object changes the font that every instance draws with.
        /// </summary>
        public TabellaNutrizionale10(int x1, int y1, int width1, int height1, string testo5, int a, int b, float grand, float grand1, int f, int g, int tipo)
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


                // Left-pads each coordinate with zeros to four digits before writing it, so X =
                // 130 becomes "0130"; values with four or more digits are written unchanged.
                System.Text.StringBuilder x = new System.Text.StringBuilder();
                System.Text.StringBuilder y = new System.Text.StringBuilder();
                {
                    for (int i = rectangle.X.ToString().Length; i < 4; i++)
                    {
                        if (rectangle.X.ToString().Length < 4)
                        {
                            x.Append("0");
                        }
                    }
                    x.Append(rectangle.X.ToString());
                }

                {
                    for (int i = rectangle.Y.ToString().Length; i < 4; i++)
                    {
                        if (rectangle.Y.ToString().Length < 4)
                        {
                            y.Append("0");
                        }
                    }
                    y.Append(rectangle.Y.ToString());



                    ctx = new CoordinateTxt();
                    // Records the padded corner under this object's field name, together with
                    // three fixed "0000" values, and then empties the builders.
                    ctx.scrivi(NomeCampo,x, y, "0000", "0000", "0000");
                    x.Remove(0, x.Length);
                    y.Remove(0, y.Length);
                    Initialize();

                }

        }


        #endregion
        #region Display
        /// <summary>
        /// Draws the frame at the unscaled bounds and the text under a scale transform. The font
        /// comes from the static altezza and tipologia.
        /// </summary>
        public override void Draw(Graphics g)
        {
            Pen p = new Pen(Color.White, PenWidth);
            string t1 = Testo1;
            // Every redraw overwrites the static testo with the current selection name, which is
            // the value Move checks later.
            Form1.label6.Text = GraphicsList.selezionato;
            testo = GraphicsList.selezionato;


            Font font = null;

            #region TipoFont
            // Heights 15 and 32 give 12 point Arial, 19 and 38 give 16 point, and 25, 50 and 75
            // give 20 point. Any other height leaves font null, and the check after the switch
            // then falls back to 20 point.
            switch (altezza)
            {

                case 15:
                    if (tipologia == 1)
                    {       //Normal
                        font = new System.Drawing.Font("Arial", 12);
                    }
                    else
                    {              //Grassetto
                        font = new System.Drawing.Font("Arial", 12, FontStyle.Bold);
                    }
                    break;
                case 32:
                    if (tipologia == 1)
                    {       //Normal
                        font = new System.Drawing.Font("Arial", 12);
                    }
                    else
                    {              //Grassetto
                        font = new System.Drawing.Font("Arial", 12, FontStyle.Bold);
                    }
                    break;
                case 19:
                    if (tipologia == 1)
                    {       //Normal
                        font = new System.Drawing.Font("Arial", 16);
                    }
                    else
                    {              //Grassetto
                        font = new System.Drawing.Font("Arial", 16, FontStyle.Bold);
                    }
                    break;
                case 38:
                    if (tipologia == 1)
                    {       //Normal
                        font = new System.Drawing.Font("Arial", 16);
                    }
                    else
                    {              //Grassetto
                        font = new System.Drawing.Font("Arial", 16, FontStyle.Bold);
                    }
                    break;

                case 25:
                    if (tipologia == 1)
                    {       //Normal
                        font = new System.Drawing.Font("Arial", 20);
                    }
                    else
                    {              //Grassetto
                        font = new System.Drawing.Font("Arial", 20, FontStyle.Bold);
                    }
                    break;
                case 50:
                    if (tipologia == 1)
                    {       //Normal
                        font = new System.Drawing.Font("Arial", 20);
                    }
                    else
                    {              //Grassetto
                        font = new System.Drawing.Font("Arial", 20, FontStyle.Bold);
                    }
                    break;
                case 75:
                    if (tipologia == 1)
                    {       //Normal
                        font = new System.Drawing.Font("Arial", 20);
                    }
                    else
                    {              //Grassetto
                        font = new System.Drawing.Font("Arial", 20, FontStyle.Bold);
                    }
                    break;
            }

            #endregion   //TipoFont

            SolidBrush drawBrush = new SolidBrush(Color.Black);
            StringFormat drawFormat = null;
            x = rectangle.X;
            y = rectangle.Y;
            width = rectangle.Width;
            height = rectangle.Height;



            RectangleF txtRect = new RectangleF(x, y, width, height);

            Pen p2 = new Pen(Color.Blue, 3);
            Graphics gfx;
            gfx = g;

            // The origin is divided by the scale factors because ScaleTransform multiplies it
            // back. With X = 130 and grandezza = 2, the text box starts at 65 and is drawn at 130,
            // aligned with the frame. Width and height are not divided, so the same factor doubles
            // a 50 pixel box to 100 pixels.
            float x1 = txtRect.X / grandezza;

            float y1 = txtRect.Y / grandezza1;

            txtRect.X = x1;
            txtRect.Y = y1;
            g.DrawRectangle(p2, x, y, width, height);
            // The bounds keep this object's own size after any redraw.
            SetText((int)Math.Ceiling(x), (int)Math.Ceiling(y), (int)Math.Ceiling(width), (int)Math.Ceiling(height));
            gfx.ScaleTransform(grandezza, grandezza1);
            if (font == null)
            {
                font = new System.Drawing.Font("Arial", 20);
            }
            gfx.DrawString(t1, font, drawBrush, txtRect, drawFormat);
            // Restores the identity transform so that later drawing on the same Graphics is not
            // scaled.
            gfx.ResetTransform();
            p.Dispose();
        }

        /// <summary>
        /// Overwrites all four bound values at once; Draw uses it to store the rounded float bounds
        /// back into rectangle.
        /// </summary>
        protected void SetText(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }

        #endregion
        #region HandleMarkers

        /// <summary>
        /// Eight handles: the four corners and the four edge midpoints.
        /// </summary>
        public override int HandleCount
        {
            get { return 8; }
        }

        /// <summary>
        /// Handles run clockwise from 1 at the top-left to 8 at the left middle. Midpoints use
        /// integer division, so X = 130 and Width = 50 give a centre of 155. Unknown numbers return
        /// the top-left corner. Each call also refreshes three Form1 labels with the text and
        /// position.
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
        /// Returns a handle number from 1 to 8 only while the object is selected. Handles are
        /// checked in order, so the first handle rectangle containing the point wins. Otherwise it
        /// returns 0 inside the bounds and -1 outside.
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
            return rectangle.Contains(point);
        }

        /// <summary>
        /// Corners 1 and 5 share one diagonal cursor and corners 3 and 7 the other, matching the
        /// handle layout in GetHandle.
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
        /// Picks which edges follow the point, starting from the current bounds. Corners replace
        /// two of left, top, right and bottom, and midpoints replace one.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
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

        #endregion
        #region Intersection

        /// <summary>
        /// The parameter shadows the field, so the Rectangle property is what refers to this
        /// object's bounds here.
        /// </summary>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            return Rectangle.IntersectsWith(rectangle);
        }

        #endregion
        #region Move

        /// <summary>
        /// Applies the offset only when both X and Y are positive. Otherwise it steps the object
        /// one pixel right and down, whatever the delta. The new position is then pushed to Form1.
        /// </summary>
        public override void Move(int deltaX, int deltaY)
        {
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
                Form1.SetX(rectangle.X.ToString());
                Form1.SetLabel6(rectangle.X.ToString());
                Form1.label3.Text = rectangle.X.ToString();
                Form1.label5.Text = rectangle.Y.ToString();


            System.Text.StringBuilder x = new System.Text.StringBuilder();
            System.Text.StringBuilder y = new System.Text.StringBuilder();
            {
                for (int i = rectangle.X.ToString().Length; i < 4; i++)
                {
                    if (rectangle.X.ToString().Length < 4)
                    {
                        x.Append("0");
                    }
                }
                x.Append(rectangle.X.ToString());
            }

            {
                for (int i = rectangle.Y.ToString().Length; i < 4; i++)
                {
                    if (rectangle.Y.ToString().Length < 4)
                    {
                        y.Append("0");
                    }
                }
                y.Append(rectangle.Y.ToString());
                // Coordinates are written only when the last drawn selection name equals this
                // object's field name. The padding and the "0000" values are the same as in the
                // constructor.
                if (testo.Equals(NomeCampo))
                {
                    ctx = new CoordinateTxt();
                    ctx.scrivi(testo, x, y, "0000", "0000", "0000");
                    x.Remove(0, x.Length);
                    y.Remove(0, y.Length);
                }
            }
        }


        #endregion
        #region Dump
        /// <summary>
        /// Appends the four bound values, formatted with the invariant culture, after the base
        /// class output.
        /// </summary>
        public override void Dump()
        {
            base.Dump();
            Trace.WriteLine("rectangle.X = " + rectangle.X.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Y = " + rectangle.Y.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Width = " + rectangle.Width.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Height = " + rectangle.Height.ToString(CultureInfo.InvariantCulture));
        }
        #endregion

        #region Normalize
        /// <summary>
        /// Uses the helper from DrawRectangle, so width and height become non-negative.
        /// </summary>
        public override void Normalize()
        {
            rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }
        #endregion

        #region Save
        /// <summary>
        /// The rectangle is stored before the base fields; LoadFromStream reads it back with the
        /// same "Rect" plus order number key.
        /// </summary>
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), rectangle);
            base.SaveToStream(info, orderNumber);
        }


        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            rectangle = (Rectangle)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), typeof(Rectangle));
            base.LoadFromStream(info, orderNumber);
        }
        #endregion

        #region Rectangle helper
        /// <summary>
        /// Swaps coordinates so the corner is the smaller pair. For (10, 20, 4, 8) this gives x1 =
        /// 4, x2 = 10, y1 = 8 and y2 = 20, which is a rectangle at (4, 8) of size 6 by 12.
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

        /// <summary>
        /// A rectangle with a negative size is first turned into its two opposite corners, so X =
        /// 10 with Width = -6 becomes X = 4 with Width = 6.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }
        #endregion
    }
}
