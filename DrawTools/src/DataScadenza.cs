/*
 * Draws a framed shape on the DrawTools canvas containing the text "01/01/" followed by the
 * current year, which the user can select, drag and resize. The constructors set the rectangle and
 * a group of static settings (height code, weight, scale factors). Every instance then reads these
 * in Draw, so the most recently constructed object decides the font and scale for all of them.
 * Draw rebuilds the box from the rectangle, paints it, and writes it back through SetText.
 * GetHandle, HitTest and the GetNormalizedRectangle overloads work from that same rectangle. The
 * coordinate constructor and Move also pass the position, zero-padded to four digits, to
 * CoordinateTxt.scrivi under the NomeCampo name.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using DocToolkit;

using System.Diagnostics;
using System.Globalization;
using Microsoft.Win32;


namespace DrawTools
{
	/// <summary>
	/// Derived classes can override NomeCampo, which changes both the name passed to
	/// CoordinateTxt.scrivi and the value Move compares the static testo against.
	/// </summary>
	public class DataScadenza : DrawObject
	{
		// Nome del campo (Testo1) e della sua riga nel file di layout; le classi derivate lo cambiano.
		protected virtual string NomeCampo { get { return "Data Scadenza"; } }

	    // entries in a serialization file
	    private const string entryRectangle = "Rect";		// bounding rectangle

	    // properties
        public Rectangle Rectangle
        {
            // Reads and writes the same rectangle field that is also public, so both routes see
            // one value; IntersectsWith uses this property to reach the field past a parameter of
            // the same name.
            get { return rectangle; }
            set { rectangle = value; }
        }  
        /// <summary>
        /// These settings are static, so one value is shared by every DataScadenza. grandezza and
        /// grandezza1 divide the text origin and then scale the Graphics in Draw, and the defaults
        /// of 1 leave the text unscaled.
        /// </summary>
        public static float grandezza = 1;
        public static float grandezza1 = 1;
        public static int ff = 12;
        public static int gg = 0;
        /// <summary>
        /// In Draw, 1 selects a regular font and any other value selects bold.
        /// </summary>
        public static int tipologia = 1;

        public static double rotation =0;
        /// <summary>
        /// altezza holds the b argument of the constructor, and Draw matches it against fixed codes
        /// to pick the font size.
        /// </summary>
        public static int altezza = 0;
        public static int larghezza = 0;
        /// <summary>
        /// Float copies of the rectangle, refreshed at the start of each Draw; the 150 and 50
        /// starting values are replaced before anything is drawn with them.
        /// </summary>
        public float x=150;
        public float y=50;
        public float width;
        public float height;
     
        /// <summary>
        /// Shared across all instances. Draw overwrites it with the selection name from
        /// GraphicsList, and Move writes coordinates only when it matches NomeCampo.
        /// </summary>
        public static string testo;
        public  Rectangle rectangle;
        CoordinateTxt ctx;
        /// <summary>
        /// sDate and datevalue round-trip the current time through its culture-formatted string;
        /// only the year is kept, in yy, which Draw shows after 01/01/.
        /// </summary>
        private string sDate;
        private DateTime datevalue;
        private string dy;
        private string mn;
        private string yy;

        
       
		// constructors
		public DataScadenza() 
		{
			// Starts with a 1×1 box at the origin, which the next lines replace with a 50×50 box
			// at (130, 250).
			SetText(0, 0, 1, 1);
            rectangle.X = 130;
            rectangle.Y = 250;
            Console.WriteLine("X:  " + rectangle.X);
            Console.WriteLine("Y:  " + rectangle.Y);
            rectangle.Width = 50;
            rectangle.Height = 50;
            Initialize();
//prendiamo la data di sistema
            sDate = DateTime.Now.ToString();
            //Prendiamo il valore della data e la convertiamo in data
            datevalue = (Convert.ToDateTime(sDate));
            
            yy = datevalue.Year.ToString();
        
		}

        public DataScadenza(int x1, //X
                                int y1, //Y
                                int width1, //width
                                int height1, //height
                                String testo5,
                                int a,
                                int b,
                                float grand,
                                float grand1,
                                int f,
                                int g,
                                int tipo
                                )
		{			        
            
            // Width and height are taken from a and b; b also becomes the static altezza that
            // picks the font in Draw.
            rectangle.X = x1;
            rectangle.Y = y1;
            rectangle.Width = a;
            rectangle.Height = b;

            altezza = b;
            larghezza = a;
            // These assignments change the static settings for every existing DataScadenza, so
            // shapes already placed redraw with the new font and scale.
            testo = testo5;

            tipologia = tipo;
            gg = g;
            ff = f;

            grandezza = grand;
            grandezza1 = grand1;


            System.Text.StringBuilder rett = new System.Text.StringBuilder();
            StringBuilder rett1 = new StringBuilder();

            int i;
            // Left-pads X with zeros to four characters: X = 75 gives 0075, while 12345 stays as
            // it is because the loop starts at its length of 5.
            for (i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                {

                    rett.Append("0");
                }

            }
            rett.Append(rectangle.X.ToString());
            int j;
            // Y gets the same padding, e.g. 250 becomes 0250.
            for (j = rectangle.Y.ToString().Length; j < 4; j++)
            {
                if (rectangle.Y.ToString().Length < 4)
                {

                    rett1.Append("0");
                }

            }
            rett1.Append(rectangle.Y.ToString());

            // The field name, the padded X and Y, and three 0000 strings are passed to
            // CoordinateTxt.scrivi.
            ctx = new CoordinateTxt();
            ctx.scrivi(NomeCampo, rett, rett1, "0000", "0000", "0000");
            rett.Remove(0, rett.Length);
            rett1.Remove(0, rett1.Length);//cancello l'append precedente


            Initialize();
		}

		/// <summary>
		/// Each call repaints from the current rectangle and the static settings, then writes the
		/// drawn box back into rectangle, so drawing also fixes the area used by HitTest and
		/// GetHandle.
		/// </summary>
		public override void Draw(Graphics g)
		{
			Pen p = new Pen (Color.White, PenWidth);
            String rett2 = Testo1;
            // Copies the selection name from GraphicsList into the label and into the static
            // testo, which Move later compares with NomeCampo.
            Form1.label6.Text = GraphicsList.selezionato;
            testo = GraphicsList.selezionato;
            Font myfont = null;
           
            // The height code picks the point size: 15 or 32 give 12, 19 or 38 give 16, and 25, 50
            // or 75 give 20. A tipologia of 1 keeps the font regular and anything else makes it
            // bold. Any other code leaves myfont null for the fallback below.
            switch (altezza)
            {
                case 15:
                    if (tipologia == 1)
                    {
                        myfont = new Font("Arial", 12);
                    }
                    else
                    {
                        myfont = new Font("Arial", 12, FontStyle.Bold);
                    }
                    break;
                case 32:
                    if (tipologia == 1)
                    {
                        myfont = new Font("Arial", 12);
                    }
                    else
                    {
                        myfont = new Font("Arial", 12, FontStyle.Bold);
                    }
                    break;
                case 19:
                    if (tipologia == 1)
                    {
                        myfont = new Font("Arial", 16);
                    }
                    else
                    {
                        myfont = new Font("Arial", 16, FontStyle.Bold);
                    }
                    break;
                case 38:
                    if (tipologia == 1)
                    {
                        myfont = new Font("Arial", 16);
                    }
                    else
                    {
                        myfont = new Font("Arial", 16, FontStyle.Bold);
                    }
                    break;
                case 25:
                    if (tipologia == 1)
                    {
                        myfont = new Font("Arial", 20);
                    }
                    else
                    {
                        myfont = new Font("Arial", 20, FontStyle.Bold);
                    }
                    break;
                case 50:
                    if (tipologia == 1)
                    {
                        myfont = new Font("Arial", 20);
                    }
                    else
                    {
                        myfont = new Font("Arial", 20, FontStyle.Bold);
                    }
                    break;
                case 75:
                    if (tipologia == 1)
                    {
                        myfont = new Font("Arial", 20);
                    }
                    else
                    {
                        myfont = new Font("Arial", 20, FontStyle.Bold);
                    }
                    break;
            }

            SolidBrush drawBrush1 = new SolidBrush(Color.Black);
            System.Drawing.StringFormat drawFormat1 = null;

            x = rectangle.X;
            y = rectangle.Y;
            // Width and height come from this instance's rectangle.
            width = rectangle.Width;
            height = rectangle.Height;

            //prendiamo la data di sistema
            sDate = DateTime.Now.ToString(); 
            //Prendiamo il valore della data e la convertiamo in data
            datevalue = (Convert.ToDateTime(sDate));
            
            // The year is read again at every paint, so the text follows the clock across a year
            // change without rebuilding the shape.
            yy = datevalue.Year.ToString();

            RectangleF drawRect = new RectangleF(x, y, width, height);
            Pen framePen = new Pen(Color.YellowGreen, 3);

            Graphics gph = g;

            
         // The origin is divided by the scale factors because ScaleTransform below multiplies it
         // back. With X = 130 and grandezza = 2, the text is placed at 65 and lands at 130 on
         // screen, while the font is drawn twice as large. Width and height are not divided, so
         // the layout box grows with the scale.
         float   xx = drawRect.X/grandezza;
         float   yy1 = drawRect.Y/grandezza1;

            drawRect.X = xx;
            drawRect.Y = yy1;
           
            // The frame is drawn before the transform is applied, so it stays in unscaled
            // coordinates.
            g.DrawRectangle(framePen,x,y,width,height); 
            // Writes the drawn box back into rectangle, with Ceiling rounding any fraction up.
            // This ties hit-testing and handles to the drawn width and height.
            SetText((int)(Math.Ceiling(x)), (int)(Math.Ceiling(y)), (int)(Math.Ceiling(width)), (int)(Math.Ceiling(height)));

            gph.ScaleTransform(grandezza, grandezza1);
            // Heights not listed in the switch fall back to regular Arial 20, whatever tipologia
            // is.
            if (myfont == null)
                myfont = new Font("Arial", 20);
            // The text is clipped to drawRect, and the null StringFormat gives the default layout.
            gph.DrawString("01/01/"+yy, myfont, drawBrush1, drawRect, drawFormat1);
            // Resetting stops the scale from carrying over to shapes drawn after this one on the
            // same Graphics.
            gph.ResetTransform();
            p.Dispose();
		}

		/// <summary>
		/// Used by the default constructor and after each Draw to set the box that hit tests and
		/// handles rely on.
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

		//
		// Return a point that represents the location of one of the 8 resizing handles
		// on this graphic object. The point is used for hittesting etc..
		//
		public override Point GetHandle(int handleNumber)
		{
            // Besides returning a point, each call refreshes Form1 labels with the text and the
            // current X and Y, so the labels track the shape whenever its handles are queried.
            Form1.label6.Text = Testo1;

            int x;
            int y;

            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();
            // Midpoints use integer division: X = 130 and Width = 51 give xCenter = 155.
            int xCenter = rectangle.X + rectangle.Width / 2;
			int yCenter = rectangle.Y + rectangle.Height / 2;
			x = rectangle.X;
			y = rectangle.Y;

			// Handles run clockwise from the top-left: 1 top-left, 2 top middle, 3 top-right, 4
			// right middle, 5 bottom-right, 6 bottom middle, 7 bottom-left, 8 left middle. Any
			// other number returns the top-left corner.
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

			return new Point (x, y);
		}

		//
		// Hit test.
		// Return value: -1 - no hit
		//                0 - hit anywhere
		//                > 1 - handle number
		//
		public override int HitTest(Point point)
		{
			// Handles are tested only when the shape is selected, and before the body, so a click
			// on a handle inside the rectangle returns the handle number rather than 0.
			if (Selected)
			{
				for (int i = 1; i <= HandleCount; i ++)
				{
					if (GetHandleRectangle (i).Contains(point))
						return i;
				}
			}
			if (PointInObject (point))
				return 0;

			return -1;
		}

		protected override bool PointInObject(Point point)
		{
			// Rectangle.Contains treats the right and bottom edges as outside: with X = 130 and
			// Width = 50, a point at x = 180 misses.
			return rectangle.Contains(point);
		}

		//
		// Get a cursor for the handle.
		//
		public override Cursor GetHandleCursor(int handleNumber)
		{
			// Opposite handles share a cursor: corners 1 and 5 get the NW-SE arrow, 3 and 7 the
			// NE-SW arrow, 2 and 6 the vertical one, and 4 and 8 the horizontal one.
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
		// Move the handle at the specified point to the new point
		//
		public override void MoveHandleTo(Point point, int handleNumber)
		{
			int left = Rectangle.Left;
			int top = Rectangle.Top;
			int right = Rectangle.Right;
			int bottom = Rectangle.Bottom;
			// The handle number picks which edges take the point's coordinates, using the same
			// numbering as GetHandle.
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

		//
		// Test whether the object intersects a rectangle
		//
		public override bool IntersectsWith(Rectangle rectangle)
		{
			// The parameter hides the field here, so the Rectangle property is what reaches this
			// shape's own box.
			return (Rectangle.IntersectsWith(rectangle));
		}

        public override void Move(int deltaX, int deltaY)
        {
            // A shift is applied only while both X and Y are above 0. Otherwise the deltas are
            // ignored and each coordinate steps up by 1, so a shape at (0, 40) goes to (1, 41) on
            // the next move whatever the drag.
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
            // The new position is pushed into Form1's fields and labels on every move.
            Form1.SetX(rectangle.X.ToString());
            Form1.SetLabel6(rectangle.X.ToString());
            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();
            StringBuilder rett = new StringBuilder();
            StringBuilder rett1 = new StringBuilder();
            int i;
            for (i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                {

                    rett.Append("0");
                }

            }
            rett.Append(rectangle.X.ToString());
            int j;
            for (j = rectangle.Y.ToString().Length; j < 4; j++)
            {
                if (rectangle.Y.ToString().Length < 4)
                {

                    rett1.Append("0");
                }

            }
            rett1.Append(rectangle.Y.ToString());
            // Coordinates go to CoordinateTxt.scrivi only when the static testo, set from the
            // selection name in Draw, equals NomeCampo. X and Y are padded to four digits as in
            // the constructor.
            if (testo.Equals(NomeCampo))
            {
                ctx = new CoordinateTxt();
                ctx.scrivi(testo, rett, rett1, "0000", "0000", "0000");
                rett.Remove(0, rett.Length);
                rett1.Remove(0, rett1.Length);//cancello l'append precedente
            }


        }

		public override void Dump()
		{
			// Base values are traced first, then this rectangle, using invariant culture so the
			// numbers read the same in any locale.
			base.Dump ();
			System.Diagnostics.Trace.WriteLine ("rectangle.X = " + rectangle.X.ToString (System.Globalization.CultureInfo.InvariantCulture));
			System.Diagnostics.Trace.WriteLine ("rectangle.Y = " + rectangle.Y.ToString (System.Globalization.CultureInfo.InvariantCulture));
			System.Diagnostics.Trace.WriteLine ("rectangle.Width = " + rectangle.Width.ToString (System.Globalization.CultureInfo.InvariantCulture));
			System.Diagnostics.Trace.WriteLine ("rectangle.Height = " + rectangle.Height.ToString (System.Globalization.CultureInfo.InvariantCulture));
		}

    
		public override void Normalize()
		{
			// Turns a negative width or height into a positive one covering the same area, e.g. X
			// = 100 with Width = -20 becomes X = 80 with Width = 20.
			rectangle = GetNormalizedRectangle (rectangle);
		}

		public override void SaveToStream(SerializationInfo info, int orderNumber)
		{
			// The key is Rect plus the order number, e.g. Rect3 when orderNumber is 3.
			// LoadFromStream builds the same key, and both methods handle their own entry before
			// calling the base.
			info.AddValue (String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), rectangle);
			base.SaveToStream (info, orderNumber);
		}

		public override void LoadFromStream(SerializationInfo info, int orderNumber)
		{
			rectangle = (Rectangle) info.GetValue (String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), typeof(Rectangle));
			base.LoadFromStream (info, orderNumber);
		}

		//
		// Return a normalized rectangle given two points
		//
		public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
		{
			// Swaps coordinates so the first point is the top-left: (10, 20) and (4, 5) give
			// Rectangle(4, 5, 6, 15).
			int temp;
			if (x2 < x1)
			{
				temp = x2;
				x2 = x1;
				x1 = temp;
			}
			if (y2 < y1)
			{
				temp = y2;
				y2 = y1;
				y1 = temp;
			}

			return new Rectangle (x1, y1, x2-x1, y2-y1);
		}

		//
		// Return a normalized rectangle given two points
		//
		public static Rectangle GetNormalizedRectangle (Point p1, Point p2)
		{
			return GetNormalizedRectangle (p1.X, p1.Y, p2.X, p2.Y);
		}

		//
		// Return a normalized rectangle given a rectangle that might have
		// a negative width and/or height
		//
		public static Rectangle GetNormalizedRectangle(Rectangle r)
		{
			// Adding width and height turns the rectangle into its two corners so the point
			// overload can order them.
			return GetNormalizedRectangle (r.X, r.Y, r.X + r.Width, r.Y + r.Height);
		}
	}
}
