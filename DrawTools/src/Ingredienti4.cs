#region Using directives

using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;


using System.Text;

using System.Collections.Generic;

using System.Runtime.Serialization;



using System.Globalization;

#endregion

namespace DrawTools
{
	/// <summary>Text field for the fourth ingredients line.</summary>
	public class Ingredienti4 : DrawObject
	{
		// Nome del campo (Testo1) e della sua riga nel file di layout; le classi derivate lo cambiano.
		protected virtual string NomeCampo { get { return "Ingredienti Linea 4"; } }

		private const string entryRectangle = "Rect";

		/// <summary>
		/// Hit testing, handles, moving and saving all use this rectangle. Draw overwrites its
		/// width and height with the shared larghezza and altezza.
		/// </summary>
		public Rectangle rectangle;
		private CoordinateTxt ctx;
		public float x = 150.0f;
		public float y = 50.0f;
		public float width;
		public float height;
		/// <summary>
		/// These statics are shared by every Ingredienti4. Each call to the full constructor
		/// replaces them for all instances, and Draw reads them for every instance.
		/// </summary>
		public static string testo;
		/// <summary>
		/// grandezza scales X and grandezza1 scales Y in Draw's ScaleTransform. Both must be
		/// non-zero because Draw divides by them.
		/// </summary>
		public static float grandezza=1;
		public static float grandezza1=1;
		/// <summary>
		/// ff is the font size. gg equal to 1 picks the bold face. tipologia equal to 1 picks the
		/// Terminus family; any other value picks the monos family.
		/// </summary>
		public static int ff=12;
		public static int gg=0;
		public static int tipologia = 1;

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
		/// Ends at 130,250 with size 50x50. The shared statics keep whatever an earlier instance
		/// set.
		/// </summary>
		public Ingredienti4()
		{
			SetText(0,0, 1, 1);
			rectangle.X = 130;
			rectangle.Y = 250;
			Console.WriteLine("X:  "+ rectangle.X);
            Console.WriteLine("Y:  " + rectangle.Y);
			rectangle.Width = 50;
			rectangle.Height = 50;
			
		
           
            Initialize();
		}
      

        public static double rotation = 0;
        public static int altezza = 0;
        public static int larghezza = 0;


        /// <summary>
        /// a and b set the size and also the shared larghezza and altezza.
        /// </summary>
        public Ingredienti4(int x1, int y1, int width1, int height1,string testo5,int a,int b,float grand,float grand1,int f,int g,int tipo)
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
			grandezza=grand;
			grandezza1=grand1;
 			
			
                        
						// Left-pads each coordinate to four characters: 7 becomes "0007" and 123
						// becomes "0123". Values with four or more digits are left as they are.
						StringBuilder  xcoord = new StringBuilder();
			StringBuilder  ycoord = new StringBuilder();
			if (rectangle.X.ToString().Length<4) xcoord.Append("0");
			if (rectangle.X.ToString().Length<3) xcoord.Append("0");
			if (rectangle.X.ToString().Length<2) xcoord.Append("0");
			if (rectangle.X.ToString().Length<1) xcoord.Append("0");
			xcoord.Append(rectangle.X.ToString());
			if (rectangle.Y.ToString().Length<4) ycoord.Append("0");
			if (rectangle.Y.ToString().Length<3) ycoord.Append("0");
			if (rectangle.Y.ToString().Length<2) ycoord.Append("0");
			if (rectangle.Y.ToString().Length<1) ycoord.Append("0");
			ycoord.Append(rectangle.Y.ToString());
			
			// Records the starting position as padded X and Y strings under this line's name.
			ctx = new CoordinateTxt();
		
			ctx.scrivi( NomeCampo,xcoord,ycoord,"0000","0000","0000");
			xcoord.Remove(0,xcoord.Length);
			ycoord.Remove(0,ycoord.Length);
			Initialize();
		}

