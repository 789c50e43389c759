/*
 * Draws a named text field inside a rectangle on the drawing area, using eight resize handles and
 * keeping its state in the coordinate file. Most settings are static: scale factors, style, the
 * height key used to pick the font, and the field name. All instances therefore share them, and
 * the most recent constructor call or Draw decides them. The parameterized constructor and Move
 * write the rectangle's top-left corner as zero-padded four-digit strings through
 * CoordinateTxt.scrivi. Draw chooses the font from altezza and tipologia, outlines the rectangle,
 * and draws the text scaled. SaveToStream and LoadFromStream persist only the rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Runtime.Serialization;
using System.Globalization;
using DrawTools;

namespace DrawTools
{
	public class Tracciabilita9: DrawObject
	{
		/// <summary>
		/// Horizontal and vertical text scale: Draw divides the position by them and then
		/// multiplies back through ScaleTransform, so the text stays at the rectangle's corner
		/// while its glyphs are scaled. For example, X=100 with grandezza=2 gives a layout X of 50,
		/// which ScaleTransform draws at 100.
		/// </summary>
		public static float grandezza = 1.0f;
		public static float grandezza1 = 1.0f;

		public static int ff=12;
		public static int gg=0;
		/// <summary>
		/// A value of 1 selects FontStyle.Regular; any other value selects Bold.
		/// </summary>
		public static int tipologia = 1;

		public static double rotation = 0.0;
		/// <summary>
		/// Holds the last constructor's b (the rectangle height) and serves as the key for the
		/// font-size switch in Draw.
		/// </summary>
		public static int altezza = 0;
		public static int larghezza = 0;

        //rettangolo che delimita il testo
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
		/// The serialization key prefix; with orderNumber 3 the rectangle is stored under "Rect3".
		/// </summary>
		private const string entryRectangle = "Rect";


		public float x = 150;
		public float y = 50;
		public float width;
		public float height;
		/// <summary>
		/// Static, so it is overwritten by each constructor and by every Draw (with
		/// GraphicsList.selezionato). Move writes coordinates only while it equals "Tracciabilita
		/// 9".
		/// </summary>
		public static String testo;
		public Rectangle rectangle;
		CoordinateTxt ctx;


		/// <summary>
		/// SetText zeroes the rectangle, and the fixed position and size then overwrite it; this
		/// constructor writes nothing to the coordinate file.
		/// </summary>
		public Tracciabilita9() : base()
		{
			this.SetText(0, 0, 1, 1);
			rectangle.X = 130;
			rectangle.Y = 250;
			System.Console.WriteLine("X:  " +rectangle.X);
			System.Console.WriteLine("Y:  "+rectangle.Y);
			rectangle.Width = 50;
			rectangle.Height = 50;
			Initialize();
		}
	
		/// <summary>
		/// The rectangle size comes from a and b, not width1 and height1; a and b are also stored
		/// in the static larghezza and altezza.
		/// </summary>
		public Tracciabilita9(int x1, int y1, int width1, int height1, String testo5, int a, int b, float grand, float grand1, int f, int g, int tipo)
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
          

			// Prepends zeros until the decimal text is four characters long; for example, X=75
			// gives "0075". Values of four or more digits are appended unchanged.
			for (int i1 = rectangle.X.ToString().Length; i1 < 4; i1++)
			{

				if ((rectangle.X.ToString().Length) < 4)
				{

					sbx.Append("0");

				}

			}
			sbx.Append(rectangle.X.ToString());
		
	
		   for (int i = rectangle.Y.ToString().Length; i < 4; i++)
			{

				if ((rectangle.Y.ToString().Length) < 4)
				{

					sby.Append("0");

				}

			}
			sby.Append(rectangle.Y.ToString());

			ctx = new CoordinateTxt();
			// The field name is fixed here regardless of testo5, and the three remaining fields
			// are always "0000".
			ctx.scrivi("Tracciabilita 9", sbx, sby, "0000", "0000", "0000");

			sbx.Remove(0, sbx.Length);
			sby.Remove(0, sby.Length);

	
			Initialize();
		}

		public override void Draw(Graphics g)
		{
			Pen pen = new Pen(Color.White, PenWidth);
			string s = Testo1;
			// Each repaint publishes the current selection name in label6; cancellaSelezione later
			// reads it from there.
			DrawTools.Form1.label6.Text = GraphicsList.selezionato;
            testo = GraphicsList.selezionato;


            Font font = null;
			
            // The height picks the font size: 15 or 32 gives 12, 19 or 38 gives 16, and 25, 50 or
            // 75 gives 20. Any other height leaves font null, and the fallback below applies.
            switch(altezza){

			case 15:if(tipologia == 1){ font = new Font("Arial",12,FontStyle.Regular);

			}else font = new Font("Arial",12,FontStyle.Bold);

			break;
			
			case 32:if(tipologia == 1){ font = new Font("Arial",12,FontStyle.Regular);
			
			}else font = new Font("Arial",12,FontStyle.Bold);break;
			
			case 19:if(tipologia == 1){ font = new Font("Arial",16,FontStyle.Regular);
			
			}else font = new Font("Arial",16, FontStyle.Bold);break;
			
			case 38:if(tipologia == 1){ font = new Font("Arial",16,FontStyle.Regular);
			
			}else font = new Font("Arial",16, FontStyle.Bold);break;
			
			case 25:if(tipologia == 1){ font = new Font("Arial",20,FontStyle.Regular);
			
			}else font = new Font("Arial",20, FontStyle.Bold);break;
			
			case 50:if(tipologia == 1){ font = new Font("Arial",20,FontStyle.Regular);
			
			}else font = new Font("Arial",20,FontStyle.Bold);break;
			
			case 75:if(tipologia == 1){ font = new Font("Arial",20,FontStyle.Regular);
			
			}else font = new Font("Arial",20, FontStyle.Bold);break;
			}

			SolidBrush brush = new SolidBrush(Color.Black);
            StringFormat format = null;
			
			x = rectangle.X;
			y = rectangle.Y;
			width = rectangle.Width;
			height = rectangle.Height;
			RectangleF layoutRectangle = new RectangleF(x, y, width, height);
			Pen pen1 = new Pen(Color.Blue, 3);
			Graphics g1 = g;
			
			float a = 0f;
			
			// Divides by the scale factors so that the ScaleTransform below maps the layout back
			// to the rectangle's on-screen corner.
			a = layoutRectangle.X/grandezza;
			
			float b = 0f;
			
			b = layoutRectangle.Y/grandezza1;
			layoutRectangle.X = a;
			
			layoutRectangle.Y = b;
			
			// The outline is drawn before the transform, so it stays in unscaled coordinates.
			g.DrawRectangle(pen1, x, y, width, height);
			
			//Setta la dimensione del testo
			
			SetText((int)System.Math.Ceiling(x),(int)System.Math.Ceiling(y),(int)System.Math.Ceiling(width),(int)System.Math.Ceiling(height));
			
			// g1 is the same object as g, so this scales every later draw until ResetTransform.
			g1.ScaleTransform(grandezza, grandezza1);
						
            // Covers any height not listed in the switch: Arial 20 in the default regular style.
            if (font == null)
            {
                font = new Font("Arial", 20);
            }
            g1.DrawString(s, font, brush, layoutRectangle, format);
			
			// Clears the whole transform, not just this scale, so objects drawn afterwards start
			// unscaled.
			g1.ResetTransform();
		
			pen.Dispose();

		}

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
		/// Each call also writes Testo1 into label6 and the X and Y coordinates into label3 and
		/// label5. Handles run clockwise from the top-left corner; for a rectangle (10,20,40,30),
		/// handle 4 is at (50,35). Any number outside 1-8 returns the top-left corner.
		/// </summary>
		public override Point GetHandle(int handleNumber)
		{

			DrawTools.Form1.label6.Text = Testo1;

			DrawTools.Form1.label3.Text = rectangle.X.ToString();
			DrawTools.Form1.label5.Text = rectangle.Y.ToString();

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
		/// Returns a handle number when the point falls on a handle, 0 inside the body, and -1
		/// otherwise. Handles are tested only while the object is selected, and they win over the
		/// body.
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
		/// Opposite handles share a cursor: corners 1 and 5 use the NW-SE arrow, and corners 3 and
		/// 7 use the NE-SW arrow.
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
			Rectangle newRect = this.Rectangle;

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

		public override bool IntersectsWith(Rectangle rectangle)
		{
			return Rectangle.IntersectsWith(rectangle);
		}

		public override void Move(int deltaX, int deltaY)
		{
			DrawTools.Form1.label3.Text = rectangle.X.ToString();
			DrawTools.Form1.label5.Text = rectangle.Y.ToString();


			// The delta is applied only while both X and Y are positive. Otherwise both are nudged
			// by +1 whatever the delta, so an object at X=0 moves to X=1, and the next move
			// applies the delta.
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

			DrawTools.Form1.SetX(rectangle.X.ToString());

			// label6 receives the X coordinate text here, not the field name.
			DrawTools.Form1.SetLabel6(rectangle.X.ToString());

			DrawTools.Form1.label3.Text = rectangle.X.ToString();
			DrawTools.Form1.label5.Text = rectangle.Y.ToString();


			StringBuilder sbx = new StringBuilder();
			StringBuilder sby = new StringBuilder();

			{
				for (int i1 = rectangle.X.ToString().Length; i1 < 4; i1++)
				{
					
					if ((rectangle.X.ToString().Length) < 4)
					{
						
						sbx.Append("0");
						
					}
					
				}
				sbx.Append(rectangle.X.ToString());


				for (int i1 = rectangle.Y.ToString().Length; i1 < 4; i1++)
				{

					if ((rectangle.Y.ToString().Length) < 4)
					{

						sby.Append("0");

					}

				}
				sby.Append(rectangle.Y.ToString());

                // Since Draw sets testo from GraphicsList.selezionato, the file is updated only
                // while that selection name equals "Tracciabilita 9".
                if (testo.Equals("Tracciabilita 9"))
                { 

				ctx = new CoordinateTxt();
				ctx.scrivi(testo, sbx, sby, "0000", "0000", "0000");
				sbx.Remove(0, sbx.Length);
				sby.Remove(0, sby.Length);
                }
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
			// Uses DrawRectangle's helper rather than the overloads defined below.
			rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
		}

		public override void SaveToStream(SerializationInfo info, int orderNumber)
		{
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), rectangle);
			base.SaveToStream(info, orderNumber);
		}

		/// <summary>
		/// Reads the same key SaveToStream wrote, and also before the base class data, so both must
		/// use the same orderNumber.
		/// </summary>
		public override void LoadFromStream(SerializationInfo info, int orderNumber)
		{
			rectangle = (Rectangle) info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), typeof (Rectangle));
			base.LoadFromStream(info, orderNumber);
		}


		/// Gets a normalized rectangle. Normalized means that the top left point has coordinates that are not greater than
		/// the coordinates of the bottom right point
		public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
		{
			// Swaps corners that are out of order; for example, (50,40) and (10,10) give
			// Rectangle(10,10,40,30).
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

		/// Gets a normalized rectangle. Normalized means that the top left point has coordinates that are not greater than
		/// the coordinates of the bottom right point
		public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
		{
			return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
		}

		public static Rectangle GetNormalizedRectangle(Rectangle r)
		{
			// A rectangle with a negative size is flipped; X=50 with Width=-20 becomes X=30 with
			// Width=20.
			return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
		}
    }
}
