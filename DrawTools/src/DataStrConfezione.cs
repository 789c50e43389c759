/*
 * Places a text field on a drawing canvas as a box. The box position and size live in rectangle.
 * Font, scale and text live in static fields that every instance shares, so the last full
 * constructor call sets them for all. Draw picks a font from the shared altezza and tipologia,
 * outlines the box and draws Testo1 under a scale transform. GetHandle, HitTest and
 * GetHandleCursor agree on eight resize handles. Move shifts the box and, when the shared testo
 * equals NomeCampo, passes zero-padded coordinates to CoordinateTxt.scrivi, as the full
 * constructor does.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrawTools
{
   public class DataStrConfezione : DrawObject
   {
       // Nome del campo (Testo1) e della sua riga nel file di layout; le classi derivate lo cambiano.
       protected virtual string NomeCampo { get { return "DataStrConfezione"; } }

       

        /// <summary>
        /// Prefix of the serialization key: with orderNumber 3 the rectangle is stored under
        /// "Rect3", so SaveToStream and LoadFromStream must build the same string.
        /// </summary>
        private const string entryRectangle = "Rect";
        /// <summary>
        /// Static, so shared by every instance. Draw divides the text origin by grandezza (x) and
        /// grandezza1 (y) and then scales the Graphics by the same factors, so both must be
        /// non-zero.
        /// </summary>
        public static float grandezza=1;
        public static float grandezza1 = 1;
        public float width;
        public float height;
        /// <summary>
        /// Compared with NomeCampo in Move. The full constructor sets it and every Draw overwrites
        /// it with GraphicsList.selezionato; it starts null.
        /// </summary>
        public static string testo;
        public static int ff = 12;
        public static int gg = 0;
        /// <summary>
        /// In Draw, 1 selects a regular font and any other value selects bold.
        /// </summary>
        public static int tipologia = 1;
        public static double rotation = 0;
		public Rectangle rectangle;
        /// <summary>
        /// Shared height that Draw reads to pick the font size. The full constructor sets it from
        /// b, so the most recently built instance decides the font of every instance.
        /// </summary>
        public static int altezza = 0;
        public static int larghezza = 0;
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
   
        public float x=150, y=50;
   public DataStrConfezione()
		{
			// SetText first makes a 1x1 box at the origin, and the next four assignments replace
			// every field, leaving a 50x50 box at (130, 250) before Initialize runs. The shared
			// statics keep whatever values they already had.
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
        /// Position comes from x1 and y1, and size comes from a and b. a and b also set the shared
        /// larghezza and altezza.
        /// </summary>
        public DataStrConfezione(int x1,int y1,int width1,int height1,string testo5,int a,int b,float grand,float grand1,int f,int g,int tipo)
        {
            // Unlike the default constructor, this one writes every shared static, so building one
            // instance changes the font, scale and text used by all existing instances.
            rectangle.X = x1;
            rectangle.Y = y1;
            rectangle.Width = a;
            rectangle.Height = b;
            altezza = b;
            larghezza = a;
            testo = testo5;
            DataStrConfezione.tipologia = tipo;
            gg = g;
            ff = f;
            grandezza = grand;
            grandezza1 = grand1;
            System.Text.StringBuilder sbx = new System.Text.StringBuilder();
            System.Text.StringBuilder sby = new System.Text.StringBuilder();
                // Left-pads X with zeros to four characters: X = 45 gives "0045", while X = 12345
                // is appended without padding.
                for (int i = rectangle.X.ToString().Length; i < 4; i++)
                {
                    if (rectangle.X.ToString().Length < 4)
                    {
                        sbx.Append("0");
                    }
                }
                sbx.Append(rectangle.X.ToString());
                for (int i = rectangle.Y.ToString().Length; i < 4; i++)
                {
                    if (rectangle.Y.ToString().Length < 4)
                    {
                        sby.Append("0");
                    }
                }
            sby.Append(rectangle.Y.ToString());
                ctx = new CoordinateTxt();
                // NomeCampo is virtual, so a derived class's name is passed even though this call
                // runs inside the base constructor.
                ctx.scrivi(NomeCampo, sbx, sby,"0000","0000","0000");
                sbx.Remove(0,sbx.Length);
                sby.Remove(0,sby.Length);
            Initialize();
        }
		/// <summary>
		/// Works in three steps: it picks a font from the shared altezza and tipologia, outlines
		/// rectangle with a 3-pixel coral pen in unscaled coordinates, then scales the Graphics and
		/// draws Testo1 inside the box. It also copies GraphicsList.selezionato into label6 and
		/// into the shared testo, which Move later compares with NomeCampo.
		/// </summary>
		public override void Draw(Graphics g)
		{
			Pen dottedPen = new Pen(Color.White, PenWidth);
            String riprodurre = Testo1;
			Form1.label6.Text = GraphicsList.selezionato;
			DataStrConfezione.testo = GraphicsList.selezionato;
            System.Drawing.Font someFont=null;

            // Heights 15 and 32 give 12 pt, 19 and 38 give 16 pt, and 25, 50 and 75 give 20 pt.
            // Any other height leaves someFont null, so the regular 20 pt default below is used.
            switch (DataStrConfezione.altezza)
            {
                case 15: if (DataStrConfezione.tipologia == 1)
                    {
                        someFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Regular);
                    }
                    else
                    {
                        someFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 32: if (DataStrConfezione.tipologia == 1)
                    {
                        someFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Regular);
                    }
                    else
                    {
                        someFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 19: if (DataStrConfezione.tipologia == 1)
                    {
                        someFont = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Regular);
                    }
                    else
                    {
                        someFont = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 38: if (DataStrConfezione.tipologia == 1)
                    {
                        someFont = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Regular);
                    }
                    else
                    {
                        someFont = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 25: if (DataStrConfezione.tipologia == 1)
                    {
                        someFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Regular);
                    }
                    else
                    {
                        someFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 50: if (DataStrConfezione.tipologia == 1)
                    {
                        someFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Regular);
                    }
                    else
                    {
                        someFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Bold);
                    }
                    break;
                case 75: if (DataStrConfezione.tipologia == 1)
                    {
                        someFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Regular);
                    }
                    else
                    {
                        someFont = new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Bold);
                    }
                    break;
               }
            SolidBrush drawBrush=new SolidBrush(Color.Black);
            StringFormat drawFormat = null;
            x = rectangle.X;
            y = rectangle.Y;
            width = rectangle.Width;
            height = rectangle.Height;
            RectangleF drawRect = new RectangleF(x, y, width, height);
            Pen dottedPen2 = new Pen(Color.Coral, 3);
            Graphics g1 = g;
            // The origin is divided by the scale so that it lands back on the box corner after
            // ScaleTransform: with X = 130 and grandezza = 2, drawRect.X is 65 and is drawn at
            // 130. Width and height are not divided, so with a scale of 2 a 50-wide box lays text
            // out over 100 pixels.
            float maxW = drawRect.X / grandezza;
            float maxH = drawRect.Y / grandezza1;
            drawRect.X = maxW;
            drawRect.Y = maxH;
            g.DrawRectangle(dottedPen2, x, y, width, height);    
			// Every draw writes the drawn box back into the rectangle.
			SetText((int)Math.Ceiling(x), (int)Math.Ceiling(y), (int)Math.Ceiling(width), (int)Math.Ceiling(height));
            // Applied after the outline, so the rectangle is drawn unscaled and only the text is
            // scaled.
            g.ScaleTransform(grandezza, grandezza1);
            if (someFont == null)
            {
                someFont = new Font("Arial", 20);
            }
            g1.DrawString(riprodurre, someFont, drawBrush, drawRect, drawFormat);
            // g1 is the same Graphics object as g, so this clears the scale set above before any
            // later drawing on it.
            g1.ResetTransform();
	            dottedPen.Dispose();
		}

        /// <summary>
        /// Sets all four fields of rectangle. Draw passes the rounded-up box, and because those
        /// floats came from integers this leaves rectangle unchanged.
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
			get
			{
				return 8;
			}
		}

		/// <summary>
		/// Handle points run clockwise from the top-left: 1 top-left, 2 top-middle, 3 top-right, 4
		/// right-middle, 5 bottom-right, 6 bottom-middle, 7 bottom-left, 8 left-middle. Any other
		/// number returns the top-left corner. Each call also shows Testo1 and the position in form
		/// labels.
		/// </summary>
		public override Point GetHandle(int handleNumber)
		{
             Form1.label6.Text = Testo1;
             Form1.label3.Text = rectangle.X.ToString();
             Form1.label5.Text = rectangle.Y.ToString();
			int x, y;
			// Integer division rounds the centre down: X = 130 with Width = 51 gives xCenter 155.
			int xCenter = rectangle.X + rectangle.Width/2;
			int yCenter = rectangle.Y + rectangle.Height/2;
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
		/// Handles are tested before the body, and only while Selected, so a point on a handle
		/// returns its number 1 to 8 even inside the box. 0 means the body and -1 means a miss.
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
			// Rectangle.Contains excludes the right and bottom edges: a 50x50 box at (130, 250)
			// contains (179, 299) but not (180, 250).
			return rectangle.Contains(point);
		}

		/// <summary>
		/// Follows GetHandle's numbering. Opposite corners 1 and 5 share the NW-SE cursor, and 3
		/// and 7 share the NE-SW one. Edge midpoints get the matching one-axis cursor, and unknown
		/// numbers get the default.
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
		/// The parameter hides the field, so the Rectangle property here is this object's box and
		/// rectangle is the argument.
		/// </summary>
		public override bool IntersectsWith(Rectangle rectangle)
		{
			return Rectangle.IntersectsWith(rectangle);
		}

		/// <summary>
		/// Applies the delta only when both X and Y are above zero. Otherwise it moves the box one
		/// pixel right and down and ignores the delta, so a box at X = 0 goes to X = 1 and the next
		/// call moves it normally.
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
                
                rectangle.X += 1;
                rectangle.Y += 1;
            }
			// SetX and SetLabel6 both receive X; label3 and label5 then show X and Y.
			Form1.SetX(rectangle.X.ToString());
			Form1.SetLabel6(rectangle.X.ToString());
			Form1.label3.Text = rectangle.X.ToString();
			Form1.label5.Text = rectangle.Y.ToString();
            System.Text.StringBuilder sbx = new System.Text.StringBuilder();
            System.Text.StringBuilder sby = new System.Text.StringBuilder();
                for (int i = rectangle.X.ToString().Length; i < 4; i++)
                {
                    if (rectangle.X.ToString().Length < 4)
                    {
                        sbx.Append("0");
                    }
                }
                sbx.Append(rectangle.X.ToString());
                for (int i = rectangle.Y.ToString().Length; i < 4; i++)
                {
                    if (rectangle.Y.ToString().Length < 4)
                    {
                        sby.Append("0");
                    }
                }
                sby.Append(rectangle.Y.ToString());
                // Coordinates are sent only when the shared testo matches NomeCampo, and Draw sets
                // testo from the current selection. testo must be non-null here or Equals throws.
                if (DataStrConfezione.testo.Equals(NomeCampo))
                {
                    ctx = new CoordinateTxt();
                    ctx.scrivi(DataStrConfezione.testo, sbx, sby, "0000", "0000", "0000");
                    sbx.Remove(0, sbx.Length);
                    sby.Remove(0, sby.Length);
                }
          }

		/// <summary>
		/// Traces the base values first, then the four rectangle fields formatted in invariant
		/// culture.
		/// </summary>
		public override void Dump()
		{
			base.Dump();
            System.Diagnostics.Trace.WriteLine("rectangle.X = " + rectangle.X.ToString(System.Globalization.CultureInfo.InvariantCulture));
			System.Diagnostics.Trace.WriteLine("rectangle.Y = " + rectangle.Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
			System.Diagnostics.Trace.WriteLine("rectangle.Width = " + rectangle.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
			System.Diagnostics.Trace.WriteLine("rectangle.Height = " + rectangle.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		public override void Normalize()
		{
			rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
		}

        /// <summary>
        /// The rectangle is added before the base values, and LoadFromStream reads with the same
        /// key before delegating to the base.
        /// </summary>
        public override void SaveToStream(System.Runtime.Serialization.SerializationInfo info, int orderNumber)
		{
            info.AddValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), rectangle);

			base.SaveToStream(info, orderNumber);
		}

        public override void LoadFromStream(System.Runtime.Serialization.SerializationInfo info, int orderNumber)
		{
            rectangle = (Rectangle)info.GetValue(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), typeof(Rectangle));

			base.LoadFromStream(info, orderNumber);
		}
		
		// Here are some static functions to work with rectangles. 

		public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
		{
			// (x1, y1) is not necessarily upper-left, 
			// (x2, y2) is not necessarily lower-right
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
			// After the swaps x2 >= x1 and y2 >= y1, so width and height are never negative: (10,
			// 40, 2, 5) gives Rectangle(2, 5, 8, 35).
			return new Rectangle(x1, y1, x2 - x1, y2 - y1);
		}

		// Return a Rectangle from two Points.
		public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
		{
			return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
		}

		// Return a Rectangle from a Rectangle 
		// (x1, y1) is not necessarily upper-left, 
		// (x2, y2) is not necessarily lower-right
		public static Rectangle GetNormalizedRectangle(Rectangle r)
		{
			// Converts to corner form first: a box at (10, 10) with Width -4 and Height 6 gives
			// corners x 10 and 6, normalized to Rectangle(6, 10, 4, 6).
			return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
		}
	}

}
