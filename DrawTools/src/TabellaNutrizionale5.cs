/*
 * Canvas object that draws a named text field as a blue frame with its Testo1 text inside, and
 * records its position through CoordinateTxt when built with parameters or moved. Position and
 * size live in the rectangle field, while font size, bold style and the two scale factors live in
 * static fields, so every instance draws with whatever the most recent parameterized constructor
 * stored. Draw picks the font from altezza and tipologia, scales the text by grandezza and
 * grandezza1, and writes the drawn bounds back through SetText. GetHandle, HitTest,
 * GetHandleCursor and MoveHandleTo share one numbering of eight resize handles.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.Globalization;
using System.Text;

namespace DrawTools
{
    public class TabellaNutrizionale5 : DrawObject
    {
        // Nome del campo (Testo1) e della sua riga nel file di layout; le classi derivate lo cambiano.
        protected virtual string NomeCampo { get { return "Tabella Nutrizionale 5"; } }

        /// <summary>
        /// Horizontal and vertical scale applied to the text in Draw; being static, they are shared
        /// by every instance and replaced by each parameterized constructor.
        /// </summary>
        public static float grandezza = 1f, grandezza1 = 1f;
        /// <summary>
        /// Shared drawing settings: altezza selects the font size in Draw and tipologia picks
        /// regular (1) or bold (any other value); each parameterized constructor overwrites them
        /// for all instances at once.
        /// </summary>
        public static int ff = 12, gg = 0, tipologia = 1, altezza=0, larghezza=0;
        public float width;
        public float height;
        /// <summary>
        /// Name of the current selection, refreshed from GraphicsList.selezionato on every Draw;
        /// Move compares it with NomeCampo, so it must be non-null by the time Move runs.
        /// </summary>
        public static string testo;

        public System.Drawing.Rectangle Rectangle
        {
            get
            {
                return this.rectangle;
            }
            set
            {
                this.rectangle = value;
            }
        }

        private const string entryRectangle = "Rect";
        /// <summary>
        /// Drawing origin, reassigned from rectangle at the start of every Draw, so the initial 150
        /// and 50 are replaced before they are used.
        /// </summary>
        public float x = 150;
        public float y =50;
        
        /// <summary>
        /// Bounds of the field in canvas coordinates; the Rectangle property reads and writes this
        /// same value.
        /// </summary>
        public System.Drawing.Rectangle rectangle;
        private CoordinateTxt ctx;

        /// <summary>
        /// Places the object at (130, 250) with a 50 by 50 box; unlike the other constructor it
        /// leaves the shared static settings untouched and writes no coordinates.
        /// </summary>
        public TabellaNutrizionale5()
        {
            this.SetText(0, 0, 1, 1);

            this.rectangle.X = 130;
            this.rectangle.Y = 250;
            System.Console.WriteLine("X:  " + rectangle.X);
            System.Console.WriteLine("Y:  " + rectangle.Y);
            this.rectangle.Width = 50;
            this.rectangle.Height = 50;
            this.Initialize();
        }

        
/// <summary>
/// Takes its size from a and b, copies the font, type and scale values into the shared statics,
/// then records the position through CoordinateTxt with X and Y as zero-padded strings.
/// </summary>
public TabellaNutrizionale5(int x1, int y1, int width1, int height1, string testo5, int a, int b, float grand, float grand1, int f, int g, 
    int tipo)
{

    rectangle.X = x1;
    rectangle.Y = y1;
    rectangle.Width = a;
    rectangle.Height = b;
    altezza = b;
    larghezza = a;
    testo=testo5;
    tipologia = tipo;
    gg = g;
    ff = f;
    grandezza = grand;
    grandezza1 = grand1;

    StringBuilder sb = new StringBuilder();
    StringBuilder sb1 = new StringBuilder();
    int i, j;

    // Adds one zero per missing digit up to four: X = 75 has length 2, so two passes give "0075";
    // a value with four or more digits gets no padding, so 12345 stays "12345".
    for (i = rectangle.X.ToString().Length; i < 4; i++)
    {
        if (rectangle.X.ToString().Length < 4)
        {
            sb.Append("0");
        }
    }

    sb.Append(rectangle.X.ToString());

    for (j = rectangle.Y.ToString().Length; j < 4; j++)
    {
        if (rectangle.Y.ToString().Length < 4)
        {

            sb1.Append("0");
        }
    }
    sb1.Append(rectangle.Y.ToString());

    ctx = new CoordinateTxt();
    ctx.scrivi(NomeCampo, sb, sb1, "0000", "0000", "0000");

    sb.Remove(0, sb.Length);
    sb1.Remove(0, sb1.Length);
    this.Initialize();
}

     /// <summary>
     /// Draws the frame at the unscaled bounds and the text inside it under a grandezza by
     /// grandezza1 scale; as a side effect of painting it also refreshes label6 and the shared
     /// testo from the current selection.
     /// </summary>
     public override void Draw(Graphics g)
        {

            Pen pen = new Pen(Color.White, PenWidth);
            String text1 = this.Testo1;

            Form1.label6.Text = GraphicsList.selezionato;
            testo = GraphicsList.selezionato;

            System.Drawing.Font drawFont = null;

            // Font size by height code: 15 and 32 give 12 pt; 19, 38 and any unlisted value give
            // 16 pt; 25, 50 and 75 give 20 pt. In each case tipologia 1 means regular and anything
            // else bold.
            switch (altezza)
            {
                //ALTEZZA 2MM

                case 15:


                    if (tipologia == 1)
                    {
                        drawFont = new System.Drawing.Font("Arial", 12);
                       

                    }
                    else
                    {
                        drawFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
                        
                    }
                    break;


                //ALTEZZA 4MM


                case 32:


                    if (tipologia == 1)
                    {
                        drawFont = new System.Drawing.Font("Arial", 12);
                        
                    }
                    else
                    {
                        drawFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
                            
                    }
                    break;

                //ALTEZZA 2,5MM


              

                case 19:


                    if (tipologia == 1)
                    {
                        drawFont = new System.Drawing.Font("Arial", 16);
                      

                    }
                    else
                    {
                        drawFont = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Bold);
                         
                    }
                    break;


                //ALTEZZA 4,8MM


                case 38:


                    if (tipologia == 1)
                    {
                        drawFont = new System.Drawing.Font("Arial", 16);
                       

                    }
                    else
                    {
                        drawFont = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Bold);
                        
                    }
                    break;


                //ALTEZZA 3,5MM



                case 25:
              

                    if (tipologia == 1)
                    {
                        drawFont = new System.Drawing.Font("Arial", 20);
                      

                    }
                    else
                    {
                        drawFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Bold);
                        
                    }
                    break;


                //ALTEZZA 6,3MM

                case 50:
          
                    if (tipologia == 1)
                    {
                        drawFont = new System.Drawing.Font("Arial", 20);
                        
                    }
                    else
                    {
                        drawFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Bold);
                        
                    }
                    break;

                //ALTEZZA DI 9,4MM

                case 75:
           
                    if (tipologia == 1)
                    {
                        drawFont = new System.Drawing.Font("Arial", 20);
                      

                    }
                    else
                    {
                        drawFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Bold);
                        
                    }
                    break;


                default:
                   
                    if (tipologia == 1)
                    {
                        drawFont = new System.Drawing.Font("Arial", 16);

                        
                    }
                    else
                    {
                        drawFont = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Bold);
                       
                    }

                    break;

            }

            

            SolidBrush drawBrush = new SolidBrush(Color.Black);
            StringFormat drawFormat = null;



            // The position and the size come from rectangle.
            x = rectangle.X;
            y = rectangle.Y;
            width = rectangle.Width;
            height = rectangle.Height;
            RectangleF rect = new RectangleF(x, y, width, height);


            // Create pen.
            Pen framePen = new Pen(Color.Blue, 3);
            Graphics newGraphics = g;
            // Divides the origin by the scale so the ScaleTransform below multiplies it back: with
            // X = 200 and grandezza = 2, rect.X becomes 100 and the text starts at 200 on screen.
            // Width and height are not divided, so a 50-wide box lays out text across 100 screen
            // pixels.
            float multiplierX = rect.X / grandezza;
            float multiplierY = rect.Y / grandezza1;
            rect.X = multiplierX;
            rect.Y = multiplierY;
          

            // The frame is drawn before the transform is applied, so it is never scaled.
            g.DrawRectangle(framePen, x, y, width, height);

            // Writes the drawn bounds back into the rectangle on each paint.
            SetText((int)(Math.Ceiling(x)), (int)(Math.Ceiling(y)), (int)(Math.Ceiling(width)), (int)(Math.Ceiling(height)));
            newGraphics.ScaleTransform(grandezza, grandezza1);
            
            if (drawFont == null)
            {
                drawFont = new System.Drawing.Font("Arial", (float)20);
            }

            newGraphics.DrawString(text1, drawFont, drawBrush, rect, drawFormat);
            // ResetTransform clears every transform on g, including any the caller had set before
            // calling Draw, not only the scale added here.
            newGraphics.ResetTransform();
            pen.Dispose();
        }


        /// <summary>
        /// Overwrites all four sides of rectangle; Draw passes the ceilings of its float copies,
        /// which equal the integers they were taken from.
        /// </summary>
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
                return 8;
            }
        }

        /// <summary>
        /// Numbers the handles clockwise from the top-left corner: 1 top-left, 2 top-middle, 3
        /// top-right, 4 right-middle, 5 bottom-right, 6 bottom-middle, 7 bottom-left, 8
        /// left-middle; any other number yields the top-left corner. It also shows the name and
        /// position in the form's labels.
        /// </summary>
        public override Point GetHandle(int handleNumber)
        {

            Form1.label6.Text = this.Testo1;

            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();

            int x, y;
            // Integer division rounds the centre down: X = 10 and Width = 51 give xCenter 35.
            int xCenter = rectangle.X + rectangle.Width / 2;
            int yCenter = rectangle.Y + rectangle.Height / 2;
            x = this.rectangle.X;
            y = this.rectangle.Y;
            switch (handleNumber)
            {
                case 1:
                    x = this.rectangle.X;
                    y = this.rectangle.Y;
                    break;
                case 2:
                    x = xCenter;
                    y = this.rectangle.Y;
                    break;
                case 3:
                    x = this.rectangle.Right;
                    y = this.rectangle.Y;
                    break;
                case 4:
                    x = this.rectangle.Right;
                    y = yCenter;
                    break;
                case 5:
                    x = this.rectangle.Right;
                    y = this.rectangle.Bottom;
                    break;
                case 6:
                    x = xCenter;
                    y = this.rectangle.Bottom;
                    break;
                case 7:
                    x = this.rectangle.X;
                    y = this.rectangle.Bottom;
                    break;
                case 8:
                    x = this.rectangle.X;
                    y = yCenter;
                    break;
            }

            return new Point(x, y);
        }

        /// <summary>
        /// Handles are tested only while selected and in order 1 to 8, so the first handle square
        /// containing the point wins over the body; 0 means inside the rectangle and -1 a miss.
        /// </summary>
        public override int HitTest(Point point)
        {
            if (this.Selected)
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
            return this.rectangle.Contains(point);
        }

        /// <summary>
        /// Directions follow GetHandle's layout: corners get diagonal arrows, top and bottom
        /// midpoints vertical ones, side midpoints horizontal ones.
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
        /// Maps the handle to the edges it drags using GetHandle's numbering, where corners change
        /// two edges and midpoints one; the new edges are held in local variables, and numbers
        /// outside 1 to 8 return at once.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            Rectangle r = this.Rectangle;

            int left = r.Left;
            int top = r.Top;
            int right = r.Right;
            int bottom = r.Bottom;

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
                default:
                    return;
            }
        }

        public override bool IntersectsWith(System.Drawing.Rectangle rectangle)
        {
            // The parameter hides the field of the same name, so the Rectangle property is what
            // reaches this object's own bounds.
            return Rectangle.IntersectsWith(rectangle);
        }

        public override void Move(int deltaX, int deltaY)
        {
            // The delta is applied only when X and Y are both positive; otherwise it is ignored
            // and the object steps one pixel on each axis, e.g. (0, 40) becomes (1, 41), after
            // which later moves apply normally.
            if (rectangle.X > 0 && rectangle.Y > 0)
            {
                this.rectangle.X += deltaX;
                this.rectangle.Y += deltaY;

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
            StringBuilder sb = new StringBuilder();
            StringBuilder sb1 = new StringBuilder();
            int i, j;

            for (i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                {
                    sb.Append("0");
                }
            }

            sb.Append(rectangle.X.ToString());

            for (j = rectangle.Y.ToString().Length; j < 4; j++)
            {
                if (rectangle.Y.ToString().Length < 4)
                {

                    sb1.Append("0");
                }
            }
            sb1.Append(rectangle.Y.ToString());
            // Coordinates are written only when the shared selection name matches this field's
            // name; testo is assigned by the parameterized constructor and by Draw, and a null
            // value here would throw.
            if (testo.Equals(NomeCampo))
            {
                ctx = new CoordinateTxt();
                ctx.scrivi(testo, sb, sb1, "0000", "0000", "0000");
                sb.Remove(0, sb.Length);
                sb1.Remove(0, sb1.Length);
            }


        }



        /// <summary>
        /// A debugging trace to show the current state of the object.
        /// </summary>
        public override void Dump()
        {
            base.Dump();
            Trace.WriteLine("rectangle.X = " + this.rectangle.X.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Y = " + this.rectangle.Y.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Width = " + this.rectangle.Width.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Height = " + this.rectangle.Height.ToString(CultureInfo.InvariantCulture));
        }


        /// <summary>
        /// Ensures the X1/Y1 coord are upper left of X2/Y2.
        /// </summary>
        public override void Normalize()
        {
            rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }

        /// <summary>
        /// Only the rectangle is stored, under a key such as "Rect3" for orderNumber 3; the static
        /// font and scale settings are not, so a loaded object draws with whatever values are
        /// current.
        /// </summary>
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle,
               orderNumber), this.rectangle);
            base.SaveToStream(info, orderNumber);
        }
        /// <summary>
        /// Reads the same key SaveToStream wrote for this orderNumber, rectangle first and base
        /// state second, mirroring the save order.
        /// </summary>
        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            this.rectangle = (Rectangle)info.GetValue(
                String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber),
                typeof(System.Drawing.Rectangle));
            base.LoadFromStream(info, orderNumber);
        }



        /// <summary>
        /// Returns a Rectangle object constructed from the two passed points.
        /// The Normalized Rectangle will have the property width and height 
        /// both non-negative.
        /// </summary>
        /// <param name="x1">Left</param>
        /// <param name="y1">Top</param>
        /// <param name="x2">Right</param>
        /// <param name="y2">Bottom</param>
        /// <returns>The constructed rectangle</returns>
        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            // Swaps so each first coordinate is the smaller: (10, 20, 4, 5) becomes x1 4, x2 10,
            // y1 5, y2 20, giving a rectangle at (4, 5) sized 6 by 15.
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
            // Converts to corner form first, so a negative width or height is turned positive by
            // the swaps in the four-argument overload.
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }
    }
}
