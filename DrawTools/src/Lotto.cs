/*
 * Places the Lotto field box on the drawing canvas as a DrawObject, in the same way as the IMPORTO
 * box. The parameterised constructor writes four-digit coordinates through CoordinateTxt under
 * NomeCampo. Draw frames the box in blue and renders the object's Testo1 with a font chosen from
 * the shared static height and style. Eight handles support selection, and Move rewrites the
 * coordinates only when the shared testo matches the field name. ControlloFontIngredienti
 * separately turns a font size and two scale factors into a pair of scaled offsets.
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
    /// Only the rectangle and its float copies belong to an instance. Name, height, style and scale
    /// are static and shared by every Lotto.
    /// </summary>
    public class Lotto : DrawObject
    {
        // Nome del campo (Testo1) e della sua riga nel file di layout; le classi derivate lo cambiano.
        protected virtual string NomeCampo { get { return "Lotto"; } }

        /// <summary>
        /// Key prefix for serialization. Combined with the order number it gives entries such as
        /// "Rect0" and "Rect1".
        /// </summary>
        private const string entryRectangle = "Rect";
        public float width;
        public float height;
        /// <summary>
        /// Shared name checked by Move. The parameterised constructor sets it, and each Draw
        /// replaces it with GraphicsList.selezionato.
        /// </summary>
        public static string testo;

        /// <summary>
        /// Scale factors applied by Draw through ScaleTransform. Draw also divides the layout
        /// origin by them, so neither may be zero.
        /// </summary>
        public static float grandezza = 1;
        public static float grandezza1 = 1;
        public static int ff = 12;
        public static int gg = 0;
        /// <summary>
        /// Read by Draw: 1 selects regular Arial and any other value selects bold.
        /// </summary>
        public static int tipologia = 1;
        /// <summary>
        /// Height taken from the constructor's b argument and used by Draw to choose the font size.
        /// Since it is static, the last constructed Lotto sets it for all.
        /// </summary>
        public static int altezza = 0;
        public static int larghezza = 0;

        /// <summary>
        /// Box in canvas coordinates, read directly by drawing, hit testing, handle placement, Move
        /// and serialization.
        /// </summary>
        public System.Drawing.Rectangle rectangle;

        public Rectangle Rectangle
        {
            get { return rectangle; }
            set { rectangle = value; }
        }


        /// <summary>
        /// Working float copies of the rectangle. Draw assigns them before reading them, so the
        /// initial values do not reach the screen.
        /// </summary>
        public float x = 150;
        public float y = 50;

        private CoordinateTxt ctx;


        /// <summary>
        /// Creates a 50 by 50 box at (130, 250) and prints X and Y to the console. No coordinates
        /// are written and the static settings stay unchanged.
        /// </summary>
        public Lotto()
        {
            SetText(0, 0, 1, 1);
            rectangle.X = 130;
            rectangle.Y = 250;
            Console.WriteLine("X:  "+ rectangle.X);
            Console.WriteLine("Y:  " + rectangle.Y);
            rectangle.Width = 50;
            rectangle.Height = 50;
            
            Initialize();
           

        }

        /// <summary>
        /// Sets the box from x1, y1 and the size a by b, and stores the remaining arguments in the
        /// static fields. Every existing Lotto then draws with the new font and scale.
        /// </summary>
        public Lotto(int x1, int y1, int width1, int height1, string testo5, int a, int b, float grand, float grand1, int f, int g, int tipo)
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
            // Both builders get their coordinate zero-padded on the left to at least four
            // characters. Y = 250 gives "0250", and 12345 is kept whole.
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


                // Hands NomeCampo, the padded X and Y, and three "0000" strings to
                // CoordinateTxt.scrivi, then clears the builders.
                ctx = new CoordinateTxt();
                ctx.scrivi(NomeCampo, sbx, sby, "0000", "0000", "0000");
                sbx.Remove(0, sbx.Length);
                sby.Remove(0, sby.Length);

                Initialize();

            
        }

       

        /// <summary>
        /// Paints a blue frame and the object's Testo1. As it goes, it copies
        /// GraphicsList.selezionato into Form1.label6 and the shared testo, which decides whether a
        /// later Move writes coordinates.
        /// </summary>
        public override void Draw(Graphics g)
        {
            Pen p = new Pen(Color.White, PenWidth);

            string stampa = this.Testo1;

            Form1.label6.Text = GraphicsList.selezionato;
            Lotto.testo = GraphicsList.selezionato;

            
            Font drawFont = null;

            // Font size depends on the shared altezza: 12 pt for 15 or 32, 16 pt for 19 or 38, and
            // 20 pt for 25, 50 or 75. Other heights leave drawFont null, and the fallback below
            // uses regular 20 pt.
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

            // The box takes its size from this object's rectangle. SetText below writes that size
            // back.
            x = rectangle.X; y = rectangle.Y; width = rectangle.Width; height = rectangle.Height;
            RectangleF layoutRect = new RectangleF(x, y, width, height);

            Pen pen = new Pen(Color.Blue, 3);

            Graphics graph = g;

            // Dividing the origin by the scale cancels the later ScaleTransform for position only.
            // With Y = 90 and grandezza1 = 1.5 the origin is 60 and is painted at 90. Width and
            // height stay undivided, so the text area is scaled up too.
            float scaleX = layoutRect.X / Lotto.grandezza;
            float scaleY = layoutRect.Y / Lotto.grandezza1;

            layoutRect.X = scaleX;
            layoutRect.Y = scaleY;
            // The frame is painted before the transform, so its size and 3 pixel pen are in plain
            // canvas units.
            g.DrawRectangle(pen, x, y, width, height);
            // Rounding up changes nothing here, since the floats came straight from the integer
            // rectangle.
            SetText((int)Math.Ceiling(x), (int)Math.Ceiling(y), (int)Math.Ceiling(width), (int)Math.Ceiling(height));

            graph.ScaleTransform(Lotto.grandezza, Lotto.grandezza1);

            if (drawFont == null)
                drawFont = new Font("Arial", 20);

            // Draws the object's Testo1 in the scaled layout box. A null drawFormat means default
            // alignment and wrapping.
            graph.DrawString(stampa, drawFont, drawBrush, layoutRect, drawFormat);

            // Resets every transform on g, leaving the Graphics at identity for whatever is drawn
            // next.
            graph.ResetTransform();

            p.Dispose();
        }


        /// <summary>
        /// Assigns position and size of the rectangle together. Draw uses it to store the rounded
        /// box.
        /// </summary>
        protected void SetText(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }
        /// <summary>
        /// Four corners and four side midpoints, numbered clockwise starting at the top-left.
        /// </summary>
        public override int HandleCount
        {
            get
            {
                return 8;
            }
        }

        /// <summary>
        /// Returns the handle point clockwise from 1 at the top-left to 8 at the left-middle.
        /// Numbers outside 1 to 8 give the top-left corner. Midpoints truncate: Y = 20 with Height
        /// = 15 gives yCenter = 27. Each call also refreshes Form1's name, X and Y labels.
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
        /// Handles are tested only for a selected object, lowest number first, and the first hit
        /// returns its number. Without a handle hit the result is 0 inside the box and -1 outside.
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
            // The right and bottom edges are outside. A box at X = 130 with Width = 50 accepts x
            // up to 179.
            return rectangle.Contains(point);
        }
        /// <summary>
        /// The cursor matches the drag direction: diagonal for corners, vertical for 2 and 6,
        /// horizontal for 4 and 8, and default for anything else.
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
        /// The parameter hides the rectangle field, which is why the comparison goes through the
        /// Rectangle property.
        /// </summary>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            return this.Rectangle.IntersectsWith(rectangle);
        }
        /// <summary>
        /// Applies the deltas only while X and Y are both above zero. Otherwise each call nudges
        /// the box by +1 on both axes regardless of the deltas, so X = -3, Y = 10 becomes X = -2, Y
        /// = 11. The new position is then shown on Form1.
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

            // Same four-character zero padding as in the constructor.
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

            // Writes coordinates only if the shared testo, which Draw copies from
            // GraphicsList.selezionato, equals NomeCampo. testo has to be non-null by the time
            // Move runs.
            if(testo.Equals(NomeCampo))
            {
                ctx = new CoordinateTxt();
                ctx.scrivi(testo, sbx, sby, "0000", "0000", "0000");
                sbx.Remove(0, sbx.Length);
                sby.Remove(0, sby.Length);
            }

        }

        /// <summary>
        /// Appends the rectangle's four values, in invariant culture, to what the base Dump traces.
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
        /// Uses DrawRectangle.GetNormalizedRectangle, not this class's own overloads.
        /// </summary>
        public override void Normalize()
        {
            rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }
        /// <summary>
        /// Writes the rectangle under "Rect" plus orderNumber before the base values. Loading needs
        /// the same orderNumber.
        /// </summary>
        public override void SaveToStream(System.Runtime.Serialization.SerializationInfo info, int orderNumber)
        {
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), rectangle);
            base.SaveToStream(info, orderNumber);
        }
        public override void LoadFromStream(System.Runtime.Serialization.SerializationInfo info, int orderNumber)
        {
            rectangle = (System.Drawing.Rectangle)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), typeof(System.Drawing.Rectangle));
            base.LoadFromStream(info, orderNumber);
        }

        /// <summary>
        /// Orders each coordinate pair so width and height are non-negative. The corners (50, 5)
        /// and (20, 30) give X = 20, Y = 5, Width = 30, Height = 25.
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
        /// Feeds the rectangle's two opposite corners through the swap above, turning a negative
        /// size into a positive one over the same area.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }

    }

    /*
     * 
     * Controlla la grandezza del font che è maggiore rispetto a posizione y (a seguito di funzioni accessorie di draw)
     * 
     * */
    class ControlloFontIngredienti
    {
        /// <summary>
        /// Returns two values: the Y table entry times gr, then the X table entry times gr2, each
        /// truncated by the int cast. ff = 12 picks 8 and 14, ff = 14 picks 12 and 19, and ff = 18
        /// picks 15 and 25. Any other size keeps the ff = 12 values set before the checks. For
        /// example, ff = 14 with gr = gr2 = 1.5 gives 18 and 28, since 28.5 is truncated.
        /// </summary>
        public int[] cerca(int ff, float gr, float gr2)
        {
            int[] container = new int[2];

            int[] pointY8 = new int[3] { 8, 12, 15 };
            int[] pointY12 = new int[3] { 8, 12, 15 };
            int[] pointX8 = new int[3] { 14, 19, 25 };
            int[] pointX12 = new int[3] { 14, 19, 25 };

            container[0] = (int)(pointY8[0] * gr);
            container[1] = (int)(pointX8[0] * gr2);
            if (ff == 12)
            {
                container[0] = (int)(pointY8[0] * gr);
                container[1] = (int)(pointX8[0] * gr2);
            }

            else if (ff == 14)
            {
                container[0] = (int)(pointY12[1] * gr);
                container[1] = (int)(pointX12[1] * gr2);
            }
            else if (ff == 18)
            {
                container[0] = (int)(pointY12[2] * gr);
                container[1] = (int)(pointX12[2] * gr2);
            }

            return container;
        }
    }
}
