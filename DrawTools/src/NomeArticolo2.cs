/*
 * Places an article-name text box on the drawing canvas: a constructor sets it up, and it is drawn
 * as a blue frame around the object's Testo1 text, hit-tested against eight resize handles and
 * moved by deltas. Sizing and style values are static, so the last instance built with the full
 * constructor sets them for all. That constructor and Move write the top-left corner as
 * zero-padded four-digit strings to a CoordinateTxt under the field name. Move writes only when
 * testo, which Draw copies from GraphicsList.selezionato, matches that name. The rectangle is
 * serialized under "Rect" plus the order number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.Globalization;

namespace DrawTools
{
	/// <summary>
	/// Second article name field that can be drawn on to a DrawArea.
	/// </summary>
	[Serializable]
	public class NomeArticolo2 : DrawObject
	{
		// Nome del campo (Testo1) e della sua riga nel file di layout; le classi derivate lo cambiano.
		protected virtual string NomeCampo { get { return "Nome Articolo 2"; } }

		/// <summary>
		/// Prefix of the serialization key: with order number 3 the rectangle is stored as "Rect3".
		/// </summary>
		private const string entryRectangle = "Rect";

		//spessori,larghezze
		public float width;
		public float height;

		/// <summary>
		/// Shared by all instances. The full constructor sets it, each Draw overwrites it with
		/// GraphicsList.selezionato, and Move compares it with NomeCampo, so it must be non-null by
		/// then.
		/// </summary>
		public static String testo;
		/// <summary>
		/// Horizontal and vertical text scale factors. Draw divides the layout origin by them and
		/// then scales the Graphics by them, so the text grows while its corner stays on the box.
		/// </summary>
		public static float grandezza = 1f,grandezza1=1f;
		public static int ff = 12;
		public static int gg = 0;
		/// <summary>
		/// A value of 1 draws regular Arial and any other value draws it bold, except under the
		/// fallback font in Draw.
		/// </summary>
		public static int tipologia=1;
		
		// The rectangle used this the drawn object
		public Rectangle rectangle;

		public Rectangle Rectangle
		{
			get { return rectangle; }
			set { rectangle = value; }
		}
		/// <summary>
		/// Holds the height b from the last full constructor. Draw maps it to a font size, and only
		/// the heights listed there match.
		/// </summary>
		public static int altezza = 0;
		public static int larghezza = 0;
		/// <summary>
		/// Replaced by a new CoordinateTxt before each coordinate write.
		/// </summary>
		private CoordinateTxt ctx;
		/// <summary>
		/// Starting values only; Draw copies the rectangle's corner and size into these fields on
		/// every paint.
		/// </summary>
		public float x = 150, y = 50;

		/// <summary>
		/// Builds a 50 by 50 box at (130, 250) without touching the shared statics, so testo keeps
		/// whatever an earlier instance or Draw left in it.
		/// </summary>
		public NomeArticolo2()
		{
			this.SetText(0, 0, 1, 1);
			rectangle.X = 130;
			rectangle.Y = 250;
			Console.WriteLine("X:  " + rectangle.X);
			Console.WriteLine("Y:  " + rectangle.Y);
			rectangle.Width = 50;
			rectangle.Height = 50;
			this.Initialize();
		}
		
		/// <summary>
		/// Takes the corner from x1 and y1 and the size from a and b. It then stores b, a, the
		/// text, the style and the scales in the shared statics, replacing them for every instance.
		/// </summary>
		public NomeArticolo2(int x1, int y1,int width1,int height1,String testo5,int a,int b,float grand,float grand1,int f,int g,int tipo)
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
			StringBuilder sby = new StringBuilder();

			// Left-pads X with zeros to four characters, so X = 45 gives "0045". A value such as
			// 12345 is appended unpadded because the loop does not run.
			for (int x = rectangle.X.ToString().Length; x < 4; x++)
			{
				if (rectangle.X.ToString().Length < 4)
				{
					sbx.Append("0");

				}
			}
			sbx.Append(rectangle.X.ToString());

			// Same padding for Y, so 7 becomes "0007".
			for (int x2 = rectangle.Y.ToString().Length; x2 < 4; x2++)
			{
				if (rectangle.Y.ToString().Length < 4)
				{
					sby.Append("0");

				}
			}
			sby.Append(rectangle.Y.ToString());

			ctx = new CoordinateTxt();
			// Writes under NomeCampo unconditionally, with "0000" for the three remaining values;
			// Move checks testo first instead.
			ctx.scrivi(NomeCampo, sbx, sby, "0000", "0000", "0000");
			sbx.Remove(0, sbx.Length);
			sby.Remove(0, sby.Length);
			this.Initialize();
		}

		/// <summary>
		/// Besides painting, it refreshes label6 and testo from GraphicsList.selezionato, and Move
		/// later compares that copy with NomeCampo.
		/// </summary>
		public override void Draw(Graphics g)
		{
			System.Drawing.Pen whitePen = new System.Drawing.Pen(Color.White, PenWidth);
			String text = this.Testo1;
			Form1.label6.Text = GraphicsList.selezionato;
			testo = GraphicsList.selezionato;
			Font font = null;
			// Font size follows the shared height: 15 or 32 give 12 pt, 19 or 38 give 16 pt, and
			// 25, 50 or 75 give 20 pt. Any other height leaves font null for the fallback below.
			switch (altezza)
			{
				case 15:
					if(tipologia==1)
						font = new Font("Arial", 12);
					else
						font = new Font("Arial", 12, FontStyle.Bold);
					break;
				case 32:
					if (tipologia == 1)
						font = new Font("Arial", 12);
					else
						font = new Font("Arial", 12, FontStyle.Bold);
					break;
				case 19:
					if (tipologia == 1)
						font = new Font("Arial", 16);
					else
						font = new Font("Arial", 16, FontStyle.Bold);
					break;
				case 38:
					if (tipologia == 1)
						font = new Font("Arial", 16);
					else
						font = new Font("Arial", 16, FontStyle.Bold);
					break;
				case 25:
					if (tipologia == 1)
						font = new Font("Arial", 20);
					else
						font = new Font("Arial", 20, FontStyle.Bold);
					break;
				case 50:
					if (tipologia == 1)
						font = new Font("Arial", 20);
					else
						font = new Font("Arial", 20, FontStyle.Bold);
					break;
				case 75:
					if (tipologia == 1)
						font = new Font("Arial", 20);
					else
						font = new Font("Arial", 20, FontStyle.Bold);
					break;
		

			}
			SolidBrush drawBrush = new SolidBrush(Color.Black);
			StringFormat drawFormat = null;
			
			x =  rectangle.X;
			y =  rectangle.Y;
			width = rectangle.Width;
			height= rectangle.Height;

			RectangleF layoutRect = new RectangleF(x, y, width, height);
			
			Pen rectanglePen = new Pen(Color.Blue, 3);

			Graphics gx = g;

			// The origin is divided because ScaleTransform multiplies it back. For example, X =
			// 200 with grandezza 2 becomes 100 and is drawn at 200, while the width and height
			// come out doubled.
			layoutRect.X = layoutRect.X / grandezza;
			layoutRect.Y = layoutRect.Y / grandezza1;

			g.DrawRectangle(rectanglePen, x, y, width, height);
			
			// Each paint writes the drawn box back into the rectangle, so hit testing follows it.
			SetText((int)Math.Ceiling(x), (int)Math.Ceiling(y), (int)Math.Ceiling(width), (int)Math.Ceiling(height));
			
            // gx is the same object as g, so the scale applies to the caller's Graphics until
            // ResetTransform sets it back to identity.
            gx.ScaleTransform(grandezza, grandezza1);

            // Covers heights missing from the switch; the fallback is regular 20 pt whatever
            // tipologia holds.
            if (font == null)
            {
                font = new Font("Arial", 20);
            }
            gx.DrawString(text, font, drawBrush, layoutRect, drawFormat);
			gx.ResetTransform();
			whitePen.Dispose();
			
		}
		/// <summary>
		/// Set the Text-objects text and rectangle.
		/// </summary>
		/// <param name="x">X coord of left upper corner</param>
		/// <param name="y">Y coord of left upper corner</param>
		/// <param name="width"></param>
		/// <param name="height"></param>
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
		/// 
		/// </summary>
		/// <param name="handleNumber">The 1-based handle number</param>
		/// <returns></returns>
		public override Point GetHandle(int handleNumber)
		{
			// Each call also shows the text and corner in the form labels, so they follow
			// whichever object last had its handles queried.
			Form1.label6.Text = this.Testo1;
			Form1.label3.Text = rectangle.X.ToString();
			Form1.label5.Text = rectangle.Y.ToString();

			int x, y;
			int xCenter = rectangle.X + rectangle.Width / 2; 
			int yCenter = rectangle.Y + rectangle.Height / 2; 
			x = rectangle.X;
			y = rectangle.Y;
	
			// Handles run clockwise from the top-left: odd numbers are corners and even numbers
			// are edge midpoints. For a box (100, 40, 60, 20), handle 4 is (160, 50). Any other
			// number returns the top-left corner.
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
		/// Returns the handle number when the object is selected and the point lies on a handle, 0
		/// inside the box, and -1 elsewhere. Handles are tested first, so a handle wins over the
		/// body.
		/// </summary>
		public override int HitTest(Point point)
		{
			if (Selected)
			{
				for (int n = 1; n <= HandleCount; n++)
				{
					if (GetHandleRectangle(n).Contains(point))
						return n;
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
		/// Opposite handles share a cursor: 1 and 5 get NW-SE, 3 and 7 get NE-SW, 2 and 6 get
		/// vertical, and 4 and 8 get horizontal.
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
		
		}

		/// <summary>
		/// The parameter hides the field named rectangle, so the object's own box is reached
		/// through the Rectangle property.
		/// </summary>
		public override bool IntersectsWith(Rectangle rectangle)
		{
			return Rectangle.IntersectsWith(rectangle);
		}

		/// <summary>
		/// When X or Y is zero or negative, the deltas are ignored and the box steps one unit right
		/// and down instead. It therefore moves freely only while both coordinates are positive.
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
			
			
			// Both SetX and SetLabel6 receive the X value.
			Form1.SetX(rectangle.X.ToString());
			Form1.SetLabel6(rectangle.X.ToString());


			Form1.label3.Text = rectangle.X.ToString();
			Form1.label5.Text = rectangle.Y.ToString();

			StringBuilder sbx = new StringBuilder();
			StringBuilder sby = new StringBuilder();

			// Same four-digit zero padding as in the constructor.
			for (int x = rectangle.X.ToString().Length; x < 4; x++)
			{
				if (rectangle.X.ToString().Length < 4)
				{
					sbx.Append("0");

				}
			}
			sbx.Append(rectangle.X.ToString());

			for (int x1 = rectangle.Y.ToString().Length; x1 < 4; x1++)
			{
				if (rectangle.Y.ToString().Length < 4)
				{
					sby.Append("0");

				}
			}
			sby.Append(rectangle.Y.ToString());




			// The write happens only when the last Draw left the selected name equal to this
			// field's name.
			if (testo.Equals(NomeCampo))
			{

				ctx = new CoordinateTxt();
				ctx.scrivi(testo, sbx, sby, "0000", "0000", "0000");
				sbx.Remove(0, sbx.Length);
				sby.Remove(0, sby.Length);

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

		/// <summary>
		/// Uses DrawRectangle's helper rather than the static overloads of this class.
		/// </summary>
		public override void Normalize()
		{
			// To simplify the handling of rectangles we normalize them ans store them normalized.
			
			rectangle = DrawRectangle.GetNormalizedRectangle(this.rectangle);
			
			// RULE: Always store a normalized rectangle.
		}

		/// <summary>
		/// Stores the rectangle under "Rect" plus the order number before the base data, and
		/// LoadFromStream reads the same key back.
		/// </summary>
		public override void SaveToStream(SerializationInfo info, int orderNumber)
		{
			info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", NomeArticolo2.entryRectangle, orderNumber), rectangle);
		
			base.SaveToStream(info, orderNumber);
		}

		public override void LoadFromStream(SerializationInfo info, int orderNumber)
		{
			this.rectangle = (Rectangle)info.GetValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", NomeArticolo2.entryRectangle, orderNumber), typeof(Rectangle));

			base.LoadFromStream(info, orderNumber);
		}
		/// <summary>
		/// Normalize a difined area via two points.
		/// </summary>
		/// <param name="x1">Lower value measured in cordinate units</param>
		/// <param name="y1"></param>
		/// <param name="x2">Higher value measured in cordinate units</param>
		/// <param name="y2"></param>
		/// <returns></returns>
		public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
		{
			// Swaps coordinates so the width and height are never negative: (50, 80, 10, 20)
			// becomes Rectangle(10, 20, 40, 60).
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
			// Turns the box into its two corners first, so (100, 100, -30, -20) becomes (70, 80,
			// 30, 20).
			return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
		}
	}
}
