/*
 * Draws a labelled field as a blue outline with the Testo1 text inside, scaled by grandezza and
 * grandezza1. Its position is written through CoordinateTxt.scrivi as zero-padded X and Y strings:
 * once in the parameterised constructor, and again in Move when the name last selected matches
 * NomeCampo. Size, font choice, scale and text are static fields, so every instance shares them
 * and the most recent constructor call sets them for all. Draw and GetHandle also write the
 * selection and the position into labels on Form1.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Text;

using System.Diagnostics;
using System.Drawing.Imaging;


namespace DrawTools {
   public class Tracciabilita1 : DrawObject {
       // Nome del campo (Testo1) e della sua riga nel file di layout; le classi derivate lo cambiano.
       protected virtual string NomeCampo { get { return "Tracciabilita 1"; } }

     
           /// <summary>
           /// Horizontal scale factor: Draw divides the text origin by it and then applies it
           /// through ScaleTransform.
           /// </summary>
           public static float grandezza=1;
       
        /// <summary>
        /// Vertical counterpart of grandezza, applied to Y in the same way.
        /// </summary>
        public static float grandezza1=1;
       
        public static int ff=12;
        public static int gg=0;
        public static int tipologia=1;
        public static double rotation=0;
        /// <summary>
        /// Picks the font size in Draw; set from the constructor's b argument, which is also the
        /// rectangle height.
        /// </summary>
        public static int altezza=0;
        public static int larghezza=0;
        public float width;
        public float height;
        /// <summary>
        /// Key prefix for serialization; with orderNumber 3 the key is "Rect3".
        /// </summary>
        private const string entryRectangle = "Rect";
		/// <summary>
		/// Static and overwritten with GraphicsList.selezionato on every Draw; Move compares it
		/// with NomeCampo.
		/// </summary>
		public static string testo;
		public Rectangle rectangle;
		private CoordinateTxt ctx;
		/// <summary>
		/// Overwritten from the rectangle on each Draw, so these starting values last only until
		/// the first paint.
		/// </summary>
		public float x =150;
		public float y = 50;
		public Rectangle Rectangle {
			get { return rectangle; }
			set { rectangle = value; }
		}

		/// <summary>
		/// The SetText call is followed by fixed values, so a default instance ends as a 50 by 50
		/// box at (130, 250).
		/// </summary>
		public Tracciabilita1() {
            SetText( 0, 0, 1, 1);
          
			rectangle.X = 130;
			rectangle.Y =250;
            Console.WriteLine("X:  " + rectangle.X);
            Console.WriteLine("Y:  " + rectangle.Y);
			rectangle.Width = 50;
			rectangle.Height = 50;
			
			Initialize();
		}
		/// <summary>
		/// The size comes from a and b, which also overwrite the static larghezza and altezza
		/// shared by all instances.
		/// </summary>
		public Tracciabilita1(int x1, int y1, int width1, int height1, string testo5,int a,int b,float grand,float grand1,int f,int g,int tipo){
			rectangle.X = x1;
			rectangle.Y =y1;
            
            rectangle.Width = a;
            rectangle.Height = b;
            altezza = b;
            larghezza = a;
            testo=testo5;
            gg = g;
            tipologia = tipo;
            ff = f;
            grandezza = grand;
            grandezza1 = grand1;
            StringBuilder sbx = new StringBuilder();
            StringBuilder sby = new StringBuilder();
            //vedo se è minore di 4
            for (int r = rectangle.X.ToString().Length; r < 4 ; r++)
            {
                //Metto qualche zero
                if (rectangle.X.ToString().Length < 4)
                {
                    sbx.Append("0");
                }
            }
            sbx.Append(Convert.ToString(rectangle.X));
            for (int c = rectangle.Y.ToString().Length ; c < 4 ; c++)
            {
                //Metto qualche zero
                    if (rectangle.Y.ToString().Length < 4)
                {
                    sby.Append("0");
                }
            }

            sby.Append(Convert.ToString(rectangle.Y));
            ctx = new CoordinateTxt();
            // Writes the padded position under this class's field name, with three fixed "0000"
            // values.
            ctx.scrivi(NomeCampo, sbx, sby, "0000", "0000", "0000");
            sbx.Remove(0,sbx.Length);
            sby.Remove(0,sby.Length);
			Initialize();
		}

		public override void Draw(Graphics g) {
            Pen p1 = new Pen(Color.White, PenWidth);
            // Takes the text before the labels and the static testo are changed by the next two
            // lines.
            string testoRect = Testo1;
            // Runs on every paint, so testo always holds whatever was selected at the last draw.
            Form1.label6.Text = GraphicsList.selezionato;
            testo = GraphicsList.selezionato;
            
                    Font font = null;
                    // altezza 15 or 32 gives 12 pt, 19 or 38 gives 16 pt, and 25, 50 or 75 gives
                    // 20 pt; tipologia 1 is regular and any other value is bold. Any other height
                    // leaves font null.
                    switch (altezza)
                    {

                        case 15:
                            if (tipologia == 1)
                            {
                                font = new Font("Arial", 12, FontStyle.Regular);
                            }
                            else 
                            {
                                font = new Font("Arial", 12, FontStyle.Bold);
                            }
                            break;
                        case 32:
                            if (tipologia == 1)
                            {
                                font = new Font("Arial", 12, FontStyle.Regular);
                            }
                            else
                            {
                                font = new Font("Arial", 12, FontStyle.Bold);
                            }
                            break;
                        case 19:
                           if(tipologia==1)
                            {
                                font = new Font("Arial", 16, FontStyle.Regular);
                            }
                            else
                            {
                                font = new Font("Arial", 16, FontStyle.Bold);
                            }
                            break;
                        case 38:
                            if (tipologia == 1)
                            {
                                font = new Font("Arial", 16, FontStyle.Regular);
                            }
                            else
                            {
                                font = new Font("Arial", 16, FontStyle.Bold);
                            }
                            break;
                        case 25:
                            if (tipologia == 1)
                            {
                                font = new Font("Arial", 20, FontStyle.Regular);
                            }
                            else
                            {
                                font = new Font("Arial", 20, FontStyle.Bold);
                            }
                            break;
                        case 50:
                            if (tipologia == 1)
                            {
                                font = new Font("Arial", 20, FontStyle.Regular);
                            }
                            else
                            {
                                font = new Font("Arial", 20, FontStyle.Bold);
                            }
                            break;
                        case 75:
                            if (tipologia == 1)
                            {
                                font = new Font("Arial", 20, FontStyle.Regular);
                            }
                            else
                            {
                                font = new Font("Arial", 20, FontStyle.Bold);
                            }
                            break;
                    }
                    SolidBrush brush = new SolidBrush(Color.Black);
                    StringFormat stringFormat = null;
                    x = rectangle.X;
                    y = rectangle.Y;
                    // Width and height come from this object's own rectangle.
                    width = rectangle.Width;
                    height = rectangle.Height;
                    RectangleF rect = new RectangleF(x, y, width, height);

                    Pen p = new Pen(Color.Blue, 3);
                    Graphics gg = g;
                    //Scala del rettangolo per i dpi
                    float xg = rect.X / grandezza;
                    float yg = rect.Y / grandezza1;
                    // The origin is divided because ScaleTransform multiplies it back: x = 200
                    // with grandezza = 2 gives 100, which draws at 200. Width and height are not
                    // divided, so the text box grows by the scale.
                    rect.X = xg;
                    rect.Y = yg;
                    // The outline is drawn before the transform, so it is never scaled.
                    g.DrawRectangle(p, x, y, width, height);
                    // Rounds up and rewrites the rectangle with its own position and size on
                    // every draw.
                    SetText((int)Math.Ceiling(x), (int)Math.Ceiling(y), (int)Math.Ceiling(width), (int)Math.Ceiling(height));
                    // gg is the same Graphics as g, so the scale applies only to the DrawString
                    // until the reset below.
                    gg.ScaleTransform(grandezza, grandezza1);
                    // Fallback for unlisted heights: Arial 20 regular, whatever tipologia says.
                    if (font == null)
                    {
                        font = new Font("Arial", 20, FontStyle.Regular);
                    }
                    gg.DrawString(testoRect, font, brush, rect, stringFormat);
                    //Resetto i valori in gg
                    gg.ResetTransform();
                    p1.Dispose();
        }
		/// <summary>
		/// Overwrites all four rectangle fields; used by the default constructor and by Draw.
		/// </summary>
		protected void SetText(int x, int y, int width, int height) {
			rectangle.X = x;
			rectangle.Y = y;
			rectangle.Width = width;
			rectangle.Height = height;
		}
        public override int HandleCount {
			get { return 8; }
		}

		/// <summary>
		/// Return the point associated with the handle. Note that
		/// the base class assumes each handle is drawn centered
		/// on these points. If you want a corner of the handle to
		/// be on the point, you'll need to override the HitTest(),
		/// GetHandleRectangle(), and GetHandleCursor() methods.
		/// </summary>
		public override Point GetHandle(int handleNumber) {
			// Beyond returning a point, this writes the text and position into Form1 labels and
			// sets label20 to a fixed string.
			Form1.label6.Text = Testo1;
            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();
            Form1.label20.Text = "26";
            int x, y;
			// Integer division: X = 130 and Width = 51 give a centre of 155.
			int xCenter = rectangle.X + rectangle.Width/2;
			int yCenter = rectangle.Y + rectangle.Height/2; 
            x = rectangle.X; //Default is Corner_Top_Left
			y = rectangle.Y; //Default is Corner_Top_Left
			// Handles run clockwise from 1 at top-left to 8 at left-middle; any other number
			// returns the top-left corner.
			switch ( handleNumber ) {
                    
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
            return new Point( x, y );
		}

		/// <summary>
		/// Hit test.
		/// Return value: -1 - no hit
		///                0 - hit anywhere
		///                > 1 - handle number
		/// </summary>
		public override int HitTest( Point point ) {
			// Handles are tested only when selected and before the body, so a click on a handle
			// returns its number rather than 0.
			if ( Selected ) {
				for (int i = 1; i <= HandleCount; i++){
					if ( GetHandleRectangle( i ).Contains( point ) )
						return i;
                }
            }
			if ( PointInObject( point ) )
				return 0;
            
			return -1;
		}

		protected override bool PointInObject( Point point ) {
			// Rectangle.Contains excludes the right and bottom edges.
			return rectangle.Contains(point);
		}

		/// <summary>
		/// Return the cursor that should be shown if the mouse
		/// pointer is over the given handle.
		/// </summary>
		public override System.Windows.Forms.Cursor GetHandleCursor( int handleNumber ) {
			// Corners get diagonal cursors and edge midpoints straight ones, matching the
			// numbering in GetHandle.
			switch ( handleNumber ) {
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
		/// Each case replaces only the edges that the handle with the same number sits on in
		/// GetHandle; handle 4, for example, changes right alone.
		/// </summary>
		public override void MoveHandleTo(Point point, int handleNumber) {
			int left = Rectangle.Left;
			int top = Rectangle.Top;
			int right = Rectangle.Right;
			int bottom = Rectangle.Bottom;
			
			switch ( handleNumber ) {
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

		public override bool IntersectsWith(Rectangle rectangle) {
			// Rectangle is the property, so the object's own box is tested against the parameter,
			// which shadows the field name.
			return Rectangle.IntersectsWith(rectangle);
		}


		/// <summary>
		/// Offsets is the amount the mouse has been mvoed from the last mouse
		/// position.
		/// </summary>
		public override void Move(int deltaX, int deltaY) {
            // Follows the mouse only while both X and Y are positive; otherwise it nudges the box
            // by 1 on each axis and ignores the deltas, so (0, 40) becomes (1, 41).
            if (rectangle.X >0 && rectangle.Y>0)
            {
                rectangle.X += deltaX; 
                    
                rectangle.Y += deltaY;
                    
            }
            else
            {
                rectangle.X = rectangle.X + 1;
                rectangle.Y = rectangle.Y + 1;
            }
            System.Text.StringBuilder sbx = new System.Text.StringBuilder();
            System.Text.StringBuilder sby = new System.Text.StringBuilder();
            // Pushes the new X to Form1 and the position to its labels on every move.
            Form1.SetX(Convert.ToString(rectangle.X));
            Form1.SetLabel6(Convert.ToString(rectangle.X));
             Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();
            //vedo se è minore di 4
            for (int r = rectangle.X.ToString().Length; r < 4; r++)
            {
                //Metto qualche zero
                if (rectangle.X.ToString().Length < 4)
                {
                    sbx.Append("0");
                }
            }     
			sbx.Append(Convert.ToString(rectangle.X));
            for (int c = rectangle.Y.ToString().Length; c < 4; c++)
            {
                //Metto qualche zero
                if (rectangle.Y.ToString().Length < 4)
                {
                    sby.Append("0");
                }
            }

            sby.Append(Convert.ToString(rectangle.Y));
             // The coordinates are written only when the name selected at the last Draw equals
             // this class's field name.
             if (testo.Equals(NomeCampo))
            {
            ctx = new CoordinateTxt();
            ctx.scrivi(testo, sbx, sby, "0000", "0000", "0000");
            sbx.Remove(0,sbx.Length);
            sby.Remove(0,sby.Length);
            }
        }

		public override void Dump() {
			base.Dump();
			Trace.WriteLine("rectangle.X = " + rectangle.X.ToString(System.Globalization.CultureInfo.InvariantCulture));
			Trace.WriteLine("rectangle.Y = " + rectangle.Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
			Trace.WriteLine("rectangle.Width = " + rectangle.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
			Trace.WriteLine("rectangle.Height = " + rectangle.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		public override void Normalize() {
			// Uses the DrawRectangle helper, not this class's own GetNormalizedRectangle.
			rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
		}

		public override void SaveToStream(SerializationInfo info, int orderNumber) {
			// This override stores only the rectangle; LoadFromStream must build the same key with
			// the same orderNumber.
			info.AddValue(string.Format(System.Globalization.CultureInfo.InvariantCulture,"{0}{1}", entryRectangle, orderNumber), rectangle);
			base.SaveToStream(info, orderNumber);
		}
		public override void LoadFromStream(SerializationInfo info, int orderNumber) {
			rectangle = (Rectangle)info.GetValue(String.Format(System.Globalization.CultureInfo.InvariantCulture,"{0}{1}", entryRectangle, orderNumber), typeof(Rectangle));
			base.LoadFromStream(info, orderNumber);
		}

		/// <summary>
		/// Helper function for creating rectangles. A standard rectangle 
		/// can have a negative width or height, but a normalized rectangle 
		/// will always have positive width and height values.
		/// </summary>
		public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2) {
			// Swaps reversed corners: (50, 80) to (10, 20) becomes x 10, y 20, width 40, height
			// 60.
			if ( x2 < x1 ) {
				int tmp = x2;
				x2 = x1;
				x1 = tmp;
			}
			if ( y2 < y1 ) {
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
			// Turns position and size into two corners so that a negative width or height is
			// swapped.
			return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
		}
    }
}
