/*
 * A rectangular text field for the drawing canvas, built on DrawObject. Draw frames the rectangle
 * in blue and writes Testo1 inside it, in a font chosen from static height and type settings.
 * Selection and dragging use eight handles around the rectangle. Move shifts the rectangle and
 * shows its position on Form1's labels; when the selected name matches NomeCampo, it also records
 * zero-padded coordinates through CoordinateTxt, as the constructor with arguments does for the
 * start position. The rectangle is saved and loaded through SerializationInfo under a key built
 * from the object's order number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.Drawing.Drawing2D;
using DrawTools;

namespace DrawTools
{
    public class TabellaNutrizionale9 : DrawObject
    {
        // Nome del campo (Testo1) e della sua riga nel file di layout; le classi derivate lo cambiano.
        protected virtual string NomeCampo { get { return "Tabella Nutrizionale 9"; } }

        /// <summary>
        /// Prefix of the serialization key; with orderNumber 3 the rectangle is stored as "Rect3".
        /// </summary>
        const string entryRectangle = "Rect";
        public float width;
        public float height;
        /// <summary>
        /// These static fields are shared by every instance: each call to the constructor with
        /// arguments overwrites them and Draw reads them, so the most recently constructed object
        /// decides the font size and weight for all of them.
        /// </summary>
        public static string testo;
        public static float grandezza = 1;
        public static float grandezza1 = 1;

        public static Int32 ff = 12;
        public static int gg = 0;
        public static int tipologia = 1;
        public static int altezza = 0;
        public static int larghezza = 0;
        /// <summary>
        /// Position and size in drawing coordinates; Draw, hit testing, handles, Move and
        /// serialization all work from this value.
        /// </summary>
        public Rectangle rectangle;

        CoordinateTxt ctx;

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
        /// Ends with a 50 by 50 box at 130,250, because the later assignments replace what SetText
        /// set; no static settings or coordinates are written.
        /// </summary>
        public TabellaNutrizionale9()
        {

            SetText(0, 0, 1, 1);
            rectangle.X = 130;
            rectangle.Y = 250;
            Console.WriteLine("X:  "+rectangle.X);
            Console.WriteLine("Y:  "+ rectangle.Y);
            rectangle.Width = 50;
            rectangle.Height = 50;
            Initialize();

        }
        /// <summary>
        /// Float copies of rectangle.X and Y, refreshed on every Draw; the initial 150 and 50 hold
        /// only until the first Draw.
        /// </summary>
        public float x = 150;
        public float y = 50;

        /// <summary>
        /// Stores the box, copies the font settings into the static fields and records the start
        /// position under NomeCampo. a and b become width and height, and b also picks the font
        /// size in Draw.
        /// </summary>
        public TabellaNutrizionale9(int x1, int y1, int width1, int height1, String testo5, int a, int b,float grand,float grand1,int f,int g,int tipo)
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

            StringBuilder valoreX = new StringBuilder();
            StringBuilder valoreY = new StringBuilder();

            // Left-pads X with zeros to four characters: X=37 gives "0037", X=1234 stays "1234",
            // and longer values are written unpadded.
            for (int i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                    valoreX.Append("0");
            }

            valoreX.Append(rectangle.X.ToString());

            for (int j = rectangle.Y.ToString().Length; j < 4; j++)
            {
                if (rectangle.Y.ToString().Length < 4)
                    valoreY.Append("0");
            }

            valoreY.Append(rectangle.Y.ToString());
            ctx = new CoordinateTxt();
            // NomeCampo is dispatched virtually, so a derived class's name is used even in this
            // base constructor; such an override must not rely on fields that the derived
            // constructor sets.
            ctx.scrivi(NomeCampo, valoreX, valoreY, "0000", "0000", "0000");
            valoreX.Remove(0, valoreX.Length);
            valoreY.Remove(0, valoreY.Length);

            Initialize();
        }

        /// <summary>
        /// Draws a blue 3-pixel frame at the rectangle, then the text from Testo1 inside it at the
        /// current scale. The label and the static testo are taken from GraphicsList.selezionato,
        /// which Move later compares with NomeCampo.
        /// </summary>
        public override void Draw(Graphics g)
        {
            Pen p = new Pen(Color.White, PenWidth);
            String nomeFile = Testo1;
            Form1.label6.Text = GraphicsList.selezionato;
            testo = GraphicsList.selezionato;

            Font fontDraw = null;


            // The font depends only on the static altezza: 15 or 32 give Arial 12, 19 or 38 give
            // 16, and 25, 50 or 75 give 20. A tipologia of 1 means regular and any other value
            // bold. Other heights leave fontDraw null, and it falls back to regular Arial 20
            // below.
            switch (altezza) {


                case 15:

                        if (tipologia == 1)
                        {
                            fontDraw = new Font("Arial", 12);
                        }
                        else
                        {

                            fontDraw = new Font("Arial", 12, FontStyle.Bold);
                        }
                    break;


                case 32:

                        if (tipologia == 1)
                        {
                            fontDraw = new Font("Arial", 12);
                        }
                        else
                        {
                            fontDraw = new Font("Arial", 12, FontStyle.Bold);
                        }
                    break;

                case 19:

                        if (tipologia == 1)
                        {
                            fontDraw = new Font("Arial", 16);
                        }
                        else
                        {
                            fontDraw = new Font("Arial", 16, FontStyle.Bold);
                        }
                    break;

                case 38:

                        if (tipologia == 1)
                        {
                            fontDraw = new Font("Arial", 16);
                        }
                        else
                        {
                            fontDraw = new Font("Arial", 16, FontStyle.Bold);
                        }
                    break;

                case 25:
                        if (tipologia == 1)
                        {
                            fontDraw = new Font("Arial", 20);
                        }
                        else
                        {
                            fontDraw = new Font("Arial", 20, FontStyle.Bold);
                        }
                    break;

                case 50:

                        if (tipologia == 1)
                        {
                            fontDraw = new Font("Arial", 20);
                            
                        }
                        else
                        {
                            fontDraw = new Font("Arial", 20, FontStyle.Bold);
                        }
                    break;

                case 75:

                        if (tipologia == 1)
                        {
                            fontDraw = new Font("Arial", 20);
                        }
                        else
                        {
                            fontDraw = new Font("Arial", 20, FontStyle.Bold);
                        }
                    break;




            }
            SolidBrush brush = new SolidBrush(Color.Black);
            StringFormat drawFormat = null;
            x = rectangle.X;
            y = rectangle.Y;
            width = rectangle.Width;
            height = rectangle.Height;

            RectangleF rect = new RectangleF(x, y, width, height);

            Pen p1 = new Pen(Color.Blue, 3);

            Graphics flusso = g;

            // Position is divided by the scale because ScaleTransform multiplies it back: with
            // X=200 and grandezza=2, rect.X becomes 100 and is drawn at 200, in line with the
            // frame. Width and height are not divided, so the text box grows with the scale.
            float scalax = rect.X / grandezza;
            float scalay = rect.Y / grandezza1;

            rect.X = scalax;
            rect.Y = scalay;

            // The frame is drawn before the transform is set, so it stays unscaled at the
            // rectangle's own pixels.
            g.DrawRectangle(p1, x, y, width, height);

            // The rectangle keeps the drawn size.
            SetText((int)Math.Ceiling(x), (int)Math.Ceiling(y), (int)Math.Ceiling(width), (int)Math.Ceiling(height));

            flusso.ScaleTransform(grandezza, grandezza1);
            if (fontDraw == null)
                fontDraw = new Font("Arial", 20);

            flusso.DrawString(nomeFile, fontDraw,
                         brush, rect, drawFormat);
            flusso.ResetTransform();

            p.Dispose();
        }


        /// <summary>
        /// Overwrites all four rectangle fields at once; it sets no text.
        /// </summary>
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

        /// <summary>
        /// Handles are numbered 1 to 8 clockwise from the top-left corner, with odd numbers at the
        /// corners and even numbers at the edge midpoints. For a 50 by 50 box at 130,250, handle 4
        /// is at 180,275, and any other number gives the top-left corner. Each call also shows the
        /// name and X and Y in Form1's labels.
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
        /// Handles are tested first and only while the object is selected, so a handle on the edge
        /// wins over the body. The result is the handle number, 0 inside the rectangle, or -1
        /// elsewhere.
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
        /// Cursors follow GetHandle's layout: diagonal arrows at the corners, vertical ones at the
        /// top and bottom midpoints, horizontal ones at the side midpoints.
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
        /// Uses the Rectangle property, since the parameter hides the field of the same name.
        /// </summary>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            return Rectangle.IntersectsWith(rectangle);
        }

        /// <summary>
        /// Applies the drag delta only while both X and Y are above zero. Otherwise the delta is
        /// ignored and the box is nudged one pixel right and down, so it creeps back from the
        /// top-left edge.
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

            // X goes to SetX, SetLabel6 and label3, and Y goes to label5.
            Form1.SetX(rectangle.X.ToString());

            Form1.SetLabel6(rectangle.X.ToString());
            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();

            StringBuilder valoreX = new StringBuilder();
            StringBuilder valoreY = new StringBuilder();

            for (int i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                    valoreX.Append("0");
            }

            valoreX.Append(rectangle.X.ToString());

            for (int j = rectangle.Y.ToString().Length; j < 4; j++)
            {
                if (rectangle.Y.ToString().Length < 4)
                    valoreY.Append("0");
            }

            valoreY.Append(rectangle.Y.ToString());
            // Coordinates are written only when the static testo, last set by Draw from the
            // selected name, equals this field's NomeCampo.
            if (testo.Equals(NomeCampo))
            {
                ctx = new CoordinateTxt();
                ctx.scrivi(testo, valoreX, valoreY, "0000", "0000", "0000");
                valoreX.Remove(0, valoreX.Length);
                valoreY.Remove(0, valoreY.Length);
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
            rectangle = DrawTools.DrawRectangle.GetNormalizedRectangle(rectangle);
        }

        /// <summary>
        /// Writes the rectangle before the base data; LoadFromStream must read it under the same
        /// key.
        /// </summary>
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), rectangle);
            base.SaveToStream(info, orderNumber);
        }

        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            rectangle = (Rectangle) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), typeof (Rectangle));
            base.LoadFromStream(info, orderNumber);
        }

        /// <summary>
        /// Swaps coordinates so the result always has non-negative width and height: (10,20) and
        /// (4,5) give X=4, Y=5, width 6, height 15.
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
        /// Passes two opposite corners, so a rectangle with negative width or height comes back as
        /// the same area with positive size.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }
    }
}
