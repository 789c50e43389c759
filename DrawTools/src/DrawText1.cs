/*
 * A movable, resizable caption box on a drawing canvas that paints the inherited Testo1 text
 * inside its rectangle, using the inherited font, size, bold, underline and orientation settings.
 * Selection, hit testing and resizing go through eight numbered handles, and MoveHandleTo rebuilds
 * the box through SetText. Each Move also pushes the new X and Y into Form1 labels and rewrites
 * one line of a fixed data file. It picks that line by matching the static caption name testo,
 * which Draw overwrites with GraphicsList.selezionato on every paint and the seven-argument
 * constructor sets from its text argument. The rectangle is serialized under a per-object key,
 * ahead of the base state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Text;
using System.Globalization;
using System.IO;

namespace DrawTools
{
	/// <summary>
	/// The only per-instance state held here is the rectangle; pen width, font, size, style flags,
	/// orientation and the caption text are inherited members that Draw reads on each paint.
	/// </summary>
	public class DrawText1 : DrawObject
	{
		/// <summary>
		/// Position and size of the box; MoveHandleTo can leave Width or Height negative when a
		/// handle is dragged past the opposite edge, until Normalize rewrites it.
		/// </summary>
		private Rectangle rectangle;


        /// <summary>
        /// These are shared by every DrawText1. The latest seven-argument constructor sets them,
        /// while Draw sizes each caption frame from that box's own width and
        /// height.
        /// </summary>
        public static int altezza = 0;
        /// <summary>
        /// Only the seven-argument constructor writes these two; Draw only logs them, so changing
        /// them has no effect on any box's painted frame.
        /// </summary>
        public static int larghezza = 0;

        /// <summary>
        /// Plain pass-through to the field: MoveHandleTo reads edges and LoadFromStream writes
        /// through it, while the other members use the field directly, so both routes see the same
        /// box.
        /// </summary>
        protected Rectangle Rectangle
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
        /// Key prefix for the serialized box; the order number is appended to it, so object number
        /// 3 is stored and read back under Rect3.
        /// </summary>
        private const string entryRectangle = "Rect";
        /// <summary>
        /// Static, so one caption name is shared by all instances: the seven-argument constructor
        /// and every Draw call overwrite it, and Move compares it against the caption names to
        /// choose the data-file line it rewrites.
        /// </summary>
        private static string testo;


        /// <summary>
        /// The SetText call gives a 1x1 box at the origin, but the lines after it replace that with
        /// a 50x50 box at (130, 250), which is what survives; Initialize runs last, once the box is
        /// set. The static caption name and sizes are left as they were.
        /// </summary>
        public DrawText1()
        {
            SetText(0, 0, 1, 1);
            
            rectangle.X = 130;
            rectangle.Y = 250;
            // Console output in this class is diagnostic only; nothing reads it back.
            Console.WriteLine("X:  " + rectangle.X);
            Console.WriteLine("Y:  " + rectangle.Y);
            rectangle.Width = 50;
            rectangle.Height = 50;
            Initialize();
        }
        
        /// <summary>
        /// Places the box at (x, y) and sizes it from a and b, e.g. (10, 20, …, "PESO", 80, 30)
        /// gives an 80x30 box at (10, 20). The same a and b become the shared larghezza and
        /// altezza. testo5 becomes the shared caption name, so creating a box changes which
        /// data-file line any later Move of any box rewrites, until the next Draw replaces it.
        /// </summary>
        public DrawText1(int x, int y, int width, int height, string testo5,int a, int b)
        {
            
            this.rectangle.X = x;
			this.rectangle.Y = y;
            Console.WriteLine("DISEGNATO IL RETTANGOLO!!!!!!!");
            Console.WriteLine("X33:  " + rectangle.X);
            Console.WriteLine("Y33:  " + rectangle.Y);
            this.rectangle.Width = a;
            this.rectangle.Height = b;
            altezza = b;
            larghezza = a;
            // Writes the static field shared by every instance, not a per-box value.
            testo = testo5;
            Console.WriteLine("\n Testo: " + testo);
            Console.WriteLine("\n Testo1: " + testo5);
            Initialize();
            
        }


        /// <summary>
        /// Paints a white frame around the normalized box, then a 3-pixel YellowGreen frame at the
        /// box position using the box's own size, then Testo1 inside that frame.
        /// </summary>
        public override void Draw(Graphics g)
        {
            // Its width follows the inherited PenWidth; this pen is disposed at the end of Draw.
            Pen pen= new Pen(Color.White,this.PenWidth);
            g.DrawRectangle(pen,DrawRectangle.GetNormalizedRectangle(Rectangle));

            // This local shadows the static field, so the painted caption is always this box's
            // Testo1; the static is reached explicitly with the class name two lines below.
            string testo = Testo1;
            // Each repaint copies GraphicsList.selezionato both into Form1.label6 and into the
            // shared caption name. As a result, the selection current at the last paint decides
            // which line Move rewrites.
            Form1.label6.Text = GraphicsList.selezionato;

            DrawText1.testo = GraphicsList.selezionato;

            // The regular style is the default; the style branches below replace this font as a
            // whole rather than adding to it.
            Font font = new Font(Font, Convert.ToInt32(Size));
            
            if (Grassetto)//bold (grassetto)
            {
                font = new Font(Font, Convert.ToInt32(Size), FontStyle.Bold);
            }
            if (Sottolineato) //Underline (sottolineato)
            {
                font = new Font(Font, Convert.ToInt32(Size), FontStyle.Underline);
            }

            // This check must come after the two single ones: with both flags set, the underline
            // branch alone would leave a font without bold, and this branch restores both styles.
            if (Grassetto && Sottolineato)
            {
                font = new Font(Font, Convert.ToInt32(Size), FontStyle.Bold | FontStyle.Underline);
            }
            
			// Captions are always painted in black, whatever colour the base object carries.
			SolidBrush brush = new SolidBrush(Color.Black);
			
			StringFormat drawFormat = null;
			
			// Any orientation other than exactly Orizzontale gives vertical text; with the format
			// left null, DrawString lays the text out horizontally.
			if (!Orie.Equals("Orizzontale"))
			{
				drawFormat = new StringFormat(StringFormatFlags.DirectionVertical);
			}
			
			// Layout uses the raw rectangle, not a normalized copy, so the green frame and the
			// text area follow the stored values, while the white frame above uses the normalized
			// box.
			float x = rectangle.X;
			float y = rectangle.Y;
			float width = rectangle.Width;
			float height = rectangle.Height;



            Console.WriteLine("Larghezza: " + larghezza);
            Console.WriteLine("Altezza: " + altezza);
            Console.WriteLine("Larghezza11: " + width);
            Console.WriteLine("Altezza11: " + height);

            // The text wraps and is clipped to this frame, so a caption wider than the box
            // width continues on the next line.
            RectangleF r1 = new RectangleF(x, y, width, height);
			// Fixed 3-pixel width, independent of PenWidth.
			Pen pen3= new Pen(Color.YellowGreen,3);
			g.DrawRectangle(pen3,x,y,width,height);

            g.DrawString(testo, font, brush, r1,drawFormat);
            Console.WriteLine("-------Disegnato il :" +testo);
            pen.Dispose();

		}


        
        /// <summary>
        /// Overwrites all four box values at once; MoveHandleTo passes right - left and bottom -
        /// top here, which go negative when a handle crosses the opposite edge.
        /// </summary>
        protected void SetText(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }

        /// <summary>
        /// Handles are numbered 1 to 8; GetHandle, GetHandleCursor, MoveHandleTo and HitTest all
        /// rely on this count and numbering.
        /// </summary>
        public override int HandleCount
        {
            get
            {
                return 8;
            }
        }



        /// <summary>
        /// Handles run clockwise from the top-left corner: 1 top-left, 2 top-middle, 3 top-right, 4
        /// right-middle, 5 bottom-right, 6 bottom-middle, 7 bottom-left, 8 left-middle. For the
        /// default box (130, 250, 50, 50), handle 5 is (180, 300) and handle 8 is (130, 275).
        /// </summary>
        public override  Point GetHandle(int handleNumber)
        {
            int x, y;
            // Integer division: with X = 130 and Width = 51, the centre is 130 + 25 = 155.
            int xCenter = rectangle.X + rectangle.Width / 2;
            int yCenter = rectangle.Y + rectangle.Height / 2;
            // Preset to the top-left corner, so a handle number outside 1 to 8 returns that
            // corner.
            x = rectangle.X;
            y =rectangle.Y;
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
        /// Returns a handle number when the point is on a handle of a selected box, 0 when it is
        /// inside the body, and -1 when it misses. The caller can use this to choose between
        /// resizing, moving and deselecting.
        /// </summary>
        public override int HitTest(Point point)
        {
            if (Selected)
            {
                // Handles are tried before the body and in ascending order, so on a box small
                // enough for handle rectangles to overlap, the lowest handle number wins.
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
        /// <summary>
        /// Rectangle.Contains treats the right and bottom edges as outside, and with a negative
        /// Width or Height it matches no point, so a box flipped by a handle drag only hit-tests
        /// its body again after Normalize.
        /// </summary>
        protected override bool PointInObject(Point point)
        {
            return rectangle.Contains(point);
        }

        /// <summary>
        /// Opposite corners share a diagonal cursor (1 and 5, 3 and 7), edge midpoints share a
        /// straight one (2 and 6 vertical, 4 and 8 horizontal); any other number gets the default
        /// cursor.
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
        /// <summary>
        /// Starts from the current four edges and replaces only those that the dragged handle
        /// controls, then rebuilds the box. Example: box (130, 250, 50, 50), handle 4 dragged to
        /// (100, 270) gives right = 100, so the new box is (130, 250, -30, 50). That width stays
        /// negative until Normalize.
        /// </summary>
        public override void MoveHandleTo(Point point, int handleNumber)
        {
            int left, top, right, bottom;
            left = Rectangle.Left;
            top = Rectangle.Top;
            right = Rectangle.Right;
            bottom = Rectangle.Bottom;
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
            // Width and height come from the edges, so a corner handle changes both position and
            // size while the opposite corner stays fixed.
            SetText(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// The parameter shadows the field name, so the property is used here to reach this
        /// object's own box.
        /// </summary>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            return Rectangle.IntersectsWith(rectangle);
        }
        /// <summary>
        /// Shifts the box by the deltas and then mirrors the new position into Form1: SetX and
        /// SetLabel6 get X, and label3 and label5 show X and Y. After that, the data-file line for
        /// the current caption is rewritten with the new coordinates.
        /// </summary>
        public override void Move(int deltaX, int deltaY)
        {
            rectangle.X += deltaX;
            rectangle.Y += deltaY;
            Form1.SetX(rectangle.X.ToString()); //CAMBIO SET X!!!!!
            Form1.SetLabel6(rectangle.X.ToString());
            Form1.label3.Text = rectangle.X.ToString();
            Form1.label5.Text = rectangle.Y.ToString();


            // Builds X and Y as zero-padded texts of at least four characters, the layout used
            // inside the data-file lines.
            StringBuilder coperturax = new StringBuilder();
            StringBuilder coperturay = new StringBuilder();

            // Appends one zero per missing digit: X = 85 has length 2, so two zeros give 0085. X =
            // 12345 gets no padding and stays five characters, and X = -5 becomes 00-5.
            for (int i = rectangle.X.ToString().Length; i < 4; i++)
            {
                if (rectangle.X.ToString().Length < 4)
                    coperturax.Append("0");
            }
            coperturax.Append(rectangle.X.ToString());


            for (int i = rectangle.Y.ToString().Length; i < 4; i++)
            {
                if (rectangle.Y.ToString().Length < 4)
                    coperturay.Append("0");
            }
            coperturay.Append(rectangle.Y.ToString());


            //SOSTITUIRE TESTO su WriteLines
            if (testo.Equals("PESO"))
            {
                // The data file must hold at least 26 lines, and the target line at least 10
                // characters. Each line starts with a 2-digit code, then a 4-digit X and a 4-digit
                // Y, followed by the rest of the line. Fewer lines throw IndexOutOfRangeException,
                // and a shorter line throws ArgumentOutOfRangeException from Remove.
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                // This block-local testo shadows the static caption name and holds the stored line
                // at index 0.
                string testo = righe[0];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                // Drops the 10-character prefix (code, X, Y) and keeps the rest of the line
                // unchanged.
                nuovo_testo.Remove(0, 10);



                // Example: X = 85 and Y = 250 give the prefix 0100850250, which is put back in
                // front of the kept remainder.
                StringBuilder nuova_stringa = new StringBuilder("01" + coperturax.ToString() + coperturay.ToString());

                nuova_stringa.Append(nuovo_testo);

                // Rebuilds exactly 26 lines, indices 0 to 25, with only index 0 replaced; any
                // lines after index 25 in the file are not written back.
                string[] nuoveRighe = new string[] { nuova_stringa.ToString(), righe[1], righe[2], righe[3],righe[4],righe[5],righe[6],righe[7],righe[8],righe[9],righe[10],
											 righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],
												 righe[23],righe[24],righe[25] };
                // Replaces the whole file with the rebuilt lines.
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }

            // The same rewrite for index 1 with code 02. Every branch below follows the pattern
            // caption name → line index n, new code n + 1 as two digits. The caption names are all
            // distinct, so at most one branch runs per Move, and a caption matching none of them
            // leaves the file untouched.
            if (testo.Equals("TARA"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[1];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("02" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], nuova_stringa.ToString(), righe[2], righe[3] ,righe[4],righe[5],righe[6],righe[7],righe[8],righe[9],righe[10],
											 righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],
												 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }

            // PREZZO maps to index 2 and code 03.
            if (testo.Equals("PREZZO"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[2];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("03" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], nuova_stringa.ToString(), righe[3], righe[4],righe[5],righe[6],righe[7],righe[8],righe[9],righe[10],
											 righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],
												 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }

            // IMPORTO maps to index 3 and code 04.
            if (testo.Equals("IMPORTO"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[3];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("04" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], nuova_stringa.ToString(), righe[4] ,righe[5],righe[6],righe[7],righe[8],righe[9],righe[10],
											 righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],
												 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }

            // Nome Operatore maps to index 4 and code 05; the comparison is case-sensitive and
            // includes the space.
            if (testo.Equals("Nome Operatore"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[4];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("05" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], nuova_stringa.ToString(), righe[5] ,righe[6],righe[7],righe[8],righe[9],righe[10],
											 righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],
												 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }

            // Data Confezione maps to index 5 and code 06.
            if (testo.Equals("Data Confezione"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[5];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("06" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], nuova_stringa.ToString(), righe[6] ,righe[7],righe[8],righe[9],righe[10],
											 righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],
												 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }

            // Data Scadenza maps to index 6 and code 07.
            if (testo.Equals("Data Scadenza"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[6];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("07" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], nuova_stringa.ToString(), righe[7] ,righe[8],righe[9],righe[10],
											 righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],
												 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }

            // The caption Testo maps to index 7 and code 08.
            if (testo.Equals("Testo"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[7];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("08" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6],
				nuova_stringa.ToString(), righe[8], righe[9] ,righe[10], righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],
				righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }
            
            // Ingredienti Linea 2 maps to index 8 and code 09, so the line index is the ingredient
            // line number plus 6.
            if (testo.Equals("Ingredienti Linea 2"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[8];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("09" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6],righe[7], nuova_stringa.ToString(),
				 righe[9] ,righe[10], righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],
				 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }

            // Ingredienti Linea 3 maps to index 9 and code 10.
            if (testo.Equals("Ingredienti Linea 3"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[9];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("10" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6], righe[7], righe[8],
		     nuova_stringa.ToString(),righe[10], righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],
				 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }
            // Ingredienti Linea 4 maps to index 10 and code 11.
            if (testo.Equals("Ingredienti Linea 4"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[10];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("11" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6], righe[7], righe[8],righe[9],
		  nuova_stringa.ToString(),righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],
				 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }
            // Ingredienti Linea 5 maps to index 11 and code 12.
            if (testo.Equals("Ingredienti Linea 5"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[11];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("12" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6], righe[7], righe[8],
                righe[9],righe[10], nuova_stringa.ToString(), righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],
				 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }

            // Ingredienti Linea 6 maps to index 12 and code 13.
            if (testo.Equals("Ingredienti Linea 6"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[12];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("13" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6], righe[7], righe[8],
                righe[9],righe[10], righe[11], nuova_stringa.ToString(), righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],
				 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }
            // Nome Articolo maps to index 13 and code 14.
            if (testo.Equals("Nome Articolo"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[13];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("14" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6], righe[7], righe[8],
                righe[9],righe[10],righe[11], righe[12],nuova_stringa.ToString() ,righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],
				 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }

            // Tracciabilita 1 through 10 map to indices 14 to 23, i.e. the number plus 13, with
            // codes 15 to 24.
            if (testo.Equals("Tracciabilita 1"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[14];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("15" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6], righe[7], righe[8],
                righe[9],righe[10],righe[11],righe[12],righe[13],nuova_stringa.ToString() ,righe[15],righe[16],righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],
				 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }

            if (testo.Equals("Tracciabilita 2"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[15];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("16" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6], righe[7], righe[8],
                righe[9],righe[10],righe[11],righe[12],righe[13],righe[14],nuova_stringa.ToString() ,righe[16],righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],
				 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }
            if (testo.Equals("Tracciabilita 3"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[16];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("17" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6], righe[7], righe[8],
                righe[9],righe[10],righe[11],righe[12],righe[13],righe[14],righe[15],nuova_stringa.ToString(),righe[17],righe[18],righe[19],righe[20],righe[21],righe[22],
				 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }
            if (testo.Equals("Tracciabilita 4"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[17];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("18" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6], righe[7], righe[8],
                righe[9],righe[10],righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],nuova_stringa.ToString() ,righe[18],righe[19],righe[20],righe[21],righe[22],
				 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }
            if (testo.Equals("Tracciabilita 5"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[18];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("19" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6], righe[7], righe[8],
                righe[9],righe[10],righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],nuova_stringa.ToString() ,righe[19],righe[20],righe[21],righe[22],
				 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }
            if (testo.Equals("Tracciabilita 6"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[19];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("20" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6], righe[7], righe[8],
                righe[9],righe[10],righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],nuova_stringa.ToString() ,righe[20],righe[21],righe[22],
				 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }
            if (testo.Equals("Tracciabilita 7"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[20];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("21" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6], righe[7], righe[8],
                righe[9],righe[10],righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19], nuova_stringa.ToString() ,righe[21],righe[22],
				 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }
            if (testo.Equals("Tracciabilita 8"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[21];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("22" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6], righe[7], righe[8],
                    righe[9],righe[10],righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20], nuova_stringa.ToString() ,righe[22],
				 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }

            if (testo.Equals("Tracciabilita 9"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[22];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("23" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6], righe[7], righe[8],
                    righe[9],righe[10],righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20], righe[21],nuova_stringa.ToString() ,
				 righe[23],righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }
            // The caption must be exactly Tracciabilita 10: Equals is a full-string match, so
            // Tracciabilita 1 never matches this branch.
            if (testo.Equals("Tracciabilita 10"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[23];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("24" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6], righe[7], righe[8],
                    righe[9],righe[10],righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20], righe[21], righe[22], nuova_stringa.ToString() ,
				 righe[24],righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }
            // BarCode maps to index 24 and code 25; index 25 is copied back unchanged by every
            // branch.
            if (testo.Equals("BarCode"))
            {
                string[] righe = File.ReadAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt");
                string testo = righe[24];
                StringBuilder nuovo_testo = new StringBuilder(testo);
                nuovo_testo.Remove(0, 10);



                StringBuilder nuova_stringa = new StringBuilder("25" + (coperturax.ToString()) + (coperturay.ToString()));

                nuova_stringa.Append(nuovo_testo);
                string[] nuoveRighe = new string[] { righe[0], righe[1], righe[2], righe[3], righe[4], righe[5], righe[6], righe[7], righe[8],
                    righe[9],righe[10],righe[11],righe[12],righe[13],righe[14],righe[15],righe[16],righe[17],righe[18],righe[19],righe[20], righe[21], righe[22], righe[23], nuova_stringa.ToString() ,righe[25] };
                File.WriteAllLines(@"C:\WaageEtichetta - Dati\WriteLines.txt", nuoveRighe);
            }
            coperturax.Remove(0, coperturax.Length);
            coperturay.Remove(0, coperturay.Length);
        }



        /// <summary>
        /// Swaps coordinates so that the result always has a non-negative width and height.
        /// Example: (180, 300, 130, 250) swaps both pairs and returns (130, 250, 50, 50).
        /// </summary>
        public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
        {
            if (x2 < x1)
            {
                int tmp = x2;
                x2 = x1;
                x1 = tmp;
            }
            if (y2 < y1)
            {
                int tmp = y2;
                y2 =y1;
                y1 = tmp;
            }
            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        /// <summary>
        /// Normalizes the box spanned by two corner points, in either order.
        /// </summary>
        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// Converts the box to two corners first, so a flipped box (130, 250, -30, 50) gives x2 =
        /// 100 &lt; x1 and becomes (100, 250, 30, 50).
        /// </summary>
        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }
        /// <summary>
        /// Base state is traced first, then the four box values in invariant culture, so the
        /// numbers read the same under any locale.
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
        /// Uses DrawRectangle's helper rather than this class's own overloads, which is the same
        /// helper Draw uses for the white frame.
        /// </summary>
        public override void Normalize()
        {
            rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }

	


        /// <summary>
        /// Stores the box under Rect plus the order number, then lets the base add its own entries;
        /// the order number keeps several objects apart in one SerializationInfo.
        /// </summary>
        public override void SaveToStream(SerializationInfo info, int orderNumber)
        {
            info.AddValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), rectangle);

            base.SaveToStream(info, orderNumber);
        }

        /// <summary>
        /// Reads the box back with the same key built in the same way, which must match what
        /// SaveToStream wrote, and restores it through the property before the base state.
        /// </summary>
        public override void LoadFromStream(SerializationInfo info, int orderNumber)
        {
            Rectangle = (Rectangle)info.GetValue(String.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), typeof(Rectangle));

            base.LoadFromStream(info, orderNumber);
        }







    }
}
