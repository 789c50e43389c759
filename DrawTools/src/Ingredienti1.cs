/*
 * A movable, resizable text field on the label canvas, drawn as a dark gray box with its text
 * inside. Font family, bold flag, font size and the two scale factors are static fields. Every
 * call to the parameterised constructor therefore replaces them for all instances, including
 * derived classes, and each Draw reads them. The position goes to CoordinateTxt.scrivi as two
 * zero-padded strings, once at construction and again on each Move while the selected name equals
 * NomeCampo. Bounds are stored in a SerializationInfo under a key built from the order number.
 */
namespace DrawTools {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Text;
	using System.Runtime.Serialization;
	using System.Diagnostics;
	using System.Globalization;

	/// <summary>
	/// Label field for the first line of ingredients.
	/// </summary>
	public class Ingredienti1 : DrawObject
	{
		// Nome del campo (Testo1) e della sua riga nel file di layout; le classi derivate lo cambiano.
		protected virtual string NomeCampo { get { return "Ingredienti Linea 1"; } }

        public static int diff = 116;
        /// <summary>
        /// These are shared by all instances. tipologia 1 picks the Terminus fonts and any other
        /// value picks monos, gg equal to 1 picks the bold face, ff is the font size, and grandezza
        /// and grandezza1 are the horizontal and vertical scale used in Draw.
        /// </summary>
        public static float grandezza = 1.0f;
        public static float grandezza1 = 1.0f;
        public static int ff = 12;
        public static int gg = 0;
        public static int tipologia = 1;
        public static double rotation = 0.0;
        public static int altezza = 0;
        public static int larghezza = 0;
        public float width;
		public float height;
		/// <summary>
		/// Because this is static, Move sees the selected name that the most recent Draw of any
		/// instance stored.
		/// </summary>
		public static string testo;

		const string entryRectangle = "Rect";

		/// <summary>
		/// Gets or sets the Rectangle object that describes the bounds
		/// of the field.
		/// </summary>
		public Rectangle rectangle;

		private CoordinateTxt ctx;

		public Rectangle Rectangle	{
			get { return rectangle; }
			set { rectangle = value; }

		}

		/// <summary>
		/// These are overwritten from the rectangle on every Draw, so the initial values last only
		/// until the first paint.
		/// </summary>
		public float x = 150f;
		public float y = 50f;

