/*
 * Defines the drawing-object model of a shape editor. DrawObject holds per-object style and text
 * fields, fills them from static last-used values in Initialize, and writes or reads them under
 * keys suffixed with an order number, so many objects can share one SerializationInfo.
 * Tracciabilita7 is a rectangle that prints its Testo1 inside a blue frame, picks a font from the
 * static height altezza, and offers eight resize handles. When it is built, and when it is moved
 * while the shared testo reads "Tracciabilita 7", it sends its top-left corner as zero-padded
 * strings to CoordinateTxt.scrivi. Tool and ToolObject handle the mouse side: AddNewObject selects
 * a new object and captures the mouse, and mouse-up normalizes GraphicsList[0] and switches
 * DrawArea back to the pointer tool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;



namespace DrawTools
{
	#region DrawObject

	public abstract class DrawObject
	{
      /// <summary>
      /// Key prefixes for SaveToStream and LoadFromStream. Each is joined with the object's order
      /// number, so Color with order 3 gives the key "Color3". Both methods must use the same
      /// constant for a field, or reading fails on the missing key.
      /// </summary>
      private const string entryColor = "Color";
      private const string entryPenWidth = "PenWidth";
      private const string entryTesto = "Text";
      private const string entryTesto1 = "Text11111";
      private const string entryFont = "Font";
      private const string entrySize = "Size";
      private const string entryOrie = "Orientazione";
      private const string entryGrassetto = "Grassetto";
      private const string entrySottolineato = "Sottolineato";
	  private const string entryNome = "TextP";
	  private const string entryImmagine = "Imm";
	 

		#region Member Variables

		private bool selected;
		private System.Drawing.Color color;
		private int penWidth;
		private string testo;
		private string testo1;
		private string font;
		private string size;
		private string orie;
		private bool grassetto;
		private bool sottolineato;
      
	  private string nome;
	  private string immagine;
	  private int cont;
	  

	  public bool Selected
	  {
		  get { return selected; }
		  set { selected = value; }
	  }

	  public Color Color
	  {
		  get { return this.color; }
		  set { color = value; }
	  }

	  public int PenWidth
	  {
		  get { return penWidth; }
		  set { penWidth = value; }
	  }

	    public string Testo
		{
			    
			 get {return testo;}
			 set {testo = value;}
			   

		}

	    public string Nome
		{		   
		 get { return nome; }
		 set { nome = value; }
		   

		}
	    public string Immagine
		{		  
		 get {return immagine;}
		 set {immagine = value;}
		   

		}
	    public string Font
		{
		  
		 get { return font; }
		 set { font = value; }
		   

		}
	    public string Size
		{
		  
		 get {return size;}
		 set {size = value;}
		   

		}
	    public string Orie
		{
		  
		 get {return orie;}
		 set {orie = value;}
		   

		}
	    public Boolean Grassetto
		{
		  
		 get { return grassetto; }
		 set { grassetto = value; }
		   

		}
	     public Boolean Sottolineato
		{
		  
		 get {return sottolineato;}
		 set {sottolineato = value;}
		   

		}
	      public string Testo1
		{
			    
			 get {return testo1;}
			 set {testo1 = value;}
			   

		}
	  /// <summary>
	  /// Number of resize handles. It is 0 here, so DrawTracker paints no handles unless a subclass
	  /// overrides it, as Tracciabilita7 does with 8.
	  /// </summary>
	  public virtual int HandleCount
	  {
		  get
		  {
			  return 0;
		  }
	  }

	  #endregion

	  #region Class Properties (last-used object properties)

	  /// <summary>
	  /// Static last-used values shared by all objects. Initialize copies them into a new object's
	  /// fields, so changing them alters the defaults of objects created afterwards, not of
	  /// existing ones.
	  /// </summary>
	  private static Color lastUsedColor = Color.Black;

	  public static Color LastUsedColor
	  {
		  get { return lastUsedColor; }
		  set { lastUsedColor = value; }
	  }
	  
	  private static int lastUsedPenWidth = 1;
	  
	  public static int LastUsedPenWidth
	  {
		  get { return lastUsedPenWidth; }
		  set { lastUsedPenWidth = value; }
	  }
	  private static string lastTesto = "*";

	    public static string LastTesto
		{
			    
			 get { return lastTesto; }
			 set { lastTesto = value; }
			   

		}
	   public static string lastImmagine = "NO";

	    public static string LastImmagine
		{
		    
			
			 get { return lastImmagine; }
			 set { lastImmagine = value; }
			      

		}
	   public static string lastNome = "Peso";
	    public static string LastNome
		{
		    
			 get { return lastNome; }
			 set { lastNome = value; }
			      

		}
	  public static string lastTesto1 = "*";
	    public static string LastTesto1
		{
			    
			 get { return lastTesto1; }
			 set { lastTesto1 = value; }
			   

		}
	   private static string lastFont = "Arial";
	    public static string LastFont
		{
		    
			 get { return lastFont; }
			 set { lastFont = value; }
			      

		}
		private static string lastSize = "14";
	    public static string LastSize
		{
		   
			 get { return lastSize; }
			 set { lastSize = value; }
			   

		}
		private static string lastOrie = "Orizzontale";
	    public static string LastOrie
		{
		  
			 get { return lastOrie; }
			 set { lastOrie = value; }
			   

		}
		private static bool lastGrassetto = false ;
	    public static bool LastGrassetto
		{
		   
			 get { return lastGrassetto; }
			 set { lastGrassetto = value; }
			   

		}
		private static bool lastSottolineato = false ;
	    public static bool LastSottolineato
		{
		   
			 get { return lastSottolineato; }
			 set { lastSottolineato = value; }
			   

		}
	  #endregion

	  #region Methods

	  public virtual void Draw(Graphics g)
	  {
	  }

	  public virtual Point GetHandle(int handleNumber)
	  {
		  return new Point(0, 0);
	  }

	  /// <summary>
	  /// Builds the 7x7 square centred on the handle point: a handle at (100, 50) gives the
	  /// rectangle (97, 47, 7, 7). HitTest uses the same square, so the painted area and the
	  /// clickable area match.
	  /// </summary>
	  public virtual Rectangle GetHandleRectangle(int handleNumber)
	  {
		  Point point = GetHandle(handleNumber);

		  return new Rectangle(point.X - 3, point.Y - 3, 7, 7);
	  }

	  /// <summary>
	  /// Paints a red square on each handle, from 1 to HandleCount, but only for a selected object.
	  /// It also mirrors GraphicsList.selezionato into Form1.label6 while doing so.
	  /// </summary>
	  public virtual void DrawTracker(Graphics g)
	  {
		  if (selected )
		  {
			  SolidBrush brush = new SolidBrush(Color.Red);
			  Form1.label6.Text = GraphicsList.selezionato;
			  for (int i = 1; i <= HandleCount; i++)
			  {
				  // Each GetHandleRectangle call runs GetHandle again, which in Tracciabilita7
				  // also rewrites form labels, so this happens four times per handle.
				  g.FillRectangle(brush, GetHandleRectangle(i).X ,GetHandleRectangle(i).Y,GetHandleRectangle(i).Width,GetHandleRectangle(i).Height);
				  Form1.label6.Text = GraphicsList.selezionato;
			  }
			  brush.Dispose();
		  }
	  }

	  /// <summary>
	  /// Base hit test: -1 means no hit. Subclasses return 0 for the body or a handle number.
	  /// </summary>
	  public virtual int HitTest(Point point)
	  {
		  return -1;
	  }

	  protected virtual bool PointInObject(Point point)
	  {
		  return false;
	  }

	  public virtual Cursor GetHandleCursor(int handleNumber)
	  {
		  return Cursors.Default;
	  }

	  public virtual bool IntersectsWith(Rectangle rectangle)
	  {
		  return false;
	  }

	  public virtual void Move(int deltaX, int deltaY)
	  {
	  }

	  public virtual void MoveHandleTo(Point point, int handleNumber)
	  {
	  }

	  public virtual void Dump()
	  {
		  Trace.WriteLine("");
		  Trace.WriteLine(this.GetType().Name);
		  Trace.WriteLine("Selected = " + selected.ToString(CultureInfo.InvariantCulture));
	  }

	  public virtual void Normalize()
	  {
	  }

	  /// <summary>
	  /// Writes every field under keyed names for this orderNumber. Color is stored as its ARGB
	  /// integer so LoadFromStream can rebuild it with Color.FromArgb. Subclasses add their own
	  /// keys and call this for the shared fields, and the key set must stay in step with
	  /// LoadFromStream.
	  /// </summary>
	  public virtual void SaveToStream(SerializationInfo info, int orderNumber)
	  {
			      
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryColor, orderNumber), Color.ToArgb());
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryPenWidth, orderNumber), PenWidth);
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryTesto, orderNumber), this.Testo);
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryNome, orderNumber), this.Nome);
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryTesto1, orderNumber), this.Testo1);
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryImmagine, orderNumber), this.Immagine);
			 
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryFont, orderNumber), font);
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entrySize, orderNumber), size);
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryOrie, orderNumber), orie);
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryGrassetto, orderNumber), grassetto);
			info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entrySottolineato, orderNumber), sottolineato);
		
	  System.Console.WriteLine("*-*-*-*-*-*-*-*-*-*-----*-*- salvataggio in stream Draw object ");
  	  System.Console.WriteLine("Testo in save : "+Testo);
	  System.Console.WriteLine("Testo1 in save : "+Testo1);
	  System.Console.WriteLine("Font in save: "+font);
	  System.Console.WriteLine("Size in save: "+size);
	  System.Console.WriteLine("Orientazione in save: "+orie);
      System.Console.WriteLine("Grassetto in save: "+grassetto);
      System.Console.WriteLine("Sottolineato in save: "+sottolineato);
      System.Console.WriteLine("NOME in save: "+Nome);
      System.Console.WriteLine("IMMAGINE in save: "+Immagine);

	  }

	  /// <summary>
	  /// Reads back the keys SaveToStream wrote for the same orderNumber. Lookups are by name, so
	  /// the read order need not match the write order, but a missing key makes SerializationInfo
	  /// throw. Values go straight into the fields and replace whatever Initialize set.
	  /// </summary>
	  public virtual void LoadFromStream(SerializationInfo info, int orderNumber)
	  {
		  Color = Color.FromArgb(info.GetInt32(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryColor, orderNumber)));
		  this.PenWidth = info.GetInt32(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryPenWidth, orderNumber));
		  this.Testo = info.GetString(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryTesto, orderNumber));
		  System.Console.WriteLine("Testo letto dalle proprietà.... "+this.Testo);
		  this.Testo1 = info.GetString(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryTesto1, orderNumber));
		  System.Console.WriteLine(" Draw object Testo1 letto dalle proprietà.... "+Testo1);
		  this.Immagine = info.GetString(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryImmagine, orderNumber));
		  System.Console.WriteLine(" Draw object Immagine letto dalle proprietà.... "+Immagine);
		  this.Nome = info.GetString(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryNome, orderNumber));
		  System.Console.WriteLine(" Draw object Nome letto dalle proprietà.... "+Nome);
		  

		  this.font = info.GetString(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryFont, orderNumber));
		  this.size = info.GetString(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entrySize, orderNumber));
		  this.orie = info.GetString(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryOrie, orderNumber));
		  this.grassetto = info.GetBoolean(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryGrassetto, orderNumber));
		  this.sottolineato = info.GetBoolean(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entrySottolineato, orderNumber));
		  System.Console.WriteLine("draw object Font letto dalle proprietà.... "+font);
		  System.Console.WriteLine("Size letto dalle proprietà.... "+size);
		  System.Console.WriteLine("Orientrazione letto dalle proprietà.... "+orie);
		  System.Console.WriteLine("Grassetto letto dalle proprietà.... "+grassetto);
		  System.Console.WriteLine("Sottolineato letto dalle proprietà.... "+sottolineato);
		 	 
		   
	  }


		/// <summary>
		/// Copies the static last-used values into this object; constructors call it after setting
		/// the geometry. Bold and underline are set to false whatever LastGrassetto and
		/// LastSottolineato hold.
		/// </summary>
		protected void Initialize()
		{
		   color = lastUsedColor;
		   penWidth = LastUsedPenWidth;
		   testo = lastTesto ;
           testo1 = lastTesto1 ;
		   font = lastFont;
		   size = lastSize;
		   orie = lastOrie;
		   grassetto = false;
		   sottolineato = false;
		   nome = lastNome;
		   immagine = lastImmagine;
		   
		}

		/// <summary>
		/// Prefix that AddToErrorLog puts before a property name.
		/// </summary>
		public static string snotfound = "property not found: ";
        private ToolProperties FDrawObjectProperties = null;

        public ToolProperties DrawObjectProperties
        {
            get { return FDrawObjectProperties; }
            set { FDrawObjectProperties = value; }
        }
		private static Color lastUsedPenColor = Color.Black;
		public static Color LastUsedPenColor
		{
			get{return lastUsedPenColor;}
			set{lastUsedPenColor=value;}
		}
		private Color penColor;
		public Color PenColor
		{
			get{return penColor;}
			set{penColor=value;}
		}
		//Состояние графического объекта
		private GraphicsState graphicsState = null;
		private DrawObjectEventHandler objectChanged;

		public DrawObjectEventHandler ObjectChanged
		{set{objectChanged = value;}
			get{return objectChanged;}
		}

        protected virtual void CreateDrawObjectProperties()
        {
        }
		/// <summary>
		/// Disposes the properties panel object and drops the saved graphics state and the change
		/// handler.
		/// </summary>
		public virtual void Dispose()
		{
			graphicsState = null;
            if (FDrawObjectProperties != null)
            {
                FDrawObjectProperties.Dispose();
                FDrawObjectProperties = null;
            }
			objectChanged = null;
		}

		/// <summary>
		/// Shows the properties panel only when DrawObjectProperties has a Parent, passing that
		/// object's own BackColor, MainDrawArea and PanelProperties back into it.
		/// </summary>
		public virtual void DisplayToolObjectProperties()
		{
            if (DrawObjectProperties.Parent != null)
				DrawObjectProperties.DisplayActiveToolProperties
					(DrawObjectProperties.Parent,DrawObjectProperties.BackColor,DrawObjectProperties.MainDrawArea,DrawObjectProperties.PanelProperties);
		}

		/// <summary>
		/// Saves the Graphics state so ResetGraphicProperties can restore it. Only one state is
		/// kept per object, so each save must be followed by its reset before the next save.
		/// </summary>
		protected virtual void SetGraphicProperties(Graphics g)
		{
			//Сохраняет текущее состояние нашего Graphics 
			graphicsState = g.Save();
		}	
		
		/// <summary>
		/// Non-virtual form of the same save, for overrides of SetGraphicProperties that still need
		/// the base behaviour.
		/// </summary>
		protected void SetBaseGraphicProperties(Graphics g)
		{
			graphicsState = g.Save();
		}	

		protected virtual void ResetGraphicProperties(Graphics g)
		{
			g.Restore(graphicsState);
		}
    
		/// <summary>
		/// Does nothing by default. DrawSimple, the printing overload and DrawForCropBitmap all
		/// route here, so a subclass that overrides only Draw(Graphics), like Tracciabilita7, draws
		/// nothing through them.
		/// </summary>
		public virtual void Draw(Graphics g,GraphicsList gr)
		{
		}

		/// <summary>
		/// Method was designed for use in RTF tables
		/// There is no any drag drop stuff inside
		/// In this case we save easy states of shapes but not serialize
		/// Just NOT draw pixel graphics list
		/// </summary>
		public virtual void DrawSimple(Graphics g,GraphicsList gr)
		{
			this.Draw(g,gr);
		}

		public virtual void Draw(Graphics g,bool IsPrinting,GraphicsList gr)
		{
			this.Draw(g,gr);
		}

		public virtual void DrawForCropBitmap(Graphics g,GraphicsList gr,bool CallFromCropDrawing)
		{
			this.Draw(g,gr);
		}
		public virtual bool PointInObject(PointF point)
		{
			return false;
		}
		public virtual bool IntersectsWith(RectangleF rectangle)
		{
			return false;
		}
		public virtual void MoveHandleTo(PointF point, int handleNumber)
		{
		}
		/// <summary>
		/// Adds "property not found: " plus the name to the caller's list, so errorLog must not be
		/// null.
		/// </summary>
		public static void AddToErrorLog(ArrayList errorLog,String propertyName)
		{
			errorLog.Add(snotfound + propertyName);
		}


		public virtual void OnMouseDblClick(DrawArea drawArea,DrawMouseEventArgs e)
		{
		}		
	  private static readonly object _locker = new Object();
      #endregion
	}

	#endregion

		   
	#region Tracciabilita7
		
	/// <summary>
	/// Rectangle object whose Testo1 is drawn inside a blue frame. The scale factors, font size ff,
	/// tipologia, altezza and testo are static, so the last constructor call and the last Draw set
	/// them for every instance. Only rectangle and the float copies x, y, width and height belong
	/// to one object.
	/// </summary>
	public class Tracciabilita7 : DrawObject
	{
	  private const string entryRectangle = "Rect";
	  /// <summary>
	  /// Horizontal and vertical scale factors that Draw passes to ScaleTransform. Draw also
	  /// divides the position by them, so they must not be zero.
	  /// </summary>
	  public static float grandezza = 1;
	  public static float grandezza1 = 1;
	  /// <summary>
	  /// Point size of the Lucida Sans Typewriter font Draw uses when altezza matches none of its
	  /// cases.
	  /// </summary>
	  public static int ff = 12;
	  public static int gg = 0;
	  /// <summary>
	  /// A value of 1 makes Draw use a regular font; any other value makes it bold.
	  /// </summary>
	  public static int tipologia = 1;
	  public static double rotation = 0;
	  /// <summary>
	  /// Last height passed to the parameterised constructor; Draw chooses the Arial size from it.
	  /// </summary>
	  public static int altezza = 0;
	  public static int larghezza = 0;
	  public float x = 150;
	  public float y = 50;
	  public  float width;
	  public  float height;
	  /// <summary>
	  /// Shared text. Draw overwrites it with GraphicsList.selezionato, and Move writes coordinates
	  /// only while it equals "Tracciabilita 7".
	  /// </summary>
	  public static string testo;


	  public Rectangle Rectangle
	  {
		  get { return rectangle; }
		  set { rectangle = value; }
	  }

	  /// <summary>
	  /// Public field behind the Rectangle property. Rectangle is a struct, so editing a copy
	  /// obtained from the property leaves the object where it is, while editing this field moves
	  /// it.
	  /// </summary>
	  public Rectangle rectangle;

	  #region Constructors

	  /// <summary>
	  /// Starts with a 50x50 box at (130, 250). The SetText values are overwritten straight after,
	  /// then Initialize applies the last-used style.
	  /// </summary>
	  public Tracciabilita7()
	  {
		  SetText(0,0,1,1);
		    
			rectangle.X = 130;
			rectangle.Y = 250;
			System.Console.WriteLine("X:  "+ rectangle.X);
			System.Console.WriteLine("Y:  "+ rectangle.Y);
			rectangle.Width = 50;
			rectangle.Height = 50;

		     Initialize();
	  }

      private CoordinateTxt ctx;


	  /// <summary>
	  /// Places the box at (x1, y1) with size a by b, and stores b, a, the text, type and scale
	  /// settings into the static fields shared by all instances. It then zero-pads X and Y and
	  /// passes them, with three "0000" strings, to CoordinateTxt.scrivi under the label
	  /// "Tracciabilita 7".
	  /// </summary>
	  public Tracciabilita7(int x1, int y1, int width1, int height1,String testo5, int a,int b , float grand, float grand1, int f, int g, int tipo)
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
			
            



			StringBuilder a1 = new StringBuilder();
		    StringBuilder b1 = new StringBuilder();
         
		     // Pads to four characters. X = 37 has length 2, so the loop runs for i = 2 and 3 and
		     // appends two zeros, giving "0037"; X of 1000 or more gets no padding.
		     for (int i = rectangle.X.ToString().Length; i < 4; i++)
			  {
				 if (rectangle.X.ToString().Length < 4)
				 {
					 a1.Append("0");
				 }

			  }

		     a1.Append(rectangle.X.ToString());


		     for (int j = rectangle.Y.ToString().Length; j < 4; j++)
			  {
				 if(rectangle.Y.ToString().Length < 4)
				 {
					 b1.Append("0");
				 }

			  }
		   
		     b1.Append(rectangle.Y.ToString());
		   
		     // A new CoordinateTxt is created for each write.
		     ctx = new CoordinateTxt();  
		     ctx.scrivi("Tracciabilita 7",a1,b1,"0000","0000","0000");
		     a1.Remove(0,a1.Length);
		     b1.Remove(0,b1.Length);
		     Initialize();

	  }

	  #endregion

	  #region Methods

	  /// <summary>
	  /// Draws the frame and the text. The font comes from the static altezza: 15 or 32 give Arial
	  /// 12, 19 or 38 give Arial 16, and 25, 50 or 75 give Arial 20, each bold unless tipologia is
	  /// 1. Any other height keeps Lucida Sans Typewriter at ff points.
	  /// </summary>
	  public override void Draw(Graphics g)
	  {
	   Pen p = new Pen(Color.White, (float)PenWidth);
	   // Mirrors the selection label and copies it into the shared testo, which Move checks later.
	   Form1.label6.Text = GraphicsList.selezionato;
       testo = GraphicsList.selezionato;
	   Font f = new Font("Lucida Sans Typewriter",ff);

				switch(altezza)
				{
					case 15:
						{
							if(tipologia == 1)
							{
								f = new Font("Arial", 12);
							}
							else
							{
								f = new Font("Arial",12,System.Drawing.FontStyle.Bold);
							}
							break;
						}

					case 32:
						{
							if(tipologia == 1)
							{
								f = new Font("Arial", 12);
							}
							else
							{
								f = new Font("Arial",12,System.Drawing.FontStyle.Bold);
							}
							break;
						}

					case 19:
						{
							if(tipologia == 1)
							{
								f = new Font("Arial", 16);
							}
							else
							{
								f = new Font("Arial",16,System.Drawing.FontStyle.Bold);
							}
							break;
						}

					case 38:
						{
							if(tipologia == 1)
							{
								f = new Font("Arial", 16);
							}
							else
							{
								f = new Font("Arial",16,System.Drawing.FontStyle.Bold);
							}
							break;
						}

					case 25:
						{
							if(tipologia == 1)
							{
 							    f = new Font("Arial", 20);
							}
							else
							{
								f = new Font("Arial",20,System.Drawing.FontStyle.Bold);
							}
							break;
						}

					case 50:
						{
							if(tipologia == 1)
							{
 							    f = new Font("Arial", 20);
							}
							else
							{
								f = new Font("Arial",20,System.Drawing.FontStyle.Bold);
							}
							break;
						}

					case 75:
						{
							if(tipologia == 1)
							{
 							    f = new Font("Arial", 20);
							}
							else
							{
								f = new Font("Arial",20,System.Drawing.FontStyle.Bold);
							}
							break;
						}

				}

		

	   SolidBrush textBrush = new SolidBrush(Color.Black);
       	 
		StringFormat format = null;
	    x = rectangle.X;
	    y = rectangle.Y;
	    // Each Tracciabilita7 is drawn with its own rectangle size.
	    width = rectangle.Width;  
	    height = rectangle.Height; 
	    RectangleF r = new RectangleF(x,y,width,height);    
            
			
		    // Blue 3-pixel frame, drawn in unscaled coordinates before the transform is applied.
		    Pen d1 = new Pen(Color.Blue,3);
			g.DrawRectangle(d1,x,y,width,height);
            
			Graphics gr = g;	          	           
			// Divides the position by the scale so that ScaleTransform multiplies it back: x = 200
			// with grandezza = 2 gives r.X = 100, drawn at 200. Width and height are not divided,
			// so the text box grows with the scale; a width of 50 spans 100 pixels at grandezza 2.
			float Xratio = r.X/grandezza;
			float Yratio = r.Y/grandezza1;
			r.X = Xratio;
	        r.Y = Yratio;
			
           


					                    
				
					
						 // This overwrites the rectangle with the drawn box, rounded up.
						 SetText((int)System.Math.Ceiling(x),(int)System.Math.Ceiling(y),(int)System.Math.Ceiling(width),(int)System.Math.Ceiling(height));
						// Scales only the text output, since the frame is already drawn.
						gr.ScaleTransform(grandezza,grandezza1);
						if(f == null)
						{
							f = new Font("Arial",20);
						}
						gr.DrawString(Testo1,f,textBrush,r,format);
						// ResetTransform sets the identity matrix, so any transform the caller had
						// on g before Draw is removed as well.
						gr.ResetTransform();
		              
      
		p.Dispose();

	  }
	
		

        /// <summary>
        /// Sets all four rectangle fields from integers; Draw uses it to write the box back after
        /// working with floats.
        /// </summary>
        protected void SetText(int x, int y, int width, int height)
        {
                rectangle.X = x;
		        rectangle.Y = y;
		        rectangle.Width = width;
		        rectangle.Height = height;
	  }

	  /// <summary>
	  /// Eight handles, numbered clockwise from the top-left corner.
	  /// </summary>
	  public override int HandleCount
	  {
		  get
		  {
			  return 8;
		  }
	  }

	  /// <summary>
	  /// Returns the handle point: 1 top-left, 2 top middle, 3 top-right, 4 right middle, 5
	  /// bottom-right, 6 bottom middle, 7 bottom-left, 8 left middle; any other number gives the
	  /// top-left. For the box (130, 250, 50, 50), handle 4 is (180, 275). Each call also writes
	  /// Testo1 and the position into Form1 labels.
	  /// </summary>
	  public override Point GetHandle(int handleNumber)
	  {
	      Form1.label6.Text =Testo1;
          Form1.label3.Text = rectangle.X.ToString();
          Form1.label5.Text = rectangle.Y.ToString();
		  int x, y;
		  // Integer division: a width of 51 puts the middle at X + 25.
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

	  // Hit test.
	  // Return value: -1 - no hit
	  //                0 - hit anywhere
	  //                1 ... HandleCount - hit on handle
	  public override int HitTest(Point point)
	  {
		  // Handles are tested before the body, and only when the object is selected. A click on a
		  // handle square that also lies inside the rectangle therefore returns the handle number,
		  // and the lowest matching number wins.
		  if (Selected )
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
	  /// The cursor follows the handle's direction: corners get diagonal arrows, the top and bottom
	  /// middles get vertical arrows, and the side middles get horizontal arrows.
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
		  int x, y, width, height;

		  Rectangle r = Rectangle;
		  x = r.Left;
		  y = r.Top;
		  width = r.Right - x;
		  height = r.Bottom - y;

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
	  /// The parameter hides the field of the same name, so the object's own box is read through
	  /// the Rectangle property.
	  /// </summary>
	  public override bool IntersectsWith(Rectangle rectangle)
	  {
		  return Rectangle.IntersectsWith(rectangle);
	  }

	  /// <summary>
	  /// Moves by the delta only while X and Y are both positive. Otherwise the delta is ignored
	  /// and the box moves one pixel right and down, so X = 0, Y = 40 becomes 1, 41. The new
	  /// position is then shown on Form1 and, if the shared testo allows it, zero-padded and sent
	  /// to CoordinateTxt.scrivi as in the constructor.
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
			  rectangle.X = (rectangle.X + 1);
			  rectangle.Y = (rectangle.Y + 1);
		  }
		 
		  Form1.SetX(rectangle.X.ToString());
		 
		  Form1.SetLabel6(rectangle.X.ToString());
          Form1.label3.Text = rectangle.X.ToString();
          Form1.label5.Text = rectangle.Y.ToString();

		   StringBuilder a1 = new StringBuilder();
		   StringBuilder b1 = new StringBuilder();
         
		     for (int i = rectangle.X.ToString().Length; i < 4; i++)
			  {
				 if (rectangle.X.ToString().Length < 4)
				 {
					 a1.Append("0");
				 }

			  }

		     a1.Append(rectangle.X.ToString());


		     for (int j = rectangle.Y.ToString().Length; j < 4; j++)
			  {
				 if(rectangle.Y.ToString().Length < 4)
				 {
					 b1.Append("0");
				 }

			  }
		   
		     b1.Append(rectangle.Y.ToString());

		     // testo is static and set by Draw from GraphicsList.selezionato, so whether
		     // coordinates are written depends on the current selection label rather than on a
		     // field of this object.
		     if(testo.Equals("Tracciabilita 7"))
		     {
			    ctx = new CoordinateTxt();  
		        ctx.scrivi(testo,a1,b1,"0000","0000","0000");
		        a1.Remove(0,a1.Length);
		        b1.Remove(0,b1.Length);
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
	  /// Uses DrawRectangle.GetNormalizedRectangle, not this class's own helper of the same name.
	  /// </summary>
	  public override void Normalize()
	  {
		  rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
	  }

	  /// <summary>
	  /// Stores the whole Rectangle under "Rect" plus the order number, then lets the base add the
	  /// shared fields.
	  /// </summary>
	  public override void SaveToStream(SerializationInfo info, int orderNumber)
	  {
		  info.AddValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber), rectangle);
		  base.SaveToStream(info, orderNumber);
	  }

	  /// <summary>
	  /// Reads the box first and then the shared fields. Keys are looked up by name, so only
	  /// matching keys matter, not the order of reads.
	  /// </summary>
	  public override void LoadFromStream(SerializationInfo info, int orderNumber)
	  {
		  rectangle = (Rectangle)info.GetValue(string.Format(CultureInfo.InvariantCulture, "{0}{1}", entryRectangle, orderNumber),
			  typeof(Rectangle));
		  base.LoadFromStream(info, orderNumber);
        
	  }
       

	  #endregion

	  #region Helper Functions

	  /// <summary>
	  /// Swaps corners so that width and height come out non-negative: the corners (50, 80) and
	  /// (10, 20) give (10, 20, 40, 60).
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
			  y2 = y1;
			  y1 = tmp;
		  }
		  return new Rectangle(x1, y1, x2 - x1, y2 - y1);
	  }

	  public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
	  {
		  return GetNormalizedRectangle(p1.X, p1.Y, p2.X, p2.Y);
	  }

	  /// <summary>
	  /// Treats r as two corners: (100, 100, -30, 20) has its far corner at (70, 120) and becomes
	  /// (70, 100, 30, 20).
	  /// </summary>
	  public static Rectangle GetNormalizedRectangle(Rectangle r)
	  {
		  return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
	  }

	  #endregion
   
	}

	#endregion
	
	#region Tool

	/// <summary>
	/// Base for mouse-driven tools. Every handler is an empty virtual, for both MouseEventArgs and
	/// DrawMouseEventArgs, so a subclass overrides only the events it needs.
	/// </summary>
	public abstract class Tool
	{
		#region Constructors

		protected Tool()
		{
		}

		#endregion
		#region Methods

		public virtual void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
		}

		public virtual void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
		{
		}

		public virtual void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
		{
		}

		#endregion

	/// <summary>
	/// Last mouse position recorded by KeepPosition, kept as floats from DrawMouseEventArgs.
	/// </summary>
	protected float X = 0f, Y = 0f;
	protected virtual void KeepPosition(DrawMouseEventArgs e)
	{
		X = e.X;
		Y = e.Y;
	}

	public virtual void OnMouseDown(DrawArea drawArea, DrawMouseEventArgs e) {}
	public virtual void OnMouseMove(DrawArea drawArea, DrawMouseEventArgs e) {}
	public virtual void OnMouseUp(DrawArea drawArea, DrawMouseEventArgs e) {}

  public  PanelBaseProperties panelProperties;
  public virtual void DisplayActiveToolProperties(Control aParent, System.Drawing.Color aColor, DrawArea drawArea) {}
	}

	#endregion
	
	#region ToolObject

	/// <summary>
	/// Tool that creates drawing objects. AddNewObject puts the new object in the list and captures
	/// the mouse, and the mouse-up handlers finish the object and return to the pointer tool.
	/// </summary>
	public abstract class ToolObject : Tool
	{
		#region Member Variables

		private Cursor cursor;

		#endregion
		#region Constructors
		
		protected ToolObject()
		{
		}

		#endregion
		#region Properties

		protected Cursor Cursor
		{
			get { return cursor; }
			set { cursor = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Ends creation by normalizing GraphicsList[0], which this code treats as the object just
		/// added. It then returns to the pointer tool, releases the mouse capture taken in
		/// AddNewObject, and repaints.
		/// </summary>
		public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
		{
			drawArea.GraphicsList[0].Normalize();
			drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;
			drawArea.Capture = false;
			drawArea.Refresh();
		}

		/// <summary>
		/// Unselects everything, then sets Immagine to "SI" when Testo1 is exactly one character
		/// and to "NO" otherwise. It adds the object already selected, captures the mouse so later
		/// mouse events go to drawArea even outside it, repaints, and marks the drawing as changed.
		/// </summary>
		protected void AddNewObject(DrawArea drawArea, DrawObject o)
		{
			drawArea.GraphicsList.UnselectAll();
				Form1.label6.Text = o.Testo1;
				if(o.Testo1.Length==1)
				{
				 o.Immagine="SI";
				}
				else
				{
				 o.Immagine="NO";
				}
				
			
			
		   
			o.Selected = true;
			drawArea.GraphicsList.Add(o);
			drawArea.Capture = true;
			drawArea.Refresh();
			drawArea.SetDirty();
		}

		#endregion

	/// <summary>
	/// DrawMouseEventArgs version of the finishing step. It also resets firstPaintWhenMove, turns
	/// off the fastDrawing that SetDrawingValues turned on, and marks the drawing dirty.
	/// </summary>
	public override void OnMouseUp(DrawArea drawArea, DrawMouseEventArgs e)
	{
		// Make sure that the new object is normalized
		drawArea.GraphicsList[0].Normalize();

		// Switch back to the pointer tool
		drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;
		drawArea.firstPaintWhenMove = true;
		drawArea.fastDrawing = false;

		drawArea.Capture = false;
		drawArea.Refresh();
    drawArea.SetDirty();
	}

  /// <summary>
  /// Sets the DrawArea flags for a drag in progress; the DrawMouseEventArgs OnMouseUp turns
  /// fastDrawing off again.
  /// </summary>
  protected void SetDrawingValues(DrawArea drawArea)
  {
		drawArea.firstPaintWhenMove = true;
		drawArea.fastDrawing = true;
  }
	}

	#endregion
}
