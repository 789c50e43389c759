/*
 * Defines the canvas object for a field whose name comes from the virtual NomeCampo, "Tabella
 * Nutrizionale 4" here, which derived classes may override. It is a rectangle that draws Testo1
 * inside a blue frame and records its position through CoordinateTxt. Font, scale and size
 * settings live in static fields that each full constructor overwrites; statics belong to the
 * declaring class, so derived classes share the same values. The full constructor and Move write
 * the zero-padded X and Y under NomeCampo, Draw picks the font from the static height, and eight
 * resize handles work over the rectangle, which is the only state serialized here.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DrawTools
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Windows.Forms;

    public class TabellaNutrizionale4 : DrawObject
    {
        // Nome del campo (Testo1) e della sua riga nel file di layout; le classi derivate lo cambiano.
        protected virtual string NomeCampo { get { return "Tabella Nutrizionale 4"; } }

        /// <summary>
        /// Serialization key prefix; the full key is this prefix plus the order number.
        /// </summary>
        private const string entryRectangle = "Rect";
        /// <summary>
        /// Scale factors shared by every instance, including derived classes; Draw divides the text
        /// origin by them, so a zero factor would make that origin infinite.
        /// </summary>
        public static float grandezza = 1f;
        public static float grandezza1 = 1f;
        public static int ff = 12;
        public static int gg = 0;
        /// <summary>
        /// 1 means regular type in Draw and anything else bold, for the heights that the switch
        /// lists.
        /// </summary>
        public static int tipologia = 1;
        /// <summary>
        /// Overwritten from the rectangle on each Draw, like x and y.
        /// </summary>
        public float width;
        public float height;

        /// <summary>
        /// Static, so one value serves every instance: it is set by the full constructor, replaced
        /// by GraphicsList.selezionato in Draw, and compared with NomeCampo in Move.
        /// </summary>
        public static string testo;//quello che deve essere stampato
        public Rectangle rectangle;//rettangolo generico
        CoordinateTxt ctx;

        public Rectangle Rectangle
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
        /// <summary>
        /// Initial values only; Draw replaces them with the rectangle's position.
        /// </summary>
        public float x = 150f;
        public float y = 50f;

        /// <summary>
        /// Height and width from the last full constructor call, shared by every instance; altezza
        /// picks the font size in Draw.
        /// </summary>
        public static int altezza = 0;
        public static int larghezza = 0;

        /// <summary>
        /// Places the object at 130,250 with size 50 by 50; the statics stay as they are and
        /// nothing is written to CoordinateTxt.
        /// </summary>
        public TabellaNutrizionale4()//Metodo Tabella Nutrizionale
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
        /// <param name="x1">Ascissa X</param>
        /// <param name="y1">Ordinata Y</param>
        /// <param name="width1">Larghezza Rettangolo</param>
        /// <param name="height1">Altezza Rettangolo</param>
        /// <param name="testo5">Testo da stampare</param>
        /// <param name="a">Larghezza Rettangolo</param>
        /// <param name="b">Altezza rettangolo</param>
        /// <param name="grand">Grandezza largezza dell'oggetto</param>
        /// <param name="grand1">Grandezza altezza dell'oggetto</param>
        /// <param name="f">Grandezza carattere</param>
        /// <param name="g">Tipo del carattere</param>
        /// <param name="tipo">Grassetto/no </param>
        public TabellaNutrizionale4(int x1, int y1, int width1, int height1, String testo5, int a, int b, float grand, float grand1, int f, int g, int tipo)
        {
            // Position comes from x1 and y1, and size from a and b, which also become the static
            // larghezza and altezza used by every later Draw.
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
            // Zero-pads each coordinate on the left to four characters: Y 250 has length 3, so one
            // pass adds a 0 and gives 0250, while 5 gives 0005.
            StringBuilder buff = new StringBuilder();
            StringBuilder buff1 = new StringBuilder();
            for (int i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                {
                    buff.Append("0");
                }
            }
            buff.Append(rectangle.X.ToString());
            for (int j = rectangle.Y.ToString().Length; j < 4; j++)
            {
                if (rectangle.Y.ToString().Length < 4)
                {
                    buff1.Append("0");
                }
            }
            buff1.Append(rectangle.Y.ToString());
            //aggiungo il dato nella riga X
            ctx = new CoordinateTxt();
            // NomeCampo is virtual and called from this constructor, so a derived override runs
            // before the derived constructor body and must not rely on fields that body sets.
            ctx.scrivi(NomeCampo, buff, buff1, "0000", "0000", "0000");
            buff.Remove(0, buff.Length);
            buff1.Remove(0, buff1.Length);
            Initialize();
        }

        /// <summary>
        /// Draws Testo1 in the stored rectangle with a blue frame, sets Form1.label6 and the static
        /// testo from GraphicsList.selezionato, and leaves the Graphics transform reset.
        /// </summary>
        public override void Draw(Graphics g)
        {
            Pen pen = new Pen(Color.White, (float)this.PenWidth);
            String stampa = this.Testo1;
            Form1.label6.Text = GraphicsList.selezionato;
            testo = GraphicsList.selezionato;
            Font font = null;
            // Font size by height: 12 point for 15 or 32, 16 for 19 or 38, 20 for 25, 50 or 75;
            // any other height keeps font null.
            switch (altezza)
            {
                case 15:
                    if (tipologia == 1)
                        font = new Font("Arial", 12);
                    else
                        font = new Font("Arial", 12, System.Drawing.FontStyle.Bold);
                    break;
                case 32:
                    if (tipologia == 1)
                        font = new Font("Arial", 12);
                    else
                        font = new Font("Arial", 12, System.Drawing.FontStyle.Bold);
                    break;
                case 19:
                    if (tipologia == 1)
                        font = new Font("Arial", 16);
                    else
                        font = new Font("Arial", 16, System.Drawing.FontStyle.Bold);
                    break;
                case 38:
                    if (tipologia == 1)
                        font = new Font("Arial", 16);
                    else
                        font = new Font("Arial", 16, System.Drawing.FontStyle.Bold);
                    break;
                case 25:
                    if (tipologia == 1)
                        font = new Font("Arial", 20);
                    else
                        font = new Font("Arial", 20, System.Drawing.FontStyle.Bold);
                    break;
                case 50:
                    if (tipologia == 1)
                        font = new Font("Arial", 20);
                    else
                        font = new Font("Arial", 20, System.Drawing.FontStyle.Bold);
                    break;
                case 75:
                    if (tipologia == 1)
                        font = new Font("Arial", 20);
                    else
                        font = new Font("Arial", 20, System.Drawing.FontStyle.Bold);
                    break;

            }
            //Scalo il put si scrittura in base alla larghezza
            SolidBrush sb = new SolidBrush(Color.Black);
            StringFormat sf = null;
            x = rectangle.X;
            y = rectangle.Y;
            width = rectangle.Width;
            height = rectangle.Height;
            RectangleF rect = new RectangleF(x, y, width, height);
            Pen penny = new Pen(Color.Blue, 3);

            Graphics g1 = g;
            // The origin is divided here and multiplied back by ScaleTransform: with grandezza1
            // 0.5 and Y 200, rect.Y becomes 400 and is drawn at 200, while a height of 40 is drawn
            // as 20.
            float xx = rect.X / grandezza;
            float yy = rect.Y / grandezza1;
            rect.X = xx;
            rect.Y = yy;
            // The frame is drawn before the transform is set, so its size ignores the scale
            // factors.
            g.DrawRectangle(penny, x, y, width, height);
            // Stores the drawn frame back into the rectangle, so hit testing follows the drawn
            // frame.
            SetText((int)Math.Ceiling(x), (int)Math.Ceiling(y), (int)Math.Ceiling(width), (int)Math.Ceiling(height));
            g1.ScaleTransform(grandezza, grandezza1);//scalo come la stampante
            // Unlisted heights get regular Arial 20, even when tipologia asks for bold.
            if (font == null)
            {
                font = new Font("Arial", 20);
            }

            g1.DrawString(stampa, font, sb, rect, sf);
            // Reset so that objects drawn next on this Graphics are not scaled.
            g1.ResetTransform();
            pen.Dispose();
        }
        /// <summary>
        /// Assigns the rectangle's position and size only.
        /// </summary>
        protected void SetText(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }

        #region Object Editing Code

        /// <summary>
        /// Handle count used by HitTest's loop, matching the eight positions in GetHandle.
        /// </summary>
        public override int HandleCount
        {
            get
            {
                return 8;
            }
        }

        /// <summary>
        /// Handle positions go clockwise from the top-left: 1 and 3 are the top corners, 2 the top
        /// middle, 4 the right middle, 5 and 7 the bottom corners, 6 the bottom middle, 8 the left
        /// middle, and any other number gives the top-left corner. Each call also shows Testo1 and
        /// the position in Form1's labels.
        /// </summary>
        public override Point GetHandle(int handleNumber)
        {

            Form1.label6.Text = this.Testo1;
            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();
            int xx, yy;
            // With X 130 and width 51, xCenter is 155 because of integer division.
            int xCenter = rectangle.X + rectangle.Width / 2;
            int yCenter = rectangle.Y + rectangle.Height / 2;
            xx = rectangle.X;
            yy = rectangle.Y;

            switch (handleNumber)
            {
                case 1:
                    xx = rectangle.X;
                    yy = rectangle.Y;
                    break;
                case 2:
                    xx = xCenter;
                    yy = rectangle.Y;
                    break;
                case 3:
                    xx = rectangle.Right;
                    yy = rectangle.Y;
                    break;
                case 4:
                    xx = rectangle.Right;
                    yy = yCenter;
                    break;
                case 5:
                    xx = rectangle.Right;
                    yy = rectangle.Bottom;
                    break;
                case 6:
                    xx = xCenter;
                    yy = rectangle.Bottom;
                    break;
                case 7:
                    xx = rectangle.X;
                    yy = rectangle.Bottom;
                    break;
                case 8:
                    xx = rectangle.X;
                    yy = yCenter;
                    break;
            }
            return new Point(xx, yy);
        }


        /// <summary>
        /// Handles are tested only for a selected object, in order 1 to 8, and the first handle
        /// containing the point wins; a point in the rectangle gives 0 and anything else gives -1.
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

        /// <summary>
        /// Rectangle.Contains includes the left and top edges and excludes the right and bottom
        /// ones.
        /// </summary>
        protected override bool PointInObject(Point point)
        {
            return (rectangle.Contains(point));
        }

        /// <summary>
        /// Matches GetHandle's layout: 1 and 5 share one diagonal, 3 and 7 the other, 2 and 6 are
        /// vertical, 4 and 8 horizontal, and any other number gets the default cursor.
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
        /// Maps each handle to the pointer coordinates it takes: X only for 4 and 8, Y only for 2
        /// and 6, both for the corners.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            Rectangle oldRectangle = Rectangle;
            int newX, newY, newWidth, newHeight;
            newX = Rectangle.Left;
            newY = Rectangle.Top;
            newWidth = Rectangle.Right;
            newHeight = Rectangle.Bottom;
            switch (handleNumber)
            {
                case 1:
                    newX = point.X;
                    newY = point.Y;

                    break;
                case 2:
                    newY = point.Y;

                    break;
                case 3:
                    newX = point.X;
                    newY = point.Y;

                    break;
                case 4:
                    newX = point.X;

                    break;
                case 5:
                    newX = point.X;
                    newY = point.Y;

                    break;
                case 6:
                    newY = point.Y;

                    break;
                case 7:
                    newX = point.X;
                    newY = point.Y;

                    break;
                case 8:
                    newX = point.X;

                    break;
            }
        }

        /// <summary>
        /// The parameter shadows the field, so this object's bounds are read through the Rectangle
        /// property.
        /// </summary>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            return Rectangle.IntersectsWith(rectangle);
        }

        /// <summary>
        /// Applies the delta only when both coordinates are positive; an object at Y 0 instead
        /// moves by +1 on each axis, and the next call applies the delta. Then it shows the
        /// position on Form1 and, when testo equals NomeCampo, writes the padded coordinates again.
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
            Form1.SetLabel6(rectangle.X + "");
            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();
            // Same four-character zero padding as the full constructor.
            StringBuilder buff = new StringBuilder();
            StringBuilder buff1 = new StringBuilder();
            for (int i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                {
                    buff.Append("0");
                }
            }
            buff.Append(rectangle.X.ToString());
            for (int h = rectangle.Y.ToString().Length; h < 4; h++)
            {
                if (rectangle.Y.ToString().Length < 4)
                {
                    buff1.Append("0");
                }
            }
            buff1.Append(rectangle.Y.ToString());
            // testo is static and must be non-null here; it is set by the full constructor or by
            // Draw, and a null value makes Equals throw NullReferenceException.
            if (testo.Equals(NomeCampo))
            {
                ctx = new CoordinateTxt();
                ctx.scrivi(testo, buff, buff1, "0000", "0000", "0000");
                buff.Remove(0, buff.Length);
                buff1.Remove(0, buff1.Length);
            }
        }

        #endregion

        #region Diagnostics Code

        /// <summary>
        /// Base state first, then the rectangle's values formatted with the invariant culture.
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

        #region Serialization Code

        public override void Normalize()
        {
            rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }

        /// <summary>
        /// The key is Rect plus the order number, such as Rect0; only the rectangle is saved, so
        /// the statics are not restored on load.
        /// </summary>
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), rectangle);
            base.SaveToStream(info, orderNumber);
        }

        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            // Reads the rectangle under the same key SaveToStream used, then lets the base load
            // its own part, in the same order as saving.
            rectangle = (Rectangle)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), typeof(Rectangle));
            base.LoadFromStream(info, orderNumber);
        }


        #endregion

        #region Utility functions

        /// <summary>
        /// Orders each coordinate pair so width and height come out non-negative: corners 50,30 and
        /// 20,90 give X 20, Y 30, width 30, height 60.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            // update the rect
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
            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// Treats the rectangle's two corners as the pair to order, so width -10 at X 40 becomes X
        /// 30 with width 10.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }

        #endregion
    }
}
