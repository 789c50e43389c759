/*
 * A text box drawn inside a 3-pixel blue frame, with eight resize handles, hit testing, moving and
 * saving of its rectangle. The constructor and Draw write public static fields (height, width,
 * text, style, scale factors), so the values last written by any instance decide the font and
 * scaling of every instance. The constructor and Move turn the box position into zero-padded
 * four-digit strings and pass them to CoordinateTxt.scrivi; Move does so only while the shared
 * text equals "Tracciabilita 10". Draw picks a font from the shared height, paints the frame, then
 * draws the text under a scale transform that it resets afterwards.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace DrawTools
{
    public class Tracciabilita10 : DrawObject
    {

        /// <summary>
        /// The key prefix for the saved rectangle. SaveToStream and LoadFromStream both append the
        /// order number to it.
        /// </summary>
        private const string entryRectangle = "Rect";

        /// <summary>
        /// The horizontal and vertical text scale factors. Draw divides the text origin by them and
        /// then scales the Graphics by them.
        /// </summary>
        public static float grandezza = 1;
        public static float grandezza1 = 1;
        public static int ff = 12;
        public static int gg = 0;
        /// <summary>
        /// In Draw, a value of 1 selects a regular font and any other value selects bold.
        /// </summary>
        public static int tipologia = 1;
        public static double rotation = 0;

        public float width;
        public float height;

        /// <summary>
        /// The shared height and width, set by the parameterised constructor. Draw chooses the font
        /// size from altezza, not from this object's own rectangle.
        /// </summary>
        public static int altezza = 0;
        public static int larghezza = 0;

        /// <summary>
        /// The shared label text. Draw overwrites it with GraphicsList.selezionato, and Move
        /// compares it with "Tracciabilita 10".
        /// </summary>
        public static String testo;

        public Rectangle rectangle;

        public Rectangle Rectangle
        {
            get { return rectangle; }
            set { rectangle = value; }
        }

        /// <summary>
        /// Float copies of the rectangle. Draw reloads them from rectangle on each call before
        /// using them.
        /// </summary>
        public float x = 150;
        public float y = 50;

        CoordinateTxt ctx;

        /// <summary>
        /// Places a 50 by 50 box at (130, 250). The values set by SetText are overwritten by the
        /// lines that follow it.
        /// </summary>
        public Tracciabilita10()
        {
            SetText(0, 0, 1, 1);
            rectangle.X = 130;
            rectangle.Y = 250;
            Console.WriteLine("X:  "+rectangle.X);
            Console.WriteLine("Y:  " + rectangle.Y);
            rectangle.Width = 50;
            rectangle.Height = 50;
            Initialize();
        }
        /// <summary>
        /// x1 and y1 give the position, and a and b give the width and height. The static fields
        /// written below apply to every instance, not just this one.
        /// </summary>
        public Tracciabilita10(int x1, int y1, int width1, int height1, String testo5,int a,int b, float grand, float grand1,int f,int g,int tipo)
        {
           Console.WriteLine("ATTIVO TRACCIABILITA 10");
            rectangle.X = x1;
            rectangle.Y = y1;
            rectangle.Width = a;
            rectangle.Height = b;
            DrawTools.Tracciabilita10.altezza = b;
            DrawTools.Tracciabilita10.larghezza = a;
            DrawTools.Tracciabilita10.testo=testo5;
            DrawTools.Tracciabilita10.gg = g;
            DrawTools.Tracciabilita10.tipologia = tipo;
            DrawTools.Tracciabilita10.ff = f;
            DrawTools.Tracciabilita10.grandezza = grand;
            DrawTools.Tracciabilita10.grandezza1 = grand1;
            System.Text.StringBuilder st_appo = new System.Text.StringBuilder();
            System.Text.StringBuilder st_appo1 = new System.Text.StringBuilder();
            {
                
                    // Left-pads the coordinate with zeros to four characters. X = 37 has length 2,
                    // so the loop runs for i = 2 and 3 and the result is "0037". Values of four or
                    // more digits get no padding.
                    int i; for (i = rectangle.X.ToString().Length; i < 4; i++)
                    {
                        if (rectangle.X.ToString().Length < 4)
                            st_appo.Append("0");
                    }

                    st_appo.Append(rectangle.X.ToString());
                    

                    int j; for (j = rectangle.Y.ToString().Length; j < 4; j++)
                    {
                        if (rectangle.Y.ToString().Length < 4)
                            st_appo1.Append("0");
                    }

                    st_appo1.Append(rectangle.Y.ToString());
                    ctx = new CoordinateTxt();
                    ctx.scrivi("Tracciabilita 10", st_appo, st_appo1, "0000", "0000", "0000");
                    st_appo.Remove(0, st_appo.Length);
                    st_appo1.Remove(0, st_appo1.Length);
                Initialize();
            }




}

        public override void Draw(Graphics g)
        {
            Pen pen = new Pen(Color.White, PenWidth);

            string str = Testo1;
            // Shows the current selection name in the form label and stores it in the shared
            // testo, which Move later checks.
            Form1.label6.Text = GraphicsList.selezionato;///////////////seleziona tracciabilita

            DrawTools.Tracciabilita10.testo = GraphicsList.selezionato;
            Font myFont=null;
            // Heights 15 and 32 give 12 pt, 19 and 38 give 16 pt, and 25, 50 and 75 give 20 pt.
            // Any other height, such as the initial 0, leaves myFont null for the fallback below.
            switch(DrawTools.Tracciabilita10.altezza){
                //15,32,19,38,25,50,75
                case 15:
                    if (tipologia == 1)
                    {
                        myFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Regular);
                    }
                    else
                    {
                        myFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 32:
                    if (tipologia == 1)
                    {
                        myFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Regular);
                    }
                    else
                    {
                        myFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 19:
                    if (tipologia == 1)
                    {
                        myFont = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Regular);
                    }
                    else
                    {
                        myFont = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 38:
                    if (tipologia == 1)
                    {
                        myFont = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Regular);
                    }
                    else
                    {
                        myFont = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 25:
                    if (tipologia == 1)
                    {
                        myFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Regular);
                    }
                    else
                    {
                        myFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 50:
                    if (tipologia == 1)
                    {
                        myFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Regular);
                    }
                    else
                    {
                        myFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 75:
                    if (tipologia == 1)
                    {
                        myFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Regular);
                    }
                    else
                    {
                        myFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Bold);
                    }
                    break;
            }

          
            System.Drawing.SolidBrush myBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.StringFormat myStringFormat = null;

            x = rectangle.X;
            y = rectangle.Y;
            width = rectangle.Width;
            height = rectangle.Height;
            
            RectangleF textLayoutRectangle = new RectangleF(x, y, width, height);//rectangle.X y sono le posizioni del rettangolo blu, x,y,width,height sono le caratteristiche della scritta iniziali


            System.Drawing.Pen myPen2 = new System.Drawing.Pen(System.Drawing.Color.Blue, 3);
            // The frame is drawn before the scale transform, so it keeps the unscaled box position
            // and size.
            g.DrawRectangle(myPen2, x , y , width,height );

            System.Drawing.Graphics formGraphics = g;

            // Dividing the origin by the scale factors cancels the transform applied next. With x
            // = 200 and grandezza = 2, x2 = 100, which the transform maps back to 200. Width and
            // height are not divided, so the layout area grows by the factors.
            float x2 = textLayoutRectangle.X / DrawTools.Tracciabilita10.grandezza;
            float y2 = textLayoutRectangle.Y / DrawTools.Tracciabilita10.grandezza1;
            textLayoutRectangle.X = x2;
            textLayoutRectangle.Y = y2;

                // Rewrites the rectangle from the drawn box on every draw, so hit testing matches the
                // box just painted.
                SetText((int)Math.Ceiling(x), (int)Math.Ceiling(y), (int)Math.Ceiling(width), (int)Math.Ceiling(height));
                formGraphics.ScaleTransform(DrawTools.Tracciabilita10.grandezza, DrawTools.Tracciabilita10.grandezza1);

                // Covers shared heights that the switch does not list, using 20 pt regular Arial.
                if (myFont == null)
                {
                    myFont = new System.Drawing.Font("Arial", 20);
                }

                formGraphics.DrawString(str, myFont, myBrush, textLayoutRectangle, myStringFormat);
                // Resets the transform on the caller's Graphics so that later drawing on it is not
                // scaled.
                formGraphics.ResetTransform();
            pen.Dispose();
        }

        protected void SetText(int x, int y, int width, int height)
        {

            this.rectangle.X = x;
            this.rectangle.Y = y;
            this.rectangle.Width = width;
            this.rectangle.Height = height;
        }

        public override int HandleCount
        {
            get
            {
                // Four corners plus four side midpoints.
                return 8;
            }
        }

        public override Point GetHandle(int handleNumber)
        {
            // Besides computing the point, each call refreshes three form labels with this
            // object's text and position.
            Form1.label6.Text = this.Testo1;
            Form1.label3.Text = this.rectangle.X.ToString();
            Form1.label5.Text = this.rectangle.Y.ToString();

            int x, y;
            // Uses integer division: X = 10 and Width = 25 give xCenter = 22.
            int xCenter = rectangle.X + rectangle.Width / 2;
            int yCenter = rectangle.Y + rectangle.Height / 2;
            // Handle numbers outside 1 to 8 fall back to the top-left corner.
            x = rectangle.X;
            y = rectangle.Y;
            // Handles run clockwise from the top-left: 1 top-left, 2 top middle, 3 top-right, 4
            // right middle, 5 bottom-right, 6 bottom middle, 7 bottom-left, 8 left middle.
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

        public override int HitTest(Point point)
        {

            // Returns 1 to 8 when the object is selected and the point lies on a handle, 0 when
            // the point is inside the box, and -1 otherwise. Handles are tested first, so they win
            // where they overlap the box.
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
        public override Cursor GetHandleCursor(int handleNumber)
        {
            // Corner handles get the diagonal cursor matching their corner, and side handles get a
            // vertical or horizontal one. Any other number gets the default cursor.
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
            int left = Rectangle.Left;
            int top = Rectangle.Top;
            int right = Rectangle.Right;
            int bottom = Rectangle.Bottom;

            // Each case moves the edges the handle sits on: a corner changes two edges and a side
            // handle one. For example, handle 5 sets right and bottom from the point.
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

        public override bool IntersectsWith(Rectangle rectangle)
        {

            // The parameter hides the field, so the capitalised property is what reaches this
            // object's own rectangle.
            return Rectangle.IntersectsWith(rectangle);
        }







        public override void Move(int deltaX, int deltaY)
        {

            // The deltas are applied only while both X and Y are positive. Otherwise they are
            // ignored and the box steps one pixel right and down, so (0, 40) becomes (1, 41).
            if (rectangle.X > 0 && rectangle.Y > 0)
            {
                rectangle.X += deltaX;
                rectangle.Y += deltaY;


            }
            else
            {
                rectangle.X = rectangle.X+1;
                rectangle.Y = rectangle.Y+1;
            }

            // Pushes the new position to the form: SetX and label6 get X, while label3 and label5
            // get X and Y.
            Form1.SetX(rectangle.X.ToString());
            Form1.SetLabel6(rectangle.X.ToString());
            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();


            System.Text.StringBuilder st = new System.Text.StringBuilder();
            System.Text.StringBuilder st1 = new System.Text.StringBuilder();
            // Uses the same four-digit zero padding as the constructor, so Y = 5 becomes "0005".
            int j; for (j = rectangle.X.ToString().Length; j < 4; j++)
            {
                if (rectangle.X.ToString().Length < 4)
                    st.Append("0");
            }
            st.Append(rectangle.X.ToString());
            int k; for (k = rectangle.Y.ToString().Length; k < 4; k++)
            {
                if (rectangle.Y.ToString().Length < 4)
                       st1.Append("0");
            }

            st1.Append(rectangle.Y.ToString());




            // testo is shared and reset by Draw to the current selection name, so the coordinates
            // are written only while that name is "Tracciabilita 10".
            if (testo .Equals( "Tracciabilita 10"))
            {
                ctx = new CoordinateTxt();
             ctx.scrivi(DrawTools.Tracciabilita10.testo, st, st1, "0000", "0000", "0000");
                st.Remove(0, st.Length);
                st1.Remove(0, st1.Length);
            }
        }
        public override void Dump()
        {

            base.Dump();

            // Invariant culture keeps the traced numbers free of locale-specific formatting.
            System.Diagnostics.Trace.WriteLine("rectangle.X = " + rectangle.X.ToString(System.Globalization.CultureInfo.InvariantCulture));
            System.Diagnostics.Trace.WriteLine("rectangle.Y = " + rectangle.Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
            System.Diagnostics.Trace.WriteLine("rectangle.Width = " + rectangle.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
            System.Diagnostics.Trace.WriteLine("rectangle.Height = " + rectangle.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Delegates to DrawRectangle.GetNormalizedRectangle, not to the overloads declared at the
        /// end of this class.
        /// </summary>
        public override void Normalize()
        {
            // Make sure that you always have a non-empty rectangle
            // where the determining points are the top/left and
            // bottom/right.
            this.rectangle = DrawRectangle.GetNormalizedRectangle(this.rectangle);
        }

        // Save the object to the specified stream.
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {

            // The key is the prefix plus the order number, for example "Rect3" for object 3.
            // Invariant culture keeps the key the same on every locale so LoadFromStream can find
            // it.
            info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", new object[] { entryRectangle, orderNumber }), this.rectangle);
            //Effettua l'override del metodo SaveToStream della classe base.
            base.SaveToStream(info, orderNumber);
        }

        // Load the object from the specified stream.
        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            // This must build the same key as SaveToStream, or GetValue will not find the entry.
            this.rectangle = (System.Drawing.Rectangle)info.GetValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", new object[] { entryRectangle, orderNumber }), typeof(System.Drawing.Rectangle));
            //Effettua l'override del metodo LoadFromStream della classe base
            base.LoadFromStream(info, orderNumber);
        }
        // Return a normalized rectangle.
        public static System.Drawing.Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            // Swaps coordinates so the first point is the top-left. (50, 40, 10, 20) becomes x1 =
            // 10, x2 = 50, y1 = 20, y2 = 40, and the result is a 40 by 20 rectangle at (10, 20).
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
            return new System.Drawing.Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        public static System.Drawing.Rectangle GetNormalizedRectangle(System.Drawing.Point p1, System.Drawing.Point p2)
        {
            // p1 and p2 may be any two opposite corners; their order does not matter.
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        public static System.Drawing.Rectangle GetNormalizedRectangle(System.Drawing.Rectangle r)
        {
            // Turning the rectangle into two corners flips a negative size. X = 50 with Width =
            // -30 gives corners 50 and 20, so the result starts at 20 with width 30.
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }
       

    }
}
