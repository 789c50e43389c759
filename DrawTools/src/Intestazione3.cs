/*
 * Implements a text-box drawing object for the third header line. It keeps one Rectangle, which
 * Draw frames in orange and fills with the label text, scaled by the static grandezza factors.
 * GetHandle, HitTest and GetHandleCursor expose that rectangle as eight resize handles. Font
 * height, type, scale and text are static, so every instance draws with the values from the most
 * recent constructor call. The parameterised constructor and Move zero-pad X and Y to four digits
 * and pass them to CoordinateTxt.scrivi, and Move also pushes the new position into Form1's
 * labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;


namespace DrawTools
{
	//
	// Oggetto di tipo Intestazione
    // Intestazione Riga 3
	//
	public class Intestazione3 : DrawObject
	{
        /// <summary>
        /// Horizontal text scale. Draw divides the layout X by it and then scales the Graphics by
        /// it, so the text starts at the box corner while its glyphs grow; a value of 0 makes that
        /// division give infinity.
        /// </summary>
        public static float grandezza = (float)1.0;
        /// <summary>
        /// Vertical counterpart of grandezza, applied to Y in the same way.
        /// </summary>
        public static float grandezza1 = (float)1.0;
		/// <summary>
		/// Position and size of the box, shared by drawing, hit testing, handles and serialization.
		/// </summary>
		public Rectangle rectangle;
		/// <summary>
		/// Prefix of the serialization key; with order number 3 the key becomes "Rect3".
		/// </summary>
		private const string entryRectangle = "Rect";

		//
		// Returns the rectangle boundaries.
		//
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


        public static int ff = 12;
        public static int gg = 0;
        /// <summary>
        /// Style selector read in Draw: 1 gives regular Arial, any other value gives bold.
        /// </summary>
        public static int tipologia = 1;
        /// <summary>
        /// Working copies of the box geometry, overwritten from rectangle on every Draw.
        /// </summary>
        public float x = 150;
        public float y = 50;
        public static double rotation = 0;
        /// <summary>
        /// Box height as passed to the constructor; Draw picks the font size from it, and only 15,
        /// 19, 25, 32, 38, 50 or 75 avoid the fallback font.
        /// </summary>
        public static int altezza = 0;
        public static int larghezza = 0;
        public float width;
        public float height;
        /// <summary>
        /// Label text; Draw replaces it with GraphicsList.selezionato, and Move compares it to
        /// decide whether to rewrite coordinates.
        /// </summary>
        public static string testo;
        private CoordinateTxt ctx;

        //
        // Imposto le coordinate iniziali
        //
        public Intestazione3()
        {
            //inizializza stringa
            SetText(0, 0, 1, 1);
            // These replace what SetText just stored, so a default object starts at (130, 250)
            // with a 50 by 50 box.
            this.rectangle.X = 130;
            this.rectangle.Y = 250;
            Console.WriteLine("X:  " + this.rectangle.X);
            Console.WriteLine("Y:  " + this.rectangle.Y);
            this.rectangle.Width = 50;
            this.rectangle.Height = 50;
            Initialize();
        }

        /** costruttore che passa oggetto al tool */
        public Intestazione3(int x1, int y1, int width1, int height1, string testo5, int a, int b, float grand, float grand1, int f, int g, int tipo)
        {
            //inizializza stringa
            this.rectangle.X = x1;
            this.rectangle.Y = y1;
            // Width and height come from a and b, and the same values go to the static larghezza
            // and altezza that Draw reads for every instance.
            this.rectangle.Width = a;
            this.rectangle.Height = b;
            altezza = b;
            larghezza = a;
            testo = testo5;
            tipologia = tipo;
            gg = g;
            ff = f;
            grandezza = grand;
            grandezza1 = grand1;

            StringBuilder x2 = new StringBuilder();
            StringBuilder y2 = new StringBuilder();
            int t1, t2;
            // Left-pads X with zeros to four characters: X = 75 has length 2, so the loop runs for
            // 2 and 3 and gives "0075"; four or more digits pass unchanged, and -5 gives "00-5".
            for (t1 = rectangle.X.ToString().Length; t1 < 4; t1++)
            {
                if (rectangle.X.ToString().Length < 4)
                {
                    x2.Append("0");
                }
            }
            x2.Append(rectangle.X.ToString());
            // Same padding for Y, so Y = 250 becomes "0250".
            for (t2 = rectangle.Y.ToString().Length; t2 < 4; t2++)
            {
                if (rectangle.Y.ToString().Length < 4)
                {
                    y2.Append("0");
                }
            }
            y2.Append(rectangle.Y.ToString());
            //scrivo coordinate dell'ogg in base al tipo
            ctx = new CoordinateTxt();
            // Records the padded position under the "Intestazione Linea 3" label, with "0000" for
            // the three remaining values.
            ctx.scrivi("Intestazione Linea 3", x2, y2, "0000", "0000", "0000");
            x2.Remove(0, x2.Length);
            y2.Remove(0, y2.Length);
            //inizializza stringa
            Initialize();
        }


		//
		// Give the object the chance to render itself on the given Graphics object.
		//
		public override void Draw(Graphics g)
		{

            Pen p = new Pen(Color.White, (float)(PenWidth));

            String text1 = this.Testo1;
            // Each repaint copies the current selection name into label6 and into the static
            // testo, which Move later compares.
            Form1.label6.Text = GraphicsList.selezionato;
            testo = GraphicsList.selezionato;
            Font font = null;
            //dimensioni font bold
            switch (altezza)
            {
                case 15:
                    if (tipologia == 1)
                    {
                        font = new Font("Arial", 12);
                    }
                    else
                    {
                        font = new Font("Arial", 12, FontStyle.Bold);
                    }
                    break;
                case 32:
                    if (tipologia == 1)
                    {
                        font = new Font("Arial", 12);
                    }
                    else
                    {
                        font = new Font("Arial", 12, FontStyle.Bold);
                    }
                    break;
                case 19:
                    if (tipologia == 1)
                    {
                        font = new Font("Arial", 16);
                    }
                    else
                    {
                        font = new Font("Arial", 16, FontStyle.Bold);
                    }
                    break;
                case 38:
                    if (tipologia == 1)
                    {
                        font = new Font("Arial", 16);
                    }
                    else
                    {
                        font = new Font("Arial", 16, FontStyle.Bold);
                    }
                    break;
                case 25:
                    if (tipologia == 1)
                    {
                        font = new Font("Arial", 20);
                    }
                    else
                    {
                        font = new Font("Arial", 20, FontStyle.Bold);
                    }
                    break;
                case 50:
                    if (tipologia == 1)
                    {
                        font = new Font("Arial", 20);
                    }
                    else
                    {
                        font = new Font("Arial", 20, FontStyle.Bold);
                    }
                    break;
                case 75:
                    if (tipologia == 1)
                    {
                        font = new Font("Arial", 20);
                    }
                    else
                    {
                        font = new Font("Arial", 20, FontStyle.Bold);
                    }
                    break;
            }

            SolidBrush brush = new SolidBrush(Color.Black);
            StringFormat format = null;

            //
            // Dimension 
            //
            x = this.rectangle.X;
            y = this.rectangle.Y;
            // The box size comes from this rectangle.
            width = rectangle.Width;
            height = rectangle.Height;
            // The layout box starts as the rectangle itself, in device units.
            RectangleF layoutRect = new RectangleF(x, y, width, height);
            // create pen
            Pen framePen = new Pen(Color.Orange, 3);
            // Instantiate Graphic class with passed GDI+ Graphics object
            Graphics drawingGraphics = g;

            // X and Y are divided by the scale so that ScaleTransform multiplies them back: with X
            // = 130 and grandezza = 2, layout X is 65 and lands at 130 on screen. Width and height
            // are not divided, so the text area grows by the factor.
            float x1 = layoutRect.X / grandezza;
            float y1 = layoutRect.Y / grandezza1;

            layoutRect.X = x1;
            layoutRect.Y = y1;

            // draw bounding rectangle
            g.DrawRectangle(framePen, x, y, width, height);
            // This writes the drawn box back into rectangle.
            SetText((int)Math.Ceiling((double)x), (int)Math.Ceiling((double)y), (int)Math.Ceiling((double)width), (int)Math.Ceiling((double)height));

            // scale X and Y for display
            drawingGraphics.ScaleTransform(grandezza, grandezza1);

            // Fallback for heights outside the switch: regular Arial 20, even when tipologia asks
            // for bold.
            if (font == null)
                font = new Font("Arial", 20);

            // draw text
            drawingGraphics.DrawString(text1, font, brush, layoutRect, format);

            // reset transform matrix
            drawingGraphics.ResetTransform();

            p.Dispose();


        }


        /// <summary>
        /// Overwrites all four rectangle fields; the default constructor and Draw use it.
        /// </summary>
        protected void SetText(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }

		//
		// Return the the number of handles.
		//
		public override int HandleCount
		{
			get
			{
				// Eight handles: four corners and four edge midpoints.
				return 8;
            }
		}

		//
		// Returns the point for the corresponding handle.
		//
		public override Point GetHandle(int handleNumber)
		{

            // Every handle query also refreshes label6 and the X and Y labels on Form1 with this
            // object's text and position.
            Form1.label6.Text = Testo1;

            Form1.label3.Text = this.rectangle.X.ToString();
            Form1.label5.Text = this.rectangle.Y.ToString();

			int x, y; 
			// Midpoints use integer division, so a width of 51 puts the middle at X + 25.
			int xCenter = this.rectangle.X + this.rectangle.Width/2;
			int yCenter = this.rectangle.Y + this.rectangle.Height/2;
			x = this.rectangle.X;
			y = this.rectangle.Y;

			// Handles run clockwise from the top-left: 1 top-left, 2 top-middle, 3 top-right, 4
			// right-middle, 5 bottom-right, 6 bottom-middle, 7 bottom-left, 8 left-middle. Any
			// other number keeps the top-left corner set above.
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

		//
		// Hit test.
		// Return value: -1 - no hit
		//                0 - hit anywhere
		//                > 1 - handle number
		//
		public override int HitTest(Point point)
		{
			// Handles are tested only on a selected object and before the body, so a click on a
			// handle inside the box reports the handle number rather than 0.
			if (this.Selected)
			{
				for (int i = 1; i <= HandleCount; i++)
				{
					if (GetHandleRectangle(i).Contains(point))
						return i;
				}
			}

			// Rectangle.Contains excludes the right and bottom edges, so a point exactly on them
			// is not a hit.
			if (PointInObject(point))
				return 0;

			return -1;
		}

		//
		// Test whether the given point contains by this object.
		//
		protected override bool PointInObject(Point point)
		{
			return this.rectangle.Contains(point);
		}

		//
		// Gets the cursor for the given handle.
		//
		public override Cursor GetHandleCursor(int handleNumber)
		{
			// Opposite handles share a cursor: the corners get the two diagonal arrows, and the
			// edge midpoints get vertical or horizontal arrows.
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

		//
		// Move the handle
		//
		public override void MoveHandleTo(Point point, int handleNumber)
		{
			int left = Rectangle.Left;
			int top = Rectangle.Top;
			int right = Rectangle.Right;
			int bottom = Rectangle.Bottom;

			// Each handle number picks which edges take the point's coordinates; handle 1 changes
			// none of them.
			switch (handleNumber)
			{
				case 1:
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

		//
		// Returns TRUE if the object intersects with the given rectangle.
		//
		public override bool IntersectsWith(Rectangle rectangle)
		{
			// The property returns the current rectangle, because the parameter hides the field of
			// the same name.
			return Rectangle.IntersectsWith(rectangle);
		}

		//
		// Traslate the rectangle
		//
		public override void Move(int deltaX, int deltaY)
		{
            // Moves by the delta only while both X and Y are positive. Otherwise the box is nudged
            // one pixel right and down, so an object at X = 0 goes to 1 and follows the mouse from
            // the next move on.
            if (this.rectangle.X > 0 && this.rectangle.Y > 0)
            {
                this.rectangle.X += deltaX;
                this.rectangle.Y += deltaY;
            }
            else
            {
                this.rectangle.X = this.rectangle.X + 1;
                this.rectangle.Y = this.rectangle.Y + 1;
            }
            //questo setter serve per modificare il campo X dell'interfaccia di setup degli oggetti dopo che è stato spostato
            Form1.SetX(this.rectangle.X.ToString());
            Form1.SetLabel6(this.rectangle.X.ToString());

            Form1.label3.Text = this.rectangle.X.ToString();
            Form1.label5.Text = this.rectangle.Y.ToString();

            StringBuilder x1 = new StringBuilder();
            StringBuilder y1 = new StringBuilder();
            int a, b;
            // Same four-digit zero padding as in the constructor.
            for (a = rectangle.X.ToString().Length; a < 4; a++)
            {
                if (rectangle.X.ToString().Length < 4)
                {
                    x1.Append("0");
                }
            }
            x1.Append(rectangle.X.ToString());
            for (b = rectangle.Y.ToString().Length; b < 4; b++)
            {
                if (rectangle.Y.ToString().Length < 4)
                {
                    y1.Append("0");
                }
            }
            y1.Append(rectangle.Y.ToString());

            //riscrivo coordinate quando sposto l'oggetto subito l'interfaccia di setup
            if (testo.Equals("Intestazione Linea 3"))
            {
                // Coordinates are rewritten only when the static testo, last set by Draw from the
                // selection, names this header line.
                ctx = new CoordinateTxt();
                ctx.scrivi(testo, x1, y1, "0000", "0000", "0000");
                x1.Remove(0, x1.Length);
                y1.Remove(0, y1.Length);
            }
            
        }
		//
		// Dump the rectangle data.
		//
		public override void Dump() 
		{
			// Writes the base data first, then the rectangle in invariant culture, so the trace
			// reads the same under any locale.
			base.Dump();
			Trace.WriteLine("rectangle.X = " + 
				this.rectangle.X.ToString((IFormatProvider)CultureInfo.InvariantCulture));
			Trace.WriteLine("rectangle.Y = " + 
				this.rectangle.Y.ToString((IFormatProvider)CultureInfo.InvariantCulture));
			Trace.WriteLine("rectangle.Width = " +
				this.rectangle.Width.ToString((IFormatProvider)CultureInfo.InvariantCulture));
			Trace.WriteLine("rectangle.Height = " +
				this.rectangle.Height.ToString((IFormatProvider)CultureInfo.InvariantCulture));
		}

		//
		// Normalize the rectangle.
		//
		public override void Normalize()
		{
			// The pointer tool calls this when a resize ends; it replaces the box with what
			// DrawRectangle.GetNormalizedRectangle returns.
			rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
		}

		public override void SaveToStream(SerializationInfo info, int orderNumber)
		{
			// Stores the rectangle under "Rect" plus the order number, before the base data;
			// LoadFromStream must receive the same number to find it.
			info.AddValue(
				string.Format(CultureInfo.InvariantCulture, 
				"{0}{1}", entryRectangle, orderNumber), rectangle);

			base.SaveToStream(info, orderNumber);
		}

		public override void LoadFromStream(SerializationInfo info, int orderNumber)
		{
			// Reads the rectangle back under the same key; a missing key makes
			// SerializationInfo.GetValue throw.
			rectangle = (Rectangle)info.GetValue(
				string.Format(CultureInfo.InvariantCulture, 
				"{0}{1}", entryRectangle, orderNumber), typeof(Rectangle));

			base.LoadFromStream(info, orderNumber);
		}

		//
		// Returns a normalized rectangle bounded by the given two points.
		//
		public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
		{
			// Swaps coordinates so the result has non-negative width and height: the points (10,
			// 20) and (4, 5) give a rectangle at (4, 5) sized 6 by 15.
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

			return new Rectangle(x1, y1, x2-x1, y2-y1);
		}

		//
		// Returns a normalized rectangle bounded by the given two points.
		//
		public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
		{
			return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
		}

		//
		// Returns a normalized rectangle using the given rectangle.
		//
		public static Rectangle GetNormalizedRectangle(Rectangle r)
		{
			// Converts to corner points first, so X = 10 with Width = -6 spans 4 to 10 and yields
			// X 4, Width 6.
			return GetNormalizedRectangle(r.X, r.Y, r.X+r.Width, r.Y+r.Height);
		}

	}
}