		/// <summary>
		/// Construct a rectangle using default values.
		/// </summary>
		public Ingredienti1() {
			// SetText first sets 0,0,1,1 and the lines below then replace all four values. A
			// default field therefore starts at (130, 250), 50 by 50, and writes no coordinates.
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
		/// The box's Width and Height come from a and b, which are also kept in the static
		/// larghezza and altezza. Calling NomeCampo here runs a derived override before that
		/// class's constructor body, which works only because the property returns a constant.
		/// </summary>
		public Ingredienti1(int x1, int y1, int width1, int height1, string testo5, int a, int b, float grand, float grand1, int f, int g, int tipo) {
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
            StringBuilder sb2 = new StringBuilder();
            // Left-pads X with zeros to four characters: X = 45 gives "0045" and 1234 stays
            // "1234", while a five-digit value is appended unpadded. The inner test is always true
            // while the loop runs.
            for (int i1 = rectangle.X.ToString().Length; i1 < 4; i1++)
            {
                if (rectangle.X.ToString().Length < 4)
                {
                    sb.Append("0");
                }
            }
            sb.Append(rectangle.X.ToString());
            for (int i = rectangle.Y.ToString().Length; i < 4; i++)
            {
                if (rectangle.Y.ToString().Length < 4)
                {
                    sb2.Append("0");
                }
            }
            sb2.Append(rectangle.Y.ToString());

            ctx = new CoordinateTxt();
            ctx.scrivi(NomeCampo, sb, sb2, "0000", "0000", "0000");
            sb.Remove(0, sb.Length);
            sb2.Remove(0, sb2.Length);
            
            Initialize();
		}


		/// <summary>
		/// Draw the field text inside its bounding rectangle.
		/// </summary>
		/// <param name="g"> The device context to draw to.</param> 
		public override void Draw (Graphics g) { 
			Pen p = new Pen(Color.White, PenWidth);
            // The text drawn is Testo1. GraphicsList.selezionato only updates label6 and the
            // static testo.
            string rr = Testo1;
            Form1.label6.Text = GraphicsList.selezionato;
            testo = GraphicsList.selezionato;
            Font newFont1 = null;
            if (tipologia == 1) {
                if (gg == 1) {
                    newFont1 = new System.Drawing.Font("TerminusBold", ff, FontStyle.Bold);
                }
                else {
                    newFont1 = new System.Drawing.Font("Terminus", ff);
                }
            }
            else {
                if (gg == 1) {
                    newFont1 = new System.Drawing.Font("monosb", ff, FontStyle.Bold);
                }
                else {
                    newFont1 = new System.Drawing.Font("monos", ff);
                }
            }
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            StringFormat drawFormat = null;
            x = (float)rectangle.X;
            y = (float)rectangle.Y;

            
            // The drawn size comes from the rectangle's own Width and Height.
            width = rectangle.Width;
            height = rectangle.Height;
            RectangleF drawRect = new RectangleF(x, y, width, height);

            Pen myPen = new Pen(Color.DarkGray, 3);
            Graphics g1 = g;
            // The origin is divided by the scale factors because ScaleTransform multiplies it
            // back. With X = 200 and grandezza = 2, drawRect.X becomes 100, so the text starts at
            // 200 on screen, at the box's left edge.
            float aux1 = drawRect.X / grandezza;
            float aux2 = drawRect.Y / grandezza1;
            drawRect.X = aux1;
            drawRect.Y = aux2;

            // The box is drawn before the transform is applied, so it stays at unscaled size and
            // only the text is scaled.
            g.DrawRectangle(myPen, x, y, width, height);
            // This rewrites the bounds from the drawn size, so hit testing follows the box after every
            // paint.
            SetText((int)Math.Ceiling(x), (int)Math.Ceiling(y), (int)Math.Ceiling(width),
                (int)Math.Ceiling(height));

	        g1.ScaleTransform(grandezza, grandezza1);
            g1.DrawString(rr, newFont1, blackBrush, drawRect, drawFormat);
            // g1 is the same Graphics as g, so resetting here keeps this field's scaling off
            // everything drawn afterwards.
            g1.ResetTransform();

		    p.Dispose();

		}

		protected void SetText(int x, int y, int width, int height) {
			rectangle.X = x;
			rectangle.Y = y;
			rectangle.Width = width;
			rectangle.Height = height;
		}

	


		/// <summary>
		/// Implement the HandleCount abstract property
		/// </summary>
		public override int HandleCount {
			get { return 8; }
		}

		/// <summary>
		/// Implement the GetHandle abstract method.
		/// </summary>
		/// <param name="handleNumber"></param>
		/// <returns></returns>
		public override Point GetHandle(int handleNumber) {
			// Every handle query shows Testo1 in label6 as a side effect, including the queries
			// HitTest makes.
			Form1.label6.Text = Testo1;

            int x, y;
			int xCenter = rectangle.X + rectangle.Width/2;
			int yCenter = rectangle.Y + rectangle.Height/2;
			x = rectangle.X;
			y = rectangle.Y;
			// Handles run clockwise from the top-left corner, with odd numbers at corners and even
			// numbers at edge midpoints. For a box at (100, 50) sized 40 by 20, handle 4 is (140,
			// 60) and handle 6 is (120, 70), and any other number returns the top-left corner.
			switch (handleNumber) {
				case 1: x = rectangle.X; y = rectangle.Y; break;
				case 2: x = xCenter; y = rectangle.Y; break;
				case 3: x = rectangle.Right; y = rectangle.Y; break;
				case 4: x = rectangle.Right; y = yCenter; break;
				case 5: x = rectangle.Right; y = rectangle.Bottom; break;
				case 6: x = xCenter; y = rectangle.Bottom; break;
				case 7: x = rectangle.X; y = rectangle.Bottom; break;
				case 8: x = rectangle.X; y = yCenter; break;
			}
			return new Point(x, y);
		}

		/// <summary>
		/// Hit test.
		/// Return value: -1 - no hit
		///		0 - hit anywhere
		///		> 1 - handle number
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public override int HitTest(Point point) {
			if (Selected) {
				for (int i = 1 ; i <= HandleCount; i++) {
					/* if the mouse point is on a handle then return the 
						handle number.
					*/
					
					if (GetHandleRectangle(i).Contains(point))
						return i;

				}
			}

			// see if the point is contained within the rectangle.

			if (PointInObject(point))
				return 0;

			// Finally, return -1 indicating even the rectangle wasn't hit.

			return -1; // No hit.
	
		}

		protected override bool PointInObject(Point point) {
			return rectangle.Contains(point);
		}

		public override Cursor GetHandleCursor(int handleNumber) { //Le da el aspecto de las flechitas.
			// Opposite handles share a cursor. 1 and 5 get the NW-SE arrow, 3 and 7 get NE-SW, 2
			// and 6 get vertical, and 4 and 8 get horizontal; numbers outside 1 to 8 get the
			// default cursor.
			switch(handleNumber) {
				case 1: return Cursors.SizeNWSE;
				case 2: return Cursors.SizeNS;
				case 3: return Cursors.SizeNESW;
				case 4: return Cursors.SizeWE;
				case 5: return Cursors.SizeNWSE;
				case 6: return Cursors.SizeNS;
				case 7: return Cursors.SizeNESW;
				case 8: return Cursors.SizeWE;
				default: return Cursors.Default;
			}
		}
		
		public override void MoveHandleTo(Point point, int handleNumber)
		{
			int left = Rectangle.Left;
			int top = Rectangle.Top;
			int right = Rectangle.Right;
			int bottom = Rectangle.Bottom;
			switch(handleNumber)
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

		public override bool IntersectsWith(Rectangle rectangle)	{
			return Rectangle.IntersectsWith(rectangle);
		}


/// <summary>
/// Aquí se mueven los campos que tienen que ser Ingredienti.
/// </summary>
/// <param name="deltaX"></param>
/// <param name="deltaY"></param>        
public override void Move(int deltaX, int deltaY) {

         // The delta is applied only while both X and Y are above zero. A field with X or Y of 0
         // or less is instead nudged one pixel on each axis per call, whatever the delta, so it
         // creeps back into positive coordinates.
         if (rectangle.X > 0 && rectangle.Y > 0) {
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
            StringBuilder sb = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();
            // This uses the same four-character zero padding as the constructor, so Y = 7 gives
            // "0007".
            for (int i = rectangle.X.ToString().Length; i < 4; i++) {
                if (rectangle.X.ToString().Length < 4) {
                    sb.Append("0");
                }
            }
            sb.Append(rectangle.X.ToString());
            for (int i = rectangle.Y.ToString().Length; i < 4; i++) {
                if (rectangle.Y.ToString().Length < 4) {
                    sb2.Append("0");
                }
            }
            sb2.Append(rectangle.Y.ToString());
            // Coordinates are written only when the static testo equals this class's NomeCampo, so
            // dragging while another name is selected updates the labels but not the coordinates.
            // testo must be non-null here, and it is set by Draw or the parameterised constructor.
            if (testo.Equals(NomeCampo)) {
                ctx = new CoordinateTxt();
                ctx.scrivi(testo, sb, sb2, "0000", "0000", "0000");
                sb.Remove(0, sb.Length);
                sb2.Remove(0, sb2.Length);
            }
            }

        public override void Dump()
		{
			base.Dump ();

			Trace.WriteLine("rectangle.X = " + rectangle.X.ToString(CultureInfo.InvariantCulture));
			Trace.WriteLine("rectangle.Y = " + rectangle.Y.ToString(CultureInfo.InvariantCulture));
			Trace.WriteLine("rectangle.Width = " + rectangle.Width.ToString(CultureInfo.InvariantCulture));
			Trace.WriteLine("rectangle.Height = " + rectangle.Height.ToString(CultureInfo.InvariantCulture));
		}

		public override void Normalize() {
			// This uses DrawRectangle's helper, not the static overloads below, to give the
			// rectangle non-negative width and height.
			rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
		}

		public override void SaveToStream(SerializationInfo info, int orderNumber)
		{
			// The key is "Rect" followed by the order number, such as "Rect3". LoadFromStream must
			// be called with the same order number to find it.
			info.AddValue(
				string.Format(CultureInfo.InvariantCulture, 
					"{0}{1}", 
					entryRectangle, 
					orderNumber),
				rectangle);  

			base.SaveToStream (info, orderNumber);
		}


		public override void LoadFromStream(SerializationInfo info, int orderNumber)
		{
			rectangle = (Rectangle)
				info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", 
				entryRectangle, orderNumber), typeof(Rectangle));  

			base.LoadFromStream (info, orderNumber);
		}

		/// <summary>
		/// Swaps coordinates so the first corner is the top-left one: corners (10, 20) and (4, 5)
		/// give X 4, Y 5, width 6 and height 15.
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

		public static Rectangle GetNormalizedRectangle(Rectangle r) {
			// Converts the rectangle into its two corners, so a negative width or height comes
			// back positive.
			return GetNormalizedRectangle(r.X, r.Y, r.X+r.Width, r.Y+r.Height);
		}
	}
}
