using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.Globalization;

namespace DrawTools
{
    public class CodArticolo : DrawObject
    {
        /// <summary>
        /// Serialization key prefix for the rectangle.
        /// </summary>
        private const string entryRectangle = "Rect";

        /// <summary>
        /// Size of the drawn text area.
        /// </summary>
        public float width, height;
        /// <summary>
        /// These fields are static, so every CodArticolo shares the size, scale, font and style set
        /// by the most recent full constructor, and Draw uses them for every instance.
        /// </summary>
        public static float grandezza = 1.0f;
        public static float grandezza1 = 1.0f;
        public static int ff = 12;
        public static int gg = 0;

        public static int tipologia = 1;
        public static int altezza = 0;
        public static int larghezza = 0;
        public static string testo;
        public Rectangle rectangle;
        public Rectangle Rectangle                                   
        {                                                            
            get { return rectangle; }                                
            set { rectangle = value;}
        }                                                            

        /// <summary>
        /// Initializes a new instance of the CodArticolo class with default settings.
        /// </summary>
        ///
        public float x = 150, y = 50;
        /// <summary>
        /// The 130,250 50x50 box overrides the SetText call. The shared fields keep whatever values
        /// they already have, so while altezza is 0 Draw writes the text in the 20pt fallback font.
        /// </summary>
        public CodArticolo()
        {
            this.SetText(0, 0, 1, 1);
            rectangle.X =130;

            rectangle.Y = 250;
            System.Console.WriteLine("X:  "+rectangle.X);
            System.Console.WriteLine("Y:  "+rectangle.Y);
            rectangle.Width = 50;
            rectangle.Height = 50;
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the CodArticolo class with the specified coordinates, size, text, scale and style.
        /// </summary>        
        public CodArticolo(int x1, int y1, int width1, int height1, String testo5,int a,int b,float grand,float grand1, int f,int g,int tipo)
        {
            
            // The box size comes from a and b, not from width1 and height1, and a and b also
            // become the shared larghezza and altezza; Draw picks the font from altezza.
            rectangle.X = x1;
            rectangle.Y = y1;
            rectangle.Width = a;          
            rectangle.Height = b;
            altezza = b;
            larghezza = a;
            // testo must be set before Move runs, because Move compares it without a null check;
            // Draw also overwrites it from the current selection.
            testo = testo5;
            tipologia = tipo;
            gg = g;
            ff = f;
            grandezza = grand;
            grandezza1 = grand1;
            StringBuilder x11 = new StringBuilder();
            StringBuilder y11 = new StringBuilder();
            // This pads to four digits, for example X=42 gives "0042". Values of four or more
            // digits are appended unchanged, for example 12345 stays "12345".
            for (int i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                    x11.Append("0");
            }
            x11.Append(rectangle.X.ToString());
            for (int j = rectangle.Y.ToString().Length; j < 4; j++)
            {
                if (rectangle.Y.ToString().Length < 4)
                    y11.Append("0");
            }
            y11.Append(rectangle.Y.ToString());

            ctx = new CoordinateTxt();
            // This records the padded position under the "Cod Articolo" name, with zeros for the
            // three remaining fields.
            ctx.scrivi("Cod Articolo",x11, y11,"0000","0000","0000");
            x11.Remove(0, x11.Length);
            y11.Remove(0, y11.Length);
            Initialize();

        }
        private CoordinateTxt ctx;
      
        /// <summary>
        /// Draws the object to specified graphics object.
        /// </summary>
        /// <param name="g">Reference to the Graphics object.</param>
        public override void Draw(Graphics g)
        {

            Pen pen = new Pen(Color.White, this.PenWidth);
            String testoOggetto=Testo1;
            // Drawing also refreshes the readout and the shared testo from the current selection,
            // so Move's name check follows the last Draw.
            Form1.label6.Text = DrawTools.GraphicsList.selezionato;
            testo = DrawTools.GraphicsList.selezionato;
            Font font = null ;
            // The font comes from the shared height: 15 and 32 give 12pt, 19 and 38 give 16pt, and
            // 25, 50 and 75 give 20pt. tipologia 1 is regular and any other value is bold.
            switch (altezza)
            {
                case 15:
                    if(tipologia==1)
                        font=new Font("Arial", 12);
                    else
                        font = new Font("Arial", 12, FontStyle.Bold);
                    break;
                case 32:
                    if( tipologia == 1 )
                        font = new Font("Arial", 12);
                    else
                        font = new Font("Arial", 12, FontStyle.Bold);
                    break;
                case 19:
    
                    if( tipologia == 1 )
                        font = new Font("Arial", 16);
                    else
                        font = new Font("Arial", 16, FontStyle.Bold);
                    break;
                case 38:
                    if( tipologia == 1 )
                        font = new Font("Arial", 16);
                    else
                        font = new Font("Arial", 16, FontStyle.Bold);
                    break;
                case 25:
		
                    if(tipologia == 1 )
                        font = new Font("Arial", 20);
                    else
                        font = new Font("Arial", 20, FontStyle.Bold);
                    break;
                case 50:
                    if( tipologia == 1 )
                        font = new Font("Arial", 20 );
                    else
                        font = new Font("Arial", 20, FontStyle.Bold);
                    break;
                case 75:
                    if( tipologia == 1 )
                        font = new Font("Arial", 20);
                    else
                        font = new Font("Arial", 20, FontStyle.Bold);
                    break;	

	
            }

            SolidBrush brush = new SolidBrush(Color.Black);
            StringFormat stringFormat = null;

            // The box keeps its own size, so hit testing and handles use that size.
            x = rectangle.X;
            y = rectangle.Y;
            width = rectangle.Width;
            height = rectangle.Height;
            RectangleF rect = new RectangleF(x, y, width, height);
            Pen pennar = new Pen(System.Drawing.Color.Blue, 3);
            Graphics Grp = g;
            // The text origin is divided by the scale because ScaleTransform multiplies it back.
            // For example, X=130 with grandezza 2 gives 65, which is drawn at 130. Width and
            // height are not divided, so the text area grows with the scale.
            float x1 = rect.X / grandezza;
            float y1 = rect.Y / grandezza1;
            rect.X = x1;
            rect.Y = y1;
            // The blue frame is drawn before the transform, so it stays at the unscaled box size.
            g.DrawRectangle(pennar, x, y, width, height);
            SetText((int)(Math.Ceiling(x)), (int)(Math.Ceiling(y)), (int)(Math.Ceiling(width)), (int)(Math.Ceiling(height)));
            Grp.ScaleTransform(grandezza ,grandezza1);
                                                                                                                                  
            // This covers heights not listed in the switch and always uses regular style, even
            // when tipologia asks for bold.
            if(font==null)
                font = new Font("Arial", 20);
            Grp.DrawString(testoOggetto, font, brush, rect, stringFormat);
            // This clears every transform on g, including any the caller set, not only the scale
            // added above.
            Grp.ResetTransform();
            pen.Dispose();
         
        }

        /// <summary>
        /// Sets rectangle.
        /// </summary>
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// 
        protected void SetText(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }

        /// <summary>
        /// Gets handle count.
        /// </summary>
        public override int HandleCount
        {
            get
            {
                return 8;
            }
        }

        /// <summary>
        /// Gets handle point by specified number.
        /// </summary>
        /// <param name="handleNumber">Handle number.</param>
        /// <returns>Handle point.</returns>
        public override Point GetHandle(int handleNumber)
        {
            // Handles are queried during hit testing and drawing, so the position readouts update
            // as a side effect.
            Form1.label6.Text = this.Testo1;
            Form1.label3.Text = this.rectangle.X.ToString();
            Form1.label5.Text = this.rectangle.Y.ToString();

            int x, y;
            int xCenter = rectangle.X + rectangle.Width / 2;
            int yCenter = rectangle.Y + rectangle.Height / 2;
            x = rectangle.X;
            y = rectangle.Y;

            // Handles run clockwise from the top-left corner, 1 to 8. Any other number returns the
            // top-left corner.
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
        /// Hit test.
        /// </summary>
        /// <param name="point">Point to test.</param>
        /// <returns>-1 if no hit, 0 if hit anywhere, > 1 if handle hit.</returns>
        /// 
        public override int HitTest(Point point)
        {
           
            if (this.Selected)
            {
                // Handles are checked before the body and only when the box is selected, so a
                // handle wins where it overlaps the box. The result is the handle number, from 1
                // to 8.
                for (int i = 1; i <= this.HandleCount; i++)
                {
                    if (GetHandleRectangle(i).Contains(point))
                        return i;
                }
            }

            if (PointInObject(point))
                return 0;

            return -1;
        }

        /// <summary>
        /// Tests whether point is inside rectangle.
        /// </summary>
        /// <param name="point">Point to test.</param>
        /// <returns>True if point is inside rectangle.</returns>
        /// 
        protected override bool PointInObject(Point point)
        {
            return (rectangle.Contains(point));
        }

        /// <summary>
        /// Gets cursor for the handle.
        /// </summary>
        /// <param name="handleNumber">Handle number.</param>
        /// <returns>Cursor object.</returns>
        /// 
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

        /// <summary>
        /// Handle move; the rectangle is not resized.
        /// </summary>
        /// <param name="point">New handle point.</param>
        /// <param name="handleNumber">Handle number.</param>
        /// 
        public override void MoveHandleTo(Point point, int handleNumber)
        {

            int left = this.Rectangle.Left;
            int top = this.Rectangle.Top;
            int right = this.Rectangle.Right;
            int bottom = this.Rectangle.Bottom;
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
            return;
        }

        /// <summary>
        /// Tests whether DrawTool object intersects with specified rectangle.
        /// </summary>
        /// <param name="rectangle">Rectangle to test.</param>
        /// <returns>True if DrawTool object intersects with specified rectangle.</returns>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            return (Rectangle.IntersectsWith(rectangle));
        }

        /// <summary>
        /// Move the DrawTool object.
        /// </summary>
        /// <param name="deltaX">Horizontal offset.</param>
        /// <param name="deltaY">Vertical offset.</param>
        /// 
        public override void Move(int deltaX, int deltaY)
        {

	        	
            // The delta is applied only while both X and Y are positive. Otherwise the box is
            // nudged by one pixel on each axis whatever the delta is, for example X=0,Y=40 becomes
            // X=1,Y=41.
            if(rectangle.X>0&& rectangle.Y>0){
                rectangle.X += deltaX;
                rectangle.Y += deltaY;
            }else{
            	 rectangle.X = rectangle.X+1;
                rectangle.Y = rectangle.Y+1;
            
            }
            Form1.SetX(this.rectangle.X.ToString());
            Form1.SetLabel6(this.rectangle.X.ToString());
            Form1.label3.Text = this.rectangle.X.ToString();
            Form1.label5.Text = this.rectangle.Y.ToString();
            StringBuilder x1 = new StringBuilder();
            StringBuilder y1 = new StringBuilder();
            for (int i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                x1.Append("0");
            }
            x1.Append(rectangle.X.ToString());
            for (int j = rectangle.Y.ToString().Length; j < 4; j++)
            {
                if (rectangle.Y.ToString().Length < 4)
                y1.Append("0");
            }
            y1.Append(rectangle.Y.ToString()); 
            
            // The position is written only while the shared name is exactly "Cod Articolo".
            if (testo.Equals("Cod Articolo"))
            {
                ctx = new CoordinateTxt();
                ctx.scrivi(testo,x1, y1, "0000", "0000", "0000");
                x1.Remove(0, x1.Length);
                y1.Remove(0, y1.Length);
            }
        }

        /// <summary>
        /// Writes textual description of the DrawTool object to Trace.
        /// </summary>
        public override void Dump()
        {
            base.Dump();
            Trace.WriteLine("rectangle.X = " + rectangle.X.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Y = " + rectangle.Y.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Width = " + rectangle.Width.ToString(CultureInfo.InvariantCulture));
            Trace.WriteLine("rectangle.Height = " + rectangle.Height.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Ensures that rectangle has positive height and width.
        /// </summary>
        /// 
        public override void Normalize()
        {
            rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }

        /// <summary>
        /// Serializes DrawTool object to SerializationInfo object.
        /// </summary>
        /// <param name="info">The SerializationInfo to which data is serialized.</param>
        /// <param name="orderNumber">Order number.</param>
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            // The key is "Rect" plus the order number, for example "Rect3". Only the rectangle is
            // stored, so a loaded box keeps its size and takes the shared scale and style. Save and load must
            // keep the same key format.
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), rectangle);
            base.SaveToStream(info, orderNumber);
        }

        /// <summary>
        /// Deserializes DrawTool object from SerializationInfo object.
        /// </summary>
        /// <param name="info">The SerializationInfo from which data is deserialized.</param>
        /// <param name="orderNumber">Order number.</param>
        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            rectangle = (Rectangle)info.GetValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), typeof(Rectangle));
            base.LoadFromStream(info, orderNumber);
        }

        /// <summary>
        /// The corners are swapped so that width and height are never negative. For example,
        /// (10,20) and (4,5) give X=4, Y=5, 6x15.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            if (x2 < x1)
            {
                int tmp = x2; x2 = x1; x1 = tmp;
            }
            if (y2 < y1)
            {
                int tmp = y2; y2 = y1; y1 = tmp;
            }

            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }
    }
}
