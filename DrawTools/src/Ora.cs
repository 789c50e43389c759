/*
 * Draws a box on a WinForms canvas that shows the current clock time instead of a stored text, as
 * a DrawObject placed by its rectangle field. The font depends on the static altezza and tipologia
 * set by the most recent parameterized construction, so all instances share them. The constructor
 * and Move pass zero-padded X and Y to CoordinateTxt.scrivi under the name "Ora". Move does this
 * only when testo, refreshed from GraphicsList.selezionato on every Draw, equals that name. Hit
 * testing and handle cursors use eight handles around the rectangle, and serialization stores only
 * the rectangle.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Text;


namespace DrawTools {
  /// <summary>
  /// Shares the drawing and moving logic of Ingredienti3, but it uses the fixed name "Ora" for
  /// writing and checking coordinates, and it paints the time rather than Testo1.
  /// </summary>
  public class Ora : DrawObject {
        
        /// <summary>
        /// Key prefix for serialization; the order number is appended, so object 2 is stored under
        /// "Rect2".
        /// </summary>
        private const string entryRectangle = "Rect";

        /// <summary>
        /// Refreshed from the rectangle at each Draw, so they reflect the size at the last paint.
        /// </summary>
        public float width;
        public float height;
        /// <summary>
        /// Horizontal and vertical scale shared by every Ora. Draw divides the text origin by both
        /// before scaling, so neither may be zero.
        /// </summary>
        public static float grandezza  = 1F;
        public static float grandezza1  = 1F;

        /// <summary>
        /// ff is the point size of the fallback font Draw uses when altezza matches none of its
        /// listed heights.
        /// </summary>
        public static int ff = 12;
        public static int gg = 0;
        /// <summary>
        /// In Draw, 1 selects the regular face of the sized font and any other value the bold one.
        /// </summary>
        public static int tipologia = 1;
        /// <summary>
        /// Set by the parameterized constructor, then replaced by the selection name on every Draw;
        /// Move writes coordinates only while it equals "Ora" and needs it set by then.
        /// </summary>
        public static string testo;

        public static double rotation = 0;
        /// <summary>
        /// Height b from the most recent parameterized construction. Draw maps it to a font size,
        /// so every Ora uses the height of the one constructed last.
        /// </summary>
        public static int altezza = 0;
        public static int larghezza = 0;

        /// <summary>
        /// Position and size in unscaled drawing units, reachable both as this public field and
        /// through the Rectangle property.
        /// </summary>
        public System.Drawing.Rectangle rectangle;
        /// <summary>
        /// Move replaces this with a new CoordinateTxt before each write.
        /// </summary>
        private CoordinateTxt ctx;

        public System.Drawing.Rectangle Rectangle 
        {   get { return this.rectangle; }
            set { this.rectangle = value; }
        }
        
        /// <summary>
        /// Starting values only; Draw overwrites them from the rectangle.
        /// </summary>
        public float x = 150;
        public float y = 50;

        public Ora() 
        {   // Initialize the rectangle.
            // All four values are overwritten below, so the default box sits at 130,250 with a
            // size of 50 by 50.
            SetText(0, 0, 1, 1);

            this.rectangle.X=130;
            this.rectangle.Y=250;

            Console.WriteLine("X:  "+this.rectangle.X);
            Console.WriteLine("Y:  "+this.rectangle.Y);

            this.rectangle.Width=50;
            this.rectangle.Height=50;
            // Creates the CoordinateTxt without calling scrivi, unlike the parameterized
            // constructor.
            ctx = new CoordinateTxt();
            Initialize();

        }

        public Ora(int x1, int y1, int width1, int height1,
                   string testo5, int a, int b, float grand, float grand1 , 
                   int f, int g, int tipo) 
        {   // Initialize the rectangle.


            // Size comes from a and b, which are also stored in the shared larghezza and altezza.
            rectangle.X=x1;
            rectangle.Y=y1;
            rectangle.Width=a; 
            rectangle.Height=b;

            altezza = b;
            larghezza=a;

            // Every assignment from here on changes settings shared by all Ora objects, not just
            // this one.
            testo = testo5;
            tipologia = tipo;

            gg = g;
            ff =f;
            
            grandezza = grand;
            grandezza1 = grand1;
            
          StringBuilder v =  new StringBuilder();
          StringBuilder w =  new StringBuilder();
          
          // Pads X to four characters: 8 gives "0008" and 130 gives "0130". The loop's gg is local
          // and leaves the static gg, just set to g, untouched.
          for(int gg=rectangle.X.ToString().Length; gg <4; gg++){
            
          if(rectangle.X.ToString().Length<4){ v.Append("0"); }
        }

        v.Append(rectangle.X.ToString());

          // Y is padded the same way, so 50 becomes "0050".
          for(int s=rectangle.Y.ToString().Length; s <4; s++){
            
          if(rectangle.Y.ToString().Length <4){ w.Append("0"); }
        }

        w.Append(rectangle.Y.ToString());
        ctx = new CoordinateTxt();
        // Uses the literal "Ora" as the name passed to scrivi, together with the padded X and Y
        // and three fixed "0000" strings.
        ctx.scrivi("Ora",v,w,"0000","0000","0000");
  
        v.Remove(0,v.Length);
        w.Remove(0,w.Length);

           Initialize();

        }

        /// <summary>
        /// Paints the border unscaled, then draws the current time under a scale transform built
        /// from the shared grandezza and grandezza1.
        /// </summary>
        public override void Draw(Graphics g) 
        {
            Pen p = new Pen(Color.White, PenWidth);
             string testo2 = Testo1;

                        // On every paint, the form label and the shared testo take the current
                        // selection name, which Move later checks against "Ora".
                        Form1.label6.Text = GraphicsList.selezionato;
                  testo = GraphicsList.selezionato;
                                               
                  // Fallback font at ff points, kept when altezza matches none of the heights
                  // below.
                  System.Drawing.Font drawFont = new System.Drawing.Font("Lucida Sans Typewriter",ff);
                  
                  // Heights map to font sizes in pairs: 15 and 32 give 12 points, 19 and 38 give
                  // 16, and 25, 50 and 75 give 20. The values are distinct, so at most one of
                  // these separate checks replaces the font.
                  if(altezza == 15){       
            
                     if(tipologia == 1){ 
                              drawFont = new System.Drawing.Font("Arial",12);
                      }else{
                             drawFont = new System.Drawing.Font("Arial",12,FontStyle.Bold);
                         }

                  }
               
                  if(altezza == 32){
  
                    if(tipologia==1){ 
                        drawFont = new System.Drawing.Font("Arial",12);
                    }else{
                        drawFont = new System.Drawing.Font("Arial",12,FontStyle.Bold);
                    }

                  }
                  if(altezza == 19){      

                     if(tipologia==1){ 
                            drawFont = new System.Drawing.Font("Arial",16);
                     }else{
                        drawFont = new System.Drawing.Font("Arial",16,FontStyle.Bold);
                     }

                  }
                  if(altezza == 38){

                     if(tipologia==1){ 
                        drawFont = new System.Drawing.Font("Arial",16);
                     }else{
                        drawFont = new System.Drawing.Font("Arial",16,FontStyle.Bold);
                     }

                  }
                 // The three largest heights, 25, 50 and 75, all share the 20-point size.
                 if(altezza == 25){      

                     if(tipologia==1){
                            drawFont = new System.Drawing.Font("Arial",20);
                     }else{
                        drawFont = new System.Drawing.Font("Arial",20,FontStyle.Bold);
                     }

                  }
                  if(altezza == 50){

                     if(tipologia==1){
                        drawFont = new System.Drawing.Font("Arial",20);
                     }else{
                        drawFont = new System.Drawing.Font("Arial",20,FontStyle.Bold);
                     }

                  }
                 if(altezza == 75){ 

                     if(tipologia==1){
                        drawFont = new System.Drawing.Font("Arial",20);
                     }else{
                        drawFont = new System.Drawing.Font("Arial",20,FontStyle.Bold);
                     }
                  }
                  
                 SolidBrush drawBrush = new SolidBrush(Color.Black);
                 StringFormat drawFormat = null;

 x = (rectangle.X);
 y = (rectangle.Y);
 // Size is taken from the rectangle, and SetText below writes it back.
 width = rectangle.Width;
 height = rectangle.Height;
 // Text layout box; only its origin is adjusted for the scale below.
 RectangleF rectf = new RectangleF(x, y, width, height);

    Pen p1 = new Pen(Color.YellowGreen, 3);
    Graphics g4 = g;
    

// Pre-divides the origin so scaling brings it back to the rectangle corner: Y = 90 with grandezza1
// = 1.5 becomes 60, which is drawn at 90.
float np = rectf.X / grandezza;
float np1 = rectf.Y / grandezza1;
rectf.X = np;
rectf.Y = np1;

    // Drawn before the transform is applied, so the border keeps the unscaled size.
    g.DrawRectangle(p1,x,y, width, height);
    
    // The values come from the integer rectangle, so Ceiling leaves them unchanged.
    SetText((int)System.Math.Ceiling(x), (int)System.Math.Ceiling(y), (int)System.Math.Ceiling(width), (int)System.Math.Ceiling(height));
    // g4 refers to the same Graphics as g, so this scale affects the caller's Graphics until the
    // reset below.
    g4.ScaleTransform(grandezza, grandezza1);

    // The clock is read on each paint, so the shown time only changes when the canvas is
    // repainted. "HH:mm tt" gives a 24-hour hour, minutes and the culture's AM/PM designator, so
    // 14:05 becomes "14:05 PM" under an English culture.
    g4.DrawString(DateTime.Now.ToString("HH:mm tt"),drawFont, drawBrush, rectf, drawFormat);
    // Returns to the identity transform so later objects on the same Graphics are not scaled; any
    // transform the caller had set is discarded too.
    g4.ResetTransform();
    p.Dispose();
        }


        /// <summary>
        /// Update the rectangle with new values.
        /// Used internally to avoid calculation of normalized
        /// rectangles.
        /// </summary>
        /// <param name="x">X</param>
        /// <param name="y">Y</param>
        /// <param name="width">width</param>
        /// <param name="height">height</param>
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
        /// <summary>
        /// Handles go clockwise from top-left, corners on odd numbers and edge midpoints on even
        /// ones. Midpoints use integer division, so Y = 250 with height 25 gives yCenter 262. Any
        /// number outside 1 to 8 yields the top-left corner.
        /// </summary>
        public override Point GetHandle(int handleNumber) 
        {
            Form1.label6.Text= Testo1;
     
            // Also shows the position on label3 and label5 whenever a handle is queried, not only
            // after Move.
            Form1.label3.Text = (rectangle.X).ToString();
            Form1.label5.Text = (rectangle.Y).ToString();

            int x, y;
            int xCenter = rectangle.X + rectangle.Width/2;
            int yCenter = rectangle.Y + rectangle.Height/2;
            
            x = rectangle.X;
            y = rectangle.Y;

            switch (handleNumber) 
            {   case 1:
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
   /// A selected object first checks its eight handle grips and returns the matching number.
   /// Otherwise it returns 0 for a point inside the box and -1 for any other point.
   /// </summary>
   public override int HitTest(Point point) 
        { if (Selected) 
          {   for (int i=1; i<=HandleCount; i++) 
              { if (GetHandleRectangle(i).Contains(point)) 
                {   return i;
                }
              }
          }

          if (PointInObject(point)) 
             {   return 0;
             }
          return -1;
          
        }

        protected override bool PointInObject(Point point) 
        {
           
            // The left and top edges count as inside, the right and bottom edges do not: with X =
            // 130 and width 50, x = 179 is inside and 180 is not.
            return this.rectangle.Contains(point);
        }

        public override Cursor GetHandleCursor(int handleNumber) 
        {
           // Diagonal cursors for corners and straight cursors for midpoints, paired by opposite
           // handles; any other number gets the default.
           switch (handleNumber) 
            {   case 1:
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
        {int regola;

            int left = Rectangle.Left;
            int top = Rectangle.Top;
            int right = Rectangle.Right;
            int bottom = Rectangle.Bottom;
                 
            switch (handleNumber) 
            {   case 1:
                    regola = point.X;
                    regola = point.Y;
                    break;
                case 2:
                    regola = point.Y;
                    break;
                case 3:
                    regola = point.X;
                    regola = point.Y;
                    break;
                case 4:
                    regola = point.X;
                    break;
                case 5:
                    regola = point.X;
                    regola = point.Y;
                    break;
                case 6:
                    regola = point.Y;
                    break;
                case 7:
                    regola = point.X;
                    regola = point.Y;
                    break;
                case 8:
                    regola = point.X;
                    break;
            }
        }

        public override bool IntersectsWith(Rectangle rectangle) 
        {
            // The argument named rectangle hides the field here, so the property Rectangle is what
            // refers to this object's box.
            return (Rectangle.IntersectsWith(rectangle));
        }

        public override void Move(int deltaX, int deltaY) 
        {
              
           
            // At zero or below on either axis, the delta is ignored and both coordinates grow by
            // one. X = 0, Y = 40 becomes 1, 41, after which deltas apply again.
            if(rectangle.X>0 && rectangle.Y>0){
                 rectangle.X += deltaX;
                 rectangle.Y += deltaY;
            }else{
                  rectangle.X = rectangle.X+1;
                  rectangle.Y = rectangle.Y+1;
            }
             
             // Pushes X to SetX and SetLabel6, and X and Y to label3 and label5.
             Form1.SetX((rectangle.X).ToString());
             Form1.SetLabel6((rectangle.X).ToString());

             Form1.label3.Text = (rectangle.X).ToString();
             Form1.label5.Text = (rectangle.Y).ToString();

             StringBuilder v = new StringBuilder();
             StringBuilder w = new StringBuilder();

            
            for(int k=rectangle.X.ToString().Length; k <4; k++){
            
            if(rectangle.X.ToString().Length <4){ v.Append("0"); }

            }

            v.Append(rectangle.X.ToString());

            for(int j=rectangle.Y.ToString().Length; j <4; j++){

            if(rectangle.Y.ToString().Length <4){ w.Append("0"); }

            }

            w.Append(rectangle.Y.ToString());

            // Coordinates are written only while the shared testo, set by the last Draw or
            // constructor, equals "Ora".
            if(testo.Equals("Ora")){
                   ctx = new CoordinateTxt(); 
                    ctx.scrivi(testo,v,w,"0000","0000","0000");
  
                      v.Remove(0,v.Length);
                      w.Remove(0,w.Length);

            } 
             
        }

        /// <summary>
        /// Adds the rectangle to the base trace output, formatted with the invariant culture.
        /// </summary>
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
            // Uses DrawRectangle.GetNormalizedRectangle rather than the overloads declared below.
            this.rectangle = DrawRectangle.GetNormalizedRectangle(
                this.rectangle);
        }

        public override void SaveToStream(SerializationInfo info, 
            int orderNumber) 
        {
       

            // Only the rectangle goes into the stream, ahead of the base values; the shared font,
            // scale and height settings are not saved.
            info.AddValue(string.Format(CultureInfo.InvariantCulture, 
                "{0}{1}", entryRectangle, orderNumber), this.rectangle);

            base.SaveToStream(info, orderNumber);
        }

        public override void LoadFromStream(SerializationInfo info, 
            int orderNumber) 
        {
            // Must use the same key format as SaveToStream; if the key is missing, GetValue
            // throws.
            this.rectangle = (System.Drawing.Rectangle)info.GetValue(
                string.Format(CultureInfo.InvariantCulture, "{0}{1}", 
                entryRectangle, orderNumber), 
                typeof(System.Drawing.Rectangle));


             base.LoadFromStream(info, orderNumber);
        }

        /// <summary>
        /// Orders each coordinate pair before building the rectangle, so (90, 60, 30, 20) gives X
        /// 30, Y 20, width 60 and height 40.
        /// </summary>
        public static System.Drawing.Rectangle GetNormalizedRectangle(
            int x1, int y1, int x2, int y2) 
        {   if (x2 < x1) 
            {   int tmp = x2;
                x2 = x1;
                x1 = tmp;
            }

            if (y2 < y1) 
            {   int tmp = y2;
                y2 = y1;
                y1 = tmp;
            }

            return new System.Drawing.Rectangle(
                x1, y1, x2-x1, y2-y1);
        }

        /// <summary>
        /// Two opposite corners in either order give the same rectangle: (30, 70) and (10, 20) both
        /// give X 10, Y 20, 20 wide and 50 high.
        /// </summary>
        public static System.Drawing.Rectangle GetNormalizedRectangle(
            Point p1, Point p2) 
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// Converts to corner coordinates first, so a height of -15 at Y 80 gives y2 = 65 and the
        /// result is Y 65 with height 15.
        /// </summary>
        public static System.Drawing.Rectangle GetNormalizedRectangle(
            System.Drawing.Rectangle r) 
        {
            return GetNormalizedRectangle(r.X, r.Y, 
                r.X + r.Width, r.Y + r.Height);
        }
    }
}
