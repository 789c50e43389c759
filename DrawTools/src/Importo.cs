/*
 * Places the IMPORTO field box on the drawing canvas as a DrawObject. The parameterised
 * constructor sets the rectangle and writes its position, padded to four digits, through
 * CoordinateTxt under NomeCampo. Draw frames the box in brown and renders the fixed text "00,00"
 * with a font chosen from the shared static height and style. HitTest, GetHandle and
 * GetHandleCursor expose eight resize handles. Move shifts the box, refreshes Form1's labels, and
 * writes the coordinates again only when the shared testo equals NomeCampo. Font, scale and testo
 * are static, so every instance uses whatever the latest constructor or Draw left there.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using System.Text;
using System.Globalization;

namespace DrawTools
{
    /// <summary>
    /// Each instance owns only its rectangle and the float copies x, y, width and height. Height,
    /// style and scale settings live in static fields shared by every Importo.
    /// </summary>
    public class Importo : DrawObject
    {
        // Nome del campo (Testo1) e della sua riga nel file di layout; le classi derivate lo cambiano.
        protected virtual string NomeCampo { get { return "IMPORTO"; } }

        /// <summary>
        /// Prefix of the serialization key. SaveToStream and LoadFromStream append the order
        /// number, so object 3 is stored under "Rect3".
        /// </summary>
        private const string entryRectangle = "Rect";
        public float width;
        public float height;
        /// <summary>
        /// Shared name that Move compares with NomeCampo. The parameterised constructor sets it
        /// from testo5, and Draw overwrites it with GraphicsList.selezionato on every paint.
        /// </summary>
        public static string testo;
        public static bool gras=false;
                    /// <summary>
                    /// Horizontal and vertical scale factors for Draw's ScaleTransform. Draw also
                    /// divides the layout origin by them, so they must be non-zero.
                    /// </summary>
                    public static float grandezza = 1;
                    public static float grandezza1 = 1;
                    public static int ff = 12;
                    public static int gg = 0;
                    /// <summary>
                    /// Font style switch read by Draw: 1 gives regular Arial and any other value
                    /// gives bold.
                    /// </summary>
                    public static int tipologia = 1;
        public static double rotation=0;
        /// <summary>
        /// Copied from the constructor's b argument. Draw picks the font size from it, so the most
        /// recently constructed Importo decides the font for all of them.
        /// </summary>
        public static int altezza=0;
        public static int larghezza=0;

        /// <summary>
        /// The box in canvas coordinates. Draw, hit testing, handles, Move and serialization all
        /// read this field directly.
        /// </summary>
        public System.Drawing.Rectangle rectangle;
        
            public Rectangle Rectangle
            {
                get { return rectangle; }
                set { rectangle = value; }
            }
        

        /// <summary>
        /// Float copies of the rectangle. Draw refreshes them before reading them, so the initial
        /// 150 and 50 are never used for painting.
        /// </summary>
        public float x = 150;
        public float y = 50;

        private CoordinateTxt ctx;

        

        /// <summary>
        /// Builds a 50 by 50 box at (130, 250). It writes no coordinates and leaves the static font
        /// and scale settings as they are.
        /// </summary>
        public Importo()
        {
            SetText(0, 0, 1, 1);
            rectangle.X = 130;
            rectangle.Y = 250;
            
            rectangle.Width = 50;
            rectangle.Height = 50;

            Initialize();

            
        }

        /// <summary>
        /// Sizes the box from x1, y1 and a by b, then stores the remaining arguments in the shared
        /// static fields. Creating any instance therefore changes the font and scale used by all
        /// existing ones.
        /// </summary>
        public Importo(int x1, int y1, int width1, int height1, string testo5, int a,int b, float grand, float grand1,  int f,int g, int tipo)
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
            StringBuilder sbx = new StringBuilder();
            // The builders receive the coordinates left-padded with zeros to four characters. X =
            // 75 gives "0075", X = 1234 stays "1234", and longer values are not cut.
            StringBuilder sby = new StringBuilder();

                // Controlli per formattare le coordinate a quattro cifre
                
                for (int t = rectangle.X.ToString().Length; t < 4; t++)
                {
                    if (rectangle.X.ToString().Length < 4)
                        sbx.Append("0");
                }
                sbx.Append(rectangle.X.ToString());

                for (int z = rectangle.Y.ToString().Length; z < 4; z++)
                {
                    if (rectangle.Y.ToString().Length < 4)
                        sby.Append("0");
                }
                sby.Append(rectangle.Y.ToString());


                // Passes the field name, both padded coordinates and three "0000" strings to
                // CoordinateTxt.scrivi, then empties the builders.
                ctx = new CoordinateTxt();
                ctx.scrivi(NomeCampo, sbx, sby, "0000", "0000", "0000");
                sbx.Remove(0, sbx.Length);
                sby.Remove(0, sby.Length);

                Initialize();

            
        }

       

        /// <summary>
        /// Paints the frame and the text. As a side effect it copies GraphicsList.selezionato into
        /// Form1.label6 and into the shared testo, which Move later compares with NomeCampo.
        /// </summary>
        public override void Draw(Graphics g)
        {
            Pen p = new Pen(Color.White, PenWidth);

            string stampa = this.Testo1;

            Form1.label6.Text = GraphicsList.selezionato;
            Importo.testo = GraphicsList.selezionato;

            Font drawFont = null;

            // Font size follows the shared altezza: 15 or 32 give 12 pt, 19 or 38 give 16 pt, and
            // 25, 50 or 75 give 20 pt. Any other height leaves drawFont null, which falls through
            // to the regular 20 pt default below.
            switch (altezza)
            {
                
                case 15:
                    if (tipologia == 1)
                        drawFont = new Font("Arial", 12);
                    else drawFont = new Font("Arial", 12, FontStyle.Bold);
                    break;
                case 32:
                    if (tipologia == 1)
                        drawFont = new Font("Arial", 12);
                    else drawFont = new Font("Arial", 12, FontStyle.Bold);
                    break;
                case 19:
                    if (tipologia == 1)
                        drawFont = new Font("Arial", 16);
                    else drawFont = new Font("Arial", 16, FontStyle.Bold);
                    break;

                case 38:
                    if (tipologia == 1)
                        drawFont = new Font("Arial", 16);
                    else drawFont = new Font("Arial", 16, FontStyle.Bold);
                    break;
                case 25:
                    if (tipologia == 1)
                        drawFont = new Font("Arial", 20);
                    else drawFont = new Font("Arial", 20, FontStyle.Bold);
                    break;
                case 50:
                    if (tipologia == 1)
                        drawFont = new Font("Arial", 20);
                    else drawFont = new Font("Arial", 20, FontStyle.Bold);
                    break;
                case 75:
                    if (tipologia == 1)
                        drawFont = new Font("Arial", 20);
                    else drawFont = new Font("Arial", 20, FontStyle.Bold);
                    break;


            }
            
            SolidBrush drawBrush = new SolidBrush(System.Drawing.Color.Black);

            StringFormat drawFormat = null;

            // Size comes from this rectangle, and SetText copies it back into rectangle.
            x = rectangle.X; y = rectangle.Y; width = rectangle.Width; height = rectangle.Height;
            RectangleF layoutRect = new RectangleF(x, y, width, height);

            Pen pen = new Pen(Color.Brown, 3);

            Graphics graph = g;



            // The origin is divided by the scale factors so that ScaleTransform multiplies it back
            // onto the rectangle. With X = 200 and grandezza = 2 the origin becomes 100 and is
            // drawn at 200. Width and height are not divided, so the text area grows with the
            // scale: a width of 50 covers 100 pixels.
            float scaleX = layoutRect.X / Importo.grandezza;
            float scaleY = layoutRect.Y / Importo.grandezza1;

            layoutRect.X = scaleX;
            layoutRect.Y = scaleY;

            // The frame is drawn before ScaleTransform, so it stays in unscaled canvas coordinates
            // with a 3 pixel brown pen.
            g.DrawRectangle(pen, x, y, width, height);
            // Math.Ceiling leaves the values as they are, because the floats were just copied from
            // the integer rectangle.
            SetText((int)Math.Ceiling(x), (int)Math.Ceiling(y), (int)Math.Ceiling(width), (int)Math.Ceiling(height));

            graph.ScaleTransform(Importo.grandezza, Importo.grandezza1);

            if (drawFont == null)
                drawFont = new Font("Arial", 20);

            // The drawn text is the literal "00,00", not Testo1. drawFormat is null, so default
            // alignment and wrapping apply inside layoutRect.
            graph.DrawString("00,00", drawFont, drawBrush, layoutRect, drawFormat);


            // ResetTransform clears the whole transform on g, not only the scale added above, so
            // later drawing on the same Graphics starts from identity.
            graph.ResetTransform();

            p.Dispose();
        }


        /// <summary>
        /// Replaces position and size of the rectangle in one call. Draw uses it to write back the
        /// rounded box.
        /// </summary>
        protected void SetText(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }
        /// <summary>
        /// Eight handles: the four corners and four side midpoints, numbered clockwise from the
        /// top-left.
        /// </summary>
        public override int HandleCount
        {
            get
            {
                return 8;
            }
        }

        /// <summary>
        /// Maps a handle number to a point: 1 top-left, 2 top-middle, 3 top-right, 4 right-middle,
        /// 5 bottom-right, 6 bottom-middle, 7 bottom-left, 8 left-middle. Any other number returns
        /// the top-left corner. Midpoints use integer division, so X = 10 and Width = 51 give x =
        /// 35. Each call also writes the name and the position into Form1's labels.
        /// </summary>
        public override Point GetHandle(int handleNumber)
        {
            Form1.label6.Text = this.Testo1;

            Form1.label3.Text = this.rectangle.X.ToString();
            Form1.label5.Text = this.rectangle.Y.ToString();



            int x, y; int xCenter = rectangle.X + rectangle.Width / 2; int yCenter = rectangle.Y + rectangle.Height / 2;
           
            x = this.rectangle.X;
            y = this.rectangle.Y;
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
        /// While selected, returns the first handle from 1 to 8 whose area contains the point, so
        /// the lower number wins where handle areas overlap. Otherwise it returns 0 for a point
        /// inside the box and -1 for one outside.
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
            // Contains includes the left and top edges but not the right and bottom ones. With X =
            // 130 and Width = 50, x = 179 hits and x = 180 misses.
            return rectangle.Contains(point);
        }
        /// <summary>
        /// Opposite corners share a diagonal cursor (1 and 5, 3 and 7), and opposite side midpoints
        /// share a straight one. Unknown numbers get the default cursor.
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
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            int left = Rectangle.Left;
            int top = Rectangle.Top;
            int right = Rectangle.Right;
            int bottom = Rectangle.Bottom;

            switch (handleNumber)
            {
                default:
                    break;

                case 1:
                    left = point.X;
                    top = point.Y;
                    break;
                case 2:
                    left = point.Y;
                    break;
                case 3:
                    left = point.X;
                    top = point.Y;
                    break;
                case 4:
                    left = point.X;
                    break;
                case 5:
                    left = point.X;
                    top = point.Y;
                    break;
                case 6:
                    left = point.Y;
                    break;
                case 7:
                    left = point.X;
                    top = point.Y;
                    break;
                case 8:
                    left = point.X;
                    break;
            }

        }
        /// <summary>
        /// The parameter hides the rectangle field, so the instance box is reached through the
        /// Rectangle property.
        /// </summary>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            return this.Rectangle.IntersectsWith(rectangle);
        }
        /// <summary>
        /// Shifts by the deltas only while both X and Y are positive. Once either is zero or below,
        /// each call moves the box one pixel right and down instead: X = 0, Y = 40 with delta (-5,
        /// 3) gives X = 1, Y = 41. Afterwards Form1 shows the new X and Y.
        /// </summary>
        public override void Move(int deltaX, int deltaY)
        {
            if (rectangle.X > 0 && rectangle.Y > 0)
            {
                rectangle.X = rectangle.X + deltaX;
                rectangle.Y = rectangle.Y + deltaY;
            }
            else
            {
                rectangle.X = rectangle.X + 1;
                rectangle.Y = rectangle.Y + 1;
            }

            Form1.SetX(rectangle.X.ToString());
            Form1.SetLabel6(rectangle.X.ToString());

            Form1.label3.Text = this.rectangle.X.ToString();
            Form1.label5.Text = this.rectangle.Y.ToString();


            StringBuilder sbx = new StringBuilder();
            StringBuilder sby = new StringBuilder();

            // Uses the same four-digit zero padding as the constructor.
            for (int t = rectangle.X.ToString().Length; t < 4; t++)
            {
                if (rectangle.X.ToString().Length < 4)
                    sbx.Append("0");
            }
            sbx.Append(rectangle.X.ToString());

            for (int z = rectangle.Y.ToString().Length; z < 4; z++)
            {
                if (rectangle.Y.ToString().Length < 4)
                    sby.Append("0");
            }
            sby.Append(rectangle.Y.ToString());

            
            // Coordinates are written only when the shared testo, last set by Draw from
            // GraphicsList.selezionato, equals this class's field name. testo must not be null
            // when Move runs.
            if(testo.Equals(NomeCampo))
            {
                ctx = new CoordinateTxt();
                ctx.scrivi(testo, sbx, sby, "0000", "0000", "0000");
                sbx.Remove(0, sbx.Length);
                sby.Remove(0, sby.Length);
            }
           
            
        }
       
        /// <summary>
        /// Adds the four rectangle values to the base class's trace output, formatted with the
        /// invariant culture.
        /// </summary>
        public override void Dump()
        {
            base.Dump();
            System.Diagnostics.Trace.WriteLine("rectangle.X = " + rectangle.X.ToString(CultureInfo.InvariantCulture));
            System.Diagnostics.Trace.WriteLine("rectangle.Y = " + rectangle.Y.ToString(CultureInfo.InvariantCulture));
            System.Diagnostics.Trace.WriteLine("rectangle.Width = " + rectangle.Width.ToString(CultureInfo.InvariantCulture));
            System.Diagnostics.Trace.WriteLine("rectangle.Height = " + rectangle.Height.ToString(CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Delegates to DrawRectangle's static helper, not to the GetNormalizedRectangle overloads
        /// declared below.
        /// </summary>
        public override void Normalize()
        {
            rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }
        /// <summary>
        /// Stores the rectangle under "Rect" plus the order number, before the base data.
        /// LoadFromStream must read with the same order number to find it.
        /// </summary>
        public override void SaveToStream(System.Runtime.Serialization.SerializationInfo info, int orderNumber)
        {
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), rectangle);
            base.SaveToStream(info, orderNumber);
        }
        public override void LoadFromStream(System.Runtime.Serialization.SerializationInfo info, int orderNumber)
        {
            rectangle = (System.Drawing.Rectangle)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber),  typeof(System.Drawing.Rectangle));
            base.LoadFromStream(info, orderNumber);
        }

        /// <summary>
        /// Swaps coordinates where needed so the size is never negative. The corners (10, 40) and
        /// (4, 20) give X = 4, Y = 20, Width = 6, Height = 20.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            if (x2 < x1)
            {
                int tmp = x2; x2 = x1; x1 = tmp;
            }
            if (y2 < y1)
            {
                int tmp = y2; y2 = y1; y1 = tmp;
            }

            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }
        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }
        /// <summary>
        /// Passes the rectangle's two opposite corners, so a negative width or height becomes the
        /// same area with a positive size.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }

    }




}
