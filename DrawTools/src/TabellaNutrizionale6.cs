/*
 * Draws the text box for the field named by the virtual NomeCampo. It shows a blue outline of the
 * instance's rectangle with Testo1 inside, in an Arial size taken from the static altezza. On
 * construction, and on Move while the shared testo equals NomeCampo, the box's X and Y are
 * zero-padded to four digits and passed with the name to CoordinateTxt.scrivi. Scale, font choice
 * and text are static and shared by all instances, and the newest constructor or Draw wins. The
 * per-instance rectangle drives drawing, handles, hit tests and serialisation.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Text;

namespace DrawTools {


	// Rettangolo di testo
	public class TabellaNutrizionale6 :  DrawObject {
		// Nome del campo (Testo1) e della sua riga nel file di layout; le classi derivate lo cambiano.
		protected virtual string NomeCampo { get { return "Tabella Nutrizionale 6"; } }

		const string entryRectangle = "Rect";
		/// <summary>
		/// Horizontal scale for the text; grandezza1 is the vertical one. Draw applies both through
		/// ScaleTransform after dividing the text origin by them.
		/// </summary>
		public static float grandezza = 1f;

		public static float grandezza1 = 1f;
		public static int ff =12;
		public static int gg=0;
		public static int tipologia =1;
		public float width;
		public float height;
		public float x = 150f;
		public float y = 50f;
		
		/// <summary>
		/// Size and text are static too; Draw takes each instance's size from its own rectangle.
		/// </summary>
		public static int altezza=0;
		public static int larghezza=0;

		/// <summary>
		/// One value for all instances: set by each parameterised constructor, overwritten by each
		/// Draw with GraphicsList.selezionato, and compared with NomeCampo in Move.
		/// </summary>
		public static string testo;

		public Rectangle rectangle;
		public Rectangle Rectangle {
			get { return rectangle; } 
			set { rectangle = value; } 
		}
		
		CoordinateTxt ctx;
		/// <summary>
		/// The final box is (130, 250) at 50 by 50, because the values written by SetText are
		/// replaced straight after. Statics keep whatever an earlier parameterised constructor set.
		/// </summary>
		public TabellaNutrizionale6() {
			SetText(0,0,1,1);
			rectangle.X =130;
			rectangle.Y =250;
			Console.WriteLine("X:  "+rectangle.X);
			Console.WriteLine("Y:  "+rectangle.Y);
			rectangle.Width = 50;
			rectangle.Height = 50;
			Initialize();
		}

		/// <summary>
		/// Width comes from a and height from b; b is also copied into the static altezza, which
		/// changes the font size for every instance at its next Draw.
		/// </summary>
		public TabellaNutrizionale6(int x1, int y1, int width1, int height1, string testo5,int a,int b, float grand, float grand1, int f, int g, int tipo)
		{
				rectangle.X = x1;
				rectangle.Y = y1;
				rectangle.Width = a;
				rectangle.Height =b;
			altezza = b;
			larghezza = a;
			testo = testo5;
			tipologia=tipo;
			gg=g;
			grandezza=grand;
			grandezza1=grand1;
			ff =f;
			// Pads to four characters with leading zeros: Y = 250 becomes "0250", while values of
			// four or more digits are passed unchanged.
			StringBuilder str= new StringBuilder();
			StringBuilder str1= new StringBuilder();
			for(int i=rectangle.X.ToString().Length;i<4;i++)
			    {
			    	if(rectangle.X.ToString().Length<4)
			    		str.Append("0");
			    }
          		str.Append(rectangle.X.ToString());
			    	  	
	    	for(int j=rectangle.Y.ToString().Length;j<4;j++)
			    {
			    	if(rectangle.Y.ToString().Length<4)
			    		str1.Append("0");
			    }
          		str1.Append(rectangle.Y.ToString());
            ctx= new CoordinateTxt();
			// NomeCampo is virtual, so even inside this base constructor the derived class's
			// override supplies the name.
			ctx.scrivi (NomeCampo  , str,str1,"0000","0000","0000");
			str.Remove(0,str.Length);
			str1.Remove(0,str1.Length);
			Initialize();
		}

		
		// Draw text
		public override void Draw(Graphics g) 
		{
			using (Pen pen = new Pen(Color.White, PenWidth) ) 
			{
				string	str = this.Testo1;
                // Each repaint puts the current selection name into label6 and into testo, which
                // decides whether a later Move writes.
                Form1.label6.Text = GraphicsList.selezionato;
				testo = GraphicsList.selezionato;
				Font fo = null;
				// disegno i testi
				switch(altezza)
				{ 
					// 12 pt for heights 15 and 32, 16 pt for 19 and 38, 20 pt for 25, 50 and 75;
					// tipologia 1 is regular, anything else bold. Any other height leaves fo null
					// and falls back to 20 pt regular.
					case 15:
						if(tipologia == 1)
						{
							fo = new Font("Arial", 12);
						}
						else
						{
							fo = new Font("Arial", 12, FontStyle.Bold);
						}	
						break;
					case 32:
						if(tipologia == 1)
						{
							fo = new Font("Arial", 12);
						}
						else
						{
							fo = new Font("Arial", 12, FontStyle.Bold);
						}	
						break;
					case 19:
						if(tipologia == 1)
						{
							fo = new Font("Arial", 16);
						}
						else
						{
							fo = new Font("Arial", 16, FontStyle.Bold);
						}	
						break;
					case 38:
						if(tipologia == 1)
						{
							fo = new Font("Arial", 16);
						}
						else
						{
							fo = new Font("Arial", 16, FontStyle.Bold);
						}	
						break;
				
					case 25:
						if(tipologia == 1)
						{
							fo = new Font("Arial", 20);
						}
						else
						{
							fo = new Font("Arial", 20, FontStyle.Bold);
						}	
						break;
					
					case 50:
						if(tipologia == 1)
						{
							fo = new Font("Arial", 20);
						}
						else
						{
							fo = new Font("Arial", 20, FontStyle.Bold);
						}	
						break;
					
					case 75:
						if(tipologia == 1)
						{
							fo = new Font("Arial", 20);
						}
						else
						{
							fo = new Font("Arial", 20, FontStyle.Bold);
						}			
						break;
				}
				SolidBrush bObject = new SolidBrush(Color.Black);
				StringFormat drawFormat = null;
			 	x = rectangle.X;
				y= rectangle.Y ;
	 			width =rectangle.Width;
				height= rectangle.Height;
				
				RectangleF coordinate = new RectangleF(x,y,width,height);
				
				Pen p = new Pen(Color.Blue, 3);
				Graphics g2 = g;
			
				// The scale below multiplies the origin back: y = 90 with grandezza1 = 1.5 gives
				// Yc = 60, drawn at 90. Width and height stay undivided, so they scale up with the
				// text.
				float Xc = coordinate.X/grandezza;
				float Yc = coordinate.Y/grandezza1;
				coordinate.X = Xc;
				coordinate.Y = Yc;
				
				// The outline is drawn before the scale, so it keeps the box's real size.
				g.DrawRectangle(p,x,y,width,height);
				// Keeps the box at its own size, so hit testing and handles follow this
				// instance's rectangle.
				SetText((int)Math.Ceiling(x),(int)Math.Ceiling(y),(int)Math.Ceiling(width),(int)Math.Ceiling(height));
				
				// This scales the caller's own Graphics, since g2 is g; the ResetTransform below
				// returns it to identity rather than to any transform it had before.
				g2.ScaleTransform(grandezza,grandezza1);
		        if(fo==null)
		        	fo=new Font("Arial", 20);
			    g2.DrawString(str,fo,bObject,coordinate,drawFormat);
				g2.ResetTransform();
				pen.Dispose();
				
			}
		} // Draw()
		
		
		protected void SetText(int x, int y, int width, int height) {
			// can't use Normalize since it depends on rectangle
			rectangle.X = x;
			rectangle.Y = y;
			rectangle.Width = width;
			rectangle.Height = height;
		}
		
		public override int HandleCount {
			get { return 8; }
		}
		
		/// <summary>
		/// Handles 1 to 8 go clockwise from top-left, with 2, 4, 6 and 8 at edge midpoints found by
		/// integer division, e.g. X = 10 and width 51 give a midpoint at 35. An unknown number
		/// yields the top-left point. Each call also writes Testo1, X and Y into form labels.
		/// </summary>
		public override Point GetHandle(int handleNumber) {
			Form1.label6.Text = Testo1;
			
			Form1.label3.Text = rectangle.X.ToString();
			Form1.label5.Text= rectangle.Y.ToString();
			int x, y;
			int xCenter = rectangle.X + rectangle.Width/2;
			int yCenter = rectangle.Y + rectangle.Height/2;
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
		
		
		// Hit test.
		// Return value: -1 - no hit
		//                0 - hit anywhere
		//                > 1 - handle number
		public override int HitTest(Point point) {
			// Handle rectangles are checked first, and only when the object is selected, so a
			// click on a handle returns 1 to 8 even inside the box.
			if (Selected) {
				
					for (int i = 1; i <= HandleCount; i++) {
						if (GetHandleRectangle(i).Contains(point)) {
							return i;
						}
					}
		
			}
			
			if (PointInObject(point)) {
				return 0;
			}
			
			return -1;
		}
		
		protected override bool PointInObject(Point point) {
			
			// Left and top edges count as inside; right and bottom edges do not.
			return rectangle.Contains(point);
		}
		
		public override Cursor GetHandleCursor(int handleNumber) {
			// Diagonally opposite corners share a diagonal cursor, and opposite edge midpoints
			// share a straight one.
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
		
		public override void MoveHandleTo(Point point, int handleNumber)
		{
			int left = Rectangle.Left;
			int top = Rectangle.Top;
			int right = Rectangle.Right;
			int bottom = Rectangle.Bottom;
			int x;
			int y;
			switch (handleNumber)
			{
				case 1:
					x = point.X;
					y = point.Y;
					break;

				case 2:
					y = point.Y;
					break;

				case 3:
					x = point.X;
					y = point.Y;
					break;

				case 4:
					x = point.X;
					break;

				case 5:
					x = point.X;
					y = point.Y;
					break;

				case 6:
					y = point.Y;
					break;

				case 7:
					x = point.X;
					y = point.Y;
					break;

				case 8:
					x = point.X;
					break;
			}
			
		}

		
		/// <summary>
		/// Here the lowercase name is the argument, so the property form is needed to reach this
		/// object's box.
		/// </summary>
		public override bool IntersectsWith(Rectangle rectangle) {
			return Rectangle.IntersectsWith(rectangle);
		}

		public override void Move(int deltaX, int deltaY) {
			// A box at zero or negative X or Y does not follow the delta; it steps one pixel right
			// and down per call, e.g. (-3, 10) becomes (-2, 11).
			if(rectangle.X>0 && rectangle.Y>0)
			{
				rectangle.X += deltaX;
				rectangle.Y += deltaY;
			}
			else
			{
				rectangle.X= rectangle.X+1;
				rectangle.Y=rectangle.Y+1;
			}
			
			
			Form1.SetX(rectangle.X.ToString());
			Form1.SetLabel6(rectangle.X.ToString());
			
			Form1.label3.Text = rectangle.X.ToString();
			Form1.label5.Text= rectangle.Y.ToString();
			
			StringBuilder str= new StringBuilder();
			StringBuilder str1= new StringBuilder();
			for(int i=rectangle.X.ToString().Length;i<4;i++)
			    {
			    	if(rectangle.X.ToString().Length<4)
			    		str.Append("0");
			    }
          		str.Append(rectangle.X.ToString());
			    	  	
	    	for(int j=rectangle.Y.ToString().Length;j<4;j++)
			    {
			    	if(rectangle.Y.ToString().Length<4)
			    		str1.Append("0");
			    }
          		str1.Append(rectangle.Y.ToString());
							    	
            // NomeCampo is resolved per class, so each derived type only writes when testo matches
            // its own name.
            if(testo.Equals(NomeCampo))
            {
				ctx= new CoordinateTxt();
				ctx.scrivi (testo  , str,str1,"0000","0000","0000");
				str.Remove(0,str.Length);
				str1.Remove(0,str1.Length);
            }
		}
			
		public override void Dump() {
			base.Dump();
			Trace.WriteLine("rectangle.X = " + rectangle.X.ToString(CultureInfo.InvariantCulture));
			Trace.WriteLine("rectangle.Y = " + rectangle.Y.ToString(CultureInfo.InvariantCulture));
			Trace.WriteLine("rectangle.Width = " + rectangle.Width.ToString(CultureInfo.InvariantCulture));
			Trace.WriteLine("rectangle.Height = " + rectangle.Height.ToString(CultureInfo.InvariantCulture));
		}
		
		public override void Normalize() {
			rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
		}
		
		public override void SaveToStream(SerializationInfo info, int orderNumber) {
			// Stored as "Rect" plus orderNumber, e.g. "Rect0"; loading must use the same order
			// number, and static settings are not included.
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), rectangle);
			base.SaveToStream(info, orderNumber);
		}
		
		public override void LoadFromStream(SerializationInfo info, int orderNumber) {
			rectangle = (Rectangle)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), typeof(Rectangle));
			base.LoadFromStream(info, orderNumber);
		}
		
		/// <summary>
		/// Ensures non-negative size by swapping: corners (30, 90) and (10, 40) give X 10, Y 40,
		/// width 20, height 50.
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
			return new Rectangle(x1, y1, x2 - x1, y2 - y1); 
		}
		
		public static Rectangle GetNormalizedRectangle(Point p1, Point p2) {
			return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
		}
		
		public static Rectangle GetNormalizedRectangle(Rectangle r) {
			return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width , r.Y + r.Height);
		}
	}
}