		/// <summary>Draw the rectangle on the specified graphics surface.</summary>
		public override void Draw(Graphics g)
		{

            Pen Pen = new Pen(Color.White,PenWidth);
		
			// The drawn text comes from Testo1. testo is replaced by the current selection on
			// every paint, and Move later compares it with this line's name.
			Form1.label6.Text = GraphicsList.selezionato;
			testo=GraphicsList.selezionato;
			Font font=null;
			
			
			if(tipologia==1){
				
				if(gg==1){
					font= new Font("TerminusBold",ff, FontStyle.Bold);
					

				}else{
					font= new Font("Terminus",ff); 
					

				}
				
				
			}else{
				
				if(gg==1){
					font= new Font("monosb",ff, FontStyle.Bold);
					
				}else{
					font= new Font("monos",ff); 
					
				}
				
			}
			SolidBrush drawBrush = new SolidBrush(System.Drawing.Color.Black);
			StringFormat drawFormat = null;
			
			
			
			// Position and size come from this instance.
			x=rectangle.X;
			y=rectangle.Y;
			width = rectangle.Width;
			height= rectangle.Height;
			RectangleF drawRect = new RectangleF(x,y,width,height);
		

           
			Pen pen = new Pen(Color.DarkGray,3);

			Graphics gfx = g;

				// Divides by the scale because ScaleTransform multiplies it back. With X=200 and
				// grandezza=2 this gives 100, which lands at 200 on screen. Width and height are
				// not divided, so the text box grows with the scale.
				drawRect.X = drawRect.X/grandezza;
                drawRect.Y = drawRect.Y / grandezza1;

			// The frame is drawn before the transform, so its position and pen width are not
			// scaled.
			g.DrawRectangle(pen, x,  y, width, height);
			// The rectangle adopts the drawn size, so handles and hit tests follow the drawn box.
			SetText((int)Math.Ceiling(x),(int)Math.Ceiling(y),(int)Math.Ceiling(width),(int)Math.Ceiling(height));
			
			gfx.ScaleTransform(grandezza,grandezza1);
			gfx.DrawString(Testo1,font,drawBrush,drawRect,drawFormat);
			// Resets so later drawing on the same Graphics is not scaled.
			gfx.ResetTransform();
			Pen.Dispose();
			pen.Dispose();
			drawBrush.Dispose();
			font.Dispose();
			
		}
		protected void SetText(int x, int y, int width, int height)
		{
			rectangle.X= x;
			rectangle.Y= y;
			rectangle.Width= width;
			rectangle.Height=height;
		}
		/// <summary>Read-only.  Number of handles in the handles array.</summary>
		public override int HandleCount
		{
			get
			{
				return 8;
			}
		}

