/*
 * Draws a text box on a WinForms canvas as a DrawObject. The text comes from Testo1 and the box
 * from the rectangle field. Font family, boldness, size and scale come from static fields that
 * every instance shares. The parameterized constructor stores those shared settings and passes
 * zero-padded X and Y strings under NomeCampo to CoordinateTxt.scrivi. Move repeats that write
 * after each shift, but only while testo equals NomeCampo, and Draw refreshes testo from
 * GraphicsList.selezionato on every paint. SaveToStream and LoadFromStream persist only the
 * rectangle, keyed by order number.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Text;


namespace DrawTools 
{
    /// <summary>
    /// NomeCampo serves two purposes: it is the name passed to CoordinateTxt.scrivi in the
    /// constructor and in Move, and it is the value testo must equal for Move to write coordinates.
    /// </summary>
    public class Ingredienti3 : DrawObject 
    {
        // Nome del campo (Testo1) e della sua riga nel file di layout; le classi derivate lo cambiano.
        protected virtual string NomeCampo { get { return "Ingredienti Linea 3"; } }

        
        /// <summary>
        /// Prefix of the serialization key; the order number is appended, so object 3 is stored
        /// under "Rect3". SaveToStream and LoadFromStream must build the key identically, or
        /// GetValue will not find it.
        /// </summary>
        private const string entryRectangle = "Rect";

        /// <summary>
        /// Copied from the rectangle at the start of every Draw, so they hold the size at the last
        /// paint, not necessarily the current one.
        /// </summary>
        public float width;
        public float height;
        /// <summary>
        /// These fields are static, so every Ingredienti3 shares the scale and font of the
        /// last one constructed.
        /// </summary>
        public static float grandezza  = 1F;
        /// <summary>
        /// Vertical partner of grandezza. Draw passes both to ScaleTransform and divides the text
        /// origin by them, so neither may be zero.
        /// </summary>
        public static float grandezza1  = 1F;

        /// <summary>
        /// Font size in points for Draw. In Draw, gg equal to 1 picks the bold face and any other
        /// value the regular one, while tipologia 1 picks the first family pair and any other value
        /// the second.
        /// </summary>
        public static int ff = 12;
        public static int gg = 0;
        public static int tipologia = 1;
        /// <summary>
        /// Holds the current selection name: the parameterized constructor sets it, and every Draw
        /// replaces it with GraphicsList.selezionato. Move compares it with NomeCampo, so it must
        /// already be set by the time Move runs.
        /// </summary>
        public static string testo;

        public static double rotation = 0;
        /// <summary>
        /// Width a and height b from the most recent parameterized construction, shared by all
        /// instances.
        /// </summary>
        public static int altezza = 0;
        public static int larghezza = 0;

        /// <summary>
        /// Position and size of the box in unscaled drawing units. It is public and also reachable
        /// through the Rectangle property, so either path can change it.
        /// </summary>
        public System.Drawing.Rectangle rectangle;
        /// <summary>
        /// Move creates a fresh CoordinateTxt before each write, so it does not rely on the default
        /// constructor having created one.
        /// </summary>
        private CoordinateTxt ctx;

        public System.Drawing.Rectangle Rectangle 
        {   get { return this.rectangle; }
            set { this.rectangle = value; }
        }
        
        /// <summary>
        /// Starting values only; Draw overwrites x and y from the rectangle before using them.
        /// </summary>
        public float x = 150;
        public float y = 50;

        public Ingredienti3() 
        {   // Initialize the rectangle.
            // Every value set here is replaced below, so the default box ends up at 130,250 with a
            // size of 50 by 50.
            SetText(0, 0, 1, 1);

            this.rectangle.X=130;
            this.rectangle.Y=250;

            Console.WriteLine("X:  "+this.rectangle.X);
            Console.WriteLine("Y:  "+this.rectangle.Y);

            this.rectangle.Width=50;
            this.rectangle.Height=50;
       
            // Runs last, once the rectangle is fully set.
            Initialize();

        }

        public Ingredienti3(int x1, int y1, int width1, int height1,
                   string testo5, int a, int b, float grand, float grand1 , 
                   int f, int g, int tipo) 
        {   // Initialize the rectangle.


            // The box takes its size from a and b; the same two values are also kept in the shared
            // larghezza and altezza.
            rectangle.X=x1;
            rectangle.Y=y1;
            rectangle.Width=a; 
            rectangle.Height=b;

            altezza = b;
            larghezza=a;

            // The next Draw overwrites testo with the selection name, so this value only matters
            // to a Move that happens before any paint.
            testo = testo5;
            tipologia = tipo;

            gg = g;
            ff =f;
            
            grandezza = grand;
            grandezza1 = grand1;
            
          StringBuilder v =  new StringBuilder();
          StringBuilder w =  new StringBuilder();
          
          // Left-pads X with zeros to four characters. For X = 75 the string has length 2, so the
          // loop runs for 2 and 3, appends "00" and gives "0075". X with four or more digits gets
          // no padding, and X = -5 gives "00-5". This gg is a loop-local variable that hides the
          // static gg only inside the loop.
          for(int gg=rectangle.X.ToString().Length; gg <4; gg++){
            
          if(rectangle.X.ToString().Length<4){ v.Append("0"); }
        }

        v.Append(rectangle.X.ToString());

          // Y gets the same padding, so 250 becomes "0250".
          for(int s=rectangle.Y.ToString().Length; s <4; s++){
            
          if(rectangle.Y.ToString().Length <4){ w.Append("0"); }
        }

        w.Append(rectangle.Y.ToString());
        ctx = new CoordinateTxt();
        // Passes NomeCampo, the padded X and Y, and three fixed "0000" strings to scrivi.
        ctx.scrivi(NomeCampo,v,w,"0000","0000","0000");
  
        v.Remove(0,v.Length);
        w.Remove(0,w.Length);

           Initialize();

        }

        /// <summary>
        /// Paints the border at the unscaled rectangle, then draws Testo1 under a scale transform
        /// built from the shared grandezza and grandezza1.
        /// </summary>
        public override void Draw(Graphics g) 
        {
            Pen p = new Pen(Color.White, PenWidth);
            string testo2 = Testo1;

            // This runs on every paint: the form label and the shared testo both take the current
            // selection name, which later decides whether Move writes coordinates.
            Form1.label6.Text = GraphicsList.selezionato;

            testo = GraphicsList.selezionato;
                                               
          System.Drawing.Font drawFont = new System.Drawing.Font("Lucida Sans Typewriter",ff);
                  
            // Replaces the fallback font created above. For example, tipologia 1 with gg 1 uses
            // the bold face of the first pair at ff points.
            if(tipologia==1){ 
              if(gg==1){  
                drawFont = new System.Drawing.Font("TerminusBold",ff,FontStyle.Bold);
               }else{
                drawFont = new System.Drawing.Font("Terminus",ff);
               }
            }else{

               if(gg==1){  
                  drawFont = new System.Drawing.Font("monosb",ff,FontStyle.Bold);
               }else{
                  drawFont = new System.Drawing.Font("monos",ff);
               }

            }

                 SolidBrush drawBrush = new SolidBrush(Color.Black);
                 StringFormat drawFormat = null;
                 

 x = (rectangle.X);
 y = (rectangle.Y);
 // Size follows this instance's own rectangle.
 width = rectangle.Width;
 height = rectangle.Height;
 // Layout box for the text. Its X and Y are divided by the scale below, but its width and height
 // are not.
 RectangleF rectf = new RectangleF(x, y, width, height);

    Pen p1 = new Pen(Color.DarkGray, 3);
    Graphics g4 = g;
    

// Pre-divides the origin so it lands back on the rectangle corner after ScaleTransform. With X =
// 200 and grandezza = 2, rectf.X becomes 100 and is drawn at 200. The 50-wide box then spans 100
// device units, so the text area grows with the scale.
float np = rectf.X / grandezza;
float np1 = rectf.Y / grandezza1;
rectf.X = np;
rectf.Y = np1;

    // The border is drawn before the transform is applied, so it keeps the unscaled rectangle
    // size.
    g.DrawRectangle(p1,x,y, width, height);
    
    // All four values come from the integer rectangle, so Ceiling returns them unchanged and the
    // rectangle keeps the same values.
    SetText((int)System.Math.Ceiling(x), (int)System.Math.Ceiling(y), (int)System.Math.Ceiling(width), (int)System.Math.Ceiling(height));
    // g4 is the same Graphics object as g, so the scale also applies to the caller's Graphics
    // until the reset.
    g4.ScaleTransform(grandezza, grandezza1);
    g4.DrawString(testo2,drawFont, drawBrush, rectf, drawFormat);
    // Restores the identity transform so objects painted later on the same Graphics are not
    // scaled; any transform the caller had set is cleared as well.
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
        /// Handles run clockwise from the top-left corner: odd numbers are corners and even numbers
        /// are edge midpoints. Midpoints use integer division, so X = 130 with width 51 gives
        /// xCenter 155. Any number outside 1 to 8 falls back to the top-left corner. Each call also
        /// puts Testo1 on the form label.
        /// </summary>
        public override Point GetHandle(int handleNumber) 
        {
            Form1.label6.Text= Testo1;
     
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
   /// Handles take priority over the body. When the object is selected, the first handle whose grip
   /// rectangle contains the point returns its number 1 to 8. Otherwise a point inside the box
   /// returns 0, and any other point returns -1.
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

        /// <summary>
        /// Contains includes the left and top edges but excludes the right and bottom ones, so with
        /// X = 130 and width 50, x = 180 is outside.
        /// </summary>
        protected override bool PointInObject(Point point) 
        {
           
            return this.rectangle.Contains(point);
        }

        /// <summary>
        /// Opposite corners share a diagonal cursor and opposite midpoints share a straight one;
        /// any other number gets the default cursor.
        /// </summary>
        public override Cursor GetHandleCursor(int handleNumber) 
        {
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
            // Rectangle is this object's property, while rectangle is the argument, which hides
            // the field of the same name.
            return (Rectangle.IntersectsWith(rectangle));
        }

        public override void Move(int deltaX, int deltaY) 
        {
              
           
            // A box at zero or below on either axis ignores the delta and moves one unit right and
            // down instead, so X = -4, Y = 10 becomes -3, 11. A large negative delta can still
            // push a positive box past zero, after which it creeps back one unit per call.
            if(rectangle.X>0 && rectangle.Y>0){
                 rectangle.X += deltaX;
                 rectangle.Y += deltaY;
            }else{
                  rectangle.X = rectangle.X+1;
                  rectangle.Y = rectangle.Y+1;
            }
             
             // Publishes the new position to the form: X goes to SetX and SetLabel6, and X and Y
             // go to label3 and label5.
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

            // Coordinates are written only while the shared testo, last set by Draw or by the
            // constructor, equals NomeCampo.
            if(testo.Equals(NomeCampo)){
                   ctx = new CoordinateTxt(); 
                    ctx.scrivi(testo,v,w,"0000","0000","0000");
  
                      v.Remove(0,v.Length);
                      w.Remove(0,w.Length);

            } 
             
        }

        /// <summary>
        /// Appends the rectangle to the base trace output using the invariant culture, so numbers
        /// print the same under any locale.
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
            // Uses DrawRectangle.GetNormalizedRectangle, not the overloads declared in this class.
            this.rectangle = DrawRectangle.GetNormalizedRectangle(
                this.rectangle);
        }

        public override void SaveToStream(SerializationInfo info, 
            int orderNumber) 
        {
       

            // Only the rectangle is stored here; the shared font, scale and text settings are not
            // part of the stream.
            info.AddValue(string.Format(CultureInfo.InvariantCulture, 
                "{0}{1}", entryRectangle, orderNumber), this.rectangle);

            base.SaveToStream(info, orderNumber);
        }

        public override void LoadFromStream(SerializationInfo info, 
            int orderNumber) 
        {
            // Reads the key SaveToStream wrote for the same order number; if the key is missing,
            // GetValue throws.
            this.rectangle = (System.Drawing.Rectangle)info.GetValue(
                string.Format(CultureInfo.InvariantCulture, "{0}{1}", 
                entryRectangle, orderNumber), 
                typeof(System.Drawing.Rectangle));


             base.LoadFromStream(info, orderNumber);
        }

        /// <summary>
        /// Swaps coordinates so the result always has a non-negative size. For (50, 40, 10, 20),
        /// both pairs are swapped, giving X 10, Y 20, width 40 and height 20.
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

        public static System.Drawing.Rectangle GetNormalizedRectangle(
            Point p1, Point p2) 
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// Converts the rectangle to corner coordinates first, so X 100 with width -30 gives x2 =
        /// 70 and the result is X 70 with width 30.
        /// </summary>
        public static System.Drawing.Rectangle GetNormalizedRectangle(
            System.Drawing.Rectangle r) 
        {
            return GetNormalizedRectangle(r.X, r.Y, 
                r.X + r.Width, r.Y + r.Height);
        }
    }
}
