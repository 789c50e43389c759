using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace DrawTools
{
    // HAS TO BE SERIALIZABLE, because it's a part of DrawObject
    [Serializable]

    //esempio rettangolo
    public class Tracciabilita3:DrawObject
    {
        // Nome del campo (Testo1) e della sua riga nel file di layout; le classi derivate lo cambiano.
        protected virtual string NomeCampo { get { return "Tracciabilita 3"; } }

        /// <summary>
        /// Key prefix for serialization; each object is stored as "Rect" plus its order number, for
        /// example "Rect3". SaveToStream and LoadFromStream must build the same key.
        /// </summary>
        private const string entryRectangle = "Rect";

        public float width;
        public float height;
       
        /// <summary>
        /// Static, so all instances share one text. Draw overwrites it with
        /// GraphicsList.selezionato, and Move compares it before writing coordinates.
        /// </summary>
        public static string testo;

        public Rectangle rectangle;

        /// <summary>
        /// Scale factors for X and Y. Draw divides the text position by them and then applies
        /// ScaleTransform, so they must be nonzero.
        /// </summary>
        public static float grandezza=(float)1.00;
        public static float grandezza1 = (float)1.00;
        public static int ff = 12;
        public static int gg = 0;
        /// <summary>
        /// A value of 1 draws regular text; any other value draws bold.
        /// </summary>
        public static int tipologia = 1;

        public static double rotation = 0;

        private CoordinateTxt ctx;

        public Rectangle Rectangle
        {
            get { return rectangle; }
            set { rectangle = value; }
        }
        /// <summary>
        /// Static, so the last constructor call sets these for every instance. Draw uses the
        /// rectangle's own size.
        /// </summary>
        public static int altezza = 0;
        public static int larghezza = 0;

        /// <summary>
        /// Overwritten from the rectangle on every Draw.
        /// </summary>
        public float x = (float)150.00;
        public float y = (float)50.00;
      

        // constructors
        /// <summary>
        /// Initializes a new instance of the Tracciabilita3 class.
        /// </summary>
        public Tracciabilita3()
        {
            // SetText replaces the whole rectangle, so X, Y, width and height must be set after
            // it.
            this.SetText(0, 0, 1, 1);
            rectangle.X = 130;
            rectangle.Y = 250;

            System.Console.WriteLine("X:  "+ rectangle.X);
            System.Console.WriteLine("Y:  " + rectangle.Y);
            rectangle.Width = 50;
            rectangle.Height = 50;
          
            Initialize();
        }
        /// <summary>
        /// Position comes from x1 and y1, and the size from a (width) and b (height). Text, font
        /// and scale settings go into the class-wide statics, so they apply to every instance.
        /// </summary>
        public Tracciabilita3(int x1, int y1, int width1, int height1,string testo5, int a, int b, float grand,float grand1,int f,int g, int tipo)
        {
            rectangle.X = x1;
            rectangle.Y = y1;
            rectangle.Width = a;
            rectangle.Height = b;
            altezza = b;
            larghezza = a;
            testo = testo5;
            gg = g;
            tipologia = tipo;
            ff = f;
            grandezza = grand;
            grandezza1 = grand1;

            StringBuilder xmm = new StringBuilder();
            StringBuilder ymm = new StringBuilder();

            // Left-pads X with zeros to four characters, so 7 becomes "0007" and 130 becomes
            // "0130". Values of four or more characters are appended as they are.
            for (int i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                {
                    xmm.Append("0");

                }

            }

            xmm.Append(rectangle.X.ToString());

            for (int j = rectangle.Y.ToString().Length; j < 4; j++)
            {
                if (rectangle.Y.ToString().Length < 4)
                {
                    ymm.Append("0");

                }

            }
            ymm.Append(rectangle.Y.ToString());

            ctx = new CoordinateTxt();
            // Writes this object's padded position under the name "Tracciabilita 3", with the
            // other three fields fixed at "0000".
            ctx.scrivi(NomeCampo, xmm, ymm, "0000", "0000", "0000");
            xmm.Remove(0, xmm.Length);
            ymm.Remove(0, ymm.Length);


            
            
            Initialize();
        }

        /// <summary>
        /// Draws the rectangle to the specified graphic context.
        /// </summary>
        /// <param name="g">The Graphics to draw in.</param>
        public override void Draw(Graphics g)
        {


            // Stampo le etichette di testo inserite

            Pen p = new Pen(Color.White, this.PenWidth);
            String testoEtichetta = this.Testo1;
            // Draw updates label6 and the shared testo with the current selection. The check in
            // Move therefore sees whatever the last Draw set.
            Form1.label6.Text = GraphicsList.selezionato;
            testo = GraphicsList.selezionato;



            Font f=null;
            // Font size follows altezza: 15 and 32 give 12pt, 19 and 38 give 16pt, and 25, 50 and
            // 75 give 20pt. Any other height leaves f null and falls back to 20pt below.
            switch (altezza)
            {
                case 15:
                    if (tipologia == 1)
                    {
                      
                        f = new Font("Arial", 12);
                    }
                    else
                    {

                        f = new Font("Arial", 12, FontStyle.Bold);
                    }
                    break;
                case 32:
                    if (tipologia == 1)
                    {
                      
                        f = new Font("Arial", 12);
                    }
                    else
                    {

                        f = new Font("Arial", 12, FontStyle.Bold);
                    }
                    break;
                case 19:
                    if (tipologia == 1)
                    {
                      
                        f = new Font("Arial", 16);
                    }
                    else
                    {
                      
                        f = new Font("Arial", 16, FontStyle.Bold);
                    }
                    break;
                case 38:
                    if (tipologia == 1)
                    {
                      
                        f = new Font("Arial", 16);
                    }
                    else
                    {

                        f = new Font("Arial", 16, FontStyle.Bold);
                    }
                    break;
                case 25:
                    if (tipologia == 1)
                    {
                      
                        f = new Font("Arial", 20);
                    }
                    else
                    {
                     
                        f = new Font("Arial", 20, FontStyle.Bold);
                    }
                    break;
                case 50:
                    if (tipologia == 1)
                    {
                       
                        f = new Font("Arial", 20);
                    }
                    else
                    {
                      
                        f = new Font("Arial", 20, FontStyle.Bold);
                    }
                    break;
                case 75:
                    if (tipologia == 1)
                    {
                    
                        f = new Font("Arial", 20);
                    }
                    else
                    {
                      
                        f = new Font("Arial", 20, FontStyle.Bold);
                    }
                    break;
            }
            

            
            SolidBrush s = new SolidBrush(Color.Black);




            StringFormat stringFormat = null;





            // The outline takes its position and size from the rectangle.
            x = rectangle.X;
            y = rectangle.Y;

            width = rectangle.Width;
            height = rectangle.Height;

            RectangleF rect = new RectangleF(x, y, width, height);


            Pen pen = new Pen(Color.Blue, 3);
            Graphics g1 = g;

            // Dividing by the scale cancels the ScaleTransform applied below, so the text starts
            // at the outline's corner. For example, X 200 with grandezza 2 gives 100, which is
            // drawn back at 200. Width and height are not divided, so the text box grows with the
            // scale.
            float x_mm = rect.X / grandezza;
            float y_mm = rect.Y / grandezza1;

            rect.X = x_mm;
            rect.Y = y_mm;

            g.DrawRectangle(pen, x, y, width, height);



                // Resizes the rectangle to the drawn outline, rounded up. This keeps handles and
                // hit testing in line with what is shown.
                this.SetText((int)Math.Ceiling(x), (int)Math.Ceiling(y), (int)Math.Ceiling(width), (int)Math.Ceiling(height));

            // The scale applies only to DrawString. ResetTransform afterwards clears it so that
            // later objects draw unscaled.
            g1.ScaleTransform( grandezza, grandezza1);



            if (f == null)
            {
                f = new Font("Arial", 20);
            }

            g1.DrawString(testoEtichetta, f, s, rect, stringFormat);

            g1.ResetTransform();

            p.Dispose();
        }

        /// <summary>
        /// Sets the Tracciabilita3's properties
        /// </summary>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        /// <param name="width">width in pixels</param>
        /// <param name="height">height in pixels</param>
        protected void SetText(int x, int y, int width, int height)
        {
            rectangle = new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// HandleCount
        /// </summary>
        public override int HandleCount
        {
            get
            {
                // Handles are numbered 1 to 8 clockwise from the top-left corner, in the order
                // GetHandle and GetHandleCursor use.
                return 8;
            }
        }

        /// <summary>
        /// Get's the specified handle's position
        /// </summary>
        /// <param name="handleNumber">The number of the handle to get</param>
        /// <returns>A Point structure containing the handle's coordinates</returns>
        public override Point GetHandle(int handleNumber)
        {
            //variabili dello spostamento
            int xpos, ypos;
            // Integer division, so a width of 51 puts the midpoint at X + 25.
            int midX = rectangle.X + rectangle.Width / 2;
            int midY = rectangle.Y + rectangle.Height / 2;
            // Each handle query also refreshes the form labels with the name and position.
            Form1.label6.Text =Testo1;
            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();

            xpos = rectangle.X;
            ypos = rectangle.Y;
            // Numbers outside 1 to 8 return the top-left corner.
            switch (handleNumber)
            {
                case 1:
                    xpos = rectangle.X;
                    ypos = rectangle.Y;
                    break;
                case 2:
                    xpos = midX;
                    ypos = rectangle.Y;
                    break;
                case 3:
                    xpos = rectangle.Right;
                    ypos = rectangle.Y;
                    break;
                case 4:
                    xpos = rectangle.Right;
                    ypos = midY;
                    break;
                case 5:
                    xpos = rectangle.Right;
                    ypos = rectangle.Bottom;
                    break;
                case 6:
                    xpos = midX;
                    ypos = rectangle.Bottom;
                    break;
                case 7:
                    xpos = rectangle.X;
                    ypos = rectangle.Bottom;
                    break;
                case 8:
                    xpos = rectangle.X;
                    ypos = midY;
                    break;
            }
            return new Point(xpos, ypos);
        }

        /// <summary>
        /// Hit test.
        /// </summary>
        /// <param name="point">Point to test for, in client coordinates.</param>
        /// <returns>
        /// -1 if no hit.
        /// 0 if hit anywhere.
        /// &gt; 0 if a handle was hit. The value returned corresponds to the handle number.
        /// </returns>
        public override int HitTest(Point point)
        {
            // Handles are tested only when the object is selected, and before the body. A handle
            // lying over the body therefore wins.
            if (Selected)
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    if (GetHandleRectangle(i).Contains(point))
                        return i;
                }
            }
            if (PointInObject(point)) return 0;
            return -1;
        }

        /// <summary>
        /// Test whether the point lies inside the object's rectangle.
        /// </summary>
        /// <param name="point">Point to test, in client coordinates</param>
        /// <returns>true if inside, false otherwise.</returns>
        protected override bool PointInObject(Point point)
        {
            // Used as stored. With a negative width or height, Contains returns false for every
            // point.
            Rectangle NormalizedRectangle = rectangle;
            return NormalizedRectangle.Contains(point);
        }

        /// <summary>
        /// Return the cursor for the specified handle
        /// </summary>
        /// <param name="handleNumber">Handle number to check</param>
        /// <returns>Cursor to display when hovering over handle</returns>
        public override Cursor GetHandleCursor(int handleNumber)
        {
            // Corners get diagonal cursors and edge midpoints get straight ones, matching the
            // positions in GetHandle.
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
        /// Handle dragging; the object's size is not changed.
        /// </summary>
        /// <param name="point">Point in client coordinates</param>
        /// <param name="handleNumber">Handle number being dragged</param>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            // Edges start from the current rectangle. Handle numbers outside 1 to 8 return
            // immediately.
            int left = Rectangle.Left;
            int top = Rectangle.Top;
            int right = Rectangle.Right;
            int bottom = Rectangle.Bottom;
            switch (handleNumber)
            {
                default:
                    return;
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
        /// Test whether the DrawObject intersects with the points in the
        /// supplied rectangle.
        /// </summary>
        /// <param name="rectangle">Rectangle to test for intersection, in client coordinates.</param>
        /// <returns>true if intersects, false otherwise.</returns>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            // The parameter hides the field; the Rectangle property below is this object's own
            // rectangle.
            Rectangle NormalizedRectangle = rectangle;
            return Rectangle.IntersectsWith(NormalizedRectangle);
        }

        /// <summary>
        /// Move this object
        /// </summary>
        //metodo spostamento rettangolo
        public override void Move(int deltaX, int deltaY)
        {
          
            // Moves only while both X and Y are positive. Otherwise the drag is ignored and each
            // call nudges the object by one pixel, so X 0 becomes 1.
            if(rectangle.X>0 && rectangle.Y > 0) {
           
            rectangle.X += deltaX;
                rectangle.Y += deltaY;
            }
            else
            {
                rectangle.X = rectangle.X+1;
                rectangle.Y = rectangle.Y+1;
            }

            StringBuilder xmm = new StringBuilder();
            StringBuilder ymm = new StringBuilder();

            // Form labels show the new position before the coordinate file is written.
            Form1.SetX(rectangle.X.ToString());
            Form1.SetLabel6(rectangle.X.ToString());
            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();
            for (int i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                {
                    xmm.Append("0");

                }

            }

            xmm.Append(rectangle.X.ToString());

            for (int j = rectangle.Y.ToString().Length; j < 4; j++)
            {
                if (rectangle.Y.ToString().Length < 4)
                {
                    ymm.Append("0");

                }

            }
            ymm.Append(rectangle.Y.ToString());

            // Coordinates are written only when the shared text is exactly "Tracciabilita 3".
            // testo must be non-null here, or Equals throws.
            if (testo.Equals(NomeCampo))
            {
                ctx = new CoordinateTxt();
                ctx.scrivi(testo, xmm, ymm, "0000", "0000", "0000");
                xmm.Remove(0, xmm.Length);
                ymm.Remove(0, ymm.Length);
            }
        }


        /// <summary>
        /// Dumps out the details of this instance to the Output window.
        /// </summary>
        //metodo debug
        public override void Dump()
        {
            // Base fields are traced first, then this object's rectangle.
            base.Dump();
            Trace.WriteLine("rectangle.X = " + rectangle.X.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Y = " + rectangle.Y.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Width = " + rectangle.Width.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Height = " + rectangle.Height.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Normalize this object's rectangle
        /// </summary>
        /// <remarks>Every DrawObject is responsible for providing a Normalize method that ensures the start point coordinates
        /// are the upper lefthand corner (that the EndPoint is the lower righthand corner)
        /// </remarks>
        public override void Normalize()
        {
            // Uses DrawRectangle's normalizer, not the static overloads defined below.
            this.rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }
        // serialization
        /// <summary>
        /// Save to serializationinfo stream. (somewhat functional replacement for GetObjectData)
        /// </summary>
        /// <param name="info">SerializationInfo to receive data</param>
        /// <param name="orderNumber">Order number to use</param>
        //metodo save object
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            // Writes the rectangle before the base data; LoadFromStream reads in the same order
            // with the same key.
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), rectangle);
            base.SaveToStream(info, orderNumber);
        }

       


        /// <summary>
        /// Load from a serialization stream. (somewhat functional replacement for :ISerializable(ctor))
        /// </summary>
        /// <param name="info">SerializationInfo to receive data</param>
        /// <param name="orderNumber">Order number to use</param>
        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            rectangle = (Rectangle)info.GetValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), typeof(Rectangle));
            base.LoadFromStream(info, orderNumber);
        }

        /// <summary>
        /// Normalizes the passed rectangle i.e. converts according to starting position.
        /// </summary>
        /// <param name="x1">1st pair x-coorinate.</param>
        /// <param name="y1">1st pair y-coorinate.</param>
        /// <param name="x2">2nd pair x-coorinate.</param>
        /// <param name="y2">2nd pair y-coorinate.</param>
        /// <returns>Normalized rectangle</returns>
        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            // Swaps coordinates so the first pair is the top-left corner. For example,
            // (10,5)-(4,9) gives X 4, Y 5, width 6, height 4.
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

        /// <summary>
        /// Normalizes the passed rectangle i.e. converts according to starting position.
        /// </summary>
        /// <param name="p1">point1 of pair.</param>
        /// <param name="p2">point2 of pair.</param>
        /// <returns>Normalized rectangle</returns>
        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// Normalizes the passed rectangle i.e. converts according to starting position.
        /// </summary>
        /// <param name="r">rectangle to normalize.</param>
        /// <returns>Normalized rectangle</returns>
        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            // Converts to corner pairs first. For example, X 10 with width -6 gives corners 10 and
            // 4, which normalizes to X 4, width 6.
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }
    }

}
