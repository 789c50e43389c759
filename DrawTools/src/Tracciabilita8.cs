/*
 * Defines a drawable box that prints the text from Testo1 inside a blue outline, picks its font
 * from static height and type settings, and reports its position to Form1 labels and to a
 * CoordinateTxt writer. The constructor with arguments pads X and Y to four-digit strings and
 * passes them to CoordinateTxt.scrivi. Move does the same, but only when the static testo equals
 * Tracciabilita 8. Most settings are static and therefore shared by all instances, while the
 * rectangle field holds each instance's own position and size. Handle positions, hit testing,
 * cursors, normalization and serialization override DrawObject members, using eight handles
 * numbered clockwise from the top-left corner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Drawing.Design;
using System.Drawing;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using Microsoft.Win32;

namespace DrawTools {
    public class Tracciabilita8 : DrawObject {
        /// <summary>
        /// These are the X and Y scale factors used by Draw. Because they are static, every
        /// instance draws with the values passed to the most recent constructor call.
        /// </summary>
        public static float grandezza = 1.0F;
        public static float grandezza1 = 1.0F;
        public static int ff = 12;
        public static int gg = 0;
        /// <summary>
        /// In Draw, 1 selects a regular font and any other value selects bold.
        /// </summary>
        public static int tipologia = 1;
        public static double rotation = 0.0;
        /// <summary>
        /// altezza and larghezza hold the height and width of the last constructed instance, and
        /// Draw picks the font size for every instance from altezza.
        /// </summary>
        public static int altezza = 0;
        public static int larghezza = 0;
        /// <summary>
        /// Prefix of the serialization key; with orderNumber 3 the rectangle is stored under Rect3.
        /// </summary>
        private const string entryRectangle = "Rect";

        public float width;
        public float height;
        /// <summary>
        /// Static, so it holds the last value written by the constructor or by Draw, which replaces
        /// it with GraphicsList.selezionato on every paint; Move compares it before recording
        /// coordinates.
        /// </summary>
        public static string testo;
        public Rectangle rectangle;
        private CoordinateTxt ctx;

        public Rectangle Rectangle {
            get {
                return rectangle;
            }
            set {
                rectangle = value;
            }
        }

        /// <summary>
        /// Float copies of the rectangle, refreshed from it at the start of each Draw.
        /// </summary>
        public float x = 150;
        public float y = 50;

        /// <summary>
        /// Sets a 1x1 box at the origin, then replaces it with a fixed 50x50 box at (130, 250)
        /// before Initialize runs.
        /// </summary>
        public Tracciabilita8() {
            SetText(0, 0, 1, 1);
            this.rectangle.X = 130;
            this.rectangle.Y = 250;
            Console.WriteLine("X:  " + this.rectangle.X);
            Console.WriteLine("Y:  " + this.rectangle.Y);
            this.rectangle.Width = 50;
            this.rectangle.Height = 50;
            Initialize();
        }

        /// <summary>
        /// The box starts at (x1, y1) with width a and height b, and these arguments also overwrite
        /// the static settings shared by all instances.
        /// </summary>
        public Tracciabilita8(int x1, int y1, int width1, int height1, String testo5, int a, int b, float grand, float grand1, int f, int g, int tipo) {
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
            StringBuilder sb = new StringBuilder();
            StringBuilder sb1 = new StringBuilder();
            // Left-pads X with zeros to four characters. The loop runs once for each missing
            // digit, so X = 37 gives 0037, while a value of four or more characters, such as
            // 12345, gets no padding.
            for (int i = this.rectangle.X.ToString().Length; i < 4; i++) {
                if (this.rectangle.X.ToString().Length < 4) {
                    sb.Append("0");
                }
            }
            sb.Append(this.rectangle.X.ToString());
            // Y gets the same padding, so 5 becomes 0005.
            for (int j = this.rectangle.Y.ToString().Length; j < 4; j++) {
                if (this.rectangle.Y.ToString().Length < 4) {
                    sb1.Append("0");
                }
            }
            sb1.Append(this.rectangle.Y.ToString());
            ctx = new CoordinateTxt();
            // Records the padded coordinates under the fixed label Tracciabilita 8, together with
            // three constant 0000 values.
            ctx.scrivi("Tracciabilita 8", sb, sb1, "0000", "0000", "0000");
            sb.Remove(0, sb.Length);
            sb1.Remove(0, sb1.Length);
            Initialize();
        }

        public override void Draw(Graphics g) {
            // Create pen.
            Pen pen = new Pen(Color.White, PenWidth);
            String testostampa = Testo1;
            // Before drawing, the label and the static testo are both overwritten with
            // GraphicsList.selezionato, so the value Move later compares depends on the last
            // paint.
            Form1.label6.Text = GraphicsList.selezionato;
            testo = GraphicsList.selezionato;
            
                global::System.Drawing.Font newFont = null;
                // Font size follows the static altezza: 15 or 32 give 12 points, 19 or 38 give 16,
                // and 25, 50 or 75 give 20. A tipologia of 1 keeps the font regular and any other
                // value makes it bold. Any other height leaves newFont null.
                switch (altezza) {
                    case 15:
                        if (tipologia == 1) {
                            newFont = new Font("Arial", 12);
                        } else {
                            newFont = new Font("Arial", 12, FontStyle.Bold);
                        }
                        break;
                    case 32:
                        if (tipologia == 1) {
                            newFont = new Font("Arial", 12);
                        } else {
                            newFont = new Font("Arial", 12, FontStyle.Bold);
                        }
                        break;
                    case 19:
                        if (tipologia == 1) {
                            newFont = new Font("Arial", 16);
                        } else {
                            newFont = new Font("Arial", 16, FontStyle.Bold);
                        }
                        break;
                    case 38:
                        if (tipologia == 1) {
                            newFont = new Font("Arial", 16);
                        } else {
                            newFont = new Font("Arial", 16, FontStyle.Bold);
                        }
                        break;
                    case 25:
                        if (tipologia == 1) {
                            newFont = new Font("Arial", 20);
                        } else {
                            newFont = new Font("Arial", 20, FontStyle.Bold);
                        }
                        break;
                    case 50:
                        if (tipologia == 1) {
                            newFont = new Font("Arial", 20);
                        } else {
                            newFont = new Font("Arial", 20, FontStyle.Bold);
                        }
                        break;
                    case 75:
                        if (tipologia == 1) {
                            newFont = new Font("Arial", 20);
                        } else {
                            newFont = new Font("Arial", 20, FontStyle.Bold);
                        }
                        break;
                }
                SolidBrush drawBrush = new SolidBrush(Color.Black);
                StringFormat drawFormat = null;
                // Position, width and height come from this object.
                x = rectangle.X;
                y = rectangle.Y;
                width = rectangle.Width;
                height = rectangle.Height;
                // Only this text rectangle is adjusted below; the blue outline is drawn at the
                // unscaled x, y, width and height.
                RectangleF drawRect = new RectangleF(x, y, width, height);
                Pen bold_B_Pen = new Pen(Color.Blue, 3);
                Graphics gpx = g;
                // Divides the text origin by the scale factors so that ScaleTransform multiplies
                // it back to the box corner. With x = 200 and grandezza = 2, drawRect.X becomes
                // 100 and lands at 200 on screen. Width and height are not divided, so they grow
                // by the factor: a 50-wide box gets a 100-wide text area.
                float partecX = drawRect.X / grandezza;
                float partecY = drawRect.Y / grandezza1;
                drawRect.X = partecX;
                drawRect.Y = partecY;
                g.DrawRectangle(bold_B_Pen, x, y, width, height);
                // Writes the drawn box back into the rectangle on every paint, so hit testing and
                // handles follow it.
                SetText((int)Math.Ceiling(x), (int)Math.Ceiling(y), (int)Math.Ceiling(width), (int)Math.Ceiling(height));
                gpx.ScaleTransform(grandezza, grandezza1);
                // Heights not matched above fall back to regular Arial 20, whatever tipologia is.
                if (newFont == null) {
                    newFont = new Font("Arial", 20);
                }
                gpx.DrawString(testostampa, newFont, drawBrush, drawRect, drawFormat);
                // Sets the transform to identity rather than restoring any transform the caller
                // had set on g.
                gpx.ResetTransform();
            
            pen.Dispose();
        }

        /// <summary>
        /// Overwrites the whole box; the default constructor and Draw use it to store the bounds.
        /// </summary>
        protected void SetText(int x, int y, int width, int height) {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }

        /// <summary>
        /// Eight resize handles: the four corners and the four edge midpoints.
        /// </summary>
        public override int HandleCount {
            get {
                return 8;
            }
        }

        /// <summary>
        /// Each call also shows the text and the X and Y coordinates in Form1 labels. Handles run
        /// clockwise from 1 at the top-left: 2 top-middle, 3 top-right, 4 right-middle, 5
        /// bottom-right, 6 bottom-middle, 7 bottom-left, 8 left-middle. Numbers outside 1 to 8
        /// return the top-left corner.
        /// </summary>
        public override Point GetHandle(int handleNumber) {
            Form1.label6.Text = this.Testo1;
            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();
            int x, y;
            // Integer division rounds the midpoint down, so X = 10 and Width = 5 give 12.
            int xCenter = rectangle.X + rectangle.Width / 2;
            int yCenter = rectangle.Y + rectangle.Height / 2;
            x = rectangle.X;
            y = rectangle.Y;

            switch (handleNumber) {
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
        /// When the object is selected, handles 1 to 8 are checked in order and the lowest handle
        /// whose rectangle holds the point is returned. Otherwise the result is 0 inside the box
        /// and -1 outside.
        /// </summary>
        public override int HitTest(Point point) {
            if (Selected) {
                for (int n = 1; n <= HandleCount; n++) {
                    if (GetHandleRectangle(n).Contains(point)) {
                        return n;
                    }
                }
            }

            if (PointInObject(point)) {
                return 0;
            }

            return -1;
        }

        protected override bool PointInObject(Point point) {
            return rectangle.Contains(point);
        }

        /// <summary>
        /// Corners get diagonal resize cursors and edge midpoints straight ones, matching the
        /// numbering in GetHandle; other numbers get the default cursor.
        /// </summary>
        public override Cursor GetHandleCursor(int handleNumber) {
            switch (handleNumber) {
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

        public override void MoveHandleTo(Point point, int handleNumber) {
            float left = Rectangle.Left;
            float top = Rectangle.Top;
            float right = Rectangle.Right;
            float bottom = Rectangle.Bottom;

            switch (handleNumber) {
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
        /// The parameter hides the field, so this.Rectangle is needed to test this object's own
        /// box.
        /// </summary>
        public override bool IntersectsWith(Rectangle rectangle) {
            return this.Rectangle.IntersectsWith(rectangle);
        }

        /// <summary>
        /// Shifts by the delta only while both X and Y are above zero. Otherwise it ignores the
        /// delta and adds 1 to each, so from X = 0, Y = 10 a move of (-5, 3) gives (1, 11), and the
        /// box steps off the edge one pixel per call.
        /// </summary>
        public override void Move(int deltaX, int deltaY) {
            if (rectangle.X > 0 && rectangle.Y > 0) {
                rectangle.X += deltaX;
                rectangle.Y += deltaY;
            } else {
                rectangle.X = rectangle.X + 1;
                rectangle.Y = rectangle.Y + 1;
            }
            // Pushes the new coordinates to Form1 after every move, whether or not the delta was
            // applied.
            Form1.SetX(rectangle.X.ToString());
            Form1.SetLabel6(rectangle.X.ToString());
            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();
            StringBuilder sb = new StringBuilder();
            StringBuilder sb1 = new StringBuilder();
            // Pads X and Y to four characters exactly as the constructor does.
            for (int i = this.rectangle.X.ToString().Length; i < 4; i++) {
                if (this.rectangle.X.ToString().Length < 4) {
                    sb.Append("0");
                }
            }
            sb.Append(this.rectangle.X.ToString());
            for (int j = this.rectangle.Y.ToString().Length; j < 4; j++) {
                if (this.rectangle.Y.ToString().Length < 4) {
                    sb1.Append("0");
                }
            }
            sb1.Append(this.rectangle.Y.ToString());
            // Records the move only when the static testo, last set by Draw from the current
            // selection, equals Tracciabilita 8. testo must not be null here, since Equals is
            // called on it.
            if (testo.Equals("Tracciabilita 8")) {
                ctx = new CoordinateTxt();
                ctx.scrivi(testo, sb, sb1, "0000", "0000", "0000");
                sb.Remove(0, sb.Length);
                sb1.Remove(0, sb1.Length);
            }
            
        }

        public override void Dump() {
            base.Dump();

            // Invariant culture keeps the traced numbers independent of the current locale.
            Trace.WriteLine("rectangle.X = " + rectangle.X.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Y = " + rectangle.Y.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Width = " + rectangle.Width.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Height = " + rectangle.Height.ToString(CultureInfo.InvariantCulture));
        }

        public override void Normalize() {
            // Delegates to DrawRectangle's helper rather than to the overloads declared below.
            rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }

        public override void SaveToStream(SerializationInfo info, int orderNumber) {
            // The rectangle is written before the base entries, under a key built from the order
            // number; LoadFromStream must be given the same number to find it.
            info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}",
                                        entryRectangle, orderNumber), rectangle);
            base.SaveToStream(info, orderNumber);
        }

        public override void LoadFromStream(SerializationInfo info, int orderNumber) {
            rectangle = (Rectangle)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}",
                                                                entryRectangle, orderNumber), typeof(Rectangle));
            base.LoadFromStream(info, orderNumber);
        }

        /// <summary>
        /// Swaps coordinates so the result has non-negative size: corners (50, 40) and (10, 20)
        /// become a box at (10, 20) with width 40 and height 20.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2) {
            if (x2 < x1) {
                int tmp = x2;
                x2 = x1;
                x1 = tmp;
            }
            if (y2 < y1) {
                int tmp = y2;
                y2 = y1;
                y1 = tmp;
            }

            return new Rectangle(x1, y1, x2-x1, y2-y1);
        }

        public static Rectangle GetNormalizedRectangle(Point p1, Point p2) {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// Converts the box to corner points first, so a width of -30 at X = 50 gives corners 50
        /// and 20 and a normalized box at X = 20 with width 30.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(Rectangle r) {
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }
    }
}