		/// <summary>Return the specified handle as a point.</summary>
		public override Point GetHandle(int handleNumber)
		{
			// Showing the text on a form label is a side effect of every handle query.
			Form1.label6.Text = Testo1;
			int x;
			int y;
				int xCenter = rectangle.X + rectangle.Width/2;
			int yCenter = rectangle.Y + rectangle.Height/2;
			x = rectangle.X;
			y = rectangle.Y;
			// Handles 1 to 8 run clockwise from the top-left corner. Any other number returns the
			// top-left corner.
			switch(handleNumber)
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

		/// <summary>Test to see if the point is on the object.</summary>
		public override int HitTest(Point point)
		{
			// Handles are tested before the body, so a click on a handle inside the rectangle
			// returns the handle number.
			if(Selected)
			{
				for(int i = 1; i <= HandleCount; i++)
				{
					if(GetHandleRectangle(i).Contains(point))
						return i;
				}
			}
			// 0 means the body was hit; -1 means a miss.
			if(PointInObject(point))
				return 0; 
			return -1;
		}

		/// <summary>Test whether the object intersects with the point.</summary>
		protected override bool PointInObject(Point point)
		{
			return (rectangle.Contains(point));
		}

		/// <summary>
		/// Return a cursor to be used when the mouse is over a handle.
		/// The cursor shape depends on which handle the mouse is over.
		/// </summary>
		public override Cursor GetHandleCursor(int handleNumber)
		{
			// Corner handles get diagonal cursors and edge handles get straight ones, matching the
			// GetHandle layout.
			switch(handleNumber)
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
		/// Move the specified handle to a new point.
		/// </summary>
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

		/// <summary>Determine whether the rectangle intersects with this object.</summary>
		public override bool IntersectsWith(Rectangle rectangle)
		{
			return (Rectangle.IntersectsWith(rectangle));
		}

         /// <summary>Modifica valore della X-Y.</summary>      
		public override void Move(int deltaX, int deltaY) 
		{
			// If X or Y is zero or negative, the delta is ignored and both move by +1. Each call
			// nudges the object one pixel back toward positive space.
			if(rectangle.X >0 && rectangle.Y >0 )
			{
				rectangle.X	+=deltaX;
				rectangle.Y	+=deltaY;
			}
			else
			{
				rectangle.X = rectangle.X +1;
				rectangle.Y = rectangle.Y +1;
			}
			// Mirrors the new position into the form's labels.
			Form1.SetX(rectangle.X.ToString());
			Form1.SetLabel6(rectangle.X.ToString());
			Form1.label3.Text = rectangle.X.ToString();
			Form1.label5.Text=rectangle.Y.ToString();
			StringBuilder  xcoord = new StringBuilder();
			StringBuilder  ycoord = new StringBuilder();
			if (rectangle.X.ToString().Length<4) xcoord.Append("0");
			if (rectangle.X.ToString().Length<3) xcoord.Append("0");
			if (rectangle.X.ToString().Length<2) xcoord.Append("0");
			if (rectangle.X.ToString().Length<1) xcoord.Append("0");
			xcoord.Append(rectangle.X.ToString());
			if (rectangle.Y.ToString().Length<4) ycoord.Append("0");
			if (rectangle.Y.ToString().Length<3) ycoord.Append("0");
			if (rectangle.Y.ToString().Length<2) ycoord.Append("0");
			if (rectangle.Y.ToString().Length<1) ycoord.Append("0");
			ycoord.Append(rectangle.Y.ToString());
			
			
			
			// The position is recorded only when testo, as last set by Draw or the constructor,
			// equals this line's name. testo must be non-null here.
			if (testo.Equals(NomeCampo))
				{
					ctx = new CoordinateTxt();
					ctx.scrivi( testo,xcoord,ycoord,"0000","0000","0000");
					xcoord.Remove(0,xcoord.Length);
					ycoord.Remove(0,ycoord.Length);
				}


			
			
		}

		/// <summary>Dump the attributes of this object to the debug window.</summary>
		public override void Dump()
		{
			base.Dump();
			System.Diagnostics.Trace.WriteLine("rectangle.X = " +
				rectangle.X.ToString(CultureInfo.InvariantCulture));
			System.Diagnostics.Trace.WriteLine("rectangle.Y = " +
				rectangle.Y.ToString(CultureInfo.InvariantCulture));
			System.Diagnostics.Trace.WriteLine("rectangle.Width = " +
				rectangle.Width.ToString(CultureInfo.InvariantCulture));
			System.Diagnostics.Trace.WriteLine("rectangle.Height = " +
				rectangle.Height.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>Make sure the rectangle has a positive width and height.</summary>
		public override void Normalize()
		{
			rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
		}

		/// <summary>Save the object to a stream.</summary>
		public override void SaveToStream(SerializationInfo info, int orderNumber)
		{
			// The key is the entry name plus the order number, for example "Rect3". Only the
			// rectangle is stored here; the shared text, font and scale statics are not.
			info.AddValue(
				string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber),
				rectangle);
			base.SaveToStream(info, orderNumber);
		}

		/// <summary>Load the object from a stream.</summary>
		public override void LoadFromStream(SerializationInfo info, int orderNumber)
		{
			// Must build the same key as SaveToStream, or GetValue fails to find the entry.
			rectangle = (Rectangle)info.GetValue(
				string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber),
				typeof(Rectangle));
			base.LoadFromStream(info, orderNumber);
		}

		/// <summary>
		/// Normalize a rectangle using two coordinates.
		/// Convert the coordinates to a rectangle with a positive width and height.
		/// </summary>
		public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
		{
			// Swaps the coordinates so width and height are never negative: (10,40,2,5) gives X=2,
			// Y=5, width 8, height 35.
			if(x2 < x1)
			{
				int tmp = x2;
				x2 = x1;
				x1 = tmp;
			}
			if(y2 < y1)
			{
				int tmp = y2;
				y2 = y1;
				y1 = tmp;
			}
			return new Rectangle(x1, y1, x2 - x1, y2 - y1);
		}

		/// <summary>
		/// Normalize a rectangle using two coordinates.
		/// Convert the coordinates to a rectangle with a positive width and height.
		/// </summary>
		public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
		{
			return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
		}

		/// <summary>
		/// Normalize a rectangle using two coordinates.
		/// Convert the coordinates to a rectangle with a positive width and height.
		/// </summary>
		public static Rectangle GetNormalizedRectangle(Rectangle r)
		{
			// A negative size is flipped: X=10 with Width=-4 becomes X=6 with Width=4.
			return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
		}
	}
}
